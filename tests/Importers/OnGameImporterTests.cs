using System.Collections.Generic;
using System.Linq;
using System.Xml;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class OnGameImporterTests
    {
        /// <summary>
        /// The standardized hand's header attributes named, then one "Action Player Amount Cards" per detail line.
        /// </summary>
        internal static List<string> Read(string Xml, params string[] Attributes)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(Xml);
            List<string> Result = new List<string>();
            foreach (string Name in Attributes)
                Result.Add(Name + "=" + Doc.DocumentElement.Attributes[Name].Value);
            foreach (XmlElement Line in Doc.SelectNodes("//DetailLine"))
                Result.Add(string.Join(" ", new[] { Line.GetAttribute("Action"), Line.GetAttribute("PlayerName"), Line.GetAttribute("SeatNumber"),
                    Line.GetAttribute("StackSize") + Line.GetAttribute("Amount"), Line.GetAttribute("Cards") }.Where(Part => Part != "")));
            return Result;
        }

        // As Hands.ProcessOnGameHand writes it from the room's database.
        private const string OldHand = "Texas Hold'em $0.25-0.50 NL (real money)\nTable Aurora\nHand #P-1234567\n"
            + "Started At 5 Mar 2010 02:15:30 PM ET\nEnded At 5 Mar 2010 02:16:40 PM ET\n\nButton is Seat 1\n"
            + "Seat 1: Alice ($20.00 in chips)\nSeat 3: Bob [ Ah, Kd ] ($15.00 in chips)\nSeat 6: Carol ($30.00 in chips)\n\n"
            + "ANTES/BLINDS\nBob posts small blind ($0.25), Carol posts big blind ($0.50).\n\n"
            + "PRE-FLOP\nAlice raises $1.50, Bob calls $1.25, Carol folds.\n\n"
            + "FLOP [ board cards Ah,7c,2d ]\nBob checks, Alice bets $2.00, Bob raises $6.00, Alice calls $4.00.\n\n"
            + "TURN [ board cards Ah,7c,2d,5s ]\nBob bets $7.50 and is all-in, Alice folds.\n\n"
            + "SHOWDOWN\nBob wins $15.50.\n\nSUMMARY\n\n\n";

        [Test]
        public void ProcessHandReadsTheDatabaseText()
        {
            Assert.AreEqual("1234567", OnGameImporter.GetGameNumber(OldHand, "x.db"));
            List<string> Result = Read(OnGameImporter.ProcessHand(OldHand, "x.db"), "SiteName", "GameNumber", "PokerGameType", "SmallBlindAmount", "BigBlindAmount", "HandDate", "TableName", "ButtonSeat", "MaxSeats");
            Assert.AreEqual(OldHand, OnGameImporter.ModifiedHand);
            CollectionAssert.AreEqual(new[] { "SiteName=On Game", "GameNumber=1234567", "PokerGameType=" + CommonFunctions.GetPokerGameTypeString(PokerGameType.NLHoldem),
                "SmallBlindAmount=0.25", "BigBlindAmount=0.50", "HandDate=Mar 05,2010 14:15:30", "TableName=Aurora", "ButtonSeat=1", "MaxSeats=6",
                "Seat Alice 1 20.00", "Seat Bob 3 15.00", "Seat Carol 6 30.00", "HeroCards Bob AhKd",
                "PostedSB Bob 0.25", "PostedBB Carol 0.50", "Raises Alice 1.50", "Calls Bob 1.25", "Folds Carol",
                "DealingFlop Ah7c2d", "Checks Bob", "Bets Alice 2.00", "Raises Bob 6.00", "Calls Alice 4.00",
                "DealingTurn 5s", "Bets Bob 7.50", "Folds Alice", "Returned Bob 7.50", "Wins Bob 15.50" }, Result);
        }

        [Test]
        public void ProcessHandNewFormatReadsTheHistoryText()
        {
            string Hand = "***** History for hand R5-75443872-57 *****\nStart hand: Wed Aug 18 19:29:10 GMT+0100 2010\n"
                + "Table: Bamako [73910287] (NO_LIMIT TEXAS_HOLDEM 0.05/0.10, Real money)\nUser: tchazx\nButton: seat 4\nPlayers in round: 3\n"
                + "Seat 2: tchazx ($10)\nSeat 4: leebooth ($4.80)\nSeat 8: Andre1959 ($5.25)\n"
                + "Andre1959 posts small blind ($0.05)\ntchazx posts big blind ($0.10)\n---\nDealing pocket cards\nDealing to tchazx: [Td, 4s]\n"
                + "leebooth raises $0.20 to $0.30\nAndre1959 folds\ntchazx calls $0.20\n--- Dealing flop [5c, 6s, 2d]\n"
                + "tchazx checks\nleebooth bets $0.40\ntchazx folds\nSummary:\nPot: $0.65. Rake $0\nleebooth did not show and won $0.65\n"
                + "Seat 2: tchazx ($9.70), net: -$0.30\nSeat 4: leebooth ($5.15), net: +$0.35\nSeat 8: Andre1959 ($5.20), net: -$0.05\n"
                + "***** End of hand R5-75443872-57 *****\n";
            Assert.AreEqual("R5-75443872-57", OnGameImporter.GetGameNumberNewFormat(Hand, "x.txt"));
            CollectionAssert.AreEqual(new[] { "GameNumber=R5-75443872-57", "BigBlindAmount=0.10", "HandDate=Aug 18,2010 19:29:10", "TableName=Bamako", "ButtonSeat=4",
                "Seat tchazx 2 10", "Seat leebooth 4 4.80", "Seat Andre1959 8 5.25", "PostedSB Andre1959 0.05", "PostedBB tchazx 0.10",
                "HeroCards tchazx Td4s", "Raises leebooth 0.30", "Folds Andre1959", "Calls tchazx 0.20", "DealingFlop 5c6s2d",
                "Checks tchazx", "Bets leebooth 0.40", "Folds tchazx", "Returned leebooth 0.40", "Wins leebooth 0.65" },
                Read(OnGameImporter.ProcessHandNewFormat(Hand, "x.txt"), "GameNumber", "BigBlindAmount", "HandDate", "TableName", "ButtonSeat"));
        }
    }
}
