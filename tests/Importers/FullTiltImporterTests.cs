using System.Collections.Generic;
using System.Linq;
using System.Xml;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class FullTiltImporterTests
    {
        /// <summary>
        /// Runs before every test in this fixture, so the flag is set whichever test runs first or
        /// alone.
        /// </summary>
        [SetUp]
        public void NoDownload()
        {
            Configuration.DisableFTPRushTableListDownload = true;
        }

        /// <summary>
        /// Each DetailLine as its attribute values joined by spaces, e.g. "Alice PostedSB 0.10".
        /// </summary>
        internal static string[] Lines(XmlDocument doc)
        {
            // Attribute values are joined in document order, so these expectations depend on the
            // order in which the importer writes attributes. Absent attributes add nothing.
            return doc.SelectNodes("//DetailLine").Cast<XmlNode>()
                .Select(n => string.Join(" ", n.Attributes.Cast<XmlAttribute>().Select(a => a.Value))).ToArray();
        }

        internal static XmlDocument Load(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        [Test]
        public void ProcessHandWritesCashHand()
        {
            string hand = @"Full Tilt Poker Game #33728803640: Table Kiln (6 max) - $0.10/$0.25 - No Limit Hold'em - 19:28:57 ET - 2011/08/01
Seat 1: Alice ($25)
Seat 2: Bob Smith ($10)
Seat 4: Carol ($30.50)
Seat 6: Dan ($1,200)
Alice posts the small blind of $0.10
Bob Smith posts the big blind of $0.25
The button is in seat #6
*** HOLE CARDS ***
Dealt to Carol [Ah Kd]
Carol raises to $0.75
Dan folds
Alice folds
Bob Smith calls $0.50
*** FLOP *** [2c 7d Js]
Bob Smith checks
Carol bets $1
Bob Smith raises to $3
Carol raises to $5
Bob Smith calls $2
*** TURN *** [2c 7d Js] [Qh]
Bob Smith bets $4.25, and is all in
Carol calls $4.25
*** RIVER *** [2c 7d Js Qh] [4c]
*** SHOW DOWN ***
Bob Smith shows [Jh Jc] three of a kind, Jacks
Carol mucks
Bob Smith wins the pot ($19.60) with three of a kind, Jacks
*** SUMMARY ***
Total pot $20.10 | Rake $0.50
Board: [2c 7d Js Qh 4c]
Seat 1: Alice (small blind) folded before the Flop
Seat 2: Bob Smith (big blind) showed [Jh Jc] and won ($19.60) with three of a kind, Jacks
Seat 4: Carol mucked [Ah Kd] - a pair of Aces
Seat 6: Dan (button) didn't bet (folded)
";
            Assert.AreEqual("33728803640", FullTiltImporter.GetGameNumber(hand, "ft.txt"));
            XmlDocument doc = Load(FullTiltImporter.ProcessHand(hand, "ft.txt"));
            XmlElement d = doc.DocumentElement;
            // "$1,200" must come out as 1200. The table name drops "(6 max)", which gives
            // MaxSeats, and the ET time is kept as written.
            Assert.AreEqual("Full Tilt|33728803640|TexasHoldem|NLHoldem|0.10|0.25|Aug 01,2011 19:28:57|Kiln|6|6|False|True|USD",
                string.Join("|", new[] { "SiteName", "GameNumber", "PokerGame", "PokerGameType", "SmallBlindAmount", "BigBlindAmount", "HandDate",
                    "TableName", "ButtonSeat", "MaxSeats", "IsTourney", "RealMoney", "Currency" }.Select(a => d.GetAttribute(a))));
            // Amounts are what a player adds on that street: Carol bet 1 and raised to 5, so she
            // Raises 4. Her mucked cards come from the summary line and follow Wins.
            CollectionAssert.AreEqual(new[] {
                "Alice Seat 1 25", "Bob Smith Seat 2 10", "Carol Seat 4 30.50", "Dan Seat 6 1200",
                "Alice PostedSB 0.10", "Bob Smith PostedBB 0.25", "DealingDownCards", "Carol HeroCards AhKd",
                "Carol Raises 0.75", "Dan Folds", "Alice Folds", "Bob Smith Calls 0.50",
                "DealingFlop 2c7dJs", "Bob Smith Checks", "Carol Bets 1", "Bob Smith Raises 3", "Carol Raises 4", "Bob Smith Calls 2",
                "DealingTurn Qh", "Bob Smith Bets 4.25", "Carol Calls 4.25", "DealingRiver 4c",
                "Bob Smith Shows JhJc", "Bob Smith Wins 19.60", "Carol Mucks AhKd" }, Lines(doc));
        }

        [Test]
        public void ProcessHandVersion2GivesTourneyHandAsLines()
        {
            string hand = @"Full Tilt Poker Game #33718811251: $10 + $1 Sit & Go (Turbo) (236467712), Table 1 - 50/100 Ante 10 - No Limit Hold'em - 18:43:26 ET - 2011/08/01
Seat 1: Ann (1,500)
Seat 3: Ben (2,000)
Seat 5: Cy (700)
Ann antes 10
Ben antes 10
Cy antes 10
Ben posts the small blind of 50
Cy posts the big blind of 100
The button is in seat #1
*** HOLE CARDS ***
Ann raises to 300
Ben folds
Cy folds
Uncalled bet of 200 returned to Ann
Ann mucks
Ann wins the pot (280)
*** SUMMARY ***
Total pot 280 | Rake 0
Seat 1: Ann (button) collected (280), mucked
";
            List<HandLine> lines;
            HandDetailSection d;
            // Here the lines are HandLine objects. A missing Cards leaves a trailing space,
            // DealingDownCards has no player, and actions without an amount print 0.
            Assert.AreEqual("Parser_Version_2", FullTiltImporter.ProcessHandVersion2(hand, "ft.txt", out lines, out d));
            Assert.AreEqual("True 236467712 10 1 1 10 50 100 1", string.Join(" ", d.IsTourney, d.TourneyNumber, d.TourneyBuyin, d.TourneyEntryFee,
                d.TourneySpeed, d.Ante, d.SmallBlindAmount, d.BigBlindAmount, d.ButtonSeat));
            // Ann's 280 is 30 in antes, 150 in blinds and the 100 left of her 300 raise once 200
            // is returned. Her muck adds no line.
            CollectionAssert.AreEqual(new[] {
                "Ann Seat 1 1500", "Ben Seat 3 2000", "Cy Seat 5 700", "Ann PostedAnte 10 ", "Ben PostedAnte 10 ", "Cy PostedAnte 10 ",
                "Ben PostedSB 50 ", "Cy PostedBB 100 ", " DealingDownCards 0 ", "Ann Raises 300 ", "Ben Folds 0 ", "Cy Folds 0 ", "Ann Returned 200 ", "Ann Wins 280 " },
                lines.Select(l => string.Join(" ", l.PlayerName, l.Action, l.Amount, l.Cards)).ToArray());
        }

        [Test]
        public void ProcessSummaryGivesPlacesAndPrizes()
        {
            string summary = @"Full Tilt Poker Tournament Summary $10 Sit & Go (Turbo) (236467712) No Limit Hold'em
Buy-In: $10 + $1
Buy-In Chips: 1500
3 Entries
Total Prize Pool: $30
Tournament started: 2011/08/01 18:43:26 ET
Tournament finished: 2011/08/01 19:05:02 ET
1: Ann (1234), $20
2: Ben, $10
3: Cy
You finished in 1st place
";
            XmlElement d = Load(FullTiltImporter.ProcessSummary(summary, "ft.txt")).DocumentElement;
            // Six names but seven fields, because HandDate holds start and finish joined by "|".
            // Only places that list a prize get winnings, and "(1234)" after Ann is not part of
            // her name.
            Assert.AreEqual("true|Aug 01,2011 18:43:26|Aug 01,2011 19:05:02|236467712|10|1|3", string.Join("|", new[] { "IsSummary", "HandDate",
                "TourneyNumber", "TourneyBuyin", "TourneyEntryFee", "TourneySize" }.Select(a => d.GetAttribute(a))));
            CollectionAssert.AreEqual(new[] { "Ann TourneyFinished 1", "Ann TourneyWinnings 20", "Ben TourneyFinished 2", "Ben TourneyWinnings 10",
                "Cy TourneyFinished 3" }, Lines(d.OwnerDocument));
        }

        [Test]
        public void CutHandIsParsedAndOtherGameInvalid()
        {
            // {0} takes the game name.
            string head = "Full Tilt Poker Game #1: Table Kiln - $1/$2 - {0} - 19:28:57 ET - 2011/08/01\nSeat 1: Alice ($25)\n";
            // A hand cut right after the seat lines still gives XML, but a Razz hand gives
            // INVALID_GAME even with its summary marker.
            StringAssert.StartsWith("<?xml", FullTiltImporter.ProcessHand(string.Format(head, "No Limit Hold'em"), "ft.txt"));
            Assert.AreEqual("INVALID_GAME", FullTiltImporter.ProcessHand(string.Format(head, "Limit Razz") + "*** SUMMARY ***\n", "ft.txt"));
        }
    }
}
