using System;
using System.Windows.Forms;
using ConfigTray.Extensibility;

namespace TestAddIn
{
    public class AddIn : IAddIn
    {
        #region IAddIn Members

        public string Name
        {
            get { return "Test Addin."; }
        }

        /// <summary>
        /// Left empty, so this add-in ignores the host configuration.
        /// </summary>
        public void RegisterAddin(IConfiguration hostConfig)
        {
            
        }


        public ToolStripMenuItem GetMenuItem()
        {
            // In more complex addins, maybe this class could be the same
            // as the class that takes the host config...
            ToolStripMenuItem menuItem = new ToolStripMenuItem("Test Menu Item");
            // Each call returns a new item with its own Click subscription, so the handler is
            // attached once per item rather than piling up on a shared one.
            menuItem.Click += new
                     EventHandler(item_Click);
            return menuItem;
        }

        private void item_Click(object sender, EventArgs e)
        {
            MessageBox.Show("SUP? from another dimension.");
        }


        #endregion
    }
}
