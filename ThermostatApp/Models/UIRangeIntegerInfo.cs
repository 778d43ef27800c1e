/*
 * Holds integer bounds and expands them into a boxed list of each integer between them.
 */
using System.Collections.Generic;
using System.Linq;

namespace ThermostatApp.Models
{
    public class UIRangeIntegerInfo : UIRangeInfo
    {
        public int MinValRange { get; set; }
        public int MaxValRange { get; set; }

        public bool HasRange { get { return MinValRange > 0 || MaxValRange > 0; } }

        public new List<object> RangeList
        {
            get
            {   
                // Inclusive: Min 2, Max 5 gives count 4, yielding 2, 3, 4, 5.
                return Enumerable.Range(MinValRange, MaxValRange - MinValRange + 1).Select(s => (object)s).ToList();
            }
        }
    }

}
