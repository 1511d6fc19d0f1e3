// Stands in for the host program: its own configuration object.
using ConfigTray.Extensibility;

namespace Host
{
	public class HostConfiguration : IConfiguration
	{
	}
}
