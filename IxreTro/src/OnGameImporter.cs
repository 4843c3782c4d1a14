using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace IxreTro
{
    /// <summary>
    /// Reads the older OnGame text, the one Hands.ProcessOnGameHand writes from the room's database
    /// (each street's actions on one line joined by ", "), and the newer "***** History for hand " text.
    /// </summary>
    public class OnGameImporter : TextHandImporter
    {
        #region Public Static Variables

        public static string SiteName
        {
            get { return "On Game"; }
        }

        /// <summary>
        /// Both markers start a hand in the older text. They are joined by "||", the same way as
        /// the two markers in the other importer's split text.
        /// </summary>
        public static string HandSplitText
        {
            get { return "Texas Hold'em ||Omaha Hold'e"; }
        }

        public static string HandSplitTextNewFormat
        {
            get { return "***** History for hand "; }
        }

        /// <summary>
        /// The hand text as the last ProcessHand call left it (carriage returns removed).
        /// </summary>
        public static string ModifiedHand = "";

        /// <summary>
        /// Database ids are compared without their "P", "T" and "-" (Hands.cs does the same to skip rows).
        /// </summary>
        public static string GetGameNumber(string Hand, string Filename)
        {
            // Carriage returns are dropped first so the id does not end in "\r". For example, an
            // id read as "T-1234-5" becomes "12345".
            return CommonFunctions.GetBetween(Hand.Replace("\r", ""), "Hand #", "\n", false).Replace("P", "").Replace("T", "").Replace("-", "");
        }

        public static string GetGameNumberNewFormat(string Hand, string Filename)
        {
            // The id runs from the marker up to the next space.
            return CommonFunctions.GetBetween(Hand, "***** History for hand ", " ", false);
        }

        /// <summary>
        /// Import reads the static newFormat flag, so it is set before the importer is built. The
        /// flag is shared by every instance, so one call's setting holds until the next call
        /// changes it.
        /// </summary>
        public static string ProcessHand(string Hand, string Filename)
        {
            newFormat = false;
            ModifiedHand = Hand.Replace("\r", "");
            return new OnGameImporter(ModifiedHand).ToString();
        }

        public static string ProcessHandNewFormat(string Hand, string Filename)
        {
            newFormat = true;
            return new OnGameImporter(Hand.Replace("\r", "")).ToString();
        }

        #endregion

        private static bool newFormat;
        /// <summary>
        /// Matches the first line, such as "Texas Hold'em $0.05-0.10 NL". Groups 1 to 4 are the
        /// game, the small blind, the big blind and the limit.
        /// </summary>
        private static readonly Regex OldHeader = new Regex(@"^(Texas Hold'em|Omaha Hold'em HiLo|Omaha Hold'em) \$([\d.]+)-([\d.]+) (NL|PL|FL)");
        /// <summary>
        /// Matches "Seat 3: name [ Ah, Kd ] ($12.50 in chips)". The name is lazy, so a bracket
        /// after it is read as hole cards in group 3. Group 4 is the stack.
        /// </summary>
        private static readonly Regex OldSeat = new Regex(@"^Seat (\d+): (.+?)(?: \[ (.+) \])? \(\$([\d.]+) in chips\)$");
        /// <summary>
        /// Group 1 is the table name, with any bracketed number after it skipped. Groups 2 and 3
        /// are the limit and the game. Groups 4 and 5 are the blinds, with any currency sign
        /// skipped. Group 6 is the money type, which ImportNewFormat checks.
        /// </summary>
        private static readonly Regex NewTable = new Regex(@"^Table: (.+?) (?:\[\d+\] )?\((NO_LIMIT|POT_LIMIT|LIMIT) (TEXAS_HOLDEM|OMAHA_HI_LO|OMAHA_HI) \D*([\d.]+)/\D*([\d.]+), (.+)\)");

        public OnGameImporter(string Hand)
            : base(Hand)
        {
        }

        protected override string Import()
        {
            HD.SiteName = SiteName;
            HD.IsRealMoney = true;
            string[] Lines = Hand.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Each format reader returns a status string to stop early, or null once every line is
            // read. Finish is called only in the null case.
            return (newFormat ? ImportNewFormat(Lines) : ImportOldFormat(Lines)) ?? Finish();
        }

        private string ImportOldFormat(string[] Lines)
        {
            HD.GameNumber = GetGameNumber(Hand, null);
            // A hand without its summary section is incomplete and is skipped rather than read.
            if (HD.GameNumber == "" || !Hand.Contains("\nSUMMARY"))
                return "SKIP_HAND";
            // The header has to be the first non-empty line.
            Match m = OldHeader.Match(Lines[0]);
            if (!m.Success)
                return "INVALID_GAME";
            // Tourney hands ("T" ids) are written from chip counts divided by 100, as cash is from cents.
            HD.IsTourney = Hand.Contains("\nHand #T");
            if (HD.IsTourney)
                scale = 100;
            string Limit = m.Groups[4].Value;
            // Any game other than the two named ones is taken as Omaha hi-lo. Any limit other than
            // NL or PL is taken as fixed limit.
            SetGame(m.Groups[1].Value == "Texas Hold'em" ? PokerGame.TexasHoldem : m.Groups[1].Value == "Omaha Hold'em" ? PokerGame.Omaha : PokerGame.OmahaHiLo,
                Limit == "NL" ? PokerGameType.NLHoldem : Limit == "PL" ? PokerGameType.PLHoldem : PokerGameType.LIMHoldem, Num(m.Groups[2].Value), Num(m.Groups[3].Value));
            // Each line is matched by its opening words. The start time has its " ET" suffix cut
            // and is kept as the room's clock time, not converted.
            foreach (string Line in Lines)
            {
                if (Line.StartsWith("Table "))
                    HD.TableName = Line.Substring(6);
                else if (Line.StartsWith("Tourney #"))
                    HD.TourneyNumber = Line.Substring(9);
                else if (Line.StartsWith("Tourney Buyin: "))
                {
                    // "Tourney Buyin: 10+1" gives a buyin of 10 and a fee of 1. The line must hold
                    // a "+", or Buyin[1] is out of range.
                    string[] Buyin = Line.Substring(15).Split('+');
                    HD.TourneyBuyin = decimal.Parse(Buyin[0], CultureInfo.InvariantCulture);
                    HD.TourneyEntryFee = decimal.Parse(Buyin[1], CultureInfo.InvariantCulture);
                }
                else if (Line.StartsWith("Tourney Size: "))
                    HD.TourneySize = int.Parse(Line.Substring(14));
                else if (Line.StartsWith("Tourney Place: "))
                    heroPlace = int.Parse(Line.Substring(15));
                else if (Line.StartsWith("Tourney Win Amount: "))
                    heroPrize = decimal.Parse(Line.Substring(20), CultureInfo.InvariantCulture);
                else if (Line.StartsWith("Started At "))
                    HD.HandDate = DateTime.ParseExact(Line.Substring(11).Replace(" ET", ""), "d MMM yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
                else if (Line.StartsWith("Button is Seat "))
                    HD.ButtonSeat = int.Parse(Line.Substring(15));
                else if ((m = OldSeat.Match(Line)).Success)
                {
                    string Name = m.Groups[2].Value;
                    AddSeat(int.Parse(m.Groups[1].Value), Name, Num(m.Groups[4].Value));
                    // Hole cards known at a seat: the first such player is the database owner, the hero.
                    if (m.Groups[3].Success)
                    {
                        // The card list loses its ", " separators, so "Ah, Kd" is stored as
                        // "AhKd".
                        Add(Name, hero == null ? "HeroCards" : "Shows", 0, m.Groups[3].Value.Replace(", ", ""));
                        hero = hero ?? Name;
                    }
                }
                else if (Line.StartsWith("FLOP [ "))
                    NewStreet("DealingFlop", Board(Line, 0, 3));
                else if (Line.StartsWith("TURN [ "))
                    NewStreet("DealingTurn", Board(Line, 3, 1));
                else if (Line.StartsWith("RIVER [ "))
                    NewStreet("DealingRiver", Board(Line, 4, 1));
                else if (Line.Contains(" shows [ "))
                    ParseLine(Line);
                else
                {
                    // Show lines are read whole above, because the ", " split here would tear
                    // their card list apart. All other lines hold a street's actions joined by ",
                    // " and closed by a full stop, so each piece is one action. " and is all-in"
                    // is dropped so that an all-in reads as its plain bet, call or raise.
                    foreach (string Item in Line.TrimEnd('.').Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
                        ParseLine(Item.Replace(" and is all-in", ""));
                }
            }
            return null;
        }

        private static string Board(string Line, int First, int Count)
        {
            // The board line lists every card dealt so far, so each street takes only its new
            // cards by position. For "Ah,Kd,5c,2s" with First 3 and Count 1, this gives "2s".
            return string.Join("", CommonFunctions.GetBetween(Line, "board cards ", " ]", false).Split(','), First, Count);
        }

        private string ImportNewFormat(string[] Lines)
        {
            HD.GameNumber = GetGameNumberNewFormat(Hand, null);
            // As in the older text, a hand without its summary is skipped.
            if (HD.GameNumber == "" || !Hand.Contains("\nSummary:"))
                return "SKIP_HAND";
            // A single euro sign anywhere in the hand marks the whole hand as euro. Otherwise the
            // currency is left as it was.
            if (Hand.Contains("€"))
                HD.Currency = CurrencyType.Currency_Euro;
            Match m;
            // A line such as "... won by alice ($3.50)" becomes "alice won $3.50", so ParseLine
            // reads it like any win. The name runs up to the last " (". The rake is read from
            // either the pot line or the "Rake taken:" line, and a comma in the amount is passed
            // on to Num.
            foreach (string Line in Lines)
            {
                if (Line.StartsWith("Table: "))
                {
                    // Only real-money ring hands are read.
                    m = NewTable.Match(Line);
                    if (!m.Success || m.Groups[6].Value != "Real money")
                        return "INVALID_GAME";
                    HD.TableName = m.Groups[1].Value;
                    string Limit = m.Groups[2].Value, Game = m.Groups[3].Value;
                    SetGame(Game == "TEXAS_HOLDEM" ? PokerGame.TexasHoldem : Game == "OMAHA_HI" ? PokerGame.Omaha : PokerGame.OmahaHiLo,
                        Limit == "NO_LIMIT" ? PokerGameType.NLHoldem : Limit == "POT_LIMIT" ? PokerGameType.PLHoldem : PokerGameType.LIMHoldem, Num(m.Groups[4].Value), Num(m.Groups[5].Value));
                }
                else if (Line.StartsWith("Start hand: "))
                {
                    // "Wed Aug 18 19:29:10 GMT+0100 2010": the time is kept as the room wrote it.
                    string[] Date = Line.Substring(12).Split(' ');
                    // Date[0] is the weekday and Date[4] the time zone, and both are dropped. The
                    // parse needs the month, day, year and time, in that order.
                    HD.HandDate = DateTime.ParseExact(Date[1] + " " + Date[2] + " " + Date[5] + " " + Date[3], "MMM d yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (Line.StartsWith("Button: seat "))
                    HD.ButtonSeat = int.Parse(Line.Substring(13));
                else if ((m = SeatRegex.Match(Line)).Success)
                    AddSeat(int.Parse(m.Groups[1].Value), m.Groups[2].Value, Num(m.Groups[3].Value));
                else if (Line.StartsWith("Dealing to "))
                    Add(CommonFunctions.GetBetween(Line, "Dealing to ", ": [", false), "HeroCards", 0, Cards(Line).Replace(",", ""));
                else if (Line.StartsWith("--- Dealing flop ["))
                    NewStreet("DealingFlop", Cards(Line).Replace(",", ""));
                else if (Line.StartsWith("--- Dealing turn ["))
                    NewStreet("DealingTurn", Cards(Line).Replace(",", ""));
                else if (Line.StartsWith("--- Dealing river ["))
                    NewStreet("DealingRiver", Cards(Line).Replace(",", ""));
                else if ((Line.StartsWith("Pot: ") && Line.Contains("Rake ")) || Line.StartsWith("Rake taken: "))
                    HD.RakeAmount = Num(Regex.Match(Line, @"Rake \D*([\d.,]+)").Groups[1].Value);
                else if (Line.Contains(" won by "))
                    ParseLine(Regex.Replace(Line, @"^.* won by (.+) \((.+)\)$", "$1 won $2"));
                else
                    ParseLine(Line.Replace(" and is all-in", ""));
            }
            return null;
        }
    }
}
