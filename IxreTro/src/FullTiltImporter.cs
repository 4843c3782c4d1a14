using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace IxreTro
{
    public class FullTiltImporter : BaseImporter
    {
        public static string HandSplitText
        {
            get { return "Full Tilt Poker Game #||FullTiltPoker Game #||Full Tilt Poker.fr Game #||FullTiltPoker.fr Game #||Full Tilt Poker Tournament Summary||Full Tilt Poker.fr Tournament Summary"; }
        }

        public static string GetGameNumber(string Hand, string Filename)
        {
            return CommonFunctions.GetBetween(Hand, "Game #", ":", false);
        }

        /// <summary>
        /// Takes hands and tournament summaries alike; a text that throws while parsing gives "Parsing Error".
        /// </summary>
        public static string ProcessHand(string Hand, string Filename)
        {
            // Every exception is swallowed into the sentinel.
            try { return new FullTiltImporter(Hand).ToString(); }
            catch { return "Parsing Error"; }
        }

        public static string ProcessSummary(string Hand, string Filename)
        {
            return ProcessHand(Hand, Filename);
        }

        /// <summary>
        /// Same parse as ProcessHand; a hand comes back as seat lines (Amount = seat, Cards = stack) and
        /// detail lines with "Parser_Version_2", anything else (sentinel or summary XML) as ProcessHand gives it.
        /// </summary>
        public static string ProcessHandVersion2(string Hand, string Filename, out List<HandLine> handLines, out HandDetailSection handDetailSection)
        {
            handLines = new List<HandLine>();
            handDetailSection = new HandDetailSection();
            FullTiltImporter ft;
            try { ft = new FullTiltImporter(Hand); }
            catch { return "Parsing Error"; }
            // Sentinel strings and summary XML come back unchanged; summaries never set
            // GameNumber.
            if (ft.HD.GameNumber == null || !ft.Result.StartsWith("<")) return ft.Result;
            // Only seats 1 to 10 are listed.
            for (int i = 1; i <= 10; i++)
                if (ft.playersAtSeats.ContainsKey(i))
                    handLines.Add(new HandLine(ft.playersAtSeats[i].PlayerName, "Seat", i, ft.playersAtSeats[i].StackSize.ToString()));
            foreach (DetailLine d in ft.details)
                handLines.Add(new HandLine(d.PlayerName ?? "", d.Action, d.Amount, d.Cards ?? ""));
            HandDetails hd = ft.HD;
            handDetailSection.SiteName = hd.SiteName; handDetailSection.GameNumber = hd.GameNumber;
            handDetailSection.ThePokerGame = hd.ThePokerGame; handDetailSection.ThePokerGameType = hd.ThePokerGameType;
            handDetailSection.BigBlindAmount = hd.BigBlindAmount; handDetailSection.SmallBlindAmount = hd.SmallBlindAmount;
            handDetailSection.Ante = hd.Ante; handDetailSection.HandDate = hd.HandDate; handDetailSection.TableName = hd.TableName;
            handDetailSection.RealMoney = hd.IsRealMoney; handDetailSection.IsTourney = hd.IsTourney;
            handDetailSection.TourneyBuyin = hd.TourneyBuyin; handDetailSection.TourneyEntryFee = hd.TourneyEntryFee;
            handDetailSection.TourneyNumber = hd.TourneyNumber ?? ""; handDetailSection.TourneyType = hd.TourneyType ?? "";
            handDetailSection.TourneyTables = hd.TourneyTables; handDetailSection.TourneySpeed = hd.TourneySpeed;
            handDetailSection.TourneySize = hd.TourneySize; handDetailSection.ButtonSeat = hd.ButtonSeat;
            handDetailSection.Currency = hd.Currency; handDetailSection.MaxTableSeats = hd.MaxTableSeats;
            return "Parser_Version_2";
        }

        private static readonly Regex Header = new Regex(@"Game #(?<num>\d+): (?<table>.+) - (?<sb>[^ /]+)/(?<bb>\S+)(?: Ante (?<ante>\S+))? - (?<game>[^\[]+?) - (?<time>\d+:\d\d:\d\d) \w+ - (?<date>\d{4}/\d\d/\d\d)");
        private static readonly Regex SeatLine = new Regex(@"^Seat (\d+): (.+?) \(([$€£]?[\d,.]+)\)");

        public FullTiltImporter(string Hand)
            : base(Hand)
        {
        }

        protected override string Import()
        {
            // Stripping "\r" and dropping empty entries lets CRLF and blank lines pass.
            string[] lines = Hand.Replace("\r", "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            HD.SiteName = "Full Tilt";
            // Summaries are checked before the hand header because they have no "Game #" header.
            if (Hand.Contains("Tournament Summary ")) return Summary(lines);

            // The leading space matches every "Game #" heading variant in HandSplitText.
            int h = Array.FindIndex(lines, l => l.Contains(" Game #"));
            if (h < 0) return "SKIP_HAND";
            Match m = Header.Match(lines[h]);
            if (!m.Success || SetGame(m.Groups["game"].Value) != null) return "INVALID_GAME";

            // Hands seen from outside ET carry the ET time in brackets after the local one.
            Match et = Regex.Match(lines[h], @"\[(?<time>\d+:\d\d:\d\d) ET - (?<date>\d{4}/\d\d/\d\d)\]");
            // The ET time is preferred so that hands read in other time zones agree.
            Match when = et.Success ? et : m;
            HD.HandDate = DateTime.ParseExact(when.Groups["date"].Value + " " + when.Groups["time"].Value, "yyyy/MM/dd H:mm:ss", CultureInfo.InvariantCulture);
            HD.GameNumber = m.Groups["num"].Value;
            HD.SmallBlindAmount = Amount(m.Groups["sb"].Value);
            HD.BigBlindAmount = Amount(m.Groups["bb"].Value);
            if (m.Groups["ante"].Success) HD.Ante = Amount(m.Groups["ante"].Value);
            // A currency sign in the buy-in or the small blind marks real money.
            HD.IsRealMoney = Regex.IsMatch(m.Groups["table"].Value + m.Groups["sb"].Value, "[$€£]");
            // The sign may be anywhere on the header line; play money also gets USD.
            HD.Currency = lines[h].Contains("€") ? CurrencyType.Currency_Euro : lines[h].Contains("£") ? CurrencyType.Currency_GBP : CurrencyType.Currency_USD;

            // A tourney table reads "$10 + $1 Sit & Go (Turbo) (236467712), Table 1", a ring table "Table Kiln (6 max)".
            string table = m.Groups["table"].Value;
            Match t = Regex.Match(table, @"\((\d+)\), Table (\S+)");
            HD.IsTourney = t.Success;
            // The appended " (" gives a ring table without "(6 max)" an end marker; a tourney
            // table becomes "236467712 1".
            HD.TableName = CommonFunctions.FixTableName(t.Success ? t.Groups[1].Value + " " + t.Groups[2].Value : CommonFunctions.GetBetween(table + " (", "Table ", " (", false));
            Match max = Regex.Match(table, @"(\d+) max");
            // Without "N max", the table has 2 seats if it reads "heads up" and 9 otherwise.
            HD.MaxTableSeats = max.Success ? int.Parse(max.Groups[1].Value) : table.Contains("heads up") ? 2 : 9;
            if (HD.IsTourney)
            {
                HD.TourneyNumber = t.Groups[1].Value;
                Match b = Regex.Match(table, @"^([$€£]?[\d,.]+) \+ ([$€£]?[\d,.]+)");
                if (b.Success) { HD.TourneyBuyin = Amount(b.Groups[1].Value); HD.TourneyEntryFee = Amount(b.Groups[2].Value); }
                int tables;
                int.TryParse(t.Groups[2].Value, out tables);
                // A table number that does not parse leaves 0, which is raised to 1.
                HD.TourneyTables = Math.Max(tables, 1);
                // "Super Turbo" is tested first because it also contains "Turbo".
                HD.TourneySpeed = table.Contains("Super Turbo") ? 3 : table.Contains("Turbo") ? 1 : 2;
            }
            Dictionary<string, RushTable> rush = FTPRushTables.GetTableList();
            if ((rush != null && rush.ContainsKey(HD.TableName)) || Array.Exists(FTPRushTables.GetRushStrings(), s => table.Contains(s)))
            {
                // Rush games move to the type three places on in PokerGameType; this leans on the
                // enum order, and only types up to LIMHoldem shift, so the cap types stay as they
                // are.
                if (HD.ThePokerGameType <= PokerGameType.LIMHoldem) HD.ThePokerGameType += 3;
                // A listed rush table's size overrides the one taken from the header.
                if (rush != null && rush.ContainsKey(HD.TableName)) HD.MaxTableSeats = rush[HD.TableName].TableSize;
            }

            bool summary = false;
            for (int n = h + 1; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                Match s = SeatLine.Match(line);
                // After "*** SUMMARY ***" only the rake and mucked cards are read.
                if (summary)
                {
                    if (line.Contains("| Rake ")) HD.RakeAmount = Amount(CommonFunctions.GetBetween(line, "| Rake ", "", false));
                    else if (line.StartsWith("Seat ") && line.Contains(" mucked ["))
                        Add(playersAtSeats[int.Parse(CommonFunctions.GetBetween(line, "Seat ", ":", false))].PlayerName, "Mucks", 0, Cards(line));
                }
                else if (line.StartsWith("*** SUMMARY ***")) summary = true;
                else if (line.StartsWith("*** HOLE CARDS ***")) Add(null, "DealingDownCards", 0, null);
                else if (line.StartsWith("*** FLOP ***")) Street("DealingFlop", line);
                else if (line.StartsWith("*** TURN ***")) Street("DealingTurn", line);
                else if (line.StartsWith("*** RIVER ***")) Street("DealingRiver", line);
                else if (s.Success)
                {
                    PlayerSeat seat = new PlayerSeat();
                    seat.SeatNumber = int.Parse(s.Groups[1].Value);
                    seat.PlayerName = s.Groups[2].Value;
                    seat.StackSize = Amount(s.Groups[3].Value);
                    playersAtSeats[seat.SeatNumber] = seat;
                    seatMap[seat.PlayerName] = seat.SeatNumber;
                    // Street totals start at zero so the indexer in Act and Put finds every seated
                    // player.
                    playerPutInThisStreet[seat.PlayerName] = 0;
                }
                else if (line.StartsWith("The button is in seat #")) HD.ButtonSeat = int.Parse(line.Substring(23));
                else if (line.StartsWith("Dealt to ")) Add(Who(line.Substring(9)), "HeroCards", 0, Cards(line));
                else if (line.StartsWith("Uncalled bet of "))
                {
                    string name = CommonFunctions.GetBetween(line, " returned to ", "", false);
                    // The amount is negated so the street total drops by the returned chips, while
                    // Put writes the line with the positive amount.
                    Put(name, "Returned", -Amount(line), true);
                }
                else Act(line);
            }
            // Worked number: stacks summing to 13500 give 9; Convert.ToInt32 rounds halves to
            // even, so 2250 gives 2.
            if (HD.IsTourney) HD.TourneySize = System.Convert.ToInt32(playersAtSeats.Values.Sum(p => p.StackSize) / 1500);
            return null;
        }

        /// <summary>
        /// Returns null for a game this importer reads, "INVALID_GAME" for any other.
        /// </summary>
        private string SetGame(string game)
        {
            if (game.Contains("Hold'em")) HD.ThePokerGame = PokerGame.TexasHoldem;
            else if (game.Contains("Omaha")) HD.ThePokerGame = game.Contains("H/L") || game.Contains("Hi/Lo") ? PokerGame.OmahaHiLo : PokerGame.Omaha;
            else return "INVALID_GAME";
            // "Cap No" and "Cap Pot" are tested before "No Limit" and "Pot Limit" because the cap
            // names contain them; Omaha also gets these Hold'em-named types.
            HD.ThePokerGameType = game.Contains("Cap No") ? PokerGameType.CapNLHoldem : game.Contains("Cap Pot") ? PokerGameType.CapPLHoldem
                : game.Contains("No Limit") ? PokerGameType.NLHoldem : game.Contains("Pot Limit") ? PokerGameType.PLHoldem : PokerGameType.LIMHoldem;
            return null;
        }

        /// <summary>
        /// Bets and calls carry the chips added; "raises to" carries the street total, so the chips already in come off.
        /// </summary>
        private void Act(string line)
        {
            // Lines that start with no seated name, such as chat, are ignored.
            string name = Who(line);
            if (name == null) return;
            string rest = line.Substring(name.Length + 1);
            if (rest == "folds") Add(name, "Folds", 0, null);
            else if (rest == "checks") Add(name, "Checks", 0, null);
            else if (rest.StartsWith("calls ")) Put(name, "Calls", Amount(rest), true);
            else if (rest.StartsWith("bets ")) Put(name, "Bets", Amount(rest), true);
            else if (rest.StartsWith("raises to ")) Put(name, "Raises", Amount(rest) - playerPutInThisStreet[name], true);
            else if (rest.StartsWith("antes ")) Put(name, "PostedAnte", Amount(rest), false);
            else if (rest.StartsWith("posts "))
                Put(name, rest.Contains(" dead ") ? "PostedDead" : rest.Contains("small blind") ? "PostedSB" : rest.Contains("big blind") ? "PostedBB" : "PostedBlind", Amount(rest), !rest.Contains(" dead "));
            else if (rest.StartsWith("shows [")) Add(name, "Shows", 0, Cards(rest));
            else if ((rest.StartsWith("wins the ") || rest.StartsWith("ties for the ")) && rest.Contains(" pot"))
                Add(name, "Wins", Amount(CommonFunctions.GetBetween(rest, "(", ")", false)), null);
        }

        /// <summary>
        /// A tournament summary: places and prizes of every player, with HandDate "start|end".
        /// </summary>
        private string Summary(string[] lines)
        {
            string head = Array.Find(lines, l => l.Contains("Tournament Summary "));
            // The SetGame result is ignored, so a summary of an unknown game is still written.
            SetGame(head);
            HD.IsTourney = true;
            // RightToLeft takes the last parenthesised number in the heading as the tourney
            // number.
            HD.TourneyNumber = Regex.Match(head, @"\((\d+)\)", RegexOptions.RightToLeft).Groups[1].Value;
            HD.TourneySpeed = head.Contains("Super Turbo") ? 3 : head.Contains("Turbo") ? 1 : 2;
            Match b = Regex.Match(Hand, @"Buy-In: ([$€£]?[\d,.]+)(?: \+ ([$€£]?[\d,.]+))?");
            if (b.Success) HD.TourneyBuyin = Amount(b.Groups[1].Value);
            if (b.Groups[2].Success) HD.TourneyEntryFee = Amount(b.Groups[2].Value);
            // With no buy-in match the value is empty, so the summary counts as play money in USD.
            HD.IsRealMoney = Regex.IsMatch(b.Value, "[$€£]");
            HD.Currency = b.Value.Contains("€") ? CurrencyType.Currency_Euro : b.Value.Contains("£") ? CurrencyType.Currency_GBP : CurrencyType.Currency_USD;
            Match size = Regex.Match(Hand, @"(\d+) Entries");
            if (size.Success) HD.TourneySize = int.Parse(size.Groups[1].Value);
            Match start = Regex.Match(Hand, @"Tournament started: (\d{4}/\d\d/\d\d \d+:\d\d:\d\d)"), end = Regex.Match(Hand, @"Tournament finished: (\d{4}/\d\d/\d\d \d+:\d\d:\d\d)");
            // A summary without a start time throws here, and ProcessHand turns that into "Parsing
            // Error".
            HD.HandDate = DateTime.ParseExact(start.Groups[1].Value, "yyyy/MM/dd H:mm:ss", CultureInfo.InvariantCulture);
            // With no finish time the range ends at the start time.
            DateTime last = end.Success ? DateTime.ParseExact(end.Groups[1].Value, "yyyy/MM/dd H:mm:ss", CultureInfo.InvariantCulture) : HD.HandDate;

            // Place lines read "1: Player1 (2110), $45" or "4: Player4"; the bracket and the prize are optional.
            foreach (string line in lines)
            {
                Match p = Regex.Match(line.Trim(), @"^(\d+): (.+?)(?: \([^)]*\))?(?:, (.*))?$");
                if (!p.Success) continue;
                Add(p.Groups[2].Value, "TourneyFinished", int.Parse(p.Groups[1].Value), null);
                // A prize is only recorded when the text after the comma is a plain amount.
                if (Regex.IsMatch(p.Groups[3].Value, @"^[$€£]?[\d,.]+$")) Add(p.Groups[2].Value, "TourneyWinnings", Amount(p.Groups[3].Value), null);
            }
            string date = HD.HandDate.ToString("MMM dd,yyyy HH:mm:ss");
            // The HandDate rewrite only takes effect if Convert writes HandDate in exactly this
            // format.
            return Convert().Replace("<HandDetails ", "<HandDetails IsSummary=\"true\" ")
                .Replace("HandDate=\"" + date + "\"", "HandDate=\"" + date + "|" + last.ToString("MMM dd,yyyy HH:mm:ss") + "\"");
        }

        /// <summary>
        /// The longest seated name the line starts with, followed by a space; null for other lines (chat, notices).
        /// </summary>
        private string Who(string line)
        {
            string who = null;
            foreach (string name in seatMap.Keys)
                if (line.StartsWith(name + " ") && (who == null || name.Length > who.Length)) who = name;
            return who;
        }

        private void Street(string action, string line)
        {
            // The keys are copied first so the values can be reset while looping; changing a
            // dictionary during its own enumeration can throw.
            foreach (string name in new List<string>(playerPutInThisStreet.Keys)) playerPutInThisStreet[name] = 0;
            Add(null, action, 0, Cards(line));
        }

        /// <summary>
        /// Adds the line and counts the amount as put in this street unless it is dead money or an ante;
        /// a negative amount is written as the positive amount given back.
        /// </summary>
        private void Put(string name, string action, decimal amount, bool live)
        {
            Add(name, action, Math.Abs(amount), null);
            if (live) playerPutInThisStreet[name] += amount;
        }

        /// <summary>
        /// The first number in the text, with thousands commas and currency signs dropped: "$1,500.25, and is all in" gives 1500.25.
        /// </summary>
        internal static decimal Amount(string text)
        {
            // A text with no digit throws.
            return decimal.Parse(Regex.Match(text, @"\d[\d,]*(\.\d+)?").Value.Replace(",", ""), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The cards in the last brackets of the line without spaces: "*** TURN *** [2c 7d Js] [Qh]" gives "Qh".
        /// </summary>
        internal static string Cards(string line)
        {
            int open = line.LastIndexOf('[');
            // A line without brackets throws.
            return line.Substring(open + 1, line.LastIndexOf(']') - open - 1).Replace(" ", "");
        }
    }
}
