/*
 * Turns one hand-history text into a HandDetails XML string, or into "SKIP_HAND", "INVALID_GAME"
 * or an empty string when the hand is skipped, rejected or fails. ProcessHand first normalises
 * line endings and currency signs and decides the game and whether it is a tourney. It then walks
 * the lines once, matching each against a chain of text patterns. Each match appends DetailLine
 * fragments to one builder and updates per-player dictionaries of chips put in this street and in
 * total. After the walk it returns uncalled chips, fills in tourney finishes and sizing, and wraps
 * the fragments in a HandDetails element built from the collected header values. The private
 * helpers do seat rotation, street bookkeeping, date parsing and attribute escaping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Globalization;

namespace IxreTro
{
    /// <summary>
    /// Every member is static and the class has no fields, so each ProcessHand call starts from
    /// fresh local dictionaries and flags and nothing carries over between hands.
    /// </summary>
    public class EverleafImporter
    {
        /// <summary>
        /// Copied into HandDetails.SiteName and written out as the SiteName attribute of the
        /// result.
        /// </summary>
        public static string SiteName
        {
            get { return "Everleaf"; }
        }

        public static int SiteID
        {
            get { return 21; }
        }

        public static string SiteShortName
        {
            get { return "EVL"; }
        }

        /// <summary>
        /// Two line prefixes joined by a double bar. ProcessHand also tests the hand for the second
        /// prefix directly, to decide when street cards sit on the line after the street header.
        /// </summary>
        public static string HandSplitText
        {
            get
            {
                return "Everleaf Gaming Game||Partouche Poker";
            }
        }

        /// <summary>
        /// Returns a newline whatever it is passed. ProcessHand strips carriage returns before
        /// calling it, so splitting on this value gives one entry per text line.
        /// </summary>
        private static string GetLineBreak(string TheHand)
        {

            
            return '\n'.ToString();
        }

        /// <summary>
        /// Reads the game number between "for game #" and the next "*". ProcessHand does not call
        /// this: it reads the number from the header line itself, with markers that depend on the
        /// header style.
        /// </summary>
        public static string GetGameNumber(string Hand, string Filename)
        {

            return CommonFunctions.GetBetween(Hand, "for game #", "*", false);

        }

        
        /// <summary>
        /// Returns the finished XML, "SKIP_HAND" for short hands or hands where only one player put
        /// chips in, "INVALID_GAME" for unsupported games, play-money tables or tourneys without a
        /// number, and "" when parsing fails or no big blind or game number was found.
        /// </summary>
        public static string ProcessHand(string Hand, string Filename)
        {

            // Forces en-US so decimal.Parse and decimal.ToString use a period as the decimal
            // separator. This is a thread-wide setting and stays in place on the calling thread
            // after the method returns.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            // Collects the DetailLine fragments in hand order. The only insertions out of order
            // are synthesised blinds, which are placed ahead of the DealingDownCards marker.
            StringBuilder Xml = new StringBuilder();

            HandDetails theResults = new HandDetails();
            theResults.SiteName = SiteName;
            theResults.ThePokerGame = PokerGame.TexasHoldem;
            
            // Becomes true after the first big-blind line is written as PostedBB. Every later
            // big-blind post in the same hand is written as PostedBlind.
            bool rebuyRemoved = false;
            // Set by any blind or ante line. While it stays false, the down-cards handler
            // synthesises blind posts from the seat order.
            bool blindsPosted = false;
            // Guards the down-cards handler, so only the first down-cards marker emits the marker
            // line and the blind posts.
            bool streetDealt = false;
            bool preflopActionDone = true;
            bool flopDealt = false;
            bool turnDealt = false;
            bool riverDealt = false;
            // Set by the no-small-blind line. It makes blind synthesis post only a big blind.
            bool doneWithMoney = false;
            // tourneyCashedHigh is set by a second-place finish and tourneyCashedLow by a
            // first-place one. The pair decides whether first place is credited after the walk.
            bool tourneyCashedHigh = false;
            bool tourneyCashedLow = false;
            // Sum of every seated starting stack, including the assumed 100 big blinds given to
            // late joiners. It feeds the tourney size and payout decisions at the end.
            decimal totalAmountForTabling = 0;
            // Names of winners in a tourney hand, in the order their win lines appear. Only the
            // first entry is read later.
            List<string> tourneyPlayersList = new List<string>();
            string currentPlayerJoining = "";

            // Seat number to seat record. It is filled by seat lines and late-joiner blind posts,
            // and read for blind rotation and all-in balances.
            Dictionary<int, PlayerSeat> PlayersAtSeats = new Dictionary<int, PlayerSeat>();
            // Chips each player has in the current street. Each street header zeroes it after
            // copying it aside, and the all-in branch compares against it to choose between bet,
            // call and raise.
            Dictionary<string, decimal> playerPutInThisStreet = new Dictionary<string, decimal>();
            // The per-street amounts of the most recent street in which anyone put chips in. They
            // are used after the walk to find the uncalled part of the largest bet.
            Dictionary<string, decimal> playerPutInLastStreetWithAction = new Dictionary<string, decimal>();
            // Chips each player put in across the whole hand, including antes and dead blinds. Its
            // count also decides MaxSeats, and it decides whether the hand is skipped.
            Dictionary<string, decimal> playerPutInTotal = new Dictionary<string, decimal>();
            Dictionary<string, decimal> playerStartingStack = new Dictionary<string, decimal>();
            // Amount each player collected, from win lines plus any returned uncalled chips. It is
            // handed to the finish calculation for the matching tourney type.
            Dictionary<string, decimal> playerWonAtEndOfHand = new Dictionary<string, decimal>();

            // Removes carriage returns and rewrites the listed character sequences into a single
            // euro sign, so one currency test below catches every variant.
            Hand = Hand.Replace("\r", "").Replace("â", "€").Replace("â‚¬", "€").Replace("€", "€");

            // A euro sign anywhere after the first character marks the hand as euro. Every euro
            // sign is then turned into "$", so later amount parsing only has to strip "$".
            if (Hand.IndexOf("€") > 0) theResults.Currency = CurrencyType.Currency_Euro;
            Hand = Hand.Replace("€", "$");

            string EOL = GetLineBreak(Hand);
          

            // Empty lines are dropped by the split, so indexes here count only non-empty lines.
            string[] origHandText = Hand.Split(new string[] { EOL }, StringSplitOptions.RemoveEmptyEntries);

            // Five or fewer non-empty lines cannot hold a header, seats and actions, so the hand
            // is skipped.
            if (origHandText.Length <= 5) return "SKIP_HAND";

            // Hi/Lo is tested first because " OMAHA HI/LO " also contains " OMAHA ". Anything that
            // is neither stays Texas Hold'em.
            if (Hand.Contains(" OMAHA HI/LO ") || Hand.Contains(" Omaha Hi/Lo "))
            {
                theResults.ThePokerGame = PokerGame.OmahaHiLo;
            }
            else if (Hand.Contains(" OMAHA ") || Hand.Contains(" Omaha "))
            {
                theResults.ThePokerGame = PokerGame.Omaha;
            }
            // Each leave line is removed by shifting every later line up one place and blanking
            // the last entry, so the array length never changes. The blank entries then fall into
            // the ignore branch further down.
            if (Hand.Contains(" has left the table"))
            {
                for (int A = 0; A < origHandText.Length; A++)
                {
                    if (origHandText[A].Contains(" has left the table"))
                    {
                        for (int B = A; B < origHandText.Length - 1; B++)
                        {
                            origHandText[B] = origHandText[B + 1];
                        }
                        origHandText[origHandText.Length - 1] = "";
                    }
                }
            }

            //lets see if we are dealing with a tournament
            for (int A = 0; A < origHandText.Length; A++)
            {
                string origHandLine = origHandText[A];

                // A seat line counts as a tourney seat when it shows "Chips", or when it has no
                // money sign and no "new player" or "All-in" marker. The first such line decides
                // the matter and breaks out of the loop.
                if (origHandLine.StartsWith("Seat ") && origHandLine.Contains(": ") && ( origHandLine.Contains(" ( ") || origHandLine.Contains(" (")))
                {
                    if (origHandLine.Contains("Chips") || (!origHandLine.Contains("USD") && !origHandLine.Contains("$") && !origHandLine.Contains("new player") && !origHandLine.Contains("All-in")))
                    {
                        theResults.IsTourney = true;

                        // The tourney number comes from a last line that starts "Tourney Number:
                        // ", and is kept only when it is longer than two characters.
                        if (origHandText[origHandText.Length - 1].StartsWith("Tourney Number: "))
                        {
                            string s1 = CommonFunctions.GetBetween(origHandText[origHandText.Length - 1], ": ", "", false);
                            if (s1.Length > 2) theResults.TourneyNumber = s1;
                        }
                        if (theResults.TourneyNumber == null)
                        {
                            // Otherwise the name after the last backslash of the file path is
                            // tried. It must start "TID_", and the text up to the following "-" is
                            // taken as the number.
                            string s1 = CommonFunctions.GetBetween(Filename, "\\", "", true);
                            if (s1.StartsWith("TID_"))
                            {
                                s1 = CommonFunctions.GetBetween(s1, "TID_", "-", false);
                                if (s1.Length > 2) theResults.TourneyNumber = s1;
                            }
                            if (theResults.TourneyNumber == null)
                            {
                                // A tourney with no number from either place is rejected outright.
                                // So whenever IsTourney is true later on, TourneyNumber is
                                // non-null.
                                return "INVALID_GAME";
                            }
                        }
                        break;
                    }
                }
            }

            for (int A = 0; A < origHandText.Length; A++)
            {

                // Once IsError is set, every remaining line is passed over without parsing, and
                // the method ends up returning "".
                if (!theResults.IsError)
                {
                    string origHandLine = origHandText[A];
                    string origHandLineNext = "";

                    // The next line defaults to empty at the end of the array, so handlers that
                    // peek ahead see "" there rather than failing.
                    if (A + 1 < origHandText.Length) origHandLineNext = origHandText[A+1];


                    // Reads the button from a line such as "Seat 3 is the button". The two
                    // characters after "Seat " become "3 ", which int.Parse accepts with its
                    // trailing space. If the line does not start with "Seat ", the fallback reads
                    // the two characters after its first "Seat ".
                    if (origHandLine.EndsWith(" is the button"))
                    {
                        try
                        {

                            theResults.ButtonSeat = int.Parse(origHandLine.Substring(5, 2));
                        }
                        catch
                        {
                            theResults.ButtonSeat = int.Parse(origHandLine.Substring(origHandLine.IndexOf("Seat ") + 5, 2));
                        }
                    }
                    else if (origHandLine.StartsWith("***** Hand") || origHandLine.StartsWith("*** Hand"))
                    {
                        try
                        {
                            int count = 0;

                            // The "*** Hand" header style takes the game number between "game "
                            // and " *". The other style takes it between "game #" and "*".
                            if (origHandLine.StartsWith("*** Hand"))
                                theResults.GameNumber = CommonFunctions.GetBetween(origHandLine, "game ", " *", true);
                            else
                                theResults.GameNumber = CommonFunctions.GetBetween(origHandLine, "game #", "*", true);





                            // Reads the betting structure from the line after the header. NL is
                            // tested before PL, and both before the plain checks, because "NL
                            // HOLD" and "PL Hold" also contain " HOLD" and " Hold". Omaha games
                            // are stored under the Hold'em structure values.
                            if (origHandLineNext.Contains("NL OMAHA") || origHandLineNext.Contains("NL Omaha") || origHandLineNext.Contains("NL HOLD") || origHandLineNext.Contains("NL Hold") || origHandLineNext.Contains(" (NL) "))
                                theResults.ThePokerGameType = PokerGameType.NLHoldem;
                            else if (origHandLineNext.Contains("PL OMAHA") || origHandLineNext.Contains("PL Omaha") || origHandLineNext.Contains("PL HOLD") || origHandLineNext.Contains("PL Hold"))
                                theResults.ThePokerGameType = PokerGameType.PLHoldem;
                            else if (origHandLineNext.Contains(" OMAHA") || origHandLineNext.Contains(" Omaha") || origHandLineNext.Contains(" HOLD") || origHandLineNext.Contains(" Hold") || origHandLineNext.Contains("(LIMIT)") || origHandLineNext.Contains("(Limit)"))
                                theResults.ThePokerGameType = PokerGameType.LIMHoldem;
                            else
                            {
                                // When the next line names no game, the line after it is tried for
                                // Hold'em only. Then count becomes 1, so the table line is read
                                // one line further down. If that index is past the end, the
                                // exception reaches the outer catch and the hand is marked as an
                                // error.
                                string origHandLineNext2 = origHandText[A + 2];
                                if (origHandLineNext2.Contains(" HOLD") || origHandLineNext2.Contains(" Hold"))
                                {
                                    origHandLineNext = origHandText[A + 2];
                                    if (origHandLineNext.Contains("NL HOLD") || origHandLineNext.Contains("NL Hold") || origHandLineNext.Contains(" (NL) "))
                                    {
                                        theResults.ThePokerGameType = PokerGameType.NLHoldem;
                                        count++;
                                    }
                                    else if (origHandLineNext.Contains("PL HOLD") || origHandLineNext.Contains("PL Hold"))
                                    {
                                        theResults.ThePokerGameType = PokerGameType.PLHoldem;
                                        count++;
                                    }
                                    else if (origHandLineNext.Contains(" HOLD") || origHandLineNext.Contains(" Hold") || origHandLineNext.Contains("(LIMIT)") || origHandLineNext.Contains("(Limit)"))
                                    {
                                        theResults.ThePokerGameType = PokerGameType.LIMHoldem;
                                        count++;
                                    }
                                    else return "INVALID_GAME";
                                }
                                else return "INVALID_GAME";
                            }

                            // Removes unit words and joins "$ " to the number that follows, so the
                            // blinds text below parses as plain decimals.
                            origHandLineNext = origHandLineNext.Replace(" USD", "").Replace(" EURO", "").Replace(" EUR", "").Replace(" Chips", "");
                            if (origHandLineNext.StartsWith("$ ")) origHandLineNext = "$" + origHandLineNext.Substring(2);


                            // Takes the text after "Blinds " up to the next space, without "$". If
                            // that text stops at a slash, the first space-separated token of the
                            // line is used instead.
                            string bb = CommonFunctions.GetBetween(origHandLineNext, "Blinds ", " ", false).Replace("$", "").Trim();
                            if (bb.EndsWith("/"))
                            {
                                bb = origHandLineNext.Replace("$ ", "$");
                                bb = bb.Substring(0, bb.IndexOf(" ")).Replace("$", "").Trim();
                            }

                            // No-limit and pot-limit blinds are stored as written. For example,
                            // "1/2" gives a small blind of 1 and a big blind of 2.
                            if (bb.Contains("/") && (origHandLineNext.Contains(" NL ") || origHandLineNext.Contains(" PL ")))
                            {
                                theResults.BigBlindAmount = decimal.Parse(bb.Split('/')[1]);
                                theResults.SmallBlindAmount = decimal.Parse(bb.Split('/')[0]);
                                if (!theResults.IsTourney )
                                {
                                    // Cash games only: a small blind of 2.5 is stored as 2, 1.5 as
                                    // 1 and 0.125 as 0.1. Tourneys keep the parsed value.
                                    if (theResults.SmallBlindAmount == Convert.ToDecimal(2.5)) theResults.SmallBlindAmount = 2;
                                    else if (theResults.SmallBlindAmount == Convert.ToDecimal(1.5)) theResults.SmallBlindAmount = 1;
                                    else if (theResults.SmallBlindAmount == Convert.ToDecimal(0.125)) theResults.SmallBlindAmount = Convert.ToDecimal(0.1);
                                }
                            }
                            else if (bb.Contains("/"))
                            {
                                // Without NL or PL, both numbers are halved, so "2/4" gives a
                                // small blind of 1 and a big blind of 2. The same cash-game
                                // small-blind mapping follows.
                                theResults.BigBlindAmount = decimal.Parse(bb.Split('/')[1]) / 2;
                                theResults.SmallBlindAmount = decimal.Parse(bb.Split('/')[0]) / 2;
                                if (!theResults.IsTourney)
                                {
                                    if (theResults.SmallBlindAmount == Convert.ToDecimal(2.5)) theResults.SmallBlindAmount = 2;
                                    else if (theResults.SmallBlindAmount == Convert.ToDecimal(1.5)) theResults.SmallBlindAmount = 1;
                                    else if (theResults.SmallBlindAmount == Convert.ToDecimal(0.125)) theResults.SmallBlindAmount = Convert.ToDecimal(0.1);
                                    
                                }
                            }
                            else
                            {
                                try
                                {
                                    // With no slash, the first token divided by 100 is the big
                                    // blind and the small blind is half of it, so "$200" gives 2
                                    // and 1. This branch also maps 0.025 to 0.02 and 7.5 to 10. If
                                    // parsing fails, both blinds stay 0, and the final check turns
                                    // that into an error.
                                    theResults.BigBlindAmount = decimal.Parse(origHandLineNext.Substring(0, origHandLineNext.IndexOf(" ")).Replace("$", "").Trim()) / Convert.ToDecimal(100.00);
                                    theResults.SmallBlindAmount = theResults.BigBlindAmount / 2;
                                    if (!theResults.IsTourney)
                                    {
                                        if (theResults.SmallBlindAmount == Convert.ToDecimal(2.5)) theResults.SmallBlindAmount = 2;
                                        else if (theResults.SmallBlindAmount == Convert.ToDecimal(1.5)) theResults.SmallBlindAmount = 1;
                                        else if (theResults.SmallBlindAmount == Convert.ToDecimal(0.125)) theResults.SmallBlindAmount = Convert.ToDecimal(0.1);
                                        else if (theResults.SmallBlindAmount == Convert.ToDecimal(0.025)) theResults.SmallBlindAmount = Convert.ToDecimal(0.02);
                                        else if (theResults.SmallBlindAmount == Convert.ToDecimal(7.5)) theResults.SmallBlindAmount = 10;
                                    }
                                    
                                }
                                catch { }
                            }

                            // A 0.05 big blind paired with a 0.02 small blind is stored as 0.04.
                            if (theResults.BigBlindAmount == 0.05M && theResults.SmallBlindAmount == 0.02M) theResults.BigBlindAmount = 0.04M;


                            string tourneyType = "";
                            // Everything after " - " (counting from its leading space) is passed
                            // to the date parser. That leading space is why the parser reads its
                            // date at index 1 and its time at index 3.
                            tourneyType = origHandLineNext.Substring(origHandLineNext.IndexOf(" - ") + 2);
                            theResults.HandDate = GetStartDateFromEverleafString(tourneyType);


                            // The table line sits two lines below the header, or three when the
                            // game line was found one further down.
                            if (A + 2 + count < origHandText.Length)
                            {
                                origHandLineNext = origHandText[A + 2+count];
                                
                                // The " (6 max)" marker is removed before the table name is cut
                                // out, so it never ends up in the name.
                                origHandLineNext = origHandLineNext.Replace(" (6 max)", "");


                                // The name runs from the seventh character up to "(Real", or to
                                // the end of the line when "(Real" is absent, and is then cleaned
                                // by FixTableName.
                                int iPos = 6;
                                int iEnd = origHandLineNext.IndexOf("(Real", 6);
                                if (iEnd < 1) iEnd = origHandLineNext.Length;

                                
                                theResults.TableName = CommonFunctions.FixTableName(origHandLineNext.Substring(iPos, iEnd - iPos));
                                // In a tourney, a table name shorter than the tourney number is
                                // replaced by that number.
                                if (theResults.IsTourney && theResults.TableName.Length < theResults.TourneyNumber.Length)
                                    theResults.TableName = CommonFunctions.FixTableName(theResults.TourneyNumber);


                                // A name containing "FUN " rejects the hand. Every other hand that
                                // reaches this point is marked real money.
                                if (theResults.TableName.Contains("FUN ")) return "INVALID_GAME";
                                theResults.IsRealMoney = true;


                                // Some headers put the button on the table line itself. A failed
                                // read there is ignored, and the button keeps any earlier value.
                                if (origHandLineNext.EndsWith(" is the button"))
                                {
                                    try
                                    {
                                        theResults.ButtonSeat = int.Parse(origHandLineNext.Substring(origHandLineNext.IndexOf("Seat ") + 5, 2));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                                
                            // Together with the loop increment, this moves past the header, game
                            // and table lines. When count is 1, the table line is the next line
                            // visited.
                            A = A + 2;

                           
                        }
                        catch
                        {
                            // Any failure while reading the header marks the whole hand as an
                            // error.
                            theResults.IsError = true;
                        }
                    }
                    else if (origHandLine.EndsWith("has joined the table"))
                    {
                        preflopActionDone = true;
                        // Records who joined. The big-blind and both-blinds handlers compare the
                        // poster's name against it.
                        currentPlayerJoining = origHandLine.Substring(0, origHandLine.IndexOf("has joined the table")).Trim();
                    }
                    else if (origHandLine.IndexOf("** Dealing down cards **") >= 0 || origHandLine.IndexOf("**Dealing down cards **") >= 0)
                    {

                        #region Dealing Down Cards

                        if (!streetDealt)
                        {
                            streetDealt = true;
                            Xml.Append("<DetailLine Action=\"DealingDownCards\" />\n");

                            // The line right after the marker may carry the hero's cards. It is
                            // consumed here with A++, so the loop does not visit it again. Cards
                            // in brackets lose spaces and commas, so "[Ah, Kd]" becomes "AhKd".
                            // Without brackets, the text after the name is used.
                            if (origHandLineNext.StartsWith("Dealt to "))
                            {
                                string playerName = CommonFunctions.GetBetween(origHandLineNext, "Dealt to ", " ", false);
                                string cards = CommonFunctions.GetBetween(origHandLineNext, "[", "]", true).Replace(" ", "").Replace(",", "");
                                if (cards == "") cards = origHandLineNext.Substring(origHandLineNext.IndexOf(playerName) + playerName.Length).Replace(" ", "").Replace(",", "");
                                if (cards != "")
                                    Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"HeroCards\" Cards=\"" + EscapeXmlAttribute(cards) + "\" />\n");
                                A++;
                            }


                            // Test to see if a player has recently joined and was given the button by default
                            bool joinGameTest = false;
                            // With exactly two players seated and nobody in the button seat, the
                            // button moves to seat 2 if it was 4, and to seat 1 otherwise.
                            // joinGameTest then reverses the heads-up blind order below.
                            if (!PlayersAtSeats.ContainsKey(theResults.ButtonSeat) && PlayersAtSeats.Count == 2)
                            {
                                if (theResults.ButtonSeat == 4) theResults.ButtonSeat = 2; else theResults.ButtonSeat = 1;
                                joinGameTest = true;
                            }

                            // When any blind or ante line was parsed (blindsPosted is set by those
                            // handlers), the explicit postings are used and none are synthesised.
                            if (!blindsPosted)
                            {

                                // With more than two players, the small blind is the first
                                // occupied seat after the button and the big blind the next one
                                // after that. Heads-up, the button posts the small blind, or the
                                // big blind when joinGameTest is set.
                                int postSmallBlindSeatNumber = 0;
                                int postBigBlindSeatNumber = 0;

                                if (!doneWithMoney)
                                {
                                    if (PlayersAtSeats.Count > 2)
                                    {
                                        postSmallBlindSeatNumber = GetNextAvailableSeat(theResults.ButtonSeat, PlayersAtSeats);
                                        postBigBlindSeatNumber = GetNextAvailableSeat(postSmallBlindSeatNumber, PlayersAtSeats);
                                    }
                                    else
                                    {
                                        if (joinGameTest)
                                        {
                                            postBigBlindSeatNumber = theResults.ButtonSeat;
                                            postSmallBlindSeatNumber = GetNextAvailableSeat(postBigBlindSeatNumber, PlayersAtSeats);
                                        }
                                        else
                                        {
                                            postSmallBlindSeatNumber = theResults.ButtonSeat;
                                            postBigBlindSeatNumber = GetNextAvailableSeat(postSmallBlindSeatNumber, PlayersAtSeats);
                                        }
                                    }
                                }
                                else
                                {
                                    // After a no-small-blind line, only a big blind is posted, by
                                    // the first occupied seat after the button. The small-blind
                                    // seat stays 0 and is not read.
                                    postSmallBlindSeatNumber = 0;
                                    postBigBlindSeatNumber =  GetNextAvailableSeat(theResults.ButtonSeat, PlayersAtSeats);

                                }

                                decimal postAmt = 0;
                                if (!doneWithMoney)
                                {
                                    postAmt = theResults.SmallBlindAmount;
                                    // A post larger than the player's stack is capped at the
                                    // stack. A small blind of 1 against a stack of 0.6 posts 0.6.
                                    if (postAmt > PlayersAtSeats[postSmallBlindSeatNumber].StackSize)
                                        postAmt = PlayersAtSeats[postSmallBlindSeatNumber].StackSize;
                                    // Inserting at the DealingDownCards marker puts the post after
                                    // the seat lines and before the marker. Because the big blind
                                    // is inserted at the same spot afterwards, the small blind
                                    // comes first.
                                    Xml.Insert(Xml.ToString().IndexOf("<DetailLine Action=\"DealingDownCards\""), "<DetailLine PlayerName=\"" + EscapeXmlAttribute(PlayersAtSeats[postSmallBlindSeatNumber].PlayerName) + "\" Action=\"PostedSB\" Amount=\"" + postAmt.ToString() + "\"/>\n");
                                    playerPutInThisStreet[PlayersAtSeats[postSmallBlindSeatNumber].PlayerName] = playerPutInThisStreet[PlayersAtSeats[postSmallBlindSeatNumber].PlayerName] + postAmt;
                                    playerPutInTotal[PlayersAtSeats[postSmallBlindSeatNumber].PlayerName] = playerPutInTotal[PlayersAtSeats[postSmallBlindSeatNumber].PlayerName] + postAmt;

                                }

                                postAmt = theResults.BigBlindAmount;
                                if (postAmt > PlayersAtSeats[postBigBlindSeatNumber].StackSize)
                                    postAmt = PlayersAtSeats[postBigBlindSeatNumber].StackSize;
                                Xml.Insert(Xml.ToString().IndexOf("<DetailLine Action=\"DealingDownCards\""), "<DetailLine PlayerName=\"" + EscapeXmlAttribute(PlayersAtSeats[postBigBlindSeatNumber].PlayerName) + "\" Action=\"PostedBB\" Amount=\"" + postAmt.ToString() + "\"/>\n");
                                playerPutInThisStreet[PlayersAtSeats[postBigBlindSeatNumber].PlayerName] = playerPutInThisStreet[PlayersAtSeats[postBigBlindSeatNumber].PlayerName] + postAmt;
                                playerPutInTotal[PlayersAtSeats[postBigBlindSeatNumber].PlayerName] = playerPutInTotal[PlayersAtSeats[postBigBlindSeatNumber].PlayerName] + postAmt;

                                
                                // Charges each tracked player the ante, capped at starting stack
                                // minus what they already have in this street. A 0.5 ante against
                                // a stack of 3 with 3 already in is skipped. The ante goes into
                                // the hand total only, not into the street amount.
                                if (theResults.Ante>0)
                                {
                                    postAmt=theResults.Ante;

                                    List<string> playerKeys = new List<string>();

                                    foreach (var player in playerPutInThisStreet)
                                    {
                                        playerKeys.Add(player.Key);
                                    }
                                    for (int z = 0; z < playerKeys.Count; z++)
                                    {
                                        decimal postAnteAmt = postAmt;
                                        if (playerStartingStack[playerKeys[z]] - playerPutInThisStreet[playerKeys[z]] - postAmt < 0)
                                            postAnteAmt = playerStartingStack[playerKeys[z]] - playerPutInThisStreet[playerKeys[z]];
                                        if (postAnteAmt > 0)
                                        {
                                            playerPutInTotal[playerKeys[z]] = playerPutInTotal[playerKeys[z]] + postAnteAmt;
                                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerKeys[z]) + "\" Action=\"PostedAnte\" Amount=\"" + postAnteAmt.ToString() + "\"/>\n");
                                        }
                                    }

                                }
                            }
                           

                        }

                        #endregion
                    }
                    else if (origHandLine.StartsWith("Seat ") && origHandLine.Contains(": ") && (origHandLine.Contains(" ( ") || origHandLine.Contains(" (")))
                    {
                        #region Player Seating

                        try
                        {

                            // Unit words are removed only from the parenthesised part, so a player
                            // name that contains such a word is left alone.
                            string f = origHandLine.Substring(origHandLine.IndexOf("(")).Replace(" USD", "").Replace(" EURO", "").Replace(" EUR", "").Replace(" Chips", "");
                            origHandLine = origHandLine.Substring(0, origHandLine.IndexOf("(")) + f;


                            // The name is the text between ": " and " ( ". If that is empty, it is
                            // the text between ": " and " (", which covers both spacing styles.
                            string playerName = CommonFunctions.GetBetween(origHandLine, ": ", " ( ", false);
                            if (playerName=="") playerName = CommonFunctions.GetBetween(origHandLine, ": ", " (", false);

                            // Players sitting out anywhere in the hand, and lines marked "new
                            // player" or "All-in", get no Seat line and no dictionary entries.
                            if (!Hand.Contains(playerName + " is sitting out") && !origHandLine.Contains("new player") && !origHandLine.Contains("All-in"))
                            {

                                
                                // "Seat 3: X" gives "3:", with the colon dropped to "3". "Seat 10:
                                // X" gives "10".
                                int seatNo = int.Parse(origHandLine.Substring(5, 2).Replace(":", ""));

                                decimal stackSize = decimal.Parse(CommonFunctions.GetBetween(origHandLine, "(", ")", false).Replace("$", ""));
                                // A zero stack for someone who joined during this hand is replaced
                                // by 100 big blinds, so a 0.5 big blind gives 50.
                                if (stackSize == 0 && Hand.Contains(playerName + " has joined the table")) stackSize = theResults.BigBlindAmount*100;
                                Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Seat\" SeatNumber=\"" + seatNo + "\" StackSize=\"" + stackSize + "\"/>\n");

                                PlayerSeat p;
                                p.PlayerName = playerName;
                                p.StackSize = stackSize;
                                totalAmountForTabling = totalAmountForTabling + p.StackSize;
                                p.SeatNumber = seatNo;
                                // A repeated seat number or name makes Add throw, and the empty
                                // catch drops the rest of this line. The Seat DetailLine has
                                // already been appended by then.
                                PlayersAtSeats.Add(seatNo, p);

                                playerStartingStack.Add(playerName, p.StackSize);
                                playerPutInThisStreet.Add(playerName, 0);
                                playerPutInTotal.Add(playerName, 0);

                            }
                        }
                        catch
                        {
                        }
                        #endregion

                    }
                    else if (origHandLine.StartsWith("** Dealing Flop ** "))
                    {
                        #region Flop
                        // A second flop header marks the hand as an error and leaves the line loop
                        // at once.
                        if (flopDealt)
                        {
                            theResults.IsError = true;
                            break;
                        }

                        // The finished street is copied aside before it is zeroed. The
                        // uncalled-bet step after the loop depends on that copy.
                        UpdateLastStreetBets(playerPutInThisStreet, playerPutInLastStreetWithAction);
                        ZeroOutPlayerPutIn(playerPutInThisStreet);


                        string flop = CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace(" ", "").Replace(",", "");
                        // When the brackets are empty in a hand that contains the second split
                        // marker, the cards are on the next line. That line is consumed here so it
                        // is not parsed as an action.
                        if (flop == "" && Hand.Contains("Partouche Poker"))
                        {
                            flop = origHandText[A + 1].Replace(" ", "").Replace(",", "");
                            A++;
                        }
                        Xml.Append("<DetailLine Action=\"DealingFlop\" Cards=\"" + EscapeXmlAttribute(flop) + "\" />\n");

                        flopDealt = true;

                        #endregion
                    }
                    else if (origHandLine.StartsWith("** Dealing Turn ** "))
                    {
                        #region Turn
                        if (turnDealt)
                        {
                            theResults.IsError = true;
                            break;
                        }

                        UpdateLastStreetBets(playerPutInThisStreet, playerPutInLastStreetWithAction);
                        ZeroOutPlayerPutIn(playerPutInThisStreet);


                        // Turn cards are taken from the brackets as written. Only the next-line
                        // fallback strips spaces and commas.
                        string turn = CommonFunctions.GetBetween(origHandLine, "[", "]", true);
                        if (turn == "" && Hand.Contains("Partouche Poker"))
                        {
                            turn = origHandText[A + 1].Replace(" ", "").Replace(",", "");
                            A++;
                        }
                        Xml.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + EscapeXmlAttribute(turn) + "\" />\n");

                        turnDealt = true;

                        #endregion
                    }
                    else if (origHandLine.StartsWith("** Dealing River ** "))
                    {
                        #region River
                        if (riverDealt)
                        {
                            theResults.IsError = true;
                            break;
                        }
                        UpdateLastStreetBets(playerPutInThisStreet, playerPutInLastStreetWithAction);
                        ZeroOutPlayerPutIn(playerPutInThisStreet);


                        string river = CommonFunctions.GetBetween(origHandLine, "[", "]", true);
                        if (river == "" && Hand.Contains("Partouche Poker"))
                        {
                            river = origHandText[A + 1].Replace(" ", "").Replace(",", "");
                            A++;
                        }
                        Xml.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + EscapeXmlAttribute(river) + "\" />\n");

                        riverDealt = true;

                        #endregion
                    }
                    else if (origHandLine.EndsWith(" folds.") || origHandLine.EndsWith(" folds"))
                    {
                        #region Fold
                        // The player name is everything before " folds". Folds move no chips, so
                        // the dictionaries are not touched.
                        string playerName = origHandLine.Substring(0, origHandLine.IndexOf(" folds"));
                        Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Folds\" />\n");

                        #endregion
                    }
                    else if (origHandLine.IndexOf(" calls [") > 0 || origHandLine.IndexOf(" calls (") > 0)
                    {
                        #region Call
                        try
                        {

                            // Parentheses become brackets, so one bracket lookup reads the amount
                            // in either style. Unit words are removed before parsing.
                            origHandLine = origHandLine.Replace(" USD", "").Replace(" EURO", "").Replace(" EUR", "").Replace(" Chips", "").Replace("(", "[").Replace(")", "]");

                            string playerName = origHandLine.Substring(0, origHandLine.IndexOf(" calls"));
                            decimal amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace("$", ""));
                            // The indexer throws for a name that was never seated. The empty catch
                            // then drops the whole call line, so neither total changes.
                            playerPutInThisStreet[playerName] = playerPutInThisStreet[playerName] + amt;
                            playerPutInTotal[playerName] = playerPutInTotal[playerName] + amt;
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Calls\" Amount=\"" + amt.ToString() + "\"/>\n");
                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    else if (origHandLine.IndexOf(" checks.") > 0 || origHandLine.EndsWith(" checks"))
                    {
                        #region Check
                        // Checks move no chips, so only the DetailLine is written.
                        string playerName = origHandLine.Substring(0, origHandLine.IndexOf(" checks"));
                        Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Checks\"/>\n");

                        #endregion
                    }
                    else if (origHandLine.IndexOf(" raises [") > 0 || origHandLine.IndexOf(" raises (") > 0)
                    {
                        #region Raises
                        try
                        {
                            origHandLine = origHandLine.Replace(" USD", "").Replace(" EURO", "").Replace(" EUR", "").Replace(" Chips", "").Replace("(", "[").Replace(")", "]");

                            // The bracketed amount is recorded as given and added to both the
                            // street and hand totals.
                            string playerName = origHandLine.Substring(0, origHandLine.IndexOf(" raises"));
                            decimal amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace("$", ""));
                            playerPutInThisStreet[playerName] = playerPutInThisStreet[playerName] + amt;
                            playerPutInTotal[playerName] = playerPutInTotal[playerName] + amt;
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Raises\" Amount=\"" + amt.ToString() + "\"/>\n");
                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    else if (origHandLine.Contains(" raises ") && origHandLine.Contains(" to "))
                    {
                        #region Raises
                        try
                        {
                            origHandLine = origHandLine.Replace(" USD", "").Replace(" EURO", "").Replace(" EUR", "").Replace(" Chips", "").Replace("(", "[").Replace(")", "]");

                            string playerName = origHandLine.Substring(0, origHandLine.IndexOf(" raises"));
                            // In the "raises X to Y" form, only X, the text between " raises " and
                            // " to ", is recorded. "raises $2 to $3" adds 2.
                            decimal amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine, " raises ", " to ", true).Replace("$", ""));
                            playerPutInThisStreet[playerName] = playerPutInThisStreet[playerName] + amt;
                            playerPutInTotal[playerName] = playerPutInTotal[playerName] + amt;
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Raises\" Amount=\"" + amt.ToString() + "\"/>\n");
                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    else if (origHandLine.IndexOf(" bets [") > 0 || origHandLine.IndexOf(" bets (") > 0)
                    {
                        #region Bet
                        try
                        {

                            origHandLine = origHandLine.Replace(" USD", "").Replace(" EURO", "").Replace(" EUR", "").Replace(" Chips", "").Replace("(", "[").Replace(")", "]");

                            // Bet lines carry the player name before ": ", unlike calls and
                            // raises, which carry it before the verb.
                            string playerName = origHandLine.Substring(0, origHandLine.IndexOf(": "));
                            decimal amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace("$", ""));
                            playerPutInThisStreet[playerName] = playerPutInThisStreet[playerName] + amt;
                            playerPutInTotal[playerName] = playerPutInTotal[playerName] + amt;
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Bets\" Amount=\"" + amt.ToString() + "\"/>\n");
                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    else if (origHandLine.Contains(" is all-in ") || origHandLine.IndexOf(" is all-In ") > 0 || origHandLine.IndexOf(" is all-In  ") > 0 || origHandLine.EndsWith(" is all-In.") || origHandLine.EndsWith(" is all-in."))
                    {
                        #region Bet
                        origHandLine = origHandLine.Replace("(", "[").Replace(")", "]");

                        string playerName = origHandLine.Substring(0, origHandLine.IndexOf(" is all-"));

                        // All-in line without an amount
                        if (origHandLine.EndsWith(" is all-In.") || origHandLine.EndsWith(" is all-in."))
                        {
                            decimal bal = 0;
                            foreach (var seats in PlayersAtSeats)
                            {
                                if (seats.Value.PlayerName == playerName)
                                {
                                    bal = seats.Value.StackSize - playerPutInTotal[playerName];
                                    break;
                                }
                            }
                            origHandLine = origHandLine.Replace(" is all-In.", " is all-In [" + bal + "]");
                            origHandLine = origHandLine.Replace(" is all-in.", " is all-In [" + bal + "]");
                        }

                        origHandLine = origHandLine.Replace(" USD", "").Replace(" EURO", "").Replace(" EUR", "").Replace(" Chips", "");


                        decimal amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace("$", ""));

                        // The all-in is written as a bet when nobody has chips in this street.
                        // Otherwise it is a call when the biggest street amount covers the
                        // player's street amount plus the all-in, and a raise when it does not.
                        // With a biggest of 10 and 4 already in, an all-in of 6 is a call and one
                        // of 8 is a raise.
                        decimal biggestPrevBet = 0;
                        foreach (var player in playerPutInThisStreet)
                        {
                            if (player.Value > biggestPrevBet)
                                biggestPrevBet = player.Value;
                        }
                        if (biggestPrevBet == 0)
                        {
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Bets\" Amount=\"" + amt.ToString() + "\"/>\n");
                        }
                        else if (biggestPrevBet >= amt + playerPutInThisStreet[playerName])
                        {
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Calls\" Amount=\"" + amt.ToString() + "\"/>\n");
                        }
                        else
                        {
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Raises\" Amount=\"" + amt.ToString() + "\"/>\n");
                        }

                        playerPutInThisStreet[playerName] = playerPutInThisStreet[playerName] + amt;
                        playerPutInTotal[playerName] = playerPutInTotal[playerName] + amt;

                        #endregion
                    }
                    else if (origHandLine.IndexOf(" wins ") > 0 && origHandLine.IndexOf(" from ") > 0)
                    {
                        #region Wins

                        try
                        {
                            string playerName = "";
                            decimal amt = 0;

                            // The win amount is read from the parentheses before ") from" when
                            // that form is present. Otherwise it is the text between " wins " and
                            // " from". "$", commas and unit words are removed first.
                            if (origHandLine.IndexOf(" (") > 0 && origHandLine.IndexOf(") from ") > 0)
                            {
                                playerName = origHandLine.Substring(0, origHandLine.IndexOf(" wins"));
                                amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine.Replace("$", "").Replace(",", "").Replace(" USD", " ").Replace(" EURO", " ").Replace(" EUR", " ").Replace(" chips", " "), " (", ") from", false));
                            }
                            else
                            {
                                playerName = origHandLine.Substring(0, origHandLine.IndexOf(" wins"));
                                amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine.Replace("$", "").Replace(",", "").Replace(" USD", " ").Replace(" EURO", " ").Replace(" EUR", " ").Replace(" chips", " "), " wins ", " from", false));
                            }

                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Wins\" Amount=\"" + amt.ToString() + "\"/>\n");


                            // Tourney winners are listed in order of appearance. The second-place
                            // fallback after the walk credits the first one.
                            if (theResults.IsTourney) tourneyPlayersList.Add(playerName);

                            // Repeated win lines for one player add up, so a split pot won twice
                            // by the same player is summed.
                            if (!playerWonAtEndOfHand.ContainsKey(playerName))
                                playerWonAtEndOfHand.Add(playerName, 0);

                            playerWonAtEndOfHand[playerName] = playerWonAtEndOfHand[playerName] + amt;

                        }
                        catch
                        {
                        }

                        #endregion
                    }
                    else if (origHandLine.IndexOf(" shows [") > 0)
                    {
                        #region Shows
                        // Shown cards lose spaces and commas, in the same way as the hero's cards.
                        string playerName = origHandLine.Substring(0, origHandLine.IndexOf(" shows"));
                        string cards = CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace(" ", "").Replace(",", "");
                        Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Shows\" Cards=\"" + EscapeXmlAttribute(cards) + "\"/>\n");
                        #endregion
                    }
                    else if (origHandLine.Contains(" does not show cards"))
                    {
                        #region Mucks
                        // A muck is written only when cards appear in brackets. A bare "does not
                        // show cards" line adds nothing.
                        string playerName = origHandLine.Substring(0, origHandLine.IndexOf(" does not show cards"));
                        string cards = CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace(" ", "").Replace(",", "");
                        if (cards != "")
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Mucks\" Cards=\"" + EscapeXmlAttribute(cards) + "\"/>\n");

                        #endregion
                    }
                    else if (origHandLine.IndexOf(" posts small blind ") > 0)
                    {
                        #region Small Blind
                        try
                        {
                            // Unit words are removed only where they come directly before the
                            // closing bracket.
                            origHandLine = origHandLine.Replace(" USD]", "]").Replace(" EURO]", "]").Replace(" EUR]", "]").Replace(" Chips]", "]").Replace("(", "[").Replace(")", "]");

                            string playerName = origHandLine.Substring(0, origHandLine.IndexOf(": posts")).Trim();
                            decimal amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace("$", ""));

                            // In a cash game the posted small blind replaces the header value,
                            // unless the post equals the player's whole starting stack.
                            if (!theResults.IsTourney && amt != playerStartingStack[playerName]) theResults.SmallBlindAmount = amt;

                            playerPutInThisStreet[playerName] = playerPutInThisStreet[playerName] + amt;
                            playerPutInTotal[playerName] = playerPutInTotal[playerName] + amt;
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"PostedSB\" Amount=\"" + amt.ToString() + "\"/>\n");

                            blindsPosted = true;
                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    else if (origHandLine.IndexOf(" posts big blind ") > 0)
                    {
                        #region Big Blind
                        try
                        {
                            origHandLine = origHandLine.Replace(" USD]", "]").Replace(" EURO]", "]").Replace(" EUR]", "]").Replace(" Chips]", "]").Replace("(", "[").Replace(")", "]");

                            string playerName = origHandLine.Substring(0, origHandLine.IndexOf(": posts"));
                            decimal amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace("$", "").Replace(",", "").Trim());
                            // The big blind header value is only ever raised, never lowered, and
                            // only in cash games. A post equal to the player's whole starting
                            // stack is ignored here.
                            if (theResults.BigBlindAmount < amt && !theResults.IsTourney && amt != playerStartingStack[playerName])
                                theResults.BigBlindAmount = amt;

                            // A big-blind poster who has no dictionary entry is seated on the
                            // spot. They get the lowest free seat and a stack of 100 big blinds,
                            // and that stack also counts toward the summed stacks.
                            if (preflopActionDone && playerName == currentPlayerJoining || !playerPutInTotal.ContainsKey(playerName))
                            {

                                if (!playerPutInTotal.ContainsKey(playerName))
                                {
                                    try
                                    {

                                        // These late joiners get no starting-stack entry, so the
                                        // ante synthesis and the finish calculation never see
                                        // them.
                                        int seatNo = GetAvailableSeatForLateJoiner(PlayersAtSeats);
                                        decimal stackSize = theResults.BigBlindAmount * 100;
                                        Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Seat\" SeatNumber=\"" + seatNo + "\" StackSize=\"" + stackSize + "\"/>\n");

                                        PlayerSeat p;

                                        p.PlayerName = playerName;
                                        p.StackSize = stackSize;
                                        totalAmountForTabling = totalAmountForTabling + p.StackSize;
                                        p.SeatNumber = seatNo;
                                        PlayersAtSeats.Add(p.SeatNumber, p);


                                        playerPutInThisStreet.Add(playerName, 0);
                                        playerPutInTotal.Add(playerName, 0);

                                    }
                                    catch
                                    {
                                    }
                                }

                            }

                            
                            playerPutInThisStreet[playerName] = playerPutInThisStreet[playerName] + amt;
                            playerPutInTotal[playerName] = playerPutInTotal[playerName] + amt;

                            // The first big blind of the hand is written as PostedBB and every
                            // later one as PostedBlind. Either way it counts toward the street and
                            // hand totals.
                            if (rebuyRemoved)
                            {
                                Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"PostedBlind\" Amount=\"" + amt.ToString() + "\"/>\n");
                            }
                            else
                            {
                                Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"PostedBB\" Amount=\"" + amt.ToString() + "\"/>\n");
                                rebuyRemoved = true;
                            }
                            blindsPosted = true;
                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    else if (origHandLine.IndexOf(" posts both blinds ") > 0)
                    {
                        #region Blinds
                        try
                        {
                            origHandLine = origHandLine.Replace(" USD]", "]").Replace(" EURO]", "]").Replace(" EUR]", "]").Replace(" Chips]", "]").Replace("(", "[").Replace(")", "]");

                            string playerName = origHandLine.Substring(0, origHandLine.IndexOf(": posts"));
                            decimal amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace("$", "").Replace(",", "").Trim());
                            // A post equal to big plus small blind counts the big blind toward the
                            // street and adds the small blind to the hand total as dead money.
                            // With blinds 0.5/1, a post of 1.5 writes PostedBlind 1 and PostedDead
                            // 0.5.
                            if (amt == theResults.BigBlindAmount + theResults.SmallBlindAmount) amt = theResults.BigBlindAmount;

                            // May have renewed membership during this hand history
                            if (preflopActionDone && playerName == currentPlayerJoining || !playerPutInTotal.ContainsKey(playerName))
                            {
                                if (!playerPutInTotal.ContainsKey(playerName))
                                {
                                    try
                                    {

                                        int seatNo = GetAvailableSeatForLateJoiner(PlayersAtSeats);
                                        decimal stackSize = theResults.BigBlindAmount * 100;
                                        Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"Seat\" SeatNumber=\"" + seatNo + "\" StackSize=\"" + stackSize + "\"/>\n");

                                        PlayerSeat p;

                                        p.PlayerName = playerName;
                                        p.StackSize = stackSize;
                                        totalAmountForTabling = totalAmountForTabling + p.StackSize;
                                        p.SeatNumber = seatNo;
                                        PlayersAtSeats.Add(p.SeatNumber, p);


                                        playerPutInThisStreet.Add(playerName, 0);
                                        playerPutInTotal.Add(playerName, 0);

                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                            playerPutInThisStreet[playerName] = playerPutInThisStreet[playerName] + amt;
                            playerPutInTotal[playerName] = playerPutInTotal[playerName] + amt + theResults.SmallBlindAmount;

                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"PostedBlind\" Amount=\"" + amt.ToString() + "\"/>\n");
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"PostedDead\" Amount=\"" + theResults.SmallBlindAmount.ToString() + "\"/>\n");

                            blindsPosted = true;
                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    else if (origHandLine.Replace(" the", "").ToLower().IndexOf(" posts ante ") > 0)
                    {
                        #region Ante
                        try
                        {
                            origHandLine = origHandLine.Replace(" USD]", "]").Replace(" EURO]", "]").Replace(" EUR]", "]").Replace(" Chips]", "]").Replace("(", "[").Replace(")", "]");

                            string playerName = origHandLine.Substring(0, origHandLine.IndexOf(": posts")).Trim();
                            decimal amt = decimal.Parse(CommonFunctions.GetBetween(origHandLine, "[", "]", true).Replace("$", ""));
                            // Antes go into the hand total only. Keeping them out of the street
                            // amount means they do not affect the call, raise or uncalled-bet
                            // sums.
                            playerPutInTotal[playerName] = playerPutInTotal[playerName] + amt;
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(playerName) + "\" Action=\"PostedAnte\" Amount=\"" + amt.ToString() + "\"/>\n");
                            // The largest ante seen becomes the hand's Ante attribute.
                            if (theResults.Ante < amt) theResults.Ante = amt;

                            blindsPosted = true;
                        }
                        catch
                        {
                        }
                        #endregion

                    }
                    else if (origHandLine.Contains("There is no Small Blind in this hand"))
                    {
                        // Makes any blind synthesis that runs later in this hand post only the big
                        // blind.
                        doneWithMoney = true;
                    }
                    else if (origHandLine.StartsWith("Total number of players :") || origHandLine.Contains(" does not show cards") || origHandLine.Contains("You have options at ") || origHandLine.Contains("has been reconnected and has") || origHandLine.Contains("has disconnected and has") || origHandLine.EndsWith("has left the table") || origHandLine.Contains("could not respond in time") || origHandLine.EndsWith("did not respond in time") || origHandLine.Length == 0 || origHandLine.StartsWith("The time at which hand ended") || (origHandLine.StartsWith("Game ") && origHandLine.EndsWith(" starts.")) || origHandLine.StartsWith("#Game No :"))
                    {
                    }
                    else if (origHandLine == "Table Closed\n")
                    {
                        // Stops reading lines when this text is matched. The post-walk steps still
                        // run.
                        break;
                    }
                    else if (origHandLine.StartsWith("Congratulations,"))
                    {
                        #region We Won
                        try
                        {
                            // The winner is the text between "Congratulations," and "! You". A
                            // first place is written for them even when no prize follows.
                            string winner = CommonFunctions.GetBetween(origHandLine, "Congratulations,", "! You", false);

                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(winner) + "\" Action=\"TourneyFinished\" Amount=\"1\"/>\n");
                            if (origHandLine.Contains("$"))
                            {
                                int start = origHandLine.LastIndexOf("$") + 1;
                                // The prize runs from after the last "$" to a trailing period, or
                                // to the first period after the "$" when the line has none at its
                                // end. "… won $25." gives 25.
                                int end = origHandLine.EndsWith(".") ? origHandLine.Length - 1 : origHandLine.IndexOf(".", start);
                                string amount = origHandLine.Substring(start, end - start);
                                decimal amt = decimal.Parse(amount);
                                Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(winner) + "\" Action=\"TourneyWinnings\" Amount=\"" + amt.ToString("0.00") + "\"/>\n");
                                tourneyCashedLow = true;
                            }

                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    else if (origHandLine.Contains(" finished in "))
                    {
                        #region Tourney Finish
                        try
                        {
                            string tourneyPlayerName = origHandLine.Substring(0, origHandLine.IndexOf(" finished in"));
                            // A leading "Player " is removed from the name.
                            if (tourneyPlayerName.StartsWith("Player ")) tourneyPlayerName = tourneyPlayerName.Substring(7);

                            // 13 is the length of " finished in ", so start points at the place
                            // text.
                            int start = origHandLine.IndexOf(" finished in ") + 13;

                            int end = 0;

                            // The place text ends at " place" when present, and otherwise at the
                            // last period. In "P finished in third place and won $12.50." it is
                            // "third".
                            if (origHandLine.Substring(start).Contains(" place"))
                                end = origHandLine.IndexOf(" place", start);
                            else
                                end = origHandLine.LastIndexOf(".");

                            string finishString = origHandLine.Substring(start, end - start);
                            finishString = finishString.Replace(".", "");

                            int retVal = 0;
                            // Plain numbers parse directly. The word and digit checks below cover
                            // first through tenth. A place that cannot be read stays 0 and writes
                            // no finish line.
                            int.TryParse(finishString, out retVal);

                            if (finishString == "tenth" || finishString == "10") retVal = 10;
                            else if (finishString == "ninth" || finishString == "9") retVal = 9;
                            else if (finishString == "eighth" || finishString == "8") retVal = 8;
                            else if (finishString == "seventh" || finishString == "7") retVal = 7;
                            else if (finishString == "sixth" || finishString == "6") retVal = 6;
                            else if (finishString == "fifth" || finishString == "5") retVal = 5;
                            else if (finishString == "fourth" || finishString == "4") retVal = 4;
                            else if (finishString == "third" || finishString == "3") retVal = 3;
                            else if (finishString == "second" || finishString == "2") retVal = 2;
                            else if (finishString == "first" || finishString == "1") retVal = 1;

                            if (retVal != 0)
                            {
                                Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(tourneyPlayerName) + "\" Action=\"TourneyFinished\" Amount=\"" + retVal + "\"/>\n");
                            }

                            // A place above ten marks a three-table tourney, and raises
                            // TourneySize to at least that place.
                            if (retVal > 10)
                            {
                                theResults.TourneyTables = 3;
                                if (theResults.TourneySize < retVal) theResults.TourneySize = retVal;
                            }

                            decimal amount = 0;



                            if (origHandLine.Substring(end).Contains("$"))
                            {
                                start = origHandLine.IndexOf("$", end) + 1;

                                // The prize starts after the first "$" beyond the place text. In
                                // the example it runs to the trailing period, giving 12.50.
                                // Without a trailing period, or when the span exceeds 25
                                // characters, it runs to the end of the line.
                                end = origHandLine.EndsWith(".") ? origHandLine.Length - 1 : -1;
                                // The prize ends at a closing period. Without one, or when that
                                // leaves more than 25 characters, the end of the line is used.
                                if (end == -1 || end - start > 25)
                                {
                                    end = origHandLine.IndexOf("\n", start);
                                    if (end == -1) end = origHandLine.Length;
                                }

                                string strAmount = origHandLine.Substring(start, end - start).Replace(" USD", "").Replace(" EURO", "").Replace(" EUR", "").Replace(" Chips", "");
                                amount = decimal.Parse(strAmount);
                            }

                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(tourneyPlayerName) + "\" Action=\"TourneyWinnings\" Amount=\"" + amount.ToString("0.00") + "\"/>\n");

                            if (retVal == 2 && amount == theResults.TourneyBuyin * 3)
                            {
                                // Placeholder for Heads Up bubble, since HM doesn't seem to support split winnings in Head's Up
                                // $10 HU SNG 1st gets $13.60, 2nd gets $6.40, instead of every getting $10
                            }
                            else if (retVal == 1) tourneyCashedLow = true;
                            // A second place sets cashedHigh. If no first place was seen in the
                            // hand, the first recorded winner is credited with first place after
                            // the walk.
                            if (retVal == 2) tourneyCashedHigh = true;

                        }
                        catch
                        {
                        }
                        #endregion
                    }
                }
            }

            // Saves the last street, so the uncalled-bet step below sees its amounts even though
            // no street header followed it.
            UpdateLastStreetBets(playerPutInThisStreet, playerPutInLastStreetWithAction);

            // Finds the largest and second-largest amounts of the last street with chips. If A put
            // in 100 and B 40, A gets 60 returned: it is taken off A's street and hand totals and
            // added to A's winnings. A tie for the top leaves the difference at 0 and returns
            // nothing.
            KeyValuePair<string, decimal> returningPlayerTop = new KeyValuePair<string, decimal>(null, 0);
            KeyValuePair<string, decimal> returningPlayerLast = new KeyValuePair<string, decimal>(null, 0);

            foreach (KeyValuePair<string, decimal> item in playerPutInLastStreetWithAction)
            {
                KeyValuePair<string, decimal> kv = item;

                if (kv.Value > returningPlayerTop.Value)
                {
                    returningPlayerLast = returningPlayerTop;
                    returningPlayerTop = kv;
                }
                else if (kv.Value == returningPlayerTop.Value)
                    returningPlayerLast = kv;
                else if (kv.Value > returningPlayerLast.Value)
                    returningPlayerLast = kv;

            }

            if (returningPlayerTop.Value > returningPlayerLast.Value)
            {
                decimal amtToReturn = returningPlayerTop.Value - returningPlayerLast.Value;

                Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(returningPlayerTop.Key) + "\" Action=\"Returned\" Amount=\"" + amtToReturn.ToString() + "\"/>\n");

                playerPutInThisStreet[returningPlayerTop.Key] = playerPutInThisStreet[returningPlayerTop.Key] - amtToReturn;
                playerPutInTotal[returningPlayerTop.Key] = playerPutInTotal[returningPlayerTop.Key] - amtToReturn;

                if (!playerWonAtEndOfHand.ContainsKey(returningPlayerTop.Key))
                    playerWonAtEndOfHand.Add(returningPlayerTop.Key, 0);

                playerWonAtEndOfHand[returningPlayerTop.Key] = playerWonAtEndOfHand[returningPlayerTop.Key] + amtToReturn;
            }

            // Only a second place was seen, so the first recorded winner gets first place. Their
            // winnings are set from the summed starting stacks as a multiple of TourneyBuyin.
            if (tourneyCashedHigh && !tourneyCashedLow)
            {
                if (tourneyPlayersList.Count > 0)
                {
                    Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(tourneyPlayersList[0]) + "\" Action=\"TourneyFinished\" Amount=\"1\"/>\n");

                    // Placeholder to test against 1 more tourney buyin level
                    if (totalAmountForTabling == 8000 || totalAmountForTabling == 20000)
                    {
                        // At 8000 or 20000 the winnings are five buy-ins. At 12000 they are 3.6 or
                        // 3.9 buy-ins, depending on whether the hand text contains a win of 2.4
                        // buy-ins. At 4000 they are two buy-ins.
                        Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(tourneyPlayersList[0]) + "\" Action=\"TourneyWinnings\" Amount=\"" + theResults.TourneyBuyin * 5 + "\"/>\n");
                    }
                    else if (totalAmountForTabling == 12000)
                    {
						// Placeholder to simulate HU split payouts
                        if (Hand.Contains("and won $" + (theResults.TourneyBuyin * 2.4M).ToString("0")))
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(tourneyPlayersList[0]) + "\" Action=\"TourneyWinnings\" Amount=\"" + theResults.TourneyBuyin * 3.6M + "\"/>\n");
                        else
                            Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(tourneyPlayersList[0]) + "\" Action=\"TourneyWinnings\" Amount=\"" + theResults.TourneyBuyin * 3.9M + "\"/>\n");
                    }
                    else if (totalAmountForTabling == 4000)
                    {
                        Xml.Append("<DetailLine PlayerName=\"" + EscapeXmlAttribute(tourneyPlayersList[0]) + "\" Action=\"TourneyWinnings\" Amount=\"" + theResults.TourneyBuyin * 2 + "\"/>\n");
                    }
                }
            }
           

            if (theResults.IsTourney)
            {
                // A tourney with no table count gets one table. A table name containing "speed"
                // sets speed 1, and every other name sets 2.
                if (theResults.TourneyTables == 0) theResults.TourneyTables = 1;
                if (theResults.TableName.Contains("speed")) theResults.TourneySpeed = 1; else theResults.TourneySpeed = 2;
                // Summed stacks of 8000 fix the size at ten on one table.
                if (totalAmountForTabling == 8000)
                {
                    theResults.TourneySize = 10;
                    theResults.TourneyTables = 1;
                }
                else if (Convert.ToInt16(totalAmountForTabling / 2000) > theResults.TourneySize && theResults.TourneyType != "300K Guaranteed")
                {
                    // Otherwise the size is the summed stacks divided by 2000, used when it is
                    // larger than the current size and the type is not the excluded one. 24000
                    // gives 12 players and two tables, and 42000 gives 21 and three.
                    theResults.TourneySize = Convert.ToInt16(totalAmountForTabling / 2000);

                    if (theResults.TourneySize > 20) theResults.TourneyTables = 3; else if (theResults.TourneySize > 10) theResults.TourneyTables = 2;
                }

            }

            if (theResults.TourneyType == "Double or Nothing")
            {
                // For this type, finishes are worked out from starting stacks, totals put in and
                // winnings. If one of them equals half the field plus one, every starting player
                // without a finish is given first place and two buy-ins.
                Dictionary<string, int> calculatedFinishes = CommonFunctions.GetCalculatedFinishes(playerStartingStack, playerPutInTotal, playerWonAtEndOfHand);

                if (calculatedFinishes.Count > 0 && calculatedFinishes.ContainsValue(theResults.TourneySize / 2 + 1))
                {
                    foreach (KeyValuePair<string, decimal> playerLeaveTable in playerStartingStack)
                    {
                        if (!calculatedFinishes.ContainsKey(playerLeaveTable.Key))
                        {
                            // Names are escaped inline here, with only ampersand, quote and
                            // less-than replaced.
                            Xml.Append("<DetailLine PlayerName=\"" + playerLeaveTable.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyFinished\" Amount=\"1\"/>\n");
                            Xml.Append("<DetailLine PlayerName=\"" + playerLeaveTable.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + (theResults.TourneyBuyin * 2) + "\"/>\n");
                        }
                    }
                }
            }

            // Counts players with chips in the hand and stops at two. If exactly one player put
            // anything in, the hand is skipped.
            int nonZeroCount = 0;
            foreach (KeyValuePair<string, decimal> item in playerPutInTotal)
            {
                KeyValuePair<string, decimal> kv = item;

                if (kv.Value > 0)
                {
                    nonZeroCount++;
                    if (nonZeroCount > 1)
                    {
                        break;
                    }
                }
            }
            if (nonZeroCount == 1) return "SKIP_HAND";


            // A hand without a big blind or a game number is treated as an error and returns "".
            if (theResults.BigBlindAmount == 0 || theResults.GameNumber == "") theResults.IsError = true;

            if (theResults.IsError)
            {
                return "";
            }
            else
            {
                try
                {
                    // MaxSeats comes from the number of players with a hand total: up to 2 gives
                    // 2, up to 6 gives 6, and anything more gives 10.
                    if (playerPutInTotal.Count <= 2)
                        theResults.MaxTableSeats = 2;
                    else if (playerPutInTotal.Count <= 6)
                        theResults.MaxTableSeats = 6;
                    else
                        theResults.MaxTableSeats = 10;

                    StringBuilder hsb = new StringBuilder();
                    // The writer fills a StringBuilder, so the returned text includes the XML
                    // declaration that WriteStartDocument writes.
                    System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(hsb);

                    w.WriteStartDocument();
                    w.WriteStartElement("HandDetails");

                    w.WriteAttributeString("SiteName", theResults.SiteName);
                    w.WriteAttributeString("GameNumber", theResults.GameNumber);
                    w.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(theResults.ThePokerGame));
                    w.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(theResults.ThePokerGameType));
                    w.WriteAttributeString("BigBlindAmount", theResults.BigBlindAmount.ToString());
                    w.WriteAttributeString("SmallBlindAmount", theResults.SmallBlindAmount.ToString());
                    w.WriteAttributeString("Ante", theResults.Ante.ToString());
                    // The date is written as a three-letter month, day, year and 24-hour time.
                    w.WriteAttributeString("HandDate", theResults.HandDate.ToString("MMM dd,yyyy HH:mm:ss"));
                    w.WriteAttributeString("TableName", theResults.TableName);
                    w.WriteAttributeString("RealMoney", theResults.IsRealMoney.ToString());
                    w.WriteAttributeString("IsTourney", theResults.IsTourney.ToString());
                    w.WriteAttributeString("TourneyBuyin", theResults.TourneyBuyin.ToString());
                    w.WriteAttributeString("TourneyEntryFee", theResults.TourneyEntryFee.ToString());
                    w.WriteAttributeString("TourneyNumber", theResults.TourneyNumber);
                    w.WriteAttributeString("TourneyType", theResults.TourneyType);
                    w.WriteAttributeString("TourneyTables", theResults.TourneyTables.ToString());
                    w.WriteAttributeString("TourneySpeed", theResults.TourneySpeed.ToString());
                    // TourneySize is written only when positive, so cash hands leave the attribute
                    // out.
                    if (theResults.TourneySize > 0) w.WriteAttributeString("TourneySize", theResults.TourneySize.ToString());
                    w.WriteAttributeString("ButtonSeat", theResults.ButtonSeat.ToString());
                    w.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(theResults.Currency));

                    w.WriteAttributeString("MaxSeats", theResults.MaxTableSeats.ToString());

                    //Detail Lines
                    w.WriteRaw("\n" + "<DetailLines>" + "\n");
                    // The DetailLine fragments go in raw, without checking, so their own escaping
                    // through EscapeXmlAttribute is what keeps the output well-formed. Attribute
                    // values on HandDetails are escaped by the writer itself.
                    w.WriteRaw(Xml.ToString());
                    w.WriteRaw("</DetailLines>");

                    w.WriteEndElement();
                    w.WriteEndDocument();
                    w.Flush();
                    w.Close();

                    return hsb.ToString();
                }
                catch
                {
                    // Any failure while writing the document returns "", the same result as a
                    // parse error.
                    return "";

                }

            }


        }


        /// <summary>
        /// Returns the lowest free seat from 1 to 10. When all ten are taken it returns 1, so the
        /// caller's Add throws and its catch skips the seating.
        /// </summary>
        static int GetAvailableSeatForLateJoiner(Dictionary<int, PlayerSeat> PlayersAtSeats)
        {
            for (int x = 1; x <= 10; x++)
                if (!PlayersAtSeats.ContainsKey(x)) return x;
            return 1;
        }

        /// <summary>
        /// Null gives "". Otherwise SecurityElement.Escape replaces the characters that are special
        /// in XML (ampersand, angle brackets and both quote marks) with entities.
        /// </summary>
        private static string EscapeXmlAttribute(string value)
        {
            if (value == null) return "";
            return System.Security.SecurityElement.Escape(value);
        }

        /// <summary>
        /// Splits on spaces and expects year/month/day at index 1 and hours:minutes:seconds at
        /// index 3. A missing part or a non-number throws, which the header catch turns into an
        /// error.
        /// </summary>
        private static DateTime GetStartDateFromEverleafString(string DateString)
        {
            string[] splitArray = DateString.Split(' ');
            string ds = splitArray[1];
            string[] dateArray = ds.Split('/');
            string ts = splitArray[3];
            string[] timeArray = ts.Split(':');

            return new DateTime(int.Parse(dateArray[0]), int.Parse(dateArray[1]), int.Parse(dateArray[2]), int.Parse(timeArray[0]), int.Parse(timeArray[1]), int.Parse(timeArray[2]));
        }

        /// <summary>
        /// Copies the keys into a list first, so every value is set to 0 outside the dictionary
        /// enumeration.
        /// </summary>
        private static void ZeroOutPlayerPutIn(Dictionary<string, decimal> playerPutInThisStreet)
        {
            List<string> playerKeys = new List<string>();
            foreach (var player in playerPutInThisStreet)
            {
                playerKeys.Add(player.Key);
            }
            for (int z = 0; z < playerKeys.Count; z++)
            {
                playerPutInThisStreet[playerKeys[z]] = 0;
            }
        }

        /// <summary>
        /// Overwrites the saved amounts only when the street held any chips. A street where
        /// everyone checked leaves the previous street's amounts for the uncalled-bet step. A
        /// street of 0 and 0 keeps the earlier 10 and 4.
        /// </summary>
        private static void UpdateLastStreetBets(Dictionary<string, decimal> playerPutInThisStreet, Dictionary<string, decimal> playerPutInLastStreetWithAction)
        {
            decimal streetTotalPutIn = 0;

            foreach (KeyValuePair<string, decimal> item in playerPutInThisStreet)
            {
                KeyValuePair<string, decimal> kv = item;
                streetTotalPutIn = streetTotalPutIn + kv.Value;
            }

            if (streetTotalPutIn > 0)
            {
                foreach (KeyValuePair<string, decimal> item in playerPutInThisStreet)
                {
                    KeyValuePair<string, decimal> kv = item;
                    playerPutInLastStreetWithAction[kv.Key] = kv.Value;
                }
            }
        }

        /// <summary>
        /// Walks seat numbers upward from the given seat and returns the first occupied one. Past
        /// 10 it wraps once and continues from seat 1. A second pass beyond 10 throws "Seat Not
        /// Found". From seat 9, with players at 2 and 5, it checks 10, wraps and returns 2.
        /// </summary>
        private static int GetNextAvailableSeat(int Seat, Dictionary<int, PlayerSeat> PlayersAtSeats)
        {
            int ButtonPlus1 = Seat;

            bool Seat0IfNecessary = false;
            do
            {
                ButtonPlus1++;

                if (ButtonPlus1 > 10 && !Seat0IfNecessary)
                {
                    // Resetting to 0 lets the next increment start the wrapped search at seat 1.
                    // The flag makes sure the wrap happens only once.
                    ButtonPlus1 = 0;
                    Seat0IfNecessary = true;
                }
                else if (ButtonPlus1 > 10 && Seat0IfNecessary)
                {
                    throw new Exception("Seat Not Found");
                }
                else
                {
                    if (PlayersAtSeats.ContainsKey(ButtonPlus1))
                    {
                        return ButtonPlus1;
                    }
                }
            } while (ButtonPlus1 < 11);

            return 0;
        }

    }
}
