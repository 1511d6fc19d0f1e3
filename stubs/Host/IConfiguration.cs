// Stands in for the host program: the configuration it hands to each add-in.
namespace ConfigTray.Extensibility
{
	public interface IConfiguration
	{
	}
}
