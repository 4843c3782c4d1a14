using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace IxreTro
{
    /// <summary>
    /// Reads Absolute text hands: a "Stage #" header, "Seat n - name ($x in chips)" seats, "name - Action"
    /// lines, "*** FLOP ***" style streets and a "*** RESULT ***" section with the winnings.
    /// </summary>
    public class AbsoluteImporter : BaseImporter
    {
        public static string SiteName
        {
            get { return "Absolute"; }
        }

        public static string HandSplitText
        {
            get { return "Stage #"; }
        }

        public static string GetGameNumber(string Hand, string Filename)
        {
            return CommonFunctions.GetBetween(Hand, "Stage #", ":", false);
        }

        public static string ProcessHand(string Hand, string Filename)
        {
            return new AbsoluteImporter(Hand).ToString();
        }

        public AbsoluteImporter(string Hand)
            : base(Hand)
        {
        }

        protected override string Import()
        {
            Hand = Hand.Replace("\r", "");
            // Without its result section the hand is cut off.
            if (!Hand.Contains("*** RESULT ***"))
                return "SKIP_HAND";

            HD.SiteName = SiteName;
            if (Hand.Contains("€")) HD.Currency = CurrencyType.Currency_Euro;
            bool InResult = false;

            foreach (string RawLine in Hand.Split('\n'))
            {
                string Line = RawLine.Trim();
                if (Line.StartsWith("Stage #"))
                {
                    HD.GameNumber = CommonFunctions.GetBetween(Line, "Stage #", ":", false);
                    // "Holdem  No Limit $0.50 - [Tournament 123 - ]2009-07-11 21:21:10 (ET)"
                    string[] Parts = Line.Substring(Line.IndexOf(':') + 1).Split(new string[] { " - " }, StringSplitOptions.None);
                    string Game = Parts[0].Trim();
                    if (Game.StartsWith("Holdem")) HD.ThePokerGame = PokerGame.TexasHoldem;
                    else if (Game.StartsWith("Omaha Hi/Lo") || Game.StartsWith("Omaha HiLo")) HD.ThePokerGame = PokerGame.OmahaHiLo;
                    else if (Game.StartsWith("Omaha")) HD.ThePokerGame = PokerGame.Omaha;
                    else return "INVALID_GAME";

                    if (Game.Contains("No Limit")) HD.ThePokerGameType = PokerGameType.NLHoldem;
                    else if (Game.Contains("Pot Limit")) HD.ThePokerGameType = PokerGameType.PLHoldem;
                    else HD.ThePokerGameType = PokerGameType.LIMHoldem;

                    // The stake is the big blind ("$0.50") or, in limit, the bets ("$0.25/$0.50"); the
                    // posts below set the blinds actually paid.
                    string[] Stakes = Game.Substring(Game.LastIndexOf(' ') + 1).Split('/');
                    HD.BigBlindAmount = Amount(Stakes[0]);
                    HD.SmallBlindAmount = HD.BigBlindAmount / 2;

                    for (int i = 1; i < Parts.Length - 1; i++)
                        if (Parts[i].StartsWith("Tourn"))
                        {
                            HD.IsTourney = true;
                            HD.TourneyNumber = Regex.Match(Parts[i], @"\d+").Value;
                            HD.TourneyBuyin = CommonFunctions.DefaultTourneyTotalBuyin - CommonFunctions.DefaultTourneyRake;
                            HD.TourneyEntryFee = CommonFunctions.DefaultTourneyRake;
                        }
                    string Date = Parts[Parts.Length - 1];
                    HD.HandDate = DateTime.Parse(Date.Contains("(") ? Date.Substring(0, Date.IndexOf('(')) : Date);
                }
                else if (Line.StartsWith("Table: "))
                {
                    HD.TableName = CommonFunctions.GetBetween(Line, "Table: ", " (", false);
                    HD.IsRealMoney = !Line.Contains("(Play Money)");
                    HD.ButtonSeat = int.Parse(CommonFunctions.GetBetween(Line, "Seat #", " ", false));
                }
                else if (Line.StartsWith("Seat ") && !InResult)
                {
                    // "Seat 1 - ANNA ($50 in chips)"
                    PlayerSeat Seat = new PlayerSeat();
                    Seat.SeatNumber = int.Parse(CommonFunctions.GetBetween(Line, "Seat ", " - ", false));
                    Seat.PlayerName = Line.Substring(Line.IndexOf(" - ") + 3, Line.LastIndexOf(" (") - Line.IndexOf(" - ") - 3);
                    Seat.StackSize = Amount(CommonFunctions.GetBetween(Line, "(", " in chips", true));
                    playersAtSeats[Seat.SeatNumber] = Seat;
                    playerStackSizes[Seat.PlayerName] = Seat.StackSize;
                    playerPutInThisStreet[Seat.PlayerName] = 0;
                    playerPutInThisHand[Seat.PlayerName] = 0;
                }
                else if (Line.StartsWith("Dealt to "))
                    Add(Who(Line.Substring(9), " ["), "HeroCards", 0, Cards(Line));
                else if (Line.StartsWith("*** FLOP ***"))
                    NewStreet("DealingFlop", Line);
                else if (Line.StartsWith("*** TURN ***"))
                    NewStreet("DealingTurn", Line);
                else if (Line.StartsWith("*** RIVER ***"))
                    NewStreet("DealingRiver", Line);
                else if (Line.StartsWith("*** RESULT ***"))
                {
                    ReturnUncalled();
                    InResult = true;
                }
                else if (InResult && Line.StartsWith("Total Pot"))
                    HD.RakeAmount = Amount(CommonFunctions.GetBetween(Line, "Rake (", ")", false));
                else if (InResult && Line.StartsWith("Seat ") && Line.Contains("won Total ("))
                {
                    // "Seat 1: ANNA (big blind) won Total ($7.15) HI:($7.15) [Ah Kd]"
                    Add(Who(Line.Substring(Line.IndexOf(": ") + 2), " "), "Wins", Amount(CommonFunctions.GetBetween(Line, "won Total (", ")", false)), null);
                }
                else if (!InResult && Who(Line, " - ") != null)
                {
                    string Player = Who(Line, " - ");
                    string Act = Line.Substring(Player.Length + 3);
                    string Value = Act.Substring(Act.LastIndexOf(' ') + 1);
                    if (Act.StartsWith("Posts small blind"))
                    {
                        Put(Player, "PostedSB", Amount(Value));
                        HD.SmallBlindAmount = Amount(Value);
                    }
                    else if (Act.StartsWith("Posts big blind"))
                    {
                        Put(Player, "PostedBB", Amount(Value));
                        HD.BigBlindAmount = Amount(Value);
                    }
                    else if (Act.StartsWith("Ante "))
                    {
                        Put(Player, "PostedAnte", Amount(Value));
                        if (Amount(Value) > HD.Ante) HD.Ante = Amount(Value);
                    }
                    else if (Act == "Folds")
                        Add(Player, "Folds", 0, null);
                    else if (Act == "Checks")
                        Add(Player, "Checks", 0, null);
                    else if (Act.StartsWith("Calls "))
                        Put(Player, "Calls", Amount(Value));
                    else if (Act.StartsWith("Bets "))
                        Put(Player, "Bets", Amount(Value));
                    else if (Act.StartsWith("Raises "))
                        Put(Player, "Raises", Amount(Value) - playerPutInThisStreet[Player]);
                    else if (Act.StartsWith("All-In"))
                    {
                        // "All-In $5" adds $5; "All-In(Raise) $4 to $5" brings the street total to $5.
                        decimal Added = Act.Contains(" to ") ? Amount(Value) - playerPutInThisStreet[Player] : Amount(Value);
                        decimal Max = 0;
                        foreach (decimal In in playerPutInThisStreet.Values)
                            if (In > Max) Max = In;
                        Put(Player, playerPutInThisStreet[Player] + Added <= Max ? "Calls" : Max == 0 ? "Bets" : "Raises", Added);
                    }
                    else if (Act.StartsWith("Shows "))
                        Add(Player, "Shows", 0, Cards(Act));
                }
            }

            HD.TableName = CommonFunctions.FixTableName(HD.TableName);
            return null;
        }

        /// <summary>
        /// Returns the seated player whose name, followed by Separator, begins Line; the longest such
        /// name wins, so names holding spaces or dashes are found.
        /// </summary>
        private string Who(string Line, string Separator)
        {
            string Found = null;
            foreach (string Player in playerStackSizes.Keys)
                if (Line.StartsWith(Player + Separator) && (Found == null || Player.Length > Found.Length))
                    Found = Player;
            return Found;
        }

        private void Add(string Player, string Action, decimal Amount, string Cards)
        {
            DetailLine Detail = new DetailLine();
            Detail.PlayerName = Player;
            Detail.Action = Action;
            Detail.Amount = Amount;
            Detail.Cards = Cards;
            details.Add(Detail);
        }

        /// <summary>
        /// Adds a line for money put in; it counts toward the hand, and toward the street unless it
        /// is an ante.
        /// </summary>
        private void Put(string Player, string Action, decimal Amount)
        {
            Add(Player, Action, Amount, null);
            if (Action != "PostedAnte")
                playerPutInThisStreet[Player] += Amount;
            playerPutInThisHand[Player] += Amount;
        }

        /// <summary>
        /// Gives the top bettor of the street back what nobody matched: a $4 bet that all fold to
        /// returns $4, a $10 bet called all-in for $6 returns $4.
        /// </summary>
        private void ReturnUncalled()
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

        private void NewStreet(string Action, string Line)
        {
            ReturnUncalled();
            foreach (string Player in new List<string>(playerPutInThisStreet.Keys))
                playerPutInThisStreet[Player] = 0;
            // The new card(s) are in the last brackets: "*** TURN *** [9h 4c 2d] [Js]".
            Add(null, Action, 0, Cards(Line.Substring(Line.LastIndexOf('['))));
        }

        /// <summary>
        /// "[Ah 10d]" gives "AhTd".
        /// </summary>
        private static string Cards(string Text)
        {
            Text = CommonFunctions.GetBetween(Text, "[", "]", false);
            return Text.Replace(" ", "").Replace("10", "T");
        }

        private static decimal Amount(string Text)
        {
            return CommonFunctions.ParseCurrency(Text.Trim(' ', '(', ')'), true);
        }
    }
}
