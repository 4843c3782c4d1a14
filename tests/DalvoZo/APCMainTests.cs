using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NUnit.Framework;

namespace DalvoZo.Tests
{
	[TestFixture, Apartment(ApartmentState.STA)]
	public class APCMainTests
	{
		/// <summary>
		/// Flattens the control tree depth-first, listing each parent before its children.
		/// </summary>
		static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

		[Test]
		public void MainWindowOpensOnPlayersAndFileMenuRaisesItemClick()
		{
			using (Form form = Program.CreateMainForm())
			{
				form.Show();
				// Lets pending window messages run before sizes and visibility are checked.
				Application.DoEvents();
				APCMain main = form.Controls.OfType<APCMain>().Single();
				Assert.AreEqual(main.ClientSize, form.ClientSize);
				Assert.AreEqual(FormBorderStyle.Sizable, form.FormBorderStyle);

				var tabs = All(main).OfType<DevComponents.DotNetBar.TabControl>().Single();
				Assert.AreEqual("Players", tabs.Tabs[tabs.SelectedTabIndex].Text);
				// Only the page attached to the selected tab may be visible.
				Assert.AreEqual(new[] { tabs.Tabs[tabs.SelectedTabIndex].AttachedControl }, tabs.Controls.Cast<Control>().Where(c => c.Visible).ToArray());

				Bar bar = main.Controls.OfType<Bar>().Single();
				ButtonItem file = bar.Items.OfType<ButtonItem>().Single(b => b.Text == "&File");
				Assert.AreEqual(6, file.SubItems.Count);
				bool clicked = false;
				file.SubItems.Single(i => i.Text == "Refresh").Click += (s, e) => clicked = true;
				// Sends a left click five pixels inside the File button's bounds through the
				// protected OnMouseClick.
				typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar,
					new object[] { new MouseEventArgs(MouseButtons.Left, 1, file.Bounds.X + 5, file.Bounds.Y + 5, 0) });
				Assert.IsTrue(file.Expanded);
				// Clicking the popup entry must reach the Click handler attached to the matching
				// sub-item.
				file.Popup.Items.Cast<ToolStripItem>().Single(i => i.Text == "Refresh").PerformClick();
				Assert.IsTrue(clicked);
			}
		}
	}
}
