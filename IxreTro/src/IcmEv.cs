/*
 * Estimates, for an all-in of up to four hands, each seat's expected prize value and how far the
 * dealt board moved it above or below that value. GetSngAllInEv parses the hands. GetOrderCounts
 * then enumerates board completions and counts how often each finishing order, ties included,
 * occurs, keyed by its row in groupList. GetEVOutcomes splits the contributed chips into side pots
 * and awards them for every order, and GetIcmEvs with the recursive getEquity turns the resulting
 * stacks into prize equity. The order frequencies weight those equities, and a tab-separated
 * report with per-order detail comes back through text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace IxreTro
{
    public static class IcmEv
    {
        private static readonly int[] factorial = new int[] { 1, 1, 2, 6, 24, 120, 720, 5040, 40320, 362880, 3628800 };
        /// <summary>
        /// Indexed by hand count, each row is a finishing order of pocket indices from best to
        /// worst, and a negative entry ties with the entry before it. Within a tie group the
        /// indices ascend, so index 0 never needs a sign. For three hands, {1,-2,0} reads as hands
        /// 1 and 2 splitting the best and hand 0 last. The sort in GetOrderCounts produces exactly
        /// this ascending form.
        /// </summary>
        private static readonly int[][][] groupList = new int[][][] {
      new int[][]   {new int[]{0}},
      new int[][]   {new int[]{0}},
      new int[][]
      {
      new int[] {0, 1},
      new int[] {1, 0},
      new int[] {0, -1},
      },
      new int[][]
      {
      new int[] {0, 1, 2},
      new int[] {0, 2, 1},
      new int[] {1, 0, 2},
      new int[] {1, 2, 0},
      new int[] {2, 0, 1},
      new int[] {2, 1, 0},
      new int[] {0, -1, 2},
      new int[] {0, -2, 1},
      new int[] {1, -2, 0},
      new int[] {0, 1, -2},
      new int[] {1, 0, -2},
      new int[] {2, 0, -1},
      new int[] {0, -1, -2},
      },
      new int[][]
      {
      new int[] {0, 1, 2, 3},
      new int[] {0, 1, 3, 2},
      new int[] {0, 2, 1, 3},
      new int[] {0, 2, 3, 1},
      new int[] {0, 3, 1, 2},
      new int[] {0, 3, 2, 1},
      new int[] {1, 0, 2, 3},
      new int[] {1, 0, 3, 2},
      new int[] {1, 2, 0, 3},
      new int[] {1, 2, 3, 0},
      new int[] {1, 3, 0, 2},
      new int[] {1, 3, 2, 0},
      new int[] {2, 0, 1, 3},
      new int[] {2, 0, 3, 1},
      new int[] {2, 1, 0, 3},
      new int[] {2, 1, 3, 0},
      new int[] {2, 3, 0, 1},
      new int[] {2, 3, 1, 0},
      new int[] {3, 0, 2, 1},
      new int[] {3, 0, 1, 2},
      new int[] {3, 2, 0, 1},
      new int[] {3, 2, 1, 0},
      new int[] {3, 1, 0, 2},
      new int[] {3, 1, 2, 0},
      new int[] {0, -1, 2, 3},
      new int[] {0, -1, 3, 2},
      new int[] {0, -2, 1, 3},
      new int[] {0, -2, 3, 1},
      new int[] {0, -3, 1, 2},
      new int[] {0, -3, 2, 1},
      new int[] {1, -2, 0, 3},
      new int[] {1, -2, 3, 0},
      new int[] {1, -3, 0, 2},
      new int[] {1, -3, 2, 0},
      new int[] {2, -3, 0, 1},
      new int[] {2, -3, 1, 0},
      new int[] {0, 1, -2, 3},
      new int[] {0, 1, -3, 2},
      new int[] {0, 2, -3, 1},
      new int[] {1, 0, -2, 3},
      new int[] {1, 0, -3, 2},
      new int[] {1, 2, -3, 0},
      new int[] {2, 0, -1, 3},
      new int[] {2, 0, -3, 1},
      new int[] {2, 1, -3, 0},
      new int[] {3, 0, -2, 1},
      new int[] {3, 0, -1, 2},
      new int[] {3, 1, -2, 0},
      new int[] {0, 1, 2, -3},
      new int[] {0, 2, 1, -3},
      new int[] {0, 3, 1, -2},
      new int[] {1, 0, 2, -3},
      new int[] {1, 2, 0, -3},
      new int[] {1, 3, 0, -2},
      new int[] {2, 0, 1, -3},
      new int[] {2, 1, 0, -3},
      new int[] {2, 3, 0, -1},
      new int[] {3, 0, 1, -2},
      new int[] {3, 2, 0, -1},
      new int[] {3, 1, 0, -2},
      new int[] {0, -1, -2, 3},
      new int[] {0, -1, -3, 2},
      new int[] {0, -2, -3, 1},
      new int[] {1, -2, -3, 0},
      new int[] {0, 1, -2, -3},
      new int[] {1, 0, -2, -3},
      new int[] {2, 0, -1, -3},
      new int[] {3, 0, -1, -2},
      new int[] {0, -1, -2, -3},
      },
    };
        private static readonly int[] numberOfOrders = new int[]{ 0, 1, 3, 13, 69 };

        /// <summary>
        /// Returns a seats-by-2 array, or null for more than four hands. Column 0 is expected prize
        /// value minus the value under the actual outcome, and column 1 is the expected chip stack.
        /// pockets and allInPlayers run in parallel, and allInPlayers maps each hand to its seat in
        /// stacks, names and contributed. GetEVOutcomes alters stacks and contributed.
        /// </summary>
        public static decimal[,] GetSngAllInEv(string[] pockets, string board, string actualBoard, int[] allInPlayers, decimal[] contributed, decimal[] stacks, decimal[] prizes, int winner, string[] names, ref string text, int gameType, bool fast)
        {
            text = "";
            StringBuilder result = new StringBuilder();
            int players = pockets.Length;
            if (players > 4)
                return null;

            ulong[] pocketMasks = new ulong[players];
            int cards = 0;
            ulong deadMask = 0;
            result.Append("SNG EV analysis\nBoard - " + board + "\nPrizes ");
            foreach (decimal prize in prizes)
                result.Append("$" + prize.ToString("0.00") + " ");
            result.Append("\n\n");
            for (int player = 0; player < players; player++)
            {
                cards = 0;
                pocketMasks[player] = HandEquity.ExtractInfoFromHand(pockets[player], ref cards);
                // gameType 0 needs two pocket cards and 1 or 2 need four; any other value skips
                // the check.
                switch (gameType)
                {
                    case 0:
                        if (cards != 2) {
                            throw new ArgumentException("There must be two pocket cards."); 
                        }
                        break;

                    case 1:
                    case 2:
                        if (cards != 4) { 
                            throw new ArgumentException("There must be four pocket cards."); 
                        }
                        break;
                }
                // Every pocket card goes into the dead mask, so board enumeration never deals a
                // card already held.
                deadMask |= pocketMasks[player];
            }

            ulong boardMask = 0, actualBoardMask = 0;
            cards = 0;
            boardMask = HandEquity.ExtractInfoFromHand(board, ref cards);
            // cards serves only as a by-ref counter here; the board card counts are not checked.
            actualBoardMask = HandEquity.ExtractInfoFromHand(actualBoard, ref cards);

            int[] orders;
            int total, winningIndex;
            // With fast set, heads-up with no board cards uses two-hand equity scaled to a million
            // instead of enumeration. The three slots follow groupList[2]: hand 0 ahead, hand 1
            // ahead, split, and the split gets no weight. Equity 0.6234567 gives 623456 and
            // 376544. The actual order is then the row index given by winner.
            if (pocketMasks.Length == 2 && boardMask == 0 && winner >= 0 && fast)
            {
                double equity = HandEquity.GetEquityVersusSingleHand(pockets[0], pockets[1]);
                orders = new[] { (int)(equity * 1000000), 1000000 - (int)(equity * 1000000), 0 };
                total = 1000000;
                winningIndex = winner;
            }
            else
                orders = GetOrderCounts(pocketMasks, boardMask, actualBoardMask, deadMask, out total, out winningIndex);
            decimal[] orderProbs = new decimal[orders.Length];
            for (int order = 0; order < orders.Length; order++)
                orderProbs[order] = (decimal)orders[order] / total;

            // equityMap[order, seat, 0] is prize equity and [order, seat, 1] the chip stack for
            // that order.
            decimal[,,] equityMap = GetEVOutcomes(allInPlayers, stacks, contributed, prizes, orderProbs, pockets, ref text);
            decimal[,] evResult = new decimal[stacks.Length, 2];
            for (int player = 0; player < stacks.Length; player++)
            {
                evResult[player, 0] = 0;
                evResult[player, 1] = 0;
            }
            result.Append("EV\tResult\tLuck\tHand\tPlayer\n");
            for (int player = 0; player < stacks.Length; player++)
            {
                for (int order = 0; order < orders.Length; order++)
                {
                    // Weighted by the order's share of all boards, this gives the expected prize
                    // value and the expected stack.
                    evResult[player, 0] += equityMap[order, player, 0] * orders[order] / total;
                    evResult[player, 1] += equityMap[order, player, 1] * orders[order] / total;
                }
                // The Result column is the value under the actual order. If actualBoard matched no
                // enumerated board, winningIndex is still -1 and this indexing throws.
                result.Append("$" + evResult[player, 0].ToString("0.00") + "\t$" + equityMap[winningIndex, player, 0].ToString("0.00") + "\t");
                // A negative difference means the seat got more than expected, printed plainly; a
                // positive one prints in parentheses. An EV of $30.00 against a result of $35.50
                // gives -5.50, shown as $5.50.
                evResult[player, 0] -= equityMap[winningIndex, player, 0];
                evResult[player, 1] = evResult[player, 1];
                if (evResult[player, 0] < 0)
                    result.Append("$" + (-evResult[player, 0]).ToString("0.00"));
                else
                    result.Append("($" + evResult[player, 0].ToString("0.00") + ")");
                result.Append("\t");
                // Lists every pocket mapped to this seat, and nothing for seats without a hand.
                for (int pp = 0; pp < pockets.Length; pp++)
                    if (allInPlayers[pp] == player)
                        result.Append(pockets[pp]);
                result.Append("\t" + names[player] + "\n");
            }

            // Puts the summary before the per-order detail that GetEVOutcomes already wrote into
            // text.
            text = result.ToString() + text;

            return evResult;
        }

        /// <summary>
        /// Returns, for each groupList row of this hand count, how many enumerated boards produce
        /// that order. boardCount receives the board total, and actualIndex receives the row of the
        /// board whose mask equals actualBoard, or -1 if none does. Boards come from
        /// HandEquity.Hands completing boardMask to five cards while avoiding deadMask.
        /// </summary>
        private static int[] GetOrderCounts(ulong[] pocketMasks, ulong boardMask, ulong actualBoard, ulong deadMask, out int boardCount, out int actualIndex)
        {
            int size = pocketMasks.Length;
            uint[] handVal = new uint[size];
            int[] handOrder = new int[size];
            int[] answers = new int[groupList[size].Length];
            decimal[] persentages = new decimal[groupList[size].Length];

            for (int ii = 0; ii < answers.Length; ii++)
                answers[ii] = 0;
            boardCount = 0;
            actualIndex = -1;
            int index;
            foreach (ulong newBoard in HandEquity.Hands(boardMask, deadMask, 5, 0))
            {
                for (int ii = 0; ii < size; ii++)
                {
                    // Each hand is valued over pocket plus board, and the sort below treats a
                    // larger value as the better hand.
                    handVal[ii] = HandEquity.Evaluate(pocketMasks[ii] | newBoard, 7);
                    handOrder[ii] = ii;
                }
                bool repeat;
                // Bubble sort into descending value. repeat turns false on any swap, so the loop
                // ends after a pass with no swap. Swapping only on strict less keeps tied hands in
                // ascending index order, as the table rows require.
                do
                {
                    repeat = true;
                    for (int ii = 0; ii < size - 1; ii++)
                    {
                        if (handVal[ii] < handVal[ii + 1])
                        {
                            // Swap value
                            uint tmp = handVal[ii];
                            handVal[ii] = handVal[ii + 1];
                            handVal[ii + 1] = tmp;
                            // Swap order
                            int tmp2 = handOrder[ii];
                            handOrder[ii] = handOrder[ii + 1];
                            handOrder[ii + 1] = tmp2;
                            repeat = false;
                        }
                    }
                } while (!repeat);
                // Values 5, 9, 9 for hands 0, 1, 2 sort to 9, 9, 5 with order 1, 2, 0. The tie
                // then makes this 1, -2, 0, which is row 8 of groupList[3].
                for (int ii = 0; ii < size - 1; ii++)
                    if (handVal[ii] == handVal[ii + 1])
                        handOrder[ii + 1] = -handOrder[ii + 1];
                index = GetOrderListIndex(handOrder);
                answers[index]++;
                if (newBoard == actualBoard)
                {
                    actualIndex = index;
                }
                boardCount++;
            }

            return answers;
        }

        /// <summary>
        /// Finds the row by linear search; an order that matches no row yields 0, the all-strict
        /// ascending row.
        /// </summary>
        private static int GetOrderListIndex(int[] order)
        {
            int size = order.Length;
            for (int ii = 0; ii < groupList[size].Length; ii++)
            {
                bool match = true;
                for (int jj = 0; jj < size; jj++)
                    if (groupList[size][ii][jj] != order[jj])
                    {
                        match = false;
                        break;
                    }
                if (match) return ii;
            }
            return 0;
        }

        private static int[] GetOrderFromIndex(int index, int size)
        {
            return groupList[size][index];
        }

        /// <summary>
        /// Converts chip stacks into prize equity. With no zero stacks, or enough survivors to take
        /// every prize, this is plain getEquity. Otherwise survivors share the top prizes by ICM,
        /// and zero-stack seats take the remaining paid places, ranked by orgStacks from largest
        /// down. orgStacks must then be non-null.
        /// </summary>
        public static decimal[] GetIcmEvs(decimal[] prizes, decimal[] stacks, decimal[] orgStacks)
        {
            decimal total = 0;
            int folded = 0;
            for (int ii = 0; ii < stacks.Length; ii++)
            {
                if (stacks[ii] == 0)
                    folded++;
                total += stacks[ii];
            }
            decimal[] equities = new decimal[stacks.Length];
            if (folded > 0 && stacks.Length - folded < prizes.Length)
            {
                List<decimal> s = new List<decimal>();
                foreach (decimal stack in stacks)
                    if (stack > 0)
                        s.Add(stack);
                // The survivor list has no zero stacks, so this call goes straight to getEquity.
                decimal[] p = GetIcmEvs(prizes, s.ToArray(), null);
                decimal[] results = new decimal[stacks.Length];
                int index = 0;
                // index counts zero stacks seen so far and shifts each survivor's result back to
                // its seat.
                for (int ii = 0; ii < stacks.Length; ii++)
                    if (stacks[ii] > 0)
                        results[ii] = p[ii - index];
                    else
                    {
                        results[ii] = 0;
                        index += 1;
                    }
                // With four seats, prizes 50, 30, 20, stacks 0, 0, x, y and orgStacks 3, 5: the
                // survivors split 50 and 30, and seat 1 takes 20. folded drops to 1, so three
                // places are held and the loop ends with seat 0 at 0.
                while (true)
                {
                    decimal best = 0;
                    int bestPlayer = -1;
                    for (int ii = 0; ii < orgStacks.Length; ii++)
                    {
                        if (stacks[ii] > 0)
                            continue;
                        if (orgStacks[ii] > best)
                        {
                            best = orgStacks[ii];
                            bestPlayer = ii;
                        }
                    }
                    // Marks the seat as placed so the next pass finds the next largest; this
                    // writes into the caller's array.
                    stacks[bestPlayer] = 1;
                    // Survivors hold stacks.Length - folded places, so this is the highest place
                    // still open.
                    results[bestPlayer] = prizes[stacks.Length - folded];
                    folded--;
                    if (folded <= 0 || stacks.Length - folded >= prizes.Length)
                        break;
                }
                return results;
            }
            else
            {
                equities = getEquity(prizes, stacks, total, 0);
            }
            return equities;
        }

        private static decimal getEquity(decimal[] payouts, decimal[] stacks, decimal total, int player, int depth)
        {
            decimal equity = stacks[player] / total * payouts[depth];
            if (depth + 1 < payouts.Length)
                for (int ii = 0; ii < stacks.Length; ii++)
                {
                    if (ii == player) continue;
                    if (stacks[ii] <= 0) continue;
                    decimal saveStack = stacks[ii];
                    stacks[ii] = 0;
                    equity += getEquity(payouts, stacks, total - saveStack, player, depth + 1) * saveStack / total;
                    stacks[ii] = saveStack;
                }
            return equity;
        }

        /// <summary>
        /// Returns all seats' equities for places from depth downward. A seat takes place depth
        /// with chance stack/total. Each seat with chips is then assumed to take it with chance
        /// s/total and is removed, and the lower places are recomputed on the rest. For payouts 70,
        /// 30 and stacks 60, 40, depth 0 gives 42 and 28. Removing the first seat adds 30*0.6=18 to
        /// the second, and removing the second adds 30*0.4=12 to the first, giving 54 and 46.
        /// </summary>
        private static decimal[] getEquity(decimal[] payouts, decimal[] stacks, decimal total, int depth)
        {
            int endDepth = payouts.Length;
            // Places stop at the smaller of the prize count and the seat count.
            if (stacks.Length < endDepth) endDepth = stacks.Length;
            decimal[] equities = new decimal[stacks.Length];
            for (int ii = 0; ii < stacks.Length; ii++)
                equities[ii] = stacks[ii] / total * payouts[depth];
            if (depth + 1 < endDepth)
                for (int ii = 0; ii < stacks.Length; ii++)
                {
                    if (stacks[ii] == 0) continue;
                    decimal s = stacks[ii];
                    // The stack is zeroed only for the recursive call and restored afterwards, so
                    // the caller's array ends unchanged.
                    stacks[ii] = 0;
                    if (total <= s) continue;
                    decimal[] deeper = getEquity(payouts, stacks, total - s, depth + 1);
                    stacks[ii] = s;
                    for (int jj = 0; jj < stacks.Length; jj++)
                        equities[jj] += deeper[jj] * s / total;
                }
            return equities;
        }

        /// <summary>
        /// Returns, for each groupList row of the all-in count and each seat, the prize equity at
        /// [..,0] and the chip stack at [..,1] after the pots are awarded. The first loop peels off
        /// side pots by repeatedly taking the smallest remaining all-in stack. j records the seat
        /// exhausted at each level and later excludes that seat from higher pots.
        /// </summary>
        private static decimal[,,] GetEVOutcomes(int[] allInPlayers, decimal[] stacks, decimal[] contributed, decimal[] prizes, decimal[] orderProbs, string[] pockets, ref string text)
        {
            int allInCount = allInPlayers.Length;
            decimal[,,] globalResult = new decimal[groupList[allInCount].Length, stacks.Length, 2];
            decimal[] pots = new decimal[allInCount];
            int[] j = new int[allInCount];
            for (int ii = 0; ii < allInCount; ii++)
            {
                j[ii] = -1;
            }
            // This copy is needed because stacks is reduced below. It serves as orgStacks to rank
            // zero-stack seats.
            decimal[] realstacks = new decimal[stacks.Length];
            for (int ii = 0; ii < stacks.Length; ii++)
                realstacks[ii] = stacks[ii];
            for (int ii = 0; ii < allInCount; ii++)
            {
                decimal pot = 0;
                decimal lowStack = decimal.MaxValue;
                int lowPlayer = -1;
                for (int jj = 0; jj < allInCount; jj++)
                {
                    bool used = false;
                    for (int kk = 0; kk < ii; kk++)
                        if (j[kk] == allInPlayers[jj])
                        {
                            used = true;
                            break;
                        }
                    if (used) continue;
                    if (stacks[allInPlayers[jj]] < lowStack)
                    {
                        lowPlayer = allInPlayers[jj];
                        lowStack = stacks[allInPlayers[jj]];
                    }
                }
                for (int jj = 0; jj < allInCount; jj++)
                    if (stacks[allInPlayers[jj]] > 0)
                        stacks[allInPlayers[jj]] -= lowStack;
                // Each contributor adds up to lowStack to this level's pot. With stacks and
                // contributions of 50 and 120, level 0 takes 50 from each for a pot of 100 and
                // leaves stacks of 0 and 70. Level 1 then builds a pot of 70.
                for (int jj = 0; jj < contributed.Length; jj++)
                {
                    if (contributed[jj] > lowStack)
                    {
                        pot += lowStack;
                        contributed[jj] -= lowStack;
                    }
                    else
                    {
                        pot += contributed[jj];
                        contributed[jj] = 0;
                    }
                }
                j[ii] = lowPlayer;
                pots[ii] = pot;
            }
            decimal[] scenario = new decimal[stacks.Length];
            // Every row is evaluated, including those with zero probability.
            for (int hand = 0; hand < groupList[allInCount].Length; hand++)
            {
                for (int ii = 0; ii < stacks.Length; ii++)
                    scenario[ii] = stacks[ii];
                int[] handOrder = groupList[allInCount][hand];
                for (int ii = 0; ii < allInCount; ii++)
                {
                    List<int> winners = new List<int>();
                    // Takes the best hand not yet excluded, plus any later entries marked negative
                    // as tied with it. In the example above, if the first seat's hand wins, it
                    // takes the pot of 100 and, excluded from level 1, leaves the 70 to the other
                    // seat.
                    for (int jj = 0; jj < handOrder.Length && (winners.Count==0 || handOrder[jj] < 0); jj++)
                    {
                        int player = allInPlayers[Math.Abs(handOrder[jj])];
                        bool used = false;
                        for (int kk = 0; kk < ii; kk++)
                            if (j[kk] == player)
                            {
                                used = true;
                                break;
                            }
                        if (!used)
                            winners.Add(player);
                    }
                    foreach(int player in winners)
                    {
                        // Split pots divide evenly in decimal, so 100 shared three ways gives each
                        // 33.33… with no rounding to chips.
                        scenario[player] += pots[ii] / winners.Count;
                    }
                }
                // The clone keeps scenario intact, because GetIcmEvs writes into the stacks it is
                // given.
                decimal[] equities = (decimal[])scenario.Clone();
                decimal[] newequities = GetIcmEvs(prizes, equities, realstacks);
                text+="\nhand order "+OutOrderString(handOrder, pockets);
                text += " probability " + orderProbs[hand].ToString("0.0000%")+"\n";
                for (int ii = 0; ii < stacks.Length; ii++)
                {
                    text += ii.ToString() + " stack " + scenario[ii].ToString() + ", icm ev $"+ newequities[ii].ToString("0.00")+"\n";
                }
                for (int ii = 0; ii < stacks.Length; ii++)
                {
                    globalResult[hand,ii,0] = newequities[ii];
                    globalResult[hand,ii,1] = scenario[ii];
                }
            }
            return globalResult;
        }

        /// <summary>
        /// Puts " &gt; " before strictly worse entries and " = " before tied ones, then trims the
        /// leading " &gt; ". {1,-2,0} becomes pocket 1 = pocket 2 &gt; pocket 0.
        /// </summary>
        private static string OutOrderString(int[] order, string[] pockets)
        {
            string result = "";
            foreach (int o in order)
            {
                if (o < 0) result += " = "; else result += " > ";
                result += pockets[Math.Abs(o)].ToString();
            }
            result = result.Trim(new char[] { '>', ' ' });
            return result;
        }

    }
}
