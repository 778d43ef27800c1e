// The device's console: `--server URL` (default http://127.0.0.1:5080), then one command a line from
// standard input, each answered by the screen as text.
using System;

namespace ThermostatApp.Phone
{
	static class Program
	{
		static void Main(string[] args)
		{
			int i = Array.IndexOf(args, "--server");
			var device = Device.Launch(i >= 0 && i + 1 < args.Length ? args[i + 1] : Device.DefaultServer, Console.WriteLine);
			Console.Write(device.Screen);
			string command;
			while ((command = Console.ReadLine()) != null && command.Trim() != "quit")
			{
				if (command.Trim().Length == 0)
					continue;
				Console.WriteLine("> " + command);
				try
				{
					Console.Write(device.Run(command));
				}
				catch (Exception e) when (e is ArgumentException || e is FormatException)
				{
					Console.WriteLine("! " + e.Message);
				}
			}
		}
	}
}
