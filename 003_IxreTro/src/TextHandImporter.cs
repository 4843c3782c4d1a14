using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace IxreTro
{
    /// <summary>
    /// Steps shared by the importers that read a hand line by line (OnGame, Entraction): seats,
    /// posts and actions with the money put in per street and hand, uncalled bets handed back,
    /// wins and tourney finishes.
    /// </summary>
    public abstract class TextHandImporter : BaseImporter
    {
        private static readonly Regex PostRegex = new Regex(@"^(.+?) posts (small blind|big blind|dead blind|ante)\D*([\d.,]+)");
        private static readonly Regex ActionRegex = new Regex(@"^(.+?) (folds|checks|calls|bets|raises)(?: \D*([\d.,]+))?(?:\D*? to \D*([\d.,]+))?");
        private static readonly Regex ShowRegex = new Regex(@"^(.+?) shows \[(.+?)\]");
        protected static readonly Regex SeatRegex = new Regex(@"^Seat (\d+): (.+) \(\D*([\d.,]+)\D*\)$");
        private static readonly Regex WinRegex = new Regex(@"^(.+?)(?: did not show and)? (?:wins|won|collected) \D*([\d.,]+)");

        protected Dictionary<string, decimal> wins = new Dictionary<string, decimal>();
        protected string hero;
        protected int maxSeat, heroPlace;
        protected decimal heroPrize, scale = 1;
        private string refunded;
        private decimal refund;
        private bool sbPosted, bbPosted;

        protected TextHandImporter(string Hand)
            : base(Hand)
        {
        }

        /// <summary>
        /// Reads a money amount, dropping a trailing full stop; scale turns shown amounts into chips.
        /// </summary>
        protected decimal Num(string Text)
        {
            return decimal.Parse(Text.Trim().TrimEnd('.', ','), CultureInfo.InvariantCulture) * scale;
        }

        /// <summary>
        /// Sets game and limit; fixed-limit stakes are the small and big bet, so the blinds are half of each.
        /// </summary>
        protected void SetGame(PokerGame Game, PokerGameType GameType, decimal Low, decimal High)
        {
            HD.ThePokerGame = Game;
            HD.ThePokerGameType = GameType;
            HD.SmallBlindAmount = GameType == PokerGameType.LIMHoldem ? Low / 2 : Low;
            HD.BigBlindAmount = GameType == PokerGameType.LIMHoldem ? High / 2 : High;
        }

        protected void AddSeat(int SeatNumber, string Name, decimal Stack)
        {
            PlayerSeat Seat = new PlayerSeat();
            Seat.SeatNumber = SeatNumber;
            Seat.PlayerName = Name;
            Seat.StackSize = Stack;
            playersAtSeats[SeatNumber] = Seat;
            playerStackSizes[Name] = Stack;
            playerPutInThisStreet[Name] = 0;
            playerPutInThisHand[Name] = 0;
            maxSeat = Math.Max(maxSeat, SeatNumber);
        }

        protected void AddLine(string Name, string Action, decimal Amount, string Cards)
        {
            DetailLine Line = new DetailLine();
            Line.PlayerName = Name;
            Line.Action = Action;
            Line.Amount = Amount;
            Line.Cards = Cards;
            details.Add(Line);
        }

        /// <summary>
        /// Money going in: a live amount counts toward the street, dead money and antes only toward the hand.
        /// </summary>
        private void Put(string Name, string Action, decimal Amount, bool Live)
        {
            AddLine(Name, Action, Amount, null);
            if (Live) playerPutInThisStreet[Name] += Amount;
            playerPutInThisHand[Name] += Amount;
        }

        /// <summary>
        /// Hands back the uncalled part of the street, zeroes the street totals and records the new board.
        /// </summary>
        protected void Deal(string Action, string Cards)
        {
            ReturnUncalled();
            foreach (string Name in playerPutInThisStreet.Keys.ToList())
                playerPutInThisStreet[Name] = 0;
            AddLine(null, Action, 0, Cards.Replace(",", "").Replace(" ", ""));
        }

        /// <summary>
        /// What the top bettor of a street put in above the next highest (folded players count) is returned.
        /// </summary>
        private void ReturnUncalled()
        {
            string Top = null;
            decimal First = 0, Second = 0;
            foreach (KeyValuePair<string, decimal> Put in playerPutInThisStreet)
            {
                if (Put.Value > First) { Second = First; First = Put.Value; Top = Put.Key; }
                else if (Put.Value > Second) Second = Put.Value;
            }
            if (First <= Second) return;
            refunded = Top;
            refund = First - Second;
            AddLine(Top, "Returned", refund, null);
            playerPutInThisStreet[Top] -= refund;
            playerPutInThisHand[Top] -= refund;
        }

        /// <summary>
        /// Reads one post, action, shown hand or win of a seated player; false for any other line.
        /// A raise "to" an amount puts in that amount less what the player has in this street.
        /// </summary>
        protected bool ParseLine(string Line)
        {
            Match m = PostRegex.Match(Line);
            if (m.Success && playerPutInThisHand.ContainsKey(m.Groups[1].Value))
            {
                string Name = m.Groups[1].Value, Kind = m.Groups[2].Value;
                decimal Amount = Num(m.Groups[3].Value);
                if (Kind == "ante")
                {
                    Put(Name, "PostedAnte", Amount, false);
                    HD.Ante = Math.Max(HD.Ante, Amount);
                }
                else if (Kind == "big blind" || (Kind == "small blind" && Amount == HD.BigBlindAmount))
                {
                    Put(Name, bbPosted ? "PostedBlind" : "PostedBB", Amount, true);
                    bbPosted = true;
                }
                else if (Kind == "small blind" && !sbPosted)
                {
                    Put(Name, "PostedSB", Amount, true);
                    sbPosted = true;
                }
                else
                    Put(Name, "PostedDead", Amount, false);
                return true;
            }
            m = ActionRegex.Match(Line);
            if (m.Success && playerPutInThisHand.ContainsKey(m.Groups[1].Value))
            {
                string Name = m.Groups[1].Value, Verb = m.Groups[2].Value;
                if (Verb == "folds")
                    AddLine(Name, "Folds", 0, null);
                else if (Verb == "checks")
                    AddLine(Name, "Checks", 0, null);
                else
                    Put(Name, Verb == "calls" ? "Calls" : Verb == "bets" ? "Bets" : "Raises",
                        m.Groups[4].Success ? Num(m.Groups[4].Value) - playerPutInThisStreet[Name] : Num(m.Groups[3].Value), true);
                return true;
            }
            m = ShowRegex.Match(Line);
            if (m.Success && playerPutInThisHand.ContainsKey(m.Groups[1].Value))
            {
                AddLine(m.Groups[1].Value, "Shows", 0, m.Groups[2].Value.Replace(",", "").Replace(" ", ""));
                return true;
            }
            m = WinRegex.Match(Line);
            if (m.Success && playerPutInThisHand.ContainsKey(m.Groups[1].Value))
            {
                wins[m.Groups[1].Value] = (wins.ContainsKey(m.Groups[1].Value) ? wins[m.Groups[1].Value] : 0) + Num(m.Groups[2].Value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ends the hand: returns the last uncalled bet, writes the wins and, in a tourney, the finishes
        /// (the hero's stated place and prize where the text gives them).
        /// </summary>
        protected string Finish()
        {
            ReturnUncalled();
            // Rooms differ on whether a stated win includes the uncalled bet handed back; a win larger
            // than the pot has it taken off.
            decimal Over = wins.Values.Sum() - playerPutInThisHand.Values.Sum();
            if (Over > 0 && refunded != null && wins.ContainsKey(refunded))
                wins[refunded] -= Math.Min(Over, refund);
            foreach (KeyValuePair<string, decimal> Win in wins)
            {
                AddLine(Win.Key, "Wins", Win.Value, null);
                playerWinnings[Win.Key] = Win.Value;
            }
            HD.MaxTableSeats = maxSeat <= 2 ? 2 : maxSeat <= 6 ? 6 : 10;
            if (HD.IsTourney)
            {
                foreach (KeyValuePair<string, int> Place in CommonFunctions.GetCalculatedFinishes(playerStackSizes, playerPutInThisHand, playerWinnings))
                {
                    AddLine(Place.Key, "TourneyFinished", Place.Key == hero && heroPlace > 0 ? heroPlace : Place.Value, null);
                    if (Place.Key == hero && heroPrize > 0)
                        AddLine(hero, "TourneyWinnings", heroPrize, null);
                }
                if (HD.TourneyTables == 0)
                    HD.TourneyTables = Math.Max(1, (HD.TourneySize + 9) / 10);
                if (HD.TourneySpeed == 0)
                    HD.TourneySpeed = 2;
                if (HD.TourneyBuyin == 0)
                {
                    HD.TourneyBuyin = CommonFunctions.DefaultTourneyTotalBuyin - CommonFunctions.DefaultTourneyRake;
                    HD.TourneyEntryFee = CommonFunctions.DefaultTourneyRake;
                }
            }
            HD.TableName = CommonFunctions.FixTableName(HD.TableName);
            return null;
        }
    }
}
