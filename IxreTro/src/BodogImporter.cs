using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace IxreTro
{
    /// <summary>
    /// Reads Bodog hand histories: players go by their position ("Dealer", "Big Blind [ME]"),
    /// every line after the header and seats is "name : action", "Raises $x to $y" adds x, and
    /// the text shows uncalled returns and each pot won.
    /// </summary>
    public class BodogImporter : BaseImporter
    {
        public static string HandSplitText
        {
            get { return "Bodog History for Hand #"; }
        }

        public static string GetGameNumber(string Hand, string Filename)
        {
            return CommonFunctions.GetBetween(Hand, "Bodog History for Hand #", " ", false);
        }

        public static string ProcessHand(string Hand, string Filename)
        {
            return new BodogImporter(Hand).ToString();
        }

        private Dictionary<string, string> dealtCards = new Dictionary<string, string>();
        /// <summary>
        /// Starts true so a plain all-in before the flop is read as a call, with the blinds
        /// standing as the opening bet. Each flop, turn and river line sets it to false.
        /// </summary>
        private bool betMade = true;

        public BodogImporter(string Hand)
            : base(Hand)
        {
        }

        /// <summary>
        /// The hero's marker is dropped and doubled spaces closed, so "Big Blind  [ME]" in an
        /// action line names the same player as "Big Blind [ME]" in the seat line.
        /// </summary>
        private static string Name(string Text)
        {
            return Text.Replace("[ME]", "").Replace("  ", " ").Trim();
        }

        private static decimal Amount(string Text)
        {
            // Takes the first number and drops its commas. For example, "Raises $1,200 to $1,500"
            // gives 1200 and " ($1,000 in chips)" gives 1000. Text with no digits makes
            // decimal.Parse throw.
            return decimal.Parse(Regex.Match(Text, @"[\d,]*\.?\d+").Value.Replace(",", ""), CultureInfo.InvariantCulture);
        }

        private static string Cards(string Line)
        {
            // Only the last bracket group is read, so "[Ah Kd] [10s]" gives "Ts".
            return CommonFunctions.GetBetween(Line, "[", "]", true).Replace(" ", "").Replace("10", "T");
        }

        protected override string Import()
        {
            // Removing '\r' lets the '\n' splits below work on CRLF text.
            Hand = Hand.Replace("\r", "");
            if (!Hand.Contains("*** SUMMARY ***"))
                return "SKIP_HAND";

            string Header = Hand.Substring(Hand.IndexOf(HandSplitText));
            // Appending "\n" lets a header with no line break read to its end.
            Header = Header.Substring(0, (Header + "\n").IndexOf("\n")).Trim();
            HD.SiteName = "Bodog";
            HD.GameNumber = GetGameNumber(Header, null);
            HD.TableName = CommonFunctions.GetBetween(Header, "TBL#", " ", false);
            HD.IsRealMoney = true;
            // The header must end with the date, as in "2010-05-03 20:07:47". Otherwise Substring
            // or ParseExact throws.
            HD.HandDate = DateTime.ParseExact(Header.Substring(Header.Length - 19), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // HiLo is tested before plain OMAHA, since both headers contain "OMAHA".
            if (Header.Contains("HOLDEM"))
                HD.ThePokerGame = PokerGame.TexasHoldem;
            else if (Header.Contains("OMAHA HiLo") || Header.Contains("OMAHA HI/LO"))
                HD.ThePokerGame = PokerGame.OmahaHiLo;
            else if (Header.Contains("OMAHA"))
                HD.ThePokerGame = PokerGame.Omaha;
            else
                return "INVALID_GAME";
            // A header with neither No Limit nor Pot Limit counts as limit.
            HD.ThePokerGameType = Header.Contains("No Limit") ? PokerGameType.NLHoldem : Header.Contains("Pot Limit") ? PokerGameType.PLHoldem : PokerGameType.LIMHoldem;
            if (Header.Contains("Tournament #"))
            {
                // "... HOLDEM Tournament #12345 No Limit - Level 3 (50/100) - 2010-05-03 20:07:47"
                HD.IsTourney = true;
                HD.TourneyNumber = CommonFunctions.GetBetween(Header, "Tournament #", " ", false);
                string[] Blinds = CommonFunctions.GetBetween(Header, "(", ")", false).Split('/');
                HD.SmallBlindAmount = Amount(Blinds[0]);
                HD.BigBlindAmount = Amount(Blinds[1]);
            }

            // Only text before the summary is read, so "Hand result" lines count only when they
            // come before it.
            foreach (string Text in Hand.Substring(0, Hand.IndexOf("*** SUMMARY ***")).Split('\n'))
            {
                // An action line splits at its first " : ", so the action text may contain another
                // one.
                string Line = Text.Trim();
                if (Line.StartsWith("Seat ") && Line.EndsWith(" in chips)"))
                {
                    PlayerSeat Seat = new PlayerSeat();
                    Seat.SeatNumber = int.Parse(CommonFunctions.GetBetween(Line, "Seat ", ":", false));
                    // LastIndexOf lets a name itself contain " (".
                    Seat.PlayerName = Name(Line.Substring(Line.IndexOf(": ") + 2, Line.LastIndexOf(" (") - Line.IndexOf(": ") - 2));
                    Seat.StackSize = Amount(Line.Substring(Line.LastIndexOf(" (")));
                    playersAtSeats[Seat.SeatNumber] = Seat;
                    // Every seated player is entered with 0, so for this site Convert's MaxSeats
                    // fallback counts seated players.
                    playerPutInThisHand[Seat.PlayerName] = 0;
                }
                else if (Line.StartsWith("*** FLOP ***") || Line.StartsWith("*** TURN ***") || Line.StartsWith("*** RIVER ***"))
                {
                    betMade = false;
                    Add(null, Line.StartsWith("*** FLOP") ? "DealingFlop" : Line.StartsWith("*** TURN") ? "DealingTurn" : "DealingRiver", 0, Cards(Line));
                }
                else if (Line.Contains(" : "))
                    ReadAction(Name(Line.Substring(0, Line.IndexOf(" : "))), Line.Substring(Line.IndexOf(" : ") + 3).Trim(), Line.Contains("[ME]"));
            }

            HD.TableName = CommonFunctions.FixTableName(HD.TableName);
            return null;
        }

        private void ReadAction(string Player, string Action, bool IsHero)
        {
            if (Action.StartsWith("Set dealer"))
                HD.ButtonSeat = int.Parse(CommonFunctions.GetBetween(Action, "[", "]", false));
            else if (Action.StartsWith("Small Blind "))
            {
                Add(Player, "PostedSB", Amount(Action), null);
                // In cash games the last small blind post sets SmallBlindAmount. Tourneys keep the
                // value from the header.
                if (!HD.IsTourney)
                    HD.SmallBlindAmount = Amount(Action);
            }
            else if (Action.StartsWith("Big blind ") || Action.StartsWith("Big Blind "))
            {
                Add(Player, "PostedBB", Amount(Action), null);
                if (!HD.IsTourney)
                    HD.BigBlindAmount = Amount(Action);
            }
            else if (Action.StartsWith("Ante chip "))
            {
                Add(Player, "PostedAnte", Amount(Action), null);
                // HD.Ante keeps the largest ante posted in the hand.
                if (Amount(Action) > HD.Ante)
                    HD.Ante = Amount(Action);
            }
            else if (Action.StartsWith("Posts dead chip "))
                Add(Player, "PostedDead", Amount(Action), null);
            else if (Action.StartsWith("Posts chip "))
                Add(Player, "PostedBlind", Amount(Action), null);
            else if (Action.StartsWith("Card dealt to a spot "))
            {
                dealtCards[Player] = Cards(Action);
                if (IsHero)
                    Add(Player, "HeroCards", 0, Cards(Action));
            }
            else if (Action.StartsWith("Fold"))
                Add(Player, "Folds", 0, null);
            else if (Action.StartsWith("Check"))
                Add(Player, "Checks", 0, null);
            else if (Action.StartsWith("Call"))
                Add(Player, "Calls", Amount(Action), null);
            else if (Action.StartsWith("Bet"))
            {
                Add(Player, "Bets", Amount(Action), null);
                betMade = true;
            }
            else if (Action.StartsWith("Raises ") || Action.StartsWith("All-in(raise) "))
                Add(Player, "Raises", Amount(Action), null);
            else if (Action.StartsWith("All-in "))
            {
                // A plain all-in bets an unopened street and calls otherwise.
                Add(Player, betMade ? "Calls" : "Bets", Amount(Action), null);
                betMade = true;
            }
            else if (Action.StartsWith("Return uncalled portion of bet "))
                Add(Player, "Returned", Amount(Action), null);
            else if (Action.StartsWith("Showdown") && dealtCards.ContainsKey(Player))
                Add(Player, "Shows", 0, dealtCards[Player]);
            else if (Action.StartsWith("Hand result"))
                Add(Player, "Wins", Amount(Action), null);
        }
    }
}
