using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace IxreTro
{
    /// <summary>
    /// Reads Pacific and Cassava hand histories. Betfair writes the same layout with a few other
    /// words ("raises to", "wins $x from", a weekday date), so BetfairImporter reuses this parser.
    /// Amounts in "[$x]" are chips added by that action, except after "raises to".
    /// </summary>
    public class PacificImporter : BaseImporter
    {
        /// <summary>
        /// The two markers are joined by "||", and a hand starts at either one.
        /// </summary>
        public static string HandSplitText
        {
            get { return "***** Pacific Hand History for Game||***** Cassava Hand History "; }
        }

        public static string GetGameNumber(string Hand, string Filename)
        {
            // The game number runs up to the next space after "for Game ".
            return CommonFunctions.GetBetween(Hand, "for Game ", " ", false);
        }

        public static string ProcessHand(string Hand, string Filename)
        {
            return new PacificImporter(Hand).ToString();
        }

        /// <summary>
        /// Writes a summary HandDetails (IsSummary, HandDate "start|end") with a TourneyFinished
        /// line for each place and a TourneyWinnings line for each prize.
        /// </summary>
        public static string ProcessCassavaSummary(string Hand, string Filename)
        {
            // Carriage returns are removed first. The multiline regex below matches "$" only
            // before "\n", so a leftover "\r" would end up on names and amounts.
            Hand = Hand.Replace("\r", "");
            // "$3+$0.30" splits into a buyin and a fee. With no "+", the fee is written as 0.
            string[] buyin = CommonFunctions.GetBetweenStoppingAtLineBreak(Hand, "Buy-In:", "", false).Split('+');
            // Both dates are written as "MMM dd,yyyy HH:mm:ss" and joined with "|". ParseHand
            // splits that form back into start and end.
            string start = DateTime.Parse(CommonFunctions.GetBetweenStoppingAtLineBreak(Hand, "Tournament started:", "", false)).ToString("MMM dd,yyyy HH:mm:ss");
            string end = DateTime.Parse(CommonFunctions.GetBetweenStoppingAtLineBreak(Hand, "Tournament finished:", "", false)).ToString("MMM dd,yyyy HH:mm:ss");
            string number = CommonFunctions.GetBetweenStoppingAtLineBreak(Hand, "Tournament ID:", "", false);
            StringBuilder Result = new StringBuilder();
            XmlWriter Writer = XmlWriter.Create(Result, new XmlWriterSettings { Indent = true });
            Writer.WriteStartElement("HandDetails");
            Writer.WriteAttributeString("SiteName", "Pacific");
            Writer.WriteAttributeString("GameNumber", number);
            Writer.WriteAttributeString("IsSummary", "true");
            Writer.WriteAttributeString("HandDate", start + "|" + end);
            Writer.WriteAttributeString("RealMoney", "True");
            Writer.WriteAttributeString("IsTourney", "True");
            Writer.WriteAttributeString("TourneyNumber", number);
            Writer.WriteAttributeString("TourneyBuyin", Amount(buyin[0]).ToString());
            Writer.WriteAttributeString("TourneyEntryFee", (buyin.Length > 1 ? Amount(buyin[1]) : 0).ToString());
            Writer.WriteAttributeString("TourneySize", CommonFunctions.GetBetweenStoppingAtLineBreak(Hand, "Players:", "", false));
            // The currency is taken from the buyin's symbol alone.
            Writer.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(GetCurrency(buyin[0])));
            Writer.WriteStartElement("DetailLines");
            // Place lines read "1st: name, $5.40"; a place without a prize has no amount.
            foreach (Match m in Regex.Matches(Hand, @"^(\d+)(?:st|nd|rd|th): (.+?)(?:, (\S+))?$", RegexOptions.Multiline))
            {
                WriteLine(Writer, m.Groups[2].Value, "TourneyFinished", m.Groups[1].Value);
                // A prize of zero writes no TourneyWinnings line, but the place line is still
                // written.
                if (m.Groups[3].Success && Amount(m.Groups[3].Value) > 0)
                    WriteLine(Writer, m.Groups[2].Value, "TourneyWinnings", Amount(m.Groups[3].Value).ToString());
            }
            Writer.WriteEndElement();
            Writer.WriteEndElement();
            // Closing the writer flushes it, so the StringBuilder holds the whole element only
            // after this.
            Writer.Close();
            return Result.ToString();
        }

        private static void WriteLine(XmlWriter Writer, string PlayerName, string Action, string Amount)
        {
            Writer.WriteStartElement("DetailLine");
            Writer.WriteAttributeString("PlayerName", PlayerName);
            Writer.WriteAttributeString("Action", Action);
            Writer.WriteAttributeString("Amount", Amount);
            Writer.WriteEndElement();
        }

        private static decimal Amount(string Text)
        {
            // Spaces, brackets and currency signs are trimmed only from the ends. Every comma is
            // dropped as a thousands separator, so "( $1,234.50 )" gives 1234.50.
            return decimal.Parse(Text.Replace(",", "").Trim(' ', '(', ')', '[', ']', '$', '€', '£'), CultureInfo.InvariantCulture);
        }

        private static CurrencyType GetCurrency(string Text)
        {
            // Euro wins over pound when both appear. When neither appears, the currency is
            // dollars.
            return Text.Contains("€") ? CurrencyType.Currency_Euro : Text.Contains("£") ? CurrencyType.Currency_GBP : CurrencyType.Currency_USD;
        }

        /// <summary>
        /// "[ 8d, 7d ]" and "[8d 7d]" both give "8d7d"; the last bracket pair on the line is read.
        /// </summary>
        private static string Cards(string Line)
        {
            // "[10h Jd]" gives "ThJd".
            return CommonFunctions.GetBetween(Line, "[", "]", true).Replace(",", "").Replace(" ", "").Replace("10", "T");
        }

        protected virtual string Site
        {
            get { return "Pacific"; }
        }

        /// <summary>
        /// These are the names whose cards have already been shown or mucked once in this hand.
        /// </summary>
        private List<string> shown = new List<string>();

        public PacificImporter(string Hand)
            : base(Hand)
        {
        }

        protected override string Import()
        {
            Hand = Hand.Replace("\r", "");
            // A hand without its summary or end line was cut short and is skipped.
            if (!Hand.Contains("** Summary **") && !Hand.Contains(" ends *****"))
                return "SKIP_HAND";

            HD.SiteName = Site;
            HD.GameNumber = GetGameNumber(Hand, null);
            // The currency is judged from the whole hand text.
            HD.Currency = GetCurrency(Hand);
            string[] Lines = Hand.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < Lines.Length; i++)
            {
                string Line = Lines[i].Trim();
                // The line after the header is the game line. i is moved past it so it is not read
                // again as an action.
                if (Line.StartsWith("*****") && Line.Contains("for Game ") && i + 1 < Lines.Length)
                {
                    if (!ReadGameLine(Lines[++i].Trim()))
                        return "INVALID_GAME";
                }
                else if (Line.StartsWith("Table ") || Line.StartsWith("Tournament #"))
                    ReadTable(Line);
                else if (Line.EndsWith(" is the button"))
                    HD.ButtonSeat = int.Parse(CommonFunctions.GetBetween(Line, "Seat ", " is", false));
                else if (Line.StartsWith("Seat ") && Line.EndsWith(" )"))
                {
                    // Seat lines look like "Seat 3: name ( $12.50 )". The name runs from the first
                    // ": " to the last " ( ", and the stack comes from the last " ( " onward.
                    PlayerSeat Seat = new PlayerSeat();
                    Seat.SeatNumber = int.Parse(CommonFunctions.GetBetween(Line, "Seat ", ":", false));
                    Seat.PlayerName = Line.Substring(Line.IndexOf(": ") + 2, Line.LastIndexOf(" ( ") - Line.IndexOf(": ") - 2);
                    Seat.StackSize = Amount(Line.Substring(Line.LastIndexOf(" ( ")));
                    playersAtSeats[Seat.SeatNumber] = Seat;
                    // Every seated name starts at 0 in both totals. ReadAction only finds names
                    // listed here, and the "+=" in Add needs the key to exist.
                    playerPutInThisStreet[Seat.PlayerName] = playerPutInThisHand[Seat.PlayerName] = 0;
                }
                else if (Line.StartsWith("Dealt to "))
                    Add(Line.Substring(9, Line.IndexOf(" [") - 9), "HeroCards", 0, Cards(Line));
                else if (Line.StartsWith("** Dealing down cards"))
                    Add(null, "DealingDownCards", 0, null);
                else if (Line.StartsWith("** Dealing "))
                {
                    // The street is closed before the board line is added, so an unmatched bet is
                    // returned on the street where it was made. Any other "** " line, such as the
                    // summary header, also closes the street, which returns the last street's
                    // unmatched bet.
                    EndStreet();
                    // A dealing line that names neither the flop nor the turn is taken as the
                    // river.
                    Add(null, Line.ToLower().Contains("flop") ? "DealingFlop" : Line.ToLower().Contains("turn") ? "DealingTurn" : "DealingRiver", 0, Cards(Line));
                }
                else if (Line.StartsWith("** "))
                    EndStreet();
                else
                    ReadAction(Line);
            }

            HD.TableName = CommonFunctions.FixTableName(HD.TableName);
            return null;
        }

        /// <summary>
        /// Reads "$0.05/$0.10 Blinds No Limit Holdem - *** 14 02 2011 20:15:31" (Cassava) or
        /// "NL $0.02/$0.04 Texas Hold'em - Saturday, August 28, 20:49:44 GMT 2010". False for a
        /// game other than hold'em or omaha.
        /// </summary>
        private bool ReadGameLine(string Line)
        {
            // Spaces are added at both ends so that " NL " and " PL " also match as the first or
            // last word.
            string Game = " " + Line.Substring(0, Line.LastIndexOf(" - ")) + " ";
            // Hi/Lo is tested before plain Omaha, because every hi/lo line also contains "Omaha".
            if (Game.Contains("Omaha Hi/Lo") || Game.Contains("Omaha Hi-Lo"))
                HD.ThePokerGame = PokerGame.OmahaHiLo;
            else if (Game.Contains("Omaha"))
                HD.ThePokerGame = PokerGame.Omaha;
            else if (!Game.Contains("Hold"))
                return false;

            if (Game.Contains(" NL ") || Game.Contains("No Limit"))
                HD.ThePokerGameType = PokerGameType.NLHoldem;
            else if (Game.Contains(" PL ") || Game.Contains("Pot Limit"))
                HD.ThePokerGameType = PokerGameType.PLHoldem;
            else
                HD.ThePokerGameType = PokerGameType.LIMHoldem;

            // The first word holding "/" is the stakes, so "$0.05/$0.10" gives 0.05 and 0.10. A
            // line with no such word throws.
            string[] Stakes = Game.Split(' ').First(w => w.Contains("/")).Split('/');
            HD.SmallBlindAmount = Amount(Stakes[0]);
            HD.BigBlindAmount = Amount(Stakes[1]);

            string Date = Line.Substring(Line.LastIndexOf(" - ") + 3).Trim();
            if (Date.StartsWith("***"))
                HD.HandDate = DateTime.ParseExact(Date.Substring(3).Trim(), "dd MM yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            else
            {
                // The weekday and the time zone are dropped; the year comes last.
                string[] Parts = Date.Split(',');
                string[] Time = Parts[2].Trim().Split(' ');
                // After the weekday, Parts[1] holds the month and day. The last word of Parts[2]
                // is the year and its first word is the time, and they are put back in month, day,
                // year, time order.
                HD.HandDate = DateTime.ParseExact(Parts[1].Trim() + " " + Time[Time.Length - 1] + " " + Time[0], "MMMM d yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return true;
        }

        /// <summary>
        /// Reads "Table Boston 6 Max (Real Money)" or, in a tourney,
        /// "Tournament #70990037 $3 + $0.30 - Table #1 9 Max (Real Money)".
        /// </summary>
        private void ReadTable(string Line)
        {
            // Only a line marked "(Real Money)" counts as real money. The bracketed part is then
            // cut from the name.
            HD.IsRealMoney = Line.Contains("(Real Money)");
            string Table = Line.Contains(" (") ? Line.Substring(0, Line.LastIndexOf(" (")) : Line;
            if (Table.StartsWith("Tournament #"))
            {
                HD.IsTourney = true;
                HD.TourneyNumber = CommonFunctions.GetBetween(Table, "#", " ", false);
                // The text between the number and " - ", such as " $3 + $0.30 ", gives a buyin of
                // 3 and a fee of 0.30. Without a "+", the fee is left unset.
                string[] Buyin = CommonFunctions.GetBetween(Table, HD.TourneyNumber, " - ", false).Split('+');
                HD.TourneyBuyin = Amount(Buyin[0]);
                if (Buyin.Length > 1)
                    HD.TourneyEntryFee = Amount(Buyin[1]);
            }
            // Only the text after the last "Table " is kept. "#1 9 Max" becomes table "#1" with 9
            // seats, and "Boston 6 Max" becomes "Boston" with 6. A name without a seat count is
            // kept whole.
            Table = Table.Substring(Table.LastIndexOf("Table ") + 6);
            Match Seats = Regex.Match(Table, @" (\d+)[ -][Mm]ax$");
            if (Seats.Success)
            {
                HD.MaxTableSeats = int.Parse(Seats.Groups[1].Value);
                Table = Table.Substring(0, Seats.Index);
            }
            HD.TableName = Table;
        }

        private void ReadAction(string Line)
        {
            // The longest seated name that starts the line, so names holding spaces are found.
            string Name = playerPutInThisHand.Keys.Where(n => Line.StartsWith(n + " ") || Line.StartsWith(n + ":")).OrderBy(n => n.Length).LastOrDefault();
            // With "Bob" and "Bob Smith" both seated, "Bob Smith calls [$1]" goes to "Bob Smith".
            // A line that starts with no seated name is ignored.
            if (Name == null)
                return;
            string Action = Line.Substring(Name.Length).TrimStart(':', ' ');
            // Amounts come from the first bracket pair. The brackets in shows and mucks lines hold
            // cards, so those lines give 0. A "wins" line reads its amount after "wins " instead,
            // so "wins $3.50 from ..." gives 3.50, and the added space closes off an amount at the
            // end of the line.
            decimal Amt = Action.Contains("[") && !Action.StartsWith("shows ") && !Action.StartsWith("mucks ") ? Amount(CommonFunctions.GetBetween(Action, "[", "]", false)) : 0;

            // The order of tests matters. "raises to " must come before "raises ", and each named
            // post before plain "posts ". For "raises to", the amount is the street total, so the
            // player's street total so far is taken off: a big blind of 0.10 raising to 0.40 adds
            // 0.30.
            if (Action.StartsWith("posts small blind"))
                Add(Name, "PostedSB", Amt, null);
            else if (Action.StartsWith("posts big blind"))
                Add(Name, "PostedBB", Amt, null);
            else if (Action.StartsWith("posts ante"))
            {
                Add(Name, "PostedAnte", Amt, null);
                if (Amt > HD.Ante)
                    HD.Ante = Amt;
            }
            else if (Action.StartsWith("posts dead"))
                Add(Name, "PostedDead", Amt, null);
            else if (Action.StartsWith("posts "))
                Add(Name, "PostedBlind", Amt, null);
            else if (Action.StartsWith("folds"))
                Add(Name, "Folds", 0, null);
            else if (Action.StartsWith("checks"))
                Add(Name, "Checks", 0, null);
            else if (Action.StartsWith("calls "))
                Add(Name, "Calls", Amt, null);
            else if (Action.StartsWith("bets "))
                Add(Name, "Bets", Amt, null);
            else if (Action.StartsWith("raises to "))
                Add(Name, "Raises", Amt - playerPutInThisStreet[Name], null);
            else if (Action.StartsWith("raises "))
                Add(Name, "Raises", Amt, null);
            else if (Action.ToLower().Contains("all-in"))
            {
                // An all-in is a bet on an unopened street, a raise when it tops the street's
                // highest total, and a call otherwise.
                decimal Max = playerPutInThisStreet.Values.Max();
                // With the highest street total at 2, a player who has 0.50 in and goes all-in for
                // 3 raises, because 3.50 is above 2. The same player going all-in for 1 calls.
                Add(Name, Max == 0 ? "Bets" : playerPutInThisStreet[Name] + Amt > Max ? "Raises" : "Calls", Amt, null);
            }
            else if ((Action.StartsWith("shows ") || Action.StartsWith("mucks ")) && !shown.Contains(Name))
            {
                // A hand shown at showdown and again in the summary is recorded once.
                shown.Add(Name);
                Add(Name, Action.StartsWith("shows ") ? "Shows" : "Mucks", 0, Cards(Action));
            }
            else if (Action.StartsWith("collected "))
                Add(Name, "Wins", Amt, null);
            else if (Action.StartsWith("wins "))
                Add(Name, "Wins", Amount(CommonFunctions.GetBetween(Action + " ", "wins ", " ", false)), null);
        }

        /// <summary>
        /// The part of the street's highest total that nobody matched goes back to its player as
        /// a Returned line (the text shows no such line); then the street totals restart.
        /// </summary>
        private void EndStreet()
        {
            // With street totals of 10, 4 and 4, the player with 10 gets 6 back. A tie at the top
            // returns nothing. With no seats, Top is the default pair with a value of 0, so no
            // line is added.
            KeyValuePair<string, decimal> Top = playerPutInThisStreet.OrderByDescending(p => p.Value).FirstOrDefault();
            decimal Next = playerPutInThisStreet.Where(p => p.Key != Top.Key).Select(p => p.Value).DefaultIfEmpty(0).Max();
            if (Top.Value > Next)
                Add(Top.Key, "Returned", Top.Value - Next, null);
            // The keys are copied first because a dictionary cannot be written to while its key
            // collection is enumerated.
            foreach (string Player in playerPutInThisStreet.Keys.ToList())
                playerPutInThisStreet[Player] = 0;
        }

        /// <summary>
        /// Adds the line, and counts money put in toward the hand and, unless dead money or an ante, the street.
        /// </summary>
        private new void Add(string PlayerName, string Action, decimal Amount, string Cards)
        {
            // "new" hides the base Add, so only calls made through this class update the totals. A
            // call through a BaseImporter reference skips them. Wins, returns and board lines
            // leave the totals alone.
            base.Add(PlayerName, Action, Amount, Cards);
            if (Amount == 0 || PlayerName == null || Action == "Wins" || Action == "Returned")
                return;
            playerPutInThisHand[PlayerName] += Amount;
            if (Action != "PostedAnte" && Action != "PostedDead")
                playerPutInThisStreet[PlayerName] += Amount;
        }
    }
}
