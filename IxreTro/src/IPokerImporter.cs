/*
 * Converts one poker hand history into a HandDetails XML string made of header attributes and
 * DetailLine elements. The history can be an XML game element or a plain-text export. ProcessHand
 * is the entry point: it sets the thread culture to en-US, passes text exports (a summary marker
 * plus a "GAME #" header) to ProcessPTExportHand, and otherwise reads players, game type, stakes,
 * date and the numbered rounds from the XML, handing each round to ProcessStreet. Both paths keep
 * per-player money in dictionaries keyed by name, which the action handlers update in order; those
 * running totals are how an all-in is classed as a bet, call or raise. Instead of XML, a call can
 * return "INVALID_GAME", "SKIP_HAND", "Parsing Error" or an empty string.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Net;
using System.Security;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Collections.Generic;

namespace IxreTro
{
    /// <summary>
    /// All members are static and nothing is kept between calls; each parse builds its own
    /// HandDetails and dictionaries, so separate hands do not share state.
    /// </summary>
    public class IPokerImporter
    { 
        /// <summary>
        /// Constant site metadata. HandSplitText joins two markers with "||": the opening of the
        /// XML game element and the text header prefix, the same two markers GetGameNumber looks
        /// for.
        /// </summary>
        public static string SiteName { get { return "IPoker"; } }
        public static int SiteID { get { return 4; } }
        public static string SiteShortName { get { return "IPK"; } }
        public static string HandSplitText { get { return "<game gamecode||GAME #"; } }

        /// <summary>
        /// Returns "\n" whatever the input. ProcessPTExportHand has already replaced every CRLF
        /// pair with "\n" before calling it, so one separator covers both line-ending styles.
        /// </summary>
        private static string GetLineBreak(string TheHand)
        {
            return "\n";
        }
        
        /// <summary>
        /// Picks the hand number from whichever format the text is in. When the hand contains both
        /// "($10,000,000.00" and "GAME #", it takes the text between "GAME #" and the following
        /// colon; otherwise it takes the gamecode attribute value of the game element. Filename is
        /// not read.
        /// </summary>
        public static string GetGameNumber(string Hand, string Filename)
        {
           if (Hand.Contains("($10,000,000.00") && Hand.Contains("GAME #"))
                return CommonFunctions.GetBetween(Hand, "GAME #", ":", false);
           else
                return CommonFunctions.GetBetween(Hand, "<game gamecode=\"", "\"", false);
        }

        /// <summary>
        /// Parses the plain-text format one line at a time, and each header, seat, blind, action
        /// and board line appends DetailLine strings to TheDLs in file order. totalPlayerPutInHand
        /// is reset at every board-card line, so when an all-in is classed it holds only money put
        /// in on the current street. Returns the XML, "INVALID_GAME" for an unrecognised game line,
        /// "Parsing Error" when no big blind or game number was found, or "" for fewer than two
        /// seated players; parse exceptions outside the guarded spots leave the method.
        /// </summary>
        public static string ProcessPTExportHand(string Hand, string Filename)
        {
            StringBuilder TheDLs = new StringBuilder();
            // Holds Shows lines for the hero's dealt cards and for revealed hands until the first
            // wins line, where they are copied into TheDLs. A hand with no wins line never outputs
            // them.
            StringBuilder ShowDownDLs = new StringBuilder();

            // Makes sure the buffered Shows lines are copied only once, even when several wins
            // lines follow for a split pot.
            bool ProcessedShowDownDLs = false;


            HandDetails HD = new HandDetails();
            HD.SiteName = "IPoker";

            // The first small-blind post is tagged PostedSB and the first ordinary big-blind post
            // PostedBB. These flags turn any later post of the same kind into a dead or extra
            // blind.
            bool PostedSB = false;
            bool PostedBB = false;

            #region GameLists

            // A seat line adds its player to PlayersAtSeats, totalPlayerPutInHand,
            // playerPutInThisStreet and startingStacks together. The action handlers index
            // totalPlayerPutInHand by name, so an action by a name with no parsed seat line throws
            // KeyNotFoundException out of the method.
            Dictionary<int, PlayerSeat> PlayersAtSeats = new Dictionary<int, PlayerSeat>();
            Dictionary<string, decimal> totalPlayerPutInHand = new Dictionary<string, decimal>();
            Dictionary<string, decimal> playerPutInThisStreet = new Dictionary<string, decimal>();
            Dictionary<string, decimal> startingStacks = new Dictionary<string, decimal>();
            Dictionary<string, decimal> endingStacks = new Dictionary<string, decimal>();
            Dictionary<string, string> nonHeroCards = new Dictionary<string, string>();
            Dictionary<string, decimal> WonLastedPot = new Dictionary<string, decimal>();
            Dictionary<string, decimal> winnings = new Dictionary<string, decimal>();

            #endregion
            // When the hand shows no dollar sign, the currency symbol is read from the header and
            // every occurrence is replaced with "$", so later amount parsing only has to strip
            // "$". Tournament hands read the text after "Table ". Cash hands read the
            // third-from-last space-separated word of the text GetBetween returns between ": " and
            // a newline.
            if (!Hand.Contains("$"))
            {
                string currency = "";
                string CurrencyString = "";
                try
                {
                    if (Hand.Contains(" Tournament "))
                    {
                        CurrencyString = CommonFunctions.GetBetween(Hand, "Table ", "\n", false);
                    }
                    else
                    {
                        CurrencyString = CommonFunctions.GetBetween(Hand, ": ", "\n", false);

                        string[] parts = CurrencyString.Split(new char[] { ' ' });

                        // With fewer than three words this index throws IndexOutOfRangeException.
                        // The catch below then records the hand as dollars.
                        CurrencyString = parts[parts.Length - 3];
                    }
                    // GetCurrency keeps the leading non-digit characters of the last word, so a
                    // word such as "€0.50" yields "€".
                    currency = GetCurrency(CurrencyString);

                    if (currency != "" && currency != "$")
                    {
                        // The replacement covers the whole hand, so seat stacks, blinds and
                        // actions all carry "$" afterwards. Any symbol other than the two pound
                        // forms listed is recorded as Euro.
                        Hand = Hand.Replace(currency, "$");
                        if (currency == "£" || currency == "Â£") HD.Currency = CurrencyType.Currency_GBP; else HD.Currency = CurrencyType.Currency_Euro;
                    }
                    else HD.Currency = CurrencyType.Currency_USD;
                }
                catch { HD.Currency = CurrencyType.Currency_USD; }
            }
            // Converting CRLF to LF first lets the split below use one separator.
            // RemoveEmptyEntries drops blank lines, so every entry has text.
            Hand = Hand.Replace("\r\n", "\n");

            string LineBreak = GetLineBreak(Hand);

            string[] Lines = Hand.Split(new string[] { LineBreak }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < Lines.Length; i++)
            {
                string Line = Lines[i];
                string nextLine = "";
                // nextLine is the following line, or "" on the last line; the header branch reads
                // the buy-in and table name from it.
                if (i + 1 < Lines.Length) nextLine = Lines[i + 1];
                // The game header sets the game number, game kind, stakes or buy-in, table name
                // and date before any seat or action line is read.
                if (Line.StartsWith("GAME #"))
                {
                    #region Line 1

                    HD.GameNumber = CommonFunctions.GetBetween(Line, "GAME #", ":", false);
                    // Hold'em variants are looked for in the header line itself, Omaha variants
                    // anywhere in the hand. The first matching branch wins, and a hand matching
                    // none returns "INVALID_GAME" at once.
                    if (Line.Contains("Texas Hold'em NL"))
                    {
                        HD.ThePokerGame = PokerGame.TexasHoldem;
                        HD.ThePokerGameType = PokerGameType.NLHoldem;
                    }
                    else if (Line.Contains("Texas Hold'em PL"))
                    {
                        HD.ThePokerGame = PokerGame.TexasHoldem;
                        HD.ThePokerGameType = PokerGameType.PLHoldem;
                    }
                    else if (Line.Contains("Texas Hold'em L"))
                    {
                        HD.ThePokerGame = PokerGame.TexasHoldem;
                        HD.ThePokerGameType = PokerGameType.LIMHoldem;
                    }
                    else if (Hand.Contains("Omaha NL"))
                    {
                        HD.ThePokerGame = PokerGame.Omaha;
                        HD.ThePokerGameType = PokerGameType.NLHoldem;
                    }
                    else if (Hand.Contains("Omaha PL"))
                    {
                        HD.ThePokerGame = PokerGame.Omaha;
                        HD.ThePokerGameType = PokerGameType.PLHoldem;
                    }
                    else if (Hand.Contains("Omaha L"))
                    {
                        HD.ThePokerGame = PokerGame.Omaha;
                        HD.ThePokerGameType = PokerGameType.LIMHoldem;
                    }
                    else
                    {
                        return "INVALID_GAME";
                    }

                    String BBString;
                    String BBStringTotal;
                    HD.IsTourney = Line.Contains(" Tournament ");
                    if (HD.IsTourney)
                    {
                        //buyin:+rake:
                        BBString = "";
                        String BuyInAroundCommas;
                        // The buy-in is the text from "$" (or from "Buy-In: $") up to "+" on the
                        // next line, and the entry fee is the text between "+$" and ")". If
                        // decimal.Parse rejects either text, the empty catch leaves that field
                        // unset by this code.
                        if (nextLine.Contains("Buy-In: "))
                            BuyInAroundCommas = CommonFunctions.GetBetween(nextLine, "Buy-In: $", "+", false);
                        else
                            BuyInAroundCommas = CommonFunctions.GetBetween(nextLine, "$", "+", false);
                        try
                        {
                            HD.TourneyBuyin = decimal.Parse(BuyInAroundCommas);
                        }
                        catch { }
                        String RipOffAroundCommas = CommonFunctions.GetBetween(nextLine, "+$", ")", true);
                        try
                        {
                            HD.TourneyEntryFee = decimal.Parse(RipOffAroundCommas);
                        }
                        catch { }
                        // A "Table name,number (" line supplies both values; without a comma the
                        // table name is also used as the tourney number. Example: "Table Alpha,123
                        // (" passes "Alpha" to FixTableName and sets tourney number "123".
                        if (nextLine.StartsWith("Table "))
                        {
                            String TableName = CommonFunctions.GetBetween(nextLine, "Table ", " (", false);
                            if (TableName.Contains(","))
                            {
                                String[] parts1 = TableName.Split(',');
                                HD.TableName = CommonFunctions.FixTableName(parts1[0]);
                                HD.TourneyNumber = parts1[1];
                            }
                            else
                            {
                                HD.TableName = CommonFunctions.FixTableName(TableName);
                                HD.TourneyNumber = HD.TableName;
                            }
                        }

                        // Date and time are the first two space-separated words of the text
                        // GetBetween returns after "Tournament ".
                        BBStringTotal = CommonFunctions.GetBetween(Line, "Tournament ", "", true);
                        String[] TempArr = BBStringTotal.Split(' ');

                        String[] DateParts = TempArr[0].Split('-');
                        String[] TimeParts = TempArr[1].Split(':');

                        // Three date layouts are accepted: slash-separated year/month/day;
                        // dash-separated day-monthname-year such as "25-SEP-2020", which gives 25
                        // Sep 2020 through GetMonthInteger; and dash-separated numeric
                        // year-month-day. A slash date that does not split into three parts leaves
                        // HandDate unset. Non-numeric parts throw FormatException out of the
                        // method.
                        if (DateParts.Length == 1)
                        {
                            DateParts = TempArr[0].Split('/');
                            if (DateParts.Length == 3) 
                                HD.HandDate = new DateTime(int.Parse(DateParts[0]), int.Parse(DateParts[1]), 
                                                            int.Parse(DateParts[2]), int.Parse(TimeParts[0]), 
                                                            int.Parse(TimeParts[1]), int.Parse(TimeParts[2]));
                        }
                        else if (!Char.IsNumber(DateParts[1][0]))
                            HD.HandDate = new DateTime(int.Parse(DateParts[2]), GetMonthInteger(DateParts[1].ToUpper()), 
                                                        int.Parse(DateParts[0]), int.Parse(TimeParts[0]), 
                                                        int.Parse(TimeParts[1]), int.Parse(TimeParts[2]));
                        else
                            HD.HandDate = new DateTime(int.Parse(DateParts[0]), int.Parse(DateParts[1]), 
                                                        int.Parse(DateParts[2]), int.Parse(TimeParts[0]), 
                                                        int.Parse(TimeParts[1]), int.Parse(TimeParts[2]));

                    }
                    else
                    {
                        //(Bovada Hold'em NL Zoom ($0.01/$0.02) - 2019/02/02 20:18:35)
                        BBString = CommonFunctions.GetBetween(Line, "$", " ", false);
                        
                        // Stakes are read from the text between the first "$" and the next space.
                        // Example: "0.05/$0.10" becomes small blind 0.05 and big blind 0.10 once
                        // the remaining "$" is removed and the text is split on "/".
                        String BBString1 = BBString.Replace("$", "");
                        HD.SmallBlindAmount = decimal.Parse(BBString1.Split('/')[0]);
                        HD.BigBlindAmount = decimal.Parse(BBString1.Split('/')[1]);
                        // Limit stakes are halved into the blinds: 0.10/0.20 becomes small blind
                        // 0.05 and big blind 0.10.
                        if (HD.ThePokerGameType == PokerGameType.LIMHoldem)
                        {
                            HD.BigBlindAmount = HD.BigBlindAmount / 2;
                            HD.SmallBlindAmount = HD.SmallBlindAmount / 2;
                        }
                        // The cash table name is everything after the six-character "Table "
                        // prefix of the next line.
                        if (nextLine.StartsWith("Table "))
                        {
                            HD.TableName = CommonFunctions.FixTableName(nextLine.Substring(6));
                        }

                        // The date is read from the text that follows the stakes token. For a line
                        // ending "0.05/$0.10 2020-09-25 19:34:28", TempArr holds "2020-09-25" and
                        // "19:34:28", giving 25 Sep 2020 19:34:28.
                        BBStringTotal = Line.Substring(Line.IndexOf(BBString) + BBString.Length).Trim();
                        String[] TempArr = BBStringTotal.Split(' ');

                        String[] DateParts = TempArr[0].Split('-');
                        String[] TimeParts = TempArr[1].Split(':');

                        // Unlike the tournament branch, a slash date here may also carry a month
                        // name: "25/SEP/2020" gives year 2020, month 9, day 25.
                        if (DateParts.Length == 1)
                        {
                            DateParts = TempArr[0].Split('/');
                            if (DateParts.Length == 3)
                            {
                                if (!Char.IsNumber(DateParts[1][0]))
                                    HD.HandDate = new DateTime(int.Parse(DateParts[2]), GetMonthInteger(DateParts[1].ToUpper()), int.Parse(DateParts[0]), int.Parse(TimeParts[0]), int.Parse(TimeParts[1]), int.Parse(TimeParts[2]));
                                else
                                    HD.HandDate = new DateTime(int.Parse(DateParts[0]), int.Parse(DateParts[1]), int.Parse(DateParts[2]), int.Parse(TimeParts[0]), int.Parse(TimeParts[1]), int.Parse(TimeParts[2]));

                            }
                        }
                        else if (!Char.IsNumber(DateParts[1][0]))
                            HD.HandDate = new DateTime(int.Parse(DateParts[2]), GetMonthInteger(DateParts[1].ToUpper()), int.Parse(DateParts[0]), int.Parse(TimeParts[0]), int.Parse(TimeParts[1]), int.Parse(TimeParts[2]));
                        else
                            HD.HandDate = new DateTime(int.Parse(DateParts[0]), int.Parse(DateParts[1]), int.Parse(DateParts[2]), int.Parse(TimeParts[0]), int.Parse(TimeParts[1]), int.Parse(TimeParts[2]));

                    }

                    #endregion
                }
                else if (Line.StartsWith("Seat ") && Line.Contains(": "))
                {
                    #region Seats
                    // A seat line has the form "Seat 3: Name (stack)". The name runs from ": " to
                    // " (", the seat number from the first space to the colon, and the stack is
                    // the bracketed text with "$" and " in chips" removed. A number or stack that
                    // fails to parse throws before anything is appended, and the catch skips the
                    // line.
                    try
                    {
                        string PlayerName = CommonFunctions.GetBetween(Line, ": ", " (", false);
                        int SeatNumber = int.Parse(CommonFunctions.GetBetween(Line, " ", ":", false));
                        string StackString = CommonFunctions.GetBetween(Line, "(", ")", false).Replace("$", "").Replace(" in chips", "");
                        // A stack text starting "10.000." is forced to 10000000. A stack of
                        // exactly 10000000 is replaced by a multiple of the big blind known at
                        // this point: 200 for cash games, 100 for tournaments. With a 0.10 big
                        // blind, such a cash stack becomes 20.
                        if (StackString.StartsWith("10.000.")) StackString = "10000000";
                        decimal ChipsInDollars = decimal.Parse(StackString);

                        if (ChipsInDollars == 10000000m)
                        {
                            if (!HD.IsTourney)
                                ChipsInDollars = HD.BigBlindAmount * 200m;
                            else
                                ChipsInDollars = HD.BigBlindAmount * 100m;
                        }

                        
                        // The Seat line is appended before any action line for that player,
                        // because seat lines come first in the loop's output.
                        TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + SeatNumber + "\" StackSize=\"" + ChipsInDollars + "\"/>\n");
                        // The seat whose line contains ") DEALER" becomes the button seat.
                        if (Line.Contains(") DEALER"))
                        {
                            HD.ButtonSeat = SeatNumber;
                        }

                        #region Populate Dictionaries

                        // Every seated player starts at zero in both put-in dictionaries, which
                        // the handlers below rely on when they index by name.
                        PlayerSeat NewHero = new PlayerSeat();
                        NewHero.PlayerName = PlayerName;
                        NewHero.StackSize = ChipsInDollars;
                        NewHero.SeatNumber = SeatNumber;
                        PlayersAtSeats.Add(SeatNumber, NewHero);
                        totalPlayerPutInHand.Add(PlayerName, 0);
                        playerPutInThisStreet.Add(PlayerName, 0);
                        startingStacks.Add(PlayerName, ChipsInDollars);
                        #endregion
                    }
                    catch (Exception) { }

                    #endregion
                }
                else if (Line.EndsWith(": Fold"))
                {
                    #region Folds

                    // The name is everything before the last ": Fold", so a name that itself
                    // contains ": " still parses.
                    string PlayerName = Line.Substring(0, Line.LastIndexOf(": Fold"));
                    TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Folds\" />\n");
                    #endregion
                }
                else
                {
                    // Calls, bets and raises add their amount to the player's running total;
                    // checks and folds carry no amount.
                    if (Line.Contains(": Call "))
                    {
                        #region Calls

                        string PlayerName = Line.Substring(0, Line.IndexOf(": Call "));
                        // The amount is the text after ": Call " with "$" removed. decimal.Parse
                        // uses the thread culture, which ProcessHand sets to en-US before it
                        // delegates here.
                        string PlayerAction = CommonFunctions.GetBetween(Line, ": Call ", "", true).Replace("$", "");
                        decimal PlayerActionFinal = decimal.Parse(PlayerAction);
                        totalPlayerPutInHand[PlayerName] = totalPlayerPutInHand[PlayerName] + PlayerActionFinal;
                        TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Calls\" Amount=\"" + PlayerActionFinal + "\"/>\n");

                        #endregion
                    }
                    else if (Line.EndsWith(": Check"))
                    {
                        #region Checks

                        string PlayerName = Line.Substring(0, Line.LastIndexOf(": Check"));
                        TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Checks\"/>\n");

                        #endregion
                    }
                    else if (Line.Contains(": Bet "))
                    {
                        #region Bets
                        string PlayerName = Line.Substring(0, Line.LastIndexOf(": Bet "));
                        string PlayerAction = CommonFunctions.GetBetween(Line, ": Bet ", "", true).Replace("$", "");
                        decimal PlayerActionFinal = decimal.Parse(PlayerAction);
                        totalPlayerPutInHand[PlayerName] = totalPlayerPutInHand[PlayerName] + PlayerActionFinal;
                        TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Bets\" Amount=\"" + PlayerActionFinal + "\"/>\n");

                        #endregion
                    }
                    else if (Line.Contains(": Raise "))
                    {
                        #region Raises

                        // When the line carries " (NF) ", the marker is removed and the player's
                        // running total is subtracted from the stated figure. Example: with 0.10
                        // already in, "Raise (NF) $0.40" is recorded as a raise of 0.30.
                        bool NoFlop = false;
                        if (Line.Contains(" (NF) "))
                        {
                            Line = Line.Replace(" (NF) ", " ");
                            NoFlop = true;
                        }

                        // LastIndexOf is used so the player name keeps any earlier occurrence of
                        // ": Raise ".
                        string PlayerName = Line.Substring(0, Line.LastIndexOf(": Raise "));
                        string PlayerAction = CommonFunctions.GetBetween(Line, ": Raise ", "", true).Replace("$", "");
                        decimal PlayerActionFinal = decimal.Parse(PlayerAction);
                        if (NoFlop)
                            PlayerActionFinal = PlayerActionFinal - totalPlayerPutInHand[PlayerName];
                        totalPlayerPutInHand[PlayerName] = totalPlayerPutInHand[PlayerName] + PlayerActionFinal;
                        TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Raises\" Amount=\"" + PlayerActionFinal + "\"/>\n");

                        #endregion
                    }
                    else if (Line.Contains(": Allin "))
                    {
                        #region All ins

                        // The line gives no action kind, so the amount is compared with the
                        // largest total anyone has in. With nothing in yet it is a bet; if the
                        // player's new total does not exceed that largest total it is a call;
                        // otherwise it is a raise. Example: largest 1.00, player has 0.20 in; an
                        // all-in of 0.50 makes 0.70, a call, and 2.00 makes 2.20, a raise.
                        string PlayerName = Line.Substring(0, Line.IndexOf(": Allin "));
                        string PlayerAction = CommonFunctions.GetBetween(Line, ": Allin ", "", true).Replace("$", "");
                        decimal PlayerActionFinal = decimal.Parse(PlayerAction);

                        decimal HighestTotal = 0m;
                        foreach (KeyValuePair<string, decimal> kvp in totalPlayerPutInHand)
                        {
                            if (kvp.Value > HighestTotal)
                                HighestTotal = kvp.Value;
                        }


                        if (HighestTotal == 0m)
                        {
                            TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Bets\" Amount=\"" + PlayerActionFinal + "\"/>\n");
                        }
                        else if (HighestTotal >= PlayerActionFinal + totalPlayerPutInHand[PlayerName])
                        {
                            TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Calls\" Amount=\"" + PlayerActionFinal + "\"/>\n");
                        }
                        else
                        {
                            TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Raises\" Amount=\"" + PlayerActionFinal + "\"/>\n");
                        }



                        // Both dictionaries grow by the all-in amount, but the comparisons in this
                        // method read only totalPlayerPutInHand.
                        totalPlayerPutInHand[PlayerName] = totalPlayerPutInHand[PlayerName] + PlayerActionFinal;
                        playerPutInThisStreet[PlayerName] = playerPutInThisStreet[PlayerName] + PlayerActionFinal;

                        #endregion
                    }
                    else if (Line.StartsWith("*** FLOP *** ["))
                    {
                        #region Flop
                        //*** FLOP *** [8h Jd 2d]
                        ZeroOutPlayerPutIn(totalPlayerPutInHand);

                        // Board cards come from the bracketed text with "10" shortened to "T".
                        // Each space-separated token has its two characters swapped and the former
                        // first one lowercased, so "H10" becomes "HT" and then "Th". The totals
                        // were just zeroed, so all-in checks on this street compare only money put
                        // in on it.
                        string CardString = CommonFunctions.GetBetween(Line, "[", "]", true).Replace("10", "T");
                        string Cards = "";

                        string[] cbs = CardString.Split(new char[] { ' ' });

                        foreach (string crd in cbs)
                        {
                            Cards += crd[1].ToString() + crd[0].ToString().ToLower();
                        }

                        TheDLs.Append("<DetailLine Action=\"DealingFlop\" Cards=\"" + EscapeAttribute(Cards) + "\" />\n");

                        #endregion
                    }
                    else if (Line.StartsWith("*** TURN *** ["))
                    {
                        #region Turn

                        // Same reset and character swap as the flop, for one card: only the first
                        // two characters of the bracketed text are used.
                        ZeroOutPlayerPutIn(totalPlayerPutInHand);
                        string CardString = CommonFunctions.GetBetween(Line, "[", "]", true).Replace("10", "T");
                        TheDLs.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + EscapeAttribute(CardString[1].ToString() + CardString[0].ToString().ToLower()) + "\" />\n");

                        #endregion
                    }
                    else if (Line.StartsWith("*** RIVER *** ["))
                    {
                        #region RIVER

                        // The river resets the totals and converts its single card the same way as
                        // the turn.
                        ZeroOutPlayerPutIn(totalPlayerPutInHand);
                        string CardString = CommonFunctions.GetBetween(Line, "[", "]", true).Replace("10", "T");
                        TheDLs.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + EscapeAttribute(CardString[1].ToString() + CardString[0].ToString().ToLower()) + "\" />\n");


                        #endregion
                    }
                    else if (Line.Contains(": Post SB"))
                    {
                        #region SB

                        // The first small-blind post is PostedSB and counts toward the player's
                        // total; any later one is PostedDead and is not added. In tournaments the
                        // posted amount becomes the small blind only when it is below the poster's
                        // starting stack, so a post equal to the whole stack leaves the level
                        // unchanged.
                        string PlayerName = Line.Substring(0, Line.LastIndexOf(": Post SB")).Trim();
                        decimal ChipsInDollars = decimal.Parse(CommonFunctions.GetBetween(Line, ": Post SB", "", true).Replace("$", ""));
                        if (PostedSB)
                        {
                            TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedDead\" Amount=\"" + ChipsInDollars + "\"/>\n");
                        }
                        else
                        {
                            TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedSB\" Amount=\"" + ChipsInDollars + "\"/>\n");
                            totalPlayerPutInHand[PlayerName] = totalPlayerPutInHand[PlayerName] + ChipsInDollars;
                            PostedSB = true;
                        }

                        if ((HD.IsTourney) && (ChipsInDollars < startingStacks[PlayerName]))
                            HD.SmallBlindAmount = ChipsInDollars;

                        #endregion
                    }
                    else if (Line.Contains(": Post BB"))
                    {
                        #region BB


                        string PlayerName = Line.Substring(0, Line.LastIndexOf(": Post BB")).Trim();
                        decimal ChipsInDollars = decimal.Parse(CommonFunctions.GetBetween(Line, ": Post BB", "", true).Replace("$", ""));


                        // When a big blind is already known and the post is larger, the excess is
                        // split off as dead money. Example: with a 0.10 big blind, a post of 0.15
                        // gives PostedDead 0.05 and PostedBlind 0.10, and only 0.10 is added to
                        // the total. A second ordinary post becomes PostedBlind.
                        if ((HD.BigBlindAmount > 0m) && (HD.BigBlindAmount < ChipsInDollars))
                        {
                            decimal DeadPlayerPaid = ChipsInDollars - HD.BigBlindAmount;
                            ChipsInDollars = ChipsInDollars - DeadPlayerPaid;

                            TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedDead\" Amount=\"" + DeadPlayerPaid + "\"/>\n");
                            TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedBlind\" Amount=\"" + ChipsInDollars + "\"/>\n");
                        }
                        else if (PostedBB)
                        {
                            TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedBlind\" Amount=\"" + ChipsInDollars + "\"/>\n");
                        }
                        else
                        {
                            TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"PostedBB\" Amount=\"" + ChipsInDollars + "\"/>\n");
                            PostedBB = true;
                        }

                        totalPlayerPutInHand[PlayerName] = totalPlayerPutInHand[PlayerName] + ChipsInDollars;


                        // As with the small blind, a tournament post below the poster's starting
                        // stack sets the big-blind level, which overrides anything read from the
                        // header.
                        if ((HD.IsTourney) && (ChipsInDollars < startingStacks[PlayerName]))
                            HD.BigBlindAmount = ChipsInDollars;
                        #endregion
                    }
                    else if (Line.Contains(": wins "))
                    {
                        #region Wins

                        // On the first wins line the buffered Shows lines are appended ahead of
                        // it, so revealed cards come before every Wins line.
                        if (!ProcessedShowDownDLs)
                        {
                            ProcessedShowDownDLs = true;
                            TheDLs.Append(ShowDownDLs.ToString());
                        }

                        string PlayerName = Line.Substring(0, Line.LastIndexOf(": wins "));
                        decimal ChipsInDollars = decimal.Parse(CommonFunctions.GetBetween(Line, ": wins ", "", true).Replace("$", ""));

                        TheDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Wins\" Amount=\"" + ChipsInDollars + "\"/>\n");
                        #endregion
                    }
                    else if (Line.StartsWith("Dealt to "))
                    {
                        #region Hero Cards
                        
                        // The hero's cards are buffered as a Shows line, not written at once.
                        // Spaces are removed before indexing, so Hold'em reads four characters and
                        // Omaha eight, and each pair is swapped and lowercased as on the board. A
                        // shorter string throws IndexOutOfRangeException out of the method.
                        string PlayerName = CommonFunctions.GetBetween(Line, "Dealt to ", " [", false);
                        string CardString = CommonFunctions.GetBetween(Line, "[", "]", true).Replace(" ", "").Replace("10", "T");
                        string Cards = "";
                        if (HD.ThePokerGame == PokerGame.TexasHoldem)
                            Cards = CardString[1].ToString() + CardString[0].ToString().ToLower() + CardString[3].ToString() + CardString[2].ToString().ToLower();
                        else
                            Cards = CardString[1].ToString() + CardString[0].ToString().ToLower()
                                    + CardString[3].ToString() + CardString[2].ToString().ToLower()
                                    + CardString[5].ToString() + CardString[4].ToString().ToLower()
                                    + CardString[7].ToString() + CardString[6].ToString().ToLower();

                        ShowDownDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Shows\" Cards=\"" + EscapeAttribute(Cards) + "\"/>\n");


                        #endregion
                    }
                    else if (Line.Contains(": Shows"))
                    {
                        #region Non Hero hole cards

                        // Cards shown as "xx" produce a Shows line with empty Cards; any other
                        // cards are converted like the hero's.
                        string PlayerName = Line.Substring(0, Line.IndexOf(": Shows "));
                        string CardString = CommonFunctions.GetBetween(Line, "[", "]", true).Replace(" ", "").Replace("10", "T");
                        string Cards = "";
                        if (CardString != "xx")
                        {
                            if (HD.ThePokerGame == PokerGame.TexasHoldem)
                                Cards = CardString[1].ToString() + CardString[0].ToString().ToLower() + CardString[3].ToString() + CardString[2].ToString().ToLower();
                            else
                                Cards = CardString[1].ToString() + CardString[0].ToString().ToLower()
                                        + CardString[3].ToString() + CardString[2].ToString().ToLower()
                                        + CardString[5].ToString() + CardString[4].ToString().ToLower()
                                        + CardString[7].ToString() + CardString[6].ToString().ToLower();
                       }
                        ShowDownDLs.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerName) + "\" Action=\"Shows\" Cards=\"" + EscapeAttribute(Cards) + "\"/>\n");

                        #endregion
                    }
                    else if (Line == "*** HOLE CARDS ***")
                    {
                        #region New Hand

                        // The DealingDownCards marker goes wherever the hole-cards header sits in
                        // the text, normally after the blind posts.
                        TheDLs.Append("<DetailLine Action=\"DealingDownCards\" />\n");

                        #endregion
                    }
                    else if (Line == "*** SUMMARY ***")
                    {
                        // Only the summary header is skipped; the loop still reads the lines after
                        // it, so wins lines there reach the branches above.
                        continue;
                    }
                }
            }

            #region Error Checking


            // A missing blind is derived from the other: a big blind of 0.50 with no small blind
            // gives 0.25. If both are zero, the hand is marked as an error below.
            if (HD.SmallBlindAmount == 0m)
                HD.SmallBlindAmount = HD.BigBlindAmount / 2.0m;
            if (HD.BigBlindAmount == 0m)
                HD.BigBlindAmount = HD.SmallBlindAmount * 2.0m;

            if ((HD.BigBlindAmount == 0m) || (HD.GameNumber == ""))
                HD.IsError = true;

            if (HD.IsError) return "Parsing Error";
            // The error test runs first, so a hand missing its game number reports "Parsing Error"
            // even when it also has fewer than two players.
            if (PlayersAtSeats.Count < 2) return "";

            // playerPutInThisStreet has one entry per parsed seat: two or fewer seats give 2,
            // three to six give 6, seven or more give 10.
            if (playerPutInThisStreet.Count > 2)
                if (playerPutInThisStreet.Count > 6)
                    HD.MaxTableSeats = 10;
                else
                    HD.MaxTableSeats = 6;
            else
                HD.MaxTableSeats = 2;

            StringBuilder FinalHand = new StringBuilder();

            // Only the header attributes go through XmlWriter, which escapes them. Detail lines
            // are written raw, so every name and card string in them was passed through
            // EscapeAttribute when it was built. Writing into a StringBuilder, the XML declaration
            // names UTF-16.
            XmlWriter xmlWriter = XmlWriter.Create(FinalHand);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("HandDetails");

            // This header has no rebuy, tourney type, table count, size or speed attributes; only
            // ProcessHand writes those.
            xmlWriter.WriteAttributeString("SiteName", HD.SiteName);
            xmlWriter.WriteAttributeString("GameNumber", HD.GameNumber);
            xmlWriter.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(HD.ThePokerGame));
            xmlWriter.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(HD.ThePokerGameType));
            xmlWriter.WriteAttributeString("BigBlindAmount", HD.BigBlindAmount.ToString());
            xmlWriter.WriteAttributeString("SmallBlindAmount", HD.SmallBlindAmount.ToString());
            xmlWriter.WriteAttributeString("Ante", HD.Ante.ToString());
            // The "MMM" month uses the current culture, giving English abbreviations under en-US,
            // e.g. "Sep 25,2020 19:34:28".
            xmlWriter.WriteAttributeString("HandDate", HD.HandDate.ToString("MMM dd,yyyy HH:mm:ss"));
            xmlWriter.WriteAttributeString("TableName", HD.TableName);
            xmlWriter.WriteAttributeString("RealMoney", HD.IsRealMoney.ToString());
            xmlWriter.WriteAttributeString("IsTourney", HD.IsTourney.ToString());
            xmlWriter.WriteAttributeString("TourneyBuyin", HD.TourneyBuyin.ToString());
            xmlWriter.WriteAttributeString("TourneyEntryFee", HD.TourneyEntryFee.ToString());
            xmlWriter.WriteAttributeString("TourneyNumber", HD.TourneyNumber);
            xmlWriter.WriteAttributeString("ButtonSeat", HD.ButtonSeat.ToString());
            xmlWriter.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(HD.Currency));
            xmlWriter.WriteAttributeString("MaxSeats", HD.MaxTableSeats.ToString());
            xmlWriter.WriteRaw("\n<DetailLines>\n");
            xmlWriter.WriteRaw(TheDLs.ToString());
            xmlWriter.WriteRaw("</DetailLines>");
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            xmlWriter.Close();

            #endregion

            return FinalHand.ToString();
        }
        /// <summary>
        /// Returns the leading non-digit characters of the last space-separated word: "NL €0.50"
        /// gives "€" and "0.50" gives "". An empty input gives "", because splitting it yields one
        /// empty part.
        /// </summary>
        private static string GetCurrency(string GameTypeString)
        {
            string currency = "";

            //parse each character to see if it is a character or a int.

            var x = GameTypeString;

            string[] parts = x.Split(new char[] { ' ' });

            string lstpart = parts[parts.Length - 1];

            foreach (char c in lstpart)
            {
                if (Char.IsDigit(c))
                {
                    break;
                }
                currency = currency + c;
            }

            return currency;
        }
        /// <summary>
        /// Parses the XML format. The order is: normalise currency, read players, game type,
        /// tournament or cash details and date, then process rounds 0 to 4 through ProcessStreet,
        /// which shares the money dictionaries with this method. After that it writes wins, shown
        /// cards and, for tournaments, field size and finishing places, then the header. It can
        /// return early with "INVALID_GAME", "Parsing Error", "SKIP_HAND" or "".
        /// </summary>
        public static string ProcessHand(string Hand, string Filename)
        {
            // Setting en-US on the calling thread makes decimal.Parse, decimal output and the
            // "MMM" date format use dot decimals and English month names on both paths. The
            // setting stays on the thread after the call returns.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            
            // A hand with both a summary marker and a "GAME #" header is in the text format and is
            // handled entirely by ProcessPTExportHand.
            if ((Hand.Contains("*** SUMMARY ***")) && (Hand.Contains("GAME #")))
            {
                return ProcessPTExportHand(Hand, Filename);
            }

            Hand = Hand.Replace("\r\n", "\n");
            string currency = "";
            string BuyInCurrencyString = "";
            decimal HeroWinnings = 0;


            try
            {
                // The table currency comes from the first chips attribute, or from the first sum
                // attribute when there is no chips attribute.
                if (Hand.Contains("chips=\""))
                    currency = GetCurrency(CommonFunctions.GetBetween(Hand, "chips=\"", "\"", false));
                else if (Hand.Contains("sum=\""))
                    currency = GetCurrency(CommonFunctions.GetBetween(Hand, "sum=\"", "\"", false));

                // The buy-in currency is tried from <buyin>, then <totalbuyin>, then the gametype
                // element. It is replaced separately only when it is not "$", differs from the
                // table currency and contains no "/".
                BuyInCurrencyString = "";
                if (Hand.Contains("<buyin>"))
                    BuyInCurrencyString = GetCurrency(CommonFunctions.GetBetween(Hand, "<buyin>", "</buyin>", false));
                if ((BuyInCurrencyString == "") && (Hand.Contains("totalbuyin>")))
                    BuyInCurrencyString = GetCurrency(CommonFunctions.GetBetween(Hand, "totalbuyin>", "</totalbuyin>", false));
                if (BuyInCurrencyString == "")
                    BuyInCurrencyString = GetCurrency(CommonFunctions.GetBetween(Hand, "gametype>", "</gametype>", false));

                if ((BuyInCurrencyString != "") && (BuyInCurrencyString != "$") && (BuyInCurrencyString != currency) && !BuyInCurrencyString.Contains("/"))
                    Hand = Hand.Replace(BuyInCurrencyString, "$");

                // The table currency replacement runs last. Any exception in this block is
                // swallowed, and parsing continues with whatever replacements had already been
                // made.
                if ((currency != "") && (currency != "$"))
                    Hand = Hand.Replace(currency, "$");
            }
            catch { }


            StringBuilder Details = new StringBuilder();
            HandDetails HD = new HandDetails();
            HD.SiteName = "IPoker";
            HD.IsRealMoney = true;

            // GBP is chosen by a GBP currency element or a pound symbol. Every other non-dollar
            // symbol becomes Euro, and an empty or "$" symbol gives USD.
            if ((currency != "$") && (currency != ""))
            {
                if ((Hand.Contains("<currency>GBP</currency>")) || (currency == "£") || (currency == "Â£")) HD.Currency = CurrencyType.Currency_GBP; else HD.Currency = CurrencyType.Currency_Euro;
            }
            else HD.Currency = CurrencyType.Currency_USD;

            // After the symbol replacement these leftover sequences are normalised: "$G" and "$á"
            // become "$", and "$Ã¡" is removed.
            Hand = Hand.Replace("$G", "$").Replace("$á", "$").Replace("$Ã¡", "");


            string HeroName = "";
            // TotInHand sums every seated stack. The tournament section uses it to estimate field
            // size and table count.
            decimal TotInHand = 0m;
            int finishNumber = 0;
            decimal TotalTourneyMoney = 0;
            #region GameLists

            // endingStacks holds each player's chips attribute as read. startingStacks starts
            // empty and collects win amounts at the end. WonLastedPot holds each player's win
            // attribute. All three feed GetCalculatedFinishes for tournaments.
            Dictionary<int, PlayerSeat> PlayersAtSeats = new Dictionary<int, PlayerSeat>();
            Dictionary<string, decimal> totalPlayerPutInHand = new Dictionary<string, decimal>();
            Dictionary<string, decimal> playerPutInThisStreet = new Dictionary<string, decimal>();
            Dictionary<string, decimal> startingStacks = new Dictionary<string, decimal>();
            Dictionary<string, decimal> endingStacks = new Dictionary<string, decimal>();
            Dictionary<string, string> nonHeroCards = new Dictionary<string, string>();
            Dictionary<string, decimal> WonLastedPot = new Dictionary<string, decimal>();
            Dictionary<string, decimal> winnings = new Dictionary<string, decimal>();

            #endregion


            #region Process Player Lines

            {
                // The players element is split on "<player", so each piece holds one player's
                // attributes. A piece with no name attribute, such as text before the first
                // player, is skipped.
                string PlayerText = CommonFunctions.GetBetween(Hand, "<players>", "</players>", false);

                string[] PlayerLines = PlayerText.Split(new string[] { "<player" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string Line in PlayerLines)
                {
                    string PlayerName = CommonFunctions.GetBetween(Line, "name=\"", "\"", false);
                    if (PlayerName != "")
                    {
                        #region Regular Player Seat - Not Overflow
                        // A seat attribute that int.Parse rejects throws out of ProcessHand, as
                        // does a repeated seat number or name, because the dictionaries below use
                        // Add.
                        int TheSeat = int.Parse(CommonFunctions.GetBetween(Line, "seat=\"", "\"", false));
                        string sChipsInDollars = CommonFunctions.GetBetween(Line, "chips=\"", "\"", false);
                        decimal ChipsInDollars = CommonFunctions.ParseCurrency(sChipsInDollars);
                        // A chips value of exactly 10000000 is recorded as 100000.
                        if (ChipsInDollars == 10000000m)
                            ChipsInDollars = 100000m;

                        // The win attribute goes to WonLastedPot, and a positive return attribute
                        // goes to winnings; both later produce Wins lines.
                        decimal tpWon = CommonFunctions.ParseCurrency(CommonFunctions.GetBetween(Line, "win=\"", "\"", false));
                        decimal tpBet = CommonFunctions.ParseCurrency(CommonFunctions.GetBetween(Line, "bet=\"", "\"", false));
                        if (Line.Contains("return="))
                        {
                            decimal tpReturn = CommonFunctions.ParseCurrency(CommonFunctions.GetBetween(Line, "return=\"", "\"", false));
                            if (tpReturn > 0m)
                            {
                                winnings.Add(PlayerName,tpReturn);
                            }
                        }

                        // Names come from XML attribute text, so they are decoded and then
                        // re-escaped once by EscapeEncodedAttribute.
                        Details.Append("<DetailLine PlayerName=\"" + EscapeEncodedAttribute(PlayerName) + "\" Action=\"Seat\" SeatNumber=\"" + TheSeat + "\" StackSize=\"" + ChipsInDollars + "\"/>\n");
                        // The player element with dealer="1" gives the button seat.
                        if (Line.Contains("dealer=\"1\""))
                            HD.ButtonSeat = TheSeat;


                        #region Populate Dictionaries

                        PlayerSeat NewHero = new PlayerSeat();
                        NewHero.PlayerName = PlayerName;
                        NewHero.StackSize = ChipsInDollars;
                        NewHero.SeatNumber = TheSeat;
                        PlayersAtSeats.Add(TheSeat, NewHero);
                        totalPlayerPutInHand.Add(PlayerName, 0);
                        playerPutInThisStreet.Add(PlayerName, 0);
                        endingStacks.Add(PlayerName, ChipsInDollars);
                        WonLastedPot.Add(PlayerName,tpWon);
                        TotInHand += ChipsInDollars;
                        #endregion

                        #endregion
                    }
                }
            }

            #endregion

            #region Game Info

            // The game number is the gamecode attribute of the game element; an empty value makes
            // the hand an error later.
            HD.GameNumber = CommonFunctions.GetBetween(Hand, "<game gamecode=\"", "\"", false);
            // Game type is matched on both gametype element values and text header forms, and the
            // first match wins. A bare "<gametype>Holdem " is the last fallback and counts as No
            // Limit Hold'em. No gametype element at all returns "Parsing Error"; an unrecognised
            // one returns "INVALID_GAME".
            if ((Hand.Contains("<gametype>NLH") || Hand.Contains("<gametype>Holdem SL") || Hand.Contains("<gametype>Holdem NL")) || Hand.Contains("Texas Hold'em NL ") || Hand.Contains("<gametype>Hold'em NL"))
            {
                HD.ThePokerGame = PokerGame.TexasHoldem;
                HD.ThePokerGameType = PokerGameType.NLHoldem;
            }
            else if (Hand.Contains("<gametype>PLH") || Hand.Contains("<gametype>Holdem PL") || Hand.Contains("Texas Hold'em PL ") || Hand.Contains("<gametype>Hold'em PL"))
            {
                HD.ThePokerGame = PokerGame.TexasHoldem;
                HD.ThePokerGameType = PokerGameType.PLHoldem;
            }
            else if (Hand.Contains("<gametype>LH") || Hand.Contains("<gametype>Holdem L") || Hand.Contains("Texas Hold'em L ") || Hand.Contains("<gametype>Hold'em L"))
            {
                HD.ThePokerGame = PokerGame.TexasHoldem;
                HD.ThePokerGameType = PokerGameType.LIMHoldem;
            }
            else if (Hand.Contains("<gametype>Omaha SL") || Hand.Contains("<gametype>Omaha NL") || Hand.Contains("Omaha NL "))
            {
                HD.ThePokerGame = PokerGame.Omaha;
                HD.ThePokerGameType = PokerGameType.NLHoldem;
            }
            else if (Hand.Contains("<gametype>Omaha PL") || Hand.Contains("Omaha PL ") || Hand.Contains("<gametype>Omaha PL"))
            {
                HD.ThePokerGame = PokerGame.Omaha;
                HD.ThePokerGameType = PokerGameType.PLHoldem;
            }
            else if (Hand.Contains("<gametype>Omaha L") || Hand.Contains("Omaha L ") || Hand.Contains("<gametype>Omaha L"))
            {
                HD.ThePokerGame = PokerGame.Omaha;
                HD.ThePokerGameType = PokerGameType.LIMHoldem;
            }
            else if (Hand.Contains("<gametype>Omaha Hi-Lo SL") || Hand.Contains("<gametype>Omaha Hi-Lo NL") || Hand.Contains("Omaha Hi-Lo NL "))
            {
                HD.ThePokerGame = PokerGame.OmahaHiLo;
                HD.ThePokerGameType = PokerGameType.NLHoldem;
            }
            else if (Hand.Contains("<gametype>Omaha Hi-Lo PL") || Hand.Contains("Omaha Hi-Lo PL ") || Hand.Contains("<gametype>Omaha Hi-Lo PL"))
            {
                HD.ThePokerGame = PokerGame.OmahaHiLo;
                HD.ThePokerGameType = PokerGameType.PLHoldem;
            }
            else if (Hand.Contains("<gametype>Omaha Hi-Lo L") || Hand.Contains("Omaha Hi-Lo L ") || Hand.Contains("<gametype>Omaha Hi-Lo L"))
            {
                HD.ThePokerGame = PokerGame.OmahaHiLo;
                HD.ThePokerGameType = PokerGameType.LIMHoldem;
            }
            else if (Hand.Contains("<gametype>Holdem "))
            {
                HD.ThePokerGame = PokerGame.TexasHoldem;
                HD.ThePokerGameType = PokerGameType.NLHoldem;
            }
            else
            {
                if (!Hand.Contains("<gametype>"))
                    return "Parsing Error";
                else
                    return "INVALID_GAME";
            }
            // The presence of a tournamentname element alone marks the hand as a tournament.
            if (Hand.Contains("<tournamentname>"))
            {
                HD.IsTourney = true;
                // The buy-in is split on "+". When <buyin> has no "+", the bracketed part of
                // <totalbuyin> is split instead and its last piece is cut at the first space, and
                // TotalTourneyMoney is then the <buyin> value rather than the <totalbuyin> value.
                // Example: "X [$1+$0.10 in T$]" gives pieces "$1" and "$0.10".
                string BBString = CommonFunctions.GetBetween(Hand, "<buyin>", "</buyin>", false);

                string[] piecesBBString = BBString.Split('+');

                if (piecesBBString.Length == 1)
                {
                    BBString = CommonFunctions.GetBetween(Hand, "<totalbuyin>", "</totalbuyin>", false);
                    BBString = CommonFunctions.GetBetween(BBString, "[", "]", false).Trim();
                    piecesBBString = BBString.Split('+');
                    if (piecesBBString[piecesBBString.Length - 1].Trim().Contains(" "))
                        piecesBBString[piecesBBString.Length - 1] = piecesBBString[piecesBBString.Length - 1].Trim().Split(' ')[0];


                    TotalTourneyMoney = CommonFunctions.ParseCurrency(CommonFunctions.GetBetween(Hand, "<buyin>", "</buyin>", false));

                }
                else
                {
                    TotalTourneyMoney = CommonFunctions.ParseCurrency(CommonFunctions.GetBetween(Hand, "<totalbuyin>", "</totalbuyin>", false));
                }

                //  "$0+$0" or "Invitation + 0"
                if ((BBString == "Invitation") || (BBString.ToLower() == "token") || BBString.StartsWith("SPP ") || BBString.StartsWith("pt ") || (BBString.Contains("VIP CLUB")))
                    HD.TourneyBuyin = 0.01m;
                else if (BBString.Replace(" ", "") == "$0+$0")
                    HD.TourneyBuyin = 0.01m;
                else
                {
                    // piecesBBString[1] throws when there is no "+" part. The catch then leaves
                    // the entry fee unset, while a buy-in already parsed stays.
                    try
                    {
                        HD.TourneyBuyin = CommonFunctions.ParseCurrency(piecesBBString[0].Replace("tp ",""));
                        HD.TourneyEntryFee = CommonFunctions.ParseCurrency(piecesBBString[1]);
                    }
                    catch { }
                }

                //rebuy, eg <totalbuyin>$50+$3.75 [$0.50+$0.50 in T$, TRANSFERTOEUR]</totalbuyin>
                try
                {
                    // With the 0.01 buy-in, the whole total counts as rebuys. Otherwise rebuys are
                    // total minus buy-in minus fee: a total of 15 with buy-in 10 and fee 1 gives
                    // 4.
                    if (HD.TourneyBuyin == 0.01m)
                        HD.TourneyRebuys = TotalTourneyMoney;
                    else
                        HD.TourneyRebuys = TotalTourneyMoney - HD.TourneyBuyin - HD.TourneyEntryFee;
                }
                catch { }

                //parse Table names. eg. <tablename>PLO Hold'em Round(625 Scotch 25), $0+$0.75 [$3.50 in T$] (2) - 2020/09/25 19:34:28</tablename>
                //<tablename>PLO Hold'em Round(625 ScotcTripleUp 25), $0+$0.10 (5) - 2020/09/25 19:34:28</tablename>

                string BBString2 = CommonFunctions.GetBetween(Hand, "tablename>", "</tablename>", false);

                // The tablename is split on commas, and the last piece, cut at its first space, is
                // taken as the tourney number. Example: "Sit A, 98765 (6) - 2020/09/25 19:34:28"
                // yields "98765".
                string[] piecesBBString2 = BBString2.Split(',');
                if (piecesBBString2[piecesBBString2.Length - 1].Trim().Contains(" "))
                    piecesBBString2[piecesBBString2.Length - 1] = piecesBBString2[piecesBBString2.Length - 1].Trim().Split(' ')[0];


                try
                {
                    // <place> and <win> are read as the hero's place and prize. A missing or
                    // non-numeric place leaves finishNumber at 0, which the finish step tests for.
                    finishNumber = int.Parse(CommonFunctions.GetBetween(Hand,"<place>","</place>",false));
                }
                catch { }
                try
                {
                    HeroWinnings = CommonFunctions.ParseCurrency(CommonFunctions.GetBetween(Hand, "<win>", "</win>", false));
                }
                catch { }

                HD.TourneyNumber = piecesBBString2[piecesBBString2.Length - 1].Trim();

                int NumberCheck = 0;
                int.TryParse(HD.TourneyNumber, out NumberCheck);
                // The text must survive an int round trip unchanged, so "0123" or "98765x" fails.
                // When the failing text is longer than one character, the second-to-last comma
                // piece is tried. If neither gives a non-zero int, the number becomes "" and the
                // hand is skipped below.
                if ((NumberCheck.ToString() != HD.TourneyNumber) && (HD.TourneyNumber.Length > 1))
                {
                    NumberCheck = 0;
                    if (piecesBBString2.Length >= 2)
                    {
                        HD.TourneyNumber = piecesBBString2[piecesBBString2.Length - 2].Trim();
                        int.TryParse(HD.TourneyNumber, out NumberCheck);
                    }
                }
                if (NumberCheck == 0)
                    HD.TourneyNumber = "";

                // With more than two comma pieces, the first two are joined with no separator;
                // either way " - " and the tourney number are appended. For "Sit A, 98765 (6) -
                // ..." this passes "Sit A - 98765" to FixTableName.
                if ((HD.IsTourney) && (piecesBBString2.Length > 2))
                    HD.TableName = CommonFunctions.FixTableName(piecesBBString2[0].Trim() + piecesBBString2[1].Trim() + " - " + HD.TourneyNumber);
                else
                    HD.TableName = CommonFunctions.FixTableName(piecesBBString2[0].Trim() + " - " + HD.TourneyNumber);

                // Play-money tables, whose name starts with "(Fun)", are rejected as
                // "INVALID_GAME".
                if (HD.TableName.StartsWith("(Fun)"))
                {
                    HD.IsRealMoney = false;
                    return "INVALID_GAME";
                }
                // Tournament blinds and ante start at zero and are filled from the posts in
                // ProcessStreet, which takes each posted amount for tournaments.
                HD.BigBlindAmount = 0m;
                HD.SmallBlindAmount = 0m;
                HD.Ante = 0m;
                //<tablename>Omaha Hi-Lo PL Scotch 926 (6) - 2016/08/26 10:43:43</tablename>
                HD.TourneyTables = 1;
                // Speed defaults to 2. "super turbo" is tested first because it also contains
                // "turbo"; it gives 3, while plain "turbo" gives 1.
                HD.TourneySpeed = 2;
                if ((HD.TableName.ToLower().Contains("super turbo")))
                    HD.TourneySpeed = 3;
                else if (HD.TableName.ToLower().Contains("turbo"))
                    HD.TourneySpeed = 1;

                // A tournament hand without a usable tourney number returns "SKIP_HAND" before any
                // action is read.
                if (HD.TourneyNumber == "")
                {
                        return "SKIP_HAND";
                }

            }
            else
            {
                HD.IsTourney = false;
                HD.TourneyBuyin = 0.00m;
                HD.TourneyEntryFee = 0.00m;
                HD.TourneyNumber = "";
                // The cash table name is the first comma-separated part of the tablename element.
                string BBString = CommonFunctions.GetBetween(Hand, "tablename>", "</tablename>", false);

                string[] piecesBBString = BBString.Split(',');
                string TableName = piecesBBString[0].Trim();
                // If the text GetBetween returns after the first space is 16 or more characters
                // long, the last space-separated word of the name is dropped.
                if (CommonFunctions.GetBetween(TableName, " ", "", true).Length >= 16)
                    TableName = TableName.Substring(0, TableName.LastIndexOf(" "));

                HD.TableName = CommonFunctions.FixTableName(TableName);


                if (HD.TableName.StartsWith("(Fun)"))
                {
                    HD.IsRealMoney = false;
                    return "INVALID_GAME";
                }
                // Cash stakes are the last space-separated word of the gametype, split on "/" into
                // small and big blind. A word with no "/" throws IndexOutOfRangeException out of
                // ProcessHand.
                string BBString2 = CommonFunctions.GetBetween(Hand, "gametype>", "</gametype>", false);

                string[] piecesBBString2 = BBString2.Split(' ');

                string[] blindNanteNstakes = piecesBBString2[piecesBBString2.Length - 1].Split('/');

                HD.BigBlindAmount = CommonFunctions.ParseCurrency(blindNanteNstakes[1]);
                HD.SmallBlindAmount = CommonFunctions.ParseCurrency(blindNanteNstakes[0]);
                HD.Ante = 0m;

                // For limit games the first figure becomes the big blind and half of it the small
                // blind: 0.10/0.20 gives big blind 0.10 and small blind 0.05.
                if (HD.ThePokerGameType == PokerGameType.LIMHoldem)
                {
                    HD.BigBlindAmount = HD.SmallBlindAmount;
                    HD.SmallBlindAmount = HD.SmallBlindAmount/2;
                }
            }


            #endregion

            #region Hand Info - Date, Stakes, etc

            string DateString = CommonFunctions.GetBetween(Hand, "<startdate>", "</startdate>", true);
            // GetStartDateFromIPokerString throws on a layout it cannot read, and that exception
            // is not caught here.
            HD.HandDate = GetStartDateFromIPokerString(DateString);

            // The mode element alone decides real money here, replacing the true set when HD was
            // created.
            HD.IsRealMoney = Hand.Contains("<mode>real</mode>");

            #endregion

            #region Process Round

            // Rounds are cut out by their no attribute. Round 0 is processed as "Posting", round 1
            // as "Preflop", and rounds 2 to 4 as flop, turn and river; a later round that is
            // absent gives "" and its street is skipped.
            bool ProcessShowDownOnly = false;
            string PostAndHoleRoundString = CommonFunctions.GetBetween(Hand, "<round no=\"0\">", "</round>", false);
            string PreflopRoundString = CommonFunctions.GetBetween(Hand, "<round no=\"1\">", "</round>", false);
            string StreetRoundString = CommonFunctions.GetBetween(Hand, "<round no=\"2\">", "</round>", false);
            string FourthRoundString = CommonFunctions.GetBetween(Hand, "<round no=\"3\">", "</round>", false);
            string FifthRoundString = CommonFunctions.GetBetween(Hand, "<round no=\"4\">", "</round>", false);



            // The nickname element names the hero; ProcessStreet compares card owners with it to
            // separate HeroCards from other players' cards.
            HeroName = CommonFunctions.GetBetween(Hand, "<nickname>", "</nickname>", false);

            // Posts are processed before the DealingDownCards marker, so blind lines come before
            // it in the output.
            ProcessStreet(PostAndHoleRoundString, "Posting",Details, ref HD, playerPutInThisStreet, totalPlayerPutInHand, HeroName, nonHeroCards);
        
            Details.Append("<DetailLine Action=\"DealingDownCards\" />\n");
 
            // Preflop exceptions are swallowed. Only the "No Preflop Action" message, thrown for
            // an empty round 1, marks the hand as showdown-only; any other exception keeps the
            // preflop lines appended so far.
            try
            {
                ProcessStreet(PreflopRoundString, "Preflop", Details, ref HD, playerPutInThisStreet, totalPlayerPutInHand, HeroName, nonHeroCards);
            }
            catch (Exception ex)
            {
                if (ex.Message == "No Preflop Action") ProcessShowDownOnly = true;
            }

            // Each later street first resets the per-street totals. It then takes board cards from
            // the cards element whose player attribute is empty, falling back to one whose
            // attribute ends in "Flop". The Dealing line is written before the street's actions.
            if (StreetRoundString != "")
            {
                ZeroOutPlayerPutIn(playerPutInThisStreet);
                string CardString = ProcessCards(CommonFunctions.GetBetween(StreetRoundString, "player=\"\">", "</", false));

                if (CardString == "")
                    CardString = ProcessCards(CommonFunctions.GetBetween(StreetRoundString, "Flop\">", "</", false));

                Details.Append("<DetailLine Action=\"DealingFlop\" Cards=\"" + EscapeEncodedAttribute(CardString) + "\" />\n");
                ProcessStreet(StreetRoundString, "Flop", Details, ref HD, playerPutInThisStreet, totalPlayerPutInHand, HeroName, nonHeroCards);
            }
            // The turn repeats the flop steps, with a fallback to a cards element whose attribute
            // ends in "Turn".
            if (FourthRoundString != "")
            {
                ZeroOutPlayerPutIn(playerPutInThisStreet);
                string CardString = ProcessCards(CommonFunctions.GetBetween(FourthRoundString, "player=\"\">", "</", false));

                if (CardString == "")
                    CardString = ProcessCards(CommonFunctions.GetBetween(FourthRoundString, "Turn\">", "</", false));

                Details.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + EscapeEncodedAttribute(CardString) + "\" />\n");
                ProcessStreet(FourthRoundString, "Turn", Details, ref HD, playerPutInThisStreet, totalPlayerPutInHand, HeroName, nonHeroCards);
            }
            // The river repeats the flop steps, with a fallback to a cards element whose attribute
            // ends in "River".
            if (FifthRoundString != "")
            {
                ZeroOutPlayerPutIn(playerPutInThisStreet);
                string CardString = ProcessCards(CommonFunctions.GetBetween(FifthRoundString, "player=\"\">", "</", false));

                if (CardString == "")
                    CardString = ProcessCards(CommonFunctions.GetBetween(FifthRoundString, "River\">", "</", false));

                Details.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + EscapeEncodedAttribute(CardString) + "\" />\n");
                ProcessStreet(FifthRoundString, "River", Details, ref HD, playerPutInThisStreet, totalPlayerPutInHand, HeroName, nonHeroCards);
            }


             #endregion

            #region Finish Hand

            // Wins lines come from two sources: first the positive return amounts in winnings,
            // then each seated player's positive win attribute. Both are added into startingStacks
            // for the finish calculation, and either one sets IsShowDownData.
            bool IsShowDownData = false;
            foreach (KeyValuePair<string,decimal> winAmt in winnings)
            {
                Details.Append("<DetailLine PlayerName=\"" + EscapeEncodedAttribute(winAmt.Key) + "\" Action=\"Wins\" Amount=\"" + winAmt.Value + "\"/>\n");
                if (!startingStacks.ContainsKey(winAmt.Key))
                    startingStacks.Add(winAmt.Key, 0);
                startingStacks[winAmt.Key] = startingStacks[winAmt.Key] + winAmt.Value;
                IsShowDownData = true;
            }

            foreach (KeyValuePair<int, PlayerSeat> Seat in PlayersAtSeats)
            {
                if (WonLastedPot[Seat.Value.PlayerName] > 0)
                {
                        Details.Append("<DetailLine PlayerName=\"" + EscapeEncodedAttribute(Seat.Value.PlayerName) + "\" Action=\"Wins\" Amount=\"" + WonLastedPot[Seat.Value.PlayerName] + "\"/>\n");
                        if (!startingStacks.ContainsKey(Seat.Value.PlayerName))
                            startingStacks.Add(Seat.Value.PlayerName, 0);
                        startingStacks[Seat.Value.PlayerName] = startingStacks[Seat.Value.PlayerName] + WonLastedPot[Seat.Value.PlayerName];
                        IsShowDownData = true;
                }
            }

            // A hand whose preflop round was empty and that produced no Wins line returns
            // "SKIP_HAND".
            if ((ProcessShowDownOnly) && (!IsShowDownData))
                return "SKIP_HAND";


            // Other players' cards gathered in ProcessStreet are written as Shows lines after the
            // wins; fully hidden "xx" or "xxxx" values are left out.
            foreach (KeyValuePair<string, string> cards in nonHeroCards)
            {
                if ((cards.Value.ToLower() != "xx") && (cards.Value.ToLower() != "xxxx"))
                    Details.Append("<DetailLine PlayerName=\"" + EscapeEncodedAttribute(cards.Key) + "\" Action=\"Shows\" Cards=\"" + EscapeEncodedAttribute(cards.Value) + "\"/>\n");
            }


            if ((HD.BigBlindAmount == 0m) || (HD.GameNumber == ""))
                HD.IsError = true;

            if ((HD.IsTourney == true) )
            {

                // Field size is estimated as the sum of all stacks divided by 1500, and
                // Convert.ToInt16 rounds to the nearest integer, ties to even. A sum of 9000 gives
                // 6, and 16500 gives 11, which also sets two tables. The estimate only ever raises
                // TourneySize; a quotient beyond the Int16 range throws OverflowException.
                if (Convert.ToInt16(TotInHand / 1500) > HD.TourneySize)
                {
                    HD.TourneySize = Convert.ToInt16(TotInHand / 1500);
                    if (HD.TourneySize > 20)
                        HD.TourneyTables = 3;
                    else if (HD.TourneySize > 10)
                        HD.TourneyTables = 2;
                }


                string Temp = CommonFunctions.GetBetween(Hand, "tablename>", "</tablename>", false).ToLower();
                // A table name containing "double up" or "double stack" marks the tourney as
                // "Double or Nothing".
                if ((Temp.Contains("double up")) || (Temp.Contains("double stack")))
                    HD.TourneyType = "Double or Nothing";

                // "Dirty Dozen" anywhere in the hand fixes 12 players on 2 tables. Otherwise stack
                // sums of exactly 9000, 15000 and 3000 fix a single table of 6, 10 and 2 players.
                if (Hand.Contains("Dirty Dozen"))
                {
                    HD.TourneyType = "Dirty Dozen";
                    HD.TourneyTables = 2;
                    HD.TourneySize = 12;
                }
                else if (TotInHand == 9000)
                {
                    HD.TourneyTables = 1;
                    HD.TourneySize = 6;
                }
                else if (TotInHand == 15000)
                {
                    HD.TourneyTables = 1;
                    HD.TourneySize = 10;
                }
                else if (TotInHand == 3000)
                {
                    HD.TourneyTables = 1;
                    HD.TourneySize = 2;
                }

                // Large stack sums then override the table count: above 30000 gives 3 tables, and
                // above 15000 gives at least 2.
                if ((TotInHand > 30000))
                {
                    HD.TourneyTables = 3;
                }
                else if ((TotInHand > 15000) && HD.TourneyTables < 2)
                {
                    HD.TourneyTables = 2;
                }

            }

            if ((HD.IsTourney == true))
            {
                // GetCalculatedFinishes receives the chips attributes, each player's money put in
                // over the hand and the summed wins, and returns places keyed by name. An empty
                // result writes no finish lines.
                Dictionary<string, int> newFinishes = CommonFunctions.GetCalculatedFinishes(endingStacks, totalPlayerPutInHand, startingStacks);
                if (newFinishes.Count > 0)
                {
                    // For Double or Nothing, once a place equal to half the field plus one appears
                    // (4 in a field of 6), every player with no calculated place is written as
                    // finishing 1st with twice the buy-in.
                    if ((HD.TourneyType == "Double or Nothing") && (newFinishes.ContainsValue(HD.TourneySize / 2 + 1)))
                    {
                        foreach (KeyValuePair<string, decimal> endAmt in endingStacks)
                        {
                            if (!newFinishes.ContainsKey(endAmt.Key))
                            {
                                Details.Append("<DetailLine PlayerName=\"" + EscapeEncodedAttribute(endAmt.Key) + "\" Action=\"TourneyFinished\" Amount=\"1\"/>\n");
                                Details.Append("<DetailLine PlayerName=\"" + EscapeEncodedAttribute(endAmt.Key) + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 2m) + "\"/>\n");
                            }
                        }
                    }
                    foreach (KeyValuePair<string, int> Finish in newFinishes)
                    {
                        string FinishName = EscapeEncodedAttribute(Finish.Key);
                        // The hero's place and prize come from <place> and <win>, not from the
                        // calculation. If no place was read and the source file was last written
                        // less than an hour ago, the hand returns "SKIP_HAND". A place beyond the
                        // estimated field raises TourneySize to it.
                        if (Finish.Key == HeroName)
                        {
                            if ((finishNumber == 0) && ((DateTime.Now - new FileInfo(Filename).LastWriteTime).TotalHours < 1))
                            {
                                return "SKIP_HAND";
                            }

                            Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyFinished\" Amount=\"" + finishNumber + "\"/>\n");
                            if (HD.TourneySize < finishNumber)
                                HD.TourneySize = finishNumber;
                            Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + HeroWinnings + "\"/>\n");
                        }
                        else
                        {
                            Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyFinished\" Amount=\"" + Finish.Value + "\"/>\n");
                            // Other players get fixed multiples of the buy-in, and each table's
                            // multiples add up to the field size. Dirty Dozen pays 6, 3, 1.8 and
                            // 1.2 times for places 1 to 4; a single table of 10 pays 5, 3 and 2
                            // times; a single table of 6 pays 4.2 and 1.8 times. With a buy-in of
                            // 5, second of 10 gets 15.
                            if ((HD.TourneyType == "Dirty Dozen") && (Finish.Value < 5))
                            {
                                if (Finish.Value == 1)
                                    Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 6m) + "\"/>\n");
                                else if (Finish.Value == 2)
                                    Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 3m) + "\"/>\n");
                                else if (Finish.Value == 3)
                                    Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 1.8m) + "\"/>\n");
                                else if (Finish.Value == 4)
                                    Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 1.2m) + "\"/>\n");
                                else Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
                            }
                            else if ((HD.TourneyTables == 1) && (Finish.Value < 4) && (HD.TourneySize == 10))
                            {
                                if (Finish.Value == 1)
                                    Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 5m) + "\"/>\n");
                                else if (Finish.Value == 2)
                                    Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 3m) + "\"/>\n");
                                else if (Finish.Value == 3)
                                    Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 2m) + "\"/>\n");
                                else Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
                            }
                            else if ((HD.TourneyTables == 1) && (Finish.Value < 3) && (HD.TourneySize == 6))
                            {
                                if (Finish.Value == 1)
                                    Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 4.2m) + "\"/>\n");
                                else if (Finish.Value == 2)
                                    Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 1.8m) + "\"/>\n");
                                else Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
                            }
                                //if won them all with 2 players.
                            else if (HD.TourneySize == 2)
                            {
                                // In a field of 2, only the winner gets a TourneyWinnings line;
                                // the other player gets none.
                                if (Finish.Value == 1)
                                    Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin * 2m) + "\"/>\n");
                            }
                            else Details.Append("<DetailLine PlayerName=\"" + FinishName + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
                        }
                    }

                }
            }

            // Errors are checked only after the finish lines are built, so an error from a
            // street's unknown action type still ends in "Parsing Error" here.
            if (HD.IsError) return "Parsing Error";
            if (PlayersAtSeats.Count < 2) return "";

            // Same seat-count rule as the text path: two or fewer gives 2, three to six gives 6,
            // seven or more gives 10.
            if (playerPutInThisStreet.Count > 2)
                if (playerPutInThisStreet.Count > 6)
                    HD.MaxTableSeats = 10;
                else
                    HD.MaxTableSeats = 6;
            else
                HD.MaxTableSeats = 2;
            #endregion

            #region XML Serialization

            // Header attributes are escaped by XmlWriter. The raw detail lines were escaped as
            // they were built, with EscapeEncodedAttribute for names and cards.
            StringBuilder FinalHand = new StringBuilder();

            XmlWriter xmlWriter = XmlWriter.Create(FinalHand);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("HandDetails");

            xmlWriter.WriteAttributeString("SiteName", HD.SiteName);
            xmlWriter.WriteAttributeString("GameNumber", HD.GameNumber);
            xmlWriter.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(HD.ThePokerGame));
            xmlWriter.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(HD.ThePokerGameType));
            xmlWriter.WriteAttributeString("BigBlindAmount", HD.BigBlindAmount.ToString());
            xmlWriter.WriteAttributeString("SmallBlindAmount", HD.SmallBlindAmount.ToString());
            xmlWriter.WriteAttributeString("Ante", HD.Ante.ToString());
            xmlWriter.WriteAttributeString("HandDate", HD.HandDate.ToString("MMM dd,yyyy HH:mm:ss"));
            xmlWriter.WriteAttributeString("TableName", HD.TableName);
            xmlWriter.WriteAttributeString("RealMoney", HD.IsRealMoney.ToString());
            xmlWriter.WriteAttributeString("IsTourney", HD.IsTourney.ToString());
            xmlWriter.WriteAttributeString("TourneyBuyin", HD.TourneyBuyin.ToString());
            xmlWriter.WriteAttributeString("TourneyEntryFee", HD.TourneyEntryFee.ToString());
            xmlWriter.WriteAttributeString("TourneyRebuys", HD.TourneyRebuys.ToString());
            xmlWriter.WriteAttributeString("TourneyNumber", HD.TourneyNumber);
            xmlWriter.WriteAttributeString("TourneyType", HD.TourneyType);
            xmlWriter.WriteAttributeString("TourneyTables", HD.TourneyTables.ToString());
            xmlWriter.WriteAttributeString("TourneySize", HD.TourneySize.ToString());
            xmlWriter.WriteAttributeString("TourneySpeed", HD.TourneySpeed.ToString());
            xmlWriter.WriteAttributeString("ButtonSeat", HD.ButtonSeat.ToString());
            xmlWriter.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(HD.Currency));
            xmlWriter.WriteAttributeString("MaxSeats", HD.MaxTableSeats.ToString());
            xmlWriter.WriteRaw("\n<DetailLines>\n");
            xmlWriter.WriteRaw(Details.ToString());
            xmlWriter.WriteRaw("</DetailLines>");
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            xmlWriter.Close();

            #endregion

            return FinalHand.ToString();
        }

        /// <summary>
        /// SecurityElement.Escape replaces &amp;, &lt;, &gt;, double quote and apostrophe with XML
        /// entities. That is needed because detail lines enter the document through WriteRaw, which
        /// does no escaping.
        /// </summary>
        private static string EscapeAttribute(string Value)
        {
            return SecurityElement.Escape(Value);
        }

        /// <summary>
        /// Used for every value read from the XML format, while the text path uses EscapeAttribute.
        /// HtmlDecode handles numeric entities too, so "&amp;#39;" becomes an apostrophe and then
        /// "&amp;apos;".
        /// </summary>
        private static string EscapeEncodedAttribute(string Value)
        {
            // The value is decoded before escaping, so names already holding entities such as
            // "&amp;" are not escaped twice.
            return SecurityElement.Escape(WebUtility.HtmlDecode(Value));
        }

        /// <summary>
        /// Splits on spaces after removing line breaks, and moves each token's first character,
        /// lowercased, to the end, so "DK" becomes "Kd". A three-character token becomes "T" plus
        /// its lowercased first character, so "S10" becomes "Ts". Results are joined with no spaces
        /// ("DK S10" gives "KdTs"), and empty input gives "".
        /// </summary>
        private static string ProcessCards(string CardString)
        {
            StringBuilder sb = new StringBuilder();
            string[] CardParts = CardString.Replace("\r", "").Replace("\n", "").Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string x in CardParts)
            {
                if (x.Length == 3)
                    sb.Append("T" + x.Substring(0, 1).ToLower());
                else
                    sb.Append(x.Substring(1) + x.Substring(0, 1).ToLower());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Appends one street's detail lines and updates playerPutInThisStreet and
        /// playerPutInThisHand in place; ProcessHand resets the street dictionary between calls.
        /// Both dictionaries are indexed by name without a check, so an action from a name with no
        /// player element throws KeyNotFoundException; ProcessHand catches that only around the
        /// preflop call.
        /// </summary>
        private static void ProcessStreet(string StreetText, string Street, StringBuilder DetailLines, ref HandDetails HD, Dictionary<string, decimal> playerPutInThisStreet, Dictionary<string, decimal> playerPutInThisHand, string HeroName, Dictionary<string, string> nonHeroCards)
        {
            string[] TheLines;
            string PlayerName;
            string PlayerCards;
            int MinActionID;
            int MaxActionID;
            List<string> MatchedIDs;
            List<string> UnMatchedIDs;

            if (Street == "Preflop")
            {
                // Hole cards: the text is split on "<cards ", and each piece's player attribute
                // and element text are read; cards starting with "X" are skipped. The hero's cards
                // become a HeroCards line at once, and other players' go into nonHeroCards. A
                // second entry for the same name throws on Add and is dropped by the catch.
                string[] CardLines = StreetText.Split(new String[] { "<cards " }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string cardLine in CardLines)
                {
                    try
                    {
                        PlayerName = CommonFunctions.GetBetween(cardLine, "player=\"", "\"", false);
                        PlayerCards = CommonFunctions.GetBetween(cardLine, "\">", "</", false);
                        if (!PlayerCards.StartsWith("X"))
                        {
                            if (PlayerName == HeroName)
                            {
                                string ParsedCards = ProcessCards(PlayerCards);
                                if (ParsedCards != "")
                                    DetailLines.Append("<DetailLine PlayerName=\"" + EscapeEncodedAttribute(PlayerName) + "\" Action=\"HeroCards\" Cards=\"" + EscapeEncodedAttribute(ParsedCards) + "\" />\n");
                            }
                            else
                                nonHeroCards.Add(PlayerName, ProcessCards(PlayerCards));
                        }
                    }
                    catch { }
                }
            }


            MatchedIDs = new List<string>();
            UnMatchedIDs = new List<string>();

            MinActionID = int.MaxValue;
            MaxActionID = int.MinValue;
            // The range of action numbers is found by splitting on "action" and reading each
            // piece's no attribute. With no numbers found, MinActionID stays int.MaxValue and the
            // loop below does not run.
            TheLines = StreetText.Split(new string[] { "action" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string Line in TheLines)
            {
                if (Line.Length > 5)
                {
                    try
                    {
                        if (Line.Contains("no="))
                        {
                            int ThisID = int.Parse(CommonFunctions.GetBetween(Line, " no=\"", "\"", false));

                            if (ThisID < MinActionID)
                                MinActionID = ThisID;
                            if (ThisID > MaxActionID)
                                MaxActionID = ThisID;
                        }
                    }
                    catch { }
                }
            }


            // Splitting an empty string with RemoveEmptyEntries gives no pieces, so this throws
            // exactly when the preflop round text is empty.
            if ((Street == "Preflop") && (TheLines.Length == 0))
                throw new Exception("No Preflop Action");

            // Actions are looked up by number rather than read in document order, so a gap in
            // numbering yields an empty action that is skipped.
            bool Repeated = false;
            for (int i = MinActionID; i <= MaxActionID; i++)
            {
                if (Repeated) i--;

                string CurrentAction = CommonFunctions.GetBetween(StreetText, "<action no=\"" + i.ToString() + "\"", "/>", false);
                // The two lookups differ only in GetBetween's last flag. When they return
                // different text, Repeated is set; the next pass steps i back and handles the same
                // number again with PreviousAction, after which Repeated resets to false.
                string PreviousAction = CommonFunctions.GetBetween(StreetText, "<action no=\"" + i.ToString() + "\"", "/>", true);

                if (Repeated)
                    CurrentAction = PreviousAction;

                Repeated = CurrentAction != PreviousAction;


                string ActionType = CommonFunctions.GetBetween(CurrentAction, "type=\"", "\"", false);
                string Player = CommonFunctions.GetBetween(CurrentAction, "player=\"", "\"", false);
                string PlayerAttribute = EscapeEncodedAttribute(Player);
                string sAmount = CommonFunctions.GetBetween(CurrentAction, "sum=\"", "\"", false);
                // A trailing " due to disconnection." is removed before the amount is parsed.
                sAmount = sAmount.Replace(" due to disconnection.", "");
                decimal Amount = CommonFunctions.ParseCurrency(sAmount);

                // Action codes map as follows: 0 fold, 1 small blind, 2 big blind, 15 ante, 3
                // call, 4 check, 5 bet, 6 raise, and 7 and 23 are classed by amount. 8, 9 and
                // empty are skipped; any other code sets IsError.
                if (ActionType == "0")
                    DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Folds\" />\n");
                else if (ActionType == "1")
                {
                    // A tournament always takes the posted small blind as the level; a cash game
                    // does so only when no small blind is known yet.
                    if (HD.IsTourney || HD.SmallBlindAmount == 0m) HD.SmallBlindAmount = Amount;
                    DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"PostedSB\" Amount=\"" + Amount + "\"/>\n");
                    playerPutInThisStreet[Player] = playerPutInThisStreet[Player] + Amount;
                    playerPutInThisHand[Player] = playerPutInThisHand[Player] + Amount;
                }
                else if (ActionType == "2")
                {
                    if (HD.IsTourney || HD.BigBlindAmount == 0m) HD.BigBlindAmount = Amount;
                    // A post above both the big blind and twice the small blind is split: with
                    // blinds 0.10/0.20, a post of 0.30 gives PostedBlind 0.20 and PostedDead 0.10,
                    // and only 0.20 counts for the street. For tournaments the big blind was just
                    // set to Amount, so this split never happens there.
                    if (Amount > HD.BigBlindAmount && Amount > HD.SmallBlindAmount * 2)
                    {
                        decimal BlindAmount = HD.BigBlindAmount > HD.SmallBlindAmount * 2 ? HD.BigBlindAmount : HD.SmallBlindAmount * 2;
                        playerPutInThisStreet[Player] = playerPutInThisStreet[Player] + BlindAmount;
                        DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"PostedBlind\" Amount=\"" + BlindAmount + "\"/>\n");
                        DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"PostedDead\" Amount=\"" + (Amount - BlindAmount) + "\"/>\n");
                    }
                    else
                    {
                        DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"PostedBB\" Amount=\"" + Amount + "\"/>\n");
                        playerPutInThisStreet[Player] = playerPutInThisStreet[Player] + Amount;
                    }
                    playerPutInThisHand[Player] = playerPutInThisHand[Player] + Amount;
                }
                else if (ActionType == "15")
                {
                    // Antes count toward the hand total only, and HD.Ante keeps the largest ante
                    // posted.
                    DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"PostedAnte\" Amount=\"" + Amount + "\"/>\n");
                    playerPutInThisHand[Player] = playerPutInThisHand[Player] + Amount;
                    if (Amount > HD.Ante) HD.Ante = Amount;
                }
                else if (ActionType == "3")
                {
                    playerPutInThisStreet[Player] = playerPutInThisStreet[Player] + Amount;
                    playerPutInThisHand[Player] = playerPutInThisHand[Player] + Amount;
                    DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Calls\" Amount=\"" + Amount + "\"/>\n");
                }
                else if (ActionType == "4")
                    DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Checks\"/>\n");
                else if (ActionType == "5")
                {
                    playerPutInThisStreet[Player] = playerPutInThisStreet[Player] + Amount;
                    playerPutInThisHand[Player] = playerPutInThisHand[Player] + Amount;
                    DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Bets\" Amount=\"" + Amount + "\"/>\n");
                }
                else if (ActionType == "6")
                {
                    playerPutInThisStreet[Player] = playerPutInThisStreet[Player] + Amount;
                    playerPutInThisHand[Player] = playerPutInThisHand[Player] + Amount;
                    DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Raises\" Amount=\"" + Amount + "\"/>\n");
                }
                else if (ActionType == "7")
                {
                    // A "DP" sum counts as zero. Classing matches the text path, using street
                    // totals: nothing in on the street gives Bets, a new total not above the
                    // largest gives Calls, and anything more gives Raises. Example: largest 0.60,
                    // player has 0.20 in, sum 0.40 gives 0.60, a call.
                    if (sAmount == "DP")
                    {
                        sAmount = "0";
                        Amount = 0;
                    }
                    decimal HighestTotal = 0m;
                    foreach (KeyValuePair<string, decimal> kvp in playerPutInThisStreet)
                    {
                        if (kvp.Value > HighestTotal)
                            HighestTotal = kvp.Value;
                    }

                    if (HighestTotal == 0m)
                    {
                        DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Bets\" Amount=\"" + Amount + "\"/>\n");
                    }
                    else if (HighestTotal >= Amount + playerPutInThisStreet[Player])
                    {
                        DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Calls\" Amount=\"" + Amount + "\"/>\n");
                    }
                    else
                    {
                        DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Raises\" Amount=\"" + Amount + "\"/>\n");
                    }

                    playerPutInThisStreet[Player] = playerPutInThisStreet[Player] + Amount;
                    playerPutInThisHand[Player] = playerPutInThisHand[Player] + Amount;
                }
                else if (ActionType == "23")
                {
                    if (sAmount == "DP")
                    {
                        sAmount = "0";
                        Amount = 0;
                    }
                    else
                    {
                        // Unlike type 7, a sum larger than the player's street total is taken as
                        // the new street total and reduced to the increment. With 0.20 in, a sum
                        // of 1.00 becomes 0.80 before classing.
                        if (Amount > playerPutInThisStreet[Player])
                            Amount = Amount - playerPutInThisStreet[Player];
                    }
                    decimal HighestTotal = 0m;
                    foreach (KeyValuePair<string, decimal> kvp in playerPutInThisStreet)
                    {
                        if (kvp.Value > HighestTotal)
                            HighestTotal = kvp.Value;
                    }

                    if (HighestTotal == 0m)
                    {
                        DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Bets\" Amount=\"" + Amount + "\"/>\n");
                    }
                    else if (HighestTotal >= Amount + playerPutInThisStreet[Player])
                    {
                        DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Calls\" Amount=\"" + Amount + "\"/>\n");
                    }
                    else
                    {
                        DetailLines.Append("<DetailLine PlayerName=\"" + PlayerAttribute + "\" Action=\"Raises\" Amount=\"" + Amount + "\"/>\n");
                    }

                    playerPutInThisStreet[Player] = playerPutInThisStreet[Player] + Amount;
                    playerPutInThisHand[Player] = playerPutInThisHand[Player] + Amount;
                }
                else
                {
                    //8 & 9 is just dealing cards which is covered elsewhere
                    if ((ActionType == "8") || (ActionType == "9") || (ActionType == ""))
                        continue;

                    // The unknown code marks the hand as an error, which ProcessHand turns into
                    // "Parsing Error"; the rest of the street is still processed.
                    HD.IsError = true;
                }
            }
        }

        /// <summary>
        /// A prefix ending in "): " is dropped first. A single word is read as H:M:S on today's
        /// date, e.g. "19:34:28". Time first with a dashed date, as in "19:34 25-09-2020", gives 25
        /// Sep 2020 19:34:00. Otherwise the first word is the date and the second the time.
        /// </summary>
        private static DateTime GetStartDateFromIPokerString(string DateString)
        {
            if (DateString.Contains("): "))
                DateString = DateString.Substring(DateString.IndexOf("): ") + 3);

            String[] DateParts = DateString.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (DateParts.Length == 1)
            {
                String[] TimeParts = DateParts[0].Split(':');
                return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, int.Parse(TimeParts[0]), int.Parse(TimeParts[1]), int.Parse(TimeParts[2]));
            }
            else if ((DateParts.Length == 2) && (DateParts[0].Contains(":")) && (DateParts[1].Contains("-")))
            {
                String[] TimeParts = DateParts[0].Split(':');
                String[] DateParts2 = DateParts[1].Split('-');

                return new DateTime(int.Parse(DateParts2[2]), (int.Parse(DateParts2[1])), int.Parse(DateParts2[0]), int.Parse(TimeParts[0]), int.Parse(TimeParts[1]), 0);
            }
            else
            {
                bool DottedTime = false;

                String[] DateParts2 = DateParts[0].Split('-');
                // Dates with slashes are year first. With a month name, swapping the first and
                // last parts gives the same day-first order as the dash form.
                if (DateParts[0].Contains("/"))
                {
                    DateParts2 = DateParts[0].Split(new char[] { '/' });
                    int MonthCheck;
                    int.TryParse(DateParts2[1], out MonthCheck);
                    if (MonthCheck <= 0)
                    {
                        //YMD to DMY
                        string Temp = DateParts2[0];
                        DateParts2[0] = DateParts2[2];
                        DateParts2[2] = Temp;
                    }
                }

                // The time is split on ":" or, failing that, on "."; seconds are 0 unless there
                // are three time parts.
                String[] TimeParts = DateParts[1].Split(':');
                if (TimeParts.Length == 1)
                {
                    TimeParts = DateParts[1].Split('.');
                    DottedTime = true;


                }
                int iSec = 0;
                if (TimeParts.Length == 3) iSec = int.Parse(TimeParts[2]);

                int DayCheck;
                // The middle date part decides the order. If it is numeric, the year comes first,
                // normally year-month-day but year-day-month under the alternate-format flag or a
                // dotted time. If it is a month name, the order is day-month-year. "2020/09/25
                // 19:34:28" and "25-Sep-2020 19:34" both give 25 Sep 2020, and "2020/Sep/25" is
                // swapped first to reach the same date.
                int.TryParse(DateParts2[1], out DayCheck);

                if (DayCheck > 0)
                    if ((CommonFunctions.WilliamHillAlternateDateFormat) || (DottedTime))
                        return new DateTime(int.Parse(DateParts2[0]), int.Parse(DateParts2[2]), int.Parse(DateParts2[1]), int.Parse(TimeParts[0]), int.Parse(TimeParts[1]), iSec);
                    else
                        return new DateTime(int.Parse(DateParts2[0]), int.Parse(DateParts2[1]), int.Parse(DateParts2[2]), int.Parse(TimeParts[0]), int.Parse(TimeParts[1]), iSec);
                else
                    return new DateTime(int.Parse(DateParts2[2]), GetMonthInteger(DateParts2[1].ToUpper()), int.Parse(DateParts2[0]), int.Parse(TimeParts[0]), int.Parse(TimeParts[1]), iSec);

            }
        }

        /// <summary>
        /// Expects an upper-case three-letter English abbreviation. Anything else returns 0, which
        /// makes the DateTime constructors that receive it throw ArgumentOutOfRangeException.
        /// </summary>
        private static int GetMonthInteger(string MonthName)
        {
            if (MonthName == "JAN") return 1;
            else if (MonthName == "FEB") return 2;
            else if (MonthName == "MAR") return 3;
            else if (MonthName == "APR") return 4;
            else if (MonthName == "MAY") return 5;
            else if (MonthName == "JUN") return 6;
            else if (MonthName == "JUL") return 7;
            else if (MonthName == "AUG") return 8;
            else if (MonthName == "SEP") return 9;
            else if (MonthName == "OCT") return 10;
            else if (MonthName == "NOV") return 11;
            else if (MonthName == "DEC") return 12;
            else return 0;
        }

        /// <summary>
        /// Returns the next occupied seat number after Seat, searching up to 10 and wrapping past
        /// 10 once. With players on seats 2 and 5, Seat 5 gives 2. If the second pass also goes
        /// past 10 without a match, it throws "Seat Not Found".
        /// </summary>
        private static int GetNextAvailableSeat(int Seat, Dictionary<int, PlayerSeat> PlayersAtSeats)
        {
            int RetSeat = Seat;
            bool Looped = false;

            do
            {
                RetSeat++;
                if ((RetSeat > 10) && (!Looped))
                {
                    RetSeat = 1;
                    Looped = true;
                }
                else if ((RetSeat > 10) && (Looped))
                {
                    throw new Exception("Seat Not Found");
                }
                else
                {
                    if (PlayersAtSeats.ContainsKey(RetSeat))
                    {
                        return RetSeat;
                    }
                }
            } while (RetSeat < 11);

            return 0;
        }

        /// <summary>
        /// Sets every existing entry to zero without removing keys, so later lookups by name still
        /// find each player. The keys are copied to a list first, so the writes happen after the
        /// dictionary enumeration has finished.
        /// </summary>
        private static void ZeroOutPlayerPutIn(Dictionary<string, decimal> playerPutInThisStreet)
        {
            List<string> Keys = new List<string>();
            foreach (KeyValuePair<string, decimal> kvp in playerPutInThisStreet)
            {
                Keys.Add(kvp.Key);
            }

            for (int i = 0; i < Keys.Count; i++)
            {
                playerPutInThisStreet[Keys[i]] = 0m;
            }
        }
    }
}
