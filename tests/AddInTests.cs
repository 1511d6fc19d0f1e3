/*
 * Checks that the test add-in, once registered with a host configuration, reports its name and
 * builds a separate menu item with the same text on each call.
 */
using Xunit;

namespace Tests
{
	public class AddInTests
	{
		[Fact]
		public void GivesItsNameAndANewMenuItemOnEachCall()
		{
			TestAddIn.AddIn addIn = new TestAddIn.AddIn();
			addIn.RegisterAddin(new Host.HostConfiguration());

			var first = addIn.GetMenuItem();
			var second = addIn.GetMenuItem();

			Assert.Equal("Test Addin.", addIn.Name);
			Assert.Equal("Test Menu Item", first.Text);
			Assert.Equal("Test Menu Item", second.Text);
			Assert.NotSame(first, second);
		}
	}
}
