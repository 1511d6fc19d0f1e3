// Stands in for the host program: loads the add-ins named on the command line into its window's menu.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ConfigTray.Extensibility;

namespace Host
{
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			IConfiguration config = new HostConfiguration();
			Form form = new Form();
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem addInsMenu = new ToolStripMenuItem("Add-ins");
			List<string> names = new List<string>();

			foreach (string path in args)
			{
				foreach (Type type in Assembly.LoadFrom(path).GetTypes())
				{
					if (type.IsClass && !type.IsAbstract && typeof(IAddIn).IsAssignableFrom(type))
					{
						IAddIn addIn = (IAddIn)Activator.CreateInstance(type);
						addIn.RegisterAddin(config);
						addInsMenu.DropDownItems.Add(addIn.GetMenuItem());
						names.Add(addIn.Name);
					}
				}
			}

			menu.Items.Add(addInsMenu);
			form.MainMenuStrip = menu;
			form.Controls.Add(menu);
			form.Text = "Host - " + string.Join(", ", names);
			Application.Run(form);
		}
	}
}
