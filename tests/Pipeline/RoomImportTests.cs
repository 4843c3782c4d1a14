using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using IxreTro;
using NUnit.Framework;

namespace Tests.Pipeline
{
    using Hands = IxreTro.Hands;

    [TestFixture]
    public class RoomImportTests
    {
        static string Data(string name) { return Path.Combine(TestContext.CurrentContext.TestDirectory, "data", "Rooms", name); }

        /// <summary>
        /// A null street becomes an empty field, so a street without actions shows as a trailing
        /// comma, as in "R,BR,C,".
        /// </summary>
        static string Actions(PlayerHand p) { return string.Join(",", p.StreetActions.Select(a => a ?? "")); }

        static void Exec(SQLiteConnection conn, string sql, params object[] values)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            cmd.ExecuteNonQuery();
        }

        [OneTimeSetUp]
        public void Setup() { Configuration.DisableFTPRushTableListDownload = true; }

        // Two hands a file; the first is checked. Without autoImport Stars and Full Tilt take the Version2 parse.
        [TestCase("stars.txt", true, "Poker Stars", "27738502010,27738502011", "Alice,Bob,Hero,Carl", "Hero", "R,BC,X,C", "2c7hJdQsTh", "Hero", 10.55)]
        [TestCase("stars.txt", false, "Poker Stars", "27738502010,27738502011", "Alice,Bob,Hero,Carl", "Hero", "R,BC,X,C", "2c7hJdQsTh", "Hero", 10.55)]
        [TestCase("fulltilt.txt", true, "Full Tilt", "33728803640,33728803641", "Alice,Bob Smith,Carol,Dan", "Carol", "R,BR,C,", "2c7dJsQh4c", "Bob Smith", 9.60)]
        [TestCase("fulltilt.txt", false, "Full Tilt", "33728803640,33728803641", "Alice,Bob Smith,Carol,Dan", "Carol", "R,BR,C,", "2c7dJsQh4c", "Bob Smith", 9.60)]
        [TestCase("winamax.txt", true, "Winamax", "5257914-123-1340000000,5257914-124-1340000060", "Alice,Bob,Carol,Dan", "Bob", "CC,XRC,B,", "2c7dJsQh", "Bob", 0.69)]
        [TestCase("everest.txt", true, "Everest", "1279891230,1279891231", "Ann,Ben,Cid", "Ben", "R,B,X,F", "Kh8c3d5sJc", "Ann", 3.75)]
        [TestCase("ultimatebet.txt", true, "Ultimate Bet", "1011,1012", "Alice,Bob,Carl", "Alice", "R,B,X,C", "2c7dJh9s3h", "Carl", 6.75)]
        [TestCase("ongame.txt", true, "On Game", "1234567,1234568", "Alice,Bob,Carol", "Alice", "R,BC,F,", "Ah7c2d5s", "Bob", 8.00)]
        public void RoomFileImportsHands(string file, bool autoImport, string site, string numbers, string players, string player, string actions, string board, string winner, double net)
        {
            Hands H = new Hands(Data(file), autoImport);

            Assert.AreEqual(2, H.HandCount);
            Assert.AreEqual(numbers, string.Join(",", H.ImportedHandedNumbers));
            Hand h = H[0];
            Assert.AreEqual(site, h.SiteName);
            // The raw text lines are kept only when autoImport is off.
            Assert.AreEqual(!autoImport, h.TheHandLines.Count > 0);
            Assert.AreEqual(players, string.Join(",", h.Players.GetAllNames()));
            Assert.AreEqual(actions, Actions(h.Players[player]));
            Assert.AreEqual(board, h.GetFlopCardString + h.GetTurnCardString + h.GetRiverCardString);
            Assert.AreEqual((decimal)net, h.Players[winner].NetAmountWon);
        }

        // Each row of the room's Hand table is written out as old-format text (amounts in cents, positions from 0).
        [Test]
        public void OnGameDatabaseImportsItsHands()
        {
            string db = Path.Combine(Path.GetTempPath(), "rooms_ongame.db");
            // Deleting a missing file does not throw, and clearing a database left by an earlier
            // run keeps the create table statements from failing.
            File.Delete(db);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                foreach (string t in new[] { "Hand (id, tableID, sessionID, dealerPosition, startedAtYear, startedAtMonth, startedAtDay, startedAtHour, startedAtMinute, startedAtSecond, " +
                    "endedAtYear, endedAtMonth, endedAtDay, endedAtHour, endedAtMinute, endedAtSecond)", "PokerTable (id integer, name, gameType, isHiLoTable)",
                    "LimitInfo (tableID, lowLimit, highLimit, isPotLimit, isNoLimit)", "Tournament (id, sessionID)", "Action (handID, phase, counter, playerName, action, amount)",
                    "Player (handID, name, position, cash, potShare)", "CommunityCard (handID, counter, cardValue, cardColor)", "PlayerCard (handID, playerName, round, cardValue, cardColor, cardIsShown)" })
                    Exec(conn, "create table " + t);
                Exec(conn, "insert into PokerTable values (7, 'Aurora', 0, 0)");
                Exec(conn, "insert into LimitInfo values (7, 50, 100, 0, 1)");
                Exec(conn, "insert into Hand values ('P-5001', 7, 1, 1, 2010, 3, 5, 14, 15, 30, 2010, 3, 5, 14, 16, 40), ('P-5002', 7, 1, 3, 2010, 3, 5, 14, 17, 0, 2010, 3, 5, 14, 17, 30)");
                Exec(conn, "insert into Player values ('P-5001', 'Alice', 0, 2000, 0), ('P-5001', 'Bob', 2, 1500, 1550), ('P-5001', 'Carol', 5, 3000, 0)," +
                    " ('P-5002', 'Alice', 0, 1250, 0), ('P-5002', 'Bob', 2, 2300, 225), ('P-5002', 'Carol', 5, 3000, 0)");
                // Phases 0 blinds to 4 river; actions 0 fold, 1 check, 2 call, 3 bet or raise, 4 blind.
                string[] actions = { "1 0 Bob 4 25", "1 0 Carol 4 50", "1 1 Alice 3 150", "1 1 Bob 2 125", "1 1 Carol 0 0", "1 2 Bob 1 0", "1 2 Alice 3 200", "1 2 Bob 2 200",
                    "1 3 Bob 1 0", "1 3 Alice 1 0", "1 4 Bob 3 400", "1 4 Alice 2 400", "2 0 Carol 4 25", "2 0 Alice 4 50", "2 1 Bob 3 150", "2 1 Carol 0 0", "2 1 Alice 0 0" };
                for (int i = 0; i < actions.Length; i++)
                {
                    string[] a = actions[i].Split(' ');
                    // The hand id is built from the leading digit, and the counter is the row's
                    // place in the whole list, so actions keep the order they are written in.
                    Exec(conn, "insert into Action values (@p0, @p1, @p2, @p3, @p4, @p5)", "P-500" + a[0], int.Parse(a[1]), i, a[2], int.Parse(a[3]), int.Parse(a[4]));
                }
                Exec(conn, "insert into CommunityCard values ('P-5001', 1, 11, 2), ('P-5001', 2, 6, 0), ('P-5001', 3, 1, 3), ('P-5001', 4, 3, 1), ('P-5001', 5, 9, 0)");
                Exec(conn, "insert into PlayerCard values ('P-5001', 'Bob', 0, 12, 1, 1), ('P-5001', 'Bob', 0, 11, 3, 1), ('P-5001', 'Alice', 4, 10, 0, 1), ('P-5001', 'Alice', 4, 10, 3, 1)");
            }

            Hands H = new Hands(db, new List<string>(), false);
            // The using block has closed the connection by now, and the database is deleted only
            // after Hands has read it.
            File.Delete(db);

            Assert.AreEqual(2, H.HandCount);
            // The room's ids carry a "P-" prefix that is gone from the imported numbers.
            CollectionAssert.AreEqual(new[] { "5001", "5002" }, H.ImportedHandedNumbers);
            Hand h = H[0];
            Assert.AreEqual("On Game", h.SiteName);
            Assert.AreEqual("Aurora", h.TableName);
            // The start time comes from the startedAt columns; the endedAt columns of the same row
            // are not what is checked.
            Assert.AreEqual(new System.DateTime(2010, 3, 5, 14, 15, 30), h.StartDate);
            // Carol's 50-cent blind and the lowLimit of 50 both read as 0.50 once cents are turned
            // into units.
            Assert.AreEqual(0.5m, h.BigBlindAmount);
            Assert.AreEqual("Alice,Bob,Carol", string.Join(",", h.Players.GetAllNames()));
            Assert.AreEqual("AsKd", h.Players["Bob"].DealtCards.ToString());
            Assert.AreEqual("QcQd", h.Players["Alice"].DealtCards.ToString());
            // Alice raises to 150 preflop, bets 200 on the flop, checks the turn and calls 400 on
            // the river.
            Assert.AreEqual("R,B,X,C", Actions(h.Players["Alice"]));
            Assert.AreEqual("Kh8c3d5sJc", h.GetFlopCardString + h.GetTurnCardString + h.GetRiverCardString);
            // Bob puts in 25 + 125 + 200 + 400 = 750 cents and takes a potShare of 1550, so he
            // nets 800 cents, or 8.00.
            Assert.AreEqual(8m, h.Players["Bob"].NetAmountWon);
        }

        // The text summaries split on "PokerStars Tournament #"; the HTML page splits on its rows, each one prefixed
        // STARS_HTML_SUMMARY, and its header row and the text before the table are skipped.
        [TestCase("stars_summary.txt")]
        [TestCase("stars_summary.html")]
        public void StarsTourneySummariesFillTheTourneyList(string file)
        {
            Hands H = new Hands(Data(file), true);

            Assert.AreEqual(0, H.HandsThatCouldNotBeParsed);
            Assert.IsTrue(H.IsTourneySummary);
            CollectionAssert.AreEquivalent(new[] { "20361421343", "20361421344" }, H.TourneyList.TourneyList.Keys);
            Tourney t = H.TourneyList.TourneyList["20361421343"];
            Assert.AreEqual(650, t.Buyin);
            Assert.AreEqual(50, t.Rake);
            Assert.AreEqual("2010-07-09 16:37", t.FirstHandTimeStamp.ToString("yyyy-MM-dd HH:mm"));
            Assert.AreEqual(2, t.TourneyPlayers["Hero"].StatedFinishPosition);
            Assert.AreEqual(780, t.TourneyPlayers["Hero"].StatedWinnings);
            Assert.AreEqual(1, H.TourneyList.TourneyList["20361421344"].TourneyPlayers["Hero"].StatedFinishPosition);
        }

        // A large Stars file whose first hand number is above the second is marked newest first, and the
        // hands of a later import by the same Hands come in reversed, oldest first.
        [Test]
        public void StarsFileListedNewestFirstIsImportedOldestFirst()
        {
            string text = File.ReadAllText(Data("stars.txt"));
            // The search starts at index 1 so the header at index 0 is passed over and the start
            // of the second hand is found.
            int second = text.IndexOf("PokerStars Game #", 1);
            // Rotating the text puts the second hand first, so hand numbers run 27738502011 then
            // 27738502010.
            string newestFirst = text.Substring(second) + text.Substring(0, second);
            string dir = Path.Combine(TestContext.CurrentContext.TestDirectory, "Importing", "Work Folder");
            string big = Path.Combine(Path.GetTempPath(), "bigstars.txt"), small = Path.Combine(Path.GetTempPath(), "smallstars.txt");
            // Integer division plus one copy always takes the file past 2,100,000 characters, e.g.
            // a 3,000-character text gives 701 copies and 2,103,000 characters; the test relies on
            // that size for SplitLargeFile to return true.
            File.WriteAllText(big, string.Concat(Enumerable.Repeat(newestFirst, 2100000 / newestFirst.Length + 1)));
            File.WriteAllText(small, newestFirst);

            Hands H = new Hands();
            Assert.IsTrue(H.SplitLargeFile(big));
            Assert.IsTrue(H.InvertedOrder);
            H.ImportHands(small, true);
            // The split pieces land in the Work Folder named bigstars_*, so they go along with
            // both inputs before the assertion can fail.
            foreach (string f in Directory.GetFiles(dir, "bigstars_*").Concat(new[] { big, small })) File.Delete(f);

            // The small file lists the newer hand first, yet the numbers come out ascending
            // because InvertedOrder was set by the earlier split.
            CollectionAssert.AreEqual(new[] { "27738502010", "27738502011" }, H.ImportedHandedNumbers);
        }
    }
}
