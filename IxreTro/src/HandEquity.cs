/*
 * Estimates poker win equity by dealing out the rest of the board and scoring every player's hand
 * on each completed board. GetAllEquity, GetWinChances and GetEquities turn card strings into
 * 52-bit masks through ExtractInfoFromHand, and DetermineResults then runs Hands to produce each
 * board. Each board is scored with Evaluate for hold'em or with the Omaha hi/low evaluator, and
 * the shares are averaged. GetEquities repeats this once per side pot, removing the shortest stack
 * each round. All lookup tables and offset fields are static and read-only here, so the methods
 * share them without keeping per-call state.
 */
using System;
using System.Collections.Generic;

namespace IxreTro
{
    public static partial class HandEquity
    {
        #region Members

        #region Omaha definitions

        /// <summary>
        /// Hole and board sizes used by GetOmahaLow: a low needs at least two qualifying hole ranks
        /// (OMAHA_MINHOLE - 2) and three board ranks.
        /// </summary>
        private const int OMAHA_MAXHOLE = 4;
        private const int OMAHA_MAXBOARD = 5;
        private const int OMAHA_MINHOLE = 4;
        private const int OMAHA_MINBOARD = 3;

        /// <summary>
        /// Upper bound on an accepted low value in StdDeck_Lowball8_EVAL; anything above it is
        /// treated as no low.
        /// </summary>
        private const uint LowHandVal_WORST_EIGHT = 0x76543;

        /// <summary>
        /// Sentinel meaning no qualifying low; low values compare with smaller as better, so this
        /// sorts after every real low.
        /// </summary>
        private const uint LowHandVal_NOTHING = 0x880000;
        #endregion

        static readonly uint[] bottomFiveCardsTable;
        static readonly ulong[] TwoCardTable;
        static readonly byte[] bits;
        public static readonly ushort[] topCardTable;
        
        public static readonly uint[] topFiveCardsTable;
        static readonly ushort[] straightTable;
        
        
        public static readonly ushort[] nBitsTable;
        

        /// <summary>
        /// Category base values added to the packed rank information in Evaluate, so a single uint
        /// comparison orders hands first by category and then by ranks.
        /// </summary>
        public static readonly uint HANDTYPE_VALUE_STRAIGHTFLUSH;
        public static readonly uint HANDTYPE_VALUE_STRAIGHT;
        public static readonly uint HANDTYPE_VALUE_FLUSH;
        public static readonly uint HANDTYPE_VALUE_FULLHOUSE;
        public static readonly uint HANDTYPE_VALUE_FOUR_OF_A_KIND;
        public static readonly uint HANDTYPE_VALUE_TRIPS;
        public static readonly uint HANDTYPE_VALUE_TWOPAIR;
        public static readonly uint HANDTYPE_VALUE_PAIR;
        public static readonly uint HANDTYPE_VALUE_HIGHCARD;

        /// <summary>
        /// Bit offsets of each suit's 13-bit rank field inside a card mask; Evaluate shifts by
        /// these to pull out one suit.
        /// </summary>
        public static readonly int SPADE_OFFSET;
        public static readonly int CLUB_OFFSET;
        public static readonly int DIAMOND_OFFSET;
        public static readonly int HEART_OFFSET;

        static readonly int NumberOfCards;
        static readonly int Hearts;
        static readonly int Diamonds;
        static readonly int Clubs;
        static readonly int Spades;

        static readonly int Rank2;
        static readonly int Rank3;
        static readonly int Rank4;
        static readonly int Rank5;
        static readonly int Rank6;
        static readonly int Rank7;
        static readonly int Rank8;
        static readonly int Rank9;
        static readonly int RankTen;
        static readonly int RankJack;
        static readonly int RankQueen;
        static readonly int RankKing;
        static readonly int RankAce;

        static readonly int CardJoker;
        static readonly int NCardsWJoker;

        static readonly uint TOP_CARD_MASK;

        static readonly int SECOND_CARD_SHIFT;

        static readonly uint SECOND_CARD_MASK;
        static readonly uint FIFTH_CARD_MASK;
        static readonly int CARD_WIDTH;
        static readonly uint CARD_MASK;

        static readonly ulong[] CardMasksTable;

        // For Omaha low computation
        static uint[] LowMask;

        public static uint[][] OmahaStraightTable;
        static bool omahaStraightInitted;

        static List<ushort> retList;
        static readonly string[] CardTable;
        static readonly string[] ranktbl;
        static readonly string[] SuitTable;
        static double[,] EV_Array;

        #endregion

        #region Operators

        /// <summary>
        /// Recovers the hand category from an Evaluate result by dropping the packed rank bits
        /// below HANDTYPE_SHIFT.
        /// </summary>
        static uint HandType(uint handValue)
        {
            return handValue >> HANDTYPE_SHIFT;
        }

        #endregion

        /// <summary>
        /// Counts set bits a byte at a time: each of the eight bytes indexes the bits table and the
        /// counts are summed.
        /// </summary>
        private static int BitCount(ulong bitField)
        {
            return bits[bitField & 0x0FF]
                + bits[(bitField & 0x0FF00) >> 8]
                + bits[(bitField & 0x0FF0000) >> 16]
                + bits[(bitField & 0x0FF000000) >> 24]
                + bits[(bitField & 0x0FF00000000) >> 32]
                + bits[(bitField & 0x0FF0000000000) >> 40]
                + bits[(bitField & 0x0FF000000000000) >> 48]
                + bits[(bitField & 0x0FF00000000000000) >> 56];
        }

        /// <summary>
        /// Runs DetermineResults with no dead cards and sampling enabled. If anything throws, it
        /// returns a one-element array of zero instead of the per-player results.
        /// </summary>
        public static double[] GetAllEquity(string[] pockets, string board, int type)
        {
            double[] equity = new double[pockets.Length];
            long count = 0;
            string[] s = new string[pockets.Length];
            try
            {
                // The count is filled in by DetermineResults but is not returned to the caller.
                DetermineResults(pockets, board, "", equity, ref count, type, false);

                return equity;
            }
            catch (Exception exc)
            {
                return new double[1];
            }
        }

        /// <summary>
        /// Returns each pocket's share of wins over the dealt-out boards, with cards in dead
        /// excluded from the deck; the argument exceptions from DetermineResults reach the caller.
        /// </summary>
        public static double[] GetWinChances(string[] pockets, string board, string dead, int gameType, bool calculateOmahaPreflopEquity)
        {
            double[] equity = new double[pockets.Length];
            long count = 0;
            DetermineResults(pockets, board, dead, equity, ref count, gameType, calculateOmahaPreflopEquity);

            return equity;
        }

        /// <summary>
        /// Splits the pot into a main pot and side pots and returns each player's expected chips.
        /// The stacks, pockets and contributed lists are changed in place. Example: stacks 100 and
        /// 300, contributed 100 and 300, rake 5, jackpot 0. The first pot is 200 with 5 raked,
        /// leaving 195, which is shared by win chance; player 0 is then removed, and the remaining
        /// 200 contribution goes to player 1.
        /// </summary>
        public static decimal[] GetEquities(List<decimal> stacks, List<string> pockets, List<decimal> contributed, string board,
            decimal rake, decimal jackpot, out double[] winPc, int gameType, bool calculateOmahaPreflopEquity)
        {
            int allInPlayer = -1;
            decimal allInChips = 0m;


            decimal[] winChips = new decimal[stacks.Count];
            string dead = "";
            winPc = null;
            bool firstItr = false;
            // Maps positions in the shrinking lists back to the caller's player indexes, so
            // winnings land on the right slot after removals.
            List<int> origIndexes = new List<int>();
            for (int i = 0; i < stacks.Count; i++)
            {
                origIndexes.Add(i);
            }

            while (true)
            {
                // Strict comparison keeps the first of any tied shortest stacks, so exactly one
                // player leaves per round.
                allInChips = decimal.MaxValue;

                for (int i = 0; i < stacks.Count; i++)
                {
                    if (stacks[i] < allInChips)//no == as we want 1 of them
                    {
                        allInChips = stacks[i];
                        allInPlayer = i;
                    }
                }

                decimal _potChips2 = 0.0m;

                // Each contribution pays into this pot up to the all-in amount, and the remainder
                // stays for later side pots.
                for (int i = 0; i < contributed.Count; i++)
                {
                    if (allInChips >= contributed[i])
                    {
                        _potChips2 += contributed[i];
                        contributed[i] = 0m;
                    }
                    else
                    {
                        _potChips2 += allInChips;
                        contributed[i] = contributed[i] - allInChips;
                    }
                }

                // Rake taken from each pot is capped at a tenth of that pot; any rake still owed
                // carries over to the next pot.
                decimal raked = _potChips2 / 10;
                if (rake > raked)
                {
                    _potChips2 -= raked;
                    rake -= raked;
                }
                else
                {
                    _potChips2 -= rake;
                    rake = 0m;
                }

                // The whole jackpot comes out of the first pot only, because it is zeroed
                // afterward.
                _potChips2 -= jackpot;
                jackpot = 0m;

                // Every player still in the hand competes for this pot, including the one about to
                // leave; earlier leavers' cards are passed as dead so they can't be dealt.
                double[] ev = GetWinChances(pockets.ToArray(), board, dead, gameType, calculateOmahaPreflopEquity);
                // winPc reports the win chances from the first, all-player round only.
                if (!firstItr)
                {
                    firstItr = true;
                    winPc = ev;
                }

                for (int i = 0; i < ev.Length; i++)
                {
                    winChips[origIndexes[i]] += Convert.ToDecimal(ev[i]) * _potChips2;
                }

                // The shortest stack is removed from every parallel list together so indexes stay
                // aligned, and its pocket joins the dead cards.
                stacks.RemoveAt(allInPlayer);
                origIndexes.RemoveAt(allInPlayer);
                dead += pockets[allInPlayer];
                pockets.RemoveAt(allInPlayer);

                // Remaining stacks shrink by the amount already matched in this pot, so the next
                // shortest stack sets the next side pot.
                for (int i = 0; i < stacks.Count; i++)
                {
                    stacks[i] = stacks[i] - allInChips;
                }

                if (stacks.Count < 2)
                    break;
            }


            // Chips nobody else matched go back to the last player left, less any rake still owed.
            decimal SUM = 0;
            foreach (decimal d in contributed)
                SUM += d;

            winChips[origIndexes[0]] += SUM - rake;

            return winChips;
        }

        /// <summary>
        /// Fills ev with each player's average share of the pot over the dealt boards; ev must be
        /// at least as long as HoleCards. gameType 0 is hold'em with two cards, while gameTypes 1
        /// and 2 need four cards and use the Omaha evaluator, and only 2 scores a low half. The
        /// per-board winner arrays hold at most ten indexes.
        /// </summary>
        private static void DetermineResults(string[] HoleCards, string board, string dead, double[] ev, ref long totalHands, int gameType, bool calculateOmahaPreflopEquity)
        {


            double remainingHands;

            // With no board, two hold'em hands take a direct heads-up calculation and skip
            // enumeration; totalHands is set to 10000 for this path.
            if (board == "")
            {
                if (HoleCards.Length == 2 && gameType == 0)
                {
                    remainingHands = GetEquityVersusSingleHand(HoleCards[0], HoleCards[1]);
                    ev[0] = remainingHands;
                    ev[1] = 1.0 - ev[0];
                    totalHands = 10000;
                    return;
                }
            }

            ulong[] hole = new ulong[HoleCards.Length];
            ulong[] lowCardRank = new ulong[HoleCards.Length];

            int info = 0;

            ulong board1 = 0;
            ulong board2 = 0;
            ulong deadmask = ExtractInfoFromHand(dead, ref info); 

            totalHands = 0;

            // board2 collects every card that can't be dealt: dead cards plus all players' hole
            // cards.
            board2 |= deadmask;

            for (int i = 0; i < HoleCards.Length; i++)
            {
                info = 0;
                hole[i] = ExtractInfoFromHand(HoleCards[i], "", ref info);

                switch (gameType)
                {
                    case 0:
                        if (info != 2)
                            throw new ArgumentException("There must be two pocket cards.");
                        break;
                    case 1:
                    case 2:
                        if (info != 4)
                            throw new ArgumentException("There must be two pocket cards.");
                        break;
                }

                
                board2 |= hole[i];
                ev[i] = 0.0;
            }

            info = 0;
            // Only the known board cards go into board1; Hands completes them to five.
            board1 = ExtractInfoFromHand("", board, ref info);

            decimal[] fracCounter = new decimal[10];
            int numBestHand = 0;
            int[] bestHand = new int[10];
            int numHighEv = 0;
            int[] lowBestHand = new int[10];


            // Boards are sampled 20000 at a time unless calculateOmahaPreflopEquity is set, in
            // which case 0 is passed to Hands.
            int sample = 0;
            if (!calculateOmahaPreflopEquity)
                sample = 20000;

            foreach (ulong dev in Hands(board1, board2, 5, sample))
            {
                numBestHand = 0;
                numHighEv = 0;
                uint highHand = 0;
                // Starting one below LowHandVal_NOTHING means a hand with no qualifying low can
                // never win the low half.
                uint lowHand = LowHandVal_NOTHING - 1;

                for (int i = 0; i < HoleCards.Length; i++)
                {
                    uint hand = 0;
                    uint low = LowHandVal_NOTHING;

                    switch (gameType)
                    {
                        case 0:
                            // Hold'em scores the two hole cards plus five board cards as one
                            // 7-card hand; ties append to bestHand so the pot is split.
                            hand = Evaluate(hole[i] | dev, 7);
                            if (hand > highHand)
                            {
                                numBestHand = 1;
                                highHand = hand;
                                bestHand[0] = i;
                            }
                            else if (hand == highHand)
                            {
                                bestHand[numBestHand++] = i;
                            }
                            break;
                        case 1:
                            // The last argument selects whether a low is computed; in gameType 1
                            // numHighEv stays 0, so the high hand takes the whole pot.
                            StdDeck_OmahaHiLow8_EVAL(hole[i], dev, out hand, out low, false);
                            if (hand > highHand)
                            {
                                numBestHand = 1;
                                highHand = hand;
                                bestHand[0] = i;
                            }
                            else if (hand == highHand)
                            {
                                bestHand[numBestHand++] = i;
                            }
                            break;
                        case 2:
                            StdDeck_OmahaHiLow8_EVAL(hole[i], dev, out hand, out low, true);
                            if (hand > highHand)
                            {
                                numBestHand = 1;
                                highHand = hand;
                                bestHand[0] = i;
                            }
                            else if (hand == highHand)
                            {
                                bestHand[numBestHand++] = i;
                            }

                            // Lower low values are better, so the comparison is reversed from the
                            // high-hand check above.
                            if (low < lowHand)
                            {
                                numHighEv = 1;
                                lowHand = low;
                                lowBestHand[0] = i;
                            }
                            else if (low == lowHand)
                            {
                                lowBestHand[numHighEv++] = i;
                            }

                            break;
                    }
                }

                // When a low qualifies, low winners split half the pot; for example, one low
                // winner gets 0.5, and two tied high winners then get 0.25 each.
                for (int i = 0; i < numHighEv; i++)
                    ev[lowBestHand[i]] += 0.5 / (float)(numHighEv);

                // The high winners split the whole pot when no low qualified, otherwise the other
                // half.
                for (int i = 0; i < numBestHand; i++)
                    ev[bestHand[i]] +=  (((numHighEv>0)?((float)0.5):1.0) / ((float)(numBestHand)));

                fracCounter[0]++;
            }

            for (int i = 0; i < HoleCards.Length; i++)
            {
                // Turns summed shares into averages by dividing by the number of boards scored.
                ev[i] /= (float)(fracCounter[0]);
            }

            totalHands++;
            return;
        }

        /// <summary>
        /// Joins pocket and board with a space so both parse as one card list.
        /// </summary>
        private static ulong ExtractInfoFromHand(string pocket, string board, ref int cards)
        {
            return ExtractInfoFromHand(pocket + " " + board, ref cards);
        }

        /// <summary>
        /// Parses a card string into a bit mask and sets cards to the number of cards read. Blank
        /// input gives an empty mask and zero cards. A repeated card sets its bit once but is
        /// counted twice.
        /// </summary>
        public static ulong ExtractInfoFromHand(string hand, ref int cards)
        {

            int lastLoc = 0;
            ulong ret = 0;

            if (hand.Trim().Length == 0)
            {
                cards = 0;
                return 0;
            }
            cards = 0;
            // NextCard moves lastLoc forward and returns a negative value once no more cards can
            // be read.
            for (int next = NextCard(hand, ref lastLoc); next >= 0; next = NextCard(hand, ref lastLoc))
            {
                ret |= ((ulong)1) << next;
                cards++;
            }

            return ret;
        }

        #region Utility Routines

        /// <summary>
        /// Lists the cards in a mask in bit order. Bits 0–12 are clubs, 13–25 diamonds, 26–38
        /// hearts and 39–51 spades, each running from deuce to ace; for example, bits 0 and 51 give
        /// "2cAs". Any exception yields an empty string.
        /// </summary>
        public static string CardMaskToString(ulong maskCards)
        {
            try
            {
                string ret = "";
                string[] table = new string[] { "2", "3", "4", "5", "6", "7", "8", "9", "T", "J", "Q", "K", "A" };

                ulong t = 1;
                for (int i = 0; i < 52; i++)
                {
                    if ((maskCards & t) != 0)
                    {
                        ret += table[i % 13];
                        if (i < 13)
                            ret += "c";
                        else if (i >= 13 && i < 26)
                            ret += "d";
                        else if (i >= 26 && i < 39)
                            ret += "h";
                        else
                            ret += "s";
                    }
                    t <<= 1;
                }
                return ret;

            }
            catch (Exception exc)
            {
                return "";
            }
        }

        #endregion

        /// <summary>
        /// Yields every completion, or a sample of completions, of the shared cards up to
        /// numberOfCards, avoiding shared and dead cards. Each yielded mask includes the shared
        /// cards. For example, with three shared cards and numberOfCards 5, two cards are drawn
        /// each time.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<ulong> Hands(ulong shared, ulong dead, int numberOfCards, int sample)
        {
            var r = new Random();
	        // deck[i] stands for mask bit 51 - i and is 1 when that card is unavailable, because
	        // the scan starts at the top bit and moves down.
	        int[] deck = new int[52];

	        ulong bitField = 1UL << 51;
	        for (int i = 0; i < 52; i++)
	        {
		        if ((shared & bitField) == 0 && (dead & bitField) == 0)
			        deck[i] = 0;
		        else
			        deck[i] = 1;
		        bitField >>= 1;
	        }

            // A new Random is made on each call, so repeated calls draw independent samples.
            foreach (ulong cards in GetNext(deck, numberOfCards - BitCount(shared), r, sample))
                yield return cards | shared;
        }

        /// <summary>
        /// Find the best Poker hand, given how many cards are in the hand
        /// </summary>
        /// <param name="cards">The cards to evaluate.</param>
        /// <param name="numberOfCards">The number of cards in the hand.</param>
        /// <returns>The value of the hand</returns>
        public static uint Evaluate(ulong cards, int numberOfCards)
        {
            // Builds a uint where the category base is added to packed ranks, the highest rank at
            // bit 16 and lower ones in smaller slots, so larger always means a stronger hand.
            uint retval = 0;
            uint n;

            uint clubs = (uint)((cards >> CLUB_OFFSET) & 0x1fff);      /* pull out clubs bitfield */
            uint diamonds = (uint)((cards >> DIAMOND_OFFSET) & 0x1fff);      /* pull out diamonds */
            uint hearts = (uint)((cards >> HEART_OFFSET) & 0x1fff);      /* pull out hearts */
            uint spades = (uint)((cards >> SPADE_OFFSET) & 0x1fff);      /* pull out spades */

            uint ranks;
            uint numberOfRanks;
            uint numberOfDups;

            ranks = clubs | diamonds | hearts | spades;           /* get all the ranks */

            // Duplicates are cards beyond the distinct ranks; for example, seven cards over five
            // ranks give two duplicates, which could be a pair of pairs or trips.
            numberOfRanks = nBitsTable[ranks];						/* cards - ranks = dups */
            numberOfDups = (uint)numberOfCards - numberOfRanks;

            //
            // flush check
            //

            if (numberOfRanks >= 5)
            {
                // Suits are tested in the order spades, clubs, diamonds, hearts; a straight flush
                // returns at once as the top category, using the straight's top rank.
                if (nBitsTable[spades] >= 5)                       /* spades flush */
                {
                    if ((n = straightTable[spades]) != 0)             /* spade straight flush */
                        return HANDTYPE_VALUE_STRAIGHTFLUSH + (((uint)(n) << 16));

                    retval = HANDTYPE_VALUE_FLUSH + topFiveCardsTable[spades];
                }
                else if (nBitsTable[clubs] >= 5)                  /* clubs flush */
                {
                    if ((n = straightTable[clubs]) != 0)             /* clubs straight flush */
                        return HANDTYPE_VALUE_STRAIGHTFLUSH + (((uint)(n) << 16));

                    retval = HANDTYPE_VALUE_FLUSH + topFiveCardsTable[clubs];
                }
                else if (nBitsTable[diamonds] >= 5)               /* diamonds flush */
                {
                    if ((n = straightTable[diamonds]) != 0)          /* diamonds straight flush */
                        return HANDTYPE_VALUE_STRAIGHTFLUSH + (((uint)(n) << 16));

                    retval = HANDTYPE_VALUE_FLUSH + topFiveCardsTable[diamonds];
                }
                else if (nBitsTable[hearts] >= 5)                 /* hearts flush */
                {
                    if ((n = straightTable[hearts]) != 0)            /* hearts straight flush */
                        return HANDTYPE_VALUE_STRAIGHTFLUSH + (((uint)(n) << 16));

                    retval = HANDTYPE_VALUE_FLUSH + topFiveCardsTable[hearts];
                }
                else if ((n = straightTable[ranks]) != 0)
                {
                    // A plain straight is kept in retval rather than returned, because a full
                    // house or quads may still beat it.
                    retval = HANDTYPE_VALUE_STRAIGHT + (((uint)(n)) << 16);
                }

                // if we got a flush or a straight and have <= 7 cards,
                // we know we can't improve on what we've got.

                if ((retval != 0) && (numberOfDups < 3))
                {
                    return retval;
                }
            }

            //
            // n of a kind checks
            //

            uint four, three, pair1, pair2;
            // Only pairs, trips, quads and full houses remain; their kind is chosen by how many
            // duplicates there are.
            switch (numberOfDups)
            {
                case 0:
                    return HANDTYPE_VALUE_HIGHCARD + topFiveCardsTable[ranks];

                case 1:
                    // XOR of the four suit fields clears every rank held an even number of times,
                    // so XOR with ranks leaves exactly the paired ranks; for example, a rank in
                    // clubs and hearts cancels in the XOR and survives in pair1.
                    pair1 = ranks ^ (clubs ^ diamonds ^ hearts ^ spades);
                    retval = HANDTYPE_VALUE_PAIR + (((uint)(topCardTable[pair1])) << 16);

                    n = ranks ^ pair1;                         /* remove pair */
                    // Shifting the packed five kickers down one card width frees the top slot for
                    // the pair rank, and clearing the fifth slot leaves three kickers.
                    pair2 = topFiveCardsTable[n] >> CARD_WIDTH;  /* use 4 kickers FiveCardsTable */
                    retval += pair2 & ~FIFTH_CARD_MASK;      /* throw away fifth card */
                    return retval;

                case 2:
                    // find the pair, if any
                    pair1 = ranks ^ (clubs ^ diamonds ^ hearts ^ spades);

                    // Two duplicates with a paired rank must be two pairs; the top two slots of
                    // the paired ranks are kept, plus the best remaining rank as kicker.
                    if (pair1 != 0)
                    {
                        n = ranks ^ pair1;                     /* remove pair */
                        retval = HANDTYPE_VALUE_TWOPAIR
                            + ((topFiveCardsTable[pair1] & (TOP_CARD_MASK | SECOND_CARD_MASK)) + (((uint)topCardTable[n]) << 8));
                        return retval;
                    }

                    // no pair, so must be trips
                    three = (clubs & diamonds) | (hearts & spades);
                    three &= (clubs & hearts) | (diamonds & spades);

                    retval = HANDTYPE_VALUE_TRIPS + (((uint)(topCardTable[three])) << 16);

                    n = ranks ^ three; ;						/* remove trips */
                    pair2 = topCardTable[n];
                    // Two kickers follow the trips: the highest remaining rank, then the next
                    // after its bit is cleared.
                    retval += pair2 << SECOND_CARD_SHIFT;
                    n ^= (uint)(1 << (int)pair2);                /* remove pair2 bit */
                    retval += (((uint)topCardTable[n])) << 8;
                    return retval;

                case 3:
                default:
                    // A rank present in all four suits is quads; the kicker is the best other rank
                    // of any suit.
                    four = hearts & diamonds & clubs & spades;
                    if (four != 0)
                    {
                        uint four_card = topCardTable[four];
                        retval = HANDTYPE_VALUE_FOUR_OF_A_KIND + (four_card << 16) + (((uint)topCardTable[ranks ^ (uint)(1 << (int)four_card)]) << SECOND_CARD_SHIFT);
                        return retval;
                    }

                    pair1 = ranks ^ (clubs ^ diamonds ^ hearts ^ spades);
                    // With three or more duplicates, the paired-rank count differs from the
                    // duplicate count only when trips exist, which makes a full house. For
                    // example, trips plus a pair give three duplicates but one paired rank, while
                    // three pairs give three of each.
                    if (nBitsTable[pair1] != numberOfDups)
                    {
                        retval = HANDTYPE_VALUE_FULLHOUSE;

                        three = (clubs & diamonds) | (hearts & spades);
                        three &= (clubs & hearts) | (diamonds & spades);
                        uint c_three = topCardTable[three];
                        retval += c_three << 16;

                        // The pair part is the best rank among the other pairs and trips; for
                        // example, two sets of trips use the lower set as the pair.
                        n = (pair1 | three) ^ (uint)(1 << (int)c_three);
                        retval += (((uint)topCardTable[n])) << SECOND_CARD_SHIFT;
                        return retval;
                    }
                    else if (retval != 0)
                        return retval;
                    else
                    {
                        // Three pairs: the top two pairs are kept, and the kicker is the best
                        // remaining rank, which can be the third pair.
                        retval = HANDTYPE_VALUE_TWOPAIR;
                        uint p1 = (uint)(topCardTable[pair1]);
                        retval += p1 << 16;
                        uint p2 = (uint)topCardTable[pair1 ^ (uint)(1 << (int)p1)];
                        retval += p2 << SECOND_CARD_SHIFT;
                        retval += ((uint)topCardTable[ranks ^ (uint)((1 << (int)p1) ^ (1 << (int)p2))]) << 8;
                        return retval;
                    }
            }
        }

        /*//
        //  Returns an evaluation value for the hand.  Lower value is better
        //  Don't use more than 7 cards.  We need to keep hand type information
        //  in the upper bits of the evaluation
        //*/
        public static uint StdDeck_Lowball8_EVAL(ulong cards, int n_cards)
        {
            // Folds the four 13-bit suit fields into one rank set, so suits play no part in a low.
            uint ranks = (uint)(((cards) | (cards >> 13) | (cards >> 26) | (cards >> 39)) & 0x1FFF);

            // Rotates the ace from the top bit to bit 0 and moves every other rank up one place,
            // so the ace counts lowest; for example, ace and deuce become bits 0 and 1.
            ranks = ((ranks & 0x0FFF) << 1) | ((ranks & 0x1000) >> 12);

            uint lowHand = bottomFiveCardsTable[ranks];

            // Only table values from 1 up to LowHandVal_WORST_EIGHT qualify; a zero or a larger
            // value returns the no-low sentinel.
            if (lowHand > 0 && lowHand <= LowHandVal_WORST_EIGHT)
                return lowHand;

            return LowHandVal_NOTHING;
        }

        /// <summary>
        /// Scans suit blocks of 13 bits, shifting both masks by DIAMOND_OFFSET per pass until no
        /// hole bits remain. Each suit where the hole holds at least two cards and the board
        /// exactly two adds 4. The flag bit is set when the hole holds the highest rank of that
        /// suit not on the board. The total maps to a code: 4→3, 5→1, 8→10 and 9→11, and any other
        /// total, such as no qualifying suit, gives 0.
        /// </summary>
        public static int GetOmahaFlush(ulong hole, ulong board)
        {
            int Home = 0;

            do
            {
                uint h = (uint)((hole) & 0x1fff);
                uint b = (uint)((board) & 0x1fff);

                hole >>= DIAMOND_OFFSET;
                board >>= DIAMOND_OFFSET;

                if (nBitsTable[h] >= 2 && nBitsTable[b] == 2)
                {
                    Home += 4;

                    // Starts at the top rank bit and steps down past the board's cards; with
                    // exactly two board cards in the suit it stops within three steps.
                    uint mask = 0x1000;
                    while ((mask & b) != 0)
                        mask >>= 1;

                    if ((mask & h) != 0)
                        Home |= 1;
                }
            } while (hole != 0);

            switch (Home)
            {
                case 4:
                    return 3;
                case 5:
                    return 1;
                case 8:
                    return 10;
                case 9:
                    return 11;
            }

            return 0;
        }

        public static int GetOmahaLow(ulong hole, ulong board)
        {
            // Keeps rank bits 0–6 and 12 of every suit, which in the rank order CardMaskToString
            // prints are deuce through eight plus the ace.
            uint h = (uint)(((hole >> DIAMOND_OFFSET) | (hole >> CLUB_OFFSET) | (hole >> SPADE_OFFSET) | (hole >> HEART_OFFSET)) & 0x107F);

            // Fewer than two distinct low ranks in the hole, or fewer than three on the board,
            // means no low is possible and returns -1.
            if (nBitsTable[h] < OMAHA_MINHOLE - 2)
                return -1;

            uint b = (uint)(((board >> DIAMOND_OFFSET) | (board >> CLUB_OFFSET) | (board >> SPADE_OFFSET) | (board >> HEART_OFFSET)) & 0x107F);

            if (nBitsTable[b] < OMAHA_MINBOARD)
                return -1;

            uint used = 0;

            int omahaCount = 0;
            // Collects the three lowest board low ranks into used: the ace bit is checked first,
            // then bits 0 upward, stopping early after bit 6.
            uint mask = 0x1000;

            do
            {
                if ((b & mask) != 0)
                {
                    used |= mask;
                    omahaCount++;
                }

                if (mask == 0x1000)
                {
                    mask = 1;
                }
                else
                {
                    mask += mask;
                    if (mask == 0x80)
                    {
                        break;
                    }
                }
            }
            while (omahaCount < OMAHA_MINBOARD);

            int returnValue = 0;

            // Counts LowMask entries that share no rank with used, stopping at the first one fully
            // held in the hole. Overlapping entries are skipped without counting, and if none
            // matches the count of all disjoint entries is returned.
            foreach (uint lowMask in LowMask)
            {
                if ((used & lowMask) != 0)
                    continue;

                if ((h & lowMask) == lowMask)
                {
                    break;
                }

                returnValue++;
            }

            return (returnValue);
        }



    }

}
