using System;
using System.Text.RegularExpressions;

namespace IxreTro
{
    /// <summary>
    /// Reads Dracula text hands: a "DraculaHoldem Game #" header, "Seat n: name ($x)" seats, "name action $x"
    /// lines, "*** FLOP ***" style streets, "name wins the pot ($x)" and a "*** SUMMARY ***" section.
    /// </summary>
    public class DraculaImporter : StreetTallyImporter
    {
        public static string SiteName
        {
            get { return "Dracula"; }
        }

        public static string HandSplitText
        {
            // Unlike GetGameNumber, the split text leaves out " #".
            get { return "DraculaHoldem Game"; }
        }

        public static string GetGameNumber(string Hand, string Filename)
        {
            return CommonFunctions.GetBetween(Hand, "DraculaHoldem Game #", ":", false);
        }

        public static string ProcessHand(string Hand, string Filename)
        {
            return new DraculaImporter(Hand).ToString();
        }

        public DraculaImporter(string Hand)
            : base(Hand)
        {
        }

        protected override string Import()
        {
            Hand = Hand.Replace("\r", "");
            // Without its summary the hand is cut off.
            if (!Hand.Contains("*** SUMMARY ***"))
                return "SKIP_HAND";

            HD.SiteName = SiteName;
            HD.IsRealMoney = true;
            if (Hand.Contains("€")) HD.Currency = CurrencyType.Currency_Euro;
            else if (Hand.Contains("£")) HD.Currency = CurrencyType.Currency_GBP;
            bool InSummary = false;

            foreach (string RawLine in Hand.Split('\n'))
            {
                string Line = RawLine.Trim();
                if (Line.StartsWith("DraculaHoldem Game #"))
                {
                    // "DraculaHoldem Game #3: Table Transylvania - $0.25/$0.50 - No Limit Hold'em - 21:27:24 - 2009/01/20"
                    string[] Parts = Line.Split(new string[] { " - " }, StringSplitOptions.None);
                    HD.GameNumber = CommonFunctions.GetBetween(Line, "DraculaHoldem Game #", ":", false);
                    HD.TableName = CommonFunctions.GetBetween(Parts[0], ": Table ", "", false);
                    string Game = Parts[2];
                    if (Game.Contains("Hold'em")) HD.ThePokerGame = PokerGame.TexasHoldem;
                    else if (Game.Contains("Omaha Hi/Lo")) HD.ThePokerGame = PokerGame.OmahaHiLo;
                    else if (Game.Contains("Omaha")) HD.ThePokerGame = PokerGame.Omaha;
                    else return "INVALID_GAME";

                    // StartsWith requires the limit words to open the game part. Anything else
                    // counts as limit.
                    if (Game.StartsWith("No Limit")) HD.ThePokerGameType = PokerGameType.NLHoldem;
                    else if (Game.StartsWith("Pot Limit")) HD.ThePokerGameType = PokerGameType.PLHoldem;
                    else HD.ThePokerGameType = PokerGameType.LIMHoldem;

                    // "$0.25/$0.50" splits into "$0.25" and "$0.50". Posted blinds replace these
                    // values later.
                    HD.SmallBlindAmount = Amount(Parts[1].Split('/')[0]);
                    HD.BigBlindAmount = Amount(Parts[1].Split('/')[1]);
                    // The header gives the time before the date. Both are joined date first for
                    // parsing.
                    HD.HandDate = DateTime.Parse(Regex.Match(Line, @"\d{4}/\d\d/\d\d").Value + " " + Regex.Match(Line, @"\d\d:\d\d:\d\d").Value);
                }
                else if (Line.StartsWith("The button is in seat #"))
                    HD.ButtonSeat = int.Parse(Line.Substring(23));
                else if (Line.StartsWith("Seat ") && !InSummary)
                {
                    // "Seat 1: anna ($50)"
                    int Start = Line.IndexOf(": ") + 2;
                    // The stack is in the brackets. "Seat 1: anna ($50)" gives "$50".
                    AddSeat(int.Parse(CommonFunctions.GetBetween(Line, "Seat ", ":", false)), Line.Substring(Start, Line.LastIndexOf(" (") - Start),
                        Amount(CommonFunctions.GetBetween(Line, "(", ")", true)));
                }
                else if (Line.StartsWith("Dealt to "))
                    Add(Who(Line.Substring(9), " ["), "HeroCards", 0, Cards(Line));
                else if (Line.StartsWith("*** FLOP ***"))
                    NewStreet("DealingFlop", Cards(Line.Substring(Line.LastIndexOf('['))));
                else if (Line.StartsWith("*** TURN ***"))
                    NewStreet("DealingTurn", Cards(Line.Substring(Line.LastIndexOf('['))));
                else if (Line.StartsWith("*** RIVER ***"))
                    NewStreet("DealingRiver", Cards(Line.Substring(Line.LastIndexOf('['))));
                else if (Line.StartsWith("*** SUMMARY ***"))
                    InSummary = true;
                else if (InSummary && Line.StartsWith("Total pot"))
                    HD.RakeAmount = Amount(CommonFunctions.GetBetween(Line, "Rake ", "", false));
                else if (!InSummary && Who(Line, " ") != null)
                {
                    string Player = Who(Line, " ");
                    // The +1 skips the space after the name.
                    string Act = Line.Substring(Player.Length + 1);
                    // "calls $1", "raises to $1.50, and is all in": the first amount
                    decimal Value = Amount(Regex.Match(Act, @"\d+(?:[.,]\d+)*").Value);
                    if (Act.StartsWith("posts the small blind"))
                    {
                        Put(Player, "PostedSB", Value);
                        HD.SmallBlindAmount = Value;
                    }
                    else if (Act.StartsWith("posts the big blind"))
                    {
                        Put(Player, "PostedBB", Value);
                        HD.BigBlindAmount = Value;
                    }
                    else if (Act.StartsWith("antes "))
                    {
                        Put(Player, "PostedAnte", Value);
                        if (Value > HD.Ante) HD.Ante = Value;
                    }
                    else if (Act.StartsWith("folds"))
                        Add(Player, "Folds", 0, null);
                    else if (Act.StartsWith("checks"))
                        Add(Player, "Checks", 0, null);
                    else if (Act.StartsWith("calls "))
                        Put(Player, "Calls", Value);
                    else if (Act.StartsWith("bets "))
                        Put(Player, "Bets", Value);
                    else if (Act.StartsWith("raises to "))
                        Put(Player, "Raises", Value - playerPutInThisStreet[Player]);
                    else if (Act.StartsWith("shows "))
                        Add(Player, "Shows", 0, Cards(Act));
                    else if (Act.StartsWith("wins ") || Act.StartsWith("ties "))
                    {
                        // "wins the pot ($7.15)", "wins the side pot #1 ($2)": the pot is in the last brackets.
                        ReturnUncalled();
                        Add(Player, "Wins", Amount(CommonFunctions.GetBetween(Act, "(", ")", true)), null);
                    }
                }
            }

            HD.TableName = CommonFunctions.FixTableName(HD.TableName);
            return null;
        }
    }
}
