// Stands in for the host program: the contract that its add-ins implement.
using System.Windows.Forms;

namespace ConfigTray.Extensibility
{
	public interface IAddIn
	{
		string Name { get; }

		void RegisterAddin(IConfiguration hostConfig);

		ToolStripMenuItem GetMenuItem();
	}
}
