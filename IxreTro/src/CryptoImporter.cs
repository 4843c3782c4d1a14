using System;
using System.Text.RegularExpressions;

namespace IxreTro
{
    /// <summary>
    /// Reads Crypto text hands: a "Game #" header, "Seat n: name ($x in chips)" seats, "name: action ($x)"
    /// lines, "----- FLOP -----" style streets and a "----- SUMMARY -----" section with the winnings.
    /// </summary>
    public class CryptoImporter : StreetTallyImporter
    {
        public static string SiteName
        {
            get { return "Crypto"; }
        }

        public static string HandSplitText
        {
            get { return "Game #"; }
        }

        public static string GetGameNumber(string Hand, string Filename)
        {
            // Takes the text from "Game #" to the next ':', so both cash and tournament headers
            // give the number before the colon.
            return CommonFunctions.GetBetween(Hand, "Game #", ":", false);
        }

        public static string ProcessHand(string Hand, string Filename)
        {
            return new CryptoImporter(Hand).ToString();
        }

        public CryptoImporter(string Hand)
            : base(Hand)
        {
        }

        protected override string Import()
        {
            // CR is removed so that CRLF and LF files split the same way on '\n'.
            Hand = Hand.Replace("\r", "");
            // Without its summary the hand is cut off.
            if (!Hand.Contains("----- SUMMARY -----"))
                return "SKIP_HAND";

            HD.SiteName = SiteName;
            HD.IsRealMoney = true;
            // The symbol may appear anywhere in the hand. Euro is tested before pound, and if
            // neither is found the default currency stays.
            if (Hand.Contains("€")) HD.Currency = CurrencyType.Currency_Euro;
            else if (Hand.Contains("£")) HD.Currency = CurrencyType.Currency_GBP;
            bool InSummary = false;

            foreach (string RawLine in Hand.Split('\n'))
            {
                string Line = RawLine.Trim();
                if (Line.StartsWith("Game #"))
                {
                    // "Game #2: Hold'em NL ($0.25/$0.50) - 2009/02/03 - 18:21:38 (UK)", or for a tourney
                    // "Game #3: Tournament #555, $10+$1 Hold'em NL - Level I (10/20) - 2009/02/03 - 18:21:38 (UK)"
                    HD.GameNumber = CommonFunctions.GetBetween(Line, "Game #", ":", false);
                    // "Omaha Hi/Lo" must be tested before "Omaha", because every Hi/Lo header also
                    // contains "Omaha".
                    if (Line.Contains("Hold'em")) HD.ThePokerGame = PokerGame.TexasHoldem;
                    else if (Line.Contains("Omaha Hi/Lo")) HD.ThePokerGame = PokerGame.OmahaHiLo;
                    else if (Line.Contains("Omaha")) HD.ThePokerGame = PokerGame.Omaha;
                    else return "INVALID_GAME";

                    // Only " NL" or " PL" preceded by a space is read as the limit. Any other
                    // header counts as limit.
                    if (Line.Contains(" NL")) HD.ThePokerGameType = PokerGameType.NLHoldem;
                    else if (Line.Contains(" PL")) HD.ThePokerGameType = PokerGameType.PLHoldem;
                    else HD.ThePokerGameType = PokerGameType.LIMHoldem;

                    // Takes the first bracket pair holding one '/'. "($0.25/$0.50)" yields "$0.25"
                    // and "$0.50", and the tourney header yields "10" and "20". Posted blinds
                    // replace these values later.
                    Match Blinds = Regex.Match(Line, @"\(([^()/]+)/([^()/]+)\)");
                    HD.SmallBlindAmount = Amount(Blinds.Groups[1].Value);
                    HD.BigBlindAmount = Amount(Blinds.Groups[2].Value);
                    // Joins the yyyy/MM/dd date and the HH:mm:ss time and parses them with the
                    // current culture. The zone in brackets is not read.
                    HD.HandDate = DateTime.Parse(Regex.Match(Line, @"\d{4}/\d\d/\d\d").Value + " " + Regex.Match(Line, @"\d\d:\d\d:\d\d").Value);

                    if (Line.Contains("Tournament #"))
                    {
                        HD.IsTourney = true;
                        HD.TourneyNumber = CommonFunctions.GetBetween(Line, "Tournament #", ",", false);
                        // Takes the text between the first ", " and the next space. "$10+$1" gives
                        // buy-in "$10" and fee "$1". Without '+', the fee is left unset.
                        string[] Buyin = CommonFunctions.GetBetween(Line, ", ", " ", false).Split('+');
                        HD.TourneyBuyin = Amount(Buyin[0]);
                        if (Buyin.Length > 1) HD.TourneyEntryFee = Amount(Buyin[1]);
                    }
                }
                else if (Line.StartsWith("Table \""))
                {
                    // Table "Tenby" - Seat 3 is the button
                    HD.TableName = CommonFunctions.GetBetween(Line, "Table \"", "\"", false);
                    HD.ButtonSeat = int.Parse(CommonFunctions.GetBetween(Line, "Seat ", " is the button", false));
                }
                else if (Line.StartsWith("Seat ") && !InSummary)
                {
                    // "Seat 1: anna ($50.00 in chips)"
                    int Start = Line.IndexOf(": ") + 2;
                    // The name runs from ": " to the last " (", so a name containing " (" keeps
                    // it. "Seat 1: anna ($50.00 in chips)" gives seat 1, "anna" and "$50.00".
                    AddSeat(int.Parse(CommonFunctions.GetBetween(Line, "Seat ", ":", false)), Line.Substring(Start, Line.LastIndexOf(" (") - Start),
                        Amount(CommonFunctions.GetBetween(Line, "(", " in chips", true)));
                }
                else if (Line.StartsWith("Dealt to "))
                    Add(Who(Line.Substring(9), " ["), "HeroCards", 0, Cards(Line));
                else if (Line.StartsWith("----- FLOP -----"))
                    NewStreet("DealingFlop", Cards(Line.Substring(Line.LastIndexOf('['))));
                else if (Line.StartsWith("----- TURN -----"))
                    NewStreet("DealingTurn", Cards(Line.Substring(Line.LastIndexOf('['))));
                else if (Line.StartsWith("----- RIVER -----"))
                    NewStreet("DealingRiver", Cards(Line.Substring(Line.LastIndexOf('['))));
                else if (Line.StartsWith("----- SUMMARY -----"))
                {
                    // This runs once, as the summary starts, so it comes before every Wins line.
                    // From here on, "Seat " lines are winnings, not seats.
                    ReturnUncalled();
                    InSummary = true;
                }
                else if (InSummary && Line.StartsWith("Total pot"))
                    HD.RakeAmount = Amount(CommonFunctions.GetBetween(Line, "Rake ", "", false));
                else if (InSummary && Line.StartsWith("Seat ") && Line.Contains(" collected ("))
                {
                    // "Seat 1: anna (big blind) collected ($7.15)"
                    Add(Who(Line.Substring(Line.IndexOf(": ") + 2), " "), "Wins", Amount(CommonFunctions.GetBetween(Line, "collected (", ")", false)), null);
                }
                else if (!InSummary && Who(Line, ": ") != null)
                {
                    string Player = Who(Line, ": ");
                    // The +2 skips the ": " after the name.
                    string Act = Line.Substring(Player.Length + 2);
                    // "calls ($0.50)", "raises ($1.00) to ($1.50)", "bets ($5.00), and is all in": the last amount
                    decimal Value = Amount(CommonFunctions.GetBetween(Act, "(", ")", true));
                    if (Act.StartsWith("posts small blind"))
                    {
                        Put(Player, "PostedSB", Value);
                        HD.SmallBlindAmount = Value;
                    }
                    else if (Act.StartsWith("posts big blind"))
                    {
                        Put(Player, "PostedBB", Value);
                        HD.BigBlindAmount = Value;
                    }
                    else if (Act.StartsWith("posts ante"))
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
                    else if (Act.StartsWith("raises "))
                        Put(Player, "Raises", Value - playerPutInThisStreet[Player]);
                    else if (Act.StartsWith("shows "))
                        Add(Player, "Shows", 0, Cards(Act));
                }
            }

            HD.TableName = CommonFunctions.FixTableName(HD.TableName);
            return null;
        }
    }
}
