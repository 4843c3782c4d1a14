using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace IxreTro
{
    /// <summary>
    /// What the OnGame and Entraction importers share beyond the street tally: posts, actions, shown
    /// hands and wins read from "name verb amount" lines, and the end of the hand.
    /// </summary>
    public abstract class TextHandImporter : StreetTallyImporter
    {
        private static readonly Regex PostRegex = new Regex(@"^(.+?) posts (small blind|big blind|dead blind|ante)\D*([\d.,]+)");
        private static readonly Regex ActionRegex = new Regex(@"^(.+?) (folds|checks|calls|bets|raises)(?: \D*([\d.,]+))?(?:\D*? to \D*([\d.,]+))?");
        private static readonly Regex ShowRegex = new Regex(@"^(.+?) shows \[");
        protected static readonly Regex SeatRegex = new Regex(@"^Seat (\d+): (.+) \(\D*([\d.,]+)\D*\)$");
        private static readonly Regex WinRegex = new Regex(@"^(.+?)(?: did not show and)? (?:wins|won|collected) \D*([\d.,]+)");

        protected Dictionary<string, decimal> wins = new Dictionary<string, decimal>();
        protected string hero;
        protected int heroPlace;
        protected decimal heroPrize, scale = 1;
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
                    Put(Name, "PostedAnte", Amount);
                    HD.Ante = Math.Max(HD.Ante, Amount);
                }
                else if (Kind == "big blind" || (Kind == "small blind" && Amount == HD.BigBlindAmount))
                {
                    Put(Name, bbPosted ? "PostedBlind" : "PostedBB", Amount);
                    bbPosted = true;
                }
                else if (Kind == "small blind" && !sbPosted)
                {
                    Put(Name, "PostedSB", Amount);
                    sbPosted = true;
                }
                else
                {
                    // Dead money counts toward the hand only.
                    Add(Name, "PostedDead", Amount, null);
                    playerPutInThisHand[Name] += Amount;
                }
                return true;
            }
            m = ActionRegex.Match(Line);
            if (m.Success && playerPutInThisHand.ContainsKey(m.Groups[1].Value))
            {
                string Name = m.Groups[1].Value, Verb = m.Groups[2].Value;
                if (Verb == "folds")
                    Add(Name, "Folds", 0, null);
                else if (Verb == "checks")
                    Add(Name, "Checks", 0, null);
                else
                    Put(Name, Verb == "calls" ? "Calls" : Verb == "bets" ? "Bets" : "Raises",
                        m.Groups[4].Success ? Num(m.Groups[4].Value) - playerPutInThisStreet[Name] : Num(m.Groups[3].Value));
                return true;
            }
            m = ShowRegex.Match(Line);
            if (m.Success && playerPutInThisHand.ContainsKey(m.Groups[1].Value))
            {
                Add(m.Groups[1].Value, "Shows", 0, Cards(Line).Replace(",", ""));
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
            DetailLine Refund = details.LastOrDefault(Line => Line.Action == "Returned");
            decimal Over = wins.Values.Sum() - playerPutInThisHand.Values.Sum();
            if (Over > 0 && Refund.PlayerName != null && wins.ContainsKey(Refund.PlayerName))
                wins[Refund.PlayerName] -= Math.Min(Over, Refund.Amount);
            foreach (KeyValuePair<string, decimal> Win in wins)
            {
                Add(Win.Key, "Wins", Win.Value, null);
                playerWinnings[Win.Key] = Win.Value;
            }
            int MaxSeat = playersAtSeats.Keys.DefaultIfEmpty().Max();
            HD.MaxTableSeats = MaxSeat <= 2 ? 2 : MaxSeat <= 6 ? 6 : 10;
            if (HD.IsTourney)
            {
                foreach (KeyValuePair<string, int> Place in CommonFunctions.GetCalculatedFinishes(playerStackSizes, playerPutInThisHand, playerWinnings))
                {
                    Add(Place.Key, "TourneyFinished", Place.Key == hero && heroPlace > 0 ? heroPlace : Place.Value, null);
                    if (Place.Key == hero && heroPrize > 0)
                        Add(hero, "TourneyWinnings", heroPrize, null);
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
