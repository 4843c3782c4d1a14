/*
 * Converts the text of one poker hand, in one site's hand-history format, into an XML HandDetails
 * string. ProcessHand normalizes the text, splits it into lines and sends each line to the first
 * branch whose marker text it contains. Each branch parses names and amounts, appends a DetailLine
 * element to a buffer and updates per-player dictionaries of street totals, hand totals, stacks
 * and collected chips, seating players on the fly when they act without a Seat line. Once the
 * showdown marker is reached, the buffered hole-card lines are flushed and most later action lines
 * are ignored. After the loop, tournament fees, speed, finishing places and winnings are derived,
 * masked names are rewritten, and the header attributes and buffered lines are written with
 * XmlWriter, while FixCurrency, ProcessCakeCards and FigureOutStackSize handle amount cleanup,
 * repeated-card checks and stack estimates for the branches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;

namespace IxreTro
{
    /// <summary>
    /// All members are static and the class declares no fields, so nothing carries over between
    /// calls; every per-hand value lives in locals of ProcessHand.
    /// </summary>
    public class CakeImporter
    {
        /// <summary>
        /// Copied into HandDetails.SiteName and written as the SiteName attribute of the output.
        /// </summary>
        public static string SiteName
        {
            get { return "Cake Poker"; }
        }

        public static int SiteID
        {
            get { return 17; }
        }

        public static string SiteShortName
        {
            get { return "CAK"; }
        }

        /// <summary>
        /// Same prefix that ProcessHand treats as the start of a header line and that GetGameNumber
        /// reads the number after.
        /// </summary>
        public static string HandSplitText
        {
            get { return "Hand#"; }
        }

        /// <summary>
        /// Returns a bare newline whatever hand is passed. This works because ProcessHand turns
        /// every "\r\n" into "\n" before calling it, so splitting on "\n" leaves no stray carriage
        /// returns.
        /// </summary>
        private static string GetLineBreak(string TheHand)
        {
            return "\n";
        }

        /// <summary>
        /// Takes the text between "Hand#" and the next space and maps the letters A to F onto the
        /// digits 0 to 5 one by one, so "A1B2" becomes "0112". The result matches the GameNumber
        /// that ProcessHand sets from the header line, and lowercase letters are left unchanged.
        /// </summary>
        public static string GetGameNumber(string Hand, string Filename)
        {
            return CommonFunctions.GetBetween(Hand, "Hand#", " ", false).Replace("A", "0").Replace("B", "1").Replace("C", "2").Replace("D", "3").Replace("E", "4").Replace("F", "5");
        }

        //To clean up some odd currency separators some sites use, you can do this
        public static string FixCurrency(string OriginalString)
        {
            // Normalizes a money string so decimal.Parse under en-US rules accepts it. A one-digit
            // fraction is padded, a four-digit fraction ending in "00" is cut to two, and
            // whichever of ',' or '.' sits three from the end is taken as the decimal point while
            // all other commas, dots and spaces are dropped. Traces: "0.3" gives "0.30", "0.3300"
            // gives "0.33", "1.234,56" gives "1234.56", and "1,500" gives "1500".
            string FixedCurrency = "";
            //Cake shows 30 cents as 0.3, so a zero can be added safely
            if (OriginalString.Length > 2)
                if (OriginalString.Substring(OriginalString.Length - 2, 1) == ".")
                    OriginalString = OriginalString + "0";

            // Anything shorter than three characters cannot hold a separator plus two decimals, so
            // it is kept as it is. This also keeps the Substring calls below from getting a
            // negative start index.
            if (OriginalString.Length < 3)
                FixedCurrency = OriginalString;
            else
            {
                //Cake Tourney tickets look like this: 0.3300
                if (OriginalString.Length >= 5)
                    if (OriginalString.Substring(OriginalString.Length - 5, 1) == ".")
                        if (OriginalString.EndsWith("00"))
                            OriginalString = OriginalString.Substring(0, OriginalString.Length - 2);

                // Both separator branches build the same result, and only the character at
                // Length-3 decides between them, so "12,50" and "12.50" both become "12.50". The
                // last branch has no decimal part and also strips non-breaking spaces.
                if (OriginalString.Substring(OriginalString.Length - 3, 1) == ",")
                    FixedCurrency = OriginalString.Substring(0, OriginalString.Length - 3).Replace(",", "").Replace(".", "").Replace(" ", "") + "." + OriginalString.Substring(OriginalString.Length - 2);
                else if (OriginalString.Substring(OriginalString.Length - 3, 1) == ".")
                    FixedCurrency = OriginalString.Substring(0, OriginalString.Length - 3).Replace(",", "").Replace(".", "").Replace(" ", "") + "." + OriginalString.Substring(OriginalString.Length - 2);
                else
                    FixedCurrency = OriginalString.Replace(",", "").Replace(".", "").Replace(" ", "").Replace("\u00A0", "");
            }

            // Removes any remaining "Â" plus non-breaking-space pair, which the separator branches
            // above do not strip.
            FixedCurrency = FixedCurrency.Replace("Â\u00A0", "");

            decimal PossibleNumber;
            // If the cleaned text still does not parse, every character other than digits and '.'
            // is dropped, so "1500 chips" becomes "1500". An input with no digits ends up empty,
            // and the callers' decimal.Parse then throws a FormatException on it.
            if (!decimal.TryParse(FixedCurrency, out PossibleNumber))
            {
                string PurifiedNumber = "";
                foreach (char Character in FixedCurrency)
                    if (char.IsDigit(Character) || Character == '.')
                        PurifiedNumber += Character;

                FixedCurrency = PurifiedNumber;
            }

            return FixedCurrency;
        }

        /// <summary>
        /// Checks the cards in CardsToProcess against those already recorded for the hand and
        /// appends them to the out string. It returns false on the first card already present in
        /// CardsUsed, and ProcessHand then returns an empty result, which rejects any hand that
        /// shows the same card twice.
        /// </summary>
        private static bool ProcessCakeCards(out string UpdatedCardsUsed, string CardsUsed, string CardsToProcess)
        {
            UpdatedCardsUsed = CardsUsed;

            // Cards are read as fixed two-character codes such as "Ah" or "Td", so "AhKd" gives
            // two cards, and an odd trailing character is ignored because of the integer division.
            // Callers strip spaces (and mostly commas) first so that the pairs line up.
            int NumCards = CardsToProcess.Trim().Length / 2;

            for (int i = 0; i < NumCards; i++)
            {
                string Card = CardsToProcess.Substring(i * 2, 2);
                if (CardsUsed.Contains(Card)) return false;

                UpdatedCardsUsed += Card;
            }

            return true;
        }

        /// <summary>
        /// Parses one hand and returns the XML string. It returns an empty string when the hand is
        /// rejected (repeated card, unknown game, doubled street, failure while writing XML) and
        /// "SKIP_HAND" when the input is under ten characters. Lines are handled strictly in order,
        /// so the blinds from the header, the street totals and the hero name must be set by
        /// earlier lines before later branches use them. It also sets the calling thread's culture
        /// to en-US and leaves it set.
        /// </summary>
        public static string ProcessHand(string Hand, string Filename)
        {
            //Everything looks like decimal is supposed to for Cake
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            // Collects every DetailLine element in output order. Its contents are inserted into
            // the XML as raw text, so each name and card string put in it goes through
            // EscapeAttribute or the same three replacements written inline.
            StringBuilder SB = new StringBuilder();
            // Holds the Mucks lines for hole cards dealt to anyone other than the single hero
            // until the showdown marker appends them to SB, after the action lines. A later shows
            // or mucks line for the same player and cards deletes that entry from SB by exact
            // text.
            StringBuilder PlayerCardsSB = new StringBuilder();

            HandDetails Details = new HandDetails();
            Details.SiteName = SiteName;

            //This region contains "helper" variables. These are not sent to the server, but are used
            //by the filter to do calculations.
            #region HelpingVariables

            string TheCardsUsed = "";

            // Each street flag is set the first time its marker is seen, and a second flop, turn
            // or river line marks the hand as an error. PreFlopAction is instead set by the first
            // small blind post and changes how later small blind posts are counted.
            bool PreFlopAction = false;
            bool FlopAction = false;
            bool TurnAction = false;
            bool RiverAction = false;
            // Set by the showdown marker. Afterwards the header, seat, dealt, street, call, bet,
            // raise, check, return and blind branches skip their lines, so figures repeated in the
            // result section are not counted again. Fold, win, shows, mucks and finish lines are
            // still read.
            bool IsPlayingInRake = false;
            bool BigBlindPosted = false;

            // Counts hole-card lines for unmasked names. With exactly one, that player is the
            // hero; a second one turns both into ordinary mucked hands and clears HeroName. Any
            // value above one also turns off the hero-specific checks in the shows, mucks and
            // finish code.
            int HeroHand = 0;
            string HeroName = "";
            string HeroCards = "";

            // Keyed by seat number. Seats from Seat lines and late joiners share this map, and
            // GetAvailableSeatForLateJoiner reads it to find a free seat. The street, hand and
            // stack dictionaries below are filled together in every seating block.
            Dictionary<int, PlayerSeat> PlayersAtSeats = new Dictionary<int, PlayerSeat>();
            // Chips each player has put in on the current street. ZeroOutPlayerPutIn resets every
            // entry at each flop, turn and river, and the call and all-in branches take its
            // largest value as the amount to match.
            Dictionary<string, decimal> TotalBetThisStreetPerPlayer = new Dictionary<string, decimal>();
            // Chips put in over the whole hand, antes and dead blinds included. In tournaments it
            // goes to GetCalculatedFinishes with the stacks and collected amounts, and its entry
            // count decides the MaxSeats attribute.
            Dictionary<string, decimal> TotalBetThisHand = new Dictionary<string, decimal>();
            Dictionary<string, decimal> PlayerStacks = new Dictionary<string, decimal>();
            // Per-player sum of returned uncalled bets and pot wins. An entry is created on first
            // use, so a player who collected nothing has no key.
            Dictionary<string, decimal> ToAddToCollected = new Dictionary<string, decimal>();
            // Sum of all starting stacks, late joiners' guesses included. When no finish line
            // gives the field size, dividing it by 1500 yields the tournament size estimate.
            decimal TotalSeatedStacks = 0;

            // Place read from a "finished N out of M" line, or zero when none was seen. It is used
            // only for the hero's TourneyFinished amount.
            int IndexForTourneyFinish = 0;
            // Counts late joiners seated with a guessed stack rather than an all-in estimate. The
            // size estimate allows that many extra 1500 stacks before deciding the field is bigger
            // than ten.
            int LateJoinerCount = 0;

            #endregion

            // Input under ten characters yields "SKIP_HAND", which differs from the empty string
            // returned for rejected hands.
            if (Hand.Length < 10)
                return "SKIP_HAND";

            // Normalizes line endings, drops "Â" plus non-breaking-space pairs, and removes a
            // digit (or "10") directly after "***", so a masked name such as "abcd***3" becomes
            // "abcd***". Street markers are untouched because their "***" is followed by a space.
            Hand = Hand.Replace("\r\n", "\n").Replace("Â\u00A0", "").Replace("***2", "***").Replace("***3", "***").Replace("***4", "***").Replace("***5", "***").Replace("***6", "***").Replace("***7", "***").Replace("***8", "***").Replace("***9", "***").Replace("***10", "***").Replace("***1", "***").Replace("***0", "***");

            string LineBreak = GetLineBreak(Hand);

            // RemoveEmptyEntries drops blank lines, so the indices into Lines skip them.
            // FigureOutStackSize later scans this same array.
            string[] Lines = Hand.Split(new string[] { LineBreak }, StringSplitOptions.RemoveEmptyEntries);
            string CardsUsed = "";
            for (int i = 0; i < Lines.Length; i++)
            {
                string Hand_Line = Lines[i];

                #region HandHistoryDetails

                if (Hand_Line.StartsWith("Hand#"))
                {
                    //There are multiple HandHistory details that look the same, such as results from a player with cards shown
                    if (IsPlayingInRake)
                        continue;

                    // Everything from the first " - " on is split at " -- ". The game description
                    // is read from item 0, and the table name, stakes and start time from the last
                    // three items, counted from the end so extra items in the middle do not shift
                    // them. A header without " - " makes Substring throw out of ProcessHand, since
                    // no catch encloses this branch.
                    string HandHistoryDetails = Hand_Line.Substring(Hand_Line.IndexOf(" - "));
                    string[] HandHistoryItems = HandHistoryDetails.Split(new string[] { " -- " }, StringSplitOptions.None);
                    Details.IsRealMoney = !Hand_Line.Contains("Play Money");
                    Details.GameNumber = CommonFunctions.GetBetween(Hand_Line, "Hand#", " ", false).Replace("A", "0").Replace("B", "1").Replace("C", "2").Replace("D", "3").Replace("E", "4").Replace("F", "5");
                    // The table name is the third item from the end. If it still begins with "- "
                    // after the split, everything up to and including that marker is cut off.
                    Details.TableName = HandHistoryItems[HandHistoryItems.Length - 3];
                    if(Details.TableName.TrimStart().StartsWith("- "))
                        Details.TableName = Details.TableName.Substring(Details.TableName.IndexOf("- ") + 2);

                    // Checks run from most to least specific: "NL Hold'em" and "PL Hold'em" before
                    // plain "Hold'em", and the Hi/Lo Omaha forms before "NL Omaha", "PL Omaha" and
                    // plain "Omaha", because the shorter text is contained in the longer. A
                    // description that matches none sets IsError, and the hand returns empty after
                    // the loop.
                    if (Hand_Line.Contains("NL Hold'em"))
                    {
                        Details.ThePokerGame = PokerGame.TexasHoldem;
                        Details.ThePokerGameType = PokerGameType.NLHoldem;
                    }
                    else if (Hand_Line.Contains("PL Hold'em"))
                    {
                        Details.ThePokerGame = PokerGame.TexasHoldem;
                        Details.ThePokerGameType = PokerGameType.PLHoldem;
                    }
                    else if (Hand_Line.Contains("Hold'em"))
                    {
                        Details.ThePokerGame = PokerGame.TexasHoldem;
                        Details.ThePokerGameType = PokerGameType.LIMHoldem;
                    }
                    else if (Hand_Line.Contains("NL Omaha H/L") || Hand_Line.Contains("NL OmahaHiLo"))
                    {
                        Details.ThePokerGame = PokerGame.OmahaHiLo;
                        Details.ThePokerGameType = PokerGameType.NLHoldem;
                    }
                    else if (Hand_Line.Contains("PL Omaha H/L") || Hand_Line.Contains("PL OmahaHiLo"))
                    {
                        Details.ThePokerGame = PokerGame.OmahaHiLo;
                        Details.ThePokerGameType = PokerGameType.PLHoldem;
                    }
                    else if (Hand_Line.Contains("Omaha H/L") || Hand_Line.Contains("OmahaHiLo"))
                    {
                        Details.ThePokerGame = PokerGame.OmahaHiLo;
                        Details.ThePokerGameType = PokerGameType.LIMHoldem;
                    }
                    else if (Hand_Line.Contains("NL Omaha"))
                    {
                        Details.ThePokerGame = PokerGame.Omaha;
                        Details.ThePokerGameType = PokerGameType.NLHoldem;
                    }
                    else if (Hand_Line.Contains("PL Omaha"))
                    {
                        Details.ThePokerGame = PokerGame.Omaha;
                        Details.ThePokerGameType = PokerGameType.PLHoldem;
                    }
                    else if (Hand_Line.Contains("Omaha"))
                    {
                        Details.ThePokerGame = PokerGame.Omaha;
                        Details.ThePokerGameType = PokerGameType.LIMHoldem;
                    }
                    else
                        Details.IsError = true;

                    // Limit games take the stakes text and halve both numbers, so "2/4" gives a
                    // small blind of 1 and a big blind of 2; the other branch uses the numbers as
                    // listed. Only the stakes item up to its first space is read, with '$'
                    // removed.
                    if (Details.ThePokerGameType == PokerGameType.LIMHoldem)
                    {
                        string Blinds = "";
                        Blinds = HandHistoryItems[HandHistoryItems.Length - 2].Substring(0, HandHistoryItems[HandHistoryItems.Length - 2].IndexOf(" ")).Replace("$", "");
                        try
                        {
                            // When the first stake has a comma three characters from its end, as
                            // in "0,50/1,00", every comma becomes a dot. A first stake shorter
                            // than three characters makes Substring throw, and the empty catch
                            // then also skips the non-breaking-space removal, leaving the string
                            // as it was.
                            if (Blinds.Split('/')[0].Substring(Blinds.Split('/')[0].Length - 3, 1) == ",")
                            {
                                Blinds = Blinds.Replace(",", ".");
                            }
                            Blinds = Blinds.Replace("\u00A0", "");
                        }
                        catch
                        { }

                        // Parsing uses the en-US culture set at the start, so '.' is the decimal
                        // point. A stake that still fails to parse throws out of ProcessHand.
                        Details.SmallBlindAmount = decimal.Parse(Blinds.Split('/')[0]) / 2;
                        Details.BigBlindAmount = decimal.Parse(Blinds.Split('/')[1]) / 2;
                    }
                    else
                    {
                        string Blinds = HandHistoryItems[HandHistoryItems.Length - 2].Substring(0, HandHistoryItems[HandHistoryItems.Length - 2].IndexOf(" ")).Replace("$", "");
                        try
                        {
                            if (Blinds.Split('/')[0].Substring(Blinds.Split('/')[0].Length - 3, 1) == ",")
                            {
                                Blinds = Blinds.Replace(",", ".");
                            }
                            Blinds = Blinds.Replace("\u00A0", "");
                        }
                        catch
                        { }

                        // Two slash-separated values are read as small and big blind, and three as
                        // ante, small blind and big blind, so "0.10/0.25/0.50" sets an ante of
                        // 0.10.
                        if (Blinds.Split('/').Length == 2)
                        {
                            Details.SmallBlindAmount = decimal.Parse(Blinds.Split('/')[0]);
                            Details.BigBlindAmount = decimal.Parse(Blinds.Split('/')[1]);
                        }
                        else
                        {
                            Details.Ante = decimal.Parse(Blinds.Split('/')[0]);
                            Details.SmallBlindAmount = decimal.Parse(Blinds.Split('/')[1]);
                            Details.BigBlindAmount = decimal.Parse(Blinds.Split('/')[2]);
                        }
                    }

                    string StartDate = "";
                    // The last header item holds the start time. GetStartDateFromCakeString reads
                    // year, month, day, hour, minute and second from it in that order.
                    StartDate = HandHistoryItems[HandHistoryItems.Length - 1];

                    Details.HandDate = GetStartDateFromCakeString(StartDate);

                    // Removing "Table" first stops that word from supplying the " T" that marks a
                    // tournament. When one remains, the hand is set up as a one-table,
                    // normal-speed tournament until the size, type and fee code changes those
                    // values.
                    if (HandHistoryItems[0].Replace("Table", "").Contains(" T"))
                    {
                        Details.IsTourney = true;
                        Details.TourneyTables = 1;
                        Details.TourneySpeed = 2; // Normal

                        try
                        {
                            // Set the Buyin
                            try
                            {
                                // A freeroll gets the marker buy-in 0.01 with no fee, and the fee
                                // code after the loop tests for exactly that value. Otherwise the
                                // buy-in is the number between "- $" and the next space; a parse
                                // failure leaves it at its default and the empty catch moves on.
                                if (HandHistoryItems[0].ToLower().Contains("freeroll"))
                                {
                                    Details.TourneyBuyin = 0.01M;
                                    Details.TourneyEntryFee = 0;
                                    Details.TourneyType = "Freeroll";
                                }
                                else
                                {
                                    Details.TourneyBuyin = decimal.Parse(CommonFunctions.GetBetween(HandHistoryItems[0], "- $", " ", false));
                                    // The Turbo remap of 2, 4, 9 and 18 gives the values that
                                    // the fee and payout tables later pick out as 4-Paid games.
                                    if (Hand_Line.Contains(" Turbo "))
                                    {
                                        if (Details.TourneyBuyin == 2) Details.TourneyBuyin = 2.3M;
                                        else if (Details.TourneyBuyin == 4) Details.TourneyBuyin = 4.6M;
                                        else if (Details.TourneyBuyin == 9) Details.TourneyBuyin = 9.2M;
                                        else if (Details.TourneyBuyin == 18) Details.TourneyBuyin = 18.4M;
                                    }
                                }
                            }
                            catch
                            {
                            }

                            // Everything up to and including "Turbo" is dropped, so the tournament
                            // number search below starts after that word and cannot pick up its
                            // capital T.
                            if (HandHistoryItems[0].Contains("Turbo"))
                                HandHistoryItems[0] = HandHistoryItems[0].Substring(HandHistoryItems[0].IndexOf("Turbo") + 5);

                            // Set the Tournament Number
                            Details.TourneyNumber = CommonFunctions.GetBetween(HandHistoryItems[0], " T", "", false);
                            // Keeps only the text after the last 'T', so a found value such as
                            // "T12345" ends up as "12345".
                            Details.TourneyNumber = Details.TourneyNumber.Substring(Details.TourneyNumber.LastIndexOf("T") + 1);

                            // "Double-up" is tested first, and "Super Turbo" before "Turbo"
                            // because the second text is inside the first. The type chosen here
                            // later picks the fee table and, through the switch after the fees,
                            // the speed.
                            if (Hand_Line.Contains("Double-up"))
                                Details.TourneyType = "Double or Nothing";
                            else if (Hand_Line.Contains("Super Turbo"))
                                Details.TourneyType = "Super Turbo";
                            else if (Hand_Line.Contains("Turbo"))
                                Details.TourneyType = "Turbo";
                        }
                        catch
                        {
                        }
                    }
                }
                #endregion

                #region SeatPlayers

                else if (Hand_Line.StartsWith("Seat "))
                {
                    if (IsPlayingInRake)
                        continue;

                    try
                    {
                        if (IsPlayingInRake)
                            break;

                        // Set the player name
                        string PlayerName = "";
                        int SeatNumber = 0;
                        decimal StackSize = 0;

                        // A seat line carries the seat number after "Seat ", the name between ": "
                        // and " (", and the stack between "(" and " in chips". A parse failure on
                        // any of these throws before anything is written, and the catch drops the
                        // line.
                        PlayerName = CommonFunctions.GetBetween(Hand_Line, ": ", " (", true);
                        SeatNumber = int.Parse(CommonFunctions.GetBetween(Hand_Line, "Seat ", ": ", false));
                        string temp = CommonFunctions.GetBetween(Hand_Line, "(", " in chips", true);
                        temp = FixCurrency(temp.Replace("$", ""));
                        StackSize = decimal.Parse(temp);
                        // Only a seat line ending in " DEALER" sets the button; if none does,
                        // ButtonSeat keeps its default.
                        if (Hand_Line.EndsWith(" DEALER"))
                            Details.ButtonSeat = SeatNumber;

                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + SeatNumber + "\" StackSize=\"" + StackSize + "\"/>\n");

                        PlayerSeat pp = new PlayerSeat();
                        pp.PlayerName = PlayerName;
                        pp.StackSize = StackSize;
                        pp.SeatNumber = SeatNumber;
                        PlayersAtSeats.Add(SeatNumber, pp);
                        PlayerStacks.Add(PlayerName, pp.StackSize);

                        TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                        TotalBetThisHand.Add(PlayerName, 0);
                        TotalSeatedStacks += StackSize;
                    }
                    catch
                    {
                    }
                }
                #endregion

                #region Cards and plays

                else if (Hand_Line.Contains("Dealt to "))
                {
                    if (IsPlayingInRake)
                        continue;

                    // Hole cards are read from between the brackets with commas and spaces
                    // removed, then checked for repeats; a repeated card rejects the whole hand.
                    string PlayerName = CommonFunctions.GetBetween(Hand_Line, "Dealt to ", " [", true);
                    string ThreeCards = CommonFunctions.GetBetween(Hand_Line, "[", "]", true).Replace(",", "").Replace(" ", "");
                    if (!ProcessCakeCards(out CardsUsed, CardsUsed, ThreeCards))
                        return "";
                    
                    //If the player had no chips before the BB, this dealt to will happen before they are dealt into the hand. 
                    //We need goo seat a player in the middle of the hand, but we should the missing chips to that spot to compensate.
                    //This will lead to slight inaccuracies (i.e. showing a win while no one busted).
                    if (!PlayerStacks.ContainsKey(PlayerName))
                    {
                        try
                        {
                            foreach(KeyValuePair<string, decimal> Line in PlayerStacks){
                                // A dealt name that is not seated is matched against masked seat
                                // names: its first four characters (or the whole name if shorter)
                                // plus "***". On a match, the real name is kept in HeroName and
                                // the masked seat name is used from here on. At the end of
                                // ProcessHand, masked names starting with that form are replaced
                                // by HeroName.
                                string ShortName = (PlayerName.Length < 4 ? PlayerName.Substring(0 , PlayerName.Length) + "***" : PlayerName.Substring(0, 4) + "***");
                            if (Line.Key.StartsWith(ShortName))         
                                {
                                    HeroName = PlayerName;
                                    PlayerName = Line.Key;
                                    break;
                                }
                            }
                        }
                        catch { }

                        // Only when no masked seat matched is the player treated as a late joiner
                        // and seated. The same seating block appears in most action branches
                        // below.
                        if (HeroName == "")
                        {
                            try
                            {
                                // Picks the lowest free seat number from 1 to 10.
                                int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                                // The guessed stack is 100 big blinds in cash games, so a 0.50 big
                                // blind gives 50, and 1500 in tournaments. A player who goes all
                                // in anywhere in the hand gets instead the sum FigureOutStackSize
                                // adds up from their lines; otherwise LateJoinerCount is raised so
                                // the size estimate can discount the guessed stack.
                                decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                                if (Details.IsTourney) StackSize = 1500;

                                //Figure out their stack-size here by adding up how much they put in the middle
                                if (Hand.Contains(PlayerName + ": is all in"))
                                    StackSize = FigureOutStackSize(Lines, PlayerName);
                                else
                                    LateJoinerCount++;

                                SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                                PlayerSeat pp = new PlayerSeat();
                                pp.PlayerName = PlayerName;
                                pp.StackSize = StackSize;
                                TotalSeatedStacks += pp.StackSize;
                                pp.SeatNumber = FirstAvailableSeat;
                                PlayersAtSeats.Add(pp.SeatNumber, pp);
                                TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                                TotalBetThisHand.Add(PlayerName, 0);
                                PlayerStacks.Add(PlayerName, StackSize);
                            }
                            catch { }

                        }
                    }


                    // A name containing "***" is a masked opponent, so the cards go to the muck
                    // buffer. An unmasked name is taken as the hero only while it is the first one
                    // seen.
                    if (PlayerName.Contains("***"))
                        PlayerCardsSB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Mucks\" Cards=\"" + EscapeAttribute(ThreeCards) + "\"/>\n");

                    else
                    {
                        // The hero's cards are written straight into SB with a DealingDownCards
                        // marker, ahead of all later action lines.
                        HeroHand++;
                        if (HeroHand == 1)
                        {
                            HeroName = PlayerName;
                            HeroCards = ThreeCards;
                            SB.Append("<DetailLine Action=\"DealingDownCards\" />\n");
                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"HeroCards\" Cards=\"" + EscapeAttribute(ThreeCards) + "\" />\n");
                        }
                        else
                        {
                            // A second unmasked hand means no single hero can be told apart. The
                            // hero line already in SB is removed by exact text, and both hands
                            // become buffered mucks; later unmasked hands are buffered too.
                            // HeroHand keeps counting, so this block runs only once.
                            if (HeroHand == 2)
                            {
                                SB.Replace("<DetailLine PlayerName=\"" + EscapeAttribute(HeroName) + "\" Action=\"HeroCards\" Cards=\"" + EscapeAttribute(HeroCards) + "\" />\n", "");
                                PlayerCardsSB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(HeroName) + "\" Action=\"Mucks\" Cards=\"" + EscapeAttribute(HeroCards) + "\"/>\n");
                                HeroName = "";
                                HeroCards = "";

                                
                            }
                            PlayerCardsSB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Mucks\" Cards=\"" + EscapeAttribute(ThreeCards) + "\"/>\n");
                        }
                    }
                }
                #endregion

                #region Street Dealings
                else if (Hand_Line.StartsWith("*** FLOP *** "))
                {
                    if (IsPlayingInRake)
                        continue;

                    // A repeated street marker is flagged rather than processed, so the hand comes
                    // back empty. The continue also skips the card check and the DealingFlop line.
                    if (FlopAction)
                    {
                        Details.IsError = true;
                        continue;
                    }
                    FlopAction = true;

                    // Street totals restart at zero on each new street, because call amounts and
                    // the all-in bet, call or raise choice are measured against the current street
                    // only. Hand totals are left alone.
                    ZeroOutPlayerPutIn(TotalBetThisStreetPerPlayer);

                    //*** FLOP *** [10d 10h 10c]
                    string Card = CommonFunctions.GetBetween(Hand_Line, "[", "]", true).Replace(" ", "").Replace(",", "");
                    // The flop cards go through the same repeat check as hole cards, so a board
                    // card already dealt to a player rejects the hand.
                    if (!ProcessCakeCards(out CardsUsed, CardsUsed, Card))
                        return "";
                    SB.Append("<DetailLine Action=\"DealingFlop\" Cards=\"" + EscapeAttribute(Card) + "\" />\n");

                }
                else if (Hand_Line.StartsWith("*** TURN *** "))
                {
                    if (IsPlayingInRake)
                        continue;

                    if (TurnAction)
                    {
                        Details.IsError = true;
                        continue;
                    }
                    TurnAction = true;

                    ZeroOutPlayerPutIn(TotalBetThisStreetPerPlayer);

                    // Turn and river strip only spaces, not commas, before the card is checked.
                    string Card = CommonFunctions.GetBetween(Hand_Line, "[", "]", true).Replace(" ", "");
                    if (!ProcessCakeCards(out CardsUsed, CardsUsed, Card))
                        return "";

                    SB.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + EscapeAttribute(Card) + "\" />\n");
                }
                else if (Hand_Line.StartsWith("*** RIVER *** "))
                {
                    if (IsPlayingInRake)
                        continue;

                    if (RiverAction)
                    {
                        Details.IsError = true;
                        continue;
                    }
                    RiverAction = true;

                    ZeroOutPlayerPutIn(TotalBetThisStreetPerPlayer);

                    string Card = CommonFunctions.GetBetween(Hand_Line, "[", "]", true).Replace(" ", "");
                    if (!ProcessCakeCards(out CardsUsed, CardsUsed, Card))
                        return "";
                    SB.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + EscapeAttribute(Card) + "\" />\n");

                }
                #endregion

                #region PlayerActions
                else if (Hand_Line.EndsWith(": folds"))
                {
                    // This branch has no IsPlayingInRake check, so fold lines are handled even
                    // after the showdown marker. The name is everything before ": folds".
                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": folds"));

                    // Late-joiner seating as in the dealt branch: lowest free seat, and a guessed
                    // stack of 100 big blinds or 1500, or an all-in estimate. A failure here, such
                    // as Add on an occupied seat when all ten are taken, is swallowed and the fold
                    // is still written.
                    if (!PlayerStacks.ContainsKey(PlayerName))
                    {
                        try
                        {
                            int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                            decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                            if (Details.IsTourney) StackSize = 1500;

                            //Figure out their stack-size here by adding up how much they put in the middle
                            if (Hand.Contains(PlayerName + ": is all in"))
                                StackSize = FigureOutStackSize(Lines, PlayerName);
                            else
                                LateJoinerCount++;

                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                            PlayerSeat pp = new PlayerSeat();
                            pp.PlayerName = PlayerName;
                            pp.StackSize = StackSize;
                            TotalSeatedStacks += pp.StackSize;
                            pp.SeatNumber = FirstAvailableSeat;
                            PlayersAtSeats.Add(pp.SeatNumber, pp);
                            PlayerStacks.Add(PlayerName, StackSize);
                            TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                            TotalBetThisHand.Add(PlayerName, 0);
                        }
                        catch { }
                    }

                    SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Folds\" />\n");
                }
                else if (Hand_Line.Contains(": calls 0"))
                {
                    if (IsPlayingInRake)
                        continue;


                    // The ": calls 0" test comes before the plain ": calls " test, so any amount
                    // starting with 0, such as "calls 0.50", lands here, and the amount written is
                    // derived rather than parsed.
                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": calls"));

                    if (!PlayerStacks.ContainsKey(PlayerName))
                    {
                        try
                        {
                            int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                            decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                            if (Details.IsTourney) StackSize = 1500;

                            //Figure out their stack-size here by adding up how much they put in the middle
                            if (Hand.Contains(PlayerName + ": is all in"))
                                StackSize = FigureOutStackSize(Lines, PlayerName);
                            else
                                LateJoinerCount++;

                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                            PlayerSeat pp = new PlayerSeat();
                            pp.PlayerName = PlayerName;
                            pp.StackSize = StackSize;
                            TotalSeatedStacks += pp.StackSize;
                            pp.SeatNumber = FirstAvailableSeat;
                            PlayersAtSeats.Add(pp.SeatNumber, pp);
                            PlayerStacks.Add(PlayerName, StackSize);
                            TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                            TotalBetThisHand.Add(PlayerName, 0);
                        }
                        catch { }
                    }

                    decimal PlayerTotal = 0;
                    foreach (KeyValuePair<string, decimal> TotalBets in TotalBetThisStreetPerPlayer)
                        if (TotalBets.Value > PlayerTotal)
                            PlayerTotal = TotalBets.Value;

                    // The call is the largest street total at the table minus this player's own
                    // street total, so with a bet of 2 and 0.50 already posted, 1.50 is recorded.
                    // If this player already holds the largest total, the call comes out as zero.
                    decimal Call = PlayerTotal - TotalBetThisStreetPerPlayer[PlayerName];
                    TotalBetThisStreetPerPlayer[PlayerName] += Call;
                    TotalBetThisHand[PlayerName] += Call;

                    SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Calls\" Amount=\"" + Call + "\"/>\n");

                }
                else if (Hand_Line.Contains(": calls "))
                {
                    if (IsPlayingInRake)
                        continue;


                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": calls"));

                    if (!PlayerStacks.ContainsKey(PlayerName))
                    {
                        try
                        {
                            int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                            decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                            if (Details.IsTourney) StackSize = 1500;

                            //Figure out their stack-size here by adding up how much they put in the middle
                            if (Hand.Contains(PlayerName + ": is all in"))
                                StackSize = FigureOutStackSize(Lines, PlayerName);
                            else
                                LateJoinerCount++;

                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                            PlayerSeat pp = new PlayerSeat();
                            pp.PlayerName = PlayerName;
                            pp.StackSize = StackSize;
                            TotalSeatedStacks += pp.StackSize;
                            pp.SeatNumber = FirstAvailableSeat;
                            PlayersAtSeats.Add(pp.SeatNumber, pp);
                            PlayerStacks.Add(PlayerName, StackSize);
                            TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                            TotalBetThisHand.Add(PlayerName, 0);
                        }
                        catch { }
                    }

                    // The amount after ": calls " is the chips added by this action, not a running
                    // total, so it is added straight to both totals.
                    string TheCallAmount = CommonFunctions.GetBetween(Hand_Line, ": calls ", "", true).Replace("$", "");
                    TheCallAmount = FixCurrency(TheCallAmount);
                    decimal CallMade = decimal.Parse(TheCallAmount);

                    TotalBetThisStreetPerPlayer[PlayerName] += CallMade;
                    TotalBetThisHand[PlayerName] += CallMade;

                    SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Calls\" Amount=\"" + CallMade + "\"/>\n");

                }
                else if (Hand_Line.Contains(": calls"))
                {
                    if (IsPlayingInRake)
                        continue;


                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": calls"));

                    if (!PlayerStacks.ContainsKey(PlayerName))
                    {
                        try
                        {
                            int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                            decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                            if (Details.IsTourney) StackSize = 1500;

                            //Figure out their stack-size here by adding up how much they put in the middle
                            if (Hand.Contains(PlayerName + ": is all in"))
                                StackSize = FigureOutStackSize(Lines, PlayerName);
                            else
                                LateJoinerCount++;

                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                            PlayerSeat pp = new PlayerSeat();
                            pp.PlayerName = PlayerName;
                            pp.StackSize = StackSize;
                            TotalSeatedStacks += pp.StackSize;
                            pp.SeatNumber = FirstAvailableSeat;
                            PlayersAtSeats.Add(pp.SeatNumber, pp);
                            PlayerStacks.Add(PlayerName, StackSize);
                            TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                            TotalBetThisHand.Add(PlayerName, 0);
                        }
                        catch { }
                    }

                    // A bare ": calls" with no amount gets the same derived amount as the zero
                    // case above.
                    decimal PlayerTotal = 0;
                    foreach (KeyValuePair<string, decimal> TotalBets in TotalBetThisStreetPerPlayer)
                        if (TotalBets.Value > PlayerTotal)
                            PlayerTotal = TotalBets.Value;

                    decimal Call = PlayerTotal - TotalBetThisStreetPerPlayer[PlayerName];
                    TotalBetThisStreetPerPlayer[PlayerName] += Call;
                    TotalBetThisHand[PlayerName] += Call;

                    SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Calls\" Amount=\"" + Call + "\"/>\n");

                }
                else if (Hand_Line.Contains(": is all in "))
                {
                    if (IsPlayingInRake)
                        continue;


                    // The all-in amount is taken as the chips added by this action; ", " is
                    // removed before FixCurrency so that a grouped amount parses.
                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": is all in "));

                    if (!PlayerStacks.ContainsKey(PlayerName))
                    {
                        try
                        {
                            int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                            decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                            if (Details.IsTourney) StackSize = 1500;

                            //Figure out their stack-size here by adding up how much they put in the middle
                            if (Hand.Contains(PlayerName + ": is all in"))
                                StackSize = FigureOutStackSize(Lines, PlayerName);
                            else
                                LateJoinerCount++;

                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                            PlayerSeat pp = new PlayerSeat();
                            pp.PlayerName = PlayerName;
                            pp.StackSize = StackSize;
                            TotalSeatedStacks += pp.StackSize;
                            pp.SeatNumber = FirstAvailableSeat;
                            PlayersAtSeats.Add(pp.SeatNumber, pp);
                            PlayerStacks.Add(PlayerName, StackSize);
                            TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                            TotalBetThisHand.Add(PlayerName, 0);
                        }
                        catch { }
                    }

                    //Realistically, this will be paired with a call/bet/raise for the amount that all in was
                    string TheCallAmount = CommonFunctions.GetBetween(Hand_Line, ": is all in ", "", true).Replace("$", "").Replace(", ", "");
                    TheCallAmount = FixCurrency(TheCallAmount);
                    decimal CallMade = decimal.Parse(TheCallAmount);

                    //However, a player can go all in when there is not a bet to call
                    decimal PlayerTotal = 0;
                    foreach (KeyValuePair<string, decimal> TotalBets in TotalBetThisStreetPerPlayer)
                        if (TotalBets.Value > PlayerTotal)
                            PlayerTotal = TotalBets.Value;

                    // The action written depends on the street so far. With no chips in yet it is
                    // Bets; if the largest total is at least this player's total after adding the
                    // amount it is Calls; otherwise Raises. With 4 the most, 1 already in and an
                    // all-in of 3, 4 ≥ 4 gives Calls, while an all-in of 5 gives Raises. The
                    // totals change only after the choice.
                    if (PlayerTotal == 0)
                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Bets\" Amount=\"" + CallMade + "\"/>\n");
                    else if (PlayerTotal >= CallMade + TotalBetThisStreetPerPlayer[PlayerName])
                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Calls\" Amount=\"" + CallMade + "\"/>\n");
                    else
                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Raises\" Amount=\"" + CallMade + "\"/>\n");

                    TotalBetThisStreetPerPlayer[PlayerName] += CallMade;
                    TotalBetThisHand[PlayerName] += CallMade;

                }
                else if (Hand_Line.EndsWith(": checks"))
                {
                    if (IsPlayingInRake)
                        continue;

                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": checks"));

                    if (!PlayerStacks.ContainsKey(PlayerName))
                    {
                        try
                        {
                            int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                            decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                            if (Details.IsTourney) StackSize = 1500;

                            //Figure out their stack-size here by adding up how much they put in the middle
                            if (Hand.Contains(PlayerName + ": is all in"))
                                StackSize = FigureOutStackSize(Lines, PlayerName);
                            else
                                LateJoinerCount++;

                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                            PlayerSeat pp = new PlayerSeat();
                            pp.PlayerName = PlayerName;
                            pp.StackSize = StackSize;
                            TotalSeatedStacks += pp.StackSize;
                            pp.SeatNumber = FirstAvailableSeat;
                            PlayersAtSeats.Add(pp.SeatNumber, pp);
                            PlayerStacks.Add(PlayerName, StackSize);
                            TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                            TotalBetThisHand.Add(PlayerName, 0);
                        }
                        catch { }
                    }

                    SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Checks\"/>\n");

                }
                else if (Hand_Line.Contains(": raises "))
                {
                    if (IsPlayingInRake)
                        continue;


                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": raises"));

                    if (!PlayerStacks.ContainsKey(PlayerName))
                    {
                        try
                        {
                            int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                            decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                            if (Details.IsTourney) StackSize = 1500;

                            //Figure out their stack-size here by adding up how much they put in the middle
                            if (Hand.Contains(PlayerName + ": is all in"))
                                StackSize = FigureOutStackSize(Lines, PlayerName);
                            else
                                LateJoinerCount++;

                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                            PlayerSeat pp = new PlayerSeat();
                            pp.PlayerName = PlayerName;
                            pp.StackSize = StackSize;
                            TotalSeatedStacks += pp.StackSize;
                            pp.SeatNumber = FirstAvailableSeat;
                            PlayersAtSeats.Add(pp.SeatNumber, pp);
                            PlayerStacks.Add(PlayerName, StackSize);
                            TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                            TotalBetThisHand.Add(PlayerName, 0);
                        }
                        catch { }
                    }

                    // For raises, the text after " to" is the player's new street total, so the
                    // chips added are that total minus what the player already had in. For
                    // example, "raises to 6" after a posted 1 records 5, and the street total ends
                    // equal to the "to" amount.
                    string TheCallAmount = CommonFunctions.GetBetween(Hand_Line, " to", "", true).Replace("$", "");
                    TheCallAmount = FixCurrency(TheCallAmount);
                    decimal CallMade = decimal.Parse(TheCallAmount);
                    CallMade -= TotalBetThisStreetPerPlayer[PlayerName];

                    TotalBetThisStreetPerPlayer[PlayerName] += CallMade;
                    TotalBetThisHand[PlayerName] += CallMade;

                    SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Raises\" Amount=\"" + CallMade + "\"/>\n");
                }
                else if (Hand_Line.Contains(": bets "))
                {
                    if (IsPlayingInRake)
                        continue;


                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": bets"));

                    if (!PlayerStacks.ContainsKey(PlayerName))
                    {
                        try
                        {
                            int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                            decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                            if (Details.IsTourney) StackSize = 1500;

                            //Figure out their stack-size here by adding up how much they put in the middle
                            if (Hand.Contains(PlayerName + ": is all in"))
                                StackSize = FigureOutStackSize(Lines, PlayerName);
                            else
                                LateJoinerCount++;

                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                            PlayerSeat pp = new PlayerSeat();
                            pp.PlayerName = PlayerName;
                            pp.StackSize = StackSize;
                            TotalSeatedStacks += pp.StackSize;
                            pp.SeatNumber = FirstAvailableSeat;
                            PlayersAtSeats.Add(pp.SeatNumber, pp);
                            PlayerStacks.Add(PlayerName, StackSize);
                            TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                            TotalBetThisHand.Add(PlayerName, 0);
                        }
                        catch { }
                    }

                    // A bet is added as given to both the street and hand totals.
                    string BetAmount = CommonFunctions.GetBetween(Hand_Line, ": bets ", "", false).Replace("$", "");
                    BetAmount = FixCurrency(BetAmount);
                    decimal Bet = decimal.Parse(BetAmount);

                    TotalBetThisStreetPerPlayer[PlayerName] += Bet;
                    TotalBetThisHand[PlayerName] += Bet;

                    SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Bets\" Amount=\"" + Bet + "\"/>\n");

                }
                else if (Hand_Line.Contains(": returns uncalled bet "))
                {
                    if (IsPlayingInRake)
                        continue;


                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": returns uncalled bet"));
                    // The returned chips go only into ToAddToCollected and are not taken off
                    // TotalBetThisHand, so the finish calculation sees them as chips collected
                    // back.
                    string ReturnedString = CommonFunctions.GetBetween(Hand_Line, ": returns uncalled bet ", "", true).Replace("$", "");
                    ReturnedString = FixCurrency(ReturnedString);
                    decimal ReturnedAmount = decimal.Parse(ReturnedString);

                    SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Returned\" Amount=\"" + ReturnedAmount + "\"/>\n");

                    if (!ToAddToCollected.ContainsKey(PlayerName))
                        ToAddToCollected.Add(PlayerName, 0);

                    ToAddToCollected[PlayerName] += ReturnedAmount;
                }
                else if (Hand_Line.Contains(": wins"))
                {
                    try
                    {
                        // Three win formats are told apart by branch order: ": wins X" first, then
                        // lines holding both " wins " and " pot ", then a bare " wins X". In the
                        // first two, the amount ends at the next space if one follows and
                        // otherwise at the end of the line. Parse failures are swallowed before
                        // anything is written.
                        string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": wins"));
                        string CollectedString = "";
                        if (CommonFunctions.GetBetween(Hand_Line, ": wins ", " ", true) != "")
                            CollectedString = CommonFunctions.GetBetween(Hand_Line, ": wins ", " ", true).Replace("$", "");
                        else
                            CollectedString = CommonFunctions.GetBetween(Hand_Line, ": wins ", "", true).Replace("$", "");
                        CollectedString = FixCurrency(CollectedString);
                        decimal CollectedAmount = decimal.Parse(CollectedString);

                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Wins\" Amount=\"" + CollectedAmount + "\"/>\n");

                        if (!ToAddToCollected.ContainsKey(PlayerName))
                            ToAddToCollected.Add(PlayerName, 0);

                        ToAddToCollected[PlayerName] += CollectedAmount;
                    }
                    catch
                    {
                    }
                }
                else if (Hand_Line.Contains(" wins ") && Hand_Line.Contains(" pot "))
                {
                    try
                    {
                        // In this format the name is the text before " wins", and the amount
                        // follows " pot ".
                        string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(" wins"));
                        string CollectedString = "";
                        if (CommonFunctions.GetBetween(Hand_Line, " pot ", " ", true) != "")
                            CollectedString = CommonFunctions.GetBetween(Hand_Line, " pot ", " ", true).Replace("$", "");
                        else
                            CollectedString = CommonFunctions.GetBetween(Hand_Line, " pot ", "", true).Replace("$", "");
                        CollectedString = FixCurrency(CollectedString);
                        decimal CollectedAmount = decimal.Parse(CollectedString);

                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Wins\" Amount=\"" + CollectedAmount + "\"/>\n");

                        if (!ToAddToCollected.ContainsKey(PlayerName))
                            ToAddToCollected.Add(PlayerName, 0);

                        ToAddToCollected[PlayerName] += CollectedAmount;
                    }
                    catch
                    {
                    }
                }
                else if (Hand_Line.Contains(" wins "))
                {
                    try
                    {
                        string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(" wins"));
                        string CollectedString = "";
                        // A space is appended to the line so that an amount at the very end is
                        // still followed by the space the lookup stops at.
                        CollectedString = CommonFunctions.GetBetween(Hand_Line + " ", " wins ", " ", true).Replace("$", "");
                        CollectedString = FixCurrency(CollectedString);
                        decimal CollectedAmount = decimal.Parse(CollectedString);

                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Wins\" Amount=\"" + CollectedAmount + "\"/>\n");

                        if (!ToAddToCollected.ContainsKey(PlayerName))
                            ToAddToCollected.Add(PlayerName, 0);

                        ToAddToCollected[PlayerName] += CollectedAmount;
                    }
                    catch
                    {
                    }
                }
                else if (Hand_Line.Contains(": shows ["))
                {
                    //If a shows line is wrong, it's likely because there was a multi-way showdown.
                    //In these cases, we need to remove the incorrect showdowns from the handhistory and put
                    //the correct showdown into it.

                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": shows ["));
                    // Cards are read with spaces and commas removed so they compare equal to the
                    // stored HeroCards and to the Mucks lines written earlier.
                    string Cards = CommonFunctions.GetBetween(Hand_Line, "[", "]", true).Replace(" ", "").Replace(",", "");
                    // With a single hero, shown cards other than the hero's run through the repeat
                    // check, and a clash with the board or other cards rejects the hand. Hero
                    // cards are already recorded, so showing them is not counted as a repeat.
                    if (HeroHand <= 1 && HeroCards != Cards)
                    {
                        if (!ProcessCakeCards(out CardsUsed, CardsUsed, Cards))
                            return "";
                    }

                    // The exact Mucks line for this player and cards, put into SB when the buffer
                    // was flushed, is removed and replaced by a Shows line, so each shown hand
                    // appears once. If the text does not match exactly, nothing is removed and
                    // both lines remain.
                    SB.Replace("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Mucks\" Cards=\"" + EscapeAttribute(Cards) + "\"/>\n", "");
                    SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Shows\" Cards=\"" + EscapeAttribute(Cards) + "\"/>\n");
                }
                else if (Hand_Line.Contains(": mucks ["))
                {
                    //If a shows line is wrong, it's likely because there was a multi-way showdown.
                    //In these cases, we need to remove the incorrect showdowns from the handhistory and put
                    //the correct showdown into it.

                    string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": mucks ["));
                    string Cards = CommonFunctions.GetBetween(Hand_Line, "[", "]", true).Replace(" ", "").Replace(",", "");
                    if (HeroHand <= 1 && HeroCards != Cards)
                    {
                        if (!ProcessCakeCards(out CardsUsed, CardsUsed, Cards))
                            return "";
                    }

                    // Works like the shows branch, except the removed line is written back as
                    // Mucks, which moves it to the current end of SB.
                    SB.Replace("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Mucks\" Cards=\"" + EscapeAttribute(Cards) + "\"/>\n", "");
                    SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Mucks\" Cards=\"" + EscapeAttribute(Cards) + "\"/>\n");
                }
                else if (Hand_Line.Contains(" posts ante"))
                {
                    if (IsPlayingInRake)
                        continue;

                    try
                    {
                        // Ante lines may lack a colon after the name, so the name is the text
                        // before " posts " with colons removed. In the amount after "ante of ",
                        // commas become dots.
                        string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(" posts ")).Replace(":", "");
                        decimal AnteAmount = decimal.Parse(CommonFunctions.GetBetween(Hand_Line, "ante of ", "", true).Replace("$", "").Replace(",", ".").Replace("\u00A0", ""));

                        if (!TotalBetThisHand.ContainsKey(PlayerName))
                        {
                            // A poster who is neither in the hand totals nor named in a "Dealt to"
                            // line is taken as masked. The name is shortened to four characters
                            // plus "***" to match the masked seat names.
                            if (!Hand.Contains("Dealt to " + PlayerName))
                            {
                                string ShortName = (PlayerName.Length < 4 ? PlayerName.Substring(0, PlayerName.Length) + "***" : PlayerName.Substring(0, 4) + "***");
                                PlayerName = ShortName;
                            }
                        }

                        // The poster is seated as a late joiner only when neither the name nor
                        // that name followed by a number from 1 to 10 is already seated.
                        if (!PlayerStacks.ContainsKey(PlayerName) && !PlayerStacks.ContainsKey(PlayerName + "1") && !PlayerStacks.ContainsKey(PlayerName + "2") && !PlayerStacks.ContainsKey(PlayerName + "3")
                            && !PlayerStacks.ContainsKey(PlayerName + "4") && !PlayerStacks.ContainsKey(PlayerName + "5") && !PlayerStacks.ContainsKey(PlayerName + "6") && !PlayerStacks.ContainsKey(PlayerName + "7")
                            && !PlayerStacks.ContainsKey(PlayerName + "8") && !PlayerStacks.ContainsKey(PlayerName + "9") && !PlayerStacks.ContainsKey(PlayerName + "10"))
                        {
                            try
                            {
                                int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                                decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                                if (Details.IsTourney) StackSize = 1500;

                                //Figure out their stack-size here by adding up how much they put in the middle
                                if (Hand.Contains(PlayerName + ": is all in"))
                                    StackSize = FigureOutStackSize(Lines, PlayerName);
                                else
                                    LateJoinerCount++;

                                SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                                PlayerSeat pp = new PlayerSeat();
                                pp.PlayerName = PlayerName;
                                pp.StackSize = StackSize;
                                TotalSeatedStacks += pp.StackSize;
                                pp.SeatNumber = FirstAvailableSeat;
                                PlayersAtSeats.Add(pp.SeatNumber, pp);
                                PlayerStacks.Add(PlayerName, StackSize);
                                TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                                TotalBetThisHand.Add(PlayerName, 0);
                            }
                            catch { }
                        }

                        // The ante goes into the hand total only, so it never counts toward the
                        // amount to call on the street. If the exact name is missing, the first
                        // name in the hand totals made of it plus a number from 1 to 10 receives
                        // it, and that suffixed name is written.
                        if (TotalBetThisHand.ContainsKey(PlayerName))
                            TotalBetThisHand[PlayerName] += AnteAmount;
                        else
                        {
                            for (int x = 1; x < 11; x++)
                            {
                                if (TotalBetThisHand.ContainsKey(PlayerName + x.ToString()))
                                {
                                    TotalBetThisHand[PlayerName + x.ToString()] += AnteAmount;
                                    PlayerName += x.ToString();
                                    break;
                                }
                            }
                        }

                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedAnte\" Amount=\"" + AnteAmount + "\"/>\n");
                    }
                    catch
                    {
                    }
                }
                else if (Hand_Line.Contains(": posts small blind "))
                {
                    if (IsPlayingInRake)
                        continue;

                    try
                    {
                        string BlindString = CommonFunctions.GetBetween(Hand_Line, "blind ", "", true).Replace("$", "");
                        BlindString = FixCurrency(BlindString);
                        decimal BlindAmount = decimal.Parse(BlindString);
                        string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": posts "));

                        if (!PlayerStacks.ContainsKey(PlayerName))
                        {
                            try
                            {
                                int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                                decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                                if (Details.IsTourney) StackSize = 1500;

                                //Figure out their stack-size here by adding up how much they put in the middle
                                if (Hand.Contains(PlayerName + ": is all in"))
                                    StackSize = FigureOutStackSize(Lines, PlayerName);
                                else
                                    LateJoinerCount++;

                                SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                                PlayerSeat pp = new PlayerSeat();
                                pp.PlayerName = PlayerName;
                                pp.StackSize = StackSize;
                                TotalSeatedStacks += pp.StackSize;
                                pp.SeatNumber = FirstAvailableSeat;
                                PlayersAtSeats.Add(pp.SeatNumber, pp);
                                PlayerStacks.Add(PlayerName, StackSize);
                                TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                                TotalBetThisHand.Add(PlayerName, 0);
                            }
                            catch { }
                        }

                        // The first small blind post sets PreFlopAction and counts in full. Any
                        // later one is recorded as one big blind in the hand total but half a big
                        // blind on the street: with a big blind of 2, the line says 2, the hand
                        // total gains 2 and the street total 1.
                        if (PreFlopAction)
                        {
                            BlindAmount = Details.BigBlindAmount;
                            TotalBetThisStreetPerPlayer[PlayerName] += BlindAmount / 2;
                        }
                        else
                        {
                            PreFlopAction = true;
                            TotalBetThisStreetPerPlayer[PlayerName] += BlindAmount;
                        }

                        TotalBetThisHand[PlayerName] += BlindAmount;

                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedSB\" Amount=\"" + BlindAmount + "\"/>\n");
                    }
                    catch
                    {
                    }
                }
                else if (Hand_Line.Contains(": posts big blind "))
                {
                    if (IsPlayingInRake)
                        continue;

                    try
                    {
                        string BlindString = CommonFunctions.GetBetween(Hand_Line, "blind ", "", true).Replace("$", "");
                        BlindString = FixCurrency(BlindString);
                        decimal BlindAmount = decimal.Parse(BlindString);
                        string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(": posts "));

                        if (!PlayerStacks.ContainsKey(PlayerName))
                        {
                            try
                            {
                                int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                                decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                                if (Details.IsTourney) StackSize = 1500;

                                //Figure out their stack-size here by adding up how much they put in the middle
                                if (Hand.Contains(PlayerName + ": is all in"))
                                    StackSize = FigureOutStackSize(Lines, PlayerName);
                                else
                                    LateJoinerCount++;

                                SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                                PlayerSeat pp = new PlayerSeat();
                                pp.PlayerName = PlayerName;
                                pp.StackSize = StackSize;
                                TotalSeatedStacks += pp.StackSize;
                                pp.SeatNumber = FirstAvailableSeat;
                                PlayersAtSeats.Add(pp.SeatNumber, pp);
                                PlayerStacks.Add(PlayerName, StackSize);
                                TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                                TotalBetThisHand.Add(PlayerName, 0);
                            }
                            catch { }
                        }

                        // Big blinds count in full on both the street and the hand totals.
                        TotalBetThisStreetPerPlayer[PlayerName] += BlindAmount;
                        TotalBetThisHand[PlayerName] += BlindAmount;

                        //Also, this will appear twice in a HU game since there is one SB and BB.
                        if (BigBlindPosted)
                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedBlind\" Amount=\"" + BlindAmount + "\"/>\n");
                        else
                        {
                            // Only the first big blind post is written as PostedBB; later ones are
                            // written as PostedBlind.
                            SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedBB\" Amount=\"" + BlindAmount + "\"/>\n");
                            BigBlindPosted = true;
                        }
                    }
                    catch
                    {
                    }

                }
                else if (Hand_Line.Contains(":posts dead blind "))
                {
                    if (IsPlayingInRake)
                        continue;

                    try
                    {
                        string PlayerName = Hand_Line.Substring(0, Hand_Line.IndexOf(":posts "));
                        // The text after ":posts" has its fixed words removed and commas turned
                        // into dots, leaving two space-separated amounts: the dead part first,
                        // then the live big blind. A line with fewer than two numbers throws, and
                        // the catch skips it.
                        string AmountPosted = Hand_Line.Substring(Hand_Line.IndexOf(":posts")).Replace(":posts dead blind ", "").Replace("and big blind ", "").Replace("$", "").Replace(",", ".");
                        string[] SplitIt = AmountPosted.Split(' ');
                        decimal DeadBlindAmount = decimal.Parse(SplitIt[0]);
                        decimal BigBlindAmount = decimal.Parse(SplitIt[1]);

                        if (!PlayerStacks.ContainsKey(PlayerName))
                        {
                            try
                            {
                                int FirstAvailableSeat = GetAvailableSeatForLateJoiner(PlayersAtSeats);

                                decimal StackSize = Details.BigBlindAmount * 100;  //Later in Holdem you can buy in for 100BBs. 
                                if (Details.IsTourney) StackSize = 1500;

                                //Figure out their stack-size here by adding up how much they put in the middle
                                if (Hand.Contains(PlayerName + ": is all in"))
                                    StackSize = FigureOutStackSize(Lines, PlayerName);
                                else
                                    LateJoinerCount++;

                                SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + FirstAvailableSeat + "\" StackSize=\"" + StackSize + "\"/>\n");

                                PlayerSeat pp = new PlayerSeat();
                                pp.PlayerName = PlayerName;
                                pp.StackSize = StackSize;
                                TotalSeatedStacks += pp.StackSize;
                                pp.SeatNumber = FirstAvailableSeat;
                                PlayersAtSeats.Add(pp.SeatNumber, pp);
                                PlayerStacks.Add(PlayerName, StackSize);
                                TotalBetThisStreetPerPlayer.Add(PlayerName, 0);
                                TotalBetThisHand.Add(PlayerName, 0);
                            }
                            catch { }
                        }


                        // Only the live big blind counts toward what others must call on the
                        // street, while both parts go into the hand total. Two lines are written,
                        // PostedBlind and then PostedDead.
                        TotalBetThisStreetPerPlayer[PlayerName] += BigBlindAmount;
                        TotalBetThisHand[PlayerName] += DeadBlindAmount + BigBlindAmount;

                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedBlind\" Amount=\"" + BigBlindAmount + "\"/>\n");
                        SB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedDead\" Amount=\"" + DeadBlindAmount + "\"/>\n");
                    }
                    catch
                    {
                    }
                }
                else if (Hand_Line.Contains(" finished ") && Hand_Line.Contains(" out of "))
                {
                    try
                    {
                        // Reads the field size from between " out of " and " players", ignoring a
                        // value of 1, and the place from between " finished " and " out of ". The
                        // last such line seen sets the place.
                        string TourneyPlayerString = CommonFunctions.GetBetween(Hand_Line, " out of ", " players", false).Trim();
                        if (TourneyPlayerString != "1")
                            Details.TourneySize = int.Parse(TourneyPlayerString);

                        string TourneyFinishPlace = CommonFunctions.GetBetween(Hand_Line, " finished ", " out of ", false).Trim();
                        IndexForTourneyFinish = int.Parse(TourneyFinishPlace);
                    }
                    catch { }
                }
                #endregion

                else
                {
                    // Total pot lines are skipped outright.
                    if (Hand_Line.StartsWith("Total pot"))
                        continue;

                    else if (Hand_Line.Contains("***SHOW DOWN***"))
                    {
                        // Setting the flag here shuts off most branches for the rest of the hand.
                        // Appending the muck buffer now places all buffered hole cards in SB
                        // before any shows or mucks line searches for them.
                        IsPlayingInRake = true;
                        SB.Append(PlayerCardsSB); // Put all of the mucks up
                    }
                }

            }

            #region Tourney Details

            if (Details.IsTourney)
            {
                // Without a finish line giving the field size, the size is the starting stacks
                // divided by 1500, rounded to the nearest whole number by Convert.ToInt16. For
                // example, 16500 gives 11, and with one guessed-stack late joiner 11 is within 10
                // + 1, so the size becomes 10. A size over 20 means three tables, and over 10
                // means two.
                if (Details.TourneySize == 0 && Convert.ToInt16(TotalSeatedStacks / 1500) > Details.TourneySize)
                {
                    Details.TourneySize = Convert.ToInt16(TotalSeatedStacks / 1500);
                    if (Details.TourneySize > 10 && Details.TourneySize <= 10 + LateJoinerCount)
                        Details.TourneySize = 10;

                    if (Details.TourneySize > 20)
                        Details.TourneyTables = 3;
                    else if (Details.TourneySize > 10)
                        Details.TourneyTables = 2;
                }


                // Fees depend on buy-in and field size. The freeroll marker pays nothing, heads-up
                // uses percentage tiers, 9 and 10 seats and 6 seats use exact buy-in tables, and
                // other sizes pay 10 percent.
                if (Details.TourneyBuyin == 0.01M)
                {
                    Details.TourneyEntryFee = 0; //Freeroll
                }
                else if (Details.TourneySize == 2)
                {
                    // Heads-up fee rates fall as the buy-in rises; a 50 buy-in falls in the 5
                    // percent tier and pays 2.50.
                    if (Details.TourneyBuyin < 10) Details.TourneyEntryFee = Details.TourneyBuyin * 0.1M;
                    else if (Details.TourneyBuyin < 200) Details.TourneyEntryFee = Details.TourneyBuyin * 0.05M;
                    else if (Details.TourneyBuyin < 1000) Details.TourneyEntryFee = Details.TourneyBuyin * 0.04M;
                    else if (Details.TourneyBuyin < 2000) Details.TourneyEntryFee = Details.TourneyBuyin * 0.03M;
                    else if (Details.TourneyBuyin < 5000) Details.TourneyEntryFee = Details.TourneyBuyin * 0.025M;
                    else Details.TourneyEntryFee = Details.TourneyBuyin * 0.02M;
                }
                else if (Details.TourneySize == 10 || Details.TourneySize == 9)
                {
                    if (Details.TourneyType == "Double or Nothing")
                    {
                        // Double or Nothing buy-ins under 5 pay 10 percent. From 5 up to 75, and
                        // for exactly 100 and 150, the fee depends on whether the hand date is
                        // after a fixed cutoff, with the lower fee after it. Other buy-ins under
                        // 500 pay 5 percent and the rest 4 percent.
                        if (Details.TourneyBuyin < 5) Details.TourneyEntryFee = Details.TourneyBuyin * 0.1M;
                        else if (Details.TourneyBuyin < 50)
                            if (Details.HandDate > new DateTime(2009, 7, 6))
                                Details.TourneyEntryFee = Details.TourneyBuyin * 0.07M;
                            else
                                Details.TourneyEntryFee = Details.TourneyBuyin * 0.08M;
                        else if (Details.TourneyBuyin < 75)
                            if (Details.HandDate > new DateTime(2009, 7, 6))
                                Details.TourneyEntryFee = Details.TourneyBuyin * 0.06M;
                            else
                                Details.TourneyEntryFee = Details.TourneyBuyin * 0.07M;
                        else if (Details.TourneyBuyin == 75)
                            if (Details.HandDate > new DateTime(2009, 7, 6))
                                Details.TourneyEntryFee = 4;
                            else
                                Details.TourneyEntryFee = 5;
                        else if (Details.TourneyBuyin == 100)
                            if (Details.HandDate > new DateTime(2009, 7, 6))
                                Details.TourneyEntryFee = 5;
                            else
                                Details.TourneyEntryFee = 6;
                        else if (Details.TourneyBuyin == 150)
                            if (Details.HandDate > new DateTime(2009, 7, 6))
                                Details.TourneyEntryFee = 7.5M;
                            else
                                Details.TourneyEntryFee = 8;
                        else if (Details.TourneyBuyin < 500) Details.TourneyEntryFee = Details.TourneyBuyin * 0.05M;
                        else Details.TourneyEntryFee = Details.TourneyBuyin * 0.04M;
                    }
                    else
                    {
                        // Other 9 and 10 seat games match the exact buy-in. The four
                        // Turbo-remapped buy-ins also set speed 1 and type "4 Paid", which picks
                        // the payout table later; other speed-1 buy-ins keep their type, and
                        // unmatched buy-ins pay 10 percent.
                        if (Details.TourneyBuyin == 1) Details.TourneyEntryFee = 0.20M;
                        else if (Details.TourneyBuyin == 5) Details.TourneyEntryFee = 0.50M;
                        else if (Details.TourneyBuyin == 10) Details.TourneyEntryFee = 1;
                        else if (Details.TourneyBuyin == 20) Details.TourneyEntryFee = 2;
                        else if (Details.TourneyBuyin == 30) Details.TourneyEntryFee = 3;
                        else if (Details.TourneyBuyin == 50) Details.TourneyEntryFee = 5;
                        else if (Details.TourneyBuyin == 100) Details.TourneyEntryFee = 9;
                        else if (Details.TourneyBuyin == 200) Details.TourneyEntryFee = 15;
                        else if (Details.TourneyBuyin == 2.3M)
                        {
                            Details.TourneyEntryFee = 0.2M;
                            Details.TourneySpeed = 1; // Turbo
                            Details.TourneyType = "4 Paid";
                        }
                        else if (Details.TourneyBuyin == 4.6M)
                        {
                            Details.TourneyEntryFee = 0.4M;
                            Details.TourneySpeed = 1; // Turbo
                            Details.TourneyType = "4 Paid";
                        }
                        else if (Details.TourneyBuyin == 9.2M)
                        {
                            Details.TourneyEntryFee = 0.8M;
                            Details.TourneySpeed = 1; // Turbo
                            Details.TourneyType = "4 Paid";
                        }
                        else if (Details.TourneyBuyin == 18.4M)
                        {
                            Details.TourneyEntryFee = 1.6M;
                            Details.TourneySpeed = 1; // Turbo
                            Details.TourneyType = "4 Paid";
                        }
                        else if (Details.TourneyBuyin == 25)
                        {
                            Details.TourneyEntryFee = 2;
                            Details.TourneySpeed = 1;
                        }
                        else if (Details.TourneyBuyin == 46)
                        {
                            Details.TourneyEntryFee = 4;
                            Details.TourneySpeed = 1;
                        }
                        else if (Details.TourneyBuyin == 74)
                        {
                            Details.TourneyEntryFee = 6;
                            Details.TourneySpeed = 1;
                        }
                        else if (Details.TourneyBuyin == 92)
                        {
                            Details.TourneyEntryFee = 8;
                            Details.TourneySpeed = 1;
                        }
                        else if (Details.TourneyBuyin == 186)
                        {
                            Details.TourneyEntryFee = 14;
                            Details.TourneySpeed = 1;
                        }
                        else
                            Details.TourneyEntryFee = Details.TourneyBuyin * 0.1M;
                    }
                }
                else if (Details.TourneySize == 6)
                {
                    // Six-seat fees are matched by exact buy-in. Some values only set the fee,
                    // while others also set speed 1 or speed 3, and an unmatched buy-in pays 10
                    // percent.
                    if (Details.TourneyBuyin == 23) Details.TourneyEntryFee = 2;
                    else if (Details.TourneyBuyin == 45) Details.TourneyEntryFee = 5;
                    else if (Details.TourneyBuyin == 70) Details.TourneyEntryFee = 6;
                    else if (Details.TourneyBuyin == 118) Details.TourneyEntryFee = 10;
                    else if (Details.TourneyBuyin == 185) Details.TourneyEntryFee = 15;
                    else if (Details.TourneyBuyin == 250) Details.TourneyEntryFee = 18;
                    else if (Details.TourneyBuyin == 400) Details.TourneyEntryFee = 26;

                    else if (Details.TourneyBuyin == 6)
                    {
                        Details.TourneyEntryFee = 0.6M;
                        Details.TourneySpeed = 1;
                    }
                    else if (Details.TourneyBuyin == 12)
                    {
                        Details.TourneyEntryFee = 1;
                        Details.TourneySpeed = 1;
                    }
                    else if (Details.TourneyBuyin == 24)
                    {
                        Details.TourneyEntryFee = 2;
                        Details.TourneySpeed = 1;
                    }
                    else if (Details.TourneyBuyin == 72)
                    {
                        Details.TourneyEntryFee = 6;
                        Details.TourneySpeed = 1;
                    }
                    else if (Details.TourneyBuyin == 120)
                    {
                        Details.TourneyEntryFee = 10;
                        Details.TourneySpeed = 1;
                    }
                    else if (Details.TourneyBuyin == 180)
                    {
                        Details.TourneyEntryFee = 14;
                        Details.TourneySpeed = 1;
                    }
                    else if (Details.TourneyBuyin == 240)
                    {
                        Details.TourneyEntryFee = 17;
                        Details.TourneySpeed = 1;
                    }
                    else if (Details.TourneyBuyin == 360)
                    {
                        Details.TourneyEntryFee = 22;
                        Details.TourneySpeed = 1;
                    }
                    else if (Details.TourneyBuyin == 480)
                    {
                        Details.TourneyEntryFee = 28;
                        Details.TourneySpeed = 1;
                    }
                    else if (Details.TourneyBuyin == 600)
                    {
                        Details.TourneyEntryFee = 30;
                        Details.TourneySpeed = 1;
                    }
                    else if (Details.TourneyBuyin == 1200)
                    {
                        Details.TourneyEntryFee = 50;
                        Details.TourneySpeed = 1;
                    }

                    else if (Details.TourneyBuyin == 1800)
                    {
                        Details.TourneyEntryFee = 75;
                        Details.TourneySpeed = 1;
                    }

                    else if (Details.TourneyBuyin == 3)
                    {
                        Details.TourneyEntryFee = 0.3M;
                        Details.TourneySpeed = 3;
                    }
                    else if (Details.TourneyBuyin == 8)
                    {
                        Details.TourneyEntryFee = 0.75M;
                        Details.TourneySpeed = 3;
                    }
                    else if (Details.TourneyBuyin == 16)
                    {
                        Details.TourneyEntryFee = 1.35M;
                        Details.TourneySpeed = 3;
                    }
                    else if (Details.TourneyBuyin == 32)
                    {
                        Details.TourneyEntryFee = 2.5M;
                        Details.TourneySpeed = 3;
                    }
                    else if (Details.TourneyBuyin == 65)
                    {
                        Details.TourneyEntryFee = 5;
                        Details.TourneySpeed = 3;
                    }
                    else if (Details.TourneyBuyin == 93)
                    {
                        Details.TourneyEntryFee = 7;
                        Details.TourneySpeed = 3;
                    }
                    else if (Details.TourneyBuyin == 125)
                    {
                        Details.TourneyEntryFee = 9;
                        Details.TourneySpeed = 3;
                    }
                    else if (Details.TourneyBuyin == 187)
                    {
                        Details.TourneyEntryFee = 13;
                        Details.TourneySpeed = 3;
                    }
                    else if (Details.TourneyBuyin == 260)
                    {
                        Details.TourneyEntryFee = 18;
                        Details.TourneySpeed = 3;
                    }
                    else if (Details.TourneyBuyin == 420)
                    {
                        Details.TourneyEntryFee = 25;
                        Details.TourneySpeed = 3;
                    }
                    else
                        Details.TourneyEntryFee = Details.TourneyBuyin * 0.1M;
                }
                else
                {
                    // Any other field size pays 10 percent of the buy-in.
                    Details.TourneyEntryFee = Details.TourneyBuyin * 0.1M;
                }

                // The type read from the header overrides any speed set by the fee tables: Turbo
                // forces 1 and Super Turbo forces 3, while other types keep what was set.
                switch (Details.TourneyType)
                {
                    case "Turbo":
                        Details.TourneySpeed = 1;
                        break;
                    case "Super Turbo":
                        Details.TourneySpeed = 3;
                        break;
                }

                // GetCalculatedFinishes receives the starting stacks, hand totals and collected
                // amounts and returns a place for each player name. An empty result means no
                // finish or winnings lines are written.
                Dictionary<string, int> FinishingRanks = CommonFunctions.GetCalculatedFinishes(PlayerStacks, TotalBetThisHand, ToAddToCollected);
                if (FinishingRanks.Count > 0)
                {
                    // In Double or Nothing, when some player is ranked sixth, every seated player
                    // missing from the ranks is written as finishing first with winnings of twice
                    // the buy-in.
                    if (Details.TourneyType == "Double or Nothing" && FinishingRanks.ContainsValue(6))
                    {
                        foreach (KeyValuePair<string, decimal> Line2 in PlayerStacks)
                        {
                            if (!FinishingRanks.ContainsKey(Line2.Key))

                            {
                                // Names are escaped inline with the same three replacements
                                // EscapeAttribute makes.
                                SB.Append("<DetailLine PlayerName=\"" + Line2.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyFinished\" Amount=\"1\"/>\n");
                                SB.Append("<DetailLine PlayerName=\"" + Line2.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + (Details.TourneyBuyin * 2).ToString() + "\"/>\n");
                            }
                        }
                    }

                    foreach (KeyValuePair<string, int> Line in FinishingRanks)
                    {
                        // With a single hero and a finish line seen, the hero's place comes from
                        // that line instead of the calculated rank.
                        if (Line.Key == HeroName && IndexForTourneyFinish > 0 && HeroHand <= 1)
                            SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyFinished\" Amount=\"" + IndexForTourneyFinish + "\"/>\n");
                        else
                            SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyFinished\" Amount=\"" + Line.Value + "\"/>\n");

                        // The first matching case picks the winnings. One-table "4 Paid" games pay
                        // places 1 to 4 from a fixed table, one-table 9 and 10 seat games pay the
                        // top three, 6 seats pay the top two, and heads-up pays only the winner;
                        // every other ranked player gets an explicit zero.
                        if (Details.TourneyTables == 1 && Line.Value < 5 && Details.TourneyType == "4 Paid")
                        {
                            decimal[] PaidArray = new decimal[4];

                            // The table depends on the exact remapped buy-in; a "4 Paid" buy-in
                            // outside these four leaves all entries at zero.
                            if (Details.TourneyBuyin == 2.3M)
                                PaidArray = new decimal[4] { 10.38M, 5.75M, 4, 2.87M };
                            else if (Details.TourneyBuyin == 4.6M)
                                PaidArray = new decimal[4] { 20.75M, 11.50M, 8, 5.75M };
                            else if (Details.TourneyBuyin == 9.2M)
                                PaidArray = new decimal[4] { 41.50M, 23, 16, 11.50M };
                            else if (Details.TourneyBuyin == 18.4M)
                                PaidArray = new decimal[4] { 83, 46, 32, 23 };

                            // Places 1 to 4 index the array as place minus one, and any other
                            // place gets 0.
                            if (Line.Value >= 1 && Line.Value <= 4)
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + PaidArray[Line.Value - 1] + "\"/>\n");
                            else
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
                        }
                        else if (Details.TourneyTables == 1 && Line.Value < 4 && Details.TourneySize == 9)
                        {
                            // Nine seats pay 4.5, 2.7 and 1.8 buy-ins to places 1 to 3, which adds
                            // up to the 9 buy-ins in the field; with a buy-in of 10, the winner
                            // gets 45.
                            if (Line.Value == 1)
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + (Details.TourneyBuyin * 4.5M).ToString() + "\"/>\n");
                            else
                                if (Line.Value == 2)
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + (Details.TourneyBuyin * 2.7M).ToString() + "\"/>\n");
                            else
                                    if (Line.Value == 3)
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + (Details.TourneyBuyin * 1.8M).ToString() + "\"/>\n");
                            else
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");

                        }
                        else if (Details.TourneyTables == 1 && Line.Value < 4 && Details.TourneySize == 10)
                        {
                            // Ten seats pay 5, 3 and 2 buy-ins, adding up to the 10 paid in.
                            // Places from 4 on fail this branch's test and fall through to the
                            // zero line at the end.
                            if (Line.Value == 1)
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + Details.TourneyBuyin * 5 + "\"/>\n");
                            else
                                if (Line.Value == 2)
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + Details.TourneyBuyin * 3 + "\"/>\n");
                            else
                                    if (Line.Value == 3)
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + Details.TourneyBuyin * 2 + "\"/>\n");
                            else
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");

                        }
                        else if (Details.TourneyTables == 1 && Line.Value < 3 && Details.TourneySize == 6)
                        {
                            // Six seats pay 4.2 and 1.8 buy-ins to the top two, 6 buy-ins in all.
                            if (Line.Value == 1)
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + (Details.TourneyBuyin * 4.2M).ToString() + "\"/>\n");
                            else
                                    if (Line.Value == 2)
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + (Details.TourneyBuyin * 1.8M).ToString() + "\"/>\n");
                            else
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");

                        }
                        else if (Details.TourneySize == 2)
                        {
                            // Heads-up writes winnings only for first place, so the loser gets no
                            // winnings line.
                            if (Line.Value == 1)
                                SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + Details.TourneyBuyin * 2 + "\"/>\n");
                        }
                        else
                            SB.Append("<DetailLine PlayerName=\"" + Line.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
                    }
                }

                #endregion
            }

            // Once all lines are built, masked names in SB are replaced. A masked name starting
            // with the hero's four-character prefix plus "***" becomes the hero's real name, and
            // any other masked name becomes "Player" plus its seat number. The match is on the
            // PlayerName attribute prefix, so every line for that player changes.
            foreach (KeyValuePair<int, PlayerSeat> kvp in PlayersAtSeats)
            {
                // A name shorter than four characters is used whole before "***". With no hero,
                // the prefix is just "***", which is why the next line checks HeroName first.
                string ShortHeroName = (HeroName.Length < 4 ? HeroName.Substring(0, HeroName.Length) + "***" : HeroName.Substring(0, 4) + "***");
                if (HeroName != "" && kvp.Value.PlayerName.StartsWith(ShortHeroName))
                
                    SB = SB.Replace(" PlayerName=\"" + EscapeAttribute(kvp.Value.PlayerName), " PlayerName=\"" + EscapeAttribute(HeroName));
                else if (kvp.Value.PlayerName.Contains("***"))
                    SB = SB.Replace(" PlayerName=\"" + EscapeAttribute(kvp.Value.PlayerName), " PlayerName=\"Player" + kvp.Key.ToString());
            }

            // Errors flagged while parsing, such as an unknown game or a doubled street, return
            // the empty string before any XML is written.
            if (Details.IsError)
            {
                return "";
            }

            try
            {
                // Table size is guessed from how many players have a hand total: up to 2 gives 2
                // seats, up to 6 gives 6, and more gives 10.
                if (TotalBetThisHand.Count <= 2) Details.MaxTableSeats = 2;
                else if (TotalBetThisHand.Count <= 6) Details.MaxTableSeats = 6;
                else Details.MaxTableSeats = 10;

                StringBuilder HandDetailsSB = new StringBuilder();

                // The writer fills HandDetailsSB. Header fields go out as attributes that the
                // writer escapes, while the collected DetailLine text goes in through WriteRaw
                // unchecked and unescaped.
                XmlWriter HandDetailsFromFilter_XmlWriter = XmlWriter.Create(HandDetailsSB);
                HandDetailsFromFilter_XmlWriter.WriteStartDocument();
                HandDetailsFromFilter_XmlWriter.WriteStartElement("HandDetails");

                HandDetailsFromFilter_XmlWriter.WriteAttributeString("SiteName", Details.SiteName);
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("GameNumber", Details.GameNumber);
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(Details.ThePokerGame));
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(Details.ThePokerGameType));
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("BigBlindAmount", Details.BigBlindAmount.ToString());
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("SmallBlindAmount", Details.SmallBlindAmount.ToString());
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("Ante", Details.Ante.ToString());
                // Because the thread culture was set to en-US at the start, the month is written
                // as an English abbreviation.
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("HandDate", Details.HandDate.ToString("MMM dd,yyyy HH:mm:ss"));
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("TableName", Details.TableName);

                HandDetailsFromFilter_XmlWriter.WriteAttributeString("RealMoney", Details.IsRealMoney.ToString());
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("IsTourney", Details.IsTourney.ToString());
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("TourneyBuyin", Details.TourneyBuyin.ToString());
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("TourneyEntryFee", Details.TourneyEntryFee.ToString());
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("TourneyNumber", Details.TourneyNumber);
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("TourneyType", Details.TourneyType);
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("TourneyTables", Details.TourneyTables.ToString());
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("TourneySize", Details.TourneySize.ToString());
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("TourneySpeed", Details.TourneySpeed.ToString());

                HandDetailsFromFilter_XmlWriter.WriteAttributeString("ButtonSeat", Details.ButtonSeat.ToString());
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("MaxSeats", Details.MaxTableSeats.ToString());
                HandDetailsFromFilter_XmlWriter.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(Details.Currency));

                // The raw DetailLines block is written after the attributes, so the writer closes
                // the HandDetails start tag before it, and WriteEndElement closes HandDetails
                // after it.
                HandDetailsFromFilter_XmlWriter.WriteRaw("\n<DetailLines>\n");
                HandDetailsFromFilter_XmlWriter.WriteRaw(SB.ToString());

                HandDetailsFromFilter_XmlWriter.WriteRaw("</DetailLines>");

                HandDetailsFromFilter_XmlWriter.WriteEndElement();
                HandDetailsFromFilter_XmlWriter.WriteEndDocument();

                HandDetailsFromFilter_XmlWriter.Flush();
                // Closing flushes everything into HandDetailsSB before it is read. An exception
                // anywhere in this block returns the empty string.
                HandDetailsFromFilter_XmlWriter.Close();

                return HandDetailsSB.ToString();

            }
            catch
            {
                return "";
            }
        }

        //Estimates the stack of a player who was not seated at the start of the hand
        //by adding up everything that player put into the pot during the hand.
        private static decimal FigureOutStackSize(string[] HandLines, string PlayerName)
        {
            // Sums every amount the player puts in across all lines of the hand. Calls, all-ins,
            // bets, antes, blinds and dead blinds count at face value, and raises count as the
            // step from the previous amount; streets affect only that raise base.
            decimal StackSize = 0;
            decimal PreviousLineBetAmt = 0;
            bool StreetStarted = false;

            // Each line is tested against the player's name plus an action text, and the first
            // matching test decides how the line is read.
            for (int i = 0; i < HandLines.Length; i++)
            {
                string CurrLine = HandLines[i];

                if (CurrLine.Contains(PlayerName + ": calls "))
                {
                    if (!StreetStarted)
                    {
                        string TheCallAmount = CommonFunctions.GetBetween(CurrLine, ": calls ", "", true).Replace("$", "");
                        TheCallAmount = FixCurrency(TheCallAmount);
                        decimal CallMade = decimal.Parse(TheCallAmount);
                        StackSize += CallMade;
                    }
                }
                else if (CurrLine.Contains(PlayerName + ": is all in "))
                {
                    if (!StreetStarted)
                    {
                        string TheCallAmount = CommonFunctions.GetBetween(CurrLine, ": is all in ", "", true).Replace("$", "").Replace(", ", "");
                        TheCallAmount = FixCurrency(TheCallAmount);
                        decimal CallMade = decimal.Parse(TheCallAmount);
                        StackSize += CallMade;
                    }
                }
                else if (CurrLine.Contains(PlayerName + ": raises "))
                {
                    if (!StreetStarted)
                    {
                        string TheCallAmount = CommonFunctions.GetBetween(CurrLine, " to", "", true).Replace("$", "");
                        TheCallAmount = FixCurrency(TheCallAmount);
                        decimal ToAmt = decimal.Parse(TheCallAmount);
                        // "Raises to" gives a street total, so only the step above the base is
                        // added. For example, with a big blind of 2 posted and a raise to 6, the
                        // raise adds 4 for 6 in all, and 4 becomes the base for a later raise on
                        // the same street.
                        decimal RaiseAmt = ToAmt - PreviousLineBetAmt;
                        StackSize += RaiseAmt;
                        PreviousLineBetAmt = RaiseAmt;
                    }
                }
                else if (CurrLine.Contains(PlayerName + ": bets "))
                {
                    if (!StreetStarted)
                    {
                        string BetAmount = CommonFunctions.GetBetween(CurrLine, ": bets ", "", false).Replace("$", "");
                        BetAmount = FixCurrency(BetAmount);
                        decimal Bet = decimal.Parse(BetAmount);
                        StackSize += Bet;
                    }
                }
                else if (CurrLine.Contains(PlayerName + ": posts ante") || CurrLine.Contains(PlayerName + " posts ante"))
                {
                    if (!StreetStarted)
                    {
                        decimal AnteAmount = decimal.Parse(CommonFunctions.GetBetween(CurrLine, "ante of ", "", true).Replace("$", "").Replace(",", ".").Replace("\u00A0", ""));
                        StackSize += AnteAmount;
                    }
                }
                else if (CurrLine.Contains(PlayerName + ": posts small blind "))
                {
                    if (!StreetStarted)
                    {
                        string BlindString = CommonFunctions.GetBetween(CurrLine, "blind ", "", true).Replace("$", "");
                        BlindString = FixCurrency(BlindString);
                        decimal BlindAmount = decimal.Parse(BlindString);
                        StackSize += BlindAmount;
                        // Blinds and dead blinds also raise the base that a later raise on the
                        // same street is measured from.
                        PreviousLineBetAmt += BlindAmount;
                    }
                }
                else if (CurrLine.Contains(PlayerName + ": posts big blind "))
                {
                    if (!StreetStarted)
                    {
                        string BlindString = CommonFunctions.GetBetween(CurrLine, "blind ", "", true).Replace("$", "");
                        BlindString = FixCurrency(BlindString);
                        decimal BlindAmount = decimal.Parse(BlindString);
                        StackSize += BlindAmount;
                        PreviousLineBetAmt += BlindAmount;
                    }
                }
                else if (CurrLine.Contains(PlayerName + ":posts dead blind "))
                {
                    if (!StreetStarted)
                    {
                        string BlindString = CommonFunctions.GetBetween(CurrLine, "blind ", "", true).Replace("$", "");
                        BlindString = FixCurrency(BlindString);
                        decimal BlindAmount = decimal.Parse(BlindString);
                        StackSize += BlindAmount;
                        PreviousLineBetAmt += BlindAmount;
                    }
                }
                else if (CurrLine.Contains("*** FLOP") || CurrLine.Contains("*** TURN") || CurrLine.Contains("*** RIVER"))
                {
                    // A new street resets the raise base to zero, since "raises to" amounts
                    // restart with each street.
                    PreviousLineBetAmt = 0;
                }
            }

            // A player with no matching lines gets 0.
            return StackSize;
        }

        private static DateTime GetStartDateFromCakeString(string DateString)
        {
            // Splits at " - " into a date part and a time part. Text without that separator leaves
            // one part, and reading split[1] throws.
            string[] split = DateString.Split(new string[] { " - " }, StringSplitOptions.None);
            string[] datestuff;
            // The date separator is tried as '/', then '-', then '.', and the fields are read as
            // year, month and day.
            if (split[0].Contains("/"))
                datestuff = split[0].Split('/');
            else if (split[0].Contains("-"))
                datestuff = split[0].Split('-');
            else
                datestuff = split[0].Split('.');

            string[] timestuff;
            // The time separator is tried as '/', '-', ':' and then '.', and the fields are read
            // as hour, minute and second. Any text after the seconds other than whitespace makes
            // int.Parse throw.
            if (split[1].Contains("/"))
                timestuff = split[1].Split('/');
            else if (split[1].Contains("-"))
                timestuff = split[1].Split('-');
            else if (split[1].Contains(":"))
                timestuff = split[1].Split(':');
            else
                timestuff = split[1].Split('.');

            // Out-of-range values make the DateTime constructor throw, and nothing in ProcessHand
            // catches that.
            return new DateTime(int.Parse(datestuff[0]), int.Parse(datestuff[1]), int.Parse(datestuff[2]), int.Parse(timestuff[0]), int.Parse(timestuff[1]), int.Parse(timestuff[2]));
        }

        private static void ZeroOutPlayerPutIn(Dictionary<string, decimal> playerPutInThisStreet)
        {
            //This function was a workaround to a problem that occurred when you use a foreach with a dictionary
            //and try to modify it. It generated an exception so this function instead modifies the dictionary
            //after all the players have been iterated through.
            List<string> Temp = new List<string>();
            foreach (KeyValuePair<string, decimal> item in playerPutInThisStreet)
            {
                Temp.Add(item.Key);
            }

            for (int i = 0; i < Temp.Count; i++)
            {
                // Every key stays present with its value set to 0, so a later += on any seated
                // name still finds its entry.
                playerPutInThisStreet[Temp[i]] = 0;
            }
        }

        private static string EscapeAttribute(string Value)
        {
            // '&' is replaced first, because doing it later would turn the '&' of "&quot;" and
            // "&lt;" into "&amp;". The result goes inside double-quoted attributes, which is where
            // these three characters matter.
            return Value.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;");
        }

        private static int GetAvailableSeatForLateJoiner(Dictionary<int, PlayerSeat> PlayersAtSeats)
        {
            // Seats are tried from 1 to 10 in order, so late joiners fill the lowest gaps first.
            for (int i = 1; i < 11; i++)
            {
                if (!PlayersAtSeats.ContainsKey(i))
                    return i;
            }

            // With all ten seats taken it still returns 1, an occupied seat, so the caller's Add
            // throws and its catch leaves the player unseated.
            return 1;
        }
    }
}
