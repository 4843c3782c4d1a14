using System;
using System.Collections.Generic;

namespace IxreTro
{
    /// <summary>
    /// What the Absolute, Crypto, Dracula and Boss importers share: seats, detail lines, and the tally of
    /// what each player put in this street and this hand, from which uncalled bets are given back.
    /// </summary>
    public abstract class StreetTallyImporter : BaseImporter
    {
        protected StreetTallyImporter(string Hand)
            : base(Hand)
        {
        }

        protected void AddSeat(int SeatNumber, string Player, decimal Stack)
        {
            PlayerSeat Seat = new PlayerSeat();
            Seat.SeatNumber = SeatNumber;
            Seat.PlayerName = Player;
            Seat.StackSize = Stack;
            playersAtSeats[SeatNumber] = Seat;
            playerStackSizes[Player] = Stack;
            playerPutInThisStreet[Player] = 0;
            playerPutInThisHand[Player] = 0;
        }

        /// <summary>
        /// Returns the seated player whose name, followed by Separator, begins Line; the longest such
        /// name wins, so names holding spaces or dashes are found.
        /// </summary>
        protected string Who(string Line, string Separator)
        {
            string Found = null;
            foreach (string Player in playerStackSizes.Keys)
                if (Line.StartsWith(Player + Separator) && (Found == null || Player.Length > Found.Length))
                    Found = Player;
            return Found;
        }

        /// <summary>
        /// Adds a line for money put in; it counts toward the hand, and toward the street unless it
        /// is an ante.
        /// </summary>
        protected void Put(string Player, string Action, decimal Amount)
        {
            Add(Player, Action, Amount, null);
            if (Action != "PostedAnte")
                playerPutInThisStreet[Player] += Amount;
            playerPutInThisHand[Player] += Amount;
        }

        /// <summary>
        /// An all-in that adds Added is a call when it reaches no further than the street's top bet,
        /// else a bet on an unopened street or a raise.
        /// </summary>
        protected void AllIn(string Player, decimal Added)
        {
            decimal Max = 0;
            foreach (decimal In in playerPutInThisStreet.Values)
                if (In > Max) Max = In;
            Put(Player, playerPutInThisStreet[Player] + Added <= Max ? "Calls" : Max == 0 ? "Bets" : "Raises", Added);
        }

        /// <summary>
        /// Gives the top bettor of the street back what nobody matched: a $4 bet that all fold to
        /// returns $4, a $10 bet called all-in for $6 returns $4.
        /// </summary>
        protected void ReturnUncalled()
        {
            string Top = null;
            decimal Max = 0, Next = 0;
            foreach (KeyValuePair<string, decimal> In in playerPutInThisStreet)
            {
                if (In.Value > Max)
                {
                    Next = Max;
                    Max = In.Value;
                    Top = In.Key;
                }
                else if (In.Value > Next)
                    Next = In.Value;
            }
            if (Max > Next)
            {
                Add(Top, "Returned", Max - Next, null);
                playerPutInThisStreet[Top] = Next;
                playerPutInThisHand[Top] -= Max - Next;
            }
        }

        protected void NewStreet(string Action, string Cards)
        {
            ReturnUncalled();
            foreach (string Player in new List<string>(playerPutInThisStreet.Keys))
                playerPutInThisStreet[Player] = 0;
            Add(null, Action, 0, Cards);
        }

        /// <summary>
        /// The cards in the first brackets of Text: "[Ah 10d]" gives "AhTd".
        /// </summary>
        protected static string Cards(string Text)
        {
            Text = CommonFunctions.GetBetween(Text, "[", "]", false);
            return Text.Replace(" ", "").Replace("10", "T");
        }

        /// <summary>
        /// "$1,500.50", "(€2)" and "20" read as amounts; an empty text is 0.
        /// </summary>
        protected static decimal Amount(string Text)
        {
            return CommonFunctions.ParseCurrency(Text.Trim(' ', '(', ')'), true);
        }
    }
}
