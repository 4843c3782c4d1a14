using System;
using System.Collections.Generic;

namespace IxreTro
{
    public static partial class HandEquity
    {
        private const int HANDTYPE_SHIFT = 24;

        /// <summary>
        /// Card bit = suit * 13 + rank (suits c, d, h, s; ranks 2 to A as 0 to 12). The 13-bit rank
        /// tables pack cards as 4-bit rank indexes, the top card at bit 16 and the fifth at bit 0.
        /// </summary>
        static HandEquity()
        {
            CLUB_OFFSET = 0;
            DIAMOND_OFFSET = 13;
            HEART_OFFSET = 26;
            SPADE_OFFSET = 39;
            CARD_WIDTH = 4;
            CARD_MASK = 0x0F;
            SECOND_CARD_SHIFT = 3 * CARD_WIDTH;
            TOP_CARD_MASK = CARD_MASK << (4 * CARD_WIDTH);
            SECOND_CARD_MASK = CARD_MASK << SECOND_CARD_SHIFT;
            FIFTH_CARD_MASK = CARD_MASK;

            HANDTYPE_VALUE_HIGHCARD = (uint)Calculator.HandTypes.HighCard << HANDTYPE_SHIFT;
            HANDTYPE_VALUE_PAIR = (uint)Calculator.HandTypes.Pair << HANDTYPE_SHIFT;
            HANDTYPE_VALUE_TWOPAIR = (uint)Calculator.HandTypes.TwoPair << HANDTYPE_SHIFT;
            HANDTYPE_VALUE_TRIPS = (uint)Calculator.HandTypes.Trips << HANDTYPE_SHIFT;
            HANDTYPE_VALUE_STRAIGHT = (uint)Calculator.HandTypes.Straight << HANDTYPE_SHIFT;
            HANDTYPE_VALUE_FLUSH = (uint)Calculator.HandTypes.Flush << HANDTYPE_SHIFT;
            HANDTYPE_VALUE_FULLHOUSE = (uint)Calculator.HandTypes.FullHouse << HANDTYPE_SHIFT;
            HANDTYPE_VALUE_FOUR_OF_A_KIND = (uint)Calculator.HandTypes.FourOfAKind << HANDTYPE_SHIFT;
            HANDTYPE_VALUE_STRAIGHTFLUSH = (uint)Calculator.HandTypes.StraightFlush << HANDTYPE_SHIFT;

            bits = new byte[256];
            for (int i = 1; i < 256; i++)
                bits[i] = (byte)(bits[i >> 1] + (i & 1));

            nBitsTable = new ushort[8192];
            straightTable = new ushort[8192];
            topCardTable = new ushort[8192];
            topFiveCardsTable = new uint[8192];
            bottomFiveCardsTable = new uint[8192];
            for (int ranks = 0; ranks < 8192; ranks++)
            {
                nBitsTable[ranks] = (ushort)(bits[ranks & 0xFF] + bits[ranks >> 8]);

                int n = 0;
                for (int rank = 12; rank >= 0 && n < 5; rank--)
                    if ((ranks & (1 << rank)) != 0)
                    {
                        if (n == 0)
                            topCardTable[ranks] = (ushort)rank;
                        topFiveCardsTable[ranks] |= (uint)rank << (CARD_WIDTH * (4 - n++));
                    }

                // The five lowest ranks, lowest at bit 0; fewer than five ranks give 0.
                n = 0;
                uint bottom = 0;
                for (int rank = 0; rank <= 12 && n < 5; rank++)
                    if ((ranks & (1 << rank)) != 0)
                        bottom |= (uint)rank << (CARD_WIDTH * n++);
                bottomFiveCardsTable[ranks] = n == 5 ? bottom : 0;

                // The top rank of the best straight; the wheel (A2345) is five high, rank 3.
                for (int high = 12; high >= 3 && straightTable[ranks] == 0; high--)
                {
                    int run = high == 3 ? 0x100F : 0x1F << (high - 4);
                    if ((ranks & run) == run)
                        straightTable[ranks] = (ushort)high;
                }
            }
        }

        /// <summary>
        /// Hold'em equity of the first hand against the second over every board.
        /// </summary>
        public static double GetEquityVersusSingleHand(string pocket1, string pocket2)
        {
            int cards = 0;
            ulong hand1 = ExtractInfoFromHand(pocket1, ref cards);
            ulong hand2 = ExtractInfoFromHand(pocket2, ref cards);
            double won = 0;
            long boards = 0;
            foreach (ulong board in Hands(0, hand1 | hand2, 5, 0))
            {
                uint value1 = Evaluate(hand1 | board, 7);
                uint value2 = Evaluate(hand2 | board, 7);
                won += value1 > value2 ? 1.0 : value1 == value2 ? 0.5 : 0.0;
                boards++;
            }
            return won / boards;
        }

        /// <summary>
        /// Omaha: the best high (and, with doLow, the best eight-or-better low) from exactly two
        /// hole cards and three board cards. lo is LowHandVal_NOTHING when there is no low.
        /// </summary>
        public static void StdDeck_OmahaHiLow8_EVAL(ulong hole, ulong board, out uint hi, out uint lo, bool doLow)
        {
            hi = 0;
            lo = LowHandVal_NOTHING;
            List<ulong> boards = new List<ulong>(Combinations(Split(board), 3));
            foreach (ulong h in Combinations(Split(hole), 2))
                foreach (ulong b in boards)
                {
                    hi = Math.Max(hi, Evaluate(h | b, 5));
                    if (doLow)
                        lo = Math.Min(lo, StdDeck_Lowball8_EVAL(h | b, 5));
                }
        }

        /// <summary>
        /// Narrows hole and board to the two hole cards and three board cards of the best Omaha high.
        /// </summary>
        public static void StdDeck_OmahaWinners(ref ulong hole, ref ulong board)
        {
            uint best = 0;
            ulong bestHole = hole, bestBoard = board;
            List<ulong> boards = new List<ulong>(Combinations(Split(board), 3));
            foreach (ulong h in Combinations(Split(hole), 2))
                foreach (ulong b in boards)
                {
                    uint value = Evaluate(h | b, 5);
                    if (value > best)
                    {
                        best = value;
                        bestHole = h;
                        bestBoard = b;
                    }
                }
            hole = bestHole;
            board = bestBoard;
        }

        /// <summary>
        /// The number of unseen cards that would give an Omaha straight (two hole cards, three
        /// board cards); 0 when the hand already has one.
        /// </summary>
        public static int GetOmahaStraight(ulong hole, ulong board)
        {
            if (HasOmahaStraight(hole, board))
                return 0;
            int outs = 0;
            for (int card = 0; card < 52; card++)
            {
                ulong c = 1UL << card;
                if (((hole | board) & c) == 0 && HasOmahaStraight(hole, board | c))
                    outs++;
            }
            return outs;
        }

        private static bool HasOmahaStraight(ulong hole, ulong board)
        {
            List<ulong> boards = new List<ulong>(Combinations(Split(board), 3));
            foreach (ulong h in Combinations(Split(hole), 2))
                foreach (ulong b in boards)
                {
                    uint type = HandType(Evaluate(h | b, 5));
                    if (type == (uint)Calculator.HandTypes.Straight || type == (uint)Calculator.HandTypes.StraightFlush)
                        return true;
                }
            return false;
        }

        /// <summary>
        /// The bit index of the next card (rank then suit, e.g. "Th") from pos on, or -1 when
        /// there is none. Other characters are skipped.
        /// </summary>
        private static int NextCard(string cards, ref int pos)
        {
            for (; pos < cards.Length - 1; pos++)
            {
                int rank = "23456789TJQKA".IndexOf(cards[pos]);
                int suit = "cdhs".IndexOf(cards[pos + 1]);
                if (rank >= 0 && suit >= 0)
                {
                    pos += 2;
                    return suit * 13 + rank;
                }
            }
            return -1;
        }

        /// <summary>
        /// Deals numberOfCards from the deck entries that are 0 (entry i is card bit 51 - i). With
        /// sample 0, or when there are no more than sample combinations, every combination comes
        /// once; otherwise sample random draws.
        /// </summary>
        private static IEnumerable<ulong> GetNext(int[] deck, int numberOfCards, Random r, int sample)
        {
            List<ulong> free = new List<ulong>();
            for (int i = 0; i < deck.Length; i++)
                if (deck[i] == 0)
                    free.Add(1UL << (51 - i));
            ulong[] cards = free.ToArray();

            double combinations = 1;
            for (int i = 0; i < numberOfCards; i++)
                combinations = combinations * (cards.Length - i) / (i + 1);

            if (sample == 0 || combinations <= sample)
            {
                foreach (ulong hand in Combinations(cards, numberOfCards))
                    yield return hand;
                yield break;
            }
            for (int i = 0; i < sample; i++)
            {
                int next = 0;
                yield return Deal(cards, ref next, numberOfCards, r);
            }
        }

        /// <summary>
        /// Takes count random cards into cards[next..] (a partial shuffle) and returns their mask.
        /// </summary>
        internal static ulong Deal(ulong[] cards, ref int next, int count, Random r)
        {
            ulong hand = 0;
            for (int end = next + count; next < end; next++)
            {
                int j = r.Next(next, cards.Length);
                ulong card = cards[j];
                cards[j] = cards[next];
                cards[next] = card;
                hand |= card;
            }
            return hand;
        }

        private static IEnumerable<ulong> Combinations(ulong[] cards, int count)
        {
            int[] index = new int[count];
            for (int i = 0; i < count; i++)
                index[i] = i;
            if (count > cards.Length)
                yield break;
            while (true)
            {
                ulong hand = 0;
                foreach (int i in index)
                    hand |= cards[i];
                yield return hand;

                int j = count - 1;
                while (j >= 0 && index[j] == cards.Length - count + j)
                    j--;
                if (j < 0)
                    yield break;
                index[j]++;
                for (int k = j + 1; k < count; k++)
                    index[k] = index[k - 1] + 1;
            }
        }

        internal static ulong[] Split(ulong mask)
        {
            List<ulong> cards = new List<ulong>();
            for (int i = 0; i < 52; i++)
                if ((mask & (1UL << i)) != 0)
                    cards.Add(1UL << i);
            return cards.ToArray();
        }
    }
}
