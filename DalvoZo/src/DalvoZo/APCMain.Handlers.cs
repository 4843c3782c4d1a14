using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevComponents.DotNetBar;
using IxreTro;
using Microsoft.VisualBasic;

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
			Configuration.ReadConfigurationFile();
			foreach (DataGridViewColumn column in new[] { playersColumn4, playersColumn5, playersColumn6, playersColumn7, playersColumn8, playersColumn9 })
				column.DefaultCellStyle.Format = "0.00";
			FillGrids();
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
			// Only the left button starts a drag.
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
			// The color is kept before switching to the hot color, so MouseLeave can restore it.
			// All menu buttons share this one field.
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
			// The designer hides this tab, so it must be made visible before it is selected.
			statsTabControl.SelectedTabIndex = statsTabControl.Tabs.IndexOf(lobbyTabItem);
		}

		private void autoOpenStatsButton_Click(object sender, EventArgs e) { autoOpenStatsButton.Checked = !autoOpenStatsButton.Checked; }

		private void showPcButton_Click(object sender, EventArgs e)
		{
			showPcButton.Checked = !showPcButton.Checked;
			mainSplitContainer.Panel2Collapsed = !showPcButton.Checked;
		}

		private void licenseButton_Click(object sender, EventArgs e) { Say(licenseButton.Text); }

		private void filterArrow_MouseEnter(object sender, EventArgs e) { pictureBox37.Cursor = Cursors.Hand; }
		private void filterArrow_MouseLeave(object sender, EventArgs e) { pictureBox37.Cursor = Cursors.Default; }

		private void dataGridViewX1_Paint(object sender, PaintEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			if (grid.Rows.Count == 0)
				TextRenderer.DrawText(e.Graphics, "No data", grid.Font, grid.ClientRectangle, grid.ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		/// <summary>Dialog seams: tests set these to answer without a dialog.</summary>
		public static Func<string[]> OpenFiles = () => { using (var d = new OpenFileDialog { Multiselect = true }) return d.ShowDialog() == DialogResult.OK ? d.FileNames : new string[0]; };
		/// <summary>
		/// The seams return an empty string on cancel, and callers test for that.
		/// </summary>
		public static Func<string> SaveFile = () => { using (var d = new SaveFileDialog()) return d.ShowDialog() == DialogResult.OK ? d.FileName : ""; };
		public static Func<string, string> Ask = prompt => Interaction.InputBox(prompt, "DalvoZo");
		public static Action<string> Say = text => MessageBox.Show(text, "DalvoZo");
		public static Func<Form, DialogResult> ShowSettings = form => form.ShowDialog();

		private readonly IxreTro.Hands held = new IxreTro.Hands();
		private readonly Dictionary<string, string> playerTags = new Dictionary<string, string>();
		private int sessions;
		private bool filterOn;
		private Hand selectedHand;
		private TextBox viewer;

		private IEnumerable<Hand> Held() { return Enumerable.Range(0, held.HandCount).Select(i => held[i]); }
		/// <summary>
		/// Keys are built as SiteID, then "0", then TourneyNumber, and must match the TourneyList
		/// keys. For example, SiteID 3 and tourney 12345 give "3012345". Hands are ordered by
		/// StartDate, so FirstOrDefault returns the earliest hand.
		/// </summary>
		private IEnumerable<Hand> HandsOf(string tourneyKey) { return Held().Where(h => h.IsTourney && !h.IsTourneySummary && h.SiteID + "0" + h.TourneyNumber == tourneyKey).OrderBy(h => h.StartDate); }
		/// <summary>
		/// Average throws on an empty sequence, so an empty sequence returns 0 instead. For
		/// example, values 1, 2 and 4 give 2.33.
		/// </summary>
		private static decimal Mean(IEnumerable<decimal> values) { return values.Any() ? Math.Round(values.Average(), 2) : 0; }

		private void FillGrids()
		{
			playersGrid.Rows.Clear();
			// Summaries are always excluded. With the switch checked, only tourney hands count.
			List<Hand> hands = Held().Where(h => !h.IsTourneySummary && (!toggleSwitch.Checked || h.IsTourney)).ToList();
			// The Union lists tagged players who have no hands yet, and shows each name once.
			foreach (string name in held.PlayerNames.Union(playerTags.Keys))
			{
				var mine = hands.Select(h => new { h, p = h.Players.Player.FirstOrDefault(x => x.PlayerName == name) }).Where(x => x.p != null).ToList();
				// With the filter on, players with fewer hands than numericUpDown6 (20 by default)
				// are hidden.
				if (filterOn && mine.Count < numericUpDown6.Value) continue;
				// Days are sorted by date, so LastOrDefault gives the latest day's net. With no
				// hands it gives 0.
				var days = mine.GroupBy(x => x.h.StartDate.Date).OrderBy(g => g.Key).Select(g => g.Sum(x => x.p.NetAmountWon)).ToList();
				// The value order must follow the playersGrid column order: name, tags, hand
				// count, total, mean per day, per hand, per session (Filename_ID), per tourney,
				// then the latest day and the image.
				playersGrid.Rows.Add(name, playerTags.TryGetValue(name, out string tags) ? tags : "", mine.Count, mine.Sum(x => x.p.NetAmountWon), Mean(days),
					Mean(mine.Select(x => x.p.NetAmountWon)), Mean(mine.GroupBy(x => x.h.Filename_ID).Select(g => g.Sum(x => x.p.NetAmountWon))),
					Mean(mine.Where(x => x.h.IsTourney).GroupBy(x => x.h.TourneyNumber).Select(g => g.Sum(x => x.p.NetAmountWon))), days.LastOrDefault(), Properties.Resources.pc);
			}
			foreach (DataGridView grid in new[] { tourneysGrid, dataGridViewX6, globalLobbyGrid })
			{
				DataTable table = new DataTable();
				// Several columns share a DataPropertyName such as "HH_CreateIndex", so each name
				// is added once. Columns with no name, like EndDate, are skipped.
				foreach (DataGridViewColumn column in grid.Columns)
					if (column.DataPropertyName != "" && !table.Columns.Contains(column.DataPropertyName)) table.Columns.Add(column.DataPropertyName);
				// Only dataGridViewX6 binds "GG_" names. Each row field written below must exist
				// as a column, or the write throws.
				string prefix = grid == dataGridViewX6 ? "GG_" : "HH_";
				foreach (var t in held.TourneyList.TourneyList)
				{
					DataRow row = table.Rows.Add();
					row[prefix + "TourneyName"] = t.Value.TourneyNumber;
					row[prefix + "CreateTime"] = t.Value.FirstHandTimeStamp;
					// TotalBuyin is divided by 100, so 550 becomes 5.50.
					row[prefix + "BuyIn"] = t.Value.TotalBuyin / 100m;
					row[prefix + "HandCount"] = HandsOf(t.Key).Count();
					// dataGridView1a_CellDoubleClick reads this back to open the tourney.
					row["TourneyID"] = t.Key;
				}
				grid.DataSource = table;
			}
			lobbyGrid.Rows.Clear();
			// Only tourneys where no player has a stated or calculated finish of 1 are listed. The
			// row Tag carries the key for the click handlers.
			foreach (var t in held.TourneyList.TourneyList.Where(t => !t.Value.TourneyPlayers.Values.Any(p => p.StatedFinishPosition == 1 || p.CalculatedFinishPosition == 1)))
				lobbyGrid.Rows[lobbyGrid.Rows.Add(t.Value.TourneyPlayers.Count, t.Value.TourneySize, HandsOf(t.Key).Select(h => h.TableSize).FirstOrDefault(), t.Value.SpeedType_id)].Tag = t.Key;
		}

		private void ShowText(string title, string text)
		{
			// The one viewer window is reused, and it is rebuilt after the user closes it.
			if (viewer == null || viewer.IsDisposed)
			{
				viewer = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9F) };
				Form form = new Form { Size = new Size(640, 520), StartPosition = FormStartPosition.CenterParent };
				form.Controls.Add(viewer);
				form.Show(ParentForm);
			}
			viewer.FindForm().Text = title;
			// Line endings are collapsed to \n first, so existing \r\n pairs do not become \r\r\n.
			viewer.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
			viewer.FindForm().Activate();
		}

		private void SelectHand(Hand hand)
		{
			selectedHand = hand;
			// Only tourney hands get the all-in EV log. An empty log resets the panel title.
			string log = hand.IsTourney ? hand.SngUpdateAllInEV(false) : "";
			PlayerHand hero = hand.Players.Player.FirstOrDefault(p => p.PlayerName == Configuration.HeroName);
			icmTrainerPanel.Text = log == "" ? "ICM Trainer" : log + (hero == null ? "" : "\r\nHero " + hero.PlayerName + ": ICM dollars won " + hero.IcmDollarsWon.ToString("0.00"));
		}

		private void ShowHand(Hand hand)
		{
			SelectHand(hand);
			// "Dealing" is 7 characters, so Substring(7) keeps the street name that follows it.
			// Missing attributes are left out of the line.
			var lines = XDocument.Parse(Hand.GetStandardizedHandString(hand.HandString, "")).Descendants("DetailLine").Select(d => d.Attribute("Action").Value.StartsWith("Dealing")
				? "*** " + d.Attribute("Action").Value.Substring(7).ToUpper() + " *** " + (string)d.Attribute("Cards")
				: string.Join(" ", new[] { "PlayerName", "Action", "SeatNumber", "Amount", "Cards", "StackSize" }.Select(a => (string)d.Attribute(a)).Where(v => v != null)));
			ShowText("Hand " + hand.GameNumber, string.Join("\r\n", lines));
		}

		private void OpenTourney(string tourneyKey, bool show)
		{
			Hand first = HandsOf(tourneyKey).FirstOrDefault();
			if (first != null && show) ShowHand(first);
			else if (first != null) SelectHand(first);
		}

		private void ShowCopilot(string name)
		{
			// Tourney summaries are no played hands (and have no big blind to band stacks by).
			IxreTro.Hands played = new IxreTro.Hands();
			foreach (Hand h in Held().Where(h => !h.IsTourneySummary)) played.AddHand(h);
			// Per-key stats are summed starting from an empty CompiledStats, so an unknown name
			// gives all zeros.
			CompiledStats s = CompiledPlayerStats.GetAllCompiledStats(played, false).Where(k => k.Key.PlayerName == name).Select(k => k.Value).Aggregate(new CompiledStats(), (a, b) => a + b);
			// A zero denominator shows "-". For example, 12 of 40 shows "30.0% (12/40)".
			Func<int, int, string> pct = (n, d) => d == 0 ? "-" : (100m * n / d).ToString("0.0") + "% (" + n + "/" + d + ")";
			string[] figures = { "Player: " + name, "Hands: " + s.TotalHands, "VPIP: " + pct(s.VPIPHands, s.TotalHands), "PFR: " + pct(s.PFRHands, s.TotalHands),
				"3-Bet: " + pct(s.DidThreeBet, s.CouldThreeBet), "Flop C-Bet: " + pct(s.FlopContinuationBetMade, s.FlopContinuationBetPossible),
				"Fold to Flop C-Bet: " + pct(s.FoldedToFlopContinuationBet, s.FacingFlopContinuationBet), "Saw Flop: " + pct(s.SawFlop, s.TotalHands),
				"Won at Showdown: " + pct(s.WonShowdown, s.SawShowdown), "Won: " + s.TotalAmountWon.ToString("0.00"), "BB Won: " + s.TotalBBsWon.ToString("0.00") };
			scrollablePanel.Controls.Clear();
			for (int i = 0; i < figures.Length; i++)
				scrollablePanel.Controls.Add(new Label { Text = figures[i], AutoSize = true, ForeColor = Color.White, Location = new Point(8, 8 + 22 * i) });
			// Showing stats forces the panel open and keeps the menu check in step with it.
			showPcButton.Checked = true;
			mainSplitContainer.Panel2Collapsed = false;
		}

		private string SelectedPlayer() { return playersGrid.CurrentRow == null ? null : (string)playersGrid.CurrentRow.Cells[0].Value; }

		private void openTestHandButton_Click(object sender, EventArgs e)
		{
			string file = OpenFiles().FirstOrDefault();
			if (file != null) ShowText(Path.GetFileName(file), Hand.GetStandardizedHandString(File.ReadAllText(file), file));
		}

		private void goToHandButton_Click(object sender, EventArgs e)
		{
			string number = Ask("Game number:");
			if (number == "") return;
			Hand hand = Held().FirstOrDefault(h => h.GameNumber == number);
			if (hand == null) Say("No hand matches game number " + number + ".");
			else ShowHand(hand);
		}

		private void importHandHistoryButton_Click(object sender, EventArgs e)
		{
			string report = "";
			foreach (string file in OpenFiles())
			{
				// Passing the held game numbers makes repeats count as already imported instead of
				// being added twice.
				IxreTro.Hands hands = new IxreTro.Hands(file, Held().Select(h => h.GameNumber).ToList(), false);
				for (int i = 0; i < hands.HandCount; i++)
				{
					// Every hand from one file shares a session number, and this number drives the
					// per-session mean in FillGrids.
					hands[i].Filename_ID = sessions;
					held.AddHand(hands[i]);
				}
				sessions++;
				// A zero total means the file gave no hands at all. Unparsed hands are not part of
				// this check.
				report += Path.GetFileName(file) + ": " + (hands.HandCount + hands.HandsAlreadyImported + hands.HandsThatWereIncomplete == 0 ? "not a hand history, nothing imported" : hands.HandCount + " hands imported, "
					+ hands.HandsThatCouldNotBeParsed + " could not be parsed, " + hands.HandsThatWereIncomplete + " incomplete, " + hands.HandsAlreadyImported + " already imported") + "\r\n";
			}
			// The report is empty only when no file was chosen, so nothing is refreshed.
			if (report == "") return;
			FillGrids();
			if (autoOpenStatsButton.Checked) statsTabControl.SelectedTabIndex = statsTabControl.Tabs.IndexOf(playersTabItem);
			Say(report);
		}

		private void exportHandHistoryButton_Click(object sender, EventArgs e)
		{
			string file = SaveFile();
			// An empty path means the dialog was cancelled.
			if (file != "") File.WriteAllText(file, string.Join("\r\n\r\n", Held().Select(h => h.HandString.Trim())) + "\r\n");
		}

		private void refreshButton_Click(object sender, EventArgs e) { FillGrids(); }

		private void pcSettingsButton_Click(object sender, EventArgs e)
		{
			Settings settings = new Settings();
			using (Form form = new Form { Text = "PC Settings", Size = new Size(420, 320), StartPosition = FormStartPosition.CenterParent })
			{
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				form.Controls.Add(new PropertyGrid { SelectedObject = settings, Dock = DockStyle.Fill, ToolbarVisible = false });
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				if (ShowSettings(form) == DialogResult.OK) settings.Save();
			}
		}

		/// <summary>Configuration's settings as the PC Settings grid shows them; Save copies them back and writes the file.</summary>
		private class Settings
		{
			public bool WilliamHillAlternateDateFormat { get; set; } = Configuration.WilliamHillAlternateDateFormat;
			public decimal DefaultTourneyTotalBuyin { get; set; } = Configuration.DefaultTourneyTotalBuyin;
			public decimal DefaultTourneyRake { get; set; } = Configuration.DefaultTourneyRake;
			public bool FTPDealtRake { get; set; } = Configuration.FTPDealtRake;
			public bool DisableFTPRushTableListDownload { get; set; } = Configuration.DisableFTPRushTableListDownload;
			public string HeroName { get; set; } = Configuration.HeroName;

			public void Save()
			{
				// Each Settings property name must match a public static field on Configuration,
				// or GetField finds nothing.
				foreach (var p in GetType().GetProperties()) typeof(Configuration).GetField(p.Name).SetValue(null, p.GetValue(this));
				Configuration.WriteConfigurationFile();
			}
		}

		private void editPlayerButton_Click(object sender, EventArgs e)
		{
			// An empty answer, which cancelling the input box also gives, leaves the tags
			// unchanged.
			string name = SelectedPlayer(), tags = name == null ? "" : Ask("Tags for " + name + ":");
			if (tags == "") return;
			playerTags[name] = tags;
			FillGrids();
		}

		private void addPlayerButton_Click(object sender, EventArgs e)
		{
			string name = Ask("Player name:");
			// Names that are already listed are ignored.
			if (name == "" || playerTags.ContainsKey(name)) return;
			playerTags[name] = "";
			FillGrids();
		}

		private void pokerCopilotButton_Click(object sender, EventArgs e) { ShowCopilot(SelectedPlayer() ?? Configuration.HeroName); }

		private void editProfileButton_Click(object sender, EventArgs e)
		{
			string name = Ask("Your player name:");
			if (name == "") return;
			Configuration.HeroName = name;
			Configuration.WriteConfigurationFile();
		}

		private void previewReplayerButton_Click(object sender, EventArgs e)
		{
			// Without a selection, the last held hand is replayed.
			Hand hand = selectedHand ?? Held().LastOrDefault();
			if (hand == null) Say("No hand to replay.");
			else ShowHand(hand);
		}

		private void filterArrow_Click(object sender, EventArgs e) { filterOn = !filterOn; FillGrids(); }
		private void toggleSwitch_CheckedChanged(object sender, EventArgs e) { FillGrids(); }

		private void playersGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Only clicks on the image column open the stats.
			if (e.RowIndex >= 0 && e.ColumnIndex == playersColumn10.Index) ShowCopilot((string)playersGrid.Rows[e.RowIndex].Cells[0].Value);
		}

		private void dataGridView1a_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// The grid is bound to a DataTable, so each row's item is a DataRowView.
			if (e.RowIndex >= 0) OpenTourney((string)((DataRowView)((DataGridView)sender).Rows[e.RowIndex].DataBoundItem)["TourneyID"], true);
		}

		private void lobbyGrid_CellClick(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) OpenTourney((string)lobbyGrid.Rows[e.RowIndex].Tag, false); }
		private void lobbyGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) OpenTourney((string)lobbyGrid.Rows[e.RowIndex].Tag, true); }
		private void lobbyGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) { if (e.RowIndex >= 0) OpenTourney((string)lobbyGrid.Rows[e.RowIndex].Tag, true); }
	}
}
