using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class PokerStarsImporterTests
    {
        /// <summary>
        /// The bracketed ET time is the one expected as HandDate, not the CET time first on the
        /// line.
        /// </summary>
        const string CashHand = @"PokerStars Game #27738502010: Hold'em No Limit ($0.10/$0.25 USD) - 2009/05/06 23:45:13 CET [2009/05/06 17:45:13 ET]
Table 'Aaltje II' 6-max Seat #4 is the button
Seat 1: Alice ($25.50 in chips)
Seat 2: Bob ($10 in chips)
Seat 4: Hero ($25 in chips)
Seat 5: Carl ($8.40 in chips)
Carl: posts small blind $0.10
Alice: posts big blind $0.25
*** HOLE CARDS ***
Dealt to Hero [Ah Kd]
Bob: folds
Hero: raises $0.75 to $1
Carl: folds
Alice: calls $0.75
*** FLOP *** [2c 7h Jd]
Alice: checks
Hero: bets $1.50
Alice: raises $3 to $4.50
Hero: calls $3
*** TURN *** [2c 7h Jd] [Qs]
Alice: checks
Hero: checks
*** RIVER *** [2c 7h Jd Qs] [Th]
Alice: bets $5
Hero: calls $5
*** SHOW DOWN ***
Alice: shows [Jh Js] (three of a kind, Jacks)
Hero: shows [Ah Kd] (a straight, Ten to Ace)
Hero collected $21.05 from pot
*** SUMMARY ***
Total pot $21.10 | Rake $0.05
Board [2c 7h Jd Qs Th]
Seat 1: Alice (big blind) showed [Jh Js] and lost with three of a kind, Jacks
Seat 2: Bob folded before Flop (didn't bet)
Seat 4: Hero (button) showed [Ah Kd] and won ($21.05) with a straight, Ten to Ace
Seat 5: Carl (small blind) folded before Flop
";

        /// <summary>Each DetailLine as "name action amount cards" (missing attributes left out).</summary>
        internal static string[] Lines(string xml)
        {
            // This helper picks attributes by name in a fixed order, unlike the Full Tilt one, so
            // the result does not depend on how the importer orders them.
            return XDocument.Parse(xml).Descendants("DetailLine").Select(l => string.Join(" ",
                new[] { "PlayerName", "Action", "SeatNumber", "StackSize", "Amount", "Cards" }
                    .Select(a => (string)l.Attribute(a)).Where(v => v != null))).ToArray();
        }

        [Test]
        public void ProcessHand_CashHand()
        {
            Assert.AreEqual("27738502010", PokerStarsImporter.GetGameNumber(CashHand, "x.txt"));
            string xml = PokerStarsImporter.ProcessHand(CashHand, "x.txt");
            XElement hd = XDocument.Parse(xml).Root;
            Assert.AreEqual("Poker Stars", (string)hd.Attribute("SiteName"));
            Assert.AreEqual("27738502010", (string)hd.Attribute("GameNumber"));
            Assert.AreEqual("NLHoldem", (string)hd.Attribute("PokerGameType"));
            Assert.AreEqual("0.25", (string)hd.Attribute("BigBlindAmount"));
            Assert.AreEqual("0.10", (string)hd.Attribute("SmallBlindAmount"));
            // Taken from the bracketed ET time.
            Assert.AreEqual("May 06,2009 17:45:13", (string)hd.Attribute("HandDate"));
            Assert.AreEqual("Aaltje II", (string)hd.Attribute("TableName"));
            Assert.AreEqual("True", (string)hd.Attribute("RealMoney"));
            Assert.AreEqual("False", (string)hd.Attribute("IsTourney"));
            Assert.AreEqual("4", (string)hd.Attribute("ButtonSeat"));
            Assert.AreEqual("6", (string)hd.Attribute("MaxSeats"));
            // There is no Returned line, since every bet is called. Wins 21.05 is the collected
            // amount, the 21.10 pot less 0.05 rake. Raises shows the total the raiser reaches on
            // the street.
            CollectionAssert.AreEqual(new[] {
                "Alice Seat 1 25.50", "Bob Seat 2 10", "Hero Seat 4 25", "Carl Seat 5 8.40",
                "Carl PostedSB 0.10", "Alice PostedBB 0.25", "DealingDownCards", "Hero HeroCards AhKd",
                "Bob Folds", "Hero Raises 1", "Carl Folds", "Alice Calls 0.75",
                "DealingFlop 2c7hJd", "Alice Checks", "Hero Bets 1.50", "Alice Raises 4.50", "Hero Calls 3",
                "DealingTurn Qs", "Alice Checks", "Hero Checks",
                "DealingRiver Th", "Alice Bets 5", "Hero Calls 5",
                "Alice Shows JhJs", "Hero Shows AhKd", "Hero Wins 21.05" }, Lines(xml));
        }

        [Test]
        public void ProcessHand_TourneyHandWithAntesReturnAndFinish()
        {
            // Carl is sitting out but is still seated and still posts.
            string hand = @"PokerStars Game #46843321001: Tournament #361421343, $6.50+$0.50 USD Hold'em No Limit - Level II (15/30) - 2010/07/09 16:47:52 ET
Table '361421343 1' 6-max Seat #1 is the button
Seat 1: Hero (2000 in chips)
Seat 2: Bob (400 in chips)
Seat 3: Carl (1200 in chips) is sitting out
Hero: posts the ante 5
Bob: posts the ante 5
Carl: posts the ante 5
Bob: posts small blind 15
Carl: posts big blind 30
*** HOLE CARDS ***
Dealt to Hero [Qs Qd]
Hero: raises 570 to 600
Bob: calls 380 and is all-in
Carl: folds
Uncalled bet (205) returned to Hero
*** FLOP *** [2c 7h Jd]
*** TURN *** [2c 7h Jd] [3s]
*** RIVER *** [2c 7h Jd 3s] [9c]
*** SHOW DOWN ***
Bob: shows [Ah Kd] (high card Ace)
Hero: shows [Qs Qd] (a pair of Queens)
Hero collected 835 from pot
Bob finished the tournament in 3rd place
*** SUMMARY ***
Total pot 835 | Rake 0
Board [2c 7h Jd 3s 9c]
Seat 1: Hero (button) showed [Qs Qd] and won (835) with a pair of Queens
Seat 2: Bob (small blind) showed [Ah Kd] and lost with high card Ace
Seat 3: Carl (big blind) folded before Flop
";
            XElement hd = XDocument.Parse(PokerStarsImporter.ProcessHand(hand, "x.txt")).Root;
            Assert.AreEqual("True", (string)hd.Attribute("IsTourney"));
            Assert.AreEqual("361421343", (string)hd.Attribute("TourneyNumber"));
            Assert.AreEqual("6.50", (string)hd.Attribute("TourneyBuyin"));
            Assert.AreEqual("0.50", (string)hd.Attribute("TourneyEntryFee"));
            Assert.AreEqual("5", (string)hd.Attribute("Ante"));
            Assert.AreEqual("30", (string)hd.Attribute("BigBlindAmount"));
            // The 205 returned is Hero's 600 less Bob's 395 on the street (15 blind plus 380
            // call). The 835 pot is 15 in antes, 395 each from Hero and Bob, and Carl's 30. Bob's
            // finish line comes after Wins, as in the text.
            CollectionAssert.AreEqual(new[] {
                "Hero Seat 1 2000", "Bob Seat 2 400", "Carl Seat 3 1200",
                "Hero PostedAnte 5", "Bob PostedAnte 5", "Carl PostedAnte 5", "Bob PostedSB 15", "Carl PostedBB 30",
                "DealingDownCards", "Hero HeroCards QsQd", "Hero Raises 600", "Bob Calls 380", "Carl Folds",
                "Hero Returned 205", "DealingFlop 2c7hJd", "DealingTurn 3s", "DealingRiver 9c",
                "Bob Shows AhKd", "Hero Shows QsQd", "Hero Wins 835", "Bob TourneyFinished 3" }, PokerStarsImporterTests.Lines(hd.ToString()));
        }

        [Test]
        public void ProcessHand_IncompleteAndPlayMoneyHands()
        {
            // A hand cut before "*** SUMMARY" still yields XML.
            StringAssert.StartsWith("<?xml", PokerStarsImporter.ProcessHand(CashHand.Substring(0, CashHand.IndexOf("*** SUMMARY")), "x.txt"));
            // With every "$" removed, the importer returns INVALID_GAME.
            Assert.AreEqual("INVALID_GAME", PokerStarsImporter.ProcessHand(CashHand.Replace("$", ""), "x.txt"));
        }

        [Test]
        public void ProcessHandVersion2_ReturnsHandLinesAndDetailSection()
        {
            List<HandLine> lines;
            HandDetailSection section;
            // The 26 HandLines match the 26 DetailLines expected from ProcessHand for the same
            // hand: index 2 is Hero's seat and index 25 the final Wins.
            Assert.AreEqual("Parser_Version_2", PokerStarsImporter.ProcessHandVersion2(CashHand, "x.txt", out lines, out section));
            Assert.AreEqual("27738502010", section.GameNumber);
            Assert.AreEqual(0.25m, section.BigBlindAmount);
            Assert.AreEqual(4, section.ButtonSeat);
            Assert.AreEqual(26, lines.Count);
            Assert.AreEqual("Hero Seat 4 25", lines[2].PlayerName + " " + lines[2].Action + " " + lines[2].Amount + " " + lines[2].Cards);
            Assert.AreEqual("Hero Wins 21.05", lines[25].PlayerName + " " + lines[25].Action + " " + lines[25].Amount);
        }

        [Test]
        public void ProcessSummary_TextSummary()
        {
            // Country names in parentheses, prize shares and the trailing commas of unpaid places
            // are not part of the results. The start and finish ET times join into HandDate.
            string summary = @"PokerStars Tournament #361421343, No Limit Hold'em
Buy-In: $6.50/$0.50 USD
4 players
Total Prize Pool: $26.00 USD
Tournament started 2010/07/09 22:37:52 CET [2010/07/09 16:37:52 ET]
  1: Alice (Germany), $18.20 (70%)
  2: Hero (United Kingdom), $7.80 (30%)
  3: Bob (Canada),
  4: Carl (Spain),
Tournament finished 2010/07/09 17:03:11 ET
You finished in 2nd place.";
            XElement hd = XDocument.Parse(PokerStarsImporter.ProcessSummary(summary, "x.txt")).Root;
            Assert.AreEqual("true", (string)hd.Attribute("IsSummary"));
            Assert.AreEqual("Jul 09,2010 16:37:52|Jul 09,2010 17:03:11", (string)hd.Attribute("HandDate"));
            Assert.AreEqual("361421343", (string)hd.Attribute("TourneyNumber"));
            Assert.AreEqual("6.50", (string)hd.Attribute("TourneyBuyin"));
            Assert.AreEqual("0.50", (string)hd.Attribute("TourneyEntryFee"));
            Assert.AreEqual("4", (string)hd.Attribute("TourneySize"));
            CollectionAssert.AreEqual(new[] { "Alice TourneyFinished 1", "Alice TourneyWinnings 18.20",
                "Hero TourneyFinished 2", "Hero TourneyWinnings 7.80", "Bob TourneyFinished 3", "Carl TourneyFinished 4" }, Lines(hd.ToString()));
        }

        [Test]
        public void ProcessHTMLSummary_TourneyRow()
        {
            // The STARS_HTML_SUMMARY prefix marks a single table row, and only that row's player
            // gets a finish and winnings.
            string row = "STARS_HTML_SUMMARY<tr><td>361421343</td><td>2010/07/09 16:37</td><td>NL Hold'em</td><td>$6.50+$0.50</td><td>4</td><td>Hero</td><td>2</td><td>$7.80</td></tr>";
            XElement hd = XDocument.Parse(PokerStarsImporter.ProcessHTMLSummary(row, "x.html")).Root;
            Assert.AreEqual("361421343", (string)hd.Attribute("TourneyNumber"));
            Assert.AreEqual("6.50", (string)hd.Attribute("TourneyBuyin"));
            Assert.AreEqual("4", (string)hd.Attribute("TourneySize"));
            CollectionAssert.AreEqual(new[] { "Hero TourneyFinished 2", "Hero TourneyWinnings 7.80" }, Lines(hd.ToString()));
            // A header row of th cells holds no result and gives SKIP_HAND.
            Assert.AreEqual("SKIP_HAND", PokerStarsImporter.ProcessHTMLSummary("STARS_HTML_SUMMARY<tr><th>Tourney</th></tr>", "x.html"));
        }
    }
}
