using System;

namespace IxreTro
{
    public partial class Calculator
    {
        private const int WinOddsTrials = 10000;

        /// <summary>
        /// The pocket's share of the pot against that many random hands, dealing the rest of the
        /// board at random. Four pocket cards play Omaha high, two play hold'em. dead is a card mask.
        /// </summary>
        public static double WinOdds(string pocket, string board, ulong dead, int opponents)
        {
            int holeCards = 0, boardCards = 0;
            ulong hole = HandEquity.ExtractInfoFromHand(pocket, ref holeCards);
            ulong shared = HandEquity.ExtractInfoFromHand(board, ref boardCards);
            ulong[] deck = HandEquity.Split(~(hole | shared | dead));
            Random r = new Random();
            double won = 0;
            for (int trial = 0; trial < WinOddsTrials; trial++)
            {
                int next = 0;
                ulong cards = shared | HandEquity.Deal(deck, ref next, 5 - boardCards, r);
                uint mine = HandValue(hole, cards, holeCards);
                int split = 1;
                bool lost = false;
                for (int i = 0; i < opponents && !lost; i++)
                {
                    uint theirs = HandValue(HandEquity.Deal(deck, ref next, holeCards, r), cards, holeCards);
                    lost = theirs > mine;
                    if (theirs == mine)
                        split++;
                }
                if (!lost)
                    won += 1.0 / split;
            }
            return won / WinOddsTrials;
        }

        private static uint HandValue(ulong hole, ulong board, int holeCards)
        {
            if (holeCards != 4)
                return HandEquity.Evaluate(hole | board, 7);
            uint hi, lo;
            HandEquity.StdDeck_OmahaHiLow8_EVAL(hole, board, out hi, out lo, false);
            return hi;
        }
    }
}
