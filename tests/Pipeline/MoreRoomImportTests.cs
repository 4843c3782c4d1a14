using System;
using System.IO;
using IxreTro;
using NUnit.Framework;

namespace Tests.Pipeline
{
    using Hands = IxreTro.Hands;

    [TestFixture]
    public class MoreRoomImportTests
    {
        static string Data(string name) { return Path.Combine(TestContext.CurrentContext.TestDirectory, "data", "Rooms", name); }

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
    }
}
