using System.Linq;
using System.Xml;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class WinamaxImporterTests
    {
        [Test]
        public void ProcessHandWritesCashHandAndReturnsUncalledBet()
        {
            string hand = @"Winamax Poker - CashGame - HandId: #5257914-123-1340000000 - Holdem no limit (0.01€/0.02€) - 2012/06/18 17:27:51 UTC
Table: 'Nice 05' 5-max (real money) Seat #3 is the button
Seat 1: Alice (2.10€)
Seat 2: Bob (2€)
Seat 3: Carol (1.50€)
Seat 5: Dan (3€)
*** ANTE/BLINDS ***
Dan posts small blind 0.01€
Alice posts big blind 0.02€
Dealt to Carol [Ah Kd]
*** PRE-FLOP ***
Bob calls 0.02€
Carol raises 0.04€ to 0.06€
Dan folds
Alice folds
Bob calls 0.04€
*** FLOP *** [2c 7d Js]
Bob checks
Carol bets 0.10€
Bob raises 0.20€ to 0.30€
Carol raises 0.30€ to 0.60€
Bob calls 0.30€
*** TURN *** [2c 7d Js][Qh]
Bob bets 0.20€
Carol folds
Bob collected 1.35€ from pot
*** SUMMARY ***
Total pot 1.35€ | No rake
Board: [2c 7d Js Qh]
Seat 2: Bob won 1.35€
";
            Assert.AreEqual("5257914-123-1340000000", WinamaxImporter.GetGameNumber(hand, "wmx.txt"));
            XmlDocument doc = FullTiltImporterTests.Load(WinamaxImporter.ProcessHand(hand, "wmx.txt"));
            XmlElement d = doc.DocumentElement;
            // "2012/06/18 17:27:51 UTC" comes back as "Jun 18,2012 17:27:51", "5-max" as MaxSeats
            // 5, and the € amounts as EUR.
            Assert.AreEqual("Winamax|5257914-123-1340000000|TexasHoldem|NLHoldem|0.01|0.02|Jun 18,2012 17:27:51|Nice 05|3|5|False|True|EUR",
                string.Join("|", new[] { "SiteName", "GameNumber", "PokerGame", "PokerGameType", "SmallBlindAmount", "BigBlindAmount", "HandDate",
                    "TableName", "ButtonSeat", "MaxSeats", "IsTourney", "RealMoney", "Currency" }.Select(a => d.GetAttribute(a))));
            // Raises are the street total less what the player already put in. Carol's "raises
            // 0.30€ to 0.60€" over her 0.10 bet is 0.50, and Bob's "to 0.30€" after a check is
            // 0.30. Bob's uncalled turn bet comes back as "Returned 0.20".
            CollectionAssert.AreEqual(new[] {
                "Alice Seat 1 2.10", "Bob Seat 2 2", "Carol Seat 3 1.50", "Dan Seat 5 3",
                "Dan PostedSB 0.01", "Alice PostedBB 0.02", "Carol HeroCards AhKd", "DealingDownCards",
                "Bob Calls 0.02", "Carol Raises 0.06", "Dan Folds", "Alice Folds", "Bob Calls 0.04",
                "DealingFlop 2c7dJs", "Bob Checks", "Carol Bets 0.10", "Bob Raises 0.30", "Carol Raises 0.50", "Bob Calls 0.30",
                "DealingTurn Qh", "Bob Bets 0.20", "Carol Folds", "Bob Returned 0.20", "Bob Wins 1.35" }, FullTiltImporterTests.Lines(doc));
        }

        [Test]
        public void ProcessHandReadsTourneyHeaderWithAnte()
        {
            string hand = @"Winamax Poker - Tournament ""Expresso"" buyIn: 0.92€ + 0.08€ level: 2 - HandId: #123456789-7-1340000000 - Holdem no limit (5/15/30) - 2012/06/18 17:30:00 UTC
Table: 'Expresso(123456789)#0' 3-max (real money) Seat #1 is the button
Seat 1: Ann (500)
Seat 2: Ben (480)
Seat 3: Cy (520)
*** ANTE/BLINDS ***
Ann posts ante 5
Ben posts small blind 15
Cy posts big blind 30
*** PRE-FLOP ***
Ann raises 465 to 495 and is all-in
Ben folds
Cy folds
Ann collected 80 from pot
*** SUMMARY ***
Total pot 80 | No rake
";
            XmlDocument doc = FullTiltImporterTests.Load(WinamaxImporter.ProcessHand(hand, "wmx.txt"));
            XmlElement d = doc.DocumentElement;
            // The header "(5/15/30)" gives ante 5, small blind 15 and big blind 30. "buyIn: 0.92€
            // + 0.08€" splits into buy-in and entry fee.
            Assert.AreEqual("True|123456789|0.92|0.08|5|15|30", string.Join("|", new[] { "IsTourney", "TourneyNumber", "TourneyBuyin", "TourneyEntryFee",
                "Ante", "SmallBlindAmount", "BigBlindAmount" }.Select(a => d.GetAttribute(a))));
            // Ann's raise to 495 is matched only up to the big blind of 30, so 495 - 30 = 465
            // comes back. The pot is 5 + 15 + 30 + 30 = 80.
            CollectionAssert.AreEqual(new[] { "Ann Seat 1 500", "Ben Seat 2 480", "Cy Seat 3 520", "Ann PostedAnte 5", "Ben PostedSB 15", "Cy PostedBB 30", "DealingDownCards",
                "Ann Raises 495", "Ben Folds", "Cy Folds", "Ann Returned 465", "Ann Wins 80" }, FullTiltImporterTests.Lines(doc));
        }

        [Test]
        public void ProcessSummaryGivesHeroResult()
        {
            string summary = @"Winamax Poker - Tournament summary : Expresso(123456789)
Player : Ann
Buy-In : 0.92€ + 0.08€
Registered players : 3
Prizepool : 2€
Tournament started 2012/06/18 17:27:51 UTC
You played 12min 30s 
You finished in 1st place
You won 2€
";
            XmlDocument doc = FullTiltImporterTests.Load(WinamaxImporter.ProcessSummary(summary, "wmx.txt"));
            XmlElement d = doc.DocumentElement;
            Assert.AreEqual("true|Jun 18,2012 17:27:51|Jun 18,2012 17:40:21|123456789|0.92|0.08|3", string.Join("|", new[] { "IsSummary", "HandDate",
                "TourneyNumber", "TourneyBuyin", "TourneyEntryFee", "TourneySize" }.Select(a => d.GetAttribute(a))));
            // The finishing place and winnings come from "You finished in 1st place" and "You won
            // 2€".
            CollectionAssert.AreEqual(new[] { "Ann TourneyFinished 1", "Ann TourneyWinnings 2" }, FullTiltImporterTests.Lines(doc));
        }
    }
}
