using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxreTro;
using NUnit.Framework;

namespace DalvoZo.Tests
{
	/// <summary>
	/// WinForms controls and their message handling expect a single-threaded apartment, and every
	/// test here creates and shows a real form.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class APCMainHandlersTests
	{
		Form form;
		APCMain main;
		List<string> said;

		/// <summary>
		/// Paths are resolved under the test output directory, so the tests don't depend on the
		/// working directory.
		/// </summary>
		static string Data(string dir, string name) { return Path.Combine(TestContext.CurrentContext.TestDirectory, "data", dir, name); }
		/// <summary>
		/// Reads a private field by name. A misspelt name makes GetField return null, and the test
		/// then fails with a NullReferenceException instead of an assertion.
		/// </summary>
		T Field<T>(string name) { return (T)typeof(APCMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main); }
		/// <summary>
		/// Calls the private handler the way its event would, with main as the sender and
		/// EventArgs.Empty when no arguments are given.
		/// </summary>
		void Click(string handler, EventArgs e = null) { typeof(APCMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, e ?? EventArgs.Empty }); }
		/// <summary>
		/// Invokes a protected On... method of Control, so the control reacts as it would to real
		/// input.
		/// </summary>
		static void Raise(Control c, string method, EventArgs e) { typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e }); }
		void Import(params string[] files) { APCMain.OpenFiles = () => files; Click("importHandHistoryButton_Click"); }
		/// <summary>
		/// Finds the row by the name in column 0. The result is null when no row matches, and
		/// Single throws if two rows share the name.
		/// </summary>
		DataGridViewRow Player(string name) { return Field<DataGridView>("playersGrid").Rows.Cast<DataGridViewRow>().SingleOrDefault(r => (string)r.Cells[0].Value == name); }
		/// <summary>
		/// Expects exactly one owned window, and returns the text of its first control.
		/// </summary>
		string Viewer() { return form.OwnedForms.Single().Controls[0].Text; }

		[SetUp]
		public void Open()
		{
			said = new List<string>();
			// The hook is set before the form is built, so any message shown during creation also
			// lands in said.
			APCMain.Say = said.Add;
			form = Program.CreateMainForm();
			form.Show();
			main = form.Controls.OfType<APCMain>().Single();
		}

		[TearDown]
		public void Close() { form.Dispose(); }

		[Test]
		public void ImportFillsPlayersFromTwoRoomsSaysWhatIsNoHandHistoryAndExportWritesTheHands()
		{
			// The junk file is plain text, so the import should report it instead of taking hands
			// from it.
			string junk = Path.GetTempFileName(), export = Path.GetTempFileName();
			File.WriteAllText(junk, "not poker\n");
			Import(Data("Pipeline", "party.txt"), Data("Pipeline", "cake.txt"), junk);

			Assert.AreEqual(6, Field<DataGridView>("playersGrid").Rows.Count);
			// Alice: +0.50 in the Party file, -3.50 in the Cake file, all on one day.
			CollectionAssert.AreEqual(new object[] { "Alice", "", 6, -3m, -3m, -0.5m, -1.5m, 0m, -3m }, Player("Alice").Cells.Cast<DataGridViewCell>().Take(9).Select(c => c.Value));
			// Single() in both checks requires the whole import to be reported in one message that
			// covers every file.
			StringAssert.Contains("party.txt: 4 hands imported, 1 could not be parsed, 1 incomplete", said.Single());
			StringAssert.Contains(Path.GetFileName(junk) + ": not a hand history, nothing imported", said.Single());

			APCMain.SaveFile = () => export;
			Click("exportHandHistoryButton_Click");
			string text = File.ReadAllText(export);
			File.Delete(junk);
			File.Delete(export);
			// Converting to \n first and then to \r\n makes the check hold whichever line ending
			// the export writes, without turning \r\n into \r\r\n.
			StringAssert.Contains("Dave wins $11.50 USD\r\n\r\n***** Hand History for Game 7002", text.Replace("\r\n", "\n").Replace("\n", "\r\n"));
			// Exported hands are separated by a blank line and keep the text each room wrote.
			StringAssert.Contains("Carl: wins $6.50\r\n\r\nHand#500002", text.Replace("\r\n", "\n").Replace("\n", "\r\n"));
		}

		[Test]
		public void GoToHandAndPreviewReplayerShowTheStreetsAndActionsInOrder()
		{
			Import(Data("Pipeline", "party.txt"));
			// An empty answer still produces exactly one message.
			APCMain.Ask = prompt => "";
			Click("goToHandButton_Click");
			Assert.AreEqual(1, said.Count);
			APCMain.Ask = prompt => "9999";
			Click("goToHandButton_Click");
			Assert.AreEqual("No hand matches game number 9999.", said.Last());
			Assert.IsEmpty(form.OwnedForms);

			APCMain.Ask = prompt => "7002";
			Click("goToHandButton_Click");
			// The hand window is closed so that Viewer() finds only the replayer window.
			form.OwnedForms.Single().Close();
			Click("previewReplayerButton_Click");
			string[] steps = { "Bob PostedBB 1", "Eve Raises 3", "*** FLOP *** 2c7dJh", "Eve Bets 4", "*** TURN *** 9s", "*** RIVER *** 3h", "Eve Folds", "Bob Wins 19.50" };
			string text = Viewer();
			// IndexOf gives -1 for a missing step, and that can still sort in order if it comes
			// first, so the next line checks that every step is present.
			CollectionAssert.IsOrdered(steps.Select(s => text.IndexOf(s)));
			Assert.IsFalse(steps.Any(s => text.IndexOf(s) < 0));
		}

		[Test]
		public void ImportingFilesAgainAddsNoHandsAndSaysTheyWereAlreadyImported()
		{
			// Column 2 holds the hand count for each player.
			Func<object[]> counts = () => Field<DataGridView>("playersGrid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value).ToArray();
			Import(Data("Pipeline", "party.txt"), Data("Pipeline", "cake.txt"));
			object[] before = counts();
			Import(Data("Pipeline", "party.txt"), Data("Pipeline", "cake.txt"));
			CollectionAssert.AreEqual(before, counts());
			// Hands already stored are counted as already imported, while the unparseable and
			// incomplete ones are reported again on every import.
			StringAssert.Contains("party.txt: 0 hands imported, 1 could not be parsed, 1 incomplete, 4 already imported", said.Last());
			StringAssert.Contains("cake.txt: 0 hands imported", said.Last());
		}

		[Test]
		public void F5OnTheMenuBarAfterAClickOnItRefreshesThePlayersGrid()
		{
			Import(Data("Pipeline", "party.txt"));
			DataGridView grid = Field<DataGridView>("playersGrid");
			// The rows are cleared so that only the refresh can bring back the six players.
			grid.Rows.Clear();
			Control bar = Field<Control>("menuBar");
			// The test expects F5 to act only after a click on the bar, so the mouse-down must
			// first give the bar focus.
			Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 600, 5, 0));
			Assert.IsTrue(bar.Focused);
			Raise(bar, "OnKeyDown", new KeyEventArgs(Keys.F5));
			Assert.AreEqual(6, grid.Rows.Count);
		}

		[Test]
		public void PlayersGridFilterTournamentSwitchRefreshAndPlayerEdits()
		{
			Import(Data("Pipeline", "party.txt"), Data("DalvoZo", "sng.xml"));
			DataGridView grid = Field<DataGridView>("playersGrid");
			Field<NumericUpDown>("numericUpDown6").Value = 2;
			// The filter arrow toggles. With the value at 2 it hides Ann, and a second click
			// brings back all 9 rows.
			Click("filterArrow_Click");
			Assert.AreEqual(6, grid.Rows.Count);
			Assert.IsNull(Player("Ann"));
			Click("filterArrow_Click");
			Assert.AreEqual(9, grid.Rows.Count);

			Field<ToggleSwitchControl>("toggleSwitch").SetChecked(true);
			Assert.AreEqual(new object[] { 0, 1 }, new[] { Player("Alice").Cells[2].Value, Player("Ann").Cells[2].Value });
			// The switch is turned off again so the edits below use the same view as the counts
			// above.
			Field<ToggleSwitchControl>("toggleSwitch").SetChecked(false);

			APCMain.Ask = prompt => "Zed";
			Click("addPlayerButton_Click");
			Assert.AreEqual(0, Player("Zed").Cells[2].Value);
			grid.CurrentCell = Player("Bob").Cells[0];
			// Only the tags prompt for Bob gets an answer; every other prompt gets an empty one.
			APCMain.Ask = prompt => prompt == "Tags for Bob:" ? "calls light" : "";
			Click("editPlayerButton_Click");
			// Clearing the rows before the refresh shows that the tags were stored, not just
			// written into the cell.
			grid.Rows.Clear();
			Click("refreshButton_Click");
			Assert.AreEqual("calls light", Player("Bob").Cells[1].Value);
			// Ten rows are the nine imported players plus Zed.
			Assert.AreEqual(10, grid.Rows.Count);
		}

		[Test]
		public void LobbyIcmTrainerCopilotAndProfile()
		{
			// Editing the profile writes the configuration file, so the hero name is kept here and
			// restored at the end.
			string hero = Configuration.HeroName;
			APCMain.Ask = prompt => "Cid";
			Click("editProfileButton_Click");
			// The name is blanked before reading the file back, so the assertion proves the file
			// itself held "Cid".
			Configuration.HeroName = "";
			Configuration.ReadConfigurationFile();
			Assert.AreEqual("Cid", Configuration.HeroName);

			Import(Data("Pipeline", "tourney.xml"), Data("DalvoZo", "sng.xml"));
			Click("showLobbyButton_Click");
			var tabs = Field<DevComponents.DotNetBar.TabControl>("statsTabControl");
			Assert.AreEqual("Sit & Go Lobby", tabs.Tabs[tabs.SelectedTabIndex].Text);
			DataGridView lobby = Field<DataGridView>("lobbyGrid");
			Assert.AreEqual(new object[] { 3, 6, 6, 0 }, lobby.Rows.Cast<DataGridViewRow>().Single().Cells.Cast<DataGridViewCell>().Select(c => c.Value));
			Click("lobbyGrid_CellClick", new DataGridViewCellEventArgs(0, 0));
			string icm = Field<Control>("icmTrainerPanel").Text;
			StringAssert.Contains("Prizes $39.00 $21.00", icm);
			StringAssert.Contains("$21.35\t$23.30\t$1.95\tAhAd\tCid", icm);
			StringAssert.EndsWith("Hero Cid: ICM dollars won -1.95", icm);

			DataGridView players = Field<DataGridView>("playersGrid");
			Assert.AreEqual(2, Player("Ann").Cells[2].Value);
			// With no current cell, the copilot shows the hero, Cid, instead of a selected player.
			players.CurrentCell = null;
			Click("pokerCopilotButton_Click");
			var labels = Field<Control>("scrollablePanel").Controls.Cast<Control>().Select(c => c.Text).ToList();
			CollectionAssert.IsSubsetOf(new[] { "Player: Cid", "Hands: 2", "VPIP: 100.0% (2/2)", "PFR: 50.0% (1/2)", "Won: 0.00" }, labels);
			// A click in column 9 of a player's row switches the copilot to that player.
			Click("playersGrid_CellContentClick", new DataGridViewCellEventArgs(9, Player("Ben").Index));
			Assert.AreEqual("Player: Ben", Field<Control>("scrollablePanel").Controls[0].Text);

			// This button toggles the collapsed state of the second panel.
			Click("showPcButton_Click");
			Assert.IsTrue(Field<SplitContainer>("mainSplitContainer").Panel2Collapsed);
			Click("showPcButton_Click");
			Assert.IsFalse(Field<SplitContainer>("mainSplitContainer").Panel2Collapsed);
			Configuration.HeroName = hero;
			Configuration.WriteConfigurationFile();
		}

		[Test]
		public void PcSettingsSavesAChangedSettingAndLicenceShowsItsText()
		{
			decimal rake = Configuration.DefaultTourneyRake;
			// Stands in for the settings dialog: it edits the shown object through reflection and
			// returns OK, as if the user had pressed it.
			APCMain.ShowSettings = f =>
			{
				object settings = f.Controls.OfType<PropertyGrid>().Single().SelectedObject;
				settings.GetType().GetProperty("DefaultTourneyRake").SetValue(settings, 1.5m);
				return DialogResult.OK;
			};
			Click("pcSettingsButton_Click");
			// The rake is zeroed before reading the file back, so 1.5 can only come from the saved
			// file.
			Configuration.DefaultTourneyRake = 0;
			Configuration.ReadConfigurationFile();
			Assert.AreEqual(1.5m, Configuration.DefaultTourneyRake);
			Configuration.DefaultTourneyRake = rake;
			Configuration.WriteConfigurationFile();

			Click("licenseButton_Click");
			Assert.AreEqual("Lncensed to : test", said.Single());
		}
	}
}
