/*
 * Converts one poker hand-history text into a normalised record. ProcessHand returns that record
 * as an XML string of DetailLine elements; ProcessHandVersion2 returns a status string and hands
 * back HandLine objects plus a HandDetailSection. Both methods first rewrite euro or pound amounts
 * into dollar form, split the text into non-empty lines and drop "has left the table" lines. They
 * then make one pass in which a chain of pattern tests reads the header, seats, blinds, board
 * cards, actions, wins and tournament results, sharing flags and name-keyed dictionaries of
 * stacks, street and hand contributions, and winnings. After that pass, tournament winners, sizes,
 * fees and the table size are inferred from those dictionaries. The private helpers parse the
 * header date, pick seats for made-up blinds and late joiners, reset street totals and escape
 * attribute text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Globalization;

namespace IxreTro
{
    /// <summary>
    /// A static converter whose only shared fields are the two rake-free bounds. Every call to
    /// ProcessHand or ProcessHandVersion2 builds all of its parse state in locals, so separate
    /// calls share nothing except the thread culture, which each call sets to en-US on the calling
    /// thread.
    /// </summary>
    public class PartyPokerImporter
    {
        public static string SiteName { get { return "Party Poker"; } }
        public static int SiteID { get { return 0; } }
        public static string SiteShortName { get { return "PP"; } }
        /// <summary>
        /// The marker begins with the prefix "***** Hand". Both parse loops treat a line with that
        /// prefix as the first line of a hand, and the summary branch watches for it on the
        /// following line to leave summary mode.
        /// </summary>
        public static string HandSplitText { get { return "***** Hand History"; } }

        /// <summary>
        /// The argument is never inspected and a plain "\n" is always returned. That is enough
        /// because both parse methods remove every "\r" from the hand before asking for the
        /// separator, so Windows line endings also end up as "\n".
        /// </summary>
        private static string GetLineBreak(string TheHand)
        {
            return "\n";
        }

        /// <summary>
        /// Takes the text from the first "for Game " marker up to the next "*". A header such as
        /// "***** Hand History for Game 123 *****" yields the text around 123. The parse loops read
        /// the same number using "Game " as the start marker instead.
        /// </summary>
        public static string GetGameNumber(string Hand, string Filename)
        {
            return CommonFunctions.GetBetween(Hand, "for Game ", "*", false);
        }

        /// <summary>
        /// Converts one hand into an XML string: a HandDetails element whose attributes carry the
        /// table, stakes, date and tournament data, and a DetailLines child of raw DetailLine
        /// elements in the order the events were met. A single pass over the lines fills the
        /// per-player dictionaries and the text builder. The header branch must run before the
        /// seat, blind and action lines, because the stakes, the stake-based default stacks and the
        /// final error test depend on it. Returns "SKIP_HAND" for hands of five or fewer non-empty
        /// lines, "INVALID_GAME" for unknown game types or tables without "Real Money", and "" when
        /// the hand is marked as an error.
        /// </summary>
        public static string ProcessHand(string Hand, string Filename)
        {
            //We need en-US culture for correctly display of the currency (US dollar). Regardless of the player's region settings.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            //Reset variables
            StringBuilder HandLinesStringBuilder = new StringBuilder();
            // Holds the raw "small/big" stake text, optionally followed by "-ante", between its
            // extraction from a header or level line and its split on "/". It is reset before each
            // use, so a missing source leaves it empty and the split then fails.
            string BigBlindAndSmallBlind = "";
            // Collects the TourneyFinished and TourneyWinnings lines from the summary section and
            // from the hero's own finish. It is written after all other detail lines, so these
            // results always come last inside DetailLines.
            StringBuilder TourneyFinishesStringBuilder = new StringBuilder();//For tourney summaries
            HandDetails TheHandDetails;
            
            // These defaults stand until the header is parsed. The game stays Hold'em unless the
            // Omaha markers below match, and the site name is replaced when the header line ends
            // in a parenthesised name.
            TheHandDetails = new HandDetails();
            TheHandDetails.SiteName = "Party";
            TheHandDetails.ThePokerGame = PokerGame.TexasHoldem;

            // Guards the hole-card block so the DealingDownCards marker, made-up blinds and antes
            // are produced only once, even if a second deal line appears.
            bool DealingDownCardsSet = false;
            // Set by the "There is no Small Blind in this hand" line. When blinds have to be made
            // up, this flag suppresses the small blind and puts the big blind on the first
            // occupied seat after the button.
            bool NoSmallBlind = false;
            // Becomes true once any small or big blind post is parsed. If it is still false when
            // the hole cards are dealt, both blinds are made up from the stakes and the seat
            // order.
            bool PostedBlinds = false;
            bool PlayerJoinedTable = true;
            bool DealingFlopSet = false;
            bool DealingTurnSet = false;
            bool DealingRiverSet = false;
            // TournamentEnded and YouHaveFinished2ndSetCorrectly feed the post-loop rule that
            // names a winner when a second place was reported but no first place was.
            bool TournamentEnded = false;
            bool YouHaveFinished2ndSetCorrectly = false;
            // After the first small blind line, any further small blind post is written as
            // PostedDead and is not counted toward the current street.
            bool PostedDeadBlind = false;
            // After the first big blind line, any further big blind post is written as PostedBlind
            // instead of PostedBB.
            bool PostedBigBlind = false;
            // Switched on by the "Summary" heading and off when the following line starts a new
            // hand. While it is on, every line goes to the summary branch and no seat or action
            // branch runs.
            bool SummarySectionReached = false;
            // Holds the hero's place from a "You finished in" summary line. It is cleared when a
            // summary place line with the same number is read; otherwise it is attached to the
            // player named in the "Dealt to" line.
            int TournamentSummaryTournamentFinish = 0;
            // Set only when the hand is detected as euro. There it selects the first pair of
            // fee-splitting tables for tournament buy-ins.
            bool YouHaveGotYourWinningsSet = false;
            // Running total of every starting stack taken from seat lines and from late joiners.
            // After the loop it is compared to fixed totals to choose winner payouts, and it is
            // divided by 2000 to estimate the tournament size.
            decimal TourneySpeed2End = 0;

            // Players who won a pot in a tournament hand, in the order their win lines appear. The
            // first entry is named winner when only a second place is known.
            List<string> WinningPlayers = new List<string>();//List of players who won something (tourney summaries)
            // Name of the last player seen joining the table. The big blind branch uses it to
            // recognise a player who posts without having a seat line.
            string HoldemNlHandName = "";//Player who joined the table

            // Keyed by seat number and holding each player's name and starting stack. The button
            // correction and the made-up blinds walk these keys in seat order through
            // GetNextAvailableSeat.
            Dictionary<int, PlayerSeat> PlayersAtSeats = new Dictionary<int, PlayerSeat>();
            // Total a player has put into the pot over the whole hand, including blinds, dead
            // money and antes. Its entry count is also used after the loop to infer the table
            // size. Keys must match the names parsed from action lines exactly: an unknown name
            // makes the indexer throw, and the surrounding catch drops that line.
            Dictionary<string, decimal> AmountPutInPot = new Dictionary<string, decimal>();
            // Reset to zero for every player at the flop, turn and river. The all-in branch
            // compares these values to decide whether an all-in is a bet, a call or a raise.
            Dictionary<string, decimal> AmountPutInPotThisStreet = new Dictionary<string, decimal>();
            // Starting stacks by name. They cap the made-up antes and let the blind branches
            // recognise a post that equals the poster's whole stack.
            Dictionary<string, decimal> OpeningStacks = new Dictionary<string, decimal>();
            // Sum of every pot each player wins. It is passed with the other dictionaries to the
            // finish calculation for double-or-nothing tables.
            Dictionary<string, decimal> ActualWinnings = new Dictionary<string, decimal>();

            // Removing "\r" makes "\n" the only separator for the split below. Collapsing ".." to
            // "." happens on the whole text before any number is parsed, so an amount written as
            // "3..50" becomes "3.50".
            Hand = Hand.Replace("\r", "").Replace("..", ".");

            // Currency detection locates the first euro, pound and dollar markers after the first
            // " *****", and the earliest one decides the currency. The winning euro or pound text
            // is rewritten to "$" and "USD" forms, so every later parse only deals with dollars
            // and the real currency survives only in Currency. Text without any euro marker skips
            // this block and keeps the default currency.
            if (Hand.Contains("€") || Hand.Contains("â‚¬") || Hand.Contains("EUR"))
            {
                int CurrencyLocationStart = Hand.IndexOf(" *****");
                int Euro1Pos = Hand.IndexOf("€", CurrencyLocationStart);
                // Of the two euro symbol spellings, the one found earlier becomes Euro1Pos, and
                // the " EUR " word form is then tested the same way. A position of 0 or -1 counts
                // as absent because every test requires a value above 0.
                if (Hand.IndexOf("â‚¬", CurrencyLocationStart) > 0 && (Euro1Pos <= 0 || Hand.IndexOf("â‚¬", CurrencyLocationStart) < Euro1Pos)) Euro1Pos = Hand.IndexOf("â‚¬", CurrencyLocationStart);
                if (Hand.IndexOf(" EUR ", CurrencyLocationStart) > 0 && (Euro1Pos <= 0 || Hand.IndexOf(" EUR ", CurrencyLocationStart) < Euro1Pos)) Euro1Pos = Hand.IndexOf(" EUR ", CurrencyLocationStart);
                // 99999 replaces "not found" so that a missing marker never wins the
                // earliest-position comparison below.
                if (!(Euro1Pos > 0)) Euro1Pos = 99999;
                int GBPPos = Hand.IndexOf("£", CurrencyLocationStart);
                if (Hand.IndexOf(" GBP ", CurrencyLocationStart) > 0 && (GBPPos <= 0 || Hand.IndexOf(" GBP ", CurrencyLocationStart) < GBPPos)) GBPPos = Hand.IndexOf(" GBP ", CurrencyLocationStart);
                if (!(GBPPos > 0)) GBPPos = 99999;
                int USDPos = Hand.IndexOf("$", CurrencyLocationStart);
                if (Hand.IndexOf(" USD ", CurrencyLocationStart) > 0 && (USDPos <= 0 || Hand.IndexOf(" USD ", CurrencyLocationStart) < USDPos)) USDPos = Hand.IndexOf(" USD ", CurrencyLocationStart);
                if (!(USDPos > 0)) USDPos = 99999;

                // Euro must come strictly before both other markers. For example, a euro marker at
                // 40, a dollar at 120 and no pound (99999) selects euro. If the dollar came first,
                // nothing is rewritten even though a euro marker exists.
                if (Euro1Pos < USDPos && Euro1Pos < GBPPos)
                {
                    TheHandDetails.Currency = CurrencyType.Currency_Euro;
                    // The forms closed by ")" and "]" are rewritten too, so amounts like "5 EUR)"
                    // or "5 EUR]" become "USD" forms that the action branches already strip.
                    Hand = Hand.Replace("€", "$").Replace("â‚¬", "$").Replace(" EUR ", " USD ").Replace("EUR)", "USD)").Replace("EUR]", "USD]");
                    // Only the euro path sets this flag, so the euro fee tables apply only to
                    // hands where euro markers come first.
                    YouHaveGotYourWinningsSet = true;
                }
                else if (GBPPos < USDPos && GBPPos < Euro1Pos)
                {
                    // The pound path rewrites the same forms as the euro path but leaves the fee
                    // flag unset, so pound buy-ins go through the dollar fee tables.
                    TheHandDetails.Currency = CurrencyType.Currency_GBP;
                    Hand = Hand.Replace("£", "$").Replace(" GBP ", " USD ").Replace("GBP)", "USD)").Replace("GBP]", "USD]");
                }
            }

            // The separator is always "\n". Because the split below removes empty entries, later
            // positions such as the table line two after the header count only non-empty lines.
            string LineBreak = GetLineBreak(Hand);
            string HandTrimmed = Hand;
            
            //HandLines represents an array of lines of the hand history text
            string[] HandLines = HandTrimmed.Split(new string[] { LineBreak }, StringSplitOptions.RemoveEmptyEntries);

            // A hand of five or fewer non-empty lines is returned as "SKIP_HAND" before game
            // detection. That keeps it distinct from the "" returned for errors; the currency
            // rewrite above has already run.
            if (HandLines.Length <= 5)
            {
                return "SKIP_HAND";
            }

            /*****************/
            /** Get Pokergame **/
            /*****************/
            if (Hand.Replace(" Trny:", "- ").Contains(" Omaha - ") || Hand.Replace(" Trny:", "- ").Contains(" Omaha $") || Hand.Contains("Omaha Game Table") || Hand.Contains("Omaha Hi Game Table"))
            {
                //Omaha Hi
                TheHandDetails.ThePokerGame = PokerGame.Omaha;
            }
            else if (Hand.Replace(" Trny:", "- ").Contains(" Omaha Hi-Lo ") || Hand.Replace(" Trny:", "- ").Contains(" Omaha Hi/Lo ") || Hand.Contains("Omaha Hi-Lo Game Table"))
            {
                //Omaha Hi/Lo
                TheHandDetails.ThePokerGame = PokerGame.OmahaHiLo;
            }

            /** Remove the lines of users who have left the table. **/
            if (Hand.Contains(" has left the table"))
            {
                // Each "has left the table" line is removed by shifting every later line up one
                // place and blanking the last slot. The array keeps its length, and each blank is
                // later matched by the empty-line skip. For example [A, X left, B, C] becomes [A,
                // B, C, ""].
                for (int i = 0; i < HandLines.Length; i++)
                {
                    if (HandLines[i].Contains(" has left the table"))
                    {
                        int SearchUser = i;
                        while (SearchUser < HandLines.Length - 1)
                        {
                            HandLines[SearchUser] = HandLines[SearchUser + 1];
                            SearchUser++;
                        }
                        HandLines[HandLines.Length - 1] = "";
                    }
                }
            }

            //Loop through each line of the hand history
            int IgnoreLines = 0;
            // Each line is matched against the branches below in order, and the first match wins,
            // so the order matters. Bracketed bets and raises are tested before the all-in forms,
            // and the summary branch overrides everything while it is active. The index can also
            // move forward through the header skip counter and the hole-card branch.
            for (int i = 0; i < HandLines.Length; i++)
            {
                // A branch that sets IsError, such as a repeated street or a failed header, stops
                // the loop here on the next line. The post-loop code still runs, but the method
                // then returns "".
                if (TheHandDetails.IsError) break;

                //Some sections of the hand history will cause parts of the hand history to be ignored, so no logic needs to be added for those cases
                if (IgnoreLines > 2)
                {
                    // The header branch sets IgnoreLines to 2, plus one for each leave or finish
                    // line it stepped over. Values above 2 count down while those extra lines are
                    // processed normally. At 2 the counter clears and i moves on, so the game and
                    // table lines the header already read are skipped. With no extra lines: header
                    // at h, the pass at h+1 sees 2, moves i to h+2, and the loop resumes at h+3.
                    IgnoreLines--;
                }
                else if (IgnoreLines == 2)
                {
                    IgnoreLines = 0;
                    // Together with the loop's own increment, this skips two lines: the one at
                    // this index and the next one.
                    i++;
                    continue;
                }

                string theLine = HandLines[i];
                string theLineNext = "";
                // theLineNext is the following raw line, or "" at the end. Several branches look
                // ahead at it, and the hole-card branch consumes it by advancing i.
                if ((i + 1) < HandLines.Length) theLineNext = HandLines[i + 1];

                // Summary lines carry the buy-in, the fee, the hero's place and one line per paid
                // place. The places and prizes go to TourneyFinishesStringBuilder, so they are
                // written after the hand's own lines.
                if (SummarySectionReached)
                {
                    //TOURNAMENT FINISH(X places) AND TOURNAMENT WINNINGS
                    if (theLine.StartsWith("Buy-In"))
                    {
                        try
                        {
                            // The value is read from a fixed offset of 16 characters. A shorter
                            // line, or text there that is not a number, is ignored and leaves any
                            // earlier buy-in in place.
                            TheHandDetails.TourneyBuyin = decimal.Parse(theLine.Substring(16));
                        }
                        catch
                        {
                                //Do nothing
                        }
                    }
                    else if (theLine.StartsWith("Fee"))
                    {
                        try
                        {
                            // Uses the same offset as the buy-in line. A fee set here before a
                            // header is parsed stops that header from deriving one, because the
                            // fee tables only run while the fee is still zero.
                            TheHandDetails.TourneyEntryFee = decimal.Parse(theLine.Substring(16));
                        }
                        catch
                        {
                                //Do nothing
                        }
                    }
                    else if (theLine.StartsWith("You finished in"))
                    {
                        try
                        {
                            // Only the text between the first and second ":" is parsed. int.Parse
                            // accepts the surrounding spaces, and any failure leaves the previous
                            // value.
                            TournamentSummaryTournamentFinish = int.Parse(theLine.Split(':')[1]);
                        }
                        catch
                        {
                            //Do nothing
                        }
                    }
                    else if (theLine.Contains(" place - "))
                    {
                        try
                        {
                            // A place line gives the place from its first word, the name between
                            // "place - " and " - ", and the amount after the first "$". For
                            // example, a line starting "3rd place - Name - " gives place 3 once
                            // the suffix is stripped. The TourneyFinished line is appended before
                            // the amount is parsed, so a line without a readable amount still
                            // records the place.
                            string PlayerName = CommonFunctions.GetBetween(theLine, "place - ", " - ", false);
                            int TournamentFinish = int.Parse(theLine.Split(' ')[0].Replace("st", "").Replace("nd", "").Replace("rd", "").Replace("th", ""));
                            // When this line reports the hero's own place, the pending hero finish
                            // is cleared so the hole-card branch does not add it a second time.
                            if (TournamentFinish == TournamentSummaryTournamentFinish) TournamentSummaryTournamentFinish = 0;

                            //Add tourney finish
                            TourneyFinishesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"TourneyFinished\" Amount=\"" + TournamentFinish + "\"/>\n");

                            // Takes everything after the first "$" to the end of the line. Any
                            // trailing word makes the parse fail, which drops only the winnings
                            // line.
                            decimal WinnedAmount = decimal.Parse(CommonFunctions.GetBetween(theLine, "$", "", true));

                            //Add tourney winnings
                            TourneyFinishesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"TourneyWinnings\" Amount=\"" + WinnedAmount.ToString("0.00") + "\"/>\n");
                        }
                        catch
                        {
                            //Do nothing
                        }
                    }

                    // Summary mode ends one line early, so the next hand's header goes through the
                    // normal first-line branch.
                    if (theLineNext.StartsWith("***** Hand")) SummarySectionReached = false;
                }
                //BUTTON
                else if (theLine.EndsWith(" is the button"))
                {
                    try
                    {
                        // The seat number is expected at characters 5 and 6, as in "Seat 3 is the
                        // button", where "3 " parses because int.Parse ignores trailing spaces;
                        // "Seat 10" gives 10. If that fails, the number is read after the first
                        // "Seat " anywhere in the line.
                        TheHandDetails.ButtonSeat = int.Parse(theLine.Substring(5, 2));
                    }
                    catch
                    {
                        TheHandDetails.ButtonSeat = int.Parse(theLine.Substring(theLine.IndexOf("Seat ") + 5, 2));
                    }
                }
                //BIG BLIND, SMALL BLIND AND ANTE
                else if (theLine.StartsWith("Trny:") && theLine.Contains("Level:"))
                {
                    //Trny: $10 Gtd + $1 Fee (#278381618, $10 Gtd Hold'em) - Starts When We Have 2 Players - 4 Tables, 77 Players, 0 Remaining[All Players Seated:Yes]
                    //Level:10  Blinds(10.00/20.00)  Next Blind:10.00/20.00+3.00, 30.00[Early Payout Info : 2XHits Last Seven Players and 3XHits if you finish Top 3][BB145 SBC2]
                    BigBlindAndSmallBlind = "";
                    // The stake text is sought in a fixed order: Blinds on this line, Blinds on
                    // the next line, "Stakes(" on the next line, and finally "Stakes (" on this
                    // line after any "Stakes(" has been opened up. "-Antes" is removed first, so a
                    // "Blinds-Antes(" form reads like "Blinds(".
                    if (theLine.Contains("Blinds(") || theLine.Contains("Blinds-Ante"))
                        BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLine.Replace("-Antes", ""), "Blinds(", ")", true);
                    else if (theLineNext.Contains("Blinds(") || theLineNext.Contains("Blinds-Ante"))
                        BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLineNext.Replace("-Antes", ""), "Blinds(", ")", true);
                    else if (theLineNext.Contains("Stakes("))
                        BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLineNext, "Stakes(", ")", true);
                    else
                    {
                        if (theLine.Contains("Stakes(")) theLine = theLine.Replace("Stakes(", "Stakes (");
                        BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLine, "Stakes (", ")", true);
                    }

                    // "10.00/20.00" gives blinds of 10 and 20, on the scale of the chip counts.
                    BigBlindAndSmallBlind = BigBlindAndSmallBlind.Replace(" ", "");
                    // A dash splits off the ante: "10.00/20.00-2.00" sets Ante to 2.00 and leaves
                    // "10.00/20.00". Spaces were removed just above, so "10/20 - 2" is read the
                    // same way.
                    if (BigBlindAndSmallBlind.Contains("-"))
                    {
                        TheHandDetails.Ante = decimal.Parse(BigBlindAndSmallBlind.Substring(BigBlindAndSmallBlind.IndexOf("-") + 1).Replace(" ", ""));
                        BigBlindAndSmallBlind = BigBlindAndSmallBlind.Substring(0, BigBlindAndSmallBlind.IndexOf("-")).Replace(" ", "");
                    }

                    TheHandDetails.BigBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[1]);
                    TheHandDetails.SmallBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[0]);
                    // For limit games both figures are halved, so "10.00/20.00" is stored as
                    // blinds of 5 and 10. The game type tested here is the one set by the latest
                    // header branch, or the default if no header has been read yet.
                    if (TheHandDetails.ThePokerGameType == PokerGameType.LIMHoldem)
                    {
                        TheHandDetails.BigBlindAmount = TheHandDetails.BigBlindAmount / 2;
                        TheHandDetails.SmallBlindAmount = TheHandDetails.SmallBlindAmount / 2;
                    }
                }
                //FIRST LINE
                else if (theLine.StartsWith("***** Hand"))
                {
                    try
                    {
                        // Starts the skip counter for the game and table lines that this branch
                        // reads itself; the top of the loop turns the counter into skipped lines.
                        IgnoreLines = 2;

                        // Leave and finish lines between the header and the game line are stepped
                        // over. Each one raises IgnoreLines and moves theLineNext to HandLines[i +
                        // IgnoreLines - 1]. With one finish line at i+1, IgnoreLines becomes 3 and
                        // the game line is read from i+2. The bound check stops the walk at the
                        // end of the array.
                        while (theLineNext.Contains(" has left the table") || theLineNext.Contains(" finished in "))
                        {
                            //Goto next line
                            if (!(i + IgnoreLines < HandLines.Length))
                            {
                                break;
                            }
                            IgnoreLines++;
                            theLineNext = HandLines[i + IgnoreLines - 1];
                        }

                        //GAME NUMBER
                        TheHandDetails.GameNumber = CommonFunctions.GetBetween(theLine, "Game ", "*", true);

                        //GAME TYPE
                        if (theLineNext.Contains("NL Omaha") || theLineNext.Contains("NL Hold") || theLineNext.Contains("NL Texas") || theLineNext.Contains(" (NL) "))
                        {
                            // "NL" forms are tested before "PL" forms, and both before the generic
                            // Omaha, Hold and LIMIT forms, so a no-limit Omaha game is never
                            // classed as limit. Omaha games share these Hold'em type values, and
                            // ThePokerGame carries the Omaha distinction. Any other game line
                            // returns "INVALID_GAME" at once with nothing built.
                            TheHandDetails.ThePokerGameType = PokerGameType.NLHoldem;
                        }
                        else if (theLineNext.Contains("PL Omaha") || theLineNext.Contains("PL Hold") || theLineNext.Contains("PL Texas") || theLineNext.Contains(" (PL) "))
                        {
                            TheHandDetails.ThePokerGameType = PokerGameType.PLHoldem;
                        }
                        else if (theLineNext.Contains(" Omaha") || theLineNext.Contains(" Hold") || theLineNext.Contains("(LIMIT)"))
                        {
                            TheHandDetails.ThePokerGameType = PokerGameType.LIMHoldem;
                        }
                        else
                        {
                            return "INVALID_GAME";
                        }

                        if (theLine.EndsWith(")"))
                        {
                            // A header ending in ")" takes the name between "***** (" and ")" as
                            // the site name, replacing the default. The cash-stakes adjustment for
                            // 0.02/0.05 further down only applies when the name is one of the two
                            // spellings it tests.
                            TheHandDetails.SiteName = CommonFunctions.GetBetween(theLine, "***** (", ")", false);
                        }

                        //BIG BLIND
                        theLineNext = theLineNext.Replace(" USD", "");
                        if (theLineNext.StartsWith("$ ")) theLineNext = "$" + theLineNext.Substring(2);//$3.00/$6.00 includes one space -> $3.00/6.00
                        // Tournament headers are recognised by "Trny" or "Tourney" anywhere on the
                        // game line; every other line is read as a cash game.
                        if (theLineNext.Contains("Trny") || theLineNext.Contains("Tourney"))
                        {
                            /** Tournament **/
                            //Examples:
                            //Trny: $+1 (#140628842, $6 Gtd Hold'em) - Starts When We Have 2 Players - LimitHoldem - 1 Tables, 1 Remaining[All Players Seated:Yes](5-10)
                            //Trny:150 + 15(#260222407, $150 Gtd Ante Hold'em) - Starts When We Have 2 Players - Blinds(25.00/50.00, 2.00A)(L2) - 1 Tables, 35 Players, 35 Remaining[All Players Seated:Yes][Prizepool:5440][Payout format:03/97 :: Top 35% paid]
                            //$+7 (Double or Nothing #113730318, $77 Gtd Hold'em) - Starts When We Have 2 Players - 1 Tables, 3 Players, FUTURE TABLE REFUND (11 person min).
                            //Trny:$+10((Step 6) 100 Final, $900 Gtd Hold'em) - Starts When We Have 2 Players - Stakes (25.00/50.00) - 1 Tables, 10 Players, 10 Remaining[All Players Seated:Yes][Prizepool:525.50] 
                            BigBlindAndSmallBlind = "";
                            // The source order differs from the level branch: Blinds, then
                            // "Stakes(", then the text before "Tourney", then "Stakes (". For the
                            // "Tourney" form the whole prefix is used, so a line beginning "10/20
                            // Tourney" yields "10/20".
                            if (theLineNext.Contains("Blinds(") || theLineNext.Contains("Blinds-Ante"))
                                BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLineNext.Replace("-Antes", ""), "Blinds(", ")", true);
                            else if (theLineNext.Contains("Stakes("))
                                BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLineNext, "Stakes(", ")", true);
                            else if (theLineNext.Contains("Tourney"))
                                BigBlindAndSmallBlind = theLineNext.Substring(0, theLineNext.IndexOf("Tourney"));
                            else
                                BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLineNext, "Stakes (", ")", true);

                            // As in the level branch, "25.00/50.00" gives 25/50. An ante written
                            // "A" after a comma, as in "25.00/50.00, 2.00A", has no "-", so the
                            // text after the "/" does not parse and the header is marked as an error.
                            BigBlindAndSmallBlind = BigBlindAndSmallBlind.Replace(" ", "");
                            if (BigBlindAndSmallBlind.Contains("-"))
                            {
                                TheHandDetails.Ante = decimal.Parse(BigBlindAndSmallBlind.Substring(BigBlindAndSmallBlind.IndexOf("-") + 1).Replace(" ", ""));
                                BigBlindAndSmallBlind = BigBlindAndSmallBlind.Substring(0, BigBlindAndSmallBlind.IndexOf("-")).Replace(" ", "");
                            }
                            TheHandDetails.BigBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[1]);
                            TheHandDetails.SmallBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[0]);
                            if (TheHandDetails.ThePokerGameType == PokerGameType.LIMHoldem)
                            {
                                TheHandDetails.BigBlindAmount = TheHandDetails.BigBlindAmount / 2;
                                TheHandDetails.SmallBlindAmount = TheHandDetails.SmallBlindAmount / 2;
                            }

                            // IsTourney is set only after the stakes parse. If that parse throws,
                            // the outer catch marks the hand as an error and IsTourney stays
                            // false.
                            TheHandDetails.IsTourney = true;

                            // The tournament number is read in one of three ways: up to the first
                            // space after "Trny: ", from "#" to ")" for "Tourney" lines, or up to
                            // the first space after a "Trny:" that has no following space.
                            if (theLineNext.Contains("Trny: ")) TheHandDetails.TourneyNumber = CommonFunctions.GetBetween(theLineNext, "Trny: ", " ", true);
                            else if (theLineNext.Contains("Tourney")) TheHandDetails.TourneyNumber = CommonFunctions.GetBetween(theLineNext, "#", ")", true);
                            else TheHandDetails.TourneyNumber = CommonFunctions.GetBetween(theLineNext, "Trny:", " ", true);

                            //Figure out the buyin and fee - format is different depending on the tournament name
                            string BuyInAmount = "";
                            // The buy-in is the amount after the first matching game marker, up to
                            // the next space. Hold'em markers are tried first, then Omaha, then
                            // Omaha Hi-Lo, each with "$" before "€". For euro hands the "€" has
                            // already become "$", so only the "$" forms can match there.
                            try
                            {
                                if (theLineNext.Contains("Hold'em $")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Hold'em $", " ", true);
                                else if (theLineNext.Contains("Hold'em €")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Hold'em €", " ", true);
                                else if (theLineNext.Contains("Omaha $")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Omaha $", " ", true);
                                else if (theLineNext.Contains("Omaha €")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Omaha €", " ", true);
                                else if (theLineNext.Contains("Omaha Hi-Lo $")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Omaha Hi-Lo $", " ", true);
                                else if (theLineNext.Contains("Omaha Hi-Lo €")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Omaha Hi-Lo €", " ", true);

                            }
                            catch
                            {
                                //Do nothing
                            }
                            if (BuyInAmount != "")
                            {
                                // TryParse writes 0 into the buy-in when the text is not a number,
                                // so an unreadable amount resets a buy-in set earlier, for example
                                // by a summary line. An empty result leaves the buy-in untouched.
                                decimal.TryParse(BuyInAmount, out TheHandDetails.TourneyBuyin);
                            }

                            //Calculate fee from buy in when method of payment differs (Satelite tournaments or Play Chip payed tournaments. "Entry Fee" is in fact the Entrance Fee)
                            if (theLineNext.Contains(" Entry Fee"))
                            {
                                // An explicit fee is the text between " + " and " Entry Fee ",
                                // with "$" removed. When it is present, the buy-in keeps its full
                                // parsed value and none of the tables below run.
                                TheHandDetails.TourneyEntryFee = decimal.Parse(CommonFunctions.GetBetween(theLineNext, " + ", " Entry Fee ", true).Replace("$", ""));
                            }
                            else if (TheHandDetails.TourneyEntryFee == 0)
                            {
                                // The branches below split a gross buy-in into buy-in and fee, but
                                // only while no fee is known. Euro hands use the first two tables.
                                // Otherwise the code tries, in order: a double-or-nothing table
                                // line, a "Step 6" filename, a list of exact gross amounts, and
                                // finally a one-eleventh rule.
                                if (YouHaveGotYourWinningsSet)
                                {
                                    // The table line is HandLines[i + IgnoreLines]. If it does not
                                    // exist, the index throws and the outer catch marks the hand
                                    // as an error. In this euro table a listed amount gets its
                                    // fixed fee, so 10 becomes buy-in 9 and fee 1. An unlisted
                                    // amount such as 22 pays one eleventh, becoming 20 plus 2.
                                    if (TheHandDetails.TourneySize == 2 || HandLines[i + IgnoreLines].Contains("Double or Nothing"))
                                    {
                                        if (TheHandDetails.TourneyBuyin == (decimal)1) TheHandDetails.TourneyEntryFee = (decimal)0.15;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)3) TheHandDetails.TourneyEntryFee = (decimal)0.4;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)6) TheHandDetails.TourneyEntryFee = (decimal)0.8;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)10) TheHandDetails.TourneyEntryFee = (decimal)1;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)20) TheHandDetails.TourneyEntryFee = (decimal)2;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)30) TheHandDetails.TourneyEntryFee = (decimal)3;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)50) TheHandDetails.TourneyEntryFee = (decimal)4.4;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)100) TheHandDetails.TourneyEntryFee = (decimal)8;
                                        else TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin / 11;
                                        // In both euro tables the fee is subtracted after it is
                                        // chosen, so the stored buy-in excludes it.
                                        TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin - TheHandDetails.TourneyEntryFee;
                                    }
                                    else
                                    {
                                        // Other euro buy-ins from 10 to 20 inclusive pay a 12
                                        // percent fee, so 15 becomes fee 1.80 and buy-in 13.20.
                                        // The listed exact amounts take their fixed fees, and
                                        // anything else pays one eleventh.
                                        if (TheHandDetails.TourneyBuyin == (decimal)0.5) TheHandDetails.TourneyEntryFee = (decimal)0.1;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)1) TheHandDetails.TourneyEntryFee = (decimal)0.2;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)3) TheHandDetails.TourneyEntryFee = (decimal)0.5;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)6) TheHandDetails.TourneyEntryFee = (decimal)0.85;
                                        else if (TheHandDetails.TourneyBuyin >= (decimal)10 && TheHandDetails.TourneyBuyin <= (decimal)20) TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin * (decimal)0.12;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)30) TheHandDetails.TourneyEntryFee = (decimal)3.4;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)50) TheHandDetails.TourneyEntryFee = (decimal)5.5;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)99) TheHandDetails.TourneyEntryFee = (decimal)9;
                                        else TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin / 11;
                                        TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin - TheHandDetails.TourneyEntryFee;
                                    }
                                }
                                else if (HandLines[i + IgnoreLines].Contains("Double or Nothing"))
                                {
                                    //Refund $100.50 + $8.50
                                    if (TheHandDetails.TourneyBuyin == (decimal)109)
                                    {
                                        // For double-or-nothing tables outside the euro path, the
                                        // listed gross amounts map to fixed pairs such as 109 to
                                        // 103 plus 6. Any other amount uses the one-eleventh rule,
                                        // so 22 becomes 20 plus 2.
                                        TheHandDetails.TourneyBuyin = (decimal)103;
                                        TheHandDetails.TourneyEntryFee = (decimal)6;
                                    }
                                    else if (TheHandDetails.TourneyBuyin == (decimal)55)
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)52;
                                        TheHandDetails.TourneyEntryFee = (decimal)3;
                                    }
                                    else if (TheHandDetails.TourneyBuyin == (decimal)33)
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)31;
                                        TheHandDetails.TourneyEntryFee = (decimal)2;
                                    }
                                    else if (TheHandDetails.TourneyBuyin == (decimal)11)
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)10;
                                        TheHandDetails.TourneyEntryFee = (decimal)1;
                                    }
                                    else if (TheHandDetails.TourneyBuyin == (decimal)6)
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)5.5;
                                        TheHandDetails.TourneyEntryFee = (decimal)0.5;
                                    }
                                    else
                                    {
                                        TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin / 11;
                                        TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin - TheHandDetails.TourneyEntryFee;
                                    }


                                }
                                else if (Filename.Contains("Step 6"))
                                {
                                    // A filename containing "Step 6" forces buy-in 470 and fee 30,
                                    // whatever amount was parsed.
                                    TheHandDetails.TourneyBuyin = (decimal)470;
                                    TheHandDetails.TourneyEntryFee = 30;
                                }
                                else if (TheHandDetails.TourneyBuyin == 6)
                                {
                                    // A gross 6 splits into 5.50 plus 0.50 when the table line
                                    // starts with "Table Speed", and into 5.25 plus 0.75
                                    // otherwise.
                                    if (HandLines[i + IgnoreLines].StartsWith("Table Speed"))
                                    {
                                        TheHandDetails.TourneyBuyin = 5.50M;
                                        TheHandDetails.TourneyEntryFee = 0.50M;
                                    }
                                    else
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)5.25;
                                        TheHandDetails.TourneyEntryFee = (decimal)0.75;
                                    }
                                }
                                else if (TheHandDetails.TourneyBuyin == 3)
                                {
                                    TheHandDetails.TourneyBuyin = 2.40M;
                                    TheHandDetails.TourneyEntryFee = 0.60M;
                                }
                                else if (TheHandDetails.TourneyBuyin == 1)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)0.8;
                                    TheHandDetails.TourneyEntryFee = (decimal)0.2;
                                }
                                else if (TheHandDetails.TourneyBuyin == 10)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)9;
                                    TheHandDetails.TourneyEntryFee = (decimal)1;
                                }
                                else if (TheHandDetails.TourneyBuyin == 11 && HandLines[i + IgnoreLines].StartsWith("Table Speed"))
                                {
                                    // The "Table Speed" case for 11 is tested before the general
                                    // range so that it wins. An 11 on any other table falls into
                                    // the one-eleventh range below and becomes 10 plus 1.
                                    TheHandDetails.TourneyBuyin = (decimal)10.25;
                                    TheHandDetails.TourneyEntryFee = (decimal)0.75;
                                }
                                else if (TheHandDetails.TourneyBuyin >= 11 && TheHandDetails.TourneyBuyin <= 77)
                                {
                                    // Every gross amount from 11 to 77 not caught earlier pays one
                                    // eleventh as fee, so 55 becomes 50 plus 5 and 33 becomes 30
                                    // plus 3.
                                    TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin / 11;
                                    TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin - TheHandDetails.TourneyEntryFee;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)109)
                                {
                                    // From here on, exact gross amounts map to fixed buy-in and
                                    // fee pairs, for example 215 becomes 200 plus 15.
                                    TheHandDetails.TourneyBuyin = (decimal)100;
                                    TheHandDetails.TourneyEntryFee = (decimal)9;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)120)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)110;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)210)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)200;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)215)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)200;
                                    TheHandDetails.TourneyEntryFee = (decimal)15;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)216)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)200;
                                    TheHandDetails.TourneyEntryFee = (decimal)16;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)310)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)300;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)350)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)325;
                                    TheHandDetails.TourneyEntryFee = (decimal)25;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)510)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)500;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)530)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)500;
                                    TheHandDetails.TourneyEntryFee = (decimal)30;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)640)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)600;
                                    TheHandDetails.TourneyEntryFee = (decimal)40;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)1010)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)1000;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)2010)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)2000;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)5010)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)5000;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)1065)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)1000;
                                    TheHandDetails.TourneyEntryFee = (decimal)65;
                                }
                                else
                                {
                                    // Any other amount uses the one-eleventh rule. This includes 0
                                    // from a missing or unreadable buy-in, which stays 0 plus 0.
                                    TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin / 11;
                                    TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin - TheHandDetails.TourneyEntryFee;
                                }
                            }
                        }
                        else
                        {
                            //Get amount of big blind
                            BigBlindAndSmallBlind = theLineNext.Substring(0, theLineNext.IndexOf(" ")).Replace("$", "").Trim();
                            // The stake token is the text before the first space, with "$"
                            // removed. For "$ 0.20/$ 0.40 (...)", the leading "$ " was already
                            // closed up, giving "$0.20/$ 0.40", whose first token "0.20/" ends in
                            // "/". Every "$ " is then closed up, and the token becomes
                            // "0.20/0.40".
                            if (BigBlindAndSmallBlind.EndsWith("/"))
                            {
                                BigBlindAndSmallBlind = theLineNext.Replace("$ ", "$");
                                BigBlindAndSmallBlind = BigBlindAndSmallBlind.Substring(0, BigBlindAndSmallBlind.IndexOf(" ")).Replace("$", "").Trim();
                            }

                            // A slash pair on a NL or PL line with no "$" anywhere is taken as the
                            // blinds themselves, so "1/2 (NL) ..." gives small 1 and big 2. A
                            // dollar-marked pair falls to the next branch and is halved.
                            if (BigBlindAndSmallBlind.Contains("/") && (theLineNext.Contains("(NL)") || theLineNext.Contains("(PL)")) && !theLineNext.Contains("$"))
                            {
                                TheHandDetails.BigBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[1]);
                                TheHandDetails.SmallBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[0]);
                                //Adjust the blinds, so it doesn't contain weird SmallBlindAmounts like 1.50, 2.50 or 0.125
                                if (!TheHandDetails.IsTourney)
                                {
                                    if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(2.5)) TheHandDetails.SmallBlindAmount = 2;
                                    else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(1.5)) TheHandDetails.SmallBlindAmount = 1;
                                    else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(0.125)) TheHandDetails.SmallBlindAmount = Convert.ToDecimal(0.1);
                                }
                            }
                            else if (BigBlindAndSmallBlind.Contains("/"))
                            {
                                // Dollar and limit pairs are halved: "0.20/0.40" gives a big blind
                                // of 0.20 and a small blind of 0.10.
                                TheHandDetails.BigBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[1]) / 2;
                                TheHandDetails.SmallBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[0]) / 2;

                                //Adjust the blinds, so it doesn't contain weird SmallBlindAmounts like 1.50, 2.50 or 0.125
                                if (!TheHandDetails.IsTourney)
                                {
                                    // Odd small blinds are rounded only outside tournaments: 2.5
                                    // becomes 2, 1.5 becomes 1 and 0.125 becomes 0.1. The big
                                    // blind is left as it is.
                                    if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(2.5)) TheHandDetails.SmallBlindAmount = 2;
                                    else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(1.5)) TheHandDetails.SmallBlindAmount = 1;
                                    else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(0.125)) TheHandDetails.SmallBlindAmount = Convert.ToDecimal(0.1);
                                }
                            }
                            else
                            {
                                //No Limit or PotLimit game
                                try
                                {
                                    // A single amount without "/" is divided by 100, or by 40 when
                                    // the hand mentions "20BB Min", to get the big blind, and the
                                    // small blind is half of that. For example, "$25" gives a big
                                    // blind of 0.25 and a small blind of 0.125, which the rounding
                                    // below turns into 0.1. A parse failure leaves both blinds at
                                    // zero, which later marks the hand as an error.
                                    if (Hand.Contains("20BB Min"))
                                        TheHandDetails.BigBlindAmount = decimal.Parse(theLineNext.Substring(0, theLineNext.IndexOf(" ")).Replace("$", "").Trim()) / Convert.ToDecimal(40.0);
                                    else
                                        TheHandDetails.BigBlindAmount = decimal.Parse(theLineNext.Substring(0, theLineNext.IndexOf(" ")).Replace("$", "").Trim()) / Convert.ToDecimal(100.0);
                                    TheHandDetails.SmallBlindAmount = TheHandDetails.BigBlindAmount / 2;

                                    //Adjust the blinds, so it doesn't contain weird SmallBlindAmounts like 1.50, 2.50 or 0.125
                                    if (!TheHandDetails.IsTourney)
                                    {
                                        // This rounding list also maps 0.025 to 0.02 and 7.5 to
                                        // 10.
                                        if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(2.5)) TheHandDetails.SmallBlindAmount = 2;
                                        else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(1.5)) TheHandDetails.SmallBlindAmount = 1;
                                        else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(0.125)) TheHandDetails.SmallBlindAmount = Convert.ToDecimal(0.1);
                                        else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(0.025)) TheHandDetails.SmallBlindAmount = Convert.ToDecimal(0.02);
                                        else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(7.5)) TheHandDetails.SmallBlindAmount = 10;
                                    }
                                }
                                catch
                                {
                                    //Do nothing
                                }
                            }
                            //$ 0.02/$ 0.05 (Real Money No Limit Hold'em) - 5-92855384 - 2007/08/22 17:47:20
                            if (TheHandDetails.BigBlindAmount == Convert.ToDecimal(0.05) && TheHandDetails.SmallBlindAmount == Convert.ToDecimal(0.02) && (TheHandDetails.SiteName == "Party" || TheHandDetails.SiteName == "Party Poker")) TheHandDetails.BigBlindAmount = Convert.ToDecimal(0.04);
                        }

                        //YEAR MONTH DAY, HOURS MINUTES SECONDS
                        string HandTime = "";
                        //$ 0.02/$ 0.05 (Real Money No Limit Hold'em) - 5-92855384 - 2007/08/22 17:47:20
                        HandTime = theLineNext.Substring(theLineNext.IndexOf(" - ") + 2);
                        // The date text starts right after the dash of the first " - ", so it
                        // begins with a space. Its first token after splitting on spaces is
                        // therefore empty, and GetStartDateFromPartyString counts token positions
                        // with that empty token at index 0. A line without " - " gives -1 from
                        // IndexOf, so the text starts at index 1.
                        TheHandDetails.HandDate = GetStartDateFromPartyString(HandTime);

                        //TABLE NAME
                        if (i + IgnoreLines < HandLines.Length)
                        {
                            // The table line is the one after the game line, at i + IgnoreLines.
                            // Removing " (6 max)" first keeps that tag out of the table name.
                            theLineNext = HandLines[i + IgnoreLines];
                            //***** Hand History for Game 5-74801747 ($0.01/$0.02 PL Omaha) - 2006/12/29 23:29:29 (ET)
                            //theLineNext: $0.01/$0.02 (PL Omaha) - 5-74801747 - 2006/12/29 23:29:29 
                            //theLineNext: $ 0.20/$ 0.40 (Real Money No Limit Hold'em) - 5-85951877 - 2007/07/27 02:54:35 
                            theLineNext = theLineNext.Replace(" (6 max)", "");//Remove "(6 max)" when getting table name
                            // The name starts at index 6, after a six-character prefix such as
                            // "Table ", and stops one character before "(Real", which drops the
                            // space in front of it. "Table Foo (Real Money)" gives "Foo". Without
                            // "(Real" the stop is the line length, so the last character is
                            // dropped. The result then goes through the table-name helper in
                            // CommonFunctions.
                            int IndexTableName = 6;
                            int IndexTableNameStop = theLineNext.IndexOf("(Real", 6);
                            if (IndexTableNameStop < 1) IndexTableNameStop = theLineNext.Length;
                            TheHandDetails.TableName = CommonFunctions.FixTableName(theLineNext.Substring(IndexTableName, IndexTableNameStop - IndexTableName - 1));

                            //Check for certain types of tournaments
                            if (TheHandDetails.TableName.Contains("Double or Nothing"))
                                TheHandDetails.TourneyType = "Double or Nothing";
                            else if (TheHandDetails.TableName.Contains("300K Guaranteed"))
                            {
                                // A "300K Guaranteed" table gets a fixed size, table count, buy-in
                                // and fee. These override any fee split made above, and the
                                // post-loop size estimate leaves this type alone.
                                TheHandDetails.TourneyType = "300K Guaranteed";
                                TheHandDetails.TourneyTables = 3;
                                TheHandDetails.TourneySize = 1600;
                                TheHandDetails.TourneyBuyin = 200;
                                TheHandDetails.TourneyEntryFee = 15;
                            }
                            else
                                TheHandDetails.TourneyType = "";

                            // A table line without "Real Money" after its first character ends the
                            // parse with "INVALID_GAME", so only such tables are converted.
                            if (theLineNext.IndexOf("Real Money") > 0)
                                TheHandDetails.IsRealMoney = true;
                            else
                            {
                                return "INVALID_GAME";
                            }

                            // Some table lines also carry the button. The seat number is read
                            // after "Seat ", and a failure here is ignored.
                            if (theLineNext.EndsWith(" is the button"))
                            {
                                try
                                {
                                    TheHandDetails.ButtonSeat = int.Parse(theLineNext.Substring(theLineNext.IndexOf("Seat ") + 5, 2));
                                }
                                catch
                                {
                                    //Do nothing
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any exception in the header, such as stake text without "/" or a missing
                        // table line, marks the hand as an error. The loop then stops at the next
                        // line and the method returns "".
                        TheHandDetails.IsError = true;
                    }
                }
                else if (theLine.EndsWith("has joined the table."))
                {
                    // Remembered so the big blind branch can recognise this player if they post
                    // without having a seat line.
                    PlayerJoinedTable = true;
                    HoldemNlHandName = theLine.Substring(0, theLine.IndexOf("has joined the table.")).Trim();
                }
                //** Dealing down cards **
                //**Dealing down cards **
                else if (theLine.IndexOf("** Dealing down cards **") >= 0 || theLine.IndexOf("**Dealing down cards **") >= 0)
                {
                    if (!DealingDownCardsSet)
                    {
                        DealingDownCardsSet = true;
                        // The marker is appended first so that made-up blinds can later be
                        // inserted in front of it by searching for its text.
                        HandLinesStringBuilder.Append("<DetailLine Action=\"DealingDownCards\" />\n");

                        if (theLineNext.StartsWith("Dealt to "))
                        {
                            // The hero's name lies between "Dealt to " and " [". The cards have
                            // spaces and commas removed, so "[ Ah, Kd ]" becomes "AhKd".
                            string PlayerName = CommonFunctions.GetBetween(theLineNext, "Dealt to ", " [", false);
                            string PlayerHandCards = CommonFunctions.GetBetween(theLineNext, "[", "]", true).Replace(" ", "").Replace(",", "");
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"HeroCards\" Cards=\"" + EscapeAttribute(PlayerHandCards) + "\" />\n");

                            // Advancing i makes the loop skip the "Dealt to" line on its next
                            // pass, because it was consumed here.
                            i++;//Skip the "Dealt to" line
                            // A hero finish read from the summary and not matched by a place line
                            // is credited to the hero here, then cleared.
                            if (TournamentSummaryTournamentFinish > 0)
                            {
                                TourneyFinishesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"TourneyFinished\" Amount=\"" + TournamentSummaryTournamentFinish + "\"/>\n");
                                TournamentSummaryTournamentFinish = 0;
                            }
                        }

                        //Check if heads up situation.
                        bool HeadsUpSituation = false;
                        // When the recorded button seat is empty and exactly two players are
                        // seated, the button is moved: seat 4 maps to 2, and anything else to 1.
                        // The flag then changes which of the two players gets the made-up big
                        // blind.
                        if (!PlayersAtSeats.ContainsKey(TheHandDetails.ButtonSeat) && PlayersAtSeats.Count == 2)//Check if buttonseat is empty. Player at bb is holder of the button.
                        {
                            if (TheHandDetails.ButtonSeat == 4) TheHandDetails.ButtonSeat = 2;
                            else TheHandDetails.ButtonSeat = 1;
                            HeadsUpSituation = true;
                        }

                        //The hand history does not always contain the posted blinds. In these cases they are added here.
                        if (!PostedBlinds)
                        {
                            // OpponentSeat receives the small blind and HeroSeat the big blind.
                            // With more than two players they are the first and second occupied
                            // seats after the button. Heads-up they are the button and the next
                            // seat, with the roles swapped when the button was moved above. With
                            // no small blind, the big blind goes to the first seat after the
                            // button.
                            int OpponentSeat = 0;
                            int HeroSeat = 0;

                            if (!NoSmallBlind)
                            {
                                if (PlayersAtSeats.Count > 2)
                                {
                                    OpponentSeat = GetNextAvailableSeat(TheHandDetails.ButtonSeat, PlayersAtSeats);
                                    HeroSeat = GetNextAvailableSeat(OpponentSeat, PlayersAtSeats);
                                }
                                else
                                {
                                    if (HeadsUpSituation)
                                    {
                                        HeroSeat = TheHandDetails.ButtonSeat;
                                        OpponentSeat = GetNextAvailableSeat(HeroSeat, PlayersAtSeats);
                                    }
                                    else
                                    {
                                        OpponentSeat = TheHandDetails.ButtonSeat;
                                        HeroSeat = GetNextAvailableSeat(OpponentSeat, PlayersAtSeats);
                                    }
                                }
                            }
                            else
                            {
                                OpponentSeat = 0;
                                HeroSeat = GetNextAvailableSeat(TheHandDetails.ButtonSeat, PlayersAtSeats);
                            }

                            decimal PlacedPostedBlinds = 0;

                            //SB
                            if (!NoSmallBlind)
                            {
                                // Each made-up blind is capped at the player's starting stack, so
                                // a stack of 0.30 facing a 0.50 blind posts 0.30.
                                PlacedPostedBlinds = TheHandDetails.SmallBlindAmount;
                                if (PlacedPostedBlinds > PlayersAtSeats[OpponentSeat].StackSize) PlacedPostedBlinds = PlayersAtSeats[OpponentSeat].StackSize;
                                // Inserting at the marker's position puts the small blind just
                                // before DealingDownCards. The big blind is inserted at the same
                                // spot afterwards, so the final order is small blind, big blind,
                                // marker.
                                HandLinesStringBuilder.Insert(HandLinesStringBuilder.ToString().IndexOf("<DetailLine Action=\"DealingDownCards\""), "<DetailLine PlayerName=\"" + EscapeAttribute(PlayersAtSeats[OpponentSeat].PlayerName) + "\" Action=\"PostedSB\" Amount=\"" + PlacedPostedBlinds + "\"/>\n");

                                // Made-up blinds are counted in both totals, as posted blinds are,
                                // so later calls and all-ins are measured against them.
                                AmountPutInPot[PlayersAtSeats[OpponentSeat].PlayerName] = AmountPutInPot[PlayersAtSeats[OpponentSeat].PlayerName] + PlacedPostedBlinds;
                                AmountPutInPotThisStreet[PlayersAtSeats[OpponentSeat].PlayerName] = AmountPutInPotThisStreet[PlayersAtSeats[OpponentSeat].PlayerName] + PlacedPostedBlinds;
                            }

                            //BB
                            PlacedPostedBlinds = TheHandDetails.BigBlindAmount;
                            if (PlacedPostedBlinds > PlayersAtSeats[HeroSeat].StackSize) PlacedPostedBlinds = PlayersAtSeats[HeroSeat].StackSize;
                            HandLinesStringBuilder.Insert(HandLinesStringBuilder.ToString().IndexOf("<DetailLine Action=\"DealingDownCards\""), "<DetailLine PlayerName=\"" + EscapeAttribute(PlayersAtSeats[HeroSeat].PlayerName) + "\" Action=\"PostedBB\" Amount=\"" + PlacedPostedBlinds + "\"/>\n");

                            AmountPutInPot[PlayersAtSeats[HeroSeat].PlayerName] = AmountPutInPot[PlayersAtSeats[HeroSeat].PlayerName] + PlacedPostedBlinds;
                            AmountPutInPotThisStreet[PlayersAtSeats[HeroSeat].PlayerName] = AmountPutInPotThisStreet[PlayersAtSeats[HeroSeat].PlayerName] + PlacedPostedBlinds;
                        }

                        //Check for ante
                        if (TheHandDetails.Ante > 0)
                        {
                            // Antes are written here, after the hole cards, for every player with
                            // a street entry. Each is capped at what is left of the opening stack
                            // after this street's blinds: stack 30, big blind 20 and ante 15 give
                            // an ante of 10, and a player with nothing left posts none. Antes go
                            // into the hand total but not the street total, so they never count
                            // when an all-in is classed.
                            decimal Ante = TheHandDetails.Ante;
                            List<string> PlayerNames = new List<string>();
                            foreach (KeyValuePair<string, decimal> y in AmountPutInPotThisStreet)
                            {
                                PlayerNames.Add(y.Key);
                            }
                            for (int z = 0; z < PlayerNames.Count; z++)
                            {
                                decimal Amount = Ante;
                                // OpeningStacks holds players taken from Seat lines and late
                                // joiners added by the big-blind branch.
                                if (OpeningStacks[PlayerNames[z]] - AmountPutInPotThisStreet[PlayerNames[z]] - Ante < 0)
                                    Amount = OpeningStacks[PlayerNames[z]] - AmountPutInPotThisStreet[PlayerNames[z]];
                                if (Amount > 0)
                                {
                                    AmountPutInPot[PlayerNames[z]] = AmountPutInPot[PlayerNames[z]] + Amount;
                                    HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerNames[z]) + "\" Action=\"PostedAnte\" Amount=\"" + Amount + "\"/>\n");
                                }
                            }
                        }
                    }
                }
                //SEAT
                else if (theLine.StartsWith("Seat ") && theLine.Contains(": ") && (theLine.Contains(" ( ") || theLine.Contains(" (")))
                {
                    //Seat 1: Player1 ( $22.61 USD ) is sitting out -> $22.61 USD

                    try
                    {
                        //Split between money and USD
                        string MoneyUSD = theLine.Substring(theLine.IndexOf("("));
                        // Only the part from the first "(" has " USD" removed, so "Seat 1: Name (
                        // $22.61 USD )" becomes "Seat 1: Name ( $22.61 )" while a name containing
                        // " USD" keeps it.
                        MoneyUSD = MoneyUSD.Replace(" USD", "");
                        theLine = theLine.Substring(0, theLine.IndexOf("(")) + MoneyUSD;

                        // The name is taken between ": " and " ( ", falling back to " (" for lines
                        // without a space inside the parenthesis.
                        string PlayerName = CommonFunctions.GetBetween(theLine, ": ", " ( ", false);
                        if (PlayerName == "")
                            PlayerName = CommonFunctions.GetBetween(theLine, ": ", " (", false);

                        //Players who are sitting out are not added
                        if (!Hand.Contains(PlayerName + " is sitting out"))
                        {
                            // Seat numbers are read from characters 5 and 6 with ":" removed, so
                            // "Seat 3:" gives 3 and "Seat 10:" gives 10. A player for whom the
                            // whole hand contains "<name> is sitting out" was excluded just above
                            // and gets no seat, stack or pot entries.
                            int SeatNumber = int.Parse(theLine.Substring(5, 2).Replace(":", ""));
                            // The stack is the text inside the parentheses without "$";
                            // decimal.Parse accepts the surrounding spaces.
                            decimal StackSize = decimal.Parse(CommonFunctions.GetBetween(theLine, "(", ")", false).Replace("$", ""));
                            // A zero stack for a player who joined during the hand is replaced by
                            // 100 big blinds, or 40 at "20BB Min" tables, using whatever big blind
                            // the header has set. For example, a big blind of 0.50 gives 50.
                            if (StackSize == 0 && Hand.Contains(PlayerName + " has joined the table."))
                            {
                                if (Hand.Contains("20BB Min"))
                                    StackSize = TheHandDetails.BigBlindAmount * 40;
                                else
                                    StackSize = TheHandDetails.BigBlindAmount * 100;
                            }

                            //Add player seat info  <DetailLine PlayerName="Player1" Action="Seat" SeatNumber="1" StackSize="500"/>
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + SeatNumber + "\" StackSize=\"" + StackSize + "\"/>\n");

                            PlayerSeat TempRecord = new PlayerSeat();
                            TempRecord.PlayerName = PlayerName;
                            TempRecord.StackSize = StackSize;
                            // Every seated stack is added to the chip total, including one that is
                            // later replaced.
                            TourneySpeed2End += TempRecord.StackSize;
                            TempRecord.SeatNumber = SeatNumber;

                            //If a seat number already has been taken by a player without chips, replace it with the new player at that seat
                            if (PlayersAtSeats.ContainsKey(SeatNumber))
                            {
                                // A second seat line for an occupied seat replaces the first only
                                // when the first had a zero stack. The old Seat line is removed by
                                // rebuilding the exact text it was appended with, and the old name
                                // is dropped from every dictionary before the new player is added.
                                if (PlayersAtSeats[SeatNumber].StackSize == 0)
                                {
                                    string PlayerNameToDelete = PlayersAtSeats[SeatNumber].PlayerName;

                                    //Delete the invalid seat of this user
                                    HandLinesStringBuilder.Replace("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerNameToDelete) + "\" Action=\"Seat\" SeatNumber=\"" + SeatNumber + "\" StackSize=\"" + PlayersAtSeats[SeatNumber].StackSize + "\"/>\n", "");

                                    AmountPutInPot.Remove(PlayerNameToDelete);
                                    AmountPutInPotThisStreet.Remove(PlayerNameToDelete);
                                    OpeningStacks.Remove(PlayerNameToDelete);
                                    PlayersAtSeats.Remove(SeatNumber);

                                    PlayersAtSeats.Add(SeatNumber, TempRecord);
                                    OpeningStacks.Add(PlayerName, TempRecord.StackSize);
                                    AmountPutInPotThisStreet.Add(PlayerName, 0);
                                    AmountPutInPot.Add(PlayerName, 0);
                                }
                            }
                            else
                            {
                                //Add player to dictionary
                                PlayersAtSeats.Add(SeatNumber, TempRecord);
                                OpeningStacks.Add(PlayerName, TempRecord.StackSize);
                                // Every newly seated player starts with nothing put in, either for
                                // the street or for the hand.
                                AmountPutInPotThisStreet.Add(PlayerName, 0);
                                AmountPutInPot.Add(PlayerName, 0);
                            }
                        }
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //** Dealing Flop **  [ 4d, Jh, 9c ]
                else if (theLine.StartsWith("** Dealing Flop ** "))
                {
                    // A repeated flop line marks the hand as an error and stops the loop, so only
                    // one board per hand is accepted.
                    if (DealingFlopSet)
                    {
                        TheHandDetails.IsError = true;
                        break;
                    }

                    // Street totals restart at zero so that all-in classification on the new
                    // street compares only this street's money.
                    ZeroOutPlayerPutIn(AmountPutInPotThisStreet);
                    // Flop cards lose their spaces and commas: "[ 4d, Jh, 9c ]" becomes "4dJh9c".
                    // The turn and river cards below are kept exactly as GetBetween returns them,
                    // without this cleanup.
                    string Cards = CommonFunctions.GetBetween(theLine, "[", "]", true).Replace(" ", "").Replace(",", "");
                    HandLinesStringBuilder.Append("<DetailLine Action=\"DealingFlop\" Cards=\"" + EscapeAttribute(Cards) + "\" />\n");
                    DealingFlopSet = true;
                }
                //** Dealing Turn ** [ 2s ]
                else if (theLine.StartsWith("** Dealing Turn ** "))
                {
                    // The turn and river follow the flop pattern: a repeat is an error, and street
                    // totals are cleared before the card is recorded.
                    if (DealingTurnSet)
                    {
                        TheHandDetails.IsError = true;
                        break;
                    }

                    ZeroOutPlayerPutIn(AmountPutInPotThisStreet);
                    string Cards = CommonFunctions.GetBetween(theLine, "[", "]", true);
                    HandLinesStringBuilder.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + EscapeAttribute(Cards) + "\" />\n");
                    DealingTurnSet = true;
                }
                //** Dealing River ** [ 7c ]
                else if (theLine.StartsWith("** Dealing River ** "))
                {
                    if (DealingRiverSet)
                    {
                        TheHandDetails.IsError = true;
                        break;
                    }

                    ZeroOutPlayerPutIn(AmountPutInPotThisStreet);
                    string Cards = CommonFunctions.GetBetween(theLine, "[", "]", true);
                    HandLinesStringBuilder.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + EscapeAttribute(Cards) + "\" />\n");
                    DealingRiverSet = true;
                }
                //Player1 folds.
                else if (theLine.EndsWith(" folds.") || theLine.EndsWith(" folds"))
                {
                    // The name is everything before " folds", so names containing spaces are kept
                    // whole.
                    string PlayerName = theLine.Substring(0, theLine.IndexOf(" folds"));
                    HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Folds\" />\n");
                }
                //Player1 calls [$100]
                //Player1 calls ($100)
                else if (theLine.IndexOf(" calls [") > 0 || theLine.IndexOf(" calls (") > 0)
                {
                    try
                    {
                        // Parentheses become brackets and " USD" is removed, so "calls ($1.50
                        // USD)" and "calls [$1.50]" both read 1.50. The amount is added to both
                        // totals. A name without an entry makes the indexer throw, and the catch
                        // drops the whole line.
                        theLine = theLine.Replace(" USD", "").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" calls"));
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;
                        HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Calls\" Amount=\"" + Amount + "\"/>\n");
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //Player1 checks.
                else if (theLine.IndexOf(" checks.") > 0 || theLine.EndsWith(" checks"))
                {
                    // Checks add nothing to either total; only the detail line is written.
                    string PlayerName = theLine.Substring(0, theLine.IndexOf(" checks"));
                    HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Checks\"/>\n");
                }
                //Player1 raises [$0.29]
                else if (theLine.IndexOf(" raises [") > 0 || theLine.IndexOf(" raises (") > 0)
                {
                    try
                    {
                        // The bracketed amount is taken as what the player adds now and is added
                        // to both totals as it is.
                        theLine = theLine.Replace(" USD", "").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" raises"));
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;
                        HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Raises\" Amount=\"" + Amount + "\"/>\n");
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //Player1 raises 100 to 120
                else if (theLine.Contains(" raises ") && theLine.Contains(" to "))
                {
                    try
                    {
                        theLine = theLine.Replace(" USD", "").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" raises"));
                        // In the "raises X to Y" form only X, the text between " raises " and " to
                        // ", is used, so "raises 100 to 120" records 100.
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, " raises ", " to ", true).Replace("$", ""));
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;
                        HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Raises\" Amount=\"" + Amount + "\"/>\n");
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //Player1 bets [$40]
                else if (theLine.IndexOf(" bets [") > 0 || theLine.IndexOf(" bets (") > 0)
                {
                    try
                    {
                        theLine = theLine.Replace(" USD", "").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" bets"));
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;
                        HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Bets\" Amount=\"" + Amount + "\"/>\n");
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //Player1 is all-in [$7.94]
                else if (theLine.Contains(" is all-in ") || theLine.IndexOf(" is all-In ") > 0 || theLine.IndexOf(" is all-In  ") > 0 || theLine.EndsWith(" is all-In.") || theLine.EndsWith(" is all-in."))
                {
                    // This branch is reached only when none of the bracketed bet, call or raise
                    // forms matched. Parentheses become brackets so both amount forms are read the
                    // same way.
                    theLine = theLine.Replace("(", "[").Replace(")", "]");
                    
                    string PlayerName = theLine.Substring(0, theLine.IndexOf(" is "));
                    // An all-in line without an amount gets one computed: the player's starting
                    // stack minus everything already put in this hand, so a stack of 50 with 20
                    // already in gives 30. The line is rewritten with that bracketed amount and
                    // then read like the other form.
                    if (theLine.EndsWith(" is all-In.") || theLine.EndsWith(" is all-in."))
                    {
                        decimal AmountLeft = 0;
                        foreach (KeyValuePair<int, PlayerSeat> x in PlayersAtSeats)
                        {
                            if (x.Value.PlayerName == PlayerName)
                            {
                                AmountLeft = x.Value.StackSize - AmountPutInPot[PlayerName];
                                break;
                            }
                        }
                        theLine = theLine.Replace(" is all-In.", " is all-In [" + AmountLeft + "]");
                        theLine = theLine.Replace(" is all-in.", " is all-In [" + AmountLeft + "]");
                    }

                    theLine = theLine.Replace(" USD", "");
                    decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));

                    //Get the player who has put the highest amount of money in the pot this street so as to figure our raises/calls/bets
                    decimal HighestValue = 0;
                    // HighestValue is the largest amount any player has put in on this street,
                    // including made-up blinds.
                    foreach (KeyValuePair<string, decimal> x in AmountPutInPotThisStreet)
                    {
                        if (x.Value > HighestValue) HighestValue = x.Value;
                    }

                    //Add transaction
                    if (Amount > 0)
                    {
                        // With nothing in yet this street, the all-in is a bet. Otherwise it is a
                        // call when the highest street total is at least this player's street
                        // total plus the all-in, and a raise when the all-in goes beyond it.
                        // Highest 40, own 10 and all-in 30 is a call; an all-in of 35 is a raise.
                        if (HighestValue == 0)
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Bets\" Amount=\"" + Amount + "\"/>\n");
                        else if (HighestValue >= Amount + AmountPutInPotThisStreet[PlayerName])
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Calls\" Amount=\"" + Amount + "\"/>\n");
                        else
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Raises\" Amount=\"" + Amount + "\"/>\n");

                        // Totals are updated only after classification, so the player's own
                        // earlier money this street is counted once in the comparison.
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;
                    }
                }
                //Player1 collected [$0.24] pot
                //Player1 collected [$4.75 Pot]
                //Player1 wins $0.40
                //Player1 wins $38.74 from main pot 
                //Player1 wins Lo ($9.52 USD) (Holdem High) with (...)
                //Player1 wins $0.31 balance $1.43  [ Th, As, 8c, Qh ] | (
                //Player1 wins $0.16 balance $0.52 net +$0.02 [ 8c, Ac, 5s, Tc, Qc ] High: Flush, Ace high, Ac 8c Tc Qc 5s
                else if (theLine.IndexOf(" wins ") > 0 || theLine.IndexOf(" collected ") > 0)
                {
                    if (theLine.Contains("\r")) theLine = theLine.Substring(0, theLine.IndexOf("\r"));
                    // A win line is accepted when nothing after its first character contains ":",
                    // or when it includes "] ["; other lines with a colon are ignored.
                    if (!theLine.Substring(1).Contains(":") || theLine.Contains("] ["))
                    {
                        try
                        {
                            // Turning "collected" into "wins" lets both forms share one parse. The
                            // trailing space gives the amount an end marker when it is the last
                            // word. When " USD" is present, "$ " is closed up first so the amount
                            // follows the "$" directly.
                            theLine = theLine.Replace(" collected ", " wins ");
                            if (theLine.Contains(" USD")) theLine = theLine.Replace(" $ ", " $");
                            theLine = theLine.Replace(" USD", "") + " ";

                            // The winner's name is the text before " wins", cut at " balance " for
                            // lines that put the balance first.
                            string PlayerName = theLine.Substring(0, theLine.IndexOf(" wins"));
                            if (PlayerName.Contains(" balance ")) PlayerName = PlayerName.Substring(0, PlayerName.IndexOf(" balance "));
                            decimal WonThisPot = 0;
                            // A "wins Lo (" line takes the amount after that opening parenthesis;
                            // other lines take the word after " wins ". Dollar signs and thousands
                            // commas are removed, so "$1,234.50" reads 1234.50.
                            if (theLine.Contains(" wins Lo"))
                                WonThisPot = decimal.Parse(CommonFunctions.GetBetween(theLine, " wins Lo (", " ", true).Replace("$", "").Replace(",", "").Replace(")", ""));
                            else
                                WonThisPot = decimal.Parse(CommonFunctions.GetBetween(theLine, " wins ", " ", true).Replace("$", "").Replace(",", ""));

                            
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Wins\" Amount=\"" + WonThisPot + "\"/>\n");

                            if (TheHandDetails.IsTourney) WinningPlayers.Add(PlayerName);

                            //Show information: xxx wins $x.xx balance $xx.xx net +$x.xx [ 8c, Ac, 5s, Tc, Qc ] High: Flush, Ace high, Ac 8c Tc Qc 5s
                            if (theLine.Contains(" wins ") && theLine.Contains(" balance ") && theLine.Contains(" net "))
                            {
                                try
                                {
                                    // Lines with balance and net figures also list the winner's
                                    // cards between " [ " and " ] "; these are recorded as a Shows
                                    // line when not empty.
                                    string Cards = CommonFunctions.GetBetween(theLine, " [ ", " ] ", false).Replace(" ", "").Replace(",", "");
                                    if (Cards != "")
                                    {
                                        HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Shows\" Cards=\"" + EscapeAttribute(Cards) + "\"/>\n");
                                    }
                                }
                                catch
                                {
                                    //Do nothing
                                }
                            }

                            // A player who wins several pots accumulates them here, so 10 from the
                            // main pot and 4 from a side pot give 14.
                            if (!ActualWinnings.ContainsKey(PlayerName)) ActualWinnings.Add(PlayerName, 0);
                            ActualWinnings[PlayerName] = ActualWinnings[PlayerName] + WonThisPot;
                        }
                        catch
                        {
                            //Do nothing
                        }
                    }
                }
                /********/
                /* Show */
                /********/
                //Player1 balance $500 [ 5c, 7c, 7h, Th ] 
                else if (theLine.Contains(" balance ") && theLine.Contains(" [ "))
                {
                    try
                    {
                        // A balance line with cards but no win is read as a showdown; the name is
                        // the text before " balance".
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" balance"));
                        string Cards = CommonFunctions.GetBetween(theLine, " [ ", " ] ", false).Replace(" ", "").Replace(",", "");
                        HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Shows\" Cards=\"" + EscapeAttribute(Cards) + "\"/>\n");
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                else if (theLine.IndexOf(" shows [") > 0)
                {
                    string PlayerName = theLine.Substring(0, theLine.IndexOf(" shows"));
                    string Cards = CommonFunctions.GetBetween(theLine, "[", "]", true).Replace(" ", "").Replace(",", "");
                    HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Shows\" Cards=\"" + EscapeAttribute(Cards) + "\"/>\n");
                }
                /************/
                /* Mucks */
                /************/
                else if (theLine.EndsWith("mucks.") || theLine.Contains(" doesn't show ["))
                {
                    // Both muck forms record a Mucks line, with the name cut before " mucks" or
                    // before " doesn".
                    string PlayerName = "";

                    if (theLine.EndsWith("mucks."))
                        PlayerName = theLine.Substring(0, theLine.IndexOf(" mucks"));
                    else
                        PlayerName = theLine.Substring(0, theLine.IndexOf(" doesn"));

                    string Cards = CommonFunctions.GetBetween(theLine, "[", "]", true).Replace(" ", "").Replace(",", "");
                    HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Mucks\" Cards=\"" + EscapeAttribute(Cards) + "\"/>\n");
                }
                else if (theLine.Replace(" the", "").ToLower().IndexOf(" posts small blind ") > 0)
                {
                    try
                    {
                        // The branch test drops " the" and lowercases the line, so "posts the
                        // small blind" and other capitalisations match. " USD]" is removed and
                        // parentheses become brackets so the amount is read from the brackets.
                        theLine = theLine.Replace(" USD]", "]").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" posts")).Trim();
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));
                        // In cash games the posted amount replaces the header's small blind,
                        // unless it equals the poster's whole starting stack. OpeningStacks throws
                        // for an unseated name, and the catch then drops the whole post.
                        if (!TheHandDetails.IsTourney && Amount != OpeningStacks[PlayerName]) TheHandDetails.SmallBlindAmount = Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;

                        // The first small blind post is the real small blind and counts toward the
                        // street. Every later one is written as dead money that only adds to the
                        // hand total.
                        if (PostedDeadBlind)
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedDead\" Amount=\"" + Amount + "\"/>\n");
                        else
                        {
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedSB\" Amount=\"" + Amount + "\"/>\n");
                            AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                            PostedDeadBlind = true;
                        }
                        PostedBlinds = true;
                    }
                    catch
                    {
                        //Do nothing
                    }
                }
                else if (theLine.Replace(" the", "").ToLower().IndexOf(" posts big blind ") > 0)
                {
                    try
                    {
                        theLine = theLine.Replace(" USD]", "]").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" posts"));
                        // Thousands commas and spaces are removed before parsing, which the small
                        // blind branch does not do.
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", "").Replace(",", "").Trim());

                        //Dead money posted together with the big blind
                        decimal DeadMoney = theLine.Contains("+ dead") ? Amount - TheHandDetails.BigBlindAmount : 0;

                        // The posted big blind is adopted only when no big blind is known yet, in
                        // a cash game, and when the post is not the whole stack.
                        if (0 == TheHandDetails.BigBlindAmount) if (!TheHandDetails.IsTourney && Amount != OpeningStacks[PlayerName]) TheHandDetails.BigBlindAmount = Amount;

                        // The test is equivalent to "the poster has no entry yet". Such a player
                        // is given the first free seat and a default stack of 100 BB, or 40 BB at
                        // "20BB Min" tables. The joiner is also added to OpeningStacks.
                        if ((PlayerJoinedTable && HoldemNlHandName == PlayerName || !AmountPutInPot.ContainsKey(PlayerName)) && !AmountPutInPot.ContainsKey(PlayerName))
                        {
                            //Player has joined the table, and is added to the game
                            try
                            {
                                // A late joiner gets the lowest free seat from 1 to 10. Its Seat
                                // line is appended where the post occurs, which may be after other
                                // lines.
                                int SeatNumber = GetAvailableSeatForLateJoiner(PlayersAtSeats);
                                decimal StackSize = TheHandDetails.BigBlindAmount * 100;
                                if (Hand.Contains("20BB Min"))
                                    StackSize = TheHandDetails.BigBlindAmount * 40;

                                //Add player seat info  <DetailLine PlayerName="Player1" Action="Seat" SeatNumber="4" StackSize="515.36"/>
                                HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + SeatNumber + "\" StackSize=\"" + StackSize + "\"/>\n");

                                PlayerSeat TempRecord = new PlayerSeat();
                                TempRecord.PlayerName = PlayerName;
                                TempRecord.StackSize = StackSize;
                                TourneySpeed2End += TempRecord.StackSize;
                                TempRecord.SeatNumber = SeatNumber;
                                PlayersAtSeats.Add(TempRecord.SeatNumber, TempRecord);
                                AmountPutInPotThisStreet.Add(PlayerName, 0);
                                AmountPutInPot.Add(PlayerName, 0);
                                OpeningStacks.Add(PlayerName, TempRecord.StackSize);
                            }
                            catch
                            {
                                //Do nothing
                            }
                        }

                        // Only the live part counts toward the street. With a big blind of 0.50
                        // and a "+ dead" post of 0.75, 0.50 counts for the street, all 0.75 counts
                        // for the hand, and a separate PostedDead of 0.25 follows.
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + (Amount - DeadMoney);
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;

                        //A second big blind is posted by a player who joins or returns to the table
                        if (PostedBigBlind)
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedBlind\" Amount=\"" + (Amount - DeadMoney) + "\"/>\n");
                        else
                        {
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedBB\" Amount=\"" + (Amount - DeadMoney) + "\"/>\n");
                            PostedBigBlind = true;
                        }

                        if (DeadMoney > 0)
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedDead\" Amount=\"" + DeadMoney + "\"/>\n");

                        PostedBlinds = true;
                    }
                    catch
                    {
                        //Do nothing
                    }
                }
                //Player1 posts ante [$0.02]
                else if (theLine.Replace(" the", "").ToLower().IndexOf(" posts ante ") > 0)
                {
                    try
                    {
                        theLine = theLine.Replace(" USD]", "]").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" posts")).Trim();
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));
                        // Ante posts only raise the recorded ante to the largest amount seen. No
                        // detail line is written here, because the hole-card branch writes one
                        // ante per player.
                        if (TheHandDetails.Ante < Amount) TheHandDetails.Ante = Amount;
                    }
                    catch
                    {
                        //Do nothing
                    }
                }
                else if (theLine.Contains("There is no Small Blind in this hand"))
                {
                    NoSmallBlind = true;
                }
                //Summary
                //----------
                else if (theLine == "Summary" && theLineNext == "----------")
                {
                    // The summary is recognised only by an exact "Summary" line followed by an
                    // exact line of dashes.
                    SummarySectionReached = true;
                }
                else if (theLine.StartsWith("Total number of players :"))
                {
                    // The text after "/" is taken as the seat count, so a value of "5/9" gives 9.
                    // A failed parse leaves 0, which lets the save step infer the size from the
                    // player count.
                    string Value = CommonFunctions.GetBetween(theLine, "/", "", true);
                    int.TryParse(Value, out TheHandDetails.MaxTableSeats);
                }
                //Lines without information for the hand are skipped
                else if (theLine.Contains(" does not show cards")
                    || theLine.Contains("You have options at ")
                    || theLine.Contains("has been reconnected and has")
                    || theLine.EndsWith("has left the table.")
                    || theLine.Contains("could not respond in time")
                    || theLine.EndsWith("did not respond in time.")
                    || theLine.Length == 0
                    || theLine.StartsWith("The time at which hand ended")
                    || theLine.StartsWith("Game ") && theLine.EndsWith(" starts.")
                    || theLine.StartsWith("#Game No :"))
                {
                    //Do Nothing
                }
                //Table Closed
                else if (theLine == "Table Closed\n")
                {
                    break;
                }
                //Congratulations, Player1! You have won the tournament.  You outlasted all other players and are ready to receive your winnings.  You won $4.83!
                else if (theLine.StartsWith("Congratulations,"))
                {
                    try
                    {
                        // The name is the text between "Congratulations," and "! You". The
                        // TourneyFinished line is written even if the prize cannot be read.
                        string PlayerName = CommonFunctions.GetBetween(theLine, "Congratulations,", "! You", false);

                        //Finish in tourney
                        HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"TourneyFinished\" Amount=\"1\"/>\n");

                        //Winning in tourney
                        if (theLine.Contains("$"))
                        {
                            // The prize is the text from the last "$" up to the next "!", or to
                            // the end of the line, with a trailing "." dropped. "You won $4.83!"
                            // gives "4.83". A prize that does not parse throws, and the catch
                            // drops only the winnings line.
                            int Index = theLine.LastIndexOf("$") + 1;
                            int IndexEnd = theLine.IndexOf("!", Index);
                            if (IndexEnd < 0) IndexEnd = theLine.Length;
                            string WinnedAmount = theLine.Substring(Index, IndexEnd - Index).TrimEnd('.', ' ');
                            decimal WinAmount = decimal.Parse(WinnedAmount);
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"TourneyWinnings\" Amount=\"" + WinAmount.ToString("0.00") + "\"/>\n");

                            // Only a congratulation with a readable prize marks the tournament as
                            // ended, which stops the second-place inference after the loop.
                            TournamentEnded = true;
                        }
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //Player1 finished in 3rd place and won $xx.
                else if (theLine.Contains(" finished in "))
                {
                    try
                    {
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" finished in"));
                        // A leading "Player " is removed from the name before it is used.
                        if (PlayerName.StartsWith("Player ")) PlayerName = PlayerName.Substring(7);
                        int Index = theLine.IndexOf(" finished in ") + 13;
                        int IndexEnd = 0;
                        // The place is the word between "finished in " and " place", or up to the
                        // last "." if " place" is missing. Ordinal words and plain numbers up to
                        // ten are mapped below. A numeric place has its ordinal suffix stripped
                        // before parsing, so "3rd" gives 3.
                        if (theLine.Substring(Index).Contains(" place")) IndexEnd = theLine.IndexOf(" place", Index);
                        else IndexEnd = theLine.LastIndexOf(".");

                        string Place = theLine.Substring(Index, IndexEnd - Index);
                        Place = Place.Replace(".", "");
                        int Finish = 0;
                        int.TryParse(Place.Replace("st", "").Replace("nd", "").Replace("rd", "").Replace("th", ""), out Finish);

                        if (Place == "tenth" || Place == "10") Finish = 10;
                        else if (Place == "ninth" || Place == "9") Finish = 9;
                        else if (Place == "eighth" || Place == "8") Finish = 8;
                        else if (Place == "seventh" || Place == "7") Finish = 7;
                        else if (Place == "sixth" || Place == "6") Finish = 6;
                        else if (Place == "fifth" || Place == "5") Finish = 5;
                        else if (Place == "fourth" || Place == "4") Finish = 4;
                        else if (Place == "third" || Place == "3") Finish = 3;
                        else if (Place == "second" || Place == "2") Finish = 2;
                        else if (Place == "first" || Place == "1") Finish = 1;

                        if (Finish != 0)
                        {
                            //Finish in tourney
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"TourneyFinished\" Amount=\"" + Finish + "\"/>\n");
                        }

                        // A place above 10 sets the table count to 3 and raises the size to at
                        // least that place, so a 14th place gives a size of 14 or more.
                        if (Finish > 10)
                        {
                            TheHandDetails.TourneyTables = 3;
                            if (TheHandDetails.TourneySize < Finish) TheHandDetails.TourneySize = Finish;
                        }
                        
                        decimal Winnings = 0;
                        // Winnings start after the first "$" (a "€" is treated as "$") that
                        // follows the place. They run to the last "." on the line. When there is
                        // no ".", or that span is longer than 25 characters, they run to the
                        // line's last character, which is excluded. "... and won $12.50." gives
                        // 12.50. Without a "$", the winnings line records 0.00.
                        if (theLine.Replace("€", "$").Substring(IndexEnd).Contains("$"))
                        {
                            Index = theLine.Replace("€", "$").IndexOf("$", IndexEnd) + 1;
                            IndexEnd = theLine.LastIndexOf(".");
                            if (IndexEnd == -1 || IndexEnd - Index > 25)
                            {
                                IndexEnd = theLine.IndexOf("\n", Index);
                                if (IndexEnd == -1) IndexEnd = theLine.Replace("€", "$").Length - 1;
                            }

                            string WinnedAmount = theLine.Replace("€", "$").Substring(Index, IndexEnd - Index).Replace(" USD", "").Replace(" EUR", "");
                            Winnings = decimal.Parse(WinnedAmount);
                        }

                        //Winning in tourney
                        HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"TourneyWinnings\" Amount=\"" + Winnings.ToString("0.00") + "\"/>\n");

                        // Only a first place sets TournamentEnded; a second place sets the flag
                        // used after the loop to infer the winner.
                        if (Finish == 2 && Winnings == TheHandDetails.TourneyBuyin * 3)
                        {
                        }
                        else if (Finish == 1)
                            TournamentEnded = true;

                        if (Finish == 2) YouHaveFinished2ndSetCorrectly = true;
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
            }

            /**********************************************************************************************************************************/
            /** Calculate the winner when only the second place is known. **/
            /**********************************************************************************************************************************/
            if (YouHaveFinished2ndSetCorrectly && !TournamentEnded)
            {
                // When a second place is known but no first place was recorded, the first
                // tournament pot winner is credited with first place. The prize depends on the
                // total starting chips: 8000 or 20000 gives five times the buy-in, 4000 twice, and
                // 12000 either 3.6 or 3.9 times. Other totals add the place without winnings.
                if (WinningPlayers.Count > 0)
                {
                    HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(WinningPlayers[0]) + "\" Action=\"TourneyFinished\" Amount=\"1\"/>\n");

                    if (TourneySpeed2End == 8000 || TourneySpeed2End == 20000)
                    {
                        HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(WinningPlayers[0]) + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHandDetails.TourneyBuyin * 5) + "\"/>\n");
                    }
                    else if (TourneySpeed2End == 12000)
                    {
                        // The 12000 case checks the hand text for "and won $" followed by 2.4
                        // times the buy-in, rounded to a whole number. With a buy-in of 10 it
                        // looks for "and won $24" and credits 36 if found, 39 otherwise.
                        if (Hand.Contains("and won $" + (TheHandDetails.TourneyBuyin * (decimal)2.4).ToString("0")))
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(WinningPlayers[0]) + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHandDetails.TourneyBuyin * (decimal)3.6) + "\"/>\n");
                        else
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(WinningPlayers[0]) + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHandDetails.TourneyBuyin * (decimal)3.9) + "\"/>\n");
                    }
                    else if (TourneySpeed2End == 4000)
                    {
                        HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + EscapeAttribute(WinningPlayers[0]) + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHandDetails.TourneyBuyin * 2) + "\"/>\n");
                    }
                }
            }

            //Tourney speed, tables and size
            if (TheHandDetails.IsTourney)
            {
                // For tournaments the table count defaults to 1, and the speed comes from the
                // table name: "Speed" gives 1, "Turbo" gives 3, and anything else gives 2.
                if (TheHandDetails.TourneyTables == 0) TheHandDetails.TourneyTables = 1;
                if (TheHandDetails.TableName.Contains("Speed")) TheHandDetails.TourneySpeed = 1;
                else if (TheHandDetails.TableName.Contains("Turbo")) TheHandDetails.TourneySpeed = 3;
                else TheHandDetails.TourneySpeed = 2;

                // A chip total of 8000 fixes a size of 10 on one table. Otherwise the size
                // estimate is the chip total divided by 2000, rounded to the nearest whole number
                // with ties to even, and it can only raise the size. 30000 gives 15 and two
                // tables; 50000 gives 25 and three tables. "300K Guaranteed" keeps its fixed size.
                if (TourneySpeed2End == 8000)
                {
                    TheHandDetails.TourneySize = 10;
                    TheHandDetails.TourneyTables = 1;
                }
                else if (Convert.ToInt16(TourneySpeed2End / 2000) > TheHandDetails.TourneySize && TheHandDetails.TourneyType != "300K Guaranteed")
                {
                    TheHandDetails.TourneySize = Convert.ToInt16(TourneySpeed2End / 2000);
                    if (TheHandDetails.TourneySize > 20) TheHandDetails.TourneyTables = 3;
                    else if (TheHandDetails.TourneySize > 10) TheHandDetails.TourneyTables = 2;
                }
            }

            /*************************************************************/
            /** Calculate the finishes of double or nothing tournaments. **/
            /*************************************************************/
            if (TheHandDetails.TourneyType == "Double or Nothing")
            {
                // For double-or-nothing tables the finish map comes from GetCalculatedFinishes on
                // opening stacks, contributions and winnings. When the map is non-empty and holds
                // the value size / 2 + 1 (6 for size 10, using integer division), every player
                // with a starting stack but no mapped finish gets first place and twice the
                // buy-in.
                Dictionary<string, int> FinishesDictionary = CommonFunctions.GetCalculatedFinishes(OpeningStacks, AmountPutInPot, ActualWinnings);
                if (FinishesDictionary.Count > 0 && FinishesDictionary.ContainsValue(TheHandDetails.TourneySize / 2 + 1))
                {
                    foreach (KeyValuePair<string, decimal> x in OpeningStacks)
                    {
                        if (!FinishesDictionary.ContainsKey(x.Key))
                        {
                            //Add tourney finish
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + x.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyFinished\" Amount=\"1\"/>\n");

                            //Add tourney winnings
                            HandLinesStringBuilder.Append("<DetailLine PlayerName=\"" + x.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHandDetails.TourneyBuyin * (decimal)2) + "\"/>\n");
                        }
                    }
                }
            }

            /*********************/
            /** SaveHand Section **/
            /*********************/
            if (TheHandDetails.BigBlindAmount == 0 || TheHandDetails.GameNumber == "") TheHandDetails.IsError = true;

            // A hand without a big blind or a game number is treated as an error too, and the
            // caller gets "" with no partial output.
            if (TheHandDetails.IsError)
            {
                return "";
            }
            else
            {
                try
                {
                    // Without a reported seat count, the table size is inferred from the number of
                    // players with pot entries: up to 2 gives 2, up to 6 gives 6, up to 9 gives 9,
                    // and more gives 10. A reported count smaller than the player count is raised
                    // the same way, so 6 seats with 8 players becomes 9.
                    if (TheHandDetails.MaxTableSeats == 0)
                    {
                        if (!(AmountPutInPot.Count > 2))
                            TheHandDetails.MaxTableSeats = 2;
                        else if (!(AmountPutInPot.Count > 6))
                            TheHandDetails.MaxTableSeats = 6;
                        else if (!(AmountPutInPot.Count > 9))
                            TheHandDetails.MaxTableSeats = 9;
                        else
                            TheHandDetails.MaxTableSeats = 10;
                    }
                    else
                    {
                        if (TheHandDetails.MaxTableSeats < AmountPutInPot.Count && AmountPutInPot.Count <= 6)
                            TheHandDetails.MaxTableSeats = 6;
                        else if (TheHandDetails.MaxTableSeats < AmountPutInPot.Count && AmountPutInPot.Count <= 9)
                            TheHandDetails.MaxTableSeats = 9;
                        else if (TheHandDetails.MaxTableSeats < AmountPutInPot.Count && AmountPutInPot.Count <= 10)
                            TheHandDetails.MaxTableSeats = 10;
                    }

                    //Check if is a tourney
                    if (TheHandDetails.IsTourney)
                    {
                        // Tournament hands strictly between the two rake-free bounds have their
                        // fee folded into the buy-in, so 10 plus 1 is stored as 11 plus 0.
                        if (TheHandDetails.HandDate > RakeFreeStart && TheHandDetails.HandDate < RakeFreeEnd)
                        {
                            //Within the rake free period the fee is part of the buyin
                            TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin + TheHandDetails.TourneyEntryFee;
                            TheHandDetails.TourneyEntryFee = 0;
                        }
                    }

                    XmlWriter xw;
                    StringBuilder sb = new StringBuilder();
                    // An XmlWriter over a StringBuilder declares UTF-16, because the builder holds
                    // .NET strings. The attributes below use ToString under the en-US culture set
                    // at the start, so decimals always use "." and the date uses English month
                    // abbreviations.
                    xw = XmlWriter.Create(sb);
                    xw.WriteStartDocument();

                    xw.WriteStartElement("HandDetails");
                    xw.WriteAttributeString("SiteName", TheHandDetails.SiteName);
                    xw.WriteAttributeString("GameNumber", TheHandDetails.GameNumber);
                    xw.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(TheHandDetails.ThePokerGame));
                    xw.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(TheHandDetails.ThePokerGameType));
                    xw.WriteAttributeString("BigBlindAmount", TheHandDetails.BigBlindAmount.ToString());
                    xw.WriteAttributeString("SmallBlindAmount", TheHandDetails.SmallBlindAmount.ToString());
                    xw.WriteAttributeString("Ante", TheHandDetails.Ante.ToString());
                    xw.WriteAttributeString("HandDate", TheHandDetails.HandDate.ToString("MMM dd,yyyy HH:mm:ss"));
                    xw.WriteAttributeString("TableName", TheHandDetails.TableName);
                    xw.WriteAttributeString("RealMoney", TheHandDetails.IsRealMoney.ToString());
                    xw.WriteAttributeString("IsTourney", TheHandDetails.IsTourney.ToString());
                    xw.WriteAttributeString("TourneyBuyin", TheHandDetails.TourneyBuyin.ToString());
                    xw.WriteAttributeString("TourneyEntryFee", TheHandDetails.TourneyEntryFee.ToString());
                    xw.WriteAttributeString("TourneyNumber", TheHandDetails.TourneyNumber);
                    xw.WriteAttributeString("TourneyType", TheHandDetails.TourneyType);
                    xw.WriteAttributeString("TourneyTables", TheHandDetails.TourneyTables.ToString());
                    xw.WriteAttributeString("TourneySpeed", TheHandDetails.TourneySpeed.ToString());
                    // TourneySize is written only when it is known; every other attribute is
                    // always written.
                    if (TheHandDetails.TourneySize > 0)
                        xw.WriteAttributeString("TourneySize", TheHandDetails.TourneySize.ToString());
                    xw.WriteAttributeString("ButtonSeat", TheHandDetails.ButtonSeat.ToString());
                    xw.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(TheHandDetails.Currency));
                    xw.WriteAttributeString("MaxSeats", TheHandDetails.MaxTableSeats.ToString());

                    // The detail lines go in as raw text, so they rely on every name and card
                    // string having been escaped when the lines were built. Tournament summary
                    // results follow the hand's own lines.
                    xw.WriteRaw("\n<DetailLines>\n");
                    xw.WriteRaw(HandLinesStringBuilder.ToString());
                    if (TourneyFinishesStringBuilder.Length > 0) xw.WriteRaw(TourneyFinishesStringBuilder.ToString());
                    xw.WriteRaw("</DetailLines>");
                    xw.WriteEndElement();

                    xw.WriteEndDocument();
                    xw.Flush();
                    xw.Close();
                    return sb.ToString();
                }
                catch
                {
                    // Any failure while writing yields "", the same result as a marked error.
                    return "";
                }
            }
        }

        /// <summary>
        /// Parses the same text with the same line rules as ProcessHand, but produces HandLine
        /// objects and a HandDetailSection through the out parameters instead of XML. Success
        /// returns "Parser_Version_2". "SKIP_HAND", "INVALID_GAME" and "" mean the same as in
        /// ProcessHand, and a failure while copying the details returns "Parsing Error". Both out
        /// values are assigned at the start, so early returns leave whatever had been parsed so
        /// far. HandLine takes name, action, amount and card text, and seat lines put the seat
        /// number in the amount slot and the stack text in the card slot.
        /// </summary>
        public static string ProcessHandVersion2(string Hand, string Filename, out List<HandLine> handLines, out HandDetailSection handDetailSection)
        {
            //We need en-US culture for correctly display of the currency (US dollar). Regardless of the player's region settings.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            //Reset variables
            handLines = new List<HandLine>();
            // Tournament results from the summary and from the hero's own finish. They are
            // appended to handLines only after the whole hand succeeds.
            List<HandLine> tourneyFinishResults = new List<HandLine>();//For tourney summaries
            string BigBlindAndSmallBlind = "";

            // handDetailSection is filled only at the very end, so it keeps its initial values on
            // every earlier return.
            handDetailSection = new HandDetailSection();
            HandDetails TheHandDetails;

            // From here to the end of the loop the flags, dictionaries and branches mirror
            // ProcessHand; the comments below cover mainly how results are stored.
            TheHandDetails = new HandDetails();
            TheHandDetails.SiteName = "Party";
            TheHandDetails.ThePokerGame = PokerGame.TexasHoldem;

            bool DealingDownCardsSet = false;
            bool NoSmallBlind = false;
            bool PostedBlinds = false;
            bool PlayerJoinedTable = true;
            bool DealingFlopSet = false;
            bool DealingTurnSet = false;
            bool DealingRiverSet = false;
            bool TournamentEnded = false;
            bool YouHaveFinished2ndSetCorrectly = false;
            bool PostedDeadBlind = false;
            bool PostedBigBlind = false;
            bool SummarySectionReached = false;
            int TournamentSummaryTournamentFinish = 0;
            bool YouHaveGotYourWinningsSet = false;
            decimal TourneySpeed2End = 0;

            List<string> WinningPlayers = new List<string>();//List of players who won something (tourney summaries)
            string HoldemNlHandName = "";//Player who joined the table

            Dictionary<int, PlayerSeat> PlayersAtSeats = new Dictionary<int, PlayerSeat>();
            Dictionary<string, decimal> AmountPutInPot = new Dictionary<string, decimal>();
            Dictionary<string, decimal> AmountPutInPotThisStreet = new Dictionary<string, decimal>();
            Dictionary<string, decimal> OpeningStacks = new Dictionary<string, decimal>();
            Dictionary<string, decimal> ActualWinnings = new Dictionary<string, decimal>();

            // Line endings and doubled points are normalised exactly as in ProcessHand before any
            // parsing.
            Hand = Hand.Replace("\r", "").Replace("..", ".");

            // Uses the same currency rule: the earliest euro, pound or dollar marker wins, and
            // euro or pound text becomes dollar text, with the real currency kept in Currency.
            if (Hand.Contains("€") || Hand.Contains("â‚¬") || Hand.Contains("EUR"))
            {
                int CurrencyLocationStart = Hand.IndexOf(" *****");
                int Euro1Pos = Hand.IndexOf("€", CurrencyLocationStart);
                if (Hand.IndexOf("â‚¬", CurrencyLocationStart) > 0 && (Euro1Pos <= 0 || Hand.IndexOf("â‚¬", CurrencyLocationStart) < Euro1Pos)) Euro1Pos = Hand.IndexOf("â‚¬", CurrencyLocationStart);
                if (Hand.IndexOf(" EUR ", CurrencyLocationStart) > 0 && (Euro1Pos <= 0 || Hand.IndexOf(" EUR ", CurrencyLocationStart) < Euro1Pos)) Euro1Pos = Hand.IndexOf(" EUR ", CurrencyLocationStart);
                if (!(Euro1Pos > 0)) Euro1Pos = 99999;
                int GBPPos = Hand.IndexOf("£", CurrencyLocationStart);
                if (Hand.IndexOf(" GBP ", CurrencyLocationStart) > 0 && (GBPPos <= 0 || Hand.IndexOf(" GBP ", CurrencyLocationStart) < GBPPos)) GBPPos = Hand.IndexOf(" GBP ", CurrencyLocationStart);
                if (!(GBPPos > 0)) GBPPos = 99999;
                int USDPos = Hand.IndexOf("$", CurrencyLocationStart);
                if (Hand.IndexOf(" USD ", CurrencyLocationStart) > 0 && (USDPos <= 0 || Hand.IndexOf(" USD ", CurrencyLocationStart) < USDPos)) USDPos = Hand.IndexOf(" USD ", CurrencyLocationStart);
                if (!(USDPos > 0)) USDPos = 99999;

                if (Euro1Pos < USDPos && Euro1Pos < GBPPos)
                {
                    TheHandDetails.Currency = CurrencyType.Currency_Euro;
                    Hand = Hand.Replace("€", "$").Replace("â‚¬", "$").Replace(" EUR ", " USD ").Replace("EUR)", "USD)").Replace("EUR]", "USD]");
                    YouHaveGotYourWinningsSet = true;
                }
                else if (GBPPos < USDPos && GBPPos < Euro1Pos)
                {
                    TheHandDetails.Currency = CurrencyType.Currency_GBP;
                    Hand = Hand.Replace("£", "$").Replace(" GBP ", " USD ").Replace("GBP)", "USD)").Replace("GBP]", "USD]");
                }
            }

            string LineBreak = GetLineBreak(Hand);
            string HandTrimmed = Hand;

            //HandLines represents an array of lines of the hand history text
            string[] HandLines = HandTrimmed.Split(new string[] { LineBreak }, StringSplitOptions.RemoveEmptyEntries);

            // Applies the same line-count cutoff; handLines is still empty when "SKIP_HAND" is
            // returned.
            if (HandLines.Length <= 5)
            {
                return "SKIP_HAND";
            }

            /*****************/
            /** Get Pokergame **/
            /*****************/
            if (Hand.Replace(" Trny:", "- ").Contains(" Omaha - ") || Hand.Replace(" Trny:", "- ").Contains(" Omaha $") || Hand.Contains("Omaha Game Table") || Hand.Contains("Omaha Hi Game Table"))
            {
                //Omaha Hi
                TheHandDetails.ThePokerGame = PokerGame.Omaha;
            }
            else if (Hand.Replace(" Trny:", "- ").Contains(" Omaha Hi-Lo ") || Hand.Replace(" Trny:", "- ").Contains(" Omaha Hi/Lo ") || Hand.Contains("Omaha Hi-Lo Game Table"))
            {
                //Omaha Hi/Lo
                TheHandDetails.ThePokerGame = PokerGame.OmahaHiLo;
            }

            /** Remove the lines of users who have left the table. **/
            if (Hand.Contains(" has left the table"))
            {
                // Leave lines are shifted out of the array as in ProcessHand, leaving blank slots
                // at the end.
                for (int i = 0; i < HandLines.Length; i++)
                {
                    if (HandLines[i].Contains(" has left the table"))
                    {
                        int SearchUser = i;
                        while (SearchUser < HandLines.Length - 1)
                        {
                            HandLines[SearchUser] = HandLines[SearchUser + 1];
                            SearchUser++;
                        }
                        HandLines[HandLines.Length - 1] = "";
                    }
                }
            }

            //Loop through each line of the hand history
            int IgnoreLines = 0;
            for (int i = 0; i < HandLines.Length; i++)
            {
                if (TheHandDetails.IsError) break;

                //Some sections of the hand history will cause parts of the hand history to be ignored, so no logic needs to be added for those cases
                if (IgnoreLines > 2)
                {
                    // The skip counter works as in ProcessHand: lines stepped over by the header
                    // are processed first, then the game and table lines are skipped.
                    IgnoreLines--;
                }
                else if (IgnoreLines == 2)
                {
                    IgnoreLines = 0;
                    i++;
                    continue;
                }

                string theLine = HandLines[i];
                string theLineNext = "";
                if ((i + 1) < HandLines.Length) theLineNext = HandLines[i + 1];

                // Summary lines add TourneyFinished and TourneyWinnings HandLines to
                // tourneyFinishResults. The amounts are stored as parsed, without the two-decimal
                // formatting of the XML method.
                if (SummarySectionReached)
                {
                    //TOURNAMENT FINISH(X places) AND TOURNAMENT WINNINGS
                    if (theLine.StartsWith("Buy-In"))
                    {
                        try
                        {
                            TheHandDetails.TourneyBuyin = decimal.Parse(theLine.Substring(16));
                        }
                        catch
                        {
                            //Do nothing
                        }
                    }
                    else if (theLine.StartsWith("Fee"))
                    {
                        try
                        {
                            TheHandDetails.TourneyEntryFee = decimal.Parse(theLine.Substring(16));
                        }
                        catch
                        {
                            //Do nothing
                        }
                    }
                    else if (theLine.StartsWith("You finished in"))
                    {
                        try
                        {
                            TournamentSummaryTournamentFinish = int.Parse(theLine.Split(':')[1]);
                        }
                        catch
                        {
                            //Do nothing
                        }
                    }
                    else if (theLine.Contains(" place - "))
                    {
                        try
                        {
                            string PlayerName = CommonFunctions.GetBetween(theLine, "place - ", " - ", false);
                            // The place comes from the first word with its ordinal suffix removed,
                            // so "2nd" gives 2.
                            int TournamentFinish = int.Parse(theLine.Split(' ')[0].Replace("st", "").Replace("nd", "").Replace("rd", "").Replace("th", ""));
                            if (TournamentFinish == TournamentSummaryTournamentFinish) TournamentSummaryTournamentFinish = 0;

                            //Add tourney finish
                            tourneyFinishResults.Add(new HandLine(PlayerName, "TourneyFinished", TournamentFinish, ""));

                            decimal WinnedAmount = decimal.Parse(CommonFunctions.GetBetween(theLine, "$", "", true));

                            //Add tourney winnings
                            tourneyFinishResults.Add(new HandLine(PlayerName, "TourneyWinnings", WinnedAmount, ""));
                        }
                        catch
                        {
                            //Do nothing
                        }
                    }

                    if (theLineNext.StartsWith("***** Hand")) SummarySectionReached = false;
                }
                //BUTTON
                else if (theLine.EndsWith(" is the button"))
                {
                    try
                    {
                        TheHandDetails.ButtonSeat = int.Parse(theLine.Substring(5, 2));
                    }
                    catch
                    {
                        TheHandDetails.ButtonSeat = int.Parse(theLine.Substring(theLine.IndexOf("Seat ") + 5, 2));
                    }
                }
                //BIG BLIND, SMALL BLIND AND ANTE
                else if (theLine.StartsWith("Trny:") && theLine.Contains("Level:"))
                {
                    //Trny: $10 Gtd + $1 Fee (#278381618, $10 Gtd Hold'em) - Starts When We Have 2 Players - 4 Tables, 77 Players, 0 Remaining[All Players Seated:Yes]
                    //Level:10  Blinds(10.00/20.00)  Next Blind:10.00/20.00+3.00, 30.00[Early Payout Info : 2XHits Last Seven Players and 3XHits if you finish Top 3][BB145 SBC2]
                    BigBlindAndSmallBlind = "";
                    // Uses the same stake search order, ante split on "-" and limit halving as the
                    // level branch of ProcessHand.
                    if (theLine.Contains("Blinds(") || theLine.Contains("Blinds-Ante"))
                        BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLine.Replace("-Antes", ""), "Blinds(", ")", true);
                    else if (theLineNext.Contains("Blinds(") || theLineNext.Contains("Blinds-Ante"))
                        BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLineNext.Replace("-Antes", ""), "Blinds(", ")", true);
                    else if (theLineNext.Contains("Stakes("))
                        BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLineNext, "Stakes(", ")", true);
                    else
                    {
                        if (theLine.Contains("Stakes(")) theLine = theLine.Replace("Stakes(", "Stakes (");
                        BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLine, "Stakes (", ")", true);
                    }

                    BigBlindAndSmallBlind = BigBlindAndSmallBlind.Replace(" ", "");
                    if (BigBlindAndSmallBlind.Contains("-"))
                    {
                        TheHandDetails.Ante = decimal.Parse(BigBlindAndSmallBlind.Substring(BigBlindAndSmallBlind.IndexOf("-") + 1).Replace(" ", ""));
                        BigBlindAndSmallBlind = BigBlindAndSmallBlind.Substring(0, BigBlindAndSmallBlind.IndexOf("-")).Replace(" ", "");
                    }

                    TheHandDetails.BigBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[1]);
                    TheHandDetails.SmallBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[0]);
                    if (TheHandDetails.ThePokerGameType == PokerGameType.LIMHoldem)
                    {
                        TheHandDetails.BigBlindAmount = TheHandDetails.BigBlindAmount / 2;
                        TheHandDetails.SmallBlindAmount = TheHandDetails.SmallBlindAmount / 2;
                    }
                }
                //FIRST LINE
                else if (theLine.StartsWith("***** Hand"))
                {
                    try
                    {
                        // As in ProcessHand, the header reads the game line and the table line
                        // itself, and the counter makes the loop skip them afterwards.
                        IgnoreLines = 2;

                        while (theLineNext.Contains(" has left the table") || theLineNext.Contains(" finished in "))
                        {
                            //Goto next line
                            if (!(i + IgnoreLines < HandLines.Length))
                            {
                                break;
                            }
                            IgnoreLines++;
                            theLineNext = HandLines[i + IgnoreLines - 1];
                        }

                        //GAME NUMBER
                        TheHandDetails.GameNumber = CommonFunctions.GetBetween(theLine, "Game ", "*", true);

                        //GAME TYPE
                        if (theLineNext.Contains("NL Omaha") || theLineNext.Contains("NL Hold") || theLineNext.Contains("NL Texas") || theLineNext.Contains(" (NL) "))
                        {
                            TheHandDetails.ThePokerGameType = PokerGameType.NLHoldem;
                        }
                        else if (theLineNext.Contains("PL Omaha") || theLineNext.Contains("PL Hold") || theLineNext.Contains("PL Texas") || theLineNext.Contains(" (PL) "))
                        {
                            TheHandDetails.ThePokerGameType = PokerGameType.PLHoldem;
                        }
                        else if (theLineNext.Contains(" Omaha") || theLineNext.Contains(" Hold") || theLineNext.Contains("(LIMIT)"))
                        {
                            TheHandDetails.ThePokerGameType = PokerGameType.LIMHoldem;
                        }
                        else
                        {
                            // An unknown game type returns "INVALID_GAME", with handLines holding
                            // only what earlier lines produced.
                            return "INVALID_GAME";
                        }

                        if (theLine.EndsWith(")"))
                        {
                            TheHandDetails.SiteName = CommonFunctions.GetBetween(theLine, "***** (", ")", false);
                        }

                        //BIG BLIND
                        theLineNext = theLineNext.Replace(" USD", "");
                        if (theLineNext.StartsWith("$ ")) theLineNext = "$" + theLineNext.Substring(2);//$3.00/$6.00 includes one space -> $3.00/6.00
                        if (theLineNext.Contains("Trny") || theLineNext.Contains("Tourney"))
                        {
                            /** Tournament **/
                            //Examples:
                            //Trny: $+1 (#140628842, $6 Gtd Hold'em) - Starts When We Have 2 Players - LimitHoldem - 1 Tables, 1 Remaining[All Players Seated:Yes](5-10)
                            //Trny:150 + 15(#260222407, $150 Gtd Ante Hold'em) - Starts When We Have 2 Players - Blinds(25.00/50.00, 2.00A)(L2) - 1 Tables, 35 Players, 35 Remaining[All Players Seated:Yes][Prizepool:5440][Payout format:03/97 :: Top 35% paid]
                            //$+7 (Double or Nothing #113730318, $77 Gtd Hold'em) - Starts When We Have 2 Players - 1 Tables, 3 Players, FUTURE TABLE REFUND (11 person min).
                            //Trny:$+10((Step 6) 100 Final, $900 Gtd Hold'em) - Starts When We Have 2 Players - Stakes (25.00/50.00) - 1 Tables, 10 Players, 10 Remaining[All Players Seated:Yes][Prizepool:525.50] 
                            BigBlindAndSmallBlind = "";
                            // Tournament stakes, number, buy-in and fee follow the same rules as
                            // ProcessHand.
                            if (theLineNext.Contains("Blinds(") || theLineNext.Contains("Blinds-Ante"))
                                BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLineNext.Replace("-Antes", ""), "Blinds(", ")", true);
                            else if (theLineNext.Contains("Stakes("))
                                BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLineNext, "Stakes(", ")", true);
                            else if (theLineNext.Contains("Tourney"))
                                BigBlindAndSmallBlind = theLineNext.Substring(0, theLineNext.IndexOf("Tourney"));
                            else
                                BigBlindAndSmallBlind = CommonFunctions.GetBetween(theLineNext, "Stakes (", ")", true);

                            BigBlindAndSmallBlind = BigBlindAndSmallBlind.Replace(" ", "");
                            if (BigBlindAndSmallBlind.Contains("-"))
                            {
                                TheHandDetails.Ante = decimal.Parse(BigBlindAndSmallBlind.Substring(BigBlindAndSmallBlind.IndexOf("-") + 1).Replace(" ", ""));
                                BigBlindAndSmallBlind = BigBlindAndSmallBlind.Substring(0, BigBlindAndSmallBlind.IndexOf("-")).Replace(" ", "");
                            }
                            TheHandDetails.BigBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[1]);
                            TheHandDetails.SmallBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[0]);
                            if (TheHandDetails.ThePokerGameType == PokerGameType.LIMHoldem)
                            {
                                TheHandDetails.BigBlindAmount = TheHandDetails.BigBlindAmount / 2;
                                TheHandDetails.SmallBlindAmount = TheHandDetails.SmallBlindAmount / 2;
                            }

                            TheHandDetails.IsTourney = true;

                            if (theLineNext.Contains("Trny: ")) TheHandDetails.TourneyNumber = CommonFunctions.GetBetween(theLineNext, "Trny: ", " ", true);
                            else if (theLineNext.Contains("Tourney")) TheHandDetails.TourneyNumber = CommonFunctions.GetBetween(theLineNext, "#", ")", true);
                            else TheHandDetails.TourneyNumber = CommonFunctions.GetBetween(theLineNext, "Trny:", " ", true);

                            //Figure out the buyin and fee - format is different depending on the tournament name
                            string BuyInAmount = "";
                            try
                            {
                                if (theLineNext.Contains("Hold'em $")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Hold'em $", " ", true);
                                else if (theLineNext.Contains("Hold'em €")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Hold'em €", " ", true);
                                else if (theLineNext.Contains("Omaha $")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Omaha $", " ", true);
                                else if (theLineNext.Contains("Omaha €")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Omaha €", " ", true);
                                else if (theLineNext.Contains("Omaha Hi-Lo $")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Omaha Hi-Lo $", " ", true);
                                else if (theLineNext.Contains("Omaha Hi-Lo €")) BuyInAmount = CommonFunctions.GetBetween(theLineNext, "Omaha Hi-Lo €", " ", true);

                            }
                            catch
                            {
                                //Do nothing
                            }
                            if (BuyInAmount != "")
                            {
                                // As in ProcessHand, a non-numeric buy-in text resets the buy-in
                                // to 0 through TryParse.
                                decimal.TryParse(BuyInAmount, out TheHandDetails.TourneyBuyin);
                            }

                            //Calculate fee from buy in when method of payment differs (Satelite tournaments or Play Chip payed tournaments. "Entry Fee" is in fact the Entrance Fee)
                            if (theLineNext.Contains(" Entry Fee"))
                            {
                                TheHandDetails.TourneyEntryFee = decimal.Parse(CommonFunctions.GetBetween(theLineNext, " + ", " Entry Fee ", true).Replace("$", ""));
                            }
                            else if (TheHandDetails.TourneyEntryFee == 0)
                            {
                                // The fee tables are identical to ProcessHand's. For instance, a
                                // non-euro gross of 109 splits into 103 plus 6 on a
                                // double-or-nothing table and into 100 plus 9 elsewhere.
                                if (YouHaveGotYourWinningsSet)
                                {
                                    if (TheHandDetails.TourneySize == 2 || HandLines[i + IgnoreLines].Contains("Double or Nothing"))
                                    {
                                        if (TheHandDetails.TourneyBuyin == (decimal)1) TheHandDetails.TourneyEntryFee = (decimal)0.15;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)3) TheHandDetails.TourneyEntryFee = (decimal)0.4;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)6) TheHandDetails.TourneyEntryFee = (decimal)0.8;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)10) TheHandDetails.TourneyEntryFee = (decimal)1;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)20) TheHandDetails.TourneyEntryFee = (decimal)2;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)30) TheHandDetails.TourneyEntryFee = (decimal)3;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)50) TheHandDetails.TourneyEntryFee = (decimal)4.4;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)100) TheHandDetails.TourneyEntryFee = (decimal)8;
                                        else TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin / 11;
                                        TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin - TheHandDetails.TourneyEntryFee;
                                    }
                                    else
                                    {
                                        if (TheHandDetails.TourneyBuyin == (decimal)0.5) TheHandDetails.TourneyEntryFee = (decimal)0.1;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)1) TheHandDetails.TourneyEntryFee = (decimal)0.2;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)3) TheHandDetails.TourneyEntryFee = (decimal)0.5;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)6) TheHandDetails.TourneyEntryFee = (decimal)0.85;
                                        else if (TheHandDetails.TourneyBuyin >= (decimal)10 && TheHandDetails.TourneyBuyin <= (decimal)20) TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin * (decimal)0.12;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)30) TheHandDetails.TourneyEntryFee = (decimal)3.4;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)50) TheHandDetails.TourneyEntryFee = (decimal)5.5;
                                        else if (TheHandDetails.TourneyBuyin == (decimal)99) TheHandDetails.TourneyEntryFee = (decimal)9;
                                        else TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin / 11;
                                        TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin - TheHandDetails.TourneyEntryFee;
                                    }
                                }
                                else if (HandLines[i + IgnoreLines].Contains("Double or Nothing"))
                                {
                                    //Refund $100.50 + $8.50
                                    if (TheHandDetails.TourneyBuyin == (decimal)109)
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)103;
                                        TheHandDetails.TourneyEntryFee = (decimal)6;
                                    }
                                    else if (TheHandDetails.TourneyBuyin == (decimal)55)
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)52;
                                        TheHandDetails.TourneyEntryFee = (decimal)3;
                                    }
                                    else if (TheHandDetails.TourneyBuyin == (decimal)33)
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)31;
                                        TheHandDetails.TourneyEntryFee = (decimal)2;
                                    }
                                    else if (TheHandDetails.TourneyBuyin == (decimal)11)
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)10;
                                        TheHandDetails.TourneyEntryFee = (decimal)1;
                                    }
                                    else if (TheHandDetails.TourneyBuyin == (decimal)6)
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)5.5;
                                        TheHandDetails.TourneyEntryFee = (decimal)0.5;
                                    }
                                    else
                                    {
                                        TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin / 11;
                                        TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin - TheHandDetails.TourneyEntryFee;
                                    }


                                }
                                else if (Filename.Contains("Step 6"))
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)470;
                                    TheHandDetails.TourneyEntryFee = 30;
                                }
                                else if (TheHandDetails.TourneyBuyin == 6)
                                {
                                    if (HandLines[i + IgnoreLines].StartsWith("Table Speed"))
                                    {
                                        TheHandDetails.TourneyBuyin = 5.50M;
                                        TheHandDetails.TourneyEntryFee = 0.50M;
                                    }
                                    else
                                    {
                                        TheHandDetails.TourneyBuyin = (decimal)5.25;
                                        TheHandDetails.TourneyEntryFee = (decimal)0.75;
                                    }
                                }
                                else if (TheHandDetails.TourneyBuyin == 3)
                                {
                                    TheHandDetails.TourneyBuyin = 2.40M;
                                    TheHandDetails.TourneyEntryFee = 0.60M;
                                }
                                else if (TheHandDetails.TourneyBuyin == 1)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)0.8;
                                    TheHandDetails.TourneyEntryFee = (decimal)0.2;
                                }
                                else if (TheHandDetails.TourneyBuyin == 10)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)9;
                                    TheHandDetails.TourneyEntryFee = (decimal)1;
                                }
                                else if (TheHandDetails.TourneyBuyin == 11 && HandLines[i + IgnoreLines].StartsWith("Table Speed"))
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)10.25;
                                    TheHandDetails.TourneyEntryFee = (decimal)0.75;
                                }
                                else if (TheHandDetails.TourneyBuyin >= 11 && TheHandDetails.TourneyBuyin <= 77)
                                {
                                    // One-eleventh rule for the middle range: 44 becomes 40 plus
                                    // 4.
                                    TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin / 11;
                                    TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin - TheHandDetails.TourneyEntryFee;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)109)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)100;
                                    TheHandDetails.TourneyEntryFee = (decimal)9;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)120)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)110;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)210)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)200;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)215)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)200;
                                    TheHandDetails.TourneyEntryFee = (decimal)15;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)216)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)200;
                                    TheHandDetails.TourneyEntryFee = (decimal)16;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)310)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)300;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)350)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)325;
                                    TheHandDetails.TourneyEntryFee = (decimal)25;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)510)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)500;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)530)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)500;
                                    TheHandDetails.TourneyEntryFee = (decimal)30;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)640)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)600;
                                    TheHandDetails.TourneyEntryFee = (decimal)40;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)1010)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)1000;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)2010)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)2000;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)5010)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)5000;
                                    TheHandDetails.TourneyEntryFee = (decimal)10;
                                }
                                else if (TheHandDetails.TourneyBuyin == (decimal)1065)
                                {
                                    TheHandDetails.TourneyBuyin = (decimal)1000;
                                    TheHandDetails.TourneyEntryFee = (decimal)65;
                                }
                                else
                                {
                                    TheHandDetails.TourneyEntryFee = TheHandDetails.TourneyBuyin / 11;
                                    TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin - TheHandDetails.TourneyEntryFee;
                                }
                            }
                        }
                        else
                        {
                            //Get amount of big blind
                            BigBlindAndSmallBlind = theLineNext.Substring(0, theLineNext.IndexOf(" ")).Replace("$", "").Trim();
                            // Cash stakes are read and halved or scaled exactly as in ProcessHand,
                            // so "$0.50/$1.00" becomes blinds of 0.25 and 0.50.
                            if (BigBlindAndSmallBlind.EndsWith("/"))
                            {
                                BigBlindAndSmallBlind = theLineNext.Replace("$ ", "$");
                                BigBlindAndSmallBlind = BigBlindAndSmallBlind.Substring(0, BigBlindAndSmallBlind.IndexOf(" ")).Replace("$", "").Trim();
                            }

                            if (BigBlindAndSmallBlind.Contains("/") && (theLineNext.Contains("(NL)") || theLineNext.Contains("(PL)")) && !theLineNext.Contains("$"))
                            {
                                TheHandDetails.BigBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[1]);
                                TheHandDetails.SmallBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[0]);
                                //Adjust the blinds, so it doesn't contain weird SmallBlindAmounts like 1.50, 2.50 or 0.125
                                if (!TheHandDetails.IsTourney)
                                {
                                    if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(2.5)) TheHandDetails.SmallBlindAmount = 2;
                                    else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(1.5)) TheHandDetails.SmallBlindAmount = 1;
                                    else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(0.125)) TheHandDetails.SmallBlindAmount = Convert.ToDecimal(0.1);
                                }
                            }
                            else if (BigBlindAndSmallBlind.Contains("/"))
                            {
                                TheHandDetails.BigBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[1]) / 2;
                                TheHandDetails.SmallBlindAmount = decimal.Parse(BigBlindAndSmallBlind.Split('/')[0]) / 2;

                                //Adjust the blinds, so it doesn't contain weird SmallBlindAmounts like 1.50, 2.50 or 0.125
                                if (!TheHandDetails.IsTourney)
                                {
                                    if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(2.5)) TheHandDetails.SmallBlindAmount = 2;
                                    else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(1.5)) TheHandDetails.SmallBlindAmount = 1;
                                    else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(0.125)) TheHandDetails.SmallBlindAmount = Convert.ToDecimal(0.1);
                                }
                            }
                            else
                            {
                                //No Limit or PotLimit game
                                try
                                {
                                    // A single amount is divided by 100, or by 40 at "20BB Min"
                                    // tables, so "$50" gives a big blind of 0.50 and a small blind
                                    // of 0.25.
                                    if (Hand.Contains("20BB Min"))
                                        TheHandDetails.BigBlindAmount = decimal.Parse(theLineNext.Substring(0, theLineNext.IndexOf(" ")).Replace("$", "").Trim()) / Convert.ToDecimal(40.0);
                                    else
                                        TheHandDetails.BigBlindAmount = decimal.Parse(theLineNext.Substring(0, theLineNext.IndexOf(" ")).Replace("$", "").Trim()) / Convert.ToDecimal(100.0);
                                    TheHandDetails.SmallBlindAmount = TheHandDetails.BigBlindAmount / 2;

                                    //Adjust the blinds, so it doesn't contain weird SmallBlindAmounts like 1.50, 2.50 or 0.125
                                    if (!TheHandDetails.IsTourney)
                                    {
                                        if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(2.5)) TheHandDetails.SmallBlindAmount = 2;
                                        else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(1.5)) TheHandDetails.SmallBlindAmount = 1;
                                        else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(0.125)) TheHandDetails.SmallBlindAmount = Convert.ToDecimal(0.1);
                                        else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(0.025)) TheHandDetails.SmallBlindAmount = Convert.ToDecimal(0.02);
                                        else if (TheHandDetails.SmallBlindAmount == Convert.ToDecimal(7.5)) TheHandDetails.SmallBlindAmount = 10;
                                    }
                                }
                                catch
                                {
                                    //Do nothing
                                }
                            }
                            //$ 0.02/$ 0.05 (Real Money No Limit Hold'em) - 5-92855384 - 2007/08/22 17:47:20
                            if (TheHandDetails.BigBlindAmount == Convert.ToDecimal(0.05) && TheHandDetails.SmallBlindAmount == Convert.ToDecimal(0.02) && (TheHandDetails.SiteName == "Party" || TheHandDetails.SiteName == "Party Poker")) TheHandDetails.BigBlindAmount = Convert.ToDecimal(0.04);
                        }

                        //YEAR MONTH DAY, HOURS MINUTES SECONDS
                        string HandTime = "";
                        //$ 0.02/$ 0.05 (Real Money No Limit Hold'em) - 5-92855384 - 2007/08/22 17:47:20
                        HandTime = theLineNext.Substring(theLineNext.IndexOf(" - ") + 2);
                        // Uses the same date extraction: the text starts with a space, so token 0
                        // is empty when GetStartDateFromPartyString splits it.
                        TheHandDetails.HandDate = GetStartDateFromPartyString(HandTime);

                        //TABLE NAME
                        if (i + IgnoreLines < HandLines.Length)
                        {
                            theLineNext = HandLines[i + IgnoreLines];
                            //***** Hand History for Game 5-74801747 ($0.01/$0.02 PL Omaha) - 2006/12/29 23:29:29 (ET)
                            //theLineNext: $0.01/$0.02 (PL Omaha) - 5-74801747 - 2006/12/29 23:29:29 
                            //theLineNext: $ 0.20/$ 0.40 (Real Money No Limit Hold'em) - 5-85951877 - 2007/07/27 02:54:35 
                            theLineNext = theLineNext.Replace(" (6 max)", "");//Remove "(6 max)" when getting table name
                            int IndexTableName = 6;
                            int IndexTableNameStop = theLineNext.IndexOf("(Real", 6);
                            if (IndexTableNameStop < 1) IndexTableNameStop = theLineNext.Length;
                            // The table name is cut from index 6 up to the space before "(Real",
                            // as in ProcessHand.
                            TheHandDetails.TableName = CommonFunctions.FixTableName(theLineNext.Substring(IndexTableName, IndexTableNameStop - IndexTableName - 1));

                            //Check for certain types of tournaments
                            if (TheHandDetails.TableName.Contains("Double or Nothing"))
                                TheHandDetails.TourneyType = "Double or Nothing";
                            else if (TheHandDetails.TableName.Contains("300K Guaranteed"))
                            {
                                // This method has no else branch here, so TourneyType stays null
                                // for other tables until it is set to "" after the loop.
                                TheHandDetails.TourneyType = "300K Guaranteed";
                                TheHandDetails.TourneyTables = 3;
                                TheHandDetails.TourneySize = 1600;
                                TheHandDetails.TourneyBuyin = 200;
                                TheHandDetails.TourneyEntryFee = 15;
                            }

                            // Tables without "Real Money" return "INVALID_GAME" from inside the
                            // loop.
                            if (theLineNext.IndexOf("Real Money") > 0)
                                TheHandDetails.IsRealMoney = true;
                            else
                            {
                                return "INVALID_GAME";
                            }

                            if (theLineNext.EndsWith(" is the button"))
                            {
                                try
                                {
                                    TheHandDetails.ButtonSeat = int.Parse(theLineNext.Substring(theLineNext.IndexOf("Seat ") + 5, 2));
                                }
                                catch
                                {
                                    //Do nothing
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Header failures mark the hand as an error, ending the loop and producing
                        // "" after post-processing.
                        TheHandDetails.IsError = true;
                    }
                }
                else if (theLine.EndsWith("has joined the table."))
                {
                    PlayerJoinedTable = true;
                    HoldemNlHandName = theLine.Substring(0, theLine.IndexOf("has joined the table.")).Trim();
                }
                //** Dealing down cards **
                //**Dealing down cards **
                else if (theLine.IndexOf("** Dealing down cards **") >= 0 || theLine.IndexOf("**Dealing down cards **") >= 0)
                {
                    if (!DealingDownCardsSet)
                    {
                        DealingDownCardsSet = true;

                        // The DealingDownCards HandLine has an empty name and a zero amount; blind
                        // insertion later searches the list for this action.
                        handLines.Add(new HandLine("", "DealingDownCards", 0, ""));

                        if (theLineNext.StartsWith("Dealt to "))
                        {
                            string PlayerName = CommonFunctions.GetBetween(theLineNext, "Dealt to ", " [", false);
                            string PlayerHandCards = CommonFunctions.GetBetween(theLineNext, "[", "]", true).Replace(" ", "").Replace(",", "");

                            // The hero's cards go in the card slot of a HeroCards line.
                            handLines.Add(new HandLine(PlayerName, "HeroCards", 0, PlayerHandCards));

                            i++;//Skip the "Dealt to" line
                            if (TournamentSummaryTournamentFinish > 0)
                            {
                                // The pending hero finish goes to tourneyFinishResults, so it
                                // appears after all hand lines in the final list.
                                tourneyFinishResults.Add(new HandLine(PlayerName, "TourneyFinished", TournamentSummaryTournamentFinish, ""));

                                TournamentSummaryTournamentFinish = 0;
                            }
                        }

                        //Check if heads up situation.
                        bool HeadsUpSituation = false;
                        if (!PlayersAtSeats.ContainsKey(TheHandDetails.ButtonSeat) && PlayersAtSeats.Count == 2)//Check if buttonseat is empty. Player at bb is holder of the button.
                        {
                            if (TheHandDetails.ButtonSeat == 4) TheHandDetails.ButtonSeat = 2;
                            else TheHandDetails.ButtonSeat = 1;
                            HeadsUpSituation = true;
                        }

                        //The hand history does not always contain the posted blinds. In these cases they are added here.
                        if (!PostedBlinds)
                        {
                            int OpponentSeat = 0;
                            int HeroSeat = 0;

                            if (!NoSmallBlind)
                            {
                                if (PlayersAtSeats.Count > 2)
                                {
                                    OpponentSeat = GetNextAvailableSeat(TheHandDetails.ButtonSeat, PlayersAtSeats);
                                    HeroSeat = GetNextAvailableSeat(OpponentSeat, PlayersAtSeats);
                                }
                                else
                                {
                                    if (HeadsUpSituation)
                                    {
                                        HeroSeat = TheHandDetails.ButtonSeat;
                                        OpponentSeat = GetNextAvailableSeat(HeroSeat, PlayersAtSeats);
                                    }
                                    else
                                    {
                                        OpponentSeat = TheHandDetails.ButtonSeat;
                                        HeroSeat = GetNextAvailableSeat(OpponentSeat, PlayersAtSeats);
                                    }
                                }
                            }
                            else
                            {
                                OpponentSeat = 0;
                                HeroSeat = GetNextAvailableSeat(TheHandDetails.ButtonSeat, PlayersAtSeats);
                            }

                            decimal PlacedPostedBlinds = 0;

                            //SB
                            if (!NoSmallBlind)
                            {
                                PlacedPostedBlinds = TheHandDetails.SmallBlindAmount;
                                if (PlacedPostedBlinds > PlayersAtSeats[OpponentSeat].StackSize)
                                    PlacedPostedBlinds = PlayersAtSeats[OpponentSeat].StackSize;

                                // The list is searched for the first DealingDownCards action, and
                                // the small blind is inserted at that index, just before the
                                // marker. The big blind search below then finds the marker one
                                // place later and inserts after the small blind.
                                for (int z = 0; z < handLines.Count; z++)
                                {
                                    if (handLines[z].Action == "DealingDownCards")
                                    {
                                        handLines.Insert(z, new HandLine(PlayersAtSeats[OpponentSeat].PlayerName, "PostedSB", PlacedPostedBlinds, ""));
                                        break;
                                    }
                                }

                                AmountPutInPot[PlayersAtSeats[OpponentSeat].PlayerName] = AmountPutInPot[PlayersAtSeats[OpponentSeat].PlayerName] + PlacedPostedBlinds;
                                AmountPutInPotThisStreet[PlayersAtSeats[OpponentSeat].PlayerName] = AmountPutInPotThisStreet[PlayersAtSeats[OpponentSeat].PlayerName] + PlacedPostedBlinds;
                            }

                            //BB
                            PlacedPostedBlinds = TheHandDetails.BigBlindAmount;
                            if (PlacedPostedBlinds > PlayersAtSeats[HeroSeat].StackSize)
                                PlacedPostedBlinds = PlayersAtSeats[HeroSeat].StackSize;
                            
                            for (int z = 0; z < handLines.Count; z++)
                            {
                                if (handLines[z].Action == "DealingDownCards")
                                {
                                    handLines.Insert(z, new HandLine(PlayersAtSeats[HeroSeat].PlayerName, "PostedBB", PlacedPostedBlinds, ""));
                                    break;
                                }
                            }

                            AmountPutInPot[PlayersAtSeats[HeroSeat].PlayerName] = AmountPutInPot[PlayersAtSeats[HeroSeat].PlayerName] + PlacedPostedBlinds;
                            AmountPutInPotThisStreet[PlayersAtSeats[HeroSeat].PlayerName] = AmountPutInPotThisStreet[PlayersAtSeats[HeroSeat].PlayerName] + PlacedPostedBlinds;
                        }

                        //Check for ante
                        if (TheHandDetails.Ante > 0)
                        {
                            decimal Ante = TheHandDetails.Ante;
                            List<string> PlayerNames = new List<string>();
                            foreach (KeyValuePair<string, decimal> y in AmountPutInPotThisStreet)
                            {
                                PlayerNames.Add(y.Key);
                            }
                            for (int z = 0; z < PlayerNames.Count; z++)
                            {
                                // Antes are capped at what is left of the opening stack after this
                                // street's blinds. OpeningStacks must hold every name in the
                                // street dictionary for this lookup.
                                decimal Amount = Ante;
                                if (OpeningStacks[PlayerNames[z]] - AmountPutInPotThisStreet[PlayerNames[z]] - Ante < 0)
                                    Amount = OpeningStacks[PlayerNames[z]] - AmountPutInPotThisStreet[PlayerNames[z]];
                                if (Amount > 0)
                                {
                                    AmountPutInPot[PlayerNames[z]] = AmountPutInPot[PlayerNames[z]] + Amount;

                                    // PostedAnte lines are added after the hole cards, not before
                                    // the marker.
                                    handLines.Add(new HandLine(PlayerNames[z], "PostedAnte", Amount, ""));
                                }
                            }
                        }
                    }
                }
                //SEAT
                else if (theLine.StartsWith("Seat ") && theLine.Contains(": ") && (theLine.Contains(" ( ") || theLine.Contains(" (")))
                {
                    //Seat 1: Player1 ( $22.61 USD ) is sitting out -> $22.61 USD

                    try
                    {
                        //Split between money and USD
                        string MoneyUSD = theLine.Substring(theLine.IndexOf("("));
                        MoneyUSD = MoneyUSD.Replace(" USD", "");
                        theLine = theLine.Substring(0, theLine.IndexOf("(")) + MoneyUSD;

                        string PlayerName = CommonFunctions.GetBetween(theLine, ": ", " ( ", false);
                        if (PlayerName == "")
                            PlayerName = CommonFunctions.GetBetween(theLine, ": ", " (", false);

                        //Players who are sitting out are not added
                        if (!Hand.Contains(PlayerName + " is sitting out"))
                        {
                            // Seat lines are parsed as in ProcessHand. The Seat HandLine carries
                            // the seat number as its amount and the stack, as text, as its cards.
                            int SeatNumber = int.Parse(theLine.Substring(5, 2).Replace(":", ""));
                            decimal StackSize = decimal.Parse(CommonFunctions.GetBetween(theLine, "(", ")", false).Replace("$", ""));
                            if (StackSize == 0 && Hand.Contains(PlayerName + " has joined the table."))
                            {
                                if (Hand.Contains("20BB Min"))
                                    StackSize = TheHandDetails.BigBlindAmount * 40;
                                else
                                    StackSize = TheHandDetails.BigBlindAmount * 100;
                            }

                            //Add player seat info
                            handLines.Add(new HandLine(PlayerName, "Seat", SeatNumber, StackSize.ToString()));

                            PlayerSeat TempRecord = new PlayerSeat();
                            TempRecord.PlayerName = PlayerName;
                            TempRecord.StackSize = StackSize;
                            TourneySpeed2End += TempRecord.StackSize;
                            TempRecord.SeatNumber = SeatNumber;

                            //If a seat number already has been taken by a player without chips, replace it with the new player at that seat
                            if (PlayersAtSeats.ContainsKey(SeatNumber))
                            {
                                // Replacing a zero-stack seat removes the first HandLine whose
                                // name matches the old player. That is the player's Seat line when
                                // no other line for them came earlier.
                                if (PlayersAtSeats[SeatNumber].StackSize == 0)
                                {
                                    string PlayerNameToDelete = PlayersAtSeats[SeatNumber].PlayerName;

                                    //Delete the invalid seat of this user
                                    for (int z = 0; z < handLines.Count; z++)
                                    {
                                        if (handLines[z].PlayerName == PlayerNameToDelete)
                                        {
                                            handLines.RemoveAt(z);
                                            break;
                                        }
                                    }

                                    AmountPutInPot.Remove(PlayerNameToDelete);
                                    AmountPutInPotThisStreet.Remove(PlayerNameToDelete);
                                    OpeningStacks.Remove(PlayerNameToDelete);
                                    PlayersAtSeats.Remove(SeatNumber);

                                    PlayersAtSeats.Add(SeatNumber, TempRecord);
                                    OpeningStacks.Add(PlayerName, TempRecord.StackSize);
                                    AmountPutInPotThisStreet.Add(PlayerName, 0);
                                    AmountPutInPot.Add(PlayerName, 0);
                                }
                            }
                            else
                            {
                                //Add player to dictionary
                                PlayersAtSeats.Add(SeatNumber, TempRecord);
                                OpeningStacks.Add(PlayerName, TempRecord.StackSize);
                                AmountPutInPotThisStreet.Add(PlayerName, 0);
                                AmountPutInPot.Add(PlayerName, 0);
                            }
                        }
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //** Dealing Flop **  [ 4d, Jh, 9c ]
                else if (theLine.StartsWith("** Dealing Flop ** "))
                {
                    if (DealingFlopSet)
                    {
                        TheHandDetails.IsError = true;
                        break;
                    }

                    // Street handling matches ProcessHand. Board cards go in the card slot of a
                    // nameless HandLine, with only the flop stripped of spaces and commas.
                    ZeroOutPlayerPutIn(AmountPutInPotThisStreet);
                    string Cards = CommonFunctions.GetBetween(theLine, "[", "]", true).Replace(" ", "").Replace(",", "");

                    handLines.Add(new HandLine("", "DealingFlop", 0, Cards));
                    DealingFlopSet = true;
                }
                //** Dealing Turn ** [ 2s ]
                else if (theLine.StartsWith("** Dealing Turn ** "))
                {
                    if (DealingTurnSet)
                    {
                        TheHandDetails.IsError = true;
                        break;
                    }

                    ZeroOutPlayerPutIn(AmountPutInPotThisStreet);
                    string Cards = CommonFunctions.GetBetween(theLine, "[", "]", true);

                    handLines.Add(new HandLine("", "DealingTurn", 0, Cards));
                    DealingTurnSet = true;
                }
                //** Dealing River ** [ 7c ]
                else if (theLine.StartsWith("** Dealing River ** "))
                {
                    if (DealingRiverSet)
                    {
                        TheHandDetails.IsError = true;
                        break;
                    }

                    ZeroOutPlayerPutIn(AmountPutInPotThisStreet);
                    string Cards = CommonFunctions.GetBetween(theLine, "[", "]", true);

                    handLines.Add(new HandLine("", "DealingRiver", 0, Cards));
                    DealingRiverSet = true;
                }
                //Player1 folds.
                else if (theLine.EndsWith(" folds.") || theLine.EndsWith(" folds"))
                {
                    string PlayerName = theLine.Substring(0, theLine.IndexOf(" folds"));
                    handLines.Add(new HandLine(PlayerName, "Folds", 0, ""));
                }
                //Player1 calls [$100]
                //Player1 calls ($100)
                else if (theLine.IndexOf(" calls [") > 0 || theLine.IndexOf(" calls (") > 0)
                {
                    try
                    {
                        // Calls, raises and bets update the same totals as ProcessHand and add a
                        // HandLine with the amount. A failed parse or an unknown name drops the
                        // action.
                        theLine = theLine.Replace(" USD", "").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" calls"));
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;

                        handLines.Add(new HandLine(PlayerName, "Calls", Amount, ""));
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //Player1 checks.
                else if (theLine.IndexOf(" checks.") > 0 || theLine.EndsWith(" checks"))
                {
                    string PlayerName = theLine.Substring(0, theLine.IndexOf(" checks"));

                    handLines.Add(new HandLine(PlayerName, "Checks", 0, ""));
                }
                //Player1 raises [$0.29]
                else if (theLine.IndexOf(" raises [") > 0 || theLine.IndexOf(" raises (") > 0)
                {
                    try
                    {
                        theLine = theLine.Replace(" USD", "").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" raises"));
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;

                        handLines.Add(new HandLine(PlayerName, "Raises", Amount, ""));
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //Player1 raises 100 to 120
                else if (theLine.Contains(" raises ") && theLine.Contains(" to "))
                {
                    try
                    {
                        theLine = theLine.Replace(" USD", "").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" raises"));
                        // The "raises X to Y" form again records only X.
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, " raises ", " to ", true).Replace("$", ""));
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;

                        handLines.Add(new HandLine(PlayerName, "Raises", Amount, ""));
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //Player1 bets [$40]
                else if (theLine.IndexOf(" bets [") > 0 || theLine.IndexOf(" bets (") > 0)
                {
                    try
                    {
                        theLine = theLine.Replace(" USD", "").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" bets"));
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;

                        handLines.Add(new HandLine(PlayerName, "Bets", Amount, ""));
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //Player1 is all-in [$7.94]
                else if (theLine.Contains(" is all-in ") || theLine.IndexOf(" is all-In ") > 0 || theLine.IndexOf(" is all-In  ") > 0 || theLine.EndsWith(" is all-In.") || theLine.EndsWith(" is all-in."))
                {
                    theLine = theLine.Replace("(", "[").Replace(")", "]");

                    // The amount of an all-in without a figure is the starting stack minus
                    // everything already put in this hand.
                    string PlayerName = theLine.Substring(0, theLine.IndexOf(" is "));
                    if (theLine.EndsWith(" is all-In.") || theLine.EndsWith(" is all-in."))
                    {
                        decimal AmountLeft = 0;
                        foreach (KeyValuePair<int, PlayerSeat> x in PlayersAtSeats)
                        {
                            if (x.Value.PlayerName == PlayerName)
                            {
                                AmountLeft = x.Value.StackSize - AmountPutInPot[PlayerName];
                                break;
                            }
                        }
                        theLine = theLine.Replace(" is all-In.", " is all-In [" + AmountLeft + "]");
                        theLine = theLine.Replace(" is all-in.", " is all-In [" + AmountLeft + "]");
                    }

                    theLine = theLine.Replace(" USD", "");
                    decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));

                    //Get the player who has put the highest amount of money in the pot this street so as to figure our raises/calls/bets
                    decimal HighestValue = 0;
                    foreach (KeyValuePair<string, decimal> x in AmountPutInPotThisStreet)
                    {
                        if (x.Value > HighestValue) HighestValue = x.Value;
                    }

                    //Add transaction
                    if (Amount > 0)
                    {
                        // Bet when the street is unopened, call when the highest street total
                        // covers this player's total after the all-in, and raise otherwise.
                        if (HighestValue == 0)
                            handLines.Add(new HandLine(PlayerName, "Bets", Amount, ""));
                        else if (HighestValue >= Amount + AmountPutInPotThisStreet[PlayerName])
                            handLines.Add(new HandLine(PlayerName, "Calls", Amount, ""));
                        else
                            handLines.Add(new HandLine(PlayerName, "Raises", Amount, ""));

                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;
                    }
                }
                //Player1 collected [$0.24] pot
                //Player1 collected [$4.75 Pot]
                //Player1 wins $0.40
                //Player1 wins $38.74 from main pot 
                //Player1 wins Lo ($9.52 USD) (Holdem High) with (...)
                //Player1 wins $0.31 balance $1.43  [ Th, As, 8c, Qh ] | (
                //Player1 wins $0.16 balance $0.52 net +$0.02 [ 8c, Ac, 5s, Tc, Qc ] High: Flush, Ace high, Ac 8c Tc Qc 5s
                else if (theLine.IndexOf(" wins ") > 0 || theLine.IndexOf(" collected ") > 0)
                {
                    if (theLine.Contains("\r")) theLine = theLine.Substring(0, theLine.IndexOf("\r"));
                    if (!theLine.Substring(1).Contains(":") || theLine.Contains("] ["))
                    {
                        try
                        {
                            // Win lines are normalised and parsed as in ProcessHand, adding a Wins
                            // HandLine and, for balance-and-net lines, a Shows line.
                            theLine = theLine.Replace(" collected ", " wins ");
                            if (theLine.Contains(" USD")) theLine = theLine.Replace(" $ ", " $");
                            theLine = theLine.Replace(" USD", "") + " ";

                            string PlayerName = theLine.Substring(0, theLine.IndexOf(" wins"));
                            if (PlayerName.Contains(" balance ")) PlayerName = PlayerName.Substring(0, PlayerName.IndexOf(" balance "));
                            decimal WonThisPot = 0;
                            if (theLine.Contains(" wins Lo"))
                                WonThisPot = decimal.Parse(CommonFunctions.GetBetween(theLine, " wins Lo (", " ", true).Replace("$", "").Replace(",", "").Replace(")", ""));
                            else
                                WonThisPot = decimal.Parse(CommonFunctions.GetBetween(theLine, " wins ", " ", true).Replace("$", "").Replace(",", ""));


                            handLines.Add(new HandLine(PlayerName, "Wins", WonThisPot, ""));

                            if (TheHandDetails.IsTourney) WinningPlayers.Add(PlayerName);

                            //Show information: xxx wins $x.xx balance $xx.xx net +$x.xx [ 8c, Ac, 5s, Tc, Qc ] High: Flush, Ace high, Ac 8c Tc Qc 5s
                            if (theLine.Contains(" wins ") && theLine.Contains(" balance ") && theLine.Contains(" net "))
                            {
                                try
                                {
                                    string Cards = CommonFunctions.GetBetween(theLine, " [ ", " ] ", false).Replace(" ", "").Replace(",", "");
                                    if (Cards != "")
                                    {
                                        handLines.Add(new HandLine(PlayerName, "Shows", 0, Cards));
                                    }
                                }
                                catch
                                {
                                    //Do nothing
                                }
                            }

                            if (!ActualWinnings.ContainsKey(PlayerName)) ActualWinnings.Add(PlayerName, 0);
                            ActualWinnings[PlayerName] = ActualWinnings[PlayerName] + WonThisPot;
                        }
                        catch
                        {
                            //Do nothing
                        }
                    }
                }
                /********/
                /* Show */
                /********/
                //Player1 balance $500 [ 5c, 7c, 7h, Th ] 
                else if (theLine.Contains(" balance ") && theLine.Contains(" [ "))
                {
                    try
                    {
                        // Showdown lines without a win add a Shows HandLine with the cards
                        // stripped of spaces and commas.
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" balance"));
                        string Cards = CommonFunctions.GetBetween(theLine, " [ ", " ] ", false).Replace(" ", "").Replace(",", "");

                        handLines.Add(new HandLine(PlayerName, "Shows", 0, Cards));
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                else if (theLine.IndexOf(" shows [") > 0)
                {
                    string PlayerName = theLine.Substring(0, theLine.IndexOf(" shows"));
                    string Cards = CommonFunctions.GetBetween(theLine, "[", "]", true).Replace(" ", "").Replace(",", "");

                    handLines.Add(new HandLine(PlayerName, "Shows", 0, Cards));
                }
                /************/
                /* Mucks */
                /************/
                else if (theLine.EndsWith("mucks.") || theLine.Contains(" doesn't show ["))
                {
                    string PlayerName = "";

                    if (theLine.EndsWith("mucks."))
                        PlayerName = theLine.Substring(0, theLine.IndexOf(" mucks"));
                    else
                        PlayerName = theLine.Substring(0, theLine.IndexOf(" doesn"));

                    string Cards = CommonFunctions.GetBetween(theLine, "[", "]", true).Replace(" ", "").Replace(",", "");

                    handLines.Add(new HandLine(PlayerName, "Mucks", 0, Cards));
                }
                else if (theLine.Replace(" the", "").ToLower().IndexOf(" posts small blind ") > 0)
                {
                    try
                    {
                        // Small blind posts follow ProcessHand: the first is PostedSB and counts
                        // toward the street, and later ones are PostedDead.
                        theLine = theLine.Replace(" USD]", "]").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" posts")).Trim();
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));
                        if (!TheHandDetails.IsTourney && Amount != OpeningStacks[PlayerName]) TheHandDetails.SmallBlindAmount = Amount;
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;

                        if (PostedDeadBlind)
                            handLines.Add(new HandLine(PlayerName, "PostedDead", Amount, ""));
                        else
                        {
                            handLines.Add(new HandLine(PlayerName, "PostedSB", Amount, ""));

                            AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + Amount;
                            PostedDeadBlind = true;
                        }
                        PostedBlinds = true;
                    }
                    catch
                    {
                        //Do nothing
                    }
                }
                else if (theLine.Replace(" the", "").ToLower().IndexOf(" posts big blind ") > 0)
                {
                    try
                    {
                        theLine = theLine.Replace(" USD]", "]").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" posts"));
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", "").Replace(",", "").Trim());

                        //Dead money posted together with the big blind
                        decimal DeadMoney = theLine.Contains("+ dead") ? Amount - TheHandDetails.BigBlindAmount : 0;

                        // As in ProcessHand, the posted amount sets the big blind only when none
                        // is known, in a cash game, and when the post is not the whole stack.
                        if (0 == TheHandDetails.BigBlindAmount) if (!TheHandDetails.IsTourney && Amount != OpeningStacks[PlayerName]) TheHandDetails.BigBlindAmount = Amount;

                        if ((PlayerJoinedTable && HoldemNlHandName == PlayerName || !AmountPutInPot.ContainsKey(PlayerName)) && !AmountPutInPot.ContainsKey(PlayerName))
                        {
                            //Player has joined the table, and is added to the game
                            try
                            {
                                // A late joiner here gets the lowest free seat, a Seat HandLine,
                                // and zero street and hand totals.
                                int SeatNumber = GetAvailableSeatForLateJoiner(PlayersAtSeats);
                                decimal StackSize = TheHandDetails.BigBlindAmount * 100;
                                if (Hand.Contains("20BB Min"))
                                    StackSize = TheHandDetails.BigBlindAmount * 40;

                                //Add player seat info
                                handLines.Add(new HandLine(PlayerName, "Seat", SeatNumber, StackSize.ToString()));

                                PlayerSeat TempRecord = new PlayerSeat();
                                TempRecord.PlayerName = PlayerName;
                                TempRecord.StackSize = StackSize;
                                TourneySpeed2End += TempRecord.StackSize;
                                TempRecord.SeatNumber = SeatNumber;
                                PlayersAtSeats.Add(TempRecord.SeatNumber, TempRecord);
                                AmountPutInPotThisStreet.Add(PlayerName, 0);
                                AmountPutInPot.Add(PlayerName, 0);
                            }
                            catch
                            {
                                //Do nothing
                            }
                        }

                        // Only the live part of the post counts toward the street. Dead money goes
                        // into the hand total and into a separate PostedDead line.
                        AmountPutInPotThisStreet[PlayerName] = AmountPutInPotThisStreet[PlayerName] + (Amount - DeadMoney);
                        AmountPutInPot[PlayerName] = AmountPutInPot[PlayerName] + Amount;

                        //A second big blind is posted by a player who joins or returns to the table
                        if (PostedBigBlind)
                            handLines.Add(new HandLine(PlayerName, "PostedBlind", Amount - DeadMoney, ""));
                        else
                        {
                            handLines.Add(new HandLine(PlayerName, "PostedBB", Amount - DeadMoney, ""));
                            PostedBigBlind = true;
                        }

                        if (DeadMoney > 0)
                            handLines.Add(new HandLine(PlayerName, "PostedDead", DeadMoney, ""));

                        PostedBlinds = true;
                    }
                    catch
                    {
                        //Do nothing
                    }
                }
                //Player1 posts ante [$0.02]
                else if (theLine.Replace(" the", "").ToLower().IndexOf(" posts ante ") > 0)
                {
                    try
                    {
                        theLine = theLine.Replace(" USD]", "]").Replace("(", "[").Replace(")", "]");
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" posts")).Trim();
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(theLine, "[", "]", true).Replace("$", ""));
                        // Ante posts only raise the recorded ante to the largest amount seen; the
                        // ante lines themselves come from the hole-card branch.
                        if (TheHandDetails.Ante < Amount) TheHandDetails.Ante = Amount;
                    }
                    catch
                    {
                        //Do nothing
                    }
                }
                else if (theLine.Contains("There is no Small Blind in this hand"))
                {
                    NoSmallBlind = true;
                }
                //Summary
                //----------
                else if (theLine == "Summary" && theLineNext == "----------")
                {
                    SummarySectionReached = true;
                }
                else if (theLine.StartsWith("Total number of players :"))
                {
                    string Value = CommonFunctions.GetBetween(theLine, "/", "", true);
                    // The seat count after "/" is kept, and 0 on failure, so the save step can
                    // infer it.
                    int.TryParse(Value, out TheHandDetails.MaxTableSeats);
                }
                //Lines without information for the hand are skipped
                else if (theLine.Contains(" does not show cards")
                    || theLine.Contains("You have options at ")
                    || theLine.Contains("has been reconnected and has")
                    || theLine.EndsWith("has left the table.")
                    || theLine.Contains("could not respond in time")
                    || theLine.EndsWith("did not respond in time.")
                    || theLine.Length == 0
                    || theLine.StartsWith("The time at which hand ended")
                    || theLine.StartsWith("Game ") && theLine.EndsWith(" starts.")
                    || theLine.StartsWith("#Game No :"))
                {
                    //Do Nothing
                }
                //Table Closed
                else if (theLine == "Table Closed\n")
                {
                    break;
                }
                //Congratulations, Player1! You have won the tournament.  You outlasted all other players and are ready to receive your winnings.  You won $4.83!
                else if (theLine.StartsWith("Congratulations,"))
                {
                    try
                    {
                        // Records first place and, when a prize follows the last "$", a
                        // TourneyWinnings HandLine whose amount runs up to the next "!".
                        string PlayerName = CommonFunctions.GetBetween(theLine, "Congratulations,", "! You", false);

                        //Finish in tourney
                        handLines.Add(new HandLine(PlayerName, "TourneyFinished", 1, ""));

                        //Winning in tourney
                        if (theLine.Contains("$"))
                        {
                            int Index = theLine.LastIndexOf("$") + 1;
                            int IndexEnd = theLine.IndexOf("!", Index);
                            if (IndexEnd < 0) IndexEnd = theLine.Length;
                            string WinnedAmount = theLine.Substring(Index, IndexEnd - Index).TrimEnd('.', ' ');
                            decimal WinAmount = decimal.Parse(WinnedAmount);

                            handLines.Add(new HandLine(PlayerName, "TourneyWinnings", WinAmount, ""));

                            TournamentEnded = true;
                        }
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
                //Player1 finished in 3rd place and won $xx.
                else if (theLine.Contains(" finished in "))
                {
                    try
                    {
                        string PlayerName = theLine.Substring(0, theLine.IndexOf(" finished in"));
                        if (PlayerName.StartsWith("Player ")) PlayerName = PlayerName.Substring(7);
                        // Place and winnings are parsed exactly as in ProcessHand, with "Player "
                        // removed from the name.
                        int Index = theLine.IndexOf(" finished in ") + 13;
                        int IndexEnd = 0;
                        if (theLine.Substring(Index).Contains(" place")) IndexEnd = theLine.IndexOf(" place", Index);
                        else IndexEnd = theLine.LastIndexOf(".");

                        string Place = theLine.Substring(Index, IndexEnd - Index);
                        Place = Place.Replace(".", "");
                        int Finish = 0;
                        int.TryParse(Place.Replace("st", "").Replace("nd", "").Replace("rd", "").Replace("th", ""), out Finish);

                        if (Place == "tenth" || Place == "10") Finish = 10;
                        else if (Place == "ninth" || Place == "9") Finish = 9;
                        else if (Place == "eighth" || Place == "8") Finish = 8;
                        else if (Place == "seventh" || Place == "7") Finish = 7;
                        else if (Place == "sixth" || Place == "6") Finish = 6;
                        else if (Place == "fifth" || Place == "5") Finish = 5;
                        else if (Place == "fourth" || Place == "4") Finish = 4;
                        else if (Place == "third" || Place == "3") Finish = 3;
                        else if (Place == "second" || Place == "2") Finish = 2;
                        else if (Place == "first" || Place == "1") Finish = 1;

                        if (Finish != 0)
                        {
                            //Finish in tourney
                            handLines.Add(new HandLine(PlayerName, "TourneyFinished", Finish, ""));
                        }

                        if (Finish > 10)
                        {
                            TheHandDetails.TourneyTables = 3;
                            if (TheHandDetails.TourneySize < Finish) TheHandDetails.TourneySize = Finish;
                        }

                        decimal Winnings = 0;
                        // The amount runs from after the first "$" past the place (a "€" is
                        // treated as "$") up to the last ".", so "won $7.20." gives 7.20.
                        if (theLine.Replace("€", "$").Substring(IndexEnd).Contains("$"))
                        {
                            Index = theLine.Replace("€", "$").IndexOf("$", IndexEnd) + 1;
                            IndexEnd = theLine.LastIndexOf(".");
                            if (IndexEnd == -1 || IndexEnd - Index > 25)
                            {
                                IndexEnd = theLine.IndexOf("\n", Index);
                                if (IndexEnd == -1) IndexEnd = theLine.Replace("€", "$").Length - 1;
                            }

                            string WinnedAmount = theLine.Replace("€", "$").Substring(Index, IndexEnd - Index).Replace(" USD", "").Replace(" EUR", "");
                            Winnings = decimal.Parse(WinnedAmount);
                        }

                        //Winning in tourney
                        handLines.Add(new HandLine(PlayerName, "TourneyWinnings", Winnings, ""));

                        if (Finish == 2 && Winnings == TheHandDetails.TourneyBuyin * 3)
                        {
                        }
                        else if (Finish == 1)
                            TournamentEnded = true;

                        if (Finish == 2) YouHaveFinished2ndSetCorrectly = true;
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
            }

            /**********************************************************************************************************************************/
            /** Calculate the winner when only the second place is known. **/
            /**********************************************************************************************************************************/
            if (YouHaveFinished2ndSetCorrectly && !TournamentEnded)
            {
                // Second-place inference works as in ProcessHand. The inferred first place and
                // prize go straight into handLines, ahead of the summary results appended at the
                // end.
                if (WinningPlayers.Count > 0)
                {
                    //Finish in tourney
                    handLines.Add(new HandLine(WinningPlayers[0], "TourneyFinished", 1, ""));

                    if (TourneySpeed2End == 8000 || TourneySpeed2End == 20000)
                    {
                        //Winning in tourney
                        handLines.Add(new HandLine(WinningPlayers[0], "TourneyWinnings", TheHandDetails.TourneyBuyin * 5, ""));
                    }
                    else if (TourneySpeed2End == 12000)
                    {
                        if (Hand.Contains("and won $" + (TheHandDetails.TourneyBuyin * (decimal)2.4).ToString("0")))
                            handLines.Add(new HandLine(WinningPlayers[0], "TourneyWinnings", TheHandDetails.TourneyBuyin * (decimal)3.6, ""));
                        else
                            handLines.Add(new HandLine(WinningPlayers[0], "TourneyWinnings", TheHandDetails.TourneyBuyin * (decimal)3.9, ""));
                    }
                    else if (TourneySpeed2End == 4000)
                    {
                        //Winning in tourney
                        handLines.Add(new HandLine(WinningPlayers[0], "TourneyWinnings", TheHandDetails.TourneyBuyin * 2, ""));
                    }
                }
            }

            //Tourney speed, tables and size
            if (TheHandDetails.IsTourney)
            {
                // Tournament tables, speed and the size estimate follow ProcessHand.
                if (TheHandDetails.TourneyTables == 0) TheHandDetails.TourneyTables = 1;
                if (TheHandDetails.TableName.Contains("Speed")) TheHandDetails.TourneySpeed = 1;
                else if (TheHandDetails.TableName.Contains("Turbo")) TheHandDetails.TourneySpeed = 3;
                else TheHandDetails.TourneySpeed = 2;

                if (TourneySpeed2End == 8000)
                {
                    TheHandDetails.TourneySize = 10;
                    TheHandDetails.TourneyTables = 1;
                }
                else if (Convert.ToInt16(TourneySpeed2End / 2000) > TheHandDetails.TourneySize && TheHandDetails.TourneyType != "300K Guaranteed")
                {
                    TheHandDetails.TourneySize = Convert.ToInt16(TourneySpeed2End / 2000);
                    if (TheHandDetails.TourneySize > 20) TheHandDetails.TourneyTables = 3;
                    else if (TheHandDetails.TourneySize > 10) TheHandDetails.TourneyTables = 2;
                }
            }

            /*************************************************************/
            /** Calculate the finishes of double or nothing tournaments. **/
            /*************************************************************/
            if (TheHandDetails.TourneyType == "Double or Nothing")
            {
                // Double-or-nothing finishes are completed from the calculated finish map, as in
                // ProcessHand.
                Dictionary<string, int> FinishesDictionary = CommonFunctions.GetCalculatedFinishes(OpeningStacks, AmountPutInPot, ActualWinnings);
                if (FinishesDictionary.Count > 0 && FinishesDictionary.ContainsValue(TheHandDetails.TourneySize / 2 + 1))
                {
                    foreach (KeyValuePair<string, decimal> x in OpeningStacks)
                    {
                        if (!FinishesDictionary.ContainsKey(x.Key))
                        {
                            //Add tourney finish
                            handLines.Add(new HandLine(x.Key, "TourneyFinished", 1, ""));

                            //Add tourney winnings
                            handLines.Add(new HandLine(x.Key, "TourneyWinnings", TheHandDetails.TourneyBuyin * 2, ""));
                        }
                    }
                }
            }
            else if (TheHandDetails.TourneyType == null)
            {
                // TourneyType is still null when the header branch set no type; it is turned into
                // "" here before copying.
                TheHandDetails.TourneyType = "";
            }

            /*********************/
            /** SaveHand Section **/
            /*********************/
            if (TheHandDetails.BigBlindAmount == 0 || TheHandDetails.GameNumber == "") TheHandDetails.IsError = true;

            // A marked error returns "" and leaves handDetailSection at its initial values.
            if (TheHandDetails.IsError)
            {
                return "";
            }
            else
            {
                try
                {
                    // The table size is inferred or raised from the player count exactly as in
                    // ProcessHand.
                    if (TheHandDetails.MaxTableSeats == 0)
                    {
                        if (!(AmountPutInPot.Count > 2))
                            TheHandDetails.MaxTableSeats = 2;
                        else if (!(AmountPutInPot.Count > 6))
                            TheHandDetails.MaxTableSeats = 6;
                        else if (!(AmountPutInPot.Count > 9))
                            TheHandDetails.MaxTableSeats = 9;
                        else
                            TheHandDetails.MaxTableSeats = 10;
                    }
                    else
                    {
                        if (TheHandDetails.MaxTableSeats < AmountPutInPot.Count && AmountPutInPot.Count <= 6)
                            TheHandDetails.MaxTableSeats = 6;
                        else if (TheHandDetails.MaxTableSeats < AmountPutInPot.Count && AmountPutInPot.Count <= 9)
                            TheHandDetails.MaxTableSeats = 9;
                        else if (TheHandDetails.MaxTableSeats < AmountPutInPot.Count && AmountPutInPot.Count <= 10)
                            TheHandDetails.MaxTableSeats = 10;
                    }

                    //Check if is a tourney
                    if (TheHandDetails.IsTourney)
                    {
                        // The rake-free window folds the fee into the buy-in, as in ProcessHand.
                        if (TheHandDetails.HandDate > RakeFreeStart && TheHandDetails.HandDate < RakeFreeEnd)
                        {
                            //Within the rake free period the fee is part of the buyin
                            TheHandDetails.TourneyBuyin = TheHandDetails.TourneyBuyin + TheHandDetails.TourneyEntryFee;
                            TheHandDetails.TourneyEntryFee = 0;
                        }
                    }

                    // The parsed details are copied field by field into the out section, which is
                    // why it stays at its defaults on every earlier return.
                    handDetailSection.Ante = TheHandDetails.Ante;
                    handDetailSection.BigBlindAmount = TheHandDetails.BigBlindAmount;
                    handDetailSection.ButtonSeat = TheHandDetails.ButtonSeat;
                    handDetailSection.Currency = TheHandDetails.Currency;
                    handDetailSection.GameNumber = TheHandDetails.GameNumber;
                    handDetailSection.HandDate = TheHandDetails.HandDate;
                    handDetailSection.IsTourney = TheHandDetails.IsTourney;
                    handDetailSection.MaxTableSeats = TheHandDetails.MaxTableSeats;
                    handDetailSection.RealMoney = TheHandDetails.IsRealMoney;
                    handDetailSection.SiteName = TheHandDetails.SiteName;
                    handDetailSection.SmallBlindAmount = TheHandDetails.SmallBlindAmount;
                    handDetailSection.TableName = TheHandDetails.TableName;
                    handDetailSection.ThePokerGame = TheHandDetails.ThePokerGame;
                    handDetailSection.ThePokerGameType = TheHandDetails.ThePokerGameType;
                    handDetailSection.TourneyBuyin = TheHandDetails.TourneyBuyin;
                    handDetailSection.TourneyEntry = TheHandDetails.TourneyEntry;
                    handDetailSection.TourneyEntryFee = TheHandDetails.TourneyEntryFee;
                    handDetailSection.TourneyNumber = TheHandDetails.TourneyNumber;
                    handDetailSection.TourneySpeed = TheHandDetails.TourneySpeed;
                    handDetailSection.TourneyTables = TheHandDetails.TourneyTables;
                    handDetailSection.TourneyType = TheHandDetails.TourneyType;
                    if (handDetailSection.TourneyType == null)
                        handDetailSection.TourneyType = "";
                    handDetailSection.TourneySize = TheHandDetails.TourneySize;
                    // IsSummary is false for every hand this method produces.
                    handDetailSection.IsSummary = false;

                    // Summary and hero finish results go last, after every action and inferred
                    // result.
                    if (tourneyFinishResults.Count > 0)
                    {
                        foreach (HandLine handL in tourneyFinishResults)
                        {
                            handLines.Add(handL);
                        }
                    }

                    // A fixed status string marks success; callers read the results from the out
                    // parameters.
                    return "Parser_Version_2";
                }
                catch
                {
                    // A failure while copying returns "Parsing Error", but handLines may already
                    // hold the full action list.
                    return "Parsing Error";
                }
            }
        }

        //Get a seat where a user can be placed on a table if its empty (mostly used when joining during a hand (dead money), and in timeout situations)
        private static int GetAvailableSeatForLateJoiner(Dictionary<int, PlayerSeat> PlayersAtSeats)
        {
            // Returns the lowest seat from 1 to 10 with no player. When all ten are taken it
            // returns 1, so the caller's Add throws for the existing key and its catch leaves the
            // player unseated.
            for (int x = 1; x < 11; x++)
            {
                if (!PlayersAtSeats.ContainsKey(x))
                    return x;
            }
            return 1;
        }

        //Conversion
        private static int GetMonthInteger(string MonthName)
        {
            // Accepts a full English month name with exact capitalisation, or a three-letter
            // abbreviation in any case, so "Mar" and "MAR" both give 3. Anything else returns 0,
            // which makes the DateTime constructor in the caller throw.
            if (MonthName == "January" || MonthName.ToUpper() == "JAN") return 1;
            else if (MonthName == "February" || MonthName.ToUpper() == "FEB") return 2;
            else if (MonthName == "March" || MonthName.ToUpper() == "MAR") return 3;
            else if (MonthName == "April" || MonthName.ToUpper() == "APR") return 4;
            else if (MonthName == "May" || MonthName.ToUpper() == "MAY") return 5;
            else if (MonthName == "June" || MonthName.ToUpper() == "JUN") return 6;
            else if (MonthName == "July" || MonthName.ToUpper() == "JUL") return 7;
            else if (MonthName == "August" || MonthName.ToUpper() == "AUG") return 8;
            else if (MonthName == "September" || MonthName.ToUpper() == "SEP") return 9;
            else if (MonthName == "October" || MonthName.ToUpper() == "OCT") return 10;
            else if (MonthName == "November" || MonthName.ToUpper() == "NOV") return 11;
            else if (MonthName == "December" || MonthName.ToUpper() == "DEC") return 12;
            else return 0;
        }

        /// <summary>
        /// Bounds of the rake-free window, parsed from fixed text with an exact format. Both
        /// comparisons are strict, so a hand exactly at either bound keeps its fee.
        /// </summary>
        private static DateTime RakeFreeStart = DateTime.ParseExact("20110704000000", "yyyyMMddHHmmss", new DateTimeFormatInfo());
        private static DateTime RakeFreeEnd = DateTime.ParseExact("20110801000000", "yyyyMMddHHmmss", new DateTimeFormatInfo());

        /// <summary>
        /// Builds a DateTime from the space-separated date text of the game line. The caller's text
        /// starts with a space, so token 0 is empty. Layouts are told apart by token count and by
        /// which token starts with "20" and is then read as the year. In the usual layout token 2
        /// is the month name, token 3 the day with a trailing comma, and token 4 the time, read at
        /// fixed positions 0, 3 and 6. An unexpected layout throws, and the header branch turns
        /// that into an error.
        /// </summary>
        private static DateTime GetStartDateFromPartyString(string DateString)
        {
            string[] NameSplit = DateString.Split(' ');

            // The long layout has the time in token 5, possibly without zero padding, and the
            // month and day one token later than usual. Each part comes from the ":" split and is
            // padded to two digits, falling back to fixed positions when the part is missing or
            // empty. "10:5:7" gives hours 10, minutes 05 and seconds 07.
            if (NameSplit.Length > 7 && NameSplit[7].StartsWith("20") && NameSplit[5].Length > 5)
            {
                //fix for "$0.10/$0.25 (Real Money No Limit Hold'em) - 1319759159 - 2009/01/04 REC 20:42:5320  (ET)"
                string Seconds = "";
                string Minutes = "";
                string Hours = "";
                try
                {
                    Seconds = NameSplit[5].Split(':')[2];
                    if (Seconds.Length == 1)
                        Seconds = "0" + Seconds;
                    else if (Seconds == "")
                        Seconds = NameSplit[5].Substring(6, 2);
                }
                catch
                {
                    Seconds = NameSplit[5].Substring(6, 2);
                }

                try
                {
                    Minutes = NameSplit[5].Split(':')[1];
                    if (Minutes.Length == 1)
                        Minutes = "0" + Minutes;
                    else if (Minutes == "")
                        Minutes = NameSplit[5].Substring(3, 2);
                }
                catch
                {
                    Minutes = NameSplit[5].Substring(3, 2);
                }

                try
                {
                    Hours = NameSplit[5].Split(':')[0];
                    if (Hours == "")
                        Hours = NameSplit[5].Substring(0, 2);
                }
                catch
                {
                    Hours = NameSplit[5].Substring(0, 2);
                }

                return new DateTime(
                    int.Parse(NameSplit[7]),
                    GetMonthInteger(NameSplit[3]),
                    int.Parse(NameSplit[4].Replace(",", "")),
                    int.Parse(Hours),
                    int.Parse(Minutes),
                    int.Parse(Seconds));
            }
            else if (NameSplit.Length == 8 && NameSplit[7].StartsWith("20"))
            {
                // Eight tokens with the year last: month, day and time are at tokens 2, 3 and 4.
                return new DateTime(
                    int.Parse(NameSplit[7]),
                    GetMonthInteger(NameSplit[2]),
                    int.Parse(NameSplit[3].Replace(",", "")),
                    int.Parse(NameSplit[4].Substring(0, 2)),
                    int.Parse(NameSplit[4].Substring(3, 2)),
                    int.Parse(NameSplit[4].Substring(6, 2)));
            }
            else if (NameSplit.Length == 6 && NameSplit[5].StartsWith("20"))
            {
                // Six tokens: the year is token 5, directly after the time.
                return new DateTime(
                    int.Parse(NameSplit[5]),
                    GetMonthInteger(NameSplit[2]),
                    int.Parse(NameSplit[3].Replace(",", "")),
                    int.Parse(NameSplit[4].Substring(0, 2)),
                    int.Parse(NameSplit[4].Substring(3, 2)),
                    int.Parse(NameSplit[4].Substring(6, 2)));
            }
            else
            {
                // The default layout is seven tokens with the year at token 6; any shorter array
                // makes the index throw.
                return new DateTime(
                    int.Parse(NameSplit[6]),//Year
                    GetMonthInteger(NameSplit[2]),//Month
                    int.Parse(NameSplit[3].Replace(",", "")),//Day
                    int.Parse(NameSplit[4].Substring(0, 2)),//Hour
                    int.Parse(NameSplit[4].Substring(3, 2)),//Minute
                    int.Parse(NameSplit[4].Substring(6, 2)));//Second
            }
        }

        /// <summary>
        /// Escapes the four characters that matter inside a double-quoted XML attribute. "&amp;" is
        /// replaced first so the entities added afterwards are not escaped again: "A&amp;B&lt;C"
        /// becomes "A&amp;amp;B&amp;lt;C". Single quotes are left alone because every attribute
        /// built with this helper is enclosed in double quotes.
        /// </summary>
        private static string EscapeAttribute(string Value)
        {
            return Value.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// Sets every player's street total to zero while keeping every name as a key. The keys are
        /// copied to a list first so that no value is written while the dictionary itself is being
        /// enumerated.
        /// </summary>
        private static void ZeroOutPlayerPutIn(Dictionary<string, decimal> playerPutInThisStreet)
        {
            List<string> PlayerNames = new List<string>();
            foreach (KeyValuePair<string, decimal> y in playerPutInThisStreet)
            {
                PlayerNames.Add(y.Key);
            }
            for (int z = 0; z < PlayerNames.Count; z++)
            {
                playerPutInThisStreet[PlayerNames[z]] = 0;
            }
        }

        /// <summary>
        /// Returns the first occupied seat after the given one, counting upward to 10 and then
        /// wrapping to 1. With seats {2, 5, 9}, starting from 9 gives 2 and starting from 5 gives
        /// 9. If no other seat is occupied, the wrap comes back to the starting seat and returns
        /// it; an empty table throws "Seat Not Found".
        /// </summary>
        private static int GetNextAvailableSeat(int Seat, Dictionary<int, PlayerSeat> PlayersAtSeats)
        {
            int NextSeatNum = Seat;
            bool ResetDone = false;
            do
            {
                NextSeatNum += 1;
                // Only one wrap is allowed. The reset sets the counter to 0, and the next pass
                // increments it before testing, so seat 0 is never returned. Passing 10 a second
                // time means no seat qualified.
                if (NextSeatNum > 10 && !ResetDone)
                {
                    NextSeatNum = 0;
                    ResetDone = true;
                }
                else if (NextSeatNum > 10 && ResetDone)
                {
                    throw new Exception("Seat Not Found");
                }
                else if (PlayersAtSeats.ContainsKey(NextSeatNum))
                {
                    return NextSeatNum;
                }
            }
            while (NextSeatNum < 11);
            return 0;
        }

    }
}
