using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
// Amount and Cards read the text as Full Tilt's do.
using static IxreTro.FullTiltImporter;

namespace IxreTro
{
    public class WinamaxImporter : BaseImporter
    {
        public static string HandSplitText
        {
            get { return "Winamax Poker - ||T14 Poker - "; }
        }

        public static string GetGameNumber(string Hand, string Filename)
        {
            return CommonFunctions.GetBetween(Hand, "HandId: #", " - ", false);
        }

        /// <summary>
        /// Takes hands and tournament summaries alike; a text that throws while parsing gives "Parsing Error".
        /// </summary>
        public static string ProcessHand(string Hand, string Filename)
        {
            try { return new WinamaxImporter(Hand).ToString(); }
            catch { return "Parsing Error"; }
        }

        public static string ProcessSummary(string Hand, string Filename)
        {
            return ProcessHand(Hand, Filename);
        }

        private static readonly Regex Header = new Regex(@"Poker - (?<kind>.+) - HandId: #(?<num>[\d-]+) - (?<game>.+) \((?<blinds>[^)]+)\) - (?<date>\d{4}/\d\d/\d\d \d\d:\d\d:\d\d)");
        private static readonly Regex TableLine = new Regex(@"^Table: '(?<name>.*)' (?<max>\d+)-max \((?<money>\w+) money\) Seat #(?<button>\d+) is the button");
        /// <summary>
        /// Anything after a comma inside the parentheses is ignored; only the stack is read.
        /// </summary>
        private static readonly Regex SeatLine = new Regex(@"^Seat (\d+): (.+?) \(([\d,.]+)€?(?:,[^)]*)?\)");

        public WinamaxImporter(string Hand)
            : base(Hand)
        {
        }

        protected override string Import()
        {
            // Dropping "\r" lets CRLF text split on '\n'; blank lines are discarded.
            string[] lines = Hand.Replace("\r", "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            HD.SiteName = "Winamax";
            HD.Currency = CurrencyType.Currency_Euro;
            // Summaries have no HandId or Table line, so they branch off before those checks.
            if (Hand.Contains("Tournament summary ")) return Summary(lines);

            int h = Array.FindIndex(lines, l => l.Contains(" - HandId: #"));
            int tl = Array.FindIndex(lines, l => l.StartsWith("Table: '"));
            if (h < 0 || tl < 0 || !Hand.Contains("*** SUMMARY ***")) return "SKIP_HAND";
            Match m = Header.Match(lines[h]), t = TableLine.Match(lines[tl]);
            if (!m.Success || !t.Success) return "INVALID_GAME";
            string game = m.Groups["game"].Value.ToLower();
            // Hi/lo is tested before "omaha " so it is not taken for plain Omaha.
            if (game.StartsWith("holdem")) HD.ThePokerGame = PokerGame.TexasHoldem;
            else if (game.StartsWith("omaha8") || game.Contains("hi/lo") || game.Contains("hi-lo")) HD.ThePokerGame = PokerGame.OmahaHiLo;
            else if (game.StartsWith("omaha ")) HD.ThePokerGame = PokerGame.Omaha;
            else return "INVALID_GAME";
            // Any game not ending in no limit or pot limit counts as limit.
            HD.ThePokerGameType = game.EndsWith("no limit") ? PokerGameType.NLHoldem : game.EndsWith("pot limit") ? PokerGameType.PLHoldem : PokerGameType.LIMHoldem;

            HD.GameNumber = m.Groups["num"].Value;
            HD.HandDate = DateTime.ParseExact(m.Groups["date"].Value, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            // Blinds read "0.01€/0.02€", or "10/40/80" with the ante first in a tourney.
            string[] blinds = m.Groups["blinds"].Value.Split('/');
            // "0.01€/0.02€" gives k = 0 and no ante. "10/40/80" gives k = 1, ante 10, small blind
            // 40, big blind 80. A single value makes k negative and throws, which ProcessHand
            // turns into "Parsing Error".
            int k = blinds.Length - 2;
            if (k > 0) HD.Ante = Amount(blinds[0]);
            HD.SmallBlindAmount = Amount(blinds[k]);
            HD.BigBlindAmount = Amount(blinds[k + 1]);

            string kind = m.Groups["kind"].Value;
            HD.IsTourney = kind.Contains("buyIn:");
            HD.IsRealMoney = t.Groups["money"].Value == "real";
            HD.MaxTableSeats = int.Parse(t.Groups["max"].Value);
            HD.ButtonSeat = int.Parse(t.Groups["button"].Value);
            HD.TableName = CommonFunctions.FixTableName(t.Groups["name"].Value);
            if (HD.IsTourney)
            {
                // A tourney table is named "Expresso(123456789)#0": tourney number, then table number.
                Match n = Regex.Match(t.Groups["name"].Value, @"\((\d+)\)#(\d+)");
                HD.TourneyNumber = n.Groups[1].Value;
                // A table number of 0, or a name without the pattern, gives 1. On no match,
                // TourneyNumber is empty.
                HD.TourneyTables = n.Success ? Math.Max(int.Parse(n.Groups[2].Value), 1) : 1;
                Buyin(kind, "buyIn: ");
            }

            bool summary = false;
            for (int i = h + 1; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                Match s = SeatLine.Match(line);
                // Checked first so the seat lines repeated under SUMMARY are not read as new
                // seats.
                if (summary)
                {
                    if (line.StartsWith("Total pot ") && line.Contains("| Rake ")) HD.RakeAmount = Amount(CommonFunctions.GetBetween(line, "| Rake ", "", false));
                }
                else if (line.StartsWith("*** SUMMARY ***") || line.StartsWith("*** SHOW DOWN ***"))
                {
                    Uncalled();
                    // After SHOW DOWN, parsing goes on so shows and collected lines are still
                    // read.
                    summary = line.StartsWith("*** SUMMARY ***");
                }
                else if (line.StartsWith("*** PRE-FLOP ***")) Add(null, "DealingDownCards", 0, null);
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
                    // Starting each seated name at 0 lets Put's += and the raise lookup find the
                    // key.
                    playerPutInThisStreet[seat.PlayerName] = 0;
                }
                else if (line.StartsWith("Dealt to ")) Add(Who(line.Substring(9)), "HeroCards", 0, Cards(line));
                else Act(line);
            }
            return null;
        }

        /// <summary>
        /// Bets and calls carry the chips added; "raises 0.04€ to 0.06€" carries the street total after "to",
        /// so the chips already in come off.
        /// </summary>
        private void Act(string line)
        {
            string name = Who(line);
            if (name == null) return;
            string rest = line.Substring(name.Length + 1);
            if (rest == "folds") Add(name, "Folds", 0, null);
            else if (rest == "checks") Add(name, "Checks", 0, null);
            else if (rest.StartsWith("calls ")) Put(name, "Calls", Amount(rest), true);
            else if (rest.StartsWith("bets ")) Put(name, "Bets", Amount(rest), true);
            else if (rest.StartsWith("raises ")) Put(name, "Raises", Amount(CommonFunctions.GetBetween(rest, " to ", "", false)) - playerPutInThisStreet[name], true);
            else if (rest.StartsWith("posts ante ")) Put(name, "PostedAnte", Amount(rest), false);
            else if (rest.StartsWith("posts "))
                Put(name, rest.Contains(" dead ") ? "PostedDead" : rest.Contains("small blind") ? "PostedSB" : rest.Contains("big blind") ? "PostedBB" : "PostedBlind", Amount(rest), !rest.Contains(" dead "));
            else if (rest.StartsWith("shows [")) Add(name, "Shows", 0, Cards(rest));
            else if (rest.StartsWith("collected "))
            {
                // Any unmatched excess is returned before the pot is paid.
                Uncalled();
                Add(name, "Wins", Amount(rest), null);
            }
        }

        /// <summary>
        /// The room writes no line for a bet nobody matched, so the part of the top street total above the
        /// next highest goes back to its player before the street ends or the pot is paid.
        /// </summary>
        private void Uncalled()
        {
            string top = null;
            decimal max = 0, next = 0;
            foreach (KeyValuePair<string, decimal> p in playerPutInThisStreet)
            {
                // Tracks the highest and second-highest street totals. A tie at the top moves the
                // old max into next, so max equals next and nothing is returned.
                if (p.Value > max) { next = max; max = p.Value; top = p.Key; }
                else if (p.Value > next) next = p.Value;
            }
            if (top == null || max == next) return;
            Add(top, "Returned", max - next, null);
            // Bringing the top total down to next makes a repeat call return nothing, as happens
            // at SHOW DOWN, SUMMARY and each "collected".
            playerPutInThisStreet[top] = next;
        }

        /// <summary>
        /// A tournament summary holds the hero's result only; HandDate is "start|start + time played".
        /// </summary>
        private string Summary(string[] lines)
        {
            HD.IsTourney = true;
            // RightToLeft takes the last parenthesised number on the line.
            HD.TourneyNumber = Regex.Match(Array.Find(lines, l => l.Contains("Tournament summary ")), @"\((\d+)\)", RegexOptions.RightToLeft).Groups[1].Value;
            Buyin(Hand, "Buy-In : ");
            Match size = Regex.Match(Hand, @"Registered players : (\d+)");
            if (size.Success) HD.TourneySize = int.Parse(size.Groups[1].Value);
            // With no start line this throws, and ProcessHand returns "Parsing Error".
            HD.HandDate = DateTime.ParseExact(Regex.Match(Hand, @"Tournament started (\d{4}/\d\d/\d\d \d\d:\d\d:\d\d)").Groups[1].Value, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            // Every part is optional: "1h 5min 3s" gives 3600 + 300 + 3 = 3903 seconds after the
            // start.
            Match played = Regex.Match(Hand, @"You played (?:(\d+)h ?)?(?:(\d+)min ?)?(?:(\d+)s)?");
            DateTime last = HD.HandDate;
            for (int g = 1; g <= 3; g++)
                if (played.Groups[g].Success) last = last.AddSeconds(int.Parse(played.Groups[g].Value) * (g == 1 ? 3600 : g == 2 ? 60 : 1));

            string player = CommonFunctions.GetBetween(Array.Find(lines, l => l.StartsWith("Player : ")) ?? "", "Player : ", "", false);
            Match place = Regex.Match(Hand, @"You finished in (\d+)"), won = Regex.Match(Hand, @"You won ([\d,.]+)");
            if (place.Success) Add(player, "TourneyFinished", int.Parse(place.Groups[1].Value), null);
            if (won.Success) Add(player, "TourneyWinnings", Amount(won.Groups[1].Value), null);
            string date = HD.HandDate.ToString("MMM dd,yyyy HH:mm:ss");
            // The replace only takes effect if Convert writes HandDate in the same format as date.
            return Convert().Replace("<HandDetails ", "<HandDetails IsSummary=\"true\" ")
                .Replace("HandDate=\"" + date + "\"", "HandDate=\"" + date + "|" + last.ToString("MMM dd,yyyy HH:mm:ss") + "\"");
        }

        /// <summary>
        /// Reads "0.92€ + 0.08€" after the marker as buy-in and fee; a euro buy-in makes the tourney real money.
        /// </summary>
        private void Buyin(string text, string marker)
        {
            Match b = Regex.Match(text, Regex.Escape(marker) + @"([\d,.]+)(€?) \+ ([\d,.]+)");
            if (!b.Success) return;
            HD.TourneyBuyin = Amount(b.Groups[1].Value);
            HD.TourneyEntryFee = Amount(b.Groups[3].Value);
            // Only a euro sign after the buy-in marks real money.
            HD.IsRealMoney = b.Groups[2].Value != "";
            HD.TourneySpeed = text.ToLower().Contains("turbo") ? 1 : 2;
        }

        /// <summary>
        /// The longest seated name the line starts with, followed by a space; null for other lines.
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
            // The previous street's unmatched excess goes back before the totals are cleared.
            Uncalled();
            // The keys are copied because assigning through the indexer while enumerating the
            // dictionary throws.
            foreach (string name in new List<string>(playerPutInThisStreet.Keys)) playerPutInThisStreet[name] = 0;
            Add(null, action, 0, Cards(line));
        }

        /// <summary>
        /// Adds the line and counts the amount as put in this street unless it is dead money or an ante.
        /// </summary>
        private void Put(string name, string action, decimal amount, bool live)
        {
            Add(name, action, amount, null);
            // Antes and dead money are left out so a later raise's "to" total subtracts only live
            // chips from this street.
            if (live) playerPutInThisStreet[name] += amount;
        }
    }
}
