using System;
using System.Collections.Generic;
using IxreTro;
using NUnit.Framework;

namespace Tests.Equity
{
    [TestFixture]
    public class HandEquityTests
    {
        [Test]
        public void AcesAgainstKingsPreflop()
        {
            // The last argument picks the game; the tests use 0 for Hold'em, 1 for Omaha high and
            // 2 for Omaha hi-lo.
            double[] equity = HandEquity.GetAllEquity(new[] { "As Ah", "Ks Kh" }, "", 0);
            Assert.AreEqual(0.82, equity[0], 0.01);
            // Equities always add up to 1, with ties shared between players.
            Assert.AreEqual(1.0, equity[0] + equity[1], 1e-9);
        }

        [Test]
        public void SetAgainstFlushDrawOnTheTurnAndADeadOut()
        {
            string[] pockets = { "Ks Kd", "Qh Jh" };
            // Seven of the nine hearts win for the draw; 2h and 3h fill the set up.
            double[] equity = HandEquity.GetAllEquity(pockets, "Kh 7h 2c 3d", 0);
            // There are 44 unseen rivers (52 minus 4 hole and 4 board cards), and 7 of them win
            // for the draw.
            Assert.AreEqual(7.0 / 44, equity[1], 1e-6);
            Assert.AreEqual(37.0 / 44, equity[0], 1e-6);
            // With 9h dead, 43 rivers remain and 6 winning hearts are left among them.
            equity = HandEquity.GetWinChances(pockets, "Kh 7h 2c 3d", "9h", 0, false);
            Assert.AreEqual(6.0 / 43, equity[1], 1e-6);
        }

        [Test]
        public void OmahaHighUsesTwoHoleCardsAndHiLoSplits()
        {
            // One spade in the hole makes no flush on four spades: jacks beat nines.
            double[] high = HandEquity.GetWinChances(new[] { "Qs 9c 9d 3h", "Jc Jd 5h 6h" }, "As Ks 8s 4s 2d", "", 1, false);
            Assert.AreEqual(new[] { 0.0, 1.0 }, high);

            string[] pockets = { "Ah Ad 9c 9s", "3c 4c Qh Jh", "3d 4d Qc Jc" };
            string board = "Ac 2d 7h Ks Kd";
            // Ah Ad with the board's Ac and Ks Kd make aces full, which takes the whole high pot.
            Assert.AreEqual(new[] { 1.0, 0.0, 0.0 }, HandEquity.GetWinChances(pockets, board, "", 1, false));
            double[] hiLo = HandEquity.GetWinChances(pockets, board, "", 2, false);
            // The aces take the high half. Both 3-4 hands make the same A-2-3-4-7 low and get a
            // quarter each.
            Assert.AreEqual(new[] { 0.5, 0.25, 0.25 }, hiLo);
        }

        [Test]
        public void EquitiesPayMainAndSidePotLessRake()
        {
            double[] winPc;
            // Stacks of 50, 100 and 100 make a main pot of 150 and a side pot of 100, with 20 of
            // rake.
            decimal[] won = HandEquity.GetEquities(new List<decimal> { 50, 100, 100 }, new List<string> { "As Ah", "Ks Kh", "Qs Qh" },
                new List<decimal> { 50, 100, 100 }, "2c 7d 9h Js 3s", 20, 0, out winPc, 0, false);
            // The main pot of 150 gives up 15 of rake and the side pot of 100 the other 5.
            Assert.AreEqual(new[] { 135m, 95m, 0m }, won);
            Assert.AreEqual(new[] { 1.0, 0.0, 0.0 }, winPc);
        }

        [Test]
        public void EvaluateRanksEveryHandClass()
        {
            string[] hands = {
                "As Kd 9h 7c 5s 3d 2c", "As Ad 9h 7c 5s 3d 2c", "As Ad 9h 9c 5s 3d 2c", "As Ad Ah 9c 5s 3d 2c",
                "As 2d 3h 4c 5s Kd 9c", "2s 3d 4h 5c 6s Kd 9c", "As Ks 9s 7s 2s 3d 4c", "As Ad Ah 9c 9s 3d 2c",
                "As Ad Ah Ac 9s 3d 2c", "9s 8s 7s 6s 5s Kd 2c" };
            Calculator.HandTypes[] types = {
                Calculator.HandTypes.HighCard, Calculator.HandTypes.Pair, Calculator.HandTypes.TwoPair, Calculator.HandTypes.Trips,
                Calculator.HandTypes.Straight, Calculator.HandTypes.Straight, Calculator.HandTypes.Flush, Calculator.HandTypes.FullHouse,
                Calculator.HandTypes.FourOfAKind, Calculator.HandTypes.StraightFlush };
            uint last = 0;
            for (int i = 0; i < hands.Length; i++)
            {
                int cards = 0;
                uint value = HandEquity.Evaluate(HandEquity.ExtractInfoFromHand(hands[i], ref cards), 7);
                // The top byte of the value is the hand class. Values must rise strictly down the
                // list, so the wheel ranks below the six-high straight.
                Assert.AreEqual((uint)types[i], value >> 24, hands[i]);
                Assert.Greater(value, last, hands[i]);
                last = value;
            }
        }

        [Test]
        public void WinOddsAgainstRandomHandsInHoldemAndOmaha()
        {
            string board = "Ks Qs Js Ts 5d";
            // As with the board's Ks Qs Js Ts makes a royal flush, which beats every random hand,
            // so the odds are exactly 1.
            Assert.AreEqual(1.0, Calculator.WinOdds("As 2c", board, 0, 1));
            // In Omaha the lone ace of spades makes no royal flush, only ace high.
            Assert.Less(Calculator.WinOdds("As 2c 3d 4h", board, 0, 1), 0.5);
        }
    }
}
