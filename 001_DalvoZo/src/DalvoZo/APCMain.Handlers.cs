using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DalvoZo
{
	public partial class APCMain
	{
		private bool dragging;
		private Point dragStart;
		private Color menuButtonForeColor;

		private void APCMain_Load(object sender, EventArgs e)
		{
			IsActive = true;
		}

		private void windowButton_Click(object sender, EventArgs e)
		{
			Form form = ParentForm;
			if (sender == minimizePictureBox)
				form.WindowState = FormWindowState.Minimized;
			else if (sender == maximizePictureBox)
				form.WindowState = form.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
			else
				form.Close();
		}

		private void windowButton_MouseEnter(object sender, EventArgs e) { ((Control)sender).BackColor = Color.DimGray; }
		private void windowButton_MouseLeave(object sender, EventArgs e) { ((Control)sender).BackColor = Color.Transparent; }

		private void menuBar_MouseDown(object sender, MouseEventArgs e)
		{
			dragging = e.Button == MouseButtons.Left;
			dragStart = e.Location;
		}

		private void menuBar_MouseMove(object sender, MouseEventArgs e)
		{
			if (dragging)
				ParentForm.Location = new Point(ParentForm.Left + e.X - dragStart.X, ParentForm.Top + e.Y - dragStart.Y);
		}

		private void menuBar_MouseUp(object sender, MouseEventArgs e) { dragging = false; }
		private void menuBar_MouseLeave(object sender, EventArgs e) { dragging = false; }

		private void menuBar_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				foreach (ButtonItem menu in new[] { fileMenuButton, statsMenuButton, toolsMenuButton, replayerMenuButton })
					menu.Expanded = false;
			else if (e.KeyCode == Keys.F5)
				refreshButton_Click(sender, e);
		}

		private void menuButton_Click(object sender, EventArgs e) { ((ButtonItem)sender).Expanded = true; }
		private void menuButton_MouseHover(object sender, EventArgs e) { ((ButtonItem)sender).Expanded = true; }

		private void menuButton_MouseEnter(object sender, EventArgs e)
		{
			ButtonItem button = (ButtonItem)sender;
			menuButtonForeColor = button.ForeColor;
			button.ForeColor = button.HotForeColor;
		}

		private void menuButton_MouseLeave(object sender, EventArgs e) { ((ButtonItem)sender).ForeColor = menuButtonForeColor; }

		private void exitButton_Click(object sender, EventArgs e) { ParentForm.Close(); }

		private void showIcmTrainerButton_Click(object sender, EventArgs e)
		{
			leftSplitContainer.Panel1Collapsed = !leftSplitContainer.Panel1Collapsed;
		}

		private void showLobbyButton_Click(object sender, EventArgs e)
		{
			lobbyTabItem.Visible = true;
			statsTabControl.SelectedTabIndex = statsTabControl.Tabs.IndexOf(lobbyTabItem);
		}

		private void autoOpenStatsButton_Click(object sender, EventArgs e) { autoOpenStatsButton.Checked = !autoOpenStatsButton.Checked; }

		private void showPcButton_Click(object sender, EventArgs e)
		{
			showPcButton.Checked = !showPcButton.Checked;
			mainSplitContainer.Panel2Collapsed = !showPcButton.Checked;
		}

		private void licenseButton_Click(object sender, EventArgs e) { MessageBox.Show(licenseButton.Text, Text); }

		private void filterArrow_MouseEnter(object sender, EventArgs e) { pictureBox37.Cursor = Cursors.Hand; }
		private void filterArrow_MouseLeave(object sender, EventArgs e) { pictureBox37.Cursor = Cursors.Default; }

		private void dataGridViewX1_Paint(object sender, PaintEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			if (grid.Rows.Count == 0)
				TextRenderer.DrawText(e.Graphics, "No data", grid.Font, grid.ClientRectangle, grid.ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		// These need the imported hands (or settings not kept yet); the issue "001_DalvoZo: the window's handlers" writes them.
		private void openTestHandButton_Click(object sender, EventArgs e) { }
		private void goToHandButton_Click(object sender, EventArgs e) { }
		private void importHandHistoryButton_Click(object sender, EventArgs e) { }
		private void exportHandHistoryButton_Click(object sender, EventArgs e) { }
		private void refreshButton_Click(object sender, EventArgs e) { }
		private void pcSettingsButton_Click(object sender, EventArgs e) { }
		private void editPlayerButton_Click(object sender, EventArgs e) { }
		private void addPlayerButton_Click(object sender, EventArgs e) { }
		private void pokerCopilotButton_Click(object sender, EventArgs e) { }
		private void editProfileButton_Click(object sender, EventArgs e) { }
		private void previewReplayerButton_Click(object sender, EventArgs e) { }
		private void filterArrow_Click(object sender, EventArgs e) { }
		private void toggleSwitch_CheckedChanged(object sender, EventArgs e) { }
		private void playersGrid_CellContentClick(object sender, DataGridViewCellEventArgs e) { }
		private void dataGridView1a_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { }
		private void lobbyGrid_CellClick(object sender, DataGridViewCellEventArgs e) { }
		private void lobbyGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { }
		private void lobbyGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) { }
	}
}
