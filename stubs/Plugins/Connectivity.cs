// Replacement of Xam.Plugin.Connectivity (not served): IsConnected read from the machine's network interfaces.
// The loopback interface counts, since the app's servers are on this machine.
using System.Linq;
using System.Net.NetworkInformation;

namespace Plugin.Connectivity.Abstractions
{
	public interface IConnectivity
	{
		bool IsConnected { get; }
	}
}

namespace Plugin.Connectivity
{
	public static class CrossConnectivity
	{
		public static Abstractions.IConnectivity Current { get; } = new MachineConnectivity();

		class MachineConnectivity : Abstractions.IConnectivity
		{
			public bool IsConnected => NetworkInterface.GetAllNetworkInterfaces().Any(n =>
				n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
		}
	}
}
