using System.Xml;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class CryptoImporterTests
    {
        internal const string Hand = @"Game #2000003: Tournament #555, $10+$1 Hold'em NL - Level I (10/20) - 2009/02/03 - 18:21:38 (UK)
Table ""Tenby 3"" - Seat 3 is the button
Seat 1: anna (1500 in chips)
Seat 3: bob (1480 in chips)
Seat 5: carl (600 in chips)
anna: posts ante (5)
bob: posts ante (5)
carl: posts ante (5)
carl: posts small blind (10)
anna: posts big blind (20)
----- HOLE CARDS -----
Dealt to anna [Ah Kd]
bob: folds
carl: raises (585) to (595), and is all in
anna: calls (575)
----- FLOP ----- [10h 4c 2d]
----- TURN ----- [10h 4c 2d] [Js]
----- RIVER ----- [10h 4c 2d Js] [Kc]
carl: shows [Qs Qh]
anna: shows [Ah Kd]
anna collected (1205) from pot
----- SUMMARY -----
Total pot (1205) | Rake (0)
Board [10h 4c 2d Js Kc]
Seat 1: anna (big blind) showed [Ah Kd] and collected (1205)
Seat 3: bob (button) folded before Flop
Seat 5: carl (small blind) showed [Qs Qh] and lost
";

        [Test]
        public void ProcessHandWritesTheStandardizedTourneyHand()
        {
            Assert.AreEqual("2000003", CryptoImporter.GetGameNumber(Hand, "f.txt"));
            XmlElement D;
            var Lines = StandardizedHandLines.Read(CryptoImporter.ProcessHand(Hand, "f.txt"), out D);
            // "$10+$1" gives a buy-in of 10 and an entry fee of 1. The quotes around the table
            // name are dropped.
            Assert.AreEqual("Crypto|2000003|NLHoldem|20|10|5|Feb 03,2009 18:21:38|Tenby 3|True|555|10|1|3",
                string.Join("|", D.GetAttribute("SiteName"), D.GetAttribute("GameNumber"), D.GetAttribute("PokerGameType"),
                D.GetAttribute("BigBlindAmount"), D.GetAttribute("SmallBlindAmount"), D.GetAttribute("Ante"), D.GetAttribute("HandDate"),
                D.GetAttribute("TableName"), D.GetAttribute("IsTourney"), D.GetAttribute("TourneyNumber"), D.GetAttribute("TourneyBuyin"),
                D.GetAttribute("TourneyEntryFee"), D.GetAttribute("ButtonSeat")));
            // Antes come before the blinds. "raises (585) to (595)" records 585. The card "10h" is
            // written as "Th".
            CollectionAssert.AreEqual(new[] { "Seat anna 1 1500", "Seat bob 3 1480", "Seat carl 5 600", "PostedAnte anna 5", "PostedAnte bob 5",
                "PostedAnte carl 5", "PostedSB carl 10", "PostedBB anna 20", "HeroCards anna AhKd", "Folds bob", "Raises carl 585", "Calls anna 575",
                "DealingFlop Th4c2d", "DealingTurn Js", "DealingRiver Kc", "Shows carl QsQh", "Shows anna AhKd", "Wins anna 1205" }, Lines);
        }
    }
}
