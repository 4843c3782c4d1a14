using System.Linq;
using System.Xml;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class OnGameImporterTests
    {
        // As Hands.ProcessOnGameHand writes it from the room's database.
        internal const string Hand = "Texas Hold'em $0.25-0.50 NL (real money)\nTable Aurora\nHand #P-1234567\n"
            + "Started At 5 Mar 2010 02:15:30 PM ET\nEnded At 5 Mar 2010 02:16:40 PM ET\n\nButton is Seat 1\n"
            + "Seat 1: Alice ($20.00 in chips)\nSeat 3: Bob [ Ah, Kd ] ($15.00 in chips)\nSeat 6: Carol ($30.00 in chips)\n\n"
            + "ANTES/BLINDS\nBob posts small blind ($0.25), Carol posts big blind ($0.50).\n\n"
            + "PRE-FLOP\nAlice raises $1.50, Bob calls $1.25, Carol folds.\n\n"
            + "FLOP [ board cards Ah,7c,2d ]\nBob checks, Alice bets $2.00, Bob raises $6.00, Alice calls $4.00.\n\n"
            + "TURN [ board cards Ah,7c,2d,5s ]\nBob bets $7.50 and is all-in, Alice folds.\n\n"
            + "SHOWDOWN\nBob wins $15.50.\n\nSUMMARY\n\n\n";

        internal const string NewFormatHand = "***** History for hand R5-75443872-57 *****\nStart hand: Wed Aug 18 19:29:10 GMT+0100 2010\n"
            + "Table: Bamako [73910287] (NO_LIMIT TEXAS_HOLDEM 0.05/0.10, Real money)\nUser: tchazx\nButton: seat 4\nPlayers in round: 3\n"
            + "Seat 2: tchazx ($10)\nSeat 4: leebooth ($4.80)\nSeat 8: Andre1959 ($5.25)\n"
            + "Andre1959 posts small blind ($0.05)\ntchazx posts big blind ($0.10)\n---\nDealing pocket cards\nDealing to tchazx: [Td, 4s]\n"
            + "leebooth raises $0.20 to $0.30\nAndre1959 folds\ntchazx calls $0.20\n--- Dealing flop [5c, 6s, 2d]\n"
            + "tchazx checks\nleebooth bets $0.40\ntchazx folds\nSummary:\nPot: $0.65. Rake $0\nleebooth did not show and won $0.65\n"
            + "Seat 2: tchazx ($9.70), net: -$0.30\nSeat 4: leebooth ($5.15), net: +$0.35\nSeat 8: Andre1959 ($5.20), net: -$0.05\n"
            + "***** End of hand R5-75443872-57 *****\n";

        private static string Attributes(XmlElement D, params string[] Names)
        {
            return string.Join("|", Names.Select(D.GetAttribute));
        }

        [Test]
        public void ProcessHandReadsTheDatabaseText()
        {
            // The "P-" prefix is dropped from the old-format hand number.
            Assert.AreEqual("1234567", OnGameImporter.GetGameNumber(Hand, "x.db"));
            XmlElement D;
            var Lines = StandardizedHandLines.Read(OnGameImporter.ProcessHand(Hand, "x.db"), out D);
            // For this text ModifiedHand is expected to equal the input unchanged.
            Assert.AreEqual(Hand, OnGameImporter.ModifiedHand);
            // The time 02:15:30 PM becomes 14:15:30.
            Assert.AreEqual("On Game|1234567|NLHoldem|0.25|0.50|Mar 05,2010 14:15:30|Aurora|1|6",
                Attributes(D, "SiteName", "GameNumber", "PokerGameType", "SmallBlindAmount", "BigBlindAmount", "HandDate", "TableName", "ButtonSeat", "MaxSeats"));
            // Hero cards come from Bob's seat line and follow the seat lines, ahead of the blinds.
            // Bob's all-in 7.50 is unmatched after Alice folds, so it is returned before Wins. The
            // 15.50 won is 3.50 preflop plus 12.00 on the flop.
            CollectionAssert.AreEqual(new[] { "Seat Alice 1 20.00", "Seat Bob 3 15.00", "Seat Carol 6 30.00", "HeroCards Bob AhKd",
                "PostedSB Bob 0.25", "PostedBB Carol 0.50", "Raises Alice 1.50", "Calls Bob 1.25", "Folds Carol",
                "DealingFlop Ah7c2d", "Checks Bob", "Bets Alice 2.00", "Raises Bob 6.00", "Calls Alice 4.00",
                "DealingTurn 5s", "Bets Bob 7.50", "Folds Alice", "Returned Bob 7.50", "Wins Bob 15.50" }, Lines);
        }

        [Test]
        public void ProcessHandReadsATourneyHandInChips()
        {
            string Tourney = "Texas Hold'em $0.10-0.20 NL (real money)\nTable SNG 42\nHand #T-998877\nTourney #55443\nTourney Name: 9 Player SNG\n"
                + "Tourney Buyin: 10 + 1\nTourney Size: 9\nTourney Place: 1\nTourney Win Amount: 45\n"
                + "Started At 6 Mar 2010 09:05:00 AM ET\nEnded At 6 Mar 2010 09:06:00 AM ET\n\nButton is Seat 2\n"
                + "Seat 2: Bob [ Ah, Ad ] ($90.00 in chips)\nSeat 7: Ann ($45.00 in chips)\n\n"
                + "ANTES/BLINDS\nBob posts small blind ($0.10), Ann posts big blind ($0.20).\n\n"
                + "PRE-FLOP\nBob raises $44.90, Ann calls $44.80 and is all-in.\n\n"
                + "FLOP [ board cards Kc,7c,2d ]\n\nTURN [ board cards Kc,7c,2d,5s ]\n\nRIVER [ board cards Kc,7c,2d,5s,9h ]\n\n"
                + "SHOWDOWN\nAnn shows [ Qh, Qd ]\nBob wins $90.00.\n\nSUMMARY\n\n\n";
            XmlElement D;
            var Lines = StandardizedHandLines.Read(OnGameImporter.ProcessHand(Tourney, "x.db"), out D);
            // Tourney amounts are scaled by 100, so $0.20 becomes 20.00 and $90.00 becomes
            // 9000.00.
            Assert.AreEqual("998877|True|55443|10|1|9|20.00",
                Attributes(D, "GameNumber", "IsTourney", "TourneyNumber", "TourneyBuyin", "TourneyEntryFee", "TourneySize", "BigBlindAmount"));
            // Bob's "Tourney Place: 1" gives his finish and the 45 in winnings. Ann, left without
            // chips, is placed 2.
            CollectionAssert.AreEqual(new[] { "Seat Bob 2 9000.00", "Seat Ann 7 4500.00", "HeroCards Bob AhAd", "PostedSB Bob 10.00", "PostedBB Ann 20.00",
                "Raises Bob 4490.00", "Calls Ann 4480.00", "DealingFlop Kc7c2d", "DealingTurn 5s", "DealingRiver 9h", "Shows Ann QhQd",
                "Wins Bob 9000.00", "TourneyFinished Bob 1", "TourneyWinnings Bob 45", "TourneyFinished Ann 2" }, Lines);
        }

        [Test]
        public void ProcessHandNewFormatReadsTheHistoryText()
        {
            // The new format keeps the whole "R5-..." id.
            Assert.AreEqual("R5-75443872-57", OnGameImporter.GetGameNumberNewFormat(NewFormatHand, "x.txt"));
            XmlElement D;
            var Lines = StandardizedHandLines.Read(OnGameImporter.ProcessHandNewFormat(NewFormatHand, "x.txt"), out D);
            // The time is taken as written, and the GMT+0100 offset is not applied.
            Assert.AreEqual("R5-75443872-57|0.10|Aug 18,2010 19:29:10|Bamako|4",
                Attributes(D, "GameNumber", "BigBlindAmount", "HandDate", "TableName", "ButtonSeat"));
            // Hero cards follow the blinds here. Raises shows the total 0.30 and Calls the 0.20
            // added. The uncalled 0.40 bet is returned, and 0.65 is 0.30 + 0.30 + 0.05.
            CollectionAssert.AreEqual(new[] { "Seat tchazx 2 10", "Seat leebooth 4 4.80", "Seat Andre1959 8 5.25", "PostedSB Andre1959 0.05", "PostedBB tchazx 0.10",
                "HeroCards tchazx Td4s", "Raises leebooth 0.30", "Folds Andre1959", "Calls tchazx 0.20", "DealingFlop 5c6s2d",
                "Checks tchazx", "Bets leebooth 0.40", "Folds tchazx", "Returned leebooth 0.40", "Wins leebooth 0.65" }, Lines);
        }
    }
}
