/*
 * Scores a poker hand from a hole-card string and a community-card string, and returns a
 * PokerHandValue. That value holds a made-hand score in bands of twenty per category: high card
 * below 20, pair 20 to 32, and on up to straight flush at 160 to 162. It also holds flush-draw and
 * straight-draw codes. Eight-character hole strings take the Omaha path: HandEquity rewrites the
 * card masks, and the result is scored again through GetHandValue. All other input becomes a Card
 * list with the hole cards at indexes 0 and 1 and the board after them. The helpers read that
 * order: index 0 and 1 as hole cards, index 2 onward as the board.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace IxreTro
{
    public static class HandEnumerator
    {
        /// <summary>
        /// Builds bitmasks for the board and the hole cards and passes copies of them to
        /// HandEquity.StdDeck_OmahaWinners. The rewritten masks are turned back into strings and
        /// scored by GetHandValue. Draw codes then come from HandEquity's Omaha checks on the full
        /// masks.
        /// </summary>
        public static PokerHandValue GetOmahaHandValue(string HoleCards, string BoardCards)
        {
            ulong nMyHand;
            ulong nBoardCards;
            PokerHandValue phvRetVal = new PokerHandValue();

            int nCardInfo = 0;

            //Build bitmask for Board Cards
            nBoardCards = HandEquity.ExtractInfoFromHand(BoardCards, ref nCardInfo);
            //Build bitmask for Hole Cards
            nMyHand = HandEquity.ExtractInfoFromHand(HoleCards, ref nCardInfo);


            // The ref call works on these copies, so nMyHand and nBoardCards still hold the full
            // masks for the draw checks below.
            ulong MyWin = nMyHand; ulong BoardWin = nBoardCards;

            HandEquity.StdDeck_OmahaWinners(ref MyWin, ref BoardWin);
            phvRetVal = GetHandValue(HandEquity.CardMaskToString(MyWin),
                                     HandEquity.CardMaskToString(BoardWin));

            // Draw codes from the inner scoring are cleared. They stay 0 on the river, and when
            // the made hand already reaches the category a draw aims for.
            phvRetVal.FlushDrawValue = 0;
            phvRetVal.StraightDrawValue = 0;

            // Board strings shorter than 12 characters are treated as before the river, so draws
            // are still possible.
            if (BoardCards.Length < 12)//Not on the river so there could be a Draw
            {
                if (phvRetVal.MadeHandValue < HandEquity.HANDTYPE_VALUE_FLUSH)
                {
                    phvRetVal.FlushDrawValue = HandEquity.GetOmahaFlush(nMyHand, nBoardCards);
                }
                if (phvRetVal.MadeHandValue < HandEquity.HANDTYPE_VALUE_STRAIGHT)
                {
                    // The count from GetOmahaStraight is banded into codes 6 to 10 in steps of
                    // four. For example, 3 gives 6, 7 gives 7, 15 gives 9, and 17 or more gives
                    // 10. Zero stays 0.
                    int draw = HandEquity.GetOmahaStraight(nMyHand, nBoardCards);
                    if (draw == 0)
                        phvRetVal.StraightDrawValue = 0;
                    else if (draw < 5)
                        phvRetVal.StraightDrawValue = 6;
                    else if (draw < 9)
                        phvRetVal.StraightDrawValue = 7;
                    else if (draw < 13)
                        phvRetVal.StraightDrawValue = 8;
                    else if (draw < 17)
                        phvRetVal.StraightDrawValue = 9;
                    else
                        phvRetVal.StraightDrawValue = 10;
                }
            }
            return phvRetVal;
        }
        /// <summary>
        /// Parses the cards, fills per-rank and per-suit counts in one pass, and picks the category
        /// by a fixed order from straight flush down to high card. The chosen CheckFor helper then
        /// grades it. Draws are added unless seven cards are known. With an empty hole string, the
        /// score is coarsened to one value per band.
        /// </summary>
        public static PokerHandValue GetHandValue(string HoleCards, string CommunityCards)
        {
            if (HoleCards.Length == 8)//Must be Omaha
            {
                return GetOmahaHandValue(HoleCards, CommunityCards);
            }
            else
            {
                PokerHandValue phvRetVal = new PokerHandValue();

                // nHand[r - 1] counts rank r for ranks 2 to 14. An ace also bumps nHand[0], so
                // index 0 acts as a low ace and A-2-3-4-5 can be found as a run.
                int[] nHand = new int[14];
                int[] individualSuit = new int[4];
                bool[] straight = new bool[14];
                int straightHigh = 0;
                bool Four = false;
                bool Three = false;
                bool Two1 = false;
                bool Fullhouse = false;
                bool Flush = false;
                bool StraightActual = false;
                SuitTypeEnum flushSuit = SuitTypeEnum.InValid;
                int fourKindValue = 0;
                int threeKindValue = 0;
                int twoKindValue1 = 0;
                int twoKindValue2 = 0;
                Card crd;
                int straightCounter = 0;
                List<Card> cardList = new List<Card>();
                string[] cards;
                string s;
                string AllCards;
                int ctr;

                // Two hole cards come as four characters. The first three community cards come as
                // six unseparated characters. Anything past index 6 is appended as is, so it must
                // start with a space. For example, "AsKd" with "AsKdQh 7c" becomes "As Kd As Kd Qh
                // 7c" before the split.
                if (HoleCards.Length == 4)
                {
                    s = CommunityCards.Substring(0, 2) + " " + CommunityCards.Substring(2, 2) + " " + CommunityCards.Substring(4, 2);
                    if (CommunityCards.Length > 7)
                        s += CommunityCards.Substring(6);

                    AllCards = HoleCards.Substring(0, 2) + " " + HoleCards.Substring(2, 2) + " " + s;
                    cards = AllCards.Split(' ');
                }
                else if (HoleCards.Length == 0)
                {
                    // A community string shorter than six characters makes Substring throw. The
                    // catch then leaves a single empty token in cards.
                    try
                    {
                        s = CommunityCards.Substring(0, 2) + " " + CommunityCards.Substring(2, 2) + " " + CommunityCards.Substring(4, 2);
                        if (CommunityCards.Length > 7)
                            s += CommunityCards.Substring(6);
                        cards = s.Split(' ');
                    }
                    catch
                    {
                        s = "";
                        cards = s.Split(' ');
                    }
                }
                else
                {
                    // Any other hole length is taken as already space-separated, and the community
                    // string is appended after one space.
                    AllCards = HoleCards + " " + CommunityCards;
                    cards = AllCards.Split(' ');
                }

                // Hole cards come first in cardList. Every helper below relies on this.
                foreach (string strCard in cards)
                {
                    cardList.Add(new Card(strCard));
                }

                for (ctr = 0; ctr < cardList.Count; ctr++)
                {
                    int count = 0;
                    crd = cardList[ctr];
                    // The count is read from the rank slot, not the low-ace slot, so an ace's
                    // count is not doubled by the extra bump.
                    nHand[crd.GetCardValue(true) - 1]++;
                    if (crd.CardType() == CardTypeEnum.CardAce)
                        nHand[0]++;
                    count = nHand[crd.GetCardValue(true) - 1];
                    
                    // Each card is checked after its rank count rises, so a rank passes through 2
                    // and then 3. A set of trips therefore also marks Two1 and enters the pair
                    // values. This is why the full house test below uses IsFullHouse and not the
                    // flags.
                    if (count == 4)
                    {
                        Four = true;
                        fourKindValue = crd.GetCardValue(true);
                    }
                    else if (count == 3)
                    {
                        Three = true;
                        if (crd.GetCardValue(true) > threeKindValue)
                            threeKindValue = crd.GetCardValue(true);
                    }
                    else if (count == 2)
                    {
                        Two1 = true;

                        // Only the two highest paired ranks are kept. For example, pairs seen as
                        // 5, then K, then 9 end with twoKindValue1 = 13 and twoKindValue2 = 9.
                        if (crd.GetCardValue(true) > twoKindValue1)
                        {
                            twoKindValue2 = twoKindValue1;
                            twoKindValue1 = crd.GetCardValue(true);
                        }
                        else if (crd.GetCardValue(true) > twoKindValue2)
                        {
                            twoKindValue2 = crd.GetCardValue(true);
                        }
                    }

                    individualSuit[(int)crd.SuitType()]++;

                    // A flush is flagged as soon as any suit reaches five cards, and flushSuit
                    // remembers which suit it is.
                    if (individualSuit[(int)(crd.SuitType())] >= 5)
                    {
                        Flush = true;
                        flushSuit = crd.SuitType();
                    }
                }

                // Scans the low-ace slot up to the ace slot. straightHigh is set as slot + 1
                // whenever a run reaches five, so it ends as the highest top. For example,
                // A-2-3-4-5 fills slots 0 to 4 and gives straightHigh 5.
                for (ctr = 0; ctr < 14; ctr++)
                {
                    if (nHand[ctr] > 0)
                    {
                        straightCounter++;

                        if (straightCounter >= 5)
                        {
                            StraightActual = true;
                            straightHigh = ctr + 1;
                        }
                    }
                    else
                        straightCounter = 0;
                }

                // IsStraightFlush is needed because the straight and the flush may be made of
                // different cards. Order matters: each test only runs when the stronger categories
                // above it failed.
                if (StraightActual && Flush && IsStraightFlush(nHand, cardList, flushSuit))
                    phvRetVal.MadeHandValue = CheckForStraightFlush(nHand, cardList, flushSuit);
                else if (Four)
                    phvRetVal.MadeHandValue = CheckForFourOfAKind(nHand, cardList, fourKindValue);
                else if (IsFullHouse(nHand, threeKindValue))
                    phvRetVal.MadeHandValue = CheckForFullHouse(nHand, cardList, threeKindValue);
                else if (Flush)
                    phvRetVal.MadeHandValue = CheckForFlush(nHand, cardList, flushSuit);
                else if (StraightActual)
                    phvRetVal.MadeHandValue = CheckForStraight(nHand, cardList, straightHigh, IsNutStraight(straightHigh, cardList));
                else if (Three)
                    phvRetVal.MadeHandValue = CheckForThreeOfAKind(nHand, cardList, threeKindValue);
                else if (Two1 && twoKindValue2 > 0)
                    phvRetVal.MadeHandValue = CheckForTwoPair(nHand, cardList, twoKindValue1, twoKindValue2);
                else if (Two1)
                    phvRetVal.MadeHandValue = CheckForPair(nHand, cardList, twoKindValue1);
                else
                    phvRetVal.MadeHandValue = CheckForHighCard(nHand, cardList);

                // Seven cards means all the community cards are known, so no draw is left.
                if (cardList.Count == 7)
                {
                    phvRetVal.StraightDrawValue = 0;
                    phvRetVal.FlushDrawValue = 0;
                }
                else
                {
                    phvRetVal.FlushDrawValue = CheckForFlushDraw(cardList, individualSuit);
                    // A straight draw is only scored when no straight is already made.
                    if (!StraightActual)
                        phvRetVal.StraightDrawValue = CheckForStraightDraw(cardList);
                    else
                        phvRetVal.StraightDrawValue = 0;
                }

                // With no hole cards, each band of twenty collapses to one fixed value. For
                // example, a two-pair score of 45 becomes 49, and 85 becomes 84. Scores of 180 and
                // up are left unchanged.
                if (HoleCards == "")
                {
                    if (phvRetVal.MadeHandValue < 20)
                        phvRetVal.MadeHandValue = 0;
                    else if (phvRetVal.MadeHandValue < 40)
                        phvRetVal.MadeHandValue = 32;
                    else if (phvRetVal.MadeHandValue < 60) phvRetVal.MadeHandValue = 49;
                    else if (phvRetVal.MadeHandValue < 80) phvRetVal.MadeHandValue = 69;
                    else if (phvRetVal.MadeHandValue < 100) phvRetVal.MadeHandValue = 84;
                    else if (phvRetVal.MadeHandValue < 120) phvRetVal.MadeHandValue = 107;
                    else if (phvRetVal.MadeHandValue < 140) phvRetVal.MadeHandValue = 126;
                    else if (phvRetVal.MadeHandValue < 160) phvRetVal.MadeHandValue = 142;
                    else if (phvRetVal.MadeHandValue < 180) phvRetVal.MadeHandValue = 162;
                }
                return phvRetVal;
            }
        }
        /// <summary>
        /// Tries each missing rank from ace down to 2 and records the top of any straight it would
        /// complete. Each such straight is sorted by how many of its five ranks the board lacks.
        /// Three means two hole cards are used, and two means one. The result codes are: 1 for a
        /// strong combination, 2 for one two-card draw, 3 for two one-card draws, 4 for one
        /// one-card draw, and 0 otherwise.
        /// </summary>
        private static int CheckForStraightDraw(List<Card> Cards)
        {
            // The array is sized 15 so it can be indexed by rank, 2 to 14. Index 1 stands for a
            // low ace.
            bool[] X = new bool[15]; //Put cards in here: X[Card.GetCardValue(true)]=true
            List<int> l = new List<int>(); //Put Ends of Straights here
            List<int> l2 = new List<int>(); //Put Count of Cards needed here
            foreach (Card c in Cards)
            {
                X[c.GetCardValue(true)] = true;
            }

            if (X[14])
                X[1] = true;

            // Index 1 is never tried. A missing low ace is already covered by trying 14.
            for (int i = 14; i > 1; i--) //Loop down through all possible cards;
            {
                if (!X[i]) //if we haven't got this card
                {
                    // The rank is added only for this test. X[1] is re-synced to X[14] so a trial
                    // ace also counts as a low ace. Both are undone after the check.
                    X[i] = true; //see if we'll have a straight
                    X[1] = X[14];
                    int n = IsItAStraight(X);
                    if (n > 0)
                    {
                        l.Add(i);
                        l2.Add(n);
                    }
                    X[i] = false;
                    X[1] = X[14];
                }
            }
            // c1 counts straights where three of the five ranks are off the board, and c2 counts
            // those with two off. Any other count is ignored.
            int c1 = 0; int c2 = 0;
            for (int i = 0; i < l2.Count; i++)
            {
                List<int> temp = new List<int>();
                // temp holds the five ranks of the straight topping at l2[i]. For example, top 10
                // gives 10, 9, 8, 7, 6.
                temp.Add(l2[i]); temp.Add(l2[i] - 1); temp.Add(l2[i] - 2); temp.Add(l2[i] - 3); temp.Add(l2[i] - 4);

                // Only board cards are removed. Both values of a card are tried, so an ace counts
                // whether the run uses it high or low.
                for (int r = 2; r < Cards.Count; r++)
                {
                    if (temp.Contains(Cards[r].GetCardValue(true))) temp.Remove(Cards[r].GetCardValue(true));
                    if (temp.Contains(Cards[r].GetCardValue(false))) temp.Remove(Cards[r].GetCardValue(false));
                }
                if (temp.Count == 3)
                    c1++;
                else if (temp.Count == 2)
                    c2++;
            }
            // Example: hole 9-8 with board 7-6-2. Adding 10 gives run 6-10, and adding 5 gives run
            // 5-9. Each leaves three ranks off the board, so c1 = 2 and the result is 1.
            if (c1 >= 2 || (c1 == 1 && c2 >= 1))
                return 1;
            else if (c2 == 2)
                return 3;
            else if (c1 == 1)
                return 2;
            else if (c2 == 1)
                return 4;
            else if (c2 + c1 == 0)
                return 0;
            else
                return 0;
        }
        /// <summary>
        /// Returns the top rank of the highest run of five or more true entries. It returns 0 when
        /// there is none. Index 1 counts as a low ace.
        /// </summary>
        private static int IsItAStraight(bool[] Nums)
        {
            int num = 0; int high = 0;
            // Callers never set index 0, so a run can only start at index 1 or above.
            for (int i = 0; i <= 14; i++)
            {
                if (Nums[i])
                {
                    num++;
                    if (num >= 5)
                    {
                        high = i; 
                    }
                }
                else
                    num = 0;
            }
            return high;
        }
        /// <summary>
        /// Goes through the suits in order and returns at the first suit that has four cards in
        /// total, or three cards when exactly five are known. Other suits are skipped. The code
        /// depends on how many hole cards share that suit and on how the best one compares with the
        /// top ranks of that suit not on the board. Four-card draws give 1 to 6, backdoor draws
        /// give 7 to 9, and anything else gives 0.
        /// </summary>
        private static int CheckForFlushDraw(List<Card> Cards, int[] Suits)
        {
            
            for (int ctr = 0; ctr < 4; ctr++)
            {
                // weCount is how many hole cards are of this suit, and weHigh is the highest of
                // them.
                int weCount = 0; int weHigh = 0;
                bool[] X = new bool[15];
                if ((int)Cards[0].SuitType() == ctr)
                {
                    weCount++;
                    if (Cards[0].GetCardValue(true) > weHigh)
                        weHigh = Cards[0].GetCardValue(true);
                }
                if ((int)Cards[1].SuitType() == ctr)
                {
                    weCount++;
                    if (Cards[1].GetCardValue(true) > weHigh)
                        weHigh = Cards[1].GetCardValue(true);
                }

                // X marks only the board cards of this suit. Ranks held in the hole therefore
                // still count as unseen.
                for (int i = 2; i < Cards.Count; i++)
                {
                    if ((int)Cards[i].SuitType() == ctr)
                        X[Cards[i].GetCardValue(true)] = true;
                }

                int count = 0; int lmCard = 0; int lm2Card = 0;

                // lmCard is the highest rank of the suit not on the board, and lm2Card is the
                // third highest. Example: with K and 7 on the board, lmCard is 14 and lm2Card is
                // 11, because 12 is the second rank not on the board.
                for (int t = 14; t > 0; t--)
                {
                    if (!X[t])
                    {
                        count++;
                        if (count == 1)
                            lmCard = t;
                        else if (count == 3)
                        {
                            lm2Card = t;
                            break;
                        }
                    }
                }

                // The code is based on the hole cards' place among the unseen ranks. Holding
                // lmCard gives 1 or 4, at least lm2Card gives 2 or 5, and lower gives 3 or 6. The
                // lower codes are used when two hole cards share the suit. A draw made only from
                // board cards gives 0 and ends the search.
                if (Suits[ctr] == 4)
                {
                    if (weCount == 2)
                    {
                        if (weHigh == lmCard)
                            return 1;
                        else if (weHigh >= lm2Card)
                            return 2;
                        else
                            return 3;
                    }
                    else if (weCount == 1)
                    {
                        if (weHigh == lmCard)
                            return 4;
                        else if (weHigh >= lm2Card)
                            return 5;
                        else
                            return 6;
                    }
                    else
                        return 0;
                }
                else if (Suits[ctr] == 3 && Cards.Count == 5) //On the turn
                {
                    // With three of the suit among five known cards, only the highest hole card
                    // holding lmCard is split out. With two hole cards, every other case still
                    // gives 8.
                    if (weCount == 2)
                    {
                        if (weHigh == lmCard)
                            return 7;
                        else
                            return 8; //We don't check for second best as there are some hands that could make nut straights
                    }
                    else if (weCount == 1)
                    {
                        if (weHigh == lmCard)
                            return 9;
                        else
                            return 0;
                    }
                    else
                        return 0;
                }
            }
            return 0;
        }
        /// <summary>
        /// 140 means the hole pair is the quads. 141 means one hole card is part of the quads. 142
        /// covers quads on the board, including with an unrelated hole pair.
        /// </summary>
        private static int CheckForFourOfAKind(int[] Nums, List<Card> Cards, int FourKindValue)
        {
            if (Cards[0].GetCardValue(true) == Cards[1].GetCardValue(true))
            {
                if (Cards[0].GetCardValue(true) == FourKindValue)
                    return 140;
                else
                    return 142;
            }
            else
            {
                if (Cards[0].GetCardValue(true) == FourKindValue || Cards[1].GetCardValue(true) == FourKindValue)
                    return 141;
                else
                    return 142;
            }
        }
        /// <summary>
        /// Grades a full house by which hole cards are in the trips rank or in TwoHigh. 120 to 122
        /// mean both hole cards play, 123 and 124 mean one plays, and 126 means the board makes it
        /// alone.
        /// </summary>
        private static int CheckForFullHouse(int[] Nums, List<Card> Cards, int ThreeKindValue)
        {
            int TwoHigh = 0;
            // The loop runs from high to low and stops at the first match, so TwoHigh is the
            // highest other paired rank.
            for (int i = 14; i > 1; i--)
            {
                if (Nums[i - 1] >= 2 && i != ThreeKindValue)
                {
                    TwoHigh = i;
                    break;
                }
            }
            // s is true when neither hole card has the trips rank.
            bool s = !(Cards[0].GetCardValue(true) == ThreeKindValue ||
                       Cards[1].GetCardValue(true) == ThreeKindValue);

            int cHoleCardsMatchingBoard = 0; //How many hole cards match board cards
            if (Cards[0].GetCardValue(true) == ThreeKindValue || Cards[0].GetCardValue(true) == TwoHigh)
                cHoleCardsMatchingBoard++;
            if (Cards[1].GetCardValue(true) == ThreeKindValue || Cards[1].GetCardValue(true) == TwoHigh)
                cHoleCardsMatchingBoard++;

            // Example: hole 9-9 with board 9-K-K. The trips rank is 9 and TwoHigh is 13. Both hole
            // cards match and s is false, so the result is 120. Hole K-K with board 9-9-9 gives
            // 121.
            if (cHoleCardsMatchingBoard == 0)
                return 126; //Both will be two pair
            else if (cHoleCardsMatchingBoard == 1)
                    if (s)
                        return 123; //I have three of a kind
                    else if (Cards[0].GetCardValue(true) == ThreeKindValue || Cards[1].GetCardValue(true) == ThreeKindValue)
                        return 124; //I have single pair
                    else
                        return 125; //I have nothing
            else //I make the fullhouse
            {
                if (Cards[0].GetCardValue(true) == Cards[1].GetCardValue(true))
                    if (s) return 121; else return 120; //nut - odd
                else
                    return 122; //second best
            }
        }
        /// <summary>
        /// Finds the top of the highest run of five in the flush suit, using index 1 as a low ace.
        /// It then strikes the suited board cards of that run from its five ranks. What is left is
        /// how many ranks the hole cards supply: 2 gives 160, 1 gives 161, and none gives 162.
        /// </summary>
        private static int CheckForStraightFlush(int[] Nums, List<Card> Cards, SuitTypeEnum FlushSuit)
        {
            bool[] straight = new bool[15];
            foreach (Card c in Cards)
            {
                if (c.SuitType() == FlushSuit)
                    straight[c.GetCardValue(true)] = true;
            }
            if (straight[14])
                straight[1] = true;

            int straightHigh = 0; int straightCounter = 0;
            for (int ctr = 1; ctr <= 14; ctr++)  //Find straight high
            {
                if (straight[ctr])
                {
                    straightCounter++;
                    if (straightCounter >= 5)
                    {
                        straightHigh = ctr;
                    }
                }
                else
                    straightCounter = 0;
            }

            List<int> needed = new List<int>();
            for (int ctr = straightHigh - 4; ctr <= straightHigh; ctr++)
            {
                needed.Add(ctr);
            }

            for (int ctr = 2; ctr < Cards.Count; ctr++)
            {
                // The high value is tried first and then the other value, so a board ace is struck
                // from an A-to-5 run too.
                if (needed.Contains(Cards[ctr].GetCardValue(true)) && Cards[ctr].SuitType() == FlushSuit)
                {
                    needed.Remove(Cards[ctr].GetCardValue(true));
                }
                else if (needed.Contains(Cards[ctr].GetCardValue(false)) && Cards[ctr].SuitType() == FlushSuit)
                {
                    needed.Remove(Cards[ctr].GetCardValue(false));
                }
            }

            if (needed.Count == 2)
                return 160;
            else if (needed.Count == 1)
                return 161;
            else
                return 162;

        }
        /// <summary>
        /// Returns whether five cards of the flush suit form a run. The run top is only tested
        /// against zero, so the +1 offset does not change the result.
        /// </summary>
        private static bool IsStraightFlush(int[] Nums, List<Card> Cards, SuitTypeEnum FlushSuit)
        {
            bool[] straight = new bool[15];
            for (int ctr = 0; ctr < Cards.Count; ctr++)
            {
                if (Cards[ctr].SuitType() == FlushSuit)
                {
                    straight[Cards[ctr].GetCardValue(true)] = true;
                }
            }
            if (straight[14])
                straight[1] = true;

            int straightCounter = 0; int straightHigh = 0;
            for (int ctr = 0; ctr <= 14; ctr++)  //Find straight high
            {
                if (straight[ctr])
                {
                    straightCounter++;
                    if (straightCounter >= 5)
                    {
                        straightHigh = ctr + 1;
                    }
                }
                else
                    straightCounter = 0;
            }
            if (straightHigh > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// True when trips exist and some other rank from 2 to 14 also has two or more cards. A
        /// second set of trips counts. The low-ace slot is never tested, so aces are not counted
        /// twice.
        /// </summary>
        private static bool IsFullHouse(int[] Nums, int ThreeKindValue)
        {
            if (ThreeKindValue == 0)
                return false;
            else
            {
                for (int ctr = 14; ctr >= 2; ctr--)
                {
                    if (Nums[ctr - 1] >= 2 && ctr != ThreeKindValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Grades a flush by how many board cards are in the suit, and by the hole cards against
        /// Kicker, the highest rank of the suit not on the board. The value is 100 to 102 with
        /// three on the board, 103 to 105 with four, and 106 to 108 otherwise. Within each group,
        /// holding Kicker is best and being within two ranks of it comes next.
        /// </summary>
        private static int CheckForFlush(int[] Nums, List<Card> Cards, SuitTypeEnum FlushSuit)
        {
            int FlushCounter = 0;
            bool[] flushCard = new bool[15];

            for (int ctr = 2; ctr < Cards.Count; ctr++)
            {
                if (Cards[ctr].SuitType() == FlushSuit)
                {
                    FlushCounter++;
                    flushCard[Cards[ctr].GetCardValue(true)] = true;
                }
            }
            int Kicker = 0;
            // Example: with suited K, 8 and 4 on the board, Kicker is 14. A suited queen in the
            // hole then passes the Kicker - 2 test.
            for (int ctr = 14; ctr > 0; ctr--)
            {
                if (!flushCard[ctr])
                {
                    Kicker = ctr;
                    break;
                }
            }
            // With three suited board cards, a flush needs both hole cards in the suit, so no suit
            // check is made here. With four or more, only one hole card may be suited, so each
            // hole card's suit is checked.
            if (FlushCounter == 3)
            {
                if (Cards[0].GetCardValue(true) == Kicker || Cards[1].GetCardValue(true) == Kicker)
                    return 100;
                else if (Cards[0].GetCardValue(true) >= Kicker - 2 || Cards[1].GetCardValue(true) >= Kicker - 2)
                    return 101;
                else
                    return 102;
            }
            else if (FlushCounter == 4)
            {
                if ((Cards[0].GetCardValue(true) == Kicker && Cards[0].SuitType() == FlushSuit) || (Cards[1].GetCardValue(true) == Kicker && Cards[1].SuitType() == FlushSuit))
                    return 103;
                else if ((Cards[0].GetCardValue(true) >= Kicker - 2 && Cards[0].SuitType() == FlushSuit) || (Cards[1].GetCardValue(true) >= Kicker - 2 && Cards[1].SuitType() == FlushSuit))
                    return 104;
                else
                    return 105;
            }
            else
            {
                if ((Cards[0].GetCardValue(true) == Kicker && Cards[0].SuitType() == FlushSuit) || (Cards[1].GetCardValue(true) == Kicker && Cards[1].SuitType() == FlushSuit))
                    return 106;
                else if ((Cards[0].GetCardValue(true) >= Kicker - 2 && Cards[0].SuitType() == FlushSuit) || (Cards[1].GetCardValue(true) >= Kicker - 2 && Cards[1].SuitType() == FlushSuit))
                    return 107;
                else
                    return 108;
            }
        }
        /// <summary>
        /// Decides whether the straight is the best one possible. Every pair of ranks not on the
        /// board is tried with IsStraight, and the highest straight top any two such cards can make
        /// is kept. The result is true when StraightHigh equals that top. A straight to the ace is
        /// always taken as the best.
        /// </summary>
        private static bool IsNutStraight(int StraightHigh, List<Card> Cards)
        {
            if (StraightHigh == 14)
                return true;//For Straights with A it is the nuts
            else
            {
                bool[] newBoard = new bool[15];

                // Both values of each board card are marked, so a board ace fills both the low and
                // the high slot.
                for (int I = 2; I < Cards.Count; I++)
                {
                    newBoard[Cards[I].GetCardValue(true)] = true;
                    newBoard[Cards[I].GetCardValue(false)] = true;
                }
                int bestStraight = 0;
                for (int I = 14; I > 0; I--)
                {
                    for (int J = I - 1; J > 0; J--)
                    {
                        if (!newBoard[I] && !newBoard[J])
                        {
                            int temp = IsStraight(newBoard, I, J);

                            if (temp > bestStraight)
                                bestStraight = temp;
                        }
                    }
                }
                // Example: with board 5-6-7-K-2, the pair 8-9 makes the highest possible straight,
                // topping at 9. A hand whose straight tops at 9 is therefore the best.
                if (bestStraight == StraightHigh)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Treats Card1, Card2 and the marked board ranks as present and counts down from the ace.
        /// It returns the top of the first run of five, which is ctr + 4. Because the scan starts
        /// high, this is the highest straight. For example, 9-8 with board 7-6-5 reaches five at 5
        /// and returns 9.
        /// </summary>
        private static int IsStraight(bool[] ComCard, int Card1, int Card2)
        {
            int StraightCounter=0;
            for (int ctr = 14; ctr > 0; ctr--)
            {
                if (ctr == Card1 || ctr == Card2 || ComCard[ctr])
                {
                    StraightCounter++;
                    if (StraightCounter == 5)
                        return ctr + 4;
                }
                else
                    StraightCounter = 0;
            }
            return 0;//Not a straight
        }
        /// <summary>
        /// Strikes board ranks from the five ranks of the straight. The count left is how many
        /// ranks come from the hole. Two hole cards give 80 or 81 and one gives 82 or 83, with the
        /// lower code for the best straight. A straight made on the board alone gives 84.
        /// </summary>
        private static int CheckForStraight(int[] Nums, List<Card> Cards, int StraightHigh, bool IsNutStraight)
        {
            List<int> needed = new List<int>();
            for (int ctr = StraightHigh - 4; ctr <= StraightHigh; ctr++)
            {
                needed.Add(ctr);
            }

            for (int ctr = 2; ctr < Cards.Count; ctr++)
            {
                if (needed.Contains(Cards[ctr].GetCardValue(true)))
                {
                    needed.Remove(Cards[ctr].GetCardValue(true));
                }
                else if (needed.Contains(Cards[ctr].GetCardValue(false)))
                {
                    needed.Remove(Cards[ctr].GetCardValue(false));
                }
            }

            if (needed.Count == 2)
            {
                if (IsNutStraight)
                    return 80;
                else
                    return 81;
            }
            else if (needed.Count == 1)
            {
                if (IsNutStraight)
                    return 82;
                else
                    return 83;
            }
            else
            {
                return 84;
            }
        }
        /// <summary>
        /// Grades three of a kind against the two highest board ranks. 60 to 62 are for a hole pair
        /// making trips, by where it sits among the board ranks. 63 to 68 are for a single hole
        /// card pairing a board pair, split by the pair's place and by the other hole card. 69 is
        /// for trips on the board.
        /// </summary>
        private static int CheckForThreeOfAKind(int[] Nums, List<Card> Cards, int ThreeKindValue)
        {
            int Kicker1 = 0; int Kicker2 = 0;
            // Kicker1 and Kicker2 are the two highest board ranks, and they may be equal. For
            // example, board K-K-9 gives 13 and 13.
            for (int ctr = 2; ctr < Cards.Count; ctr++)
            {
                if (Cards[ctr].GetCardValue(true) > Kicker1)
                {
                    Kicker2 = Kicker1;
                    Kicker1 = Cards[ctr].GetCardValue(true);
                }
                else
                {
                    if (Cards[ctr].GetCardValue(true) > Kicker2)
                    {
                        Kicker2 = Cards[ctr].GetCardValue(true);
                    }
                }
            }
            if ((Cards[0].GetCardValue(true) == Cards[1].GetCardValue(true)) && Cards[0].GetCardValue(true) == ThreeKindValue)
            {	//Make 3 of a kind in the hole
                if (Cards[0].GetCardValue(true) == Kicker1)
                    return 60;
                else if (Cards[0].GetCardValue(true) == Kicker2)
                    return 61;
                else
                    return 62;
            }
            else if (Cards[0].GetCardValue(true) == ThreeKindValue || Cards[1].GetCardValue(true) == ThreeKindValue)
            {	//Make only one of the three kind cards below secondKicker - a real flop of 3 of a kind, so flopped nuts = 65% chance of having best hand on the river
                // otherKicker is the hole card that is not in the trips. Example: hole K-4 with
                // board K-K-9 matches Kicker1, and 4 fails the test, so the result is 64.
                int otherKicker = 0;
                Card otherCard;
                if (Cards[0].GetCardValue(true) == ThreeKindValue)
                {
                    otherCard = Cards[0];
                    otherKicker = Cards[1].GetCardValue(true);
                }
                else
                {
                    otherCard = Cards[1];
                    otherKicker = Cards[0].GetCardValue(true);
                }

                if (otherCard.GetCardValue(true) == Kicker1)
                {	//So other kicker is biggest card on the board - other Kicker is the best card we are holding; so if it is > Ten then better than the baord, else - worse than a Ten!
                    // The test passes only for a rank of 12 or more.
                    if (otherKicker > 11)//11 = Jack cause the value is 11, 12, 13, 14(Ace)
                        return 63;//We did make the three of a kind.
                    else
                        return 64;//We didn't make it cause we need 2 cards WORSE than we have in the hole to make it now then didn't, but our initial 3 of a kind is worse than any other 3 of a kind without our cards.  This is still a decent hand. (flopped nuts)
                }
                else if (otherCard.GetCardValue(true) == Kicker2)
                {	//So other kicker is second biggest card on the board - other Kicker is the second best card we are holding; so if it is > Ten then better than the baord, else - worse than a Ten!
                    if (otherKicker > 11)//11 = Jack cause the value is 11, 12, 13, 14(Ace)
                        return 65;//We did make the three of a kind.
                    else
                        return 66;//We didn't make it cause we need 2 cards WORSE than we have in the hole to make it now then didn't, but our initial 3 of a kind is worse than any other 3 of a kind without our cards.  This is still a decent hand.
                }
                else //Then we are holding the two lowest cards - we are worst off.
                {    //we need to know if our other Kicker is bigger than a T or not.
                    if (otherKicker > 11)//11 = Jack cause the value is 11, 12, 13, 14(Ace)
                        return 67;//We did make the three of a kind.
                    else
                        return 68;//trips on board
                }
            }
            else
            {	//Only trips on board
                return 69;
            }
        }
        /// <summary>
        /// Grades two pair against the highest board rank and the highest distinct rank after it.
        /// 40 to 42 mean both hole cards pair the board, 43 to 45 mean one does, 46 to 48 mean a
        /// hole pair is one of the pairs, and 49 means the board holds both pairs.
        /// </summary>
        private static int CheckForTwoPair(int[] Nums, List<Card> Cards, int TwoKindValue1, int TwoKindValue2)
        {
            int Kicker1 = 0; int Kicker2 = 0;
            for (int ctr = 2; ctr < Cards.Count; ctr++)
            {
                if (Cards[ctr].GetCardValue(true) > Kicker1)
                {
                    Kicker2 = Kicker1;
                    Kicker1 = Cards[ctr].GetCardValue(true);
                }
                else
                {
                    // Unlike the trips grading, Kicker2 skips a repeat of Kicker1. This way, board
                    // pairs do not hide the second rank.
                    if (Cards[ctr].GetCardValue(true) > Kicker2 && Cards[ctr].GetCardValue(true) != Kicker1)
                    {
                        Kicker2 = Cards[ctr].GetCardValue(true);
                    }
                }
            }


            // A hole pair above every board rank gives 46. A hole pair equal to the higher pair
            // gives 48. Otherwise the result is 47.
            if (Cards[0].GetCardValue(true) == Cards[1].GetCardValue(true) && (Cards[0].GetCardValue(true) == TwoKindValue1 || Cards[0].GetCardValue(true) == TwoKindValue2))
            {//make trips in the hole
                if (Cards[0].GetCardValue(true) > Kicker1)
                    return 46;
                else if (Cards[0].GetCardValue(true) == TwoKindValue1)
                    return 48;
                else
                    return 47;
            }
            else if (Cards[0].GetCardValue(true) != TwoKindValue1 && Cards[0].GetCardValue(true) != TwoKindValue2 && Cards[1].GetCardValue(true) != TwoKindValue1 && Cards[1].GetCardValue(true) != TwoKindValue2)
            {//No pairs in the hole
                return 49;
            }
            else if ((Cards[0].GetCardValue(true) == TwoKindValue1 && Cards[1].GetCardValue(true) == TwoKindValue2) || (Cards[1].GetCardValue(true) == TwoKindValue1 && Cards[0].GetCardValue(true) == TwoKindValue2))
            {//Make both pairs in the hole
                // Example: hole A-9 with board A-9-4 matches both Kicker1 and Kicker2, so the
                // result is 40.
                bool Kicker1Bool = Cards[0].GetCardValue(true) == Kicker1 || Cards[1].GetCardValue(true) == Kicker1;
                if ((Cards[0].GetCardValue(true) == Kicker2 || Cards[1].GetCardValue(true) == Kicker2) && Kicker1Bool)
                    return 40;
                else if (Kicker1Bool)
                    return 41;
                else
                    return 42;
            }
            else
            {//Make only one pair in de hoel
                if (Cards[0].GetCardValue(true) == Kicker1 || Cards[1].GetCardValue(true) == Kicker1)
                    return 43;
                else if (Cards[0].GetCardValue(true) == Kicker2 || Cards[1].GetCardValue(true) == Kicker2)
                    return 44;
                else
                    return 45;
            }
        }
        /// <summary>
        /// Grades one pair three ways. A hole pair is graded by how many board cards are above it
        /// (20 to 22). One hole card pairing the board is graded by the board cards above the pair
        /// and by the other hole card (23 to 29). A pair on the board is graded by hole cards above
        /// every board rank (30 to 32).
        /// </summary>
        private static int CheckForPair(int[] Nums, List<Card> Cards, int TwoKindValue)
        {
            if (Cards[0].GetCardValue(true) == Cards[1].GetCardValue(true))
            {
                int cBiggerCards = 0;
                for (int I = 2; I < Cards.Count; I++)
                {
                    if (Cards[I].GetCardValue(true) > Cards[0].GetCardValue(true))
                        cBiggerCards++;
                }
                if (cBiggerCards == 0)
                    return 20;
                else if (cBiggerCards == 1)
                    return 21;
                else
                    return 22;
            }
            else if (Cards[0].GetCardValue(true) == TwoKindValue || Cards[1].GetCardValue(true) == TwoKindValue)
            {
                // topKicker is the best possible kicker: a king when the pair is aces, and an ace
                // otherwise.
                int topKicker;
                if (TwoKindValue == 14)
                    topKicker = 13;
                else
                    topKicker = 14;

                Card otherCard;
                if (Cards[0].GetCardValue(true) == TwoKindValue)
                    otherCard = Cards[1];
                else
                    otherCard = Cards[0];


                bool topKickerBool = otherCard.GetCardValue(true) >= topKicker;
                // The second flag lets a kicker within two ranks of topKicker through. For
                // example, with hole A-Q and board A-7-3, 12 + 2 reaches 13, so the result is 24.
                bool topKickerBool2 = otherCard.GetCardValue(true) + 2 >= topKicker;

                int cBiggerCards = 0;
                for (int I = 2; I < Cards.Count; I++)
                {
                    if (Cards[I].GetCardValue(true) > TwoKindValue)
                        cBiggerCards++;
                }
                if (cBiggerCards == 0)
                {
                    if (topKickerBool)
                        return 23;
                    else if (topKickerBool2)
                        return 24;
                    else
                        return 25;
                }
                else if (cBiggerCards == 1)
                {
                    if (topKickerBool)
                        return 26;
                    else
                        return 27;
                }
                else
                {
                    if (topKickerBool)
                        return 28;
                    else
                        return 29;
                }
            }
            else
            {
                int biggerCards = 0; int highestCard = 0;

                for (int I = 2; I < Cards.Count; I++)
                {
                    if (Cards[I].GetCardValue(true) > highestCard)
                        highestCard = Cards[I].GetCardValue(true);
                }

                List<int> singles = new List<int>();
                for (int I = 14; I > 0; I--)
                {
                    if (Nums[I - 1] == 1)
                        singles.Add(I);
                }


                // A hole card counts only if it is above both the board pair and the highest board
                // rank.
                if (Cards[0].GetCardValue(true) > TwoKindValue && Cards[0].GetCardValue(true) > highestCard)
                    biggerCards++;
                if (Cards[1].GetCardValue(true) > TwoKindValue && Cards[1].GetCardValue(true) > highestCard)
                    biggerCards++;

                if (biggerCards == 2)
                    return 30;
                else if (biggerCards == 1)
                    return 31;
                else
                    return 32;
            }
        }
        /// <summary>
        /// Walks ranks from ace down, using only ranks that appear exactly once. The result is 10
        /// when the two highest such ranks are both hole cards, 11 when only the highest is, and 0
        /// otherwise or when fewer than five such ranks are found.
        /// </summary>
        private static int CheckForHighCard(int[] Nums, List<Card> Cards)
        {
            int counter = 0; int cEqual = 0;
            for (int ctr = 14; ctr > 0; ctr--)
            {
                if (Nums[ctr - 1] == 1)
                {
                    counter++;
                    if (counter == 1)
                    {
                        if (Cards[0].GetCardValue(true) == ctr || Cards[1].GetCardValue(true) == ctr)
                            cEqual++;
                    }
                    // The second-ranked card counts only when the top one already matched a hole
                    // card. So a hole card in second place alone gives 0. For example, hole A-K
                    // with board 9-6-2 gives 10.
                    if (counter == 2 && cEqual == 1)
                    {
                        if (Cards[0].GetCardValue(true) == ctr || Cards[1].GetCardValue(true) == ctr)
                            cEqual++;
                    }
                    if (counter == 5)
                    {
                        if (cEqual == 2)
                            return 10;
                        else if (cEqual == 1)
                            return 11;
                        else
                            return 0;
                    }
                }
            }
            return 0;
        }
    }
}
