/*
 * Turns one hand history in this site's text format into a HandDetails XML string. It returns
 * "SKIP_HAND" when the hand has no summary, "INVALID_GAME" when the game is unknown, and an empty
 * string when the hand is flagged as an error. ProcessHand first normalizes line breaks.
 * PreProcessUBHand then reshapes the raw text into one ordered array: header lines, a "Pre-flop:"
 * marker, one action sentence per entry for each street with the street's board header put back in
 * front of its actions, and finally the showdown or summary lines. ProcessHand walks that array
 * once through a single if/else chain, keeping per-street and per-hand chip totals in name-keyed
 * dictionaries and appending DetailLine elements to a StringBuilder. Afterwards it rewrites
 * placeholder seats and stacks, fills in missing blinds and wraps the lines in the XML root. Both
 * ProcessHand and PreProcessUBHand set the calling thread's culture to en-US, and that setting
 * stays on the thread after they return.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Threading;
using System.Globalization; 

namespace IxreTro
{
    /// <summary>
    /// Has only static members, so nothing is kept between calls except the thread culture that the
    /// parsing methods set.
    /// </summary>
    public class UltimateBetImporter
    {
        public static string SiteName
        {
            get { return "Ultimate Bet"; }
        }

        public static int SiteID
        {
            get { return 8; }
        }

        public static string SiteShortName
        {
            get { return "ULT"; }
        }

        /// <summary>
        /// Holds the same "Hand #" marker that GetGameNumber, PreProcessUBHand and ProcessHand
        /// search for.
        /// </summary>
        public static string HandSplitText
        {
            get { return "Hand #"; }
        }

        /// <summary>
        /// Always returns a bare newline. ProcessHand turns every CRLF into LF before calling it,
        /// so this value matches the text that PreProcessUBHand later splits.
        /// </summary>
        private static string GetLineBreak(string TheHand)
        {
            return "\n";
        }

        /// <summary>
        /// Takes the text after the first "Hand #" up to the next space and drops the dashes, so a
        /// header starting "Hand #12-345 at" gives "12345". ProcessHand derives HD.GameNumber the
        /// same way.
        /// </summary>
        public static string GetGameNumber(string Hand, string Filename)
        {
            return CommonFunctions.GetBetween(Hand, "Hand #", " ", false).Replace("-", "");
        }

        /// <summary>
        /// Cuts the hand into consecutive segments at the "Pre-flop:", "Flop (board", "Turn
        /// (board", "River (board" and "Showdown" markers. It splits each segment into lines or
        /// sentences and joins everything into one array in reading order. The hand must contain
        /// "Pre-flop:", or the first Substring gets a length of -1 and throws. It must also contain
        /// "Showdown:" or " Summary:" for the final split.
        /// </summary>
        private static string[] PreProcessUBHand(string Hand, string LineBreak)
        {
            // make sure the current culture is correct.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            // Everything before "Pre-flop:" is kept line by line, unlike the later segments, which
            // are split into sentences.
            string PreFlop = Hand.Substring(0, Hand.IndexOf("Pre-flop:")); 

            // Each variable holds the action text of the street before the marker it is named
            // after: Flop gets the pre-flop actions, Turn the flop actions, River the turn actions
            // and Results the river actions.
            string Flop = "";
            string Turn = "";
            string River = "";
            string Results = "";

            int Start = 0;
            int End = 0;

            // Get Flop, Turn, River and Results   
            Start = Hand.IndexOf("Pre-flop:");
            End = Hand.IndexOf("Flop (board");
            // A segment is cut only when both its start and the next street's marker are found.
            // When the next marker is missing, the else-if branches end the segment at the next
            // "Hand #" after its start. Each nested level repeats this, so cutting stops at the
            // first street the hand never reached.
            if (Start > 0 && End > 0)
            {
                // Skipping 10 characters passes the nine-character "Pre-flop:" marker plus the
                // character right after it.
                Flop = Hand.Substring(Start + 10, End - Start - 10);
                Start = Hand.IndexOf("Flop (board");
                if (Start > 0)
                {
                    // Searching from 15 characters past "Flop (board" passes the colon inside
                    // "Flop (board:" and finds the colon after the board cards. The next segment
                    // therefore starts right after the full header.
                    Start = Hand.IndexOf(":", Start + 15);
                    End = Hand.IndexOf("Turn (board");
                    if (Start > 0 && End > 0)
                    {
                        Turn = Hand.Substring(Start + 1, End - Start - 1);
                        Start = Hand.IndexOf("Turn (board");
                        if (Start > 0)
                        {
                            Start = Hand.IndexOf(":", Start + 15);
                            End = Hand.IndexOf("River (board");
                            if (Start > 0 && End > 0)
                            {
                                River = Hand.Substring(Start + 1, End - Start - 1);
                                Start = Hand.IndexOf("River (board");
                                if (Start > 0)
                                {
                                    Start = Hand.IndexOf(":", Start + 15);
                                    // The river segment ends at "Showdown" when the hand has one,
                                    // searching from the segment start.
                                    End = Hand.IndexOf("Showdown", Start);
                                    if (Start > 0 && End > 0)
                                    {
                                        Results = Hand.Substring(Start + 1, End - Start - 1);
                                    }
                                    else if (Start > 0 && End < 0)
                                    {
                                        // Without a showdown, the river actions run up to the next
                                        // "Hand #" after them.
                                        End = Hand.IndexOf("Hand #", Start);
                                        Results = Hand.Substring(Start + 1, End - Start - 1);
                                    }
                                }
                            }
                            else if (Start > 0 && End < 0)
                            {
                                End = Hand.IndexOf("Hand #", Start);
                                River = Hand.Substring(Start + 1, End - Start - 1);
                            }
                        }
                    }
                    else if (Start > 0 && End < 0)
                    {
                        End = Hand.IndexOf("Hand #", Start);
                        Turn = Hand.Substring(Start + 1, End - Start - 1);
                    }
                }
            }
            else if (Start > 0 && End < 0)
            {
                // Only pre-flop action exists here, so that segment runs from after "Pre-flop:" to
                // the next "Hand #".
                End = Hand.IndexOf("Hand #", Start);
                Flop = Hand.Substring(Start + 10, End - Start - 10);
            }

            string[] vSplitter;
            string[] fSplitter;
            string[] tSplitter;
            string[] riSplitter;
            string[] raSplitter;
            string[] shSplitter;


            vSplitter = PreFlop.Split(new string[] { LineBreak }, StringSplitOptions.RemoveEmptyEntries);
            // Each street's text is joined into one line and split on ". ", so every sentence
            // becomes an entry without its final period. The appended space lets a last sentence
            // ending in "." split as well. For example, "A folds.\nB calls.\n" gives "A folds", "B
            // calls" and a lone space that StripSpace later trims to an empty string.
            fSplitter = (Flop + " ").Replace("\n", " ").Split(new string[] { ". " }, StringSplitOptions.RemoveEmptyEntries);
            tSplitter = (Turn + " ").Replace("\n", " ").Split(new string[] { ". " }, StringSplitOptions.RemoveEmptyEntries);
            riSplitter = (River + " ").Replace("\n", " ").Split(new string[] { ". " }, StringSplitOptions.RemoveEmptyEntries);
            raSplitter = (Results + " ").Replace("\n", " ").Split(new string[] { ". " }, StringSplitOptions.RemoveEmptyEntries);
            // The tail from "Showdown:", or from " Summary:" when there was no showdown, is kept
            // line by line for the show, muck and winnings parsing.
            if (Hand.Contains("Showdown:"))
            {
                shSplitter = Hand.Substring(Hand.IndexOf("Showdown:")).Split(new string[1] { LineBreak }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                shSplitter = Hand.Substring(Hand.IndexOf(" Summary:")).Split(new string[1] { LineBreak }, StringSplitOptions.RemoveEmptyEntries);
            }
            
            // The array size is every split entry, plus one slot for the "Pre-flop:" marker, plus
            // one per street header inserted below. A header is inserted only when the next
            // segment's first entry is longer than one character. An empty segment splits to a
            // single space and adds no header.
            int length = vSplitter.Length + fSplitter.Length + tSplitter.Length + riSplitter.Length + raSplitter.Length + shSplitter.Length + 1;
            if (tSplitter.Length > 0 && tSplitter[0].Length > 1)
                length++;
            if (riSplitter.Length > 0 && riSplitter[0].Length > 1)
                length++;
            if (raSplitter.Length > 0 && raSplitter[0].Length > 1)
                length++;
            string[] PreProcesssedHand = new string[length];
            int Index = 0;
            foreach (string s in vSplitter)
                {
                    // Header lines get one pass that turns each double space into a single one, so
                    // "a   b" with three spaces becomes "a  b".
                    PreProcesssedHand[Index] = s.Trim().Replace("  ", " ");
                    Index++;
                }
            // Re-adds the marker, which neither PreFlop nor the pre-flop action segment contains.
            PreProcesssedHand[Index] = "Pre-flop:";
            Index++;
            foreach (string s in fSplitter)
            {
                PreProcesssedHand[Index] = StripSpace(s);
                Index++;
            }
            // Rebuilds the flop header as "Flop (board: ...)" without its closing colon, using the
            // same 15-character skip as above. It goes before the flop actions so that ProcessHand
            // resets street totals and emits the flop cards at the right point.
            if (tSplitter.Length > 0 && tSplitter[0].Length > 1)
            {
                Start = Hand.IndexOf("Flop (board");
                End = Hand.IndexOf(":", Start + 15);
                PreProcesssedHand[Index] = Hand.Substring(Start, End - Start);
                Index++;
            }
            foreach (string s in tSplitter)
            {
                PreProcesssedHand[Index] = StripSpace(s);
                Index++;
            }
            // Same header rebuild for the turn, placed before the turn actions.
            if (riSplitter.Length > 0 && riSplitter[0].Length > 1)
            {
                Start = Hand.IndexOf("Turn (board");
                End = Hand.IndexOf(":", Start + 15);
                PreProcesssedHand[Index] = Hand.Substring(Start, End - Start);
                Index++;
            }

            foreach (string s in riSplitter)
            {
                PreProcesssedHand[Index] = StripSpace(s);
                Index++;
            }
            
            // Same header rebuild for the river, placed before the river actions.
            if (raSplitter.Length > 0 && raSplitter[0].Length > 1)
            {
                Start = Hand.IndexOf("River (board");
                End = Hand.IndexOf(":", Start + 15);
                PreProcesssedHand[Index] = Hand.Substring(Start, End - Start);
                Index++;
            }
            foreach (string s in raSplitter)
            {
                PreProcesssedHand[Index] = StripSpace(s);
                Index++;
            }
            // Showdown and summary lines go last and are collapsed with StripSpace like the street
            // sentences, but they keep their final periods.
            foreach (string s in shSplitter)
            {
                PreProcesssedHand[Index] = StripSpace(s);
                Index++;
            }

            
            return PreProcesssedHand;
        }

        /// <summary>
        /// Collapses every run of space characters into one space and trims both ends, so "  A
        /// folds " becomes "A folds". Only the space character counts for collapsing; tabs inside
        /// the text are copied unchanged.
        /// </summary>
        private static string StripSpace(string Original)
        {
            StringBuilder sb = new StringBuilder();
            bool LastCharWasSpace = false;
            foreach (char c in Original.ToCharArray())
            {
                if (c == ' ')
                {
                    if (!LastCharWasSpace)
                    {
                        sb.Append(" ");
                        LastCharWasSpace = true;
                    }
                }
                else
                {
                    sb.Append(c.ToString());
                    LastCharWasSpace = false;
                }
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Parses one hand and returns its HandDetails XML. It returns "SKIP_HAND" without a
        /// "Summary:", "INVALID_GAME" when the hand header names no known game, and an empty string
        /// when the hand is flagged or the XML cannot be written. Exceptions from lines parsed
        /// outside a try block, such as the start date or call and raise amounts, propagate to the
        /// caller.
        /// </summary>
        public static string ProcessHand(string Hand, string Filename)
        {
            // Fixes the culture so decimal.Parse and the ToString calls below use "." as the
            // decimal separator, whatever the machine's settings.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            StringBuilder sb = new StringBuilder();

            HandDetails HD = new HandDetails();
            HD.SiteName = UltimateBetImporter.SiteName;

            // ShowResultsBegan turns on at a "Summary:" line and gates the winnings parsing.
            // InShowdown turns on at an exact "Showdown:" line and gates the shows and mucks
            // branches. burnerDealt keeps DealingDownCards to at most one line.
            bool ShowResultsBegan = false, InShowdown = false, burnerDealt = false;

            // TheSeats maps seat number to PlayerSeat; it drives the seat-11 check and the
            // placeholder stack updates. PlayerSeatMap keeps each player's starting stack, which
            // is compared with posted amounts to spot a post of the whole stack.
            Dictionary<int, PlayerSeat> TheSeats = new Dictionary<int, PlayerSeat>();
            Dictionary<string, decimal> PlayerSeatMap = new Dictionary<string, decimal>();
            // Chips each player put in during the current street, used to price calls and raises,
            // and during the whole hand, which also includes antes and dead blinds.
            Dictionary<string, decimal> PlayerPutInThisStreet = new Dictionary<string, decimal>();
            Dictionary<string, decimal> PlayerPutInThisHand = new Dictionary<string, decimal>();

            // Normalizes CRLF to LF so that the "\n" splits in PreProcessUBHand and the value from
            // GetLineBreak agree with the text.
            Hand = Hand.Replace("\r\n", "\n");
            string LineBreak = GetLineBreak(Hand);
            // The highest street total any player has reached. Calls are priced against it, and
            // every board header resets it to zero.
            decimal HighestPutInPot = 0;
            if (!Hand.Contains("Summary:"))
            {
                return "SKIP_HAND";
            }
            string[] PreProcesssedHand = PreProcessUBHand(Hand, LineBreak);
            
            // Every hand is marked as real money here; tournament detection below sets IsTourney
            // separately.
            HD.IsRealMoney = true;

            // Each line first goes through the dealt-card check, then through one if/else chain
            // where only the first matching branch handles it. Order matters: for example, the
            // dead-blind out-of-turn post is tested before the plain out-of-turn post.
            for (int i = 0; i < PreProcesssedHand.Length; i++)
            {
                string sLine = PreProcesssedHand[i];

                // A "name: cards" line counts as dealt cards only when the text before the first
                // ": " is an already seated player. This check sits outside the else chain, so the
                // same line is still tested against the branches below.
                if (sLine.IndexOf(": ") > 0)
                {
                    // Dealing card
                    try
                    {
                        if (PlayerPutInThisHand.ContainsKey(sLine.Substring(0, sLine.IndexOf(": "))))
                        {
                            string name = sLine.Substring(0, sLine.IndexOf(": "));
                            string cards = sLine.Substring(sLine.IndexOf(": ") + 2);
                            // Two cards ("As Kd", 5 characters) or four cards (11 characters) that
                            // are not the hidden "--" placeholders become HeroCards with spaces
                            // removed, such as "AsKd". Any other card text only triggers the
                            // single DealingDownCards line.
                            if (cards != "-- --" && cards != "-- -- -- --" && (cards.Length == 5 || cards.Length == 11))
                            {
                                cards = cards.Replace(" ", "");
                                sb.Append("<DetailLine PlayerName=\"" + name.Replace("<", "&lt;") + "\" Action=\"HeroCards\" Cards=\"" + cards + "\" />\n");
                            }
                            else
                            {
                                if (!burnerDealt)
                                    sb.Append("<DetailLine Action=\"DealingDownCards\" />\n");
                                burnerDealt = true;
                            }
                        }
                    }
                    catch { }
                }

                if (sLine.Contains("The button is at seat"))
                {
                    // This seat is from 0-10, but it should be from 1-9
                    HD.ButtonSeat = int.Parse(CommonFunctions.GetBetween(sLine, "The button is at seat", ".", true)) + 1;
                    // If an out-of-turn post appears after the button line, every out-of-turn
                    // poster not yet seated is added now at placeholder seat 11 with stack -99.
                    // That way the posting branches later find them in the dictionaries. After the
                    // loop the seat number is rewritten in the text, and the -99 becomes 100 big
                    // blinds both in TheSeats, through UpdateNegativeStack, and in the output
                    // text.
                    if (Hand.Substring(Hand.IndexOf("button is at seat")).Contains("posts out of turn")) 
                    {
                        foreach (string line in PreProcesssedHand)
                        {
                            if (line.Contains("posts out of turn")) 
                            {
                                string sPlayer = line.Substring(0, line.IndexOf(" posts out of turn"));
                                if (!PlayerPutInThisHand.ContainsKey(sPlayer)) 
                                {
                                    // Show Seating info to the player (Out of turn blind posters show empty seats)
                                    int seatNumber = 11;
                                    decimal StackSize = -99; 
                                    sb.Append("<DetailLine PlayerName=\"" + sPlayer.Replace("<", "&lt;") + "\" Action=\"Seat\" SeatNumber=\"" + seatNumber + "\" StackSize=\"" + StackSize + "\"/>\n");
                                    PlayerSeat ps = new PlayerSeat();
                                    ps.PlayerName = sPlayer;
                                    ps.StackSize = StackSize;
                                    ps.SeatNumber = seatNumber;
                                    // Add throws on a second seat-11 entry, which marks the hand
                                    // as an error.
                                    try
                                    {
                                        TheSeats.Add(seatNumber, ps);
                                    }
                                    catch (ArgumentException)
                                    {
                                        HD.IsError = true;
                                    }
                                    PlayerSeatMap.Add(sPlayer, ps.StackSize);
                                    PlayerPutInThisStreet.Add(sPlayer, 0);
                                    PlayerPutInThisHand.Add(sPlayer, 0);
                                }
                            }
                        }
                    }
                    
                }
                else if (sLine.Contains("Hand #") && !sLine.Contains("Summary"))
                {
                    // Get Hand Data
                    try
                    {
                        // Dashes are removed from the hand number as in GetGameNumber. The table
                        // name is the text between " at " and " (", passed through FixTableName.
                        HD.GameNumber = CommonFunctions.GetBetween(sLine, "Hand #", " ", false).Replace("-", "");
                        HD.TableName = CommonFunctions.FixTableName(CommonFunctions.GetBetween(sLine, " at ", " (", false));


                        // The tournament test looks at the whole hand, not just this line, so any
                        // hand with no "$" anywhere counts as a tournament.
                        if (!Hand.Contains("$") || Hand.Contains("No Limit tournament Hold'em")) // If there is no $ then it is a tourney hand
                            HD.IsTourney = true;

                        // Get Game Type
                        // ---------------------------
                        // No Limit Hold'em
                        // Limit Hold'em
                        // Limit Omaha
                        // No Limit Omaha
                        // Pot Limit Omaha
                        // Pot Limit 5 Card Omaha
                        // Omaha 8 Hi/Lo
                        if (sLine.Contains("No Limit Hold'em"))
                        {
                            HD.ThePokerGame = PokerGame.TexasHoldem;
                            HD.ThePokerGameType = PokerGameType.NLHoldem;
                        }
                        else if (sLine.Contains("Pot Limit Hold'em"))
                        {
                            HD.ThePokerGame = PokerGame.TexasHoldem;
                            HD.ThePokerGameType = PokerGameType.PLHoldem;
                        }
                        else if (sLine.Contains("Hold'em"))
                        {
                            // Any remaining Hold'em title lands here, after the no-limit and
                            // pot-limit checks, and is recorded as limit.
                            HD.ThePokerGame = PokerGame.TexasHoldem;
                            HD.ThePokerGameType = PokerGameType.LIMHoldem;
                        }
                        else if (sLine.Contains("Omaha 8"))
                        {
                            // "Omaha 8" is tested before the other Omaha titles, so a hi/lo title
                            // is recorded as OmahaHiLo with the pot-limit type even when it also
                            // says "No Limit".
                            HD.ThePokerGame = PokerGame.OmahaHiLo;
                            HD.ThePokerGameType = PokerGameType.PLHoldem;
                        }
                        else if (sLine.Contains("No Limit Omaha"))
                        {
                            HD.ThePokerGame = PokerGame.Omaha;
                            HD.ThePokerGameType = PokerGameType.NLHoldem;
                        }
                        else if (sLine.Contains("Pot Limit Omaha"))
                        {
                            HD.ThePokerGame = PokerGame.Omaha;
                            HD.ThePokerGameType = PokerGameType.PLHoldem;
                        }
                        else if (sLine.Contains("Omaha"))
                        {
                            HD.ThePokerGame = PokerGame.Omaha;
                            HD.ThePokerGameType = PokerGameType.LIMHoldem;
                        }
                        else
                            return "INVALID_GAME";
                    }
                    catch
                    {
                        // A failure while reading this line flags the hand instead of aborting;
                        // the flag makes ProcessHand return an empty string after the loop.
                        HD.IsError = true;
                    }
                    // Get Currency - No currency info from Ult.
                }
                else if (sLine.StartsWith("Started at "))
                {
                    // The text after the 11-character "Started at " prefix goes to
                    // GetStartDateFromUBString. This branch has no try, so a malformed date throws
                    // out of ProcessHand.
                    string sHandDate = sLine.Substring(11);
                    HD.HandDate = GetStartDateFromUBString(sHandDate);
                }
                else if (sLine == "Showdown:")
                {
                    InShowdown = true;
                }

                else if (sLine.Contains("Summary:"))
                {
                    // Wins lines are read only from here on, so earlier lines containing " wins "
                    // are ignored.
                    ShowResultsBegan = true;
                }
                else if (ShowResultsBegan && sLine.Contains(" wins "))
                {
                    try
                    {
                        // Remove side here as special text used, easier for Results stuff!

                        sLine = sLine.Replace(" the main pot", "").Replace(" the side pot", "");

                        // Main-pot and side-pot wording is removed first, so "P wins the main pot
                        // $5" and "P wins $5" parse alike. The player is everything before " wins
                        // ".
                        string player = sLine.Substring(0, sLine.IndexOf(" wins "));
                        string winningsString = "";
                        decimal winAmount = 0;

                        if (sLine.Contains("wins side pot #"))
                        {
                            // Offset 13 skips the 11-character " side pot #" plus a one-digit pot
                            // number and its space. In "P wins side pot #1 $2.50 with" the
                            // substring starts at "$2.50", and the amount is read up to the next
                            // space as 2.50.
                            string newline = sLine.Substring(sLine.IndexOf(" side pot #") + 13);
                            winningsString = newline.Substring(0, newline.IndexOf(" ")).Replace("$", "").Replace(",", "");
                        }
                        else if (sLine.IndexOf(" ", sLine.LastIndexOf("wins ") + 5) > 0)
                            winningsString = CommonFunctions.GetBetween(sLine, " wins ", " ", true).Replace("$", "").Replace(",", "");
                        else
                        {
                            // If a space follows the amount, the branch above reads up to it.
                            // Otherwise the amount runs to the end of the line and a trailing
                            // period is dropped, so "P wins $1,200." gives 1200.
                            winningsString = CommonFunctions.GetBetween(sLine, " wins ", "", true).Replace("$", "").Replace(",", "");
                            if (winningsString.EndsWith("."))
                                winningsString = winningsString.Remove(winningsString.Length - 1, 1);
                        }
                        // A parse failure is swallowed by the empty catch, so that line produces
                        // no Wins entry.
                        winAmount = decimal.Parse(winningsString);
                        sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Wins\" Amount=\"" + winAmount + "\"/>\n");
                    }
                    catch
                    {
                    }
                }

                else if (sLine.Contains(" opts to show "))
                {
                    // Voluntary shows are accepted anywhere in the hand; spaces, commas and
                    // periods are removed from the card text.
                    string player = sLine.Substring(0, sLine.IndexOf(" opts to show "));
                    string cards = CommonFunctions.GetBetween(sLine, " opts to show ", "", true).Replace(" ", "").Replace(",", "").Replace(".","");
                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Shows\" Cards=\"" + cards + "\"/>\n");
                }
                else if (InShowdown && sLine.Contains(" shows "))
                {
                    string player = sLine.Substring(0, sLine.IndexOf(" shows "));
                    // Inside the showdown, the cards run from " shows " to the next period, with
                    // spaces and commas removed.
                    string cards = CommonFunctions.GetBetween(sLine, " shows ", ".", true).Replace(" ", "").Replace(",", "");
                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Shows\" Cards=\"" + cards + "\"/>\n");
                }
                else if (InShowdown && sLine.Contains(" has ") && sLine.StartsWith("("))
                {
                    // A showdown line starting with "(" is read as a muck: the name sits between
                    // "(" and " has", and the cards between " has " and the period.
                    string player = CommonFunctions.GetBetween(sLine, "(", " has", false);
                    string cards = CommonFunctions.GetBetween(sLine, " has ", ".", true).Replace(" ", "").Replace(",", "");
                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Mucks\" Cards=\"" + cards + "\"/>\n");
                }
                else if (sLine.Contains("is at seat"))
                {
                    try
                    {
                        // Reads "name is at seat N with X." lines. N is shifted by one like the
                        // button seat, so seat 0 becomes seat 1.
                        string name = sLine.Substring(0, sLine.IndexOf(" is at"));
                        int seat = int.Parse(CommonFunctions.GetBetween(sLine, "is at seat ", " ", false)) + 1;
                        // The stack text loses "$" and " (sitting out)", then its last character,
                        // the closing period, so "with $12.50 (sitting out)." gives 12.50.
                        string stackString = CommonFunctions.GetBetween(sLine, "with ", "", true).Replace("$", "").Replace(" (sitting out)", "");
                        stackString = stackString.Remove(stackString.Length - 1, 1);
                        decimal stack = decimal.Parse(stackString);
                        sb.Append("<DetailLine PlayerName=\"" + name.Replace("<", "&lt;") + "\" Action=\"Seat\" SeatNumber=\"" + seat + "\" StackSize=\"" + stack + "\"/>\n");
                        PlayerSeat ps = new PlayerSeat();
                        ps.PlayerName = name;
                        ps.StackSize = stack;
                        ps.SeatNumber = seat;
                        // The Seat line is appended before these Adds, so a repeated seat number
                        // still writes the line. TheSeats.Add then throws into the empty catch and
                        // leaves the player out of all four dictionaries.
                        TheSeats.Add(ps.SeatNumber, ps);
                        PlayerSeatMap.Add(name, ps.StackSize);
                        PlayerPutInThisStreet.Add(name, 0);
                        PlayerPutInThisHand.Add(name, 0);
                    }
                    catch { }
                }
                else if (sLine.StartsWith("Flop (board"))
                {
                    // Each board header starts a new betting round: the street maximum and every
                    // player's street total go back to zero, while hand totals keep growing. The
                    // flop cards are the text between ": " and ")" with spaces removed.
                    HighestPutInPot = 0;
                    ZeroOutPlayerPutIn(PlayerPutInThisStreet);
                    string s = CommonFunctions.GetBetween(sLine, ": ", ")", true).Replace(" ", "");
                    sb.Append("<DetailLine Action=\"DealingFlop\" Cards=\"" + s + "\" />\n");
                }
                else if (sLine.StartsWith("Turn (board"))
                {
                    // For "Turn (board: 2h 3d 4c 5s)" the new card starts at offset 22, after the
                    // 13-character prefix and three 3-character card slots, so "5s" is emitted.
                    HighestPutInPot = 0;
                    ZeroOutPlayerPutIn(PlayerPutInThisStreet);
                    // Flop[S=Ad,C=Ks,C=Ad], High Card Turn (board 2H) - Round
                    string s = sLine.Substring(22, 2);
                    sb.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + s + "\" />\n");
                }
                else if (sLine.StartsWith("River (board"))
                {
                    // For "River (board: 2h 3d 4c 5s 6c)" the fifth card starts at offset 26,
                    // after the 14-character prefix and four 3-character card slots.
                    HighestPutInPot = 0;
                    ZeroOutPlayerPutIn(PlayerPutInThisStreet);
                    // Flop[S=Ad,C=Ks,C=Ad], Two Pairs, Aces and Kings Turn[C=6D], High Card River(board 4C) - Round
                    string s = sLine.Substring(26, 2);
                    sb.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + s + "\" />\n");
                }

                else if (sLine.Trim().EndsWith(" folds") || sLine.EndsWith(" folds."))
                {
                    // Fold lines from the showdown or summary split can still end in a period; the
                    // name is everything before " folds".
                    string player = sLine.Substring(0, sLine.IndexOf(" folds"));
                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Folds\" />\n");
                }
                else if (sLine.EndsWith(" calls") || sLine.EndsWith(" calls."))
                {
                    string player = sLine.Substring(0, sLine.IndexOf(" calls"));
                    // A call carries no amount in the text, so it is priced as the street maximum
                    // minus what the player already put in this street. With a 0.10 big blind and
                    // a 0.05 small blind posted, the small blind's call is 0.05.
                    decimal callAmount = HighestPutInPot - PlayerPutInThisStreet[player];
                    PlayerPutInThisStreet[player] += callAmount;
                    PlayerPutInThisHand[player] += callAmount;
                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Calls\" Amount=\"" + callAmount + "\"/>\n");
                }
                else if (sLine.EndsWith(" checks") || sLine.EndsWith(" checks."))
                {
                    string player = sLine.Substring(0, sLine.IndexOf(" checks"));
                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Checks\"/>\n");
                }

                else if (sLine.Contains(" raises to $") || sLine.Contains(" raises to "))
                {
                    // Chip amounts without "$" get one inserted so the same parsing works for
                    // both. "Raises to" gives the player's new street total, so the emitted amount
                    // is that total minus their earlier street chips: a 0.10 big blind raising to
                    // 0.30 adds 0.20.
                    if (!sLine.Contains(" raises to $"))
                        sLine = sLine.Replace(" raises to ", " raises to $");
                    string player = sLine.Substring(0, sLine.IndexOf(" raises to $"));
                    decimal raiseAmount = decimal.Parse(CommonFunctions.GetBetween(sLine, " raises to $", "", false).Replace("$", "")) - PlayerPutInThisStreet[player];
                    PlayerPutInThisStreet[player] += raiseAmount;
                    PlayerPutInThisHand[player] += raiseAmount;
                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Raises\" Amount=\"" + raiseAmount + "\"/>\n");
                    if (PlayerPutInThisStreet[player] > HighestPutInPot)
                        HighestPutInPot = PlayerPutInThisStreet[player];
                }
                else if (sLine.Contains(" re-raises to $") || sLine.Contains(" re-raises to "))
                {
                    // Re-raises are parsed exactly like raises. " re-raises to " does not contain
                    // " raises to " because of the hyphen, so the raise branch above never takes
                    // these lines.
                    if (!sLine.Contains(" re-raises to $"))
                        sLine = sLine.Replace(" re-raises to ", " re-raises to $");
                    string player = sLine.Substring(0, sLine.IndexOf(" re-raises to $"));
                    decimal raiseAmount = decimal.Parse(CommonFunctions.GetBetween(sLine, " re-raises to $", "", false).Replace("$", "")) - PlayerPutInThisStreet[player];
                    PlayerPutInThisStreet[player] += raiseAmount;
                    PlayerPutInThisHand[player] += raiseAmount;
                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Raises\" Amount=\"" + raiseAmount + "\"/>\n");
                    if (PlayerPutInThisStreet[player] > HighestPutInPot)
                        HighestPutInPot = PlayerPutInThisStreet[player];
                }
                else if (sLine.Contains(" bets $") || sLine.Contains(" bets "))
                {
                    // A bet amount is the chips added, not a street total, so it is added
                    // unchanged after "$" is removed.
                    string player = sLine.Substring(0, sLine.IndexOf(" bets "));
                    decimal betAmount = decimal.Parse(CommonFunctions.GetBetween(sLine, " bets ", "", false).Replace("$", ""));
                    PlayerPutInThisStreet[player] += betAmount;
                    PlayerPutInThisHand[player] += betAmount;
                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Bets\" Amount=\"" + betAmount + "\"/>\n");
                    if (PlayerPutInThisStreet[player] > HighestPutInPot)
                        HighestPutInPot = PlayerPutInThisStreet[player];
                }

                else if (sLine.Contains(" goes all-in for "))
                {
                    // The all-in figure is treated as the player's new street total, so the amount
                    // added is that figure minus the chips already in this street.
                    string player = sLine.Substring(0, sLine.IndexOf(" goes all-in for "));
                    decimal Amount = decimal.Parse(CommonFunctions.GetBetween(sLine, " goes all-in for ", "", true).Replace("$", "")) - PlayerPutInThisStreet[player];

                    // The largest street total among all players decides the label: none means a
                    // bet, a total at or above the player's all-in figure means a call, and
                    // anything smaller means a raise. For example, with a largest total of 1.00
                    // and a player already in for 0.25, an all-in for 0.80 adds 0.55 and is
                    // written as a call of 0.55.
                    decimal largestAmount = 0;
                    foreach (KeyValuePair<string, decimal> kvp in PlayerPutInThisStreet)
                    {
                        if (kvp.Value > largestAmount) 
                            largestAmount = kvp.Value;
                    }

                    if (largestAmount == 0) 
                        sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Bets\" Amount=\"" + Amount + "\"/>\n");
                    else
                    {
                        // if (largestAmount >= Amount + PlayerPutInThisStreet[player]) view this as a call
                        if (largestAmount >= Amount + PlayerPutInThisStreet[player])
                            sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Calls\" Amount=\"" + Amount + "\"/>\n");
                        else
                            sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Raises\" Amount=\"" + Amount + "\"/>\n");
                    }
                    PlayerPutInThisStreet[player] += Amount;
                    PlayerPutInThisHand[player] += Amount;
                    if (PlayerPutInThisStreet[player] > HighestPutInPot)
                        HighestPutInPot = PlayerPutInThisStreet[player];
                }

                else if (sLine.Contains(" is returned "))
                {
                    // Returned chips are only reported; the street and hand totals are not
                    // reduced.
                    string player = sLine.Substring(0, sLine.IndexOf(" is returned"));
                    decimal Amount = decimal.Parse(CommonFunctions.GetBetween(sLine, " is returned ", "", true).Replace("$", "").Replace(",", "").Replace(" (uncalled)", ""));
                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Returned\" Amount=\"" + Amount + "\"/>\n");
                }
                else if (sLine.Contains("posts out of turn") && sLine.Contains("dead blind)"))
                {
                    try
                    {
                        // Player posts out of turn for $0.05 (dead blind)
                        // Player posts out of turn for $0.50 ($1.00 dead blind)
                        string player = sLine.Substring(0, sLine.IndexOf(" posts out of turn"));
                        // For "for $0.50 ($1.00 dead blind)" this reads "0.50 " up to the
                        // parenthesis; decimal.Parse accepts the trailing space.
                        string damountString = CommonFunctions.GetBetween(sLine, "of turn for ", "(", true).Replace("$", "");
                        if (damountString.EndsWith("."))
                            damountString = damountString.Remove(damountString.Length - 1, 1);
                        decimal damount = decimal.Parse(damountString);
                        decimal bamount = 0;
                        // " dead blind)" with a leading space matches only the form with an amount
                        // inside the parentheses; "(dead blind)" goes to the next branch.
                        if (sLine.Contains(" dead blind)"))
                        {
                            // This is the larger amount, the other the blind
                            damountString = CommonFunctions.GetBetween(sLine, "(", " dead", true).Replace("$", "");
                            // In this form both figures set the blinds unless they add up to the
                            // player's whole starting stack. For example, 0.50 and 1.00 set the
                            // small blind to 0.50 and the big blind to 1.00, and seats with the
                            // -99 placeholder get 100 big blinds.
                            bamount = decimal.Parse(damountString);
                            if (damount + bamount != PlayerSeatMap[player])
                            {
                                HD.SmallBlindAmount = Math.Min(damount, bamount);
                                HD.BigBlindAmount = Math.Max(damount, bamount);
                                UpdateNegativeStack(HD.BigBlindAmount, TheSeats);
                            }
                        }
                        else if (sLine.Contains("(dead blind)"))
                        {
                            // This is the smaller amount, the other the blind
                            damountString = CommonFunctions.GetBetween(sLine, "turn for ", " (", true).Replace("$", "");
                            // In the "for $0.05 (dead blind)" form the single figure is the dead
                            // amount. The small blind becomes 0.05, and twice that, 0.10, is
                            // posted as the live blind. If 0.05 was the player's whole stack, only
                            // the dead post is written.
                            bamount = decimal.Parse(damountString);
                            damount = 0;
                            if (damount + bamount != PlayerSeatMap[player])
                            {
                                HD.SmallBlindAmount = bamount;
                                if (damount == 0)
                                {
                                    damount = bamount * 2;
                                }
                                else
                                {
                                    HD.BigBlindAmount = damount;
                                    UpdateNegativeStack(HD.BigBlindAmount, TheSeats);
                                }
                            }
                                
                        }
                        else
                            bamount = 0;

                        // Only the live part counts toward the street total that later calls are
                        // priced against; the dead part goes into the hand total. With 0.50 and
                        // 1.00, the street total rises by 0.50 and the hand total by 1.50.
                        PlayerPutInThisStreet[player] += damount;   // This is the blind 
                        PlayerPutInThisHand[player] += (damount + bamount);
                        if (damount > 0)
                            sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"PostedBlind\" Amount=\"" + damount + "\"/>\n");
                        if (bamount > 0)
                            sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"PostedDead\" Amount=\"" + bamount + "\"/>\n");

                        if (PlayerPutInThisStreet[player] > HighestPutInPot)
                            HighestPutInPot = PlayerPutInThisStreet[player];
                    }
                    catch { }
                }
                else if (sLine.Contains("posts out of turn"))
                {
                    try
                    {
                        // Player posts out of turn for $0.10.
                        string player = sLine.Substring(0, sLine.IndexOf(" posts out of turn"));
                        // In the plain form "posts out of turn for $0.10." the trailing period is
                        // cut. The amount becomes the big blind unless it equals the player's
                        // whole starting stack.
                        string damountString = CommonFunctions.GetBetween(sLine, "posts out of turn for ", "", true).Replace("$", "");
                        if (damountString.EndsWith("."))
                            damountString = damountString.Remove(damountString.Length - 1, 1);
                        decimal damount = decimal.Parse(damountString);
                        if (damount != PlayerSeatMap[player])
                        {
                            HD.BigBlindAmount = damount;
                            UpdateNegativeStack(HD.BigBlindAmount, TheSeats);
                        }
                        PlayerPutInThisStreet[player] += damount;   // This is the blind 
                        PlayerPutInThisHand[player] += damount;
                        sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"PostedBlind\" Amount=\"" + damount + "\"/>\n");
                            
                        if (PlayerPutInThisStreet[player] > HighestPutInPot)
                            HighestPutInPot = PlayerPutInThisStreet[player];
                    }
                    catch { }
                }
                else if (sLine.Contains("posts ante "))
                {
                    try
                    {
                        // Player posts ante (0.01)

                        string player = sLine.Substring(0, sLine.IndexOf(" posts ante "));
                        // The ante is read between the parentheses, and HD.Ante keeps the largest
                        // ante seen. Antes go into the hand total only, so they do not change what
                        // a later call costs.
                        string damountString = CommonFunctions.GetBetween(sLine, "(", ")", true).Replace("$", "");
                        if (damountString.EndsWith("."))
                            damountString = damountString.Remove(damountString.Length - 1, 1);
                        decimal damount = decimal.Parse(damountString);
                        if (damount > HD.Ante) HD.Ante = damount;
                        PlayerPutInThisHand[player] += damount;
                        sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"PostedAnte\" Amount=\"" + damount + "\"/>\n");
                    }
                    catch { }
                }
                else if (sLine.Contains("posts the small blind "))
                {
                    try
                    {
                        // Player posts the small blind of $0.05
                        // Player posts the small blind of $50, and is all in. - posts the SB of 20, but only has 12 - allin
                        string player = sLine.Substring(0, sLine.IndexOf(" posts the small blind "));
                        // For "posts the small blind of $50, and is all in." the "$" and the
                        // all-in wording are removed and the final period is cut; decimal.Parse
                        // accepts the leading space in " 50". A post equal to the player's whole
                        // starting stack does not set HD.SmallBlindAmount.
                        string damountString = CommonFunctions.GetBetween(sLine, " blind of", "", true).Replace("$", "").Replace(", and is all in", "");
                        if (damountString.EndsWith("."))
                            damountString = damountString.Remove(damountString.Length - 1, 1);
                        decimal damount = decimal.Parse(damountString);
                        if (damount != PlayerSeatMap[player])
                            HD.SmallBlindAmount = damount;
                        PlayerPutInThisStreet[player] += damount;
                        PlayerPutInThisHand[player] += damount;
                        sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"PostedSB\" Amount=\"" + damount + "\"/>\n");

                        if (PlayerPutInThisStreet[player] > HighestPutInPot)
                            HighestPutInPot = PlayerPutInThisStreet[player];
                    }
                    catch { }
                }
                else if (sLine.Contains("posts the big blind "))
                {
                    try
                    {
                        // Player posts the big blind of $0.10
                        string player = sLine.Substring(0, sLine.IndexOf(" posts the big blind "));
                        // Same parsing as the small blind, except that ", goes all-in" is removed
                        // after the trailing period is cut.
                        string damountString = CommonFunctions.GetBetween(sLine, " blind of", "", true).Replace("$", "");
                        if (damountString.EndsWith("."))
                            damountString = damountString.Remove(damountString.Length - 1, 1);
                        if (damountString.Contains(", goes all-in"))
                            damountString = damountString.Replace(", goes all-in", "");
                        decimal damount = decimal.Parse(damountString);

                        // if this player does not exist, add them to the seating table: automatically add a player on the posting of blinds
                        if (!PlayerPutInThisHand.ContainsKey(player))
                        {
                            // A big-blind poster with no seat line is seated at placeholder seat
                            // 11 with a stack of 100 times the post, so posting 0.10 gives 10.00.
                            try
                            {
                                    int seatNumber = 11;
                                    decimal StackSize = damount * 100;
                                    sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"Seat\" SeatNumber=\"" + seatNumber + "\" StackSize=\"" + StackSize + "\"/>\n");
                                    PlayerSeat ps = new PlayerSeat();
                                    ps.PlayerName = player;
                                    ps.StackSize = StackSize;
                                    ps.SeatNumber = 11; // it will be changed once we know its real number from player seating info
                                    TheSeats.Add(ps.SeatNumber, ps);
                                    PlayerSeatMap.Add(player, ps.StackSize);
                                    PlayerPutInThisStreet.Add(player, 0);
                                    PlayerPutInThisHand.Add(player, 0);
                            }
                            catch { }
                        }
                        
                        // When the post is not the player's whole stack, it sets the big blind and
                        // fills -99 placeholder stacks. Otherwise the big blind is taken as twice
                        // the small blind already read, so 0.05 gives 0.10.
                        if (damount != PlayerSeatMap[player])
                        {
                            HD.BigBlindAmount = damount;
                            UpdateNegativeStack(HD.BigBlindAmount, TheSeats);
                        }
                        else
                        {
                            HD.BigBlindAmount = HD.SmallBlindAmount * 2; // if this is a sitting-out blind (not totally reliable, but I am unsure of any other way to figure it out)
                        }
                        PlayerPutInThisStreet[player] += damount;
                        PlayerPutInThisHand[player] += damount;
                        sb.Append("<DetailLine PlayerName=\"" + player.Replace("<", "&lt;") + "\" Action=\"PostedBB\" Amount=\"" + damount + "\"/>\n");
                        if (PlayerPutInThisStreet[player] > HighestPutInPot)
                            HighestPutInPot = PlayerPutInThisStreet[player];
                    }
                    catch { }
                }

                
            }

            // Seating fix :: In Ult there is a defined seat 11) that is the "off" button position. It can mess up the calculations of number of players per hand.
            if (TheSeats.ContainsKey(11))
            {
                // find a free seat from seats 1-10 and replace
                int re_place_seat = 10;
                // Seat 11 is moved to the first of seats 1 to 9 that has no entry in TheSeats, or
                // to 10 when all nine are taken. With seats 1, 2 and 3 used, it becomes 4.
                for (int i = 1; i < 10; i++)
                    if (!TheSeats.ContainsKey(i))
                    {
                        re_place_seat = i;
                        break;
                    }
                // Only the DetailLine text is rewritten; TheSeats keeps its key 11.
                sb = sb.Replace("SeatNumber=\"11\"", "SeatNumber=\"" + re_place_seat.ToString() + "\"");
            }

            // A hand without a big blind or a hand number is flagged as an error.
            if (HD.BigBlindAmount == 0 || HD.GameNumber == "") HD.IsError = true;
            if (HD.SmallBlindAmount == 0)
            {
                // A missing small blind is taken as half the big blind; a 0.25 big blind would
                // give 0.125, which is replaced with 0.1.
                HD.SmallBlindAmount = HD.BigBlindAmount / 2;
                // Handle the weird micros being 0.1/0.125 blinds scenario
                if (HD.SmallBlindAmount == (decimal)(0.125)) HD.SmallBlindAmount = (decimal)(0.1);
            }
            // Sitting-out blinders have -99 stack size and need to updated to at least the big blind amount.
            sb.Replace("StackSize=\"-99", "StackSize=\"" + (HD.BigBlindAmount * 100).ToString());

            // The "-99" stack replacement just above writes 100 big blinds, such as 10.00 for a
            // 0.10 big blind. A flagged hand still returns an empty string here.
            if (HD.IsError)
            {
                return "";
            }
            try
            {
                // Table size is taken from the number of players seen: up to 2 gives 2 seats, 3 to
                // 6 gives 6, and 7 or more gives 10.
                if (PlayerPutInThisHand.Count < 3) HD.MaxTableSeats = 2;
                else if (PlayerPutInThisHand.Count < 7) HD.MaxTableSeats = 6;
                else HD.MaxTableSeats = 10;
                
                StringBuilder result = new StringBuilder();
                // The writer fills a StringBuilder; any exception while writing is caught below
                // and turns into an empty result.
                XmlWriter w = XmlWriter.Create(result);

                w.WriteStartDocument();
                w.WriteStartElement("HandDetails");

                w.WriteAttributeString("SiteName", HD.SiteName);
                w.WriteAttributeString("GameNumber", HD.GameNumber);
                w.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(HD.ThePokerGame));
                w.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(HD.ThePokerGameType));
                w.WriteAttributeString("BigBlindAmount", HD.BigBlindAmount.ToString());
                w.WriteAttributeString("SmallBlindAmount", HD.SmallBlindAmount.ToString());
                w.WriteAttributeString("Ante", HD.Ante.ToString());
                // HandDate is written with a fixed pattern under the en-US culture set at the
                // start, for example "Mar 05,2009 14:22:01".
                w.WriteAttributeString("HandDate", HD.HandDate.ToString("MMM dd,yyyy HH:mm:ss"));
                w.WriteAttributeString("TableName", HD.TableName);
                w.WriteAttributeString("RealMoney", HD.IsRealMoney.ToString());
                w.WriteAttributeString("IsTourney", HD.IsTourney.ToString());
                w.WriteAttributeString("TourneyBuyin", HD.TourneyBuyin.ToString());
                w.WriteAttributeString("TourneyEntryFee", HD.TourneyEntryFee.ToString());
                w.WriteAttributeString("TourneyNumber", HD.TourneyNumber);
                w.WriteAttributeString("TourneyType", HD.TourneyType);
                w.WriteAttributeString("TourneyTables", HD.TourneyTables.ToString());
                w.WriteAttributeString("TourneySize", HD.TourneySize.ToString());
                w.WriteAttributeString("TourneySpeed", HD.TourneySpeed.ToString());
                w.WriteAttributeString("ButtonSeat", HD.ButtonSeat.ToString());
                w.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(HD.Currency));
                w.WriteAttributeString("MaxSeats", HD.MaxTableSeats.ToString());

                // WriteRaw copies the DetailLine text without escaping, which is why player names
                // had "<" replaced by "&lt;" when each line was built.
                w.WriteRaw("\n<DetailLines>\n");
                w.WriteRaw(sb.ToString());
                w.WriteRaw("</DetailLines>");

                w.WriteEndElement();
                w.WriteEndDocument();

                w.Flush();
                w.Close();
                return result.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Gives every seat whose stack is still the -99 placeholder a stack of 100 times the given
        /// big blind. Matching keys are collected first, and the updated entries are written back
        /// under the same keys after the scan, so the dictionary is not changed while being
        /// enumerated. Only TheSeats is affected; the output text is rewritten separately at the
        /// end of ProcessHand.
        /// </summary>
        private static void UpdateNegativeStack(decimal BBAmount, Dictionary<int, PlayerSeat> Seats)
        {
            // Player posts out of turn for $0.40.
            // Player posts out of turn for $5.00. - Stack size -99*100, so we must replace with BB*100 amount
            List<int> keys = new List<int>();
            foreach (KeyValuePair<int, PlayerSeat> kvp in Seats)
            {
                if (kvp.Value.StackSize == -99)
                    keys.Add(kvp.Key);
            }
            for (int i = 0; i < keys.Count; i++)
            {
                PlayerSeat ps = Seats[keys[i]];
                ps.StackSize = BBAmount * 100;
                Seats[keys[i]] = ps;
            }
        }

        /// <summary>
        /// Parses "day/month/yy hh:mm:ss", so "05/Mar/09 14:22:01" becomes 5 March 2009 at
        /// 14:22:01. The year always gets "20" in front, the month goes through GetMonthInteger,
        /// and anything after the time is ignored. An unknown month yields 0, which the DateTime
        /// constructor rejects with an exception.
        /// </summary>
        private static DateTime GetStartDateFromUBString(string DateString)
        {
            string[] sp = DateString.Split(' ');
            string[] dateSplit = sp[0].Split('/');
            string[] timeSplit = sp[1].Split(':');
            dateSplit[2] = "20" + dateSplit[2];
            return new DateTime(int.Parse(dateSplit[2]), GetMonthInteger(dateSplit[1]), int.Parse(dateSplit[0]), int.Parse(timeSplit[0]), int.Parse(timeSplit[1]), int.Parse(timeSplit[2]));
        }

        /// <summary>
        /// Sets every player's street total to zero while keeping all keys, so the betting branches
        /// can still index players directly. Keys are copied to a list first so the values are
        /// written outside the enumeration.
        /// </summary>
        private static void ZeroOutPlayerPutIn(Dictionary<string, decimal> playerPutInThisStreet)
        {
            // Get keys
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, decimal> kv in playerPutInThisStreet)
            {
                keys.Add(kv.Key);
            }
            // Update all values
            for (int i = 0; i < keys.Count; i++)
            {
                playerPutInThisStreet[keys[i]] = 0;
            }
        }
        
        /// <summary>
        /// Accepts an exact full English month name or a three-letter abbreviation in any case.
        /// "mar" and "MAR" give 3, but "march" gives 0 because full names are compared
        /// case-sensitively.
        /// </summary>
        private static int GetMonthInteger(string MonthName)
        {
            if (MonthName == "January" || MonthName.ToUpper() == "JAN") return 1;
            if (MonthName == "February" || MonthName.ToUpper() == "FEB") return 2;
            if (MonthName == "March" || MonthName.ToUpper() == "MAR") return 3;
            if (MonthName == "April" || MonthName.ToUpper() == "APR") return 4;
            if (MonthName == "May" || MonthName.ToUpper() == "MAY") return 5;
            if (MonthName == "June" || MonthName.ToUpper() == "JUN") return 6;
            if (MonthName == "July" || MonthName.ToUpper() == "JUL") return 7;
            if (MonthName == "August" || MonthName.ToUpper() == "AUG") return 8;
            if (MonthName == "September" || MonthName.ToUpper() == "SEP") return 9;
            if (MonthName == "October" || MonthName.ToUpper() == "OCT") return 10;
            if (MonthName == "November" || MonthName.ToUpper() == "NOV") return 11;
            if (MonthName == "December" || MonthName.ToUpper() == "DEC") return 12;
            return 0;
        }
    }
}
