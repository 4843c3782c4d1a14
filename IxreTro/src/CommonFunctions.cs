/*
 * Static helpers used when reading poker hand histories: they lazily cache three configuration
 * values, convert card, starting-hand, action-sequence and street codes to text and back, map game
 * and currency enums to and from strings, cut substrings between markers, and work out tournament
 * finishing places from one hand's chip movements. They also bucket tournament stacks into
 * big-blind groups, create per-user data folders on demand, append text to log files and parse
 * currency amounts whose decimal and grouping separators are inferred. The only mutable shared
 * state is the configuration flag and its three cached values. The code tables are read-only
 * arrays whose positions are the codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;

namespace IxreTro
{
    public static class CommonFunctions
    {
        /// <summary>
        /// Set to true even when reading the file fails, so a failed read is not retried on every
        /// property access; only ReloadConfigurationFile reads again.
        /// </summary>
        private static bool ConfigurationLoaded = false;

        /// <summary>
        /// Copies of the Configuration values, valid only once LoadConfiguration has run.
        /// </summary>
        private static decimal defaultTourneyRake;
        private static decimal defaultTourneyTotalBuyin;
        private static bool williamHillAlternateDateFormat;

        /// <summary>
        /// Position in this array is the action code: "F" is 0, the "X" block is 1 to 22 (ending
        /// with "X"), "B" 23 to 44, "C" 45 to 66 and "R" 67 to 88. No entry is longer than four
        /// letters, which is why GetActionInt truncates to four before searching.
        /// </summary>
        private static readonly string[] ActionStrings = new string[]
        {
            "F",
            "XF", "XCF", "XCCF", "XCCC", "XCCR", "XCC", "XCRF", "XCRC", "XCRR", "XCR", "XC",
            "XRF", "XRCF", "XRCC", "XRCR", "XRC", "XRRF", "XRRC", "XRRR", "XRR", "XR", "X",
            "BF", "BCF", "BCCF", "BCCC", "BCCR", "BCC", "BCRF", "BCRC", "BCRR", "BCR", "BC",
            "BRF", "BRCF", "BRCC", "BRCR", "BRC", "BRRF", "BRRC", "BRRR", "BRR", "BR", "B",
            "CF", "CCF", "CCCF", "CCCC", "CCCR", "CCC", "CCRF", "CCRC", "CCRR", "CCR", "CC",
            "CRF", "CRCF", "CRCC", "CRCR", "CRC", "CRRF", "CRRC", "CRRR", "CRR", "CR", "C",
            "RF", "RCF", "RCCF", "RCCC", "RCCR", "RCC", "RCRF", "RCRC", "RCRR", "RCR", "RC",
            "RRF", "RRCF", "RRCC", "RRCR", "RRC", "RRRF", "RRRC", "RRRR", "RRR", "RR", "R"
        };

        /// <summary>
        /// Position is the street ID used by GetStreetDescription; there are 41 entries, so valid
        /// IDs are 0 to 40.
        /// </summary>
        private static readonly string[] StreetDescriptions = new string[]
        {
            "Overall", "Flop", "Turn", "River",
            "Limped Flop", "Flop as PFR", "Flop vs PFR", "Flop as 3Bet", "Flop vs 3Bet",
            "Flop as 4Bet", "Flop vs 4Bet", "Flop Call 2 Raisers", "Flop Raise 2 Raisers", "Flop Limp Reraised",
            "Postflop Limped Flop", "Postflop as PFR", "Postflop vs PFR", "Postflop as 3Bet", "Postflop vs 3Bet",
            "Postflop as 4Bet", "Postflop vs 4Bet", "Postflop Call 2 Raisers", "Postflop Raise 2 Raisers", "Postflop Limp Reraised",
            "Could CBet Flop", "Could CBet Turn", "Could CBet River",
            "Facing CBet Flop", "Facing CBet Turn", "Facing CBet River",
            "Turn after Flop Check Raise", "River after Turn Check Raise",
            "Turn after Flop Raise", "River after Turn Raise",
            "Turn after skipping Flop CBet IP", "River after skipping Turn CBet IP",
            "Flop IP vs Skipped CBet", "Turn IP vs Skipped CBet", "River IP vs Skipped CBet",
            "Turn OOP vs Skipped Flop CBet", "River OOP vs Skipped Turn CBet"
        };

        /// <summary>
        /// Filled once during type initialisation with the 169 starting hands;
        /// GetHoleCardStringFromInt and GetHoleCardValueInt both rely on this fixed order.
        /// </summary>
        private static readonly string[] HoleCardStrings = BuildHoleCardStrings();

        /// <summary>
        /// Rereads unconditionally and overwrites the cached values, unlike the properties, which
        /// load only on first access.
        /// </summary>
        public static void ReloadConfigurationFile()
        {
            LoadConfiguration();
        }

        /// <summary>
        /// Each of the three configuration properties triggers LoadConfiguration on first read, so
        /// whichever property is read first loads all three values.
        /// </summary>
        public static decimal DefaultTourneyRake
        {
            get
            {
                if (!ConfigurationLoaded)
                {
                    LoadConfiguration();
                }
                return defaultTourneyRake;
            }
        }

        public static decimal DefaultTourneyTotalBuyin
        {
            get
            {
                if (!ConfigurationLoaded)
                {
                    LoadConfiguration();
                }
                return defaultTourneyTotalBuyin;
            }
        }

        public static bool WilliamHillAlternateDateFormat
        {
            get
            {
                if (!ConfigurationLoaded)
                {
                    LoadConfiguration();
                }
                return williamHillAlternateDateFormat;
            }
        }

        /// <summary>
        /// A read failure is swallowed, and the values are still copied from Configuration
        /// afterwards, so callers get whatever Configuration holds when its file could not be read.
        /// </summary>
        private static void LoadConfiguration()
        {
            try
            {
                Configuration.ReadConfigurationFile();
            }
            catch
            {
                // We couldn't read the configuration file, so use default values
            }

            // Marked loaded before the copies below; the copies themselves do not call back into
            // these properties.
            ConfigurationLoaded = true;

            williamHillAlternateDateFormat = Configuration.WilliamHillAlternateDateFormat;
            defaultTourneyTotalBuyin = Configuration.DefaultTourneyTotalBuyin;
            defaultTourneyRake = Configuration.DefaultTourneyRake;
        }

        /// <summary>
        /// Returns a string representation of a card from an integer code, Ace low within each suit:
        /// 1 - 13 are diamonds, 14 - 26 clubs, 27 - 39 hearts and 40 - 52 spades, e.g. 1 = Ad, 14 = Ac.
        /// </summary>
        /// <param name="CardVal">Integer code of the card</param>
        /// <returns>String representation of a card e.g. 3c or As</returns>
        public static string GetCardStringFromInt52(int CardVal)
        {
            // 0 stands for no card and gives an empty string.
            if (CardVal == 0) return "";

            // Shifts to a zero-based code so each suit is a block of 13: 0 to 12 diamonds, 13 to
            // 25 clubs, 26 to 38 hearts, and anything higher falls through to spades.
            CardVal--;

            string Suit;

            if (CardVal >= 0 && CardVal <= 12)
            {
                Suit = "d";
            }
            else if (CardVal >= 13 && CardVal <= 25)
            {
                Suit = "c";
            }
            else if (CardVal >= 26 && CardVal <= 38)
            {
                Suit = "h";
            }
            else
            {
                Suit = "s";
            }

            string CardStr = "";

            // Rank within the suit: 0 is the Ace, 1 to 8 give "2" to "9", then T, J, Q, K. For
            // example 50 becomes 49, which is spades, and 49 % 13 = 10 gives "Js".
            int modVal = CardVal % 13;
            if (modVal == 0)
            {
                CardStr = "A";
            }
            else if (modVal > 0 && modVal < 9)
            {
                CardStr = (modVal + 1).ToString();
            }
            else if (modVal == 9)
            {
                CardStr = "T";
            }
            else if (modVal == 10)
            {
                CardStr = "J";
            }
            else if (modVal == 11)
            {
                CardStr = "Q";
            }
            else if (modVal == 12)
            {
                CardStr = "K";
            }

            return CardStr + Suit;
        }

        /// <summary>
        /// Maps ordinal words "first" to "tenth" and digit strings "1" to "10" to their number,
        /// case-insensitively; anything else gives 0.
        /// </summary>
        public static int GetNumberIntFromText(string Text)
        {
            Text = Text.ToLower();

            if (Text == "tenth" || Text == "10")
                return 10;
            else if (Text == "ninth" || Text == "9")
                return 9;
            else if (Text == "eighth" || Text == "8")
                return 8;
            else if (Text == "seventh" || Text == "7")
                return 7;
            else if (Text == "sixth" || Text == "6")
                return 6;
            else if (Text == "fifth" || Text == "5")
                return 5;
            else if (Text == "fourth" || Text == "4")
                return 4;
            else if (Text == "third" || Text == "3")
                return 3;
            else if (Text == "second" || Text == "2")
                return 2;
            else if (Text == "first" || Text == "1")
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Keeps only ASCII digits, letters, spaces and round brackets, so "Table #5 (6-max)"
        /// becomes "Table 5 (6max)"; null or empty input gives an empty string.
        /// </summary>
        public static string FixTableName(string TableName)
        {
            if (TableName == null || TableName == "") return "";
            StringBuilder SB = new StringBuilder();
            for (int i = 0; i < TableName.Length; i++)
            {
                int letterValue = (int)TableName[i];
                if (letterValue >= 48 && letterValue <= 57) // numbers
                    SB.Append(TableName[i]);
                else if (letterValue >= 65 && letterValue <= 90) // Capital Leters
                    SB.Append(TableName[i]);
                else if (letterValue >= 97 && letterValue <= 122) // Small letters
                    SB.Append(TableName[i]);
                else if (letterValue == 32 || letterValue == 40 || letterValue == 41)	// Space, brackets
                    SB.Append(TableName[i]);
            }

            // Trimmed after filtering, because dropping characters can leave spaces at either end.
            return SB.ToString().Trim();
        }

        /// <summary>
        /// Returns the trimmed text after FirstSearch up to the next LastSearch, or to the end of
        /// the line when LastSearch is empty. For example, Line "Seat 3: Bob (1500 in chips)" with
        /// "(" and " in" gives "1500". Any exception, such as null input, gives an empty string.
        /// </summary>
        public static string GetBetween(string Line, string FirstSearch, string LastSearch, bool UseLastIndex)
        {
            try
            {
                if (UseLastIndex)
                {
                    if (!Line.Contains(FirstSearch)) return "";
                    // With UseLastIndex the start is after the last occurrence of FirstSearch,
                    // which helps when the marker also appears earlier in the line, for example
                    // inside a player name.
                    int firstSearchPos = Line.LastIndexOf(FirstSearch) + FirstSearch.Length;
                    int lastSearchPos;

                    if (LastSearch == "")
                    {
                        lastSearchPos = Line.Length;
                    }
                    else
                    {
                        // The end marker is searched only from the start position onward, so an
                        // earlier occurrence of LastSearch is ignored.
                        lastSearchPos = Line.IndexOf(LastSearch, firstSearchPos);
                    }

                    // If LastSearch is missing, lastSearchPos is -1 and Substring throws, which
                    // the catch turns into an empty string.
                    return Line.Substring(firstSearchPos, lastSearchPos - firstSearchPos).Trim();
                }
                else
                {
                    if (!Line.Contains(FirstSearch)) return "";
                    int firstSearchPos = Line.IndexOf(FirstSearch) + FirstSearch.Length;
                    int lastSearchPos;

                    if (LastSearch == "")
                    {
                        lastSearchPos = Line.Length;
                    }
                    else
                    {
                        lastSearchPos = Line.IndexOf(LastSearch, firstSearchPos);
                    }

                    // Catches both a missing end marker (-1) and an empty match without relying on
                    // an exception.
                    if (lastSearchPos > firstSearchPos)
                        return Line.Substring(firstSearchPos, lastSearchPos - firstSearchPos).Trim();
                    else
                        return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Same as GetBetween, except that with an empty LastSearch the result stops at the first
        /// "\n" after the start marker instead of running to the end of the text. This allows a
        /// single field to be read from a multi-line block.
        /// </summary>
        public static string GetBetweenStoppingAtLineBreak(string Line, string FirstSearch, string LastSearch, bool UseLastIndex)
        {
            try
            {
                if (UseLastIndex)
                {
                    if (!Line.Contains(FirstSearch)) return "";
                    int firstSearchPos = Line.LastIndexOf(FirstSearch) + FirstSearch.Length;
                    int lastSearchPos;

                    if (LastSearch == "")
                    {
                        lastSearchPos = Line.Length;

                        // A "\r" just before the "\n" is kept by Substring and then removed by
                        // Trim.
                        int lineBreakPos = Line.IndexOf("\n", firstSearchPos);
                        if (lineBreakPos >= 0) // If there's a line-break before the end of the string, it stops there
                            lastSearchPos = lineBreakPos;
                    }
                    else
                    {
                        lastSearchPos = Line.IndexOf(LastSearch, firstSearchPos);
                    }

                    // A missing LastSearch again gives -1, so Substring throws and the result is
                    // an empty string.
                    return Line.Substring(firstSearchPos, lastSearchPos - firstSearchPos).Trim();
                }
                else
                {
                    if (!Line.Contains(FirstSearch)) return "";
                    int firstSearchPos = Line.IndexOf(FirstSearch) + FirstSearch.Length;
                    int lastSearchPos;

                    if (LastSearch == "")
                    {
                        lastSearchPos = Line.Length;

                        int lineBreakPos = Line.IndexOf("\n", firstSearchPos);
                        if (lineBreakPos >= 0) // If there's a line-break before the end of the string, it stops there
                            lastSearchPos = lineBreakPos;
                    }
                    else
                    {
                        lastSearchPos = Line.IndexOf(LastSearch, firstSearchPos);
                    }

                    return Line.Substring(firstSearchPos, lastSearchPos - firstSearchPos).Trim();
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Any game other than the two Omaha variants is written as "TexasHoldem", matching the
        /// fallback in GetPokerGameFromString.
        /// </summary>
        public static string GetPokerGameString(PokerGame Game)
        {
            if (Game == PokerGame.Omaha)
                return "Omaha";
            else if (Game == PokerGame.OmahaHiLo)
                return "OmahaHiLo";
            else return "TexasHoldem";
        }

        /// <summary>
        /// Unknown currencies are written as "USD", the same default GetCurrencyFromString uses
        /// when reading.
        /// </summary>
        public static string GetCurrencyString(CurrencyType Currency)
        {
            try
            {
                if (Currency == CurrencyType.Currency_USD)
                    return "USD";
                else if (Currency == CurrencyType.Currency_Euro)
                    return "EUR";
                else if (Currency == CurrencyType.Currency_GBP)
                    return "GBP";
                else if (Currency == CurrencyType.Currency_SEK)
                    return "SEK";
                else
                    return "USD";
            }
            catch
            {
                return "USD";
            }
        }

        /// <summary>
        /// Unlike the reverse mapping, an unlisted game type gives an empty string, which
        /// GetPokerGameTypeFromString then reads back as NLHoldem.
        /// </summary>
        public static string GetPokerGameTypeString(PokerGameType GameType)
        {
            if (GameType == PokerGameType.LIMHoldem)
            {
                return "LIMHoldem";
            }
            else if (GameType == PokerGameType.NLHoldem)
            {
                return "NLHoldem";
            }
            else if (GameType == PokerGameType.PLHoldem)
            {
                return "PLHoldem";
            }
            else if (GameType == PokerGameType.RushNLHoldem)
            {
                return "RushNLHoldem";
            }
            else if (GameType == PokerGameType.RushPLHoldem)
            {
                return "RushPLHoldem";
            }
            else if (GameType == PokerGameType.RushLIMHoldem)
            {
                return "RushLIMHoldem";
            }
            else if (GameType == PokerGameType.CapNLHoldem)
            {
                return "CapNLHoldem";
            }
            else if (GameType == PokerGameType.CapPLHoldem)
            {
                return "CapPLHoldem";
            }
            else return "";
        }

        /// <summary>
        /// Returns the CurrencyType for a string representation of a currency.  If can't recognise, returns USD
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns></returns>
        public static CurrencyType GetCurrencyFromString(string Currency)
        {
            try
            {
                if (Currency == "USD")
                    return CurrencyType.Currency_USD;

                if (Currency == "EUR")
                    return CurrencyType.Currency_Euro;

                if (Currency == "GBP")
                    return CurrencyType.Currency_GBP;

                if (Currency == "SEK")
                    return CurrencyType.Currency_SEK;

                return CurrencyType.Currency_USD;
            }
            catch
            {
                return CurrencyType.Currency_USD;
            }
        }

        /// <summary>
        /// Returns a PokerGame for a string description
        /// </summary>
        /// <param name="Game"></param>
        /// <returns></returns>
        public static PokerGame GetPokerGameFromString(string Game)
        {
            if (Game == "Omaha")
                return PokerGame.Omaha;
            else if (Game == "OmahaHiLo")
                return PokerGame.OmahaHiLo;
            else return PokerGame.TexasHoldem;
        }

        /// <summary>
        /// Matching is exact and case-sensitive; anything unrecognised, including null or an empty
        /// string, becomes NLHoldem.
        /// </summary>
        public static PokerGameType GetPokerGameTypeFromString(string GameType)
        {
            if (GameType == "NLHoldem")
            {
                return PokerGameType.NLHoldem;
            }
            else if (GameType == "PLHoldem")
            {
                return PokerGameType.PLHoldem;
            }
            else if (GameType == "LIMHoldem")
            {
                return PokerGameType.LIMHoldem;
            }
            else if (GameType == "RushNLHoldem")
            {
                return PokerGameType.RushNLHoldem;
            }
            else if (GameType == "RushPLHoldem")
            {
                return PokerGameType.RushPLHoldem;
            }
            else if (GameType == "RushLIMHoldem")
            {
                return PokerGameType.RushLIMHoldem;
            }
            else if (GameType == "CapNLHoldem")
            {
                return PokerGameType.CapNLHoldem;
            }
            else if (GameType == "CapPLHoldem")
            {
                return PokerGameType.CapPLHoldem;
            }
            else
            {
                return PokerGameType.NLHoldem;
            }
        }

        /// <summary>
        /// Assigns finishing places from one hand: a player whose stack minus wagered plus won is
        /// exactly zero is busted. If exactly one player still has chips, that player is placed
        /// first. Busted players take the places after the survivors, with a larger starting stack
        /// giving a better place. Survivors are otherwise left out. Any exception gives an empty
        /// dictionary.
        /// </summary>
        public static Dictionary<string, int> GetCalculatedFinishes(Dictionary<string, decimal> Stacks, Dictionary<string, decimal> Wagered, Dictionary<string, decimal> Won)
        {
            try
            {
                Dictionary<string, int> Finish = new Dictionary<string, int>();
                int NumberAllocated = 0;

                // Busted players keyed by name, holding the stack they started the hand with,
                // which decides the order among them.
                Dictionary<string, decimal> Adjusted = new Dictionary<string, decimal>(); // List of stacks where the current chip count is zero

                foreach (KeyValuePair<string, decimal> Stack in Stacks)
                {
                    decimal wagered = 0;
                    decimal won = 0;
                    if (Wagered.ContainsKey(Stack.Key))
                        wagered = Wagered[Stack.Key];
                    if (Won.ContainsKey(Stack.Key))
                        won = Won[Stack.Key];

                    // A player missing from Wagered or Won counts as 0 there; only an exact zero
                    // counts as busted, and every other result counts as a survivor.
                    if ((Stack.Value - wagered) + won == 0)
                        Adjusted.Add(Stack.Key, Stack.Value);
                    else
                        NumberAllocated++;
                }

                // The survivor is found as the first player in Stacks who is not in Adjusted.
                if (NumberAllocated == 1)
                {
                    foreach (KeyValuePair<string, decimal> Stack in Stacks)
                    {
                        if (!Adjusted.ContainsKey(Stack.Key))
                        {
                            Finish.Add(Stack.Key, 1);
                            break;
                        }
                    }
                }

                // A single busted player finishes right behind all survivors, so 3 survivors make
                // that player 4th.
                if (Adjusted.Count == 1)
                {
                    foreach (KeyValuePair<string, decimal> Zero in Adjusted)
                        Finish.Add(Zero.Key, NumberAllocated + 1);
                }
                else if (Adjusted.Count > 1)
                {
                    // Starting stacks are sorted ascending and walked from the largest, so bigger
                    // stacks take better places.
                    List<decimal> Values = new List<decimal>();
                    foreach (KeyValuePair<string, decimal> Zero in Adjusted)
                        Values.Add(Zero.Value);
                    Values.Sort();

                    int NumberUniqueAllocated = 0;
                    int NumberEqualGroup = 0;
                    // Trace with 2 survivors and busted stacks 100, 200, 200: the first 200 places
                    // both tied players 3rd and leaves the counter at 2. The repeated 200 assigns
                    // nobody and leaves it at 2. The 100 player is then placed 5th.
                    for (int i = Values.Count - 1; i >= 0; i--)
                    {
                        decimal Value = Values[i];
                        NumberUniqueAllocated++;
                        NumberEqualGroup = 0;

                        foreach (KeyValuePair<string, decimal> Zero in Adjusted)
                        {
                            if (Zero.Value == Value)
                            {
                                if (!Finish.ContainsKey(Zero.Key))
                                {
                                    Finish.Add(Zero.Key, (NumberAllocated + NumberUniqueAllocated));
                                    NumberEqualGroup++;
                                }
                            }
                        }

                        // Skips the places taken by a tie; when a repeated value assigns nobody,
                        // the group is 0 and this subtracts 1, cancelling the increment above.
                        NumberUniqueAllocated += (NumberEqualGroup - 1);
                    }
                }

                return Finish;
            }
            catch
            {
                return new Dictionary<string, int>();
            }
        }

        /// <summary>
        /// Cash games and HM2 imports always get 0. Tournament stacks are measured in big blinds,
        /// rounded half away from zero: 1 to 14 give their own count, 0 or less gives 1, and larger
        /// stacks fall into groups 15 to 20. For example, 1450 chips at 100 is 14.5, which rounds
        /// to 15 and gives group 15.
        /// </summary>
        public static int GetBBGroupID(decimal StackSize, decimal BigBlind, bool IsTourney, bool IsHM2)
        {
            if (!IsTourney || IsHM2) // Cash games and HM2 tourney imports get 0
                return 0;
            else
            {
                // A zero BigBlind makes this decimal division throw DivideByZeroException for
                // tournament calls.
                decimal dBBs = StackSize / BigBlind; // Number of big blinds in the stack
                int BBs = Convert.ToInt32(Math.Round(dBBs, MidpointRounding.AwayFromZero));
                if (BBs <= 14)
                {
                    if (BBs > 0)
                        return BBs; // >0 and <= 14 bbs just returns the numbers of bbs
                    else
                        return 1; // 0 returns 1 BB
                }
                else if (BBs > 14 && BBs <= 20)
                    return 15; // 15 - 20 BBs
                else if (BBs > 20 && BBs <= 30)
                    return 16; //  21 - 30 BBs
                else if (BBs > 30 && BBs <= 40)
                    return 17;
                else if (BBs > 40 && BBs <= 50)
                    return 18;
                else if (BBs > 50 && BBs <= 80)
                    return 19;
                else return 20; 
            }
        }

        /// <summary>
        /// Folder holding the currently executing assembly, not the process working directory.
        /// </summary>
        public static string ApplicationPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Each of these path methods creates its folder when missing, so callers always receive an
        /// existing directory. The nested ones call their parent first, so the whole chain is
        /// created.
        /// </summary>
        public static string AppDataPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Roaming\\BelteLin");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }

        public static string AppDataConfigPath()
        {
            string path = Path.Combine(AppDataPath(), "config");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }

        public static string AppDataImportingPath()
        {
            string path = Path.Combine(AppDataPath(), "Importing");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }

        public static string AppDataImportingWorkFolderPath()
        {
            string path = Path.Combine(AppDataImportingPath(), "Work Folder");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Appends without adding a line break and creates the file if needed, so callers must
        /// include their own newlines.
        /// </summary>
        public static void Log(string fileName, string message)
        {
            File.AppendAllText(fileName, message);
        }

        public static void Log(string fileName, string message, Encoding encoding)
        {
            File.AppendAllText(fileName, message, encoding);
        }

        /// <summary>
        /// Returns the action sequence for an action code, or an empty string for no action (-1 or 255) or an unknown code
        /// </summary>
        public static string GetActionString(int ActionInt)
        {
            // Any code outside 0 to 88 gives an empty string.
            if (ActionInt >= 0 && ActionInt < ActionStrings.Length)
                return ActionStrings[ActionInt];
            return "";
        }

        /// <summary>
        /// Returns the action code for an action sequence (only the first four actions count), or -1 if there is none
        /// </summary>
        public static int GetActionInt(string ActionString)
        {
            // Only the first four actions are kept, so "XCRRC" is looked up as "XCRR", which is
            // code 9; a null ActionString throws.
            string action = ActionString;
            if (action.Length > 4)
                action = action.Substring(0, 4);

            if (action == "")
                return -1;

            // Case-sensitive; a sequence not in the table gives -1, the same value as for no
            // action.
            return Array.IndexOf(ActionStrings, action);
        }

        /// <summary>
        /// Returns the starting hand for a code from 1 (AA) to 169 (32o): pairs first, then suited hands, then offsuit hands
        /// </summary>
        public static string GetHoleCardStringFromInt(int HoleCardInt)
        {
            // Codes run 1 to 169 and are one more than the array position; anything else gives an
            // empty string.
            if (HoleCardInt >= 1 && HoleCardInt <= HoleCardStrings.Length)
                return HoleCardStrings[HoleCardInt - 1];
            return "";
        }

        /// <summary>
        /// The code of a starting hand such as "AKs" (see GetHoleCardStringFromInt), or 0 if there is none
        /// </summary>
        public static int GetHoleCardValueInt(string HoleCardString)
        {
            // A hand not found gives -1 + 1 = 0. Lookups are case-sensitive and expect the higher
            // rank first, so "AKs" is 14 while "KAs" is 0.
            return Array.IndexOf(HoleCardStrings, HoleCardString) + 1;
        }

        /// <summary>
        /// Builds 13 pairs (AA to 22, codes 1 to 13), then 78 suited hands and 78 offsuit hands,
        /// 169 in total. Within each group the first card runs from A down, and the second card
        /// ranks below it.
        /// </summary>
        private static string[] BuildHoleCardStrings()
        {
            string ranks = "AKQJT98765432";
            List<string> hands = new List<string>();

            for (int i = 0; i < ranks.Length; i++)
                hands.Add(ranks[i].ToString() + ranks[i]);

            // i < j in the rank string means the first card is always the higher one, so "AKs"
            // (code 14) comes before "AQs" and the suited block ends with "32s" (code 91).
            for (int i = 0; i < ranks.Length; i++)
                for (int j = i + 1; j < ranks.Length; j++)
                    hands.Add(ranks[i].ToString() + ranks[j] + "s");

            for (int i = 0; i < ranks.Length; i++)
                for (int j = i + 1; j < ranks.Length; j++)
                    hands.Add(ranks[i].ToString() + ranks[j] + "o");

            return hands.ToArray();
        }

        /// <summary>
        /// Rank only, with no suit; both 1 and 14 give the Ace so low and high ace values map
        /// alike. Other values outside 1 to 14 give an empty string.
        /// </summary>
        public static string GetCardStringFromInt(int CardVal)
        {
            if (CardVal == 1 || CardVal == 14)
                return "A";
            else if (CardVal >= 2 && CardVal <= 9)
                return CardVal.ToString();
            else if (CardVal == 10)
                return "T";
            else if (CardVal == 11)
                return "J";
            else if (CardVal == 12)
                return "Q";
            else if (CardVal == 13)
                return "K";
            else
                return "";
        }

        /// <summary>
        /// Any ID outside 0 to 40 gives an empty string.
        /// </summary>
        public static string GetStreetDescription(int StreetID)
        {
            if (StreetID >= 0 && StreetID < StreetDescriptions.Length)
                return StreetDescriptions[StreetID];
            return "";
        }

        /// <summary>
        /// Both short overloads infer separators; only the three-argument form can switch that off.
        /// </summary>
        public static decimal ParseCurrency(string currency, bool stripAdditionalCurrencies)
        {
            return ParseCurrency(currency, stripAdditionalCurrencies, true);
        }

        public static decimal ParseCurrency(string currency)
        {
            return ParseCurrency(currency, false, true);
        }

        /// <summary>
        /// Accepts a currency string in a format for some Locale or other, infers the separators,
        /// and produces a dotted numeral.
        /// </summary>
        /// <param name="currency">The source currency string.</param>
        /// <param name="stripAdditionalCurrencies">Should we strip?</param>
        /// <param name="allowDifferentSeparators">Should we bother to infer the separators?</param>
        /// <returns>The decimal value of the string.</returns>
        public static decimal ParseCurrency(string currency, bool stripAdditionalCurrencies, bool allowDifferentSeparators)
        {
            // Dollar signs are always removed; this runs outside the try, so a null string throws
            // instead of returning 0.
            var result = currency.Replace("$", "");

            // The euro and pound signs and several other literal sequences are removed only on
            // request.
            if (stripAdditionalCurrencies)
                result = result.Replace("€", "").Replace("â‚¬", "").Replace("Â£", "").Replace("Ð’Ðˆ", "").Replace("£", ""); // and special cases

            result = result.Trim();

            try
            {
                // Without inference the string goes straight to decimal.Parse with the current
                // culture, and a failed parse gives 0.
                if (!allowDifferentSeparators)
                {
                    return decimal.Parse(result);
                }
                else
                {
                    char decimalSymbol = '\0';
                    char commaSymbol = '\0';
                    string value = "";
                    int totalSeparators = 0;
                    int numCharsSinceLastSeparator = 0;

                    // Scans right to left, collecting digits. The first separator found one or two
                    // digits from the end is taken as the decimal point. A different separator
                    // exactly three digits further left is taken as thousands grouping. Any other
                    // non-digit, such as a minus sign or a letter, makes the result 0.
                    for (int i = result.Length - 1; i >= 0; i--)
                    {
                        char token = result[i];
                        // Never reset, so this is the one-based position of the character counted
                        // from the right, not a count since the last separator.
                        numCharsSinceLastSeparator++;

                        if (char.IsDigit(token))
                            value = token + value;
                        else
                        {
                            // A second decimal point makes the amount invalid.
                            if (token == decimalSymbol && decimalSymbol != '\0')
                                return 0;
                            // Once known, further grouping separators are skipped wherever they
                            // appear, so "1,234,567" gives 1234567.
                            if (token == commaSymbol && commaSymbol != '\0')
                                continue; // we can break out of looking at this character

                            // Position 2 or 3 means one or two digits follow. In "1,234.56" the
                            // "." is at position 3, and in "12.5" it is at position 2. For
                            // "1.234,56" the comma becomes the decimal point instead.
                            if (decimalSymbol == '\0' &&
                                (
                                    numCharsSinceLastSeparator == 3
                                    ||
                                    numCharsSinceLastSeparator == 2
                                ))
                            {
                                decimalSymbol = token;
                                totalSeparators = numCharsSinceLastSeparator;
                                value = "." + value;
                                continue;
                            }

                            // The first grouping separator must sit three digits left of the
                            // decimal point, or at position 4 when there is none. In "1,234.56"
                            // the "," is at 3 + 4 = 7, and in "1,234" it is at 0 + 4 = 4.
                            if (commaSymbol == '\0' && // haven't been set yet
                                numCharsSinceLastSeparator == (totalSeparators + 4))
                            {
                                commaSymbol = token;
                                continue;
                            }
                            else
                            {
                                return 0;
                            }
                        }
                    }

                    // Only digits and at most one "." reach this point; an empty result, as from
                    // an empty input, makes Parse throw and the catch returns 0.
                    return decimal.Parse(value);
                }
            }
            catch
            {
                return 0;
            }
        }
    }
}
