using System;
using System.IO;
using System.Linq;
using IxreTro;
using NUnit.Framework;

namespace Tests.Pipeline
{
    using Hands = IxreTro.Hands;

    [TestFixture]
    public class MoreRoomImportTests
    {
        static string Data(string name) { return Path.Combine(TestContext.CurrentContext.TestDirectory, "data", "Rooms", name); }

        internal static Hands Import(string text, bool autoImport = false)
        {
            string file = Path.Combine(Path.GetTempPath(), "rooms_text.txt");
            File.WriteAllText(file, text);
            Hands H = new Hands(file, autoImport);
            File.Delete(file);
            return H;
        }

        [OneTimeSetUp]
        public void Setup() { Configuration.DisableFTPRushTableListDownload = true; }

        // Two hands a file, the second a blinds-only hand; players, actions, board and winner are the first hand's.
        // The Pacific file starts with a Cassava hand and goes on with a Pacific one (both split markers).
        [TestCase("pacific.txt", "Pacific", new[] { "9876543210", "9876543211" }, new[] { "Ann", "Bob Lee", "Cy", "Dee" }, "Ann", new[] { "C", "XR", "B", null }, "2c7dThJs", "Ann", 1.40)]
        [TestCase("betfair.txt", "Betfair", new[] { "2526451876", "2526451877" }, new[] { "Alice", "Bob", "Carl" }, "Alice", new[] { "RC", "C", null, null }, "9cTsJc2h5s", "Alice", 2.02)]
        [TestCase("bodog.txt", "Bodog", new[] { "1429651298", "1429651299" }, new[] { "Dealer", "Small Blind", "Big Blind", "UTG" }, "Big Blind", new[] { "C", "XC", "B", null }, "2c7dThJs3h", "Dealer", 9.55)]
        [TestCase("entraction.txt", "Entraction", new[] { "2958743912", "2958743913" }, new[] { "Anna", "Bert", "Cilla" }, "Bert", new[] { "R", null, null, null }, "Qs7c2d5s9h", "Anna", 860)]
        [TestCase("absolute.txt", "Absolute", new[] { "1000001", "1000002" }, new[] { "ANNA", "BOB", "CARL" }, "CARL", new[] { "R", "XC", "XF", null }, "9h4c2dJs", "ANNA", 3.65)]
        [TestCase("crypto.txt", "Crypto", new[] { "2000003", "2000004" }, new[] { "anna", "bob", "carl" }, "carl", new[] { "R", null, null, null }, "Th4c2dJsKc", "anna", 605)]
        [TestCase("dracula.txt", "Dracula", new[] { "3000004", "3000005" }, new[] { "anna", "bob", "carl" }, "bob", new[] { "RC", "F", null, null }, "9h4c2dJs5c", "carl", 9.25)]
        [TestCase("boss.xml", "Boss", new[] { "4000005", "4000006" }, new[] { "anna", "bob", "carl" }, "bob", new[] { "CF", null, null, null }, "9h4c2dJsKc", "anna", 5.90)]
        public void RoomFileImportsHands(string file, string site, string[] numbers, string[] players, string actor, string[] actions, string board, string winner, decimal net)
        {
            Hands H = new Hands(Data(file), true);

            Assert.AreEqual(2, H.HandCount);
            CollectionAssert.AreEqual(numbers, H.ImportedHandedNumbers);
            Hand h = H[0];
            Assert.AreEqual(numbers[0], h.GameNumber);
            Assert.AreEqual(site, h.SiteName);
            CollectionAssert.AreEqual(players, h.Players.GetAllNames());
            CollectionAssert.AreEqual(actions, h.Players[actor].StreetActions);
            Assert.AreEqual(board, h.GetFlopCardString + h.GetTurnCardString + h.GetRiverCardString);
            Assert.AreEqual(net, h.Players[winner].NetAmountWon);
        }

        // A summary fills the tourney list: Ann wins, Cy finishes third without a prize.
        [TestCase("cassava-summary.txt", "12070990037", 300, 30, 540, "2011-02-14 20:41:12")]
        [TestCase("pt3-summary.txt", "1205001", 1000, 100, 2000, "2011-02-14 20:30:00")]
        public void TourneySummaryFillsTheTourneyList(string file, string key, int buyin, int rake, int winnings, string end)
        {
            Hands H = new Hands(Data(file), true);

            Assert.IsTrue(H.IsTourneySummary);
            Tourney t = H.TourneyList.TourneyList[key];
            Assert.AreEqual(new[] { buyin, rake, 3 }, new[] { t.Buyin, t.Rake, t.TourneySize });
            Assert.AreEqual(DateTime.Parse(end), t.LastHandTimeStamp);
            Assert.AreEqual(new[] { 1, winnings }, new[] { t.TourneyPlayers["Ann"].StatedFinishPosition, t.TourneyPlayers["Ann"].StatedWinnings });
            Assert.AreEqual(new[] { 3, 0 }, new[] { t.TourneyPlayers["Cy"].StatedFinishPosition, t.TourneyPlayers["Cy"].StatedWinnings });
        }

        // The blinds belong to the preflop street: Hero's "raises 5700 to 6000" over his big blind of 100 puts in 5900.
        [Test]
        public void BlindWhoRaisesPaysTheBlindOnce()
        {
            Assert.AreEqual(4550, new Hands(Data("stars_sng.txt"), false)[0].Players["Hero"].NetAmountWon);
        }

        // Each game is parsed with its own session's header (table, game type) in front of it; a header alone is no hand.
        [TestCase("ipoker_session.xml", "5001,5002,5003", "Rome,Rome,Rome", "09:00:00,09:01:00,09:02:00")]
        [TestCase("ipoker_sessions.xml", "6001,6002,6003,6004", "Rome,Rome,Oslo,Oslo", "10:00:00,10:01:00,10:00:30,10:01:30")]
        [TestCase("everest.xml", "7001,7002,7003", "Monaco,Monaco,Nice", "11:00:00,11:01:00,11:00:30")]
        public void EveryGameOfEverySessionIsImported(string file, string numbers, string tables, string times)
        {
            Hands H = new Hands(Data(file), false);

            Assert.AreEqual(0, H.HandsThatCouldNotBeParsed);
            Assert.AreEqual(numbers, string.Join(",", H.ImportedHandedNumbers));
            Assert.AreEqual(tables, string.Join(",", Enumerable.Range(0, H.HandCount).Select(i => H[i].TableName)));
            Assert.AreEqual(times, string.Join(",", Enumerable.Range(0, H.HandCount).Select(i => H[i].StartDate.ToString("HH:mm:ss"))));
        }

        // A hand cut off before its summary has no win: it is counted as incomplete.
        [TestCase("stars.txt")]
        [TestCase("fulltilt.txt")]
        public void HandCutBeforeItsSummaryIsIncomplete(string file)
        {
            string text = File.ReadAllText(Data(file));
            Hands H = Import(text.Substring(0, text.IndexOf("*** RIVER")));

            Assert.AreEqual(new[] { 0, 0, 1 }, new[] { H.HandCount, H.HandsThatCouldNotBeParsed, H.HandsThatWereIncomplete });
        }

        // Nine players seated 13500 chips between them: a 9-player sit-and-go, whose all-in the ICM trainer reads.
        [TestCase("stars_sng.txt")]
        [TestCase("fulltilt_sng.txt")]
        public void SitAndGoSizeIsEstimatedFromTheChipsSeated(string file)
        {
            Hand h = new Hands(Data(file), false)[0];

            Assert.AreEqual(9, h.TourneySize);
            Assert.AreNotEqual("", h.SngUpdateAllInEV(false));
        }

        // 60,000,000 chips seated: past what a short holds once divided by 1500.
        [Test]
        public void DeepTourneyStacksStillImportWithTheirSize()
        {
            string text = File.ReadAllText(Data("stars_sng.txt")).Replace("(6000 in", "(30000000 in").Replace("(4500 in", "(20000000 in").Replace("(3000 in", "(10000000 in");
            Hands H = Import(text);

            Assert.AreEqual(new[] { 1, 0 }, new[] { H.HandCount, H.HandsThatCouldNotBeParsed });
            Assert.AreEqual(40000, H[0].TourneySize);
        }

        // The history text's summary: "Main pot: $8.55 won by Hero ($8.55)" and "Rake taken: $0.45".
        [Test]
        public void OnGameHistoryTextIsWonByTheNamedPlayer()
        {
            Hands H = new Hands(Data("ongame_history.txt"), false);

            Assert.AreEqual(1, H.HandCount);
            Assert.AreEqual(4.05m, H[0].Players["Hero"].NetAmountWon);
            Assert.AreEqual(0.45m, H[0].RakeAmount);
        }

        // Betfair writes "** Dealing Flop ** [ 9c, Ts, Jc ]".
        [Test]
        public void BetfairStreetsInCapitalsKeepTheBoard()
        {
            Hand h = Import(File.ReadAllText(Data("betfair.txt")).Replace("Dealing the f", "Dealing F").Replace("Dealing the t", "Dealing T").Replace("Dealing the r", "Dealing R"))[0];

            Assert.AreEqual("9cTsJc2h5s", h.GetFlopCardString + h.GetTurnCardString + h.GetRiverCardString);
        }
    }
}
