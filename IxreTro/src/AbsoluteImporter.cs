using System;
using System.Text.RegularExpressions;

namespace IxreTro
{
    /// <summary>
    /// Reads Absolute text hands: a "Stage #" header, "Seat n - name ($x in chips)" seats, "name - Action"
    /// lines, "*** FLOP ***" style streets and a "*** RESULT ***" section with the winnings.
    /// </summary>
    public class AbsoluteImporter : StreetTallyImporter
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
                    int Start = Line.IndexOf(" - ") + 3;
                    AddSeat(int.Parse(CommonFunctions.GetBetween(Line, "Seat ", " - ", false)), Line.Substring(Start, Line.LastIndexOf(" (") - Start),
                        Amount(CommonFunctions.GetBetween(Line, "(", " in chips", true)));
                }
                else if (Line.StartsWith("Dealt to "))
                    Add(Who(Line.Substring(9), " ["), "HeroCards", 0, Cards(Line));
                else if (Line.StartsWith("*** FLOP ***"))
                    NewStreet("DealingFlop", Cards(Line.Substring(Line.LastIndexOf('['))));
                else if (Line.StartsWith("*** TURN ***"))
                    NewStreet("DealingTurn", Cards(Line.Substring(Line.LastIndexOf('['))));
                else if (Line.StartsWith("*** RIVER ***"))
                    NewStreet("DealingRiver", Cards(Line.Substring(Line.LastIndexOf('['))));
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
                        AllIn(Player, Act.Contains(" to ") ? Amount(Value) - playerPutInThisStreet[Player] : Amount(Value));
                    }
                    else if (Act.StartsWith("Shows "))
                        Add(Player, "Shows", 0, Cards(Act));
                }
            }

            HD.TableName = CommonFunctions.FixTableName(HD.TableName);
            return null;
        }
    }
}
