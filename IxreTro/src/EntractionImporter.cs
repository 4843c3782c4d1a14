using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace IxreTro
{
    /// <summary>
    /// Reads the room's text: a "Game #" header with game, limit, stakes and date, "Table:", "Dealer: Seat n",
    /// the "Players:" seat list, one post or action a line, "Dealt to", "Flop:"/"Turn:"/"River:" boards,
    /// shows and wins, "Rake:" and a closing "Game ended" line.
    /// </summary>
    public class EntractionImporter : TextHandImporter
    {
        #region Public Static Variables

        public static string SiteName
        {
            get { return "Entraction"; }
        }

        public static string HandSplitText
        {
            get { return "Game #"; }
        }

        public static string GetGameNumber(string Hand, string Filename)
        {
            // \s* allows spaces between '#' and the number.
            return Regex.Match(Hand, @"Game #\s*(\d+)").Groups[1].Value;
        }

        public static string ProcessHand(string Hand, string Filename)
        {
            // CR is removed here, before the constructor, so Import sees LF-only text.
            return new EntractionImporter(Hand.Replace("\r", "")).ToString();
        }

        #endregion

        /// <summary>
        /// Groups: 1 game number, 2 optional tourney number, 3 game, 4 limit, 5 and 6 blinds, 7
        /// date and time. "Texas Hold'em No Limit $0.25/$0.50 - " followed by the date gives 0.25
        /// and 0.50.
        /// </summary>
        private static readonly Regex Header = new Regex(@"^Game #\s*(\d+): (?:Tournament #(\d+) )?(Texas Hold'em|Omaha Hi/Lo|Omaha) (No Limit|Pot Limit|Limit) \D*([\d.,]+)\D*/\D*([\d.,]+)\D*? - (\d{4}-\d\d-\d\d \d\d:\d\d:\d\d)");

        public EntractionImporter(string Hand)
            : base(Hand)
        {
        }

        protected override string Import()
        {
            HD.SiteName = SiteName;
            HD.IsRealMoney = true;
            // "Game ended" must open a line after the first one. A hand without it is treated as
            // cut off.
            if (!Hand.Contains("\nGame ended"))
                return "SKIP_HAND";
            // The first match wins: euro, then pound, then " SEK", otherwise USD.
            HD.Currency = Hand.Contains("€") ? CurrencyType.Currency_Euro : Hand.Contains("£") ? CurrencyType.Currency_GBP : Hand.Contains(" SEK") ? CurrencyType.Currency_SEK : CurrencyType.Currency_USD;
            Match m;
            foreach (string Line in Hand.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (Line.StartsWith("Game #"))
                {
                    m = Header.Match(Line);
                    if (!m.Success)
                        return "INVALID_GAME";
                    HD.GameNumber = m.Groups[1].Value;
                    // Group 2 succeeds only when "Tournament #" follows the game number.
                    HD.IsTourney = m.Groups[2].Success;
                    HD.TourneyNumber = m.Groups[2].Value;
                    string Game = m.Groups[3].Value, Limit = m.Groups[4].Value;
                    SetGame(Game == "Texas Hold'em" ? PokerGame.TexasHoldem : Game == "Omaha" ? PokerGame.Omaha : PokerGame.OmahaHiLo,
                        Limit == "No Limit" ? PokerGameType.NLHoldem : Limit == "Pot Limit" ? PokerGameType.PLHoldem : PokerGameType.LIMHoldem, Num(m.Groups[5].Value), Num(m.Groups[6].Value));
                    HD.HandDate = DateTime.ParseExact(m.Groups[7].Value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (Line.StartsWith("Table: "))
                    HD.TableName = Line.Substring(7);
                else if (Line.StartsWith("Dealer: Seat "))
                    HD.ButtonSeat = int.Parse(Line.Substring(13));
                else if (Line.StartsWith("Buy-in: "))
                {
                    // The first two numbers on the line are the buy-in and the fee, so "Buy-in:
                    // $10 + $1" gives 10 and 1.
                    MatchCollection Buyin = Regex.Matches(Line, @"[\d.,]+");
                    HD.TourneyBuyin = Num(Buyin[0].Value);
                    HD.TourneyEntryFee = Num(Buyin[1].Value);
                }
                else if ((m = SeatRegex.Match(Line)).Success)
                    AddSeat(int.Parse(m.Groups[1].Value), m.Groups[2].Value, Num(m.Groups[3].Value));
                else if (Line.StartsWith("Dealt to "))
                {
                    hero = CommonFunctions.GetBetween(Line, "Dealt to ", ": [", false);
                    Add(hero, "HeroCards", 0, Cards(Line));
                }
                else if (Line.StartsWith("Flop: ["))
                    NewStreet("DealingFlop", Cards(Line));
                else if (Line.StartsWith("Turn: ["))
                    NewStreet("DealingTurn", Cards(Line));
                else if (Line.StartsWith("River: ["))
                    NewStreet("DealingRiver", Cards(Line));
                else if (Line.StartsWith("Rake: "))
                    HD.RakeAmount = Num(Regex.Match(Line, @"[\d.,]+").Value);
                else
                    ParseLine(Line.Replace(" and is all-in", ""));
            }
            // GameNumber stays null when no "Game #" line was read.
            return HD.GameNumber == null ? "SKIP_HAND" : Finish();
        }
    }
}
