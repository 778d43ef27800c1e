/*
 * Holds an attachment's stream, file name and content type as one settable bundle.
 */
using System;

namespace ThermostatApp.Services
{
    public class EmailAttachment
    {
        public System.IO.Stream Content { get; set; }

        public String FileName { get; set; }

        public String ContentType { get; set; }
    }
}
