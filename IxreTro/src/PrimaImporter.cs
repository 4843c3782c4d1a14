/*
 * Converts one Prima hand history into a HandDetails XML string. It handles two input forms: the
 * XML-like DAT export, marked by "PRIMA.DAT", and the plain-text log. ProcessHand is the public
 * entry point; it passes DAT input to ProcessPrimaDatHand and parses text input itself. Both
 * parsers walk the hand line by line, appending DetailLine fragments to a buffer and tracking
 * street and hand contributions in dictionaries keyed by player name. Wins are gathered
 * separately, checked against the money put in, and spliced into the buffer at a placeholder.
 * Card, date, seat and escaping helpers are shared by both paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Xml;
using System.Threading;


namespace IxreTro
{
    /// <summary>
    /// Every member shown is static, and each parse builds its own dictionaries and buffers, so one
    /// hand never sees another hand's state; the parsers do set the current thread's culture, which
    /// stays set after they return.
    /// </summary>
    public class PrimaImporter
    {
        static public String SiteName { get { return "Prima"; } }
        static public int SiteID { get { return 3; } }
        static public String SiteShortName { get { return "PRM"; } }
        /// <summary>
        /// Matches the prefix of the start line of every text-format hand, the same text
        /// ProcessHand and GetGameNumber look for when reading the game number.
        /// </summary>
        static public String HandSplitText { get { return "** Game ID"; } }
        /// <summary>
        /// Ignores its argument and always returns "\n"; the parsers convert "\r\n" to "\n" first,
        /// so splitting on this value gives one entry per line.
        /// </summary>
        static string GetLineBreak(string TheHand)
        {
            return "\n";
        }

        /// <summary>
        /// Turns one text-log card, already stripped of spaces and "of" (for example "KingClubs"),
        /// into rank plus suit letter such as "Kc". Input that is two characters once "10" becomes
        /// "T" is treated as already short, so "10h" gives "Th". Otherwise the trailing suit word
        /// picks the lowercase suit letter and the rest is the rank: "10Diamonds" gives "Td",
        /// "QueenSpades" gives "Qs", and "7Hearts" gives "7h". An unrecognized suit leaves both
        /// parts empty and returns "".
        /// </summary>
        static string GetThisCard(string C)
        {
            if (C.Replace("10", "T").Length == 2) return C.Replace("10", "T");
            string cardValue = "";
            string suitValue = "";
            string cardNumber = "";
            if (C.EndsWith("Hearts")) { cardNumber = C.Replace("Hearts", ""); suitValue = "h"; }
            else if (C.EndsWith("Diamonds")) { cardNumber = C.Replace("Diamonds", ""); suitValue = "d"; }
            else if (C.EndsWith("Clubs")) { cardNumber = C.Replace("Clubs", ""); suitValue = "c"; }
            else if (C.EndsWith("Spades")) { cardNumber = C.Replace("Spades", ""); suitValue = "s"; }
            // Only face names and "10" are shortened; numeric ranks such as "7" pass through
            // unchanged, which already yields the one-character form.
            if (cardNumber == "Ace") cardNumber = "A";
            else if (cardNumber == "King") cardNumber = "K";
            else if (cardNumber == "Queen") cardNumber = "Q";
            else if (cardNumber == "Jack") cardNumber = "J";
            else if (cardNumber == "10") cardNumber = "T";
            // Rank first, then suit, matching the two-character cards GetCardString builds for the
            // DAT path, so both parsers write Cards values in the same shape.
            cardValue = cardNumber + suitValue;
            return cardValue;
        }


        /// <summary>
        /// Chooses the format by the same "PRIMA.DAT" marker test ProcessHand uses. DAT input takes
        /// the Game element's id attribute, and text input takes the token after "** Game ID " up
        /// to the next space.
        /// </summary>
        public static string GetGameNumber(string Hand, string Filename)
        {
            if (Hand.Contains("PRIMA.DAT"))
                return CommonFunctions.GetBetween(Hand, "<Game id=\"", "\"", false);
            else
                return CommonFunctions.GetBetween(Hand, "** Game ID ", " ", false);
        }
        /// <SUMMARY>
        /// Method Process PrimaDatHand
        /// </SUMMARY>
        static string ProcessPrimaDatHand(string Hand, string Filename)
        {
            // en-US on the calling thread makes decimal.Parse expect '.' as the decimal separator,
            // and makes the decimals and the month name written into the XML use en-US formatting.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            // Collects DetailLine fragments in the order events appear. It is later written raw
            // inside DetailLines, so each fragment appended must already be well-formed XML.
            StringBuilder HandsWon = new StringBuilder();
            HandDetails TheHand = new HandDetails();
            TheHand.SiteName = "Prima";
            // theresAnAllIn triggers the uncalled-excess step after the main loop. isPreFlop stays
            // true until a flop, turn or river card is dealt; it routes preflop Bet lines to the
            // raise branch and gates the preflop small-blind win adjustment.
            bool theresAnAllIn = false;
            bool isPreFlop = true;
            // moneyIn is the increment from the latest call or raise. totalMoneyIn sums every chip
            // put into the pot and caps what the win lines may pay out. totalWon is the running
            // sum of wins already accepted.
            decimal moneyIn = 0;
            decimal totalWon = 0;
            decimal totalMoneyIn = 0;
            // Set by the first small blind, so any further small-blind post in the same hand is
            // written as dead money and kept out of the street total.
            bool blindAmountSmall = false;
            // Sum of every starting stack from the seat lines, used only to estimate tournament
            // field size.
            decimal totalPot = 0;
            List<string> winCollection = new List<string>();
            // PlayersAtSeats maps seat number to player. The other dictionaries are keyed by
            // player name: playerPutIn is the current street's contribution and is zeroed at each
            // board card, playerPutInHand covers the whole hand, playerStackSize holds starting
            // stacks and playerWonAmount holds accepted wins. Add throws on a repeated key, so a
            // duplicate seat or name is skipped by the catch around it.
            Dictionary<int, PlayerSeat> PlayersAtSeats = new Dictionary<int, PlayerSeat>();
            Dictionary<string, decimal> playerPutIn = new Dictionary<string, decimal>();
            Dictionary<string, decimal> playerPutInHand = new Dictionary<string, decimal>();
            Dictionary<string, decimal> playerStackSize = new Dictionary<string, decimal>();
            Dictionary<string, decimal> playerWonAmount = new Dictionary<string, decimal>();
            // Normalizing line endings first lets the split below work on "\n" alone.
            Hand = Hand.Replace("\r\n", "\n");
            TheHand.Currency = CurrencyType.Currency_USD;
            // When an extended table name is present, the quoted value of the tablename attribute
            // is replaced throughout the hand text by the text after the "ExtendedTableName: "
            // marker, so the game-line parsing below reads the longer name. Any exception leaves
            // the text as it was.
            if (Hand.Contains("ExtendedTableName"))
            {
                try
                {
                    string TNBefore = "tablename=\"" + CommonFunctions.GetBetween(Hand, " tablename=\"", "\"", false) + "\"";
                    string TNAfter = "tablename=\"" + CommonFunctions.GetBetween(Hand, "ExtendedTableName: ", "", false) + "\"";
                    TNAfter = TNAfter.Trim();
                    Hand = Hand.Replace(TNBefore, TNAfter);
                }
                catch { }
            }
            string HandBreak = GetLineBreak(Hand);
            // RemoveEmptyEntries drops blank lines, so the index lookahead used below (next line,
            // two lines on, and so on) counts only non-empty lines.
            string[] splitHandLine = Hand.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Input with no non-empty lines returns an empty string rather than XML.
            if (splitHandLine.Length <= 0)
            {
                return "";
            }
            #region Gather Player Seat numbers and put in seat info
            // First pass: reads seat lines until the first dealing or betting action. It fills
            // starting stacks, zeroed contribution totals and the chip sum, so the second pass can
            // look players up by name. Blind, post and ante lines fall into their own branch here
            // and leave every total unchanged.
            for (int onDetailLine = 0; onDetailLine < splitHandLine.Length; onDetailLine++)
            {
                String TheLine = splitHandLine[onDetailLine];
                if (TheLine.Contains("<Seat num="))
                {
                    try
                    {
                        // Each seat line supplies alias, seat number and balance, and a
                        // dealer="true" flag marks the button; a parse failure or duplicate key
                        // drops the whole line.
                        string PlayerNameT = CommonFunctions.GetBetween(TheLine, "alias=\"", "\"", false);
                        int theSeat = int.Parse(CommonFunctions.GetBetween(TheLine, "num=\"", "\"", false));
                        if (TheLine.Contains("dealer=\"true\"")) TheHand.ButtonSeat = theSeat;
                        decimal StackSize = decimal.Parse(CommonFunctions.GetBetween(TheLine, "balance=\"", "\"", false));
                        PlayerSeat PS;
                        PS.PlayerName = PlayerNameT;
                        PS.StackSize = StackSize;
                        PS.SeatNumber = theSeat;
                        PlayersAtSeats.Add(theSeat, PS);
                        playerStackSize.Add(PlayerNameT, PS.StackSize);
                        playerPutIn.Add(PlayerNameT, 0);
                        playerPutInHand.Add(PlayerNameT, 0);
                        totalPot = totalPot + StackSize;
                    }
                    catch (Exception e) { }
                }
                else if (TheLine.Contains("type=\"SmallBlind\"") || TheLine.Contains("type=\"BigBlind\"") || TheLine.Contains("type=\"PostedToPlay\"") || TheLine.Contains("type=\"Ante\""))
                {
                    try
                    {
                        string PlayerNameT = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        decimal Value = decimal.Parse(CommonFunctions.GetBetween(TheLine, "value=\"", "\"", false));
                    }
                    catch { }
                }
                else if (TheLine.Contains("type=\"DealCards\"") || TheLine.Contains("type=\"Fold\"") || TheLine.Contains("type=\"Call\"") || TheLine.Contains("type=\"Raise\"") || TheLine.Contains("type=\"Bet\""))
                {
                    // The first deal or action line ends the pass.
                    break; //gathered all collections
                }
            }
            // Emptied so the second pass can Add each seat again without a duplicate-key
            // exception; the name-keyed dictionaries keep their first-pass values.
            PlayersAtSeats = new Dictionary<int, PlayerSeat>();
            #endregion
            // IsWin turns on at the Win action; from then on, each line carrying pot=" is read as
            // a winner's share.
            bool IsWin = false;
            for (int onDetailLine = 0; onDetailLine < splitHandLine.Length; onDetailLine++)
            {
                String TheLine = splitHandLine[onDetailLine];
                string nextLine = "";
                // Several actions read their cards from the lines after them; on the last line
                // nextLine stays empty, so its card checks simply fail.
                if (onDetailLine + 1 < splitHandLine.Length) nextLine = splitHandLine[onDetailLine + 1];
                // Drops the 17-character DAT marker when it prefixes a line, so a Game element on
                // that same line still matches the StartsWith test below.
                if (TheLine.StartsWith("----PRIMA.DAT----")) TheLine = TheLine.Substring(17);
                if (TheLine.StartsWith("<Game id"))//Start line
                {
                    try
                    {
                        TheHand.GameNumber = CommonFunctions.GetBetween(TheLine, "<Game id=\"", "\"", false);
                        // The limit type comes from the betlimit attribute in long or short form.
                        // Any other value returns "INVALID_GAME" at once, before any XML is built.
                        if (TheLine.Contains("betlimit=\"No Limit\"") || TheLine.Contains("betlimit=\"NL\"")) TheHand.ThePokerGameType = PokerGameType.NLHoldem;
                        else if (TheLine.Contains("betlimit=\"Pot Limit\"") || TheLine.Contains("betlimit=\"PL\"")) TheHand.ThePokerGameType = PokerGameType.PLHoldem;
                        else if (TheLine.Contains("betlimit=\"Fixed Limit\"") || TheLine.Contains("betlimit=\"KL\"") || TheLine.Contains("betlimit=\"FL\"") ||
                            TheLine.Contains("betlimit=\"Fixed\"")) TheHand.ThePokerGameType = PokerGameType.LIMHoldem;
                        else return "INVALID_GAME";
                        // Omaha H/L is tested before plain Omaha because the plain test would
                        // match both. The apostrophe may appear as the &apos; entity or literally,
                        // with or without a space.
                        if (TheLine.Contains("Hold &apos;em") || TheLine.Contains("Hold&apos;em") ||
                            TheLine.Contains("Hold 'em") || TheLine.Contains("Hold'em")) TheHand.ThePokerGame = PokerGame.TexasHoldem;
                        else if (TheLine.Contains("Omaha H/L")) TheHand.ThePokerGame = PokerGame.OmahaHiLo;
                        else if (TheLine.Contains("Omaha")) TheHand.ThePokerGame = PokerGame.Omaha;
                        else return "INVALID_GAME";




                        // An MTT or STT table type marks a tournament, and the tournament number
                        // is the first bracketed text on the line. The buy-in is the default total
                        // minus the default rake, and the fee is that rake; tables start at 1 and
                        // speed at 2, and both may change further down.
                        if (TheLine.Contains("tabletype=\"MTT\"") || TheLine.Contains("tabletype=\"STT\""))
                        {
                            TheHand.TourneyNumber = CommonFunctions.GetBetween(TheLine, "[", "]", false);
                            TheHand.IsTourney = true;
                            // Duff System, unable to glean from the data in Prima.  
                            TheHand.TourneyBuyin = CommonFunctions.DefaultTourneyTotalBuyin - CommonFunctions.DefaultTourneyRake;
                            TheHand.TourneyEntryFee = CommonFunctions.DefaultTourneyRake;
                            TheHand.TourneyTables = 1;
                            TheHand.TourneySpeed = 2;
                        }
                        else
                        {
                            // Cash games get zero buy-in and fee and an empty tournament number in
                            // the output.
                            TheHand.IsTourney = false;
                            TheHand.TourneyBuyin = 0;
                            TheHand.TourneyEntryFee = 0;
                            TheHand.TourneyNumber = "";
                        } 
                        // stakes holds two amounts separated by '|'. For fixed limit both are
                        // halved, so "2|4" gives blinds of 1 and 2; a no-limit "1|2" is used as
                        // is. A missing second part or a non-number throws, and the catch turns
                        // that into a parsing error.
                        string StakesString = CommonFunctions.GetBetween(TheLine, "stakes=\"", "\"", false);
                       
                        if (TheHand.ThePokerGameType == PokerGameType.LIMHoldem)
                        {
                            TheHand.SmallBlindAmount = decimal.Parse(StakesString.Split('|')[0]) / 2;
                            TheHand.BigBlindAmount = decimal.Parse(StakesString.Split('|')[1]) / 2;
                        }
                        else
                        {
                            TheHand.SmallBlindAmount = decimal.Parse(StakesString.Split('|')[0]);
                            TheHand.BigBlindAmount = decimal.Parse(StakesString.Split('|')[1]);
                        }



                        // A malformed date throws inside GetStartDateFromPrimaString and flags the
                        // hand through the catch below.
                        string GameDate = "";
                        GameDate = CommonFunctions.GetBetween(TheLine, "date=\"", "\"", false).Trim();
                        TheHand.HandDate = GetStartDateFromPrimaString(GameDate);
                        // Certain markers on the game line change the currency from the USD
                        // default: one selects GBP, and either of two others selects Euro. The GBP
                        // marker is tested first.
                        if (TheLine.Contains("owA=")) TheHand.Currency = CurrencyType.Currency_GBP;
                        else if (TheLine.Contains("rCA=") || TheLine.Contains("IACsIA==")) TheHand.Currency = CurrencyType.Currency_Euro;
                        TheHand.IsRealMoney = TheLine.Contains("realmoney=\"true\"");
                        // Play-money hands are rejected with "INVALID_GAME".
                        if (!TheHand.IsRealMoney) return "INVALID_GAME";
                        // Tournament tables keep the whole tablename value; for cash tables, any
                        // bracketed suffix from " [" onward is cut before FixTableName runs.
                        if (TheHand.IsTourney) TheHand.TableName = CommonFunctions.FixTableName(CommonFunctions.GetBetween(TheLine, " tablename=\"", "\"", false));
                        else
                        {
                            if (TheLine.Contains(" [")) TheHand.TableName = CommonFunctions.FixTableName(CommonFunctions.GetBetween(TheLine, " tablename=\"", " [", false));
                            else TheHand.TableName = CommonFunctions.FixTableName(CommonFunctions.GetBetween(TheLine, " tablename=\"", "\"", false));
                        }
                        // Names starting "Double Up" or containing " DU " set the tournament type,
                        // which later changes how finishes pay out.
                        if (TheHand.TableName.StartsWith("Double Up") || TheHand.TableName.Contains(" DU "))
                            TheHand.TourneyType = "Double or Nothing";

                        // Super Turbo is tested first because any name containing it also contains
                        // Turbo; the values 3 and 1 override the tournament default of 2.
                        if (TheHand.TableName.Contains("Super Turbo")) TheHand.TourneySpeed = 3;
                        else if (TheHand.TableName.Contains("Turbo")) TheHand.TourneySpeed = 1;

                    }
                    catch (Exception e)
                    {
                        // A failure on the game line flags the hand instead of stopping the loop;
                        // the flag turns the result into "Parsing Error" once every line has been
                        // read.
                        TheHand.IsError = true;
                    }
                }
                else if (TheLine.Contains("type=\"DealCards\""))
                {
                    // The seat is resolved through seats already read in this pass, so seat lines
                    // must come before dealing. Hold'em takes the card elements on the next two
                    // lines; other games take two more when at least four lines follow.
                    string PlayerName = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                    string TheCards = "";
                    if (nextLine.Contains("<Card value")) TheCards += GetCardString(nextLine);
                    string thirdLine = "";
                    if (onDetailLine + 2 < splitHandLine.Length)
                    {
                        thirdLine = splitHandLine[onDetailLine + 2];
                        TheCards += GetCardString(thirdLine);
                    }
                    if (onDetailLine + 4 < splitHandLine.Length && TheHand.ThePokerGame != PokerGame.TexasHoldem)//omaha or other
                    {
                        thirdLine = splitHandLine[onDetailLine + 3];
                        TheCards += GetCardString(thirdLine);
                        thirdLine = splitHandLine[onDetailLine + 4];
                        TheCards += GetCardString(thirdLine);
                    }
                    // HeroCards is written only when each card parsed to two characters: 4
                    // characters for hold'em, 8 otherwise. A card GetCardString could not read
                    // makes the string short, and nothing is written.
                    if (TheCards.Length == 4 && TheHand.ThePokerGame == PokerGame.TexasHoldem)
                    {
                        HandsWon.Append("<DetailLine PlayerName=\"" + PlayerName + "\" Action=\"HeroCards\" Cards=\"" + TheCards + "\" />\n");
                    }
                    else if (TheCards.Length == 8 && TheHand.ThePokerGame != PokerGame.TexasHoldem)
                    {
                        HandsWon.Append("<DetailLine PlayerName=\"" + PlayerName + "\" Action=\"HeroCards\" Cards=\"" + TheCards + "\" />\n");
                    }
                }
                else if (TheLine.Contains("type=\"Win\""))
                {
                    // Marks the start of the payout section.
                    IsWin = true;
                }
                else if (TheLine.Contains("pot=\"") && IsWin)
                {
                    // Each pot line names a seat and an amount and is rewritten in the text log's
                    // "NAME wins $AMOUNT from the main pot" form, so the win check after the loop
                    // reads both formats alike. The WINCOLLECTION placeholder is appended once, at
                    // the first win, and later replaced by the accepted Wins lines so they appear
                    // at that point in the stream.
                    string PlayerName = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "num=\"", "\"", false))].PlayerName;
                    decimal Amount = decimal.Parse(CommonFunctions.GetBetween(TheLine, "amount=\"", "\"", false));
                    if (winCollection.Count == 0) HandsWon.Append("WINCOLLECTION");
                    winCollection.Add(PlayerName + " wins $" + Amount + " from the main pot");
                }
                else if (TheLine.Contains("<Seat num="))
                {
                    try
                    {
                        // Re-reads each seat to emit a Seat line and rebuild PlayersAtSeats;
                        // stacks and contribution totals already came from the first pass.
                        string PlayerNameT = CommonFunctions.GetBetween(TheLine, "alias=\"", "\"", false);
                        int theSeat = int.Parse(CommonFunctions.GetBetween(TheLine, "num=\"", "\"", false));
                        if (TheLine.Contains("dealer=\"true\"")) TheHand.ButtonSeat = theSeat;
                        decimal StackSize = decimal.Parse(CommonFunctions.GetBetween(TheLine, "balance=\"", "\"", false));
                        HandsWon.Append("<DetailLine PlayerName=\"" + PlayerNameT + "\" Action=\"Seat\" SeatNumber=\"" + theSeat + "\" StackSize=\"" + StackSize + "\"/>\n");
                        PlayerSeat PS;
                        PS.PlayerName = PlayerNameT;
                        PS.StackSize = StackSize;
                        PS.SeatNumber = theSeat;
                        PlayersAtSeats.Add(theSeat, PS);
                    }
                    catch (Exception e) { /*Possible duplicate seats names*/}
                }
                else if (TheLine.Contains("type=\"DealFlop\""))
                {
                    // A board card starts a new street: isPreFlop clears and every street
                    // contribution is zeroed, so the next call or raise is measured from zero. The
                    // three flop cards come from the three following lines.
                    isPreFlop = false;
                    ZeroOutPlayerPutIn(playerPutIn);
                    string TheCards = "";
                    if (nextLine.Contains("<Card value")) TheCards += GetCardString(nextLine);
                    string secondLine = "";
                    if (onDetailLine + 2 < splitHandLine.Length)
                    {
                        secondLine = splitHandLine[onDetailLine + 2];
                        TheCards += GetCardString(secondLine);
                    }
                    string thridLine = "";
                    if (onDetailLine + 3 < splitHandLine.Length)
                    {
                        thridLine = splitHandLine[onDetailLine + 3];
                        TheCards += GetCardString(thridLine);
                    }
                    HandsWon.Append("<DetailLine Action=\"DealingFlop\" Cards=\"" + TheCards + "\" />\n");
                }
                else if (TheLine.Contains("type=\"DealTurn\""))
                {
                    // Turn and river zero the street totals the same way and take a single card
                    // from the next line.
                    isPreFlop = false;
                    ZeroOutPlayerPutIn(playerPutIn);
                    string TheCards = "";
                    if (nextLine.Contains("<Card value")) TheCards = GetCardString(nextLine);
                    HandsWon.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + TheCards + "\" />\n");
                }
                else if (TheLine.Contains("type=\"DealRiver\""))
                {
                    isPreFlop = false;
                    ZeroOutPlayerPutIn(playerPutIn);
                    string TheCards = "";
                    if (nextLine.Contains("<Card value")) TheCards = GetCardString(nextLine);
                    HandsWon.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + TheCards + "\" />\n");
                }
                else if (TheLine.Contains("type=\"Fold\""))
                {
                    try
                    {
                        // Lines whose seat is unknown or unparsable throw and are skipped by the
                        // catch, here and in the other betting branches below.
                        string Player = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Folds\"/>\n");
                    }
                    catch { }
                }
                else if (TheLine.Contains("type=\"Call\""))
                {
                    try
                    {
                        string Player = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        string callAmount = CommonFunctions.GetBetween(TheLine, "value=\"", "\"", false);
                        // The call value is treated as the player's street total, so the increment
                        // subtracts what the player already has in: with a big blind of 2 posted,
                        // a call to 6 adds 4. The increment goes into the street, hand and pot
                        // totals.
                        moneyIn = decimal.Parse(callAmount) - (playerPutIn[Player]);
                        totalMoneyIn += moneyIn;
                        playerPutInHand[Player] += moneyIn;
                        playerPutIn[Player] += moneyIn;
                        HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Calls\" Amount=\"" + moneyIn + "\"/>\n");
                    }
                    catch { }
                }
                else if (TheLine.Contains("type=\"Check\""))
                {
                    try
                    {
                        string Player = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Checks\"/>\n");
                    }
                    catch { }
                }
                else if (TheLine.Contains("type=\"Raise\"") || (isPreFlop && TheLine.Contains("type=\"Bet\"")))
                {
                    try
                    {
                        string Player = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        string raiseAmount = CommonFunctions.GetBetween(TheLine, "value=\"", "\"", false);

                        moneyIn = decimal.Parse(raiseAmount) - (playerPutIn[Player]);
                        totalMoneyIn += moneyIn;
                        playerPutInHand[Player] += moneyIn;
                        playerPutIn[Player] += moneyIn;

                        HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Raises\" Amount=\"" + moneyIn + "\"/>\n");
                    }
                    catch { }
                }
                else if (TheLine.Contains("type=\"Bet\""))
                {
                    try
                    {
                        string Player = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        // After the flop, a bet's value is added whole; street totals were zeroed
                        // when the board card was dealt.
                        decimal betAmount = decimal.Parse(CommonFunctions.GetBetween(TheLine, "value=\"", "\"", false));

                        totalMoneyIn += betAmount;
                        playerPutInHand[Player] += betAmount;
                        playerPutIn[Player] += betAmount;

                        HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Bets\" Amount=\"" + betAmount + "\"/>\n");
                    }
                    catch { }
                }
                else if (TheLine.Contains("type=\"AllIn\""))
                {
                    try
                    {
                        // The all-in value is treated as an increment. Its label compares the
                        // player's new street total with the highest street contribution at the
                        // table: no money in yet gives Bets, a highest of at least the new total
                        // gives Calls, and anything else gives Raises. With a highest of 10 and 2
                        // already in, an all-in of 5 makes 7 (Calls), while 20 makes 22 (Raises).
                        theresAnAllIn = true;
                        string Player = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(TheLine, "value=\"", "\"", false));

                        decimal highestPut = 0;
                        foreach (KeyValuePair<string, decimal> moneyInT in playerPutIn)
                        {
                            if (moneyInT.Value > highestPut) highestPut = moneyInT.Value;
                        }
                        if (highestPut == 0) HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Bets\" Amount=\"" + Amount + "\"/>\n");
                        else if (highestPut >= Amount + playerPutIn[Player])
                            HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Calls\" Amount=\"" + Amount + "\"/>\n");
                        else HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Raises\" Amount=\"" + Amount + "\"/>\n");
                        totalMoneyIn += Amount;

                        playerPutIn[Player] += Amount;
                        playerPutInHand[Player] += Amount;
                    }
                    catch { }
                }


                else if (TheLine.Contains("type=\"ShowCards\""))
                {
                    // Shown cards are read like dealt cards and written as Shows under the same 4-
                    // or 8-character rule.
                    string PlayerName = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                    string TheCards = "";
                    if (nextLine.Contains("<Card value")) TheCards += GetCardString(nextLine);
                    string thirdLine = "";
                    if (onDetailLine + 2 < splitHandLine.Length)
                    {
                        thirdLine = splitHandLine[onDetailLine + 2];
                        TheCards += GetCardString(thirdLine);
                    }
                    if (onDetailLine + 4 < splitHandLine.Length && TheHand.ThePokerGame != PokerGame.TexasHoldem)//omaha or other
                    {
                        thirdLine = splitHandLine[onDetailLine + 3];
                        TheCards += GetCardString(thirdLine);
                        thirdLine = splitHandLine[onDetailLine + 4];
                        TheCards += GetCardString(thirdLine);
                    }
                    if (TheCards.Length == 4 && TheHand.ThePokerGame == PokerGame.TexasHoldem)
                    {
                        HandsWon.Append("<DetailLine PlayerName=\"" + PlayerName + "\" Action=\"Shows\" Cards=\"" + TheCards + "\" />\n");
                    }
                    else if (TheCards.Length == 8 && TheHand.ThePokerGame != PokerGame.TexasHoldem)
                    {
                        HandsWon.Append("<DetailLine PlayerName=\"" + PlayerName + "\" Action=\"Shows\" Cards=\"" + TheCards + "\" />\n");
                    }
                }
                else if (TheLine.Contains("type=\"MuckCards\""))
                {
                    // Either branch gathers the cards from the lines that follow: the first when
                    // the muck line itself mentions card data, the second when the next line is a
                    // card element. A muck with neither writes nothing.
                    string PlayerName = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                    if (TheLine.Contains("Card val"))
                    {
                        string TheCards = "";
                        if (nextLine.Contains("<Card value")) TheCards += GetCardString(nextLine);
                        string thirdLine = "";
                        if (onDetailLine + 2 < splitHandLine.Length)
                        {
                            thirdLine = splitHandLine[onDetailLine + 2];
                            TheCards += GetCardString(thirdLine);
                        }
                        if (onDetailLine + 4 < splitHandLine.Length && TheHand.ThePokerGame != PokerGame.TexasHoldem)//omaha or other
                        {
                            thirdLine = splitHandLine[onDetailLine + 3];
                            TheCards += GetCardString(thirdLine);
                            thirdLine = splitHandLine[onDetailLine + 4];
                            TheCards += GetCardString(thirdLine);
                        }
                        if (TheCards.Length == 4 && TheHand.ThePokerGame == PokerGame.TexasHoldem)
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + PlayerName + "\" Action=\"Mucks\" Cards=\"" + TheCards + "\" />\n");
                        }
                        else if (TheCards.Length == 8 && TheHand.ThePokerGame != PokerGame.TexasHoldem)
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + PlayerName + "\" Action=\"Mucks\" Cards=\"" + TheCards + "\" />\n");
                        }
                    }
                    else if (nextLine.Contains("<Card value"))
                    {
                        string TheCards = "";
                        if (nextLine.Contains("<Card value")) TheCards += GetCardString(nextLine);
                        string thirdLine = "";
                        if (onDetailLine + 2 < splitHandLine.Length)
                        {
                            thirdLine = splitHandLine[onDetailLine + 2];
                            TheCards += GetCardString(thirdLine);
                        }
                        if (onDetailLine + 4 < splitHandLine.Length && TheHand.ThePokerGame != PokerGame.TexasHoldem)//omaha or other
                        {
                            thirdLine = splitHandLine[onDetailLine + 3];
                            TheCards += GetCardString(thirdLine);
                            thirdLine = splitHandLine[onDetailLine + 4];
                            TheCards += GetCardString(thirdLine);
                        }
                        if (TheCards.Length == 4 && TheHand.ThePokerGame == PokerGame.TexasHoldem)
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + PlayerName + "\" Action=\"Mucks\" Cards=\"" + TheCards + "\" />\n");
                        }
                        else if (TheCards.Length == 8 && TheHand.ThePokerGame != PokerGame.TexasHoldem)
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + PlayerName + "\" Action=\"Mucks\" Cards=\"" + TheCards + "\" />\n");
                        }

                    }
                }


                else if (TheLine.Contains("type=\"SmallBlind\""))
                {
                    try
                    {
                        // A post larger than the seat's stack is cut to the stack, so a stack of
                        // 0.3 facing a 0.5 blind posts 0.3. In cash games the hand's small blind
                        // takes the actual post unless the post equals the player's whole starting
                        // stack.
                        string Player = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(TheLine, "value=\"", "\"", false));
                        if (Amount > PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].StackSize) Amount = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].StackSize;
                        if (!TheHand.IsTourney && playerStackSize[Player] != Amount) TheHand.SmallBlindAmount = Amount;

                        // Only the first small blind counts toward the street; a later one is
                        // written as dead and adds only to the hand and pot totals.
                        if (blindAmountSmall)
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"PostedDead\" Amount=\"" + Amount + "\"/>\n");
                        }
                        else
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"PostedSB\" Amount=\"" + Amount + "\"/>\n");
                            playerPutIn[Player] += Amount;
                            blindAmountSmall = true;
                        }
                        playerPutInHand[Player] += Amount;
                        totalMoneyIn += Amount;
                    }
                    catch { }
                }
                else if (TheLine.Contains("type=\"BigBlind\""))
                {
                    try
                    {
                        // Capped at the stack like the small blind; the big blind counts toward
                        // the street, hand and pot totals.
                        string Player = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(TheLine, "value=\"", "\"", false));
                        if (Amount > PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].StackSize) Amount = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].StackSize;
                        HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"PostedBB\" Amount=\"" + Amount + "\"/>\n");
                        playerPutIn[Player] += Amount;
                        playerPutInHand[Player] += Amount;
                        totalMoneyIn += Amount;
                    }
                    catch { }
                }
                else if (TheLine.Contains("type=\"Ante\""))
                {
                    try
                    {
                        // Antes add to the hand and pot totals but not to the street, so they
                        // never reduce what a later call must add. The hand's Ante becomes the
                        // largest ante seen.
                        string Player = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(TheLine, "value=\"", "\"", false));
                        if (Amount > PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].StackSize) Amount = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].StackSize;
                        HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"PostedAnte\" Amount=\"" + Amount + "\"/>\n");
                        playerPutInHand[Player] += Amount;
                        totalMoneyIn = totalMoneyIn + Amount;
                        if (Amount > TheHand.Ante) TheHand.Ante = Amount;
                    }
                    catch { }
                }
                else if (TheLine.Contains("type=\"PostedToPlay\""))
                {
                    try
                    {
                        // A post of small plus big blind is split into a live big blind and a dead
                        // small blind, and only the live part enters the street total. With blinds
                        // of 1 and 2, a post of 3 adds 2 to the street and 3 to the hand and pot.
                        string Player = PlayersAtSeats[int.Parse(CommonFunctions.GetBetween(TheLine, "seat=\"", "\"", false))].PlayerName;
                        decimal Amount = decimal.Parse(CommonFunctions.GetBetween(TheLine, "value=\"", "\"", false));
                        if (Amount == TheHand.SmallBlindAmount) // really a dead small
                            HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"PostedDead\" Amount=\"" + Amount + "\"/>\n");
                        else if (Amount == TheHand.SmallBlindAmount + TheHand.BigBlindAmount)
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"PostedBlind\" Amount=\"" + TheHand.BigBlindAmount + "\"/>\n");
                            HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"PostedDead\" Amount=\"" + TheHand.SmallBlindAmount + "\"/>\n");
                            playerPutIn[Player] += TheHand.BigBlindAmount;
                        }
                        else
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"PostedBlind\" Amount=\"" + Amount + "\"/>\n");
                            playerPutIn[Player] += Amount;
                        }
                        playerPutInHand[Player] += Amount;
                        totalMoneyIn = totalMoneyIn + Amount;
                    }
                    catch { }
                }
                else if (TheLine.Contains("PRIMA.DAT"))
                {
                    // Any other line still carrying the DAT marker is passed over.
                    continue;
                }
            }

            //Calculate remainder after all players have bet- take from the pot
            decimal shownWin = 0;
            // After an all-in, the part of the largest hand contribution that nobody matched is
            // returned as a win. The first loop finds the highest and second-highest hand totals;
            // the second gives the excess to the first player above the second-highest. Totals of
            // 100, 40 and 40 give 60 to the first player, while equal tops of 100 and 100 set both
            // figures to 100 and leave no excess.
            string playerOwedAmmount = "";
            if (theresAnAllIn)
            {
                decimal highestPutInAmount = 0;
                decimal secondHighestPutInAmount = 0;
                foreach (KeyValuePair<string, decimal> pair in playerPutInHand)
                {
                    if (pair.Value > highestPutInAmount)
                    {
                        secondHighestPutInAmount = highestPutInAmount;
                        highestPutInAmount = pair.Value;
                    }
                    else if (pair.Value > secondHighestPutInAmount)
                    {
                        secondHighestPutInAmount = pair.Value;
                    }
                }

                foreach (KeyValuePair<string, decimal> pair in playerPutInHand)
                {
                    if (pair.Value > secondHighestPutInAmount)
                    {
                        playerOwedAmmount = pair.Key;
                        decimal excessBetAmount = pair.Value - secondHighestPutInAmount;
                        shownWin = excessBetAmount;
                        break;
                    }
                }
            }
            if (shownWin > 0)
            {
                // The synthetic win uses the same text form as real wins. With one real win it
                // goes to the front; otherwise it goes just before the last entry.
                string wins = playerOwedAmmount + " wins $" + shownWin.ToString("0.00") + " from the main pot";
                if (winCollection.Count == 1)
                {
                    //Should always be at or below First
                    winCollection.Insert(0, wins);
                }
                else
                {
                    winCollection.Insert(winCollection.Count - 1, wins);
                }
            }

            // Wins are checked from the end of the list back to the start. A win is accepted if
            // the running total plus the win stays within totalMoneyIn. A win that is over by
            // exactly the small blind before the flop, or a sole win over by exactly the small
            // blind (or, in cash games, by no more than the small blind), is accepted with the
            // small blind taken off. Any other win is left out of the output.
            StringBuilder wincollectionB = new StringBuilder();
            for (int i = winCollection.Count - 1; i >= 0; i--)
            {
                // The player is the text before the last " wins $", and the amount is the token
                // after it up to the next space: "P1 wins $12.50 from the main pot" gives P1 and
                // 12.50.
                string Player = winCollection[i].Substring(0, winCollection[i].LastIndexOf(" wins $"));
                decimal WinAmount = decimal.Parse(CommonFunctions.GetBetween(winCollection[i], "wins $", " ", true).Replace("$", ""));
                if (totalWon + WinAmount <= totalMoneyIn)
                {
                    totalWon += WinAmount;
                    wincollectionB.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Wins\" Amount=\"" + WinAmount + "\"/>\n");
                    // Per-player totals feed the tournament finish calculation below.
                    if (!playerWonAmount.ContainsKey(Player)) playerWonAmount.Add(Player, 0);
                    playerWonAmount[Player] += WinAmount;
                }
                else if (totalWon + WinAmount - TheHand.SmallBlindAmount == totalMoneyIn && isPreFlop)
                {
                    WinAmount -= TheHand.SmallBlindAmount;
                    totalWon += WinAmount;
                    wincollectionB.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Wins\" Amount=\"" + WinAmount + "\"/>\n");
                    if (!playerWonAmount.ContainsKey(Player)) playerWonAmount.Add(Player, 0);
                    playerWonAmount[Player] += WinAmount;
                }
                else if (winCollection.Count == 1 && ((totalWon + WinAmount - TheHand.SmallBlindAmount == totalMoneyIn) || (totalWon + WinAmount - TheHand.SmallBlindAmount <= totalMoneyIn && !TheHand.IsTourney)))
                {
                    WinAmount -= TheHand.SmallBlindAmount;
                    totalWon += WinAmount;
                    wincollectionB.Append("<DetailLine PlayerName=\"" + Player + "\" Action=\"Wins\" Amount=\"" + WinAmount + "\"/>\n");
                    if (!playerWonAmount.ContainsKey(Player)) playerWonAmount.Add(Player, 0);
                    playerWonAmount[Player] += WinAmount;
                }
            }

            // Swaps the placeholder for the accepted wins; when no win line appeared there is no
            // placeholder, and nothing is inserted.
            HandsWon.Replace("WINCOLLECTION", wincollectionB.ToString());

            // A hand with no big blind or no game number is flagged. Tournament results are still
            // computed below, but the flag makes the method return "Parsing Error" before any XML
            // is built.
            if (TheHand.BigBlindAmount == 0 || TheHand.GameNumber == "") TheHand.IsError = true;

            if (TheHand.IsTourney)
            {
                if (TheHand.TourneyNumber == "") TheHand.TourneyNumber = "0";
                // The field size is the chip total divided by 1500 and rounded by Convert.ToInt16,
                // so a total of 13500 gives 9. It replaces the current size only when larger; a
                // size above 20 sets three tables, and one above 10 sets two.
                if (Convert.ToInt16(totalPot / 1500) > TheHand.TourneySize)
                {
                    TheHand.TourneySize = Convert.ToInt16(totalPot / 1500);
                    if (TheHand.TourneySize > 20) TheHand.TourneyTables = 3;
                    else if (TheHand.TourneySize > 10) TheHand.TourneyTables = 2;
                }
                // GetCalculatedFinishes returns finishing places keyed by player name, worked out
                // from starting stacks, hand contributions and wins; an empty result writes no
                // tournament lines.
                Dictionary<string, int> finishes = CommonFunctions.GetCalculatedFinishes(playerStackSize, playerPutInHand, playerWonAmount);
                if (finishes.Count > 0)
                {
                    // In a double-or-nothing event, once some finish equals half the field plus
                    // one (6 in a field of 10, by integer division), each seated player without a
                    // finish is written as finishing 1, with winnings of twice the buy-in.
                    if (TheHand.TourneyType == "Double or Nothing" && finishes.ContainsValue(TheHand.TourneySize / 2 + 1))
                    {
                        foreach (KeyValuePair<string, decimal> pair in playerStackSize)
                        {
                            if (!finishes.ContainsKey(pair.Key))
                            {
                                // Names are escaped here for &, quote and <, because these lines
                                // are spliced into raw XML.
                                string safeName = pair.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;");
                                HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyFinished\" Amount=\"1\"/>\n");
                                HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHand.TourneyBuyin * 2) + "\"/>\n");
                            }
                        }
                    }
                    foreach (KeyValuePair<string, int> finish in finishes)
                    {
                        string safeName = finish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;");
                        HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyFinished\" Amount=\"" + finish.Value + "\"/>\n");
                        // Single-table 9-player fields pay places 1 to 3 the buy-in times 4.5, 2.7
                        // and 1.8, so a buy-in of 10 gives 45, 27 and 18. Single-table 6-player
                        // fields pay 4.2 and 1.8 times to the top two, and a field of 2 pays the
                        // winner double and writes nothing for second. All other places get 0.
                        if (TheHand.TourneyTables == 1 && finish.Value < 4 && TheHand.TourneySize == 9)
                        {
                            if (finish.Value == 1) HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHand.TourneyBuyin * 4.5m) + "\"/>\n");
                            else if (finish.Value == 2) HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHand.TourneyBuyin * 2.7m) + "\"/>\n");
                            else if (finish.Value == 3) HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHand.TourneyBuyin * 1.8m) + "\"/>\n");
                            else HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
                        }
                        else if (TheHand.TourneyTables == 1 && finish.Value < 3 && TheHand.TourneySize == 6)
                        {
                            if (finish.Value == 1) HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHand.TourneyBuyin * 4.2m) + "\"/>\n");
                            else if (finish.Value == 2) HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHand.TourneyBuyin * 1.8m) + "\"/>\n");
                            else HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
                        }
                        else if (TheHand.TourneySize == 2)
                        {
                            if (finish.Value == 1) HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyWinnings\" Amount=\"" + (TheHand.TourneyBuyin * 2) + "\"/>\n");
                        }
                        else HandsWon.Append("<DetailLine PlayerName=\"" + safeName + "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
                    }
                }
            }

            // The error flag ends the method only after every line and every result has been
            // processed.
            if (TheHand.IsError) return "Parsing Error";

            // The seat count is inferred from how many players were seated: up to 2 gives 2, up to
            // 6 gives 6, and more gives 10.
            if (playerPutInHand.Count <= 2) TheHand.MaxTableSeats = 2;
            else if (playerPutInHand.Count <= 6) TheHand.MaxTableSeats = 6;
            else TheHand.MaxTableSeats = 10;

            // Header values go through WriteAttributeString, which escapes them. The detail lines
            // go through WriteRaw unchanged, so their markup must already be valid.
            StringBuilder sb = new StringBuilder();
            XmlWriter xw = XmlWriter.Create(sb);
            xw.WriteStartDocument();
            xw.WriteStartElement("HandDetails");
            xw.WriteAttributeString("SiteName", TheHand.SiteName);
            xw.WriteAttributeString("GameNumber", TheHand.GameNumber);
            xw.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(TheHand.ThePokerGame));
            xw.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(TheHand.ThePokerGameType));
            xw.WriteAttributeString("BigBlindAmount", TheHand.BigBlindAmount.ToString());
            xw.WriteAttributeString("SmallBlindAmount", TheHand.SmallBlindAmount.ToString());
            xw.WriteAttributeString("Ante", TheHand.Ante.ToString());
            // Written as the abbreviated month, day, year and 24-hour time, with the month name in
            // the en-US culture set earlier.
            xw.WriteAttributeString("HandDate", TheHand.HandDate.ToString("MMM dd,yyyy HH:mm:ss"));
            xw.WriteAttributeString("TableName", TheHand.TableName);
            xw.WriteAttributeString("RealMoney", TheHand.IsRealMoney.ToString());
            xw.WriteAttributeString("IsTourney", TheHand.IsTourney.ToString());
            xw.WriteAttributeString("TourneyBuyin", TheHand.TourneyBuyin.ToString());
            xw.WriteAttributeString("TourneyEntryFee", TheHand.TourneyEntryFee.ToString());
            xw.WriteAttributeString("TourneyNumber", TheHand.TourneyNumber);
            xw.WriteAttributeString("TourneyType", TheHand.TourneyType);
            xw.WriteAttributeString("TourneyTables", TheHand.TourneyTables.ToString());
            xw.WriteAttributeString("TourneySize", TheHand.TourneySize.ToString());
            xw.WriteAttributeString("TourneySpeed", TheHand.TourneySpeed.ToString());
            xw.WriteAttributeString("ButtonSeat", TheHand.ButtonSeat.ToString());
            xw.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(TheHand.Currency));
            xw.WriteAttributeString("MaxSeats", TheHand.MaxTableSeats.ToString());
            xw.WriteRaw("\n<" + "DetailLines" + ">\n");
            xw.WriteRaw(HandsWon.ToString());
            xw.WriteRaw("</" + "DetailLines" + ">");
            xw.WriteEndElement();
            xw.WriteEndDocument();
            xw.Flush();
            // Closing the writer flushes any remaining output into sb before it is returned.
            xw.Close();

            return sb.ToString();
        }

        /// <summary>
        /// Reads one DAT card element, so value="Queen" suit="Hearts" gives "Qh". Face names, and
        /// Ten or 10, become a single letter; other values pass through, and the suit is its first
        /// letter in lowercase. Any exception during extraction returns "", which leaves the
        /// callers' length checks short and suppresses the card line.
        /// </summary>
        static string GetCardString(string Line)
        {
            try
            {
                //<Card value="Eight" suit="Spades" />
                string theCardV = CommonFunctions.GetBetween(Line, " value=\"", "\"", false);
                // Substring(0, 1) throws on an empty suit, and the catch turns that into an empty
                // result.
                string theCardS = CommonFunctions.GetBetween(Line, " suit=\"", "\"", false).ToLower().Substring(0, 1);
                if (theCardV == "Ace") theCardV = "A";
                else if (theCardV == "King") theCardV = "K";
                else if (theCardV == "Queen") theCardV = "Q";
                else if (theCardV == "Jack") theCardV = "J";
                else if (theCardV == "Ten" || theCardV == "10") theCardV = "T";
                return theCardV + "" + theCardS;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Public entry point. Hands containing "PRIMA.DAT" go to the DAT parser, and everything
        /// else is parsed here as the text log. It returns "" for empty input, "INVALID_GAME" for
        /// an unknown game, "Parsing Error" when the flag is set, or the HandDetails XML.
        /// </summary>
        public static string ProcessHand(String Hand, string Filename)
        {
            if (Hand.Contains("PRIMA.DAT")) { return ProcessPrimaDatHand(Hand, Filename); }
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            StringBuilder HandsWon = new StringBuilder();
            HandDetails TheHand = new HandDetails();
            TheHand.SiteName = "Prima";
            // actionStarted and cardsDealt separate an all-in that stands in for a blind, made
            // before any card or action, from an all-in made during betting.
            bool actionStarted = false;
            bool theresAnAllIn = false;
            bool isPreFlop = true;
            bool cardsDealt = false;
            bool blindAmountSmall = false;
            decimal moneyIn = 0;
            decimal totalWon = 0;
            decimal totalMoneyIn = 0;
            TheHand.Currency = CurrencyType.Currency_USD;
            List<string> winCollection = new List<string>();
            Dictionary<int, PlayerSeat> PlayersAtSeats = new Dictionary<int, PlayerSeat>();
            Dictionary<string, decimal> playerPutInHand = new Dictionary<string, decimal>();
            Dictionary<string, decimal> playerPutIn = new Dictionary<string, decimal>();
            Dictionary<string, decimal> playerStackSize = new Dictionary<string, decimal>();
            Hand = Hand.Replace("\r\n", "\n");
            string HandBreak = GetLineBreak(Hand);
            // Splits on the newline from GetLineBreak after CRLF normalization, dropping blank
            // lines.
            string[] splitHandLine = Hand.Split(new string[] { HandBreak }, StringSplitOptions.RemoveEmptyEntries);
            if (splitHandLine.Length == 0)
            {
                return "";
            }

            #region Build Initial Batch Of Stacks
            //Build up a pre hand batch of which players put in what
            Dictionary<string, decimal> playerPutInPreHand = new Dictionary<string, decimal>();
            // First pass: records each post and all-in before the first deal or action so the
            // amount can be added back onto that player's seat stack. Add throws on a second entry
            // for the same player, so only that player's first post counts.
            for (int onDetailLine = 0; onDetailLine < splitHandLine.Length; onDetailLine++)
            {
                var TheLine = splitHandLine[onDetailLine];
                // A euro sign marks a euro hand. The amount phrases parsed in this pass are
                // rewritten to "$", so stripping "$" leaves a plain number for decimal.Parse.
                if (TheLine.Contains("€"))
                {
                    TheHand.Currency = CurrencyType.Currency_Euro;
                    TheLine = TheLine.Replace("bet - €", "bet - $").
                        Replace("called - €", "called - $").
                        Replace("raised - €", "raised - $").
                        Replace("wins - €", "wins - $").
                        Replace("blind - €", "blind - $");
                }
                if (TheLine.Contains(" posted the small blind -") || TheLine.Contains(" posted the big blind -"))
                {
                    try
                    {
                        string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf("posted the")).Trim();
                        // The amount is the text after " blind - " with "$" removed: "P1 posted
                        // the big blind - $2" gives P1 and 2.
                        decimal theAmount = decimal.Parse(CommonFunctions.GetBetween(TheLine, " blind - ", "", true).Replace("$", ""));
                        playerPutInPreHand.Add(thePlayer, theAmount);
                    }
                    catch { }
                    continue;
                }
                else if (TheLine.Contains(" posted to play -"))
                {
                    try
                    {
                        string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf("posted to play")).Trim();
                        decimal theAmount = decimal.Parse(CommonFunctions.GetBetween(TheLine, " play - ", "", true).Replace("$", ""));
                        playerPutInPreHand.Add(thePlayer, theAmount);
                    }
                    catch { }
                    continue;
                }
                else if (TheLine.Contains(" went all-in - "))
                {
                    try
                    {
                        string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf(" went all")).Trim();
                        decimal theAmount = decimal.Parse(CommonFunctions.GetBetween(TheLine, "all-in - ", "", true).Replace("$", ""));
                        playerPutInPreHand.Add(thePlayer, theAmount);
                    }
                    catch { }
                    continue;
                }
                else if (TheLine.StartsWith("** Dealing card to ") || TheLine.EndsWith(" folded") || TheLine.Contains(" raised - ") || TheLine.Contains(" called - "))
                {
                    // The first dealt card, fold, raise or call ends the pass; later posts are not
                    // added back to stacks.
                    break;
                }
            }
            #endregion

            for (int onDetailLine = 0; onDetailLine < splitHandLine.Length; onDetailLine++)
            {
                String TheLine = splitHandLine[onDetailLine];
                string nextLine = "";
                if (onDetailLine + 1 < splitHandLine.Length) nextLine = splitHandLine[onDetailLine + 1];
                // The second pass rewrites euro amounts in both the current line and the lookahead
                // line, so game-line and win parsing only need to strip "$".
                if (TheLine.Contains("€"))
                {
                    TheLine = TheLine.Replace("- €", "- $").
                        Replace("wins €", "wins $");
                }
                if (nextLine.Contains("€"))
                {
                    nextLine = nextLine.Replace("- €", "- $").
                        Replace("wins €", "wins $");
                }
                // The game number is on the "** Game ID" line; the table, stakes and game kind are
                // on the next line.
                if (TheLine.StartsWith("** Game ID "))//Start line
                {
                    try
                    {
                        TheHand.GameNumber = CommonFunctions.GetBetween(TheLine, "** Game ID ", " ", false);
                        // "No Limit " and "Pot Limit " are tested before plain "Limit " because
                        // both contain it. An unmatched limit leaves the type at the HandDetails
                        // default.
                        if (nextLine.Contains("No Limit ")) TheHand.ThePokerGameType = PokerGameType.NLHoldem;
                        else if (nextLine.Contains("Pot Limit ")) TheHand.ThePokerGameType = PokerGameType.PLHoldem;
                        else if (nextLine.Contains("Limit ") || nextLine.Contains("Fixed ")) TheHand.ThePokerGameType = PokerGameType.LIMHoldem;
                        // Unlike the limit, an unrecognized game returns "INVALID_GAME" at once.
                        if (nextLine.Contains("Hold &apos;em") || nextLine.Contains("Hold 'em") || nextLine.Contains("Hold'em")) TheHand.ThePokerGame = PokerGame.TexasHoldem;
                        else if (nextLine.Contains("Omaha H/L")) TheHand.ThePokerGame = PokerGame.OmahaHiLo;
                        else if (nextLine.Contains("Omaha")) TheHand.ThePokerGame = PokerGame.Omaha;
                        else return "INVALID_GAME";

                        // A table description ending in " - STT)" or " - MTT)" marks a tournament.
                        // The number is fixed at "0", the buy-in is the number between " $" and "
                        // B", and the entry fee is one tenth of it, so 20 gives 2. A buy-in that
                        // fails to parse leaves its prior value in place.
                        if (nextLine.Contains(" - STT)") || nextLine.Contains(" - MTT)"))
                        {
                            string TNrest = CommonFunctions.GetBetween(nextLine, "** ", "[", false);

                            TheHand.TourneyNumber = "0";
                            TheHand.IsTourney = true;
                            string TNb = CommonFunctions.GetBetween(nextLine, " $", " B", false);
                            try { TheHand.TourneyBuyin = decimal.Parse(TNb); }
                            catch { }

                            try { TheHand.TourneyEntryFee = TheHand.TourneyBuyin * Convert.ToDecimal(.1); }
                            catch { }
                        }
                        else
                        {
                            TheHand.IsTourney = false;
                            TheHand.TourneyBuyin = 0;
                            TheHand.TourneyEntryFee = 0;
                            TheHand.TourneyNumber = "";
                        }
                        // Stakes are the text between "] (" and the next space, split on '|'.
                        string thestakesSA = CommonFunctions.GetBetween(nextLine, "] (", " ", false);
                        // Tournament stakes are always halved; cash stakes are halved only for
                        // fixed limit, so "2|4" gives 1 and 2.
                        if (TheHand.IsTourney) {
                            TheHand.SmallBlindAmount = decimal.Parse(thestakesSA.Split('|')[0]) / 2;
                            TheHand.BigBlindAmount = decimal.Parse(thestakesSA.Split('|')[1]) / 2;
                        }
                        else
                        {
                            if (TheHand.ThePokerGameType == PokerGameType.LIMHoldem)
                            {
                                TheHand.SmallBlindAmount = decimal.Parse(thestakesSA.Split('|')[0]) / 2;
                                TheHand.BigBlindAmount = decimal.Parse(thestakesSA.Split('|')[1]) / 2;
                            }
                            else
                            {
                                TheHand.SmallBlindAmount = decimal.Parse(thestakesSA.Split('|')[0]);
                                TheHand.BigBlindAmount = decimal.Parse(thestakesSA.Split('|')[1]);
                            }
                        }


                        string HandStartTime = "";
                        // The start time follows "starting - ". Real money means any mention of
                        // "Real" on the table line, and the table name is the text between "** "
                        // and " [".
                        HandStartTime = CommonFunctions.GetBetween(TheLine, "starting - ", "", false).Trim();
                        TheHand.HandDate = GetStartDateFromPrimaString(HandStartTime);
                        TheHand.IsRealMoney = nextLine.Contains("Real");
                        TheHand.TableName = CommonFunctions.FixTableName(CommonFunctions.GetBetween(nextLine, "** ", " [", false));

                    }
                    catch (Exception e)
                    {
                        TheHand.IsError = true;
                    }
                }
                else if (TheLine.StartsWith("** Dealing card to "))
                {
                    // Hole cards arrive comma-separated, for example "King of Clubs, 10 of
                    // Diamonds". Removing spaces and "of" gives "KingClubs,10Diamonds", which
                    // becomes "KcTd". Two or four cards are converted; any other count writes an
                    // empty Cards value.
                    actionStarted = true;
                    cardsDealt = true;
                    string Player = CommonFunctions.GetBetween(TheLine, "** Dealing card to ", ": ", true);
                    string CardsD = CommonFunctions.GetBetween(TheLine, ": ", "", true).Replace(" ", "").Replace("of", "");
                    string[] Cardsdealt = CardsD.Split(',');
                    string Cardstring = "";
                    if (Cardsdealt.Length == 2) Cardstring = GetThisCard(Cardsdealt[0]) + "" + GetThisCard(Cardsdealt[1]);
                    else if (Cardsdealt.Length == 4) Cardstring = GetThisCard(Cardsdealt[0]) + "" + GetThisCard(Cardsdealt[1]) + "" + GetThisCard(Cardsdealt[2]) + "" + GetThisCard(Cardsdealt[3]);
                    HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(Player) + "\" Action=\"HeroCards\" Cards=\"" + EscapeAttribute(Cardstring) + "\" />\n");
                }
                else if (TheLine.Contains("sitting in seat") && TheLine.Contains(" with "))
                {
                    try
                    {
                        // Drops the sitting-out tag, then takes the name between "- " and "
                        // sitting in seat" and the seat number before " with". A trailing [Dealer]
                        // tag sets the button and is removed so it stays out of the stack text.
                        TheLine = TheLine.Replace("[Sitting out]", "");
                        string PlayerNameT = CommonFunctions.GetBetween(TheLine, "- ", " sitting in seat", false);
                        int theSeat = int.Parse(CommonFunctions.GetBetween(TheLine, "sitting in seat", " with", false));
                        if (TheLine.TrimEnd().EndsWith("[Dealer]"))
                        {
                            TheHand.ButtonSeat = theSeat;
                            TheLine = TheLine.Replace(" [Dealer]", "");
                        }
                        // The stack drops "$" or "€" and adds back any pre-deal post from the
                        // first pass: a listed 98 with a big blind of 2 gives 100.
                        var StackSizeS = CommonFunctions.GetBetween(TheLine, "with ", "", true).Replace("$", "").Replace("€", "");
                        decimal StackSize = decimal.Parse(StackSizeS);
                        if (playerPutInPreHand.ContainsKey(PlayerNameT))
                        {
                            StackSize += playerPutInPreHand[PlayerNameT];
                        }
                        HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(PlayerNameT) + "\" Action=\"Seat\" SeatNumber=\"" + theSeat + "\" StackSize=\"" + StackSize + "\"/>\n");
                        PlayerSeat PS;
                        PS.PlayerName = PlayerNameT;
                        PS.StackSize = StackSize;
                        PS.SeatNumber = theSeat;
                        // Any Add fails on a repeated seat or name, and the catch skips the
                        // player.
                        PlayersAtSeats.Add(theSeat, PS);
                        playerStackSize.Add(PlayerNameT, PS.StackSize);
                        playerPutIn.Add(PlayerNameT, 0);
                        playerPutInHand.Add(PlayerNameT, 0);
                    }
                    catch (Exception e) { /*Possible duplicate seats names*/}
                }
                else if (TheLine.StartsWith("** Dealing the flop:"))
                {
                    // The flop clears isPreFlop and zeroes the street totals; it needs three
                    // comma-separated cards.
                    actionStarted = true;
                    isPreFlop = false;
                    ZeroOutPlayerPutIn(playerPutIn);
                    string CardsD = CommonFunctions.GetBetween(TheLine, "** Dealing the flop:", "", true).Replace(" ", "").Replace("of", "");
                    string[] Cardsdealt = CardsD.Split(',');
                    string Cardstring = GetThisCard(Cardsdealt[0]) + "" + GetThisCard(Cardsdealt[1]) + "" + GetThisCard(Cardsdealt[2]);
                    HandsWon.Append("<DetailLine Action=\"DealingFlop\" Cards=\"" + EscapeAttribute(Cardstring) + "\" />\n");
                }
                else if (TheLine.StartsWith("** Dealing the turn:"))
                {
                    // Turn and river zero the street totals and convert the single card after the
                    // colon.
                    ZeroOutPlayerPutIn(playerPutIn);
                    string CardsD = CommonFunctions.GetBetween(TheLine, "** Dealing the turn:", "", true).Replace(" ", "").Replace("of", "");
                    string Cardstring = GetThisCard(CardsD);
                    HandsWon.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + EscapeAttribute(Cardstring) + "\" />\n");
                }
                else if (TheLine.StartsWith("** Dealing the river:"))
                {
                    ZeroOutPlayerPutIn(playerPutIn);
                    string CardsD = CommonFunctions.GetBetween(TheLine, "** Dealing the river:", "", true).Replace(" ", "").Replace("of", "");
                    string Cardstring = GetThisCard(CardsD);
                    HandsWon.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + EscapeAttribute(Cardstring) + "\" />\n");
                }
                else if (TheLine.EndsWith(" folded"))
                {
                    actionStarted = true;
                    // The player is everything before the final " folded".
                    string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf(" folded"));

                    HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Folds\" />\n");
                }
                else if (TheLine.IndexOf(" called - ") > 0)
                {
                    actionStarted = true;
                    string thePlayer = TheLine.Substring(0, TheLine.IndexOf(" called - "));

                    // The called figure is treated as the street total, so the increment subtracts
                    // what the player already has in; if that gives zero or less, the whole figure
                    // is used instead. With 2 in, "called - $6" adds 4, and "called - $2" adds 2.
                    moneyIn = (decimal.Parse(CommonFunctions.GetBetween(TheLine, " - ", "", true).Replace("$", ""))) - playerPutIn[thePlayer];
                    if (moneyIn <= 0) moneyIn = decimal.Parse(CommonFunctions.GetBetween(TheLine, " - ", "", true).Replace("$", ""));
                    totalMoneyIn += moneyIn;
                    playerPutInHand[thePlayer] += moneyIn;
                    playerPutIn[thePlayer] += moneyIn;
                    HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Calls\" Amount=\"" + moneyIn + "\"/>\n");
                }
                else if (TheLine.IndexOf(" checked") > 0)
                {
                    actionStarted = true;
                    string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf(" checked"));
                    HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Checks\"/>\n");
                }
                else if (TheLine.IndexOf(" raised - ") > 0)
                {
                    // Raise figures are raise-to totals for the street, so with 2 in, "raised -
                    // $8" adds 6.
                    actionStarted = true;
                    string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf(" raised - "));
                    decimal raiseAmount = (decimal.Parse(CommonFunctions.GetBetween(TheLine, " - ", "", true).Replace("$", ""))) - playerPutIn[thePlayer];
                    totalMoneyIn += raiseAmount;
                    playerPutInHand[thePlayer] += raiseAmount;
                    playerPutIn[thePlayer] += raiseAmount;


                    HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Raises\" Amount=\"" + raiseAmount + "\"/>\n");
                }
                else if (TheLine.IndexOf(" bet - ") > 0)
                {
                    actionStarted = true;
                    string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf(" bet - "));
                    // Bets subtract the street total too. Before the flop they are written as
                    // Raises, afterwards as Bets.
                    decimal betAmount = (decimal.Parse(CommonFunctions.GetBetween(TheLine, " - ", "", true).Replace("$", ""))) - playerPutIn[thePlayer];
                    totalMoneyIn += betAmount;
                    playerPutInHand[thePlayer] += betAmount;
                    playerPutIn[thePlayer] += betAmount;
                    if (isPreFlop)
                    {
                        HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Raises\" Amount=\"" + betAmount + "\"/>\n");
                    }
                    else HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Bets\" Amount=\"" + betAmount + "\"/>\n");
                }
                else if (TheLine.IndexOf(" went all-in - ") > 0)
                {
                    // An all-in before any card or action is a blind posted with the whole stack
                    // and is written as PostedSB. Later all-ins are labeled Bets, Calls or Raises
                    // by the same highest-street comparison the DAT parser uses.
                    if (!cardsDealt && !actionStarted)
                    {
                        theresAnAllIn = true;
                        string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf(" went ")).Trim();
                        decimal theAmount = decimal.Parse(CommonFunctions.GetBetween(TheLine, "all-in - ", "", true).Replace("$", ""));
                        HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"PostedSB\" Amount=\"" + theAmount + "\"/>\n");

                        totalMoneyIn += theAmount;
                        playerPutInHand[thePlayer] += theAmount;
                        playerPutIn[thePlayer] += theAmount;
                    }
                    else
                    {
                        theresAnAllIn = true;
                        string thePlayer = TheLine.Substring(0, TheLine.IndexOf(" went "));
                        decimal betAmount = decimal.Parse(CommonFunctions.GetBetween(TheLine, "all-in - ", "", true).Replace("$", ""));

                        decimal highestPUT = 0;
                        foreach (KeyValuePair<string, decimal> pair in playerPutIn)
                        {
                            if (pair.Value > highestPUT) highestPUT = pair.Value;
                        }
                        if (highestPUT == 0) HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Bets\" Amount=\"" + betAmount + "\"/>\n");
                        else if (highestPUT >= betAmount + playerPutIn[thePlayer])
                            HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Calls\" Amount=\"" + betAmount + "\"/>\n");
                        else HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Raises\" Amount=\"" + betAmount + "\"/>\n");

                        totalMoneyIn += betAmount;
                        playerPutInHand[thePlayer] += betAmount;
                        playerPutIn[thePlayer] += betAmount;
                    }
                }
                else if (TheLine.Contains(" wins ") && TheLine.Trim().EndsWith(" the main pot"))
                {
                    // Main-pot and side-pot win lines are kept verbatim for the win check after
                    // the loop; the first one leaves the WINCOLLECTION placeholder where the
                    // accepted wins will go.
                    if (winCollection.Count == 0) HandsWon.Append("WINCOLLECTION");
                    winCollection.Add(TheLine);
                }
                else if (TheLine.Contains(" wins ") && TheLine.Contains(" from side pot "))
                {
                    if (winCollection.Count == 0) HandsWon.Append("WINCOLLECTION");
                    winCollection.Add(TheLine);
                }
                else if (TheLine.IndexOf(" shows: ") > 0)
                {
                    // Shown cards use the same comma-separated conversion as dealt cards.
                    string thePlayer = TheLine.Substring(0, TheLine.IndexOf(" shows: "));
                    string Cardsdealt = CommonFunctions.GetBetween(TheLine, ": ", "", true).Replace(" ", "").Replace("of", "");
                    string[] TheCardsShown = Cardsdealt.Split(',');
                    string Cardstring = "";
                    if (TheCardsShown.Length == 2) Cardstring = GetThisCard(TheCardsShown[0]) + "" + GetThisCard(TheCardsShown[1]);
                    else if (TheCardsShown.Length == 4) Cardstring = GetThisCard(TheCardsShown[0]) + "" + GetThisCard(TheCardsShown[1]) + "" + GetThisCard(TheCardsShown[2]) + "" + GetThisCard(TheCardsShown[3]);
                    HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Shows\" Cards=\"" + EscapeAttribute(Cardstring) + "\"/>\n");
                }
                else if (TheLine.Trim().EndsWith(" mucks:"))
                {
                    string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf(" mucks"));
                    string Cardstring = "";
                    HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Mucks\" Cards=\"" + Cardstring + "\"/>\n");
                }
                else if (TheLine.Contains(" mucks: "))
                {
                    string thePlayer = TheLine.Substring(0, TheLine.IndexOf(" mucks: "));
                    string Cardsdealt = CommonFunctions.GetBetween(TheLine, ": ", "", true).Replace(" ", "").Replace("of", "");
                    string[] TheCardsShown = Cardsdealt.Split(',');
                    string Cardstring = "";
                    if (TheCardsShown.Length == 2) Cardstring = GetThisCard(TheCardsShown[0]) + "" + GetThisCard(TheCardsShown[1]);
                    else if (TheCardsShown.Length == 4) Cardstring = GetThisCard(TheCardsShown[0]) + "" + GetThisCard(TheCardsShown[1]) + "" + GetThisCard(TheCardsShown[2]) + "" + GetThisCard(TheCardsShown[3]);
                    HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"Mucks\" Cards=\"" + EscapeAttribute(Cardstring) + "\"/>\n");
                }
                else if (TheLine.IndexOf(" posted the small blind -") > 0)
                {

                    try
                    {
                        // A cash game takes the actual small blind unless it equals the player's
                        // whole starting stack. Only the first small blind counts toward the
                        // street; a later one is written as dead.
                        string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf("posted the")).Trim();
                        decimal theAmount = decimal.Parse(CommonFunctions.GetBetween(TheLine, " blind - ", "", true).Replace("$", ""));
                        if (!TheHand.IsTourney && playerStackSize[thePlayer] != theAmount) TheHand.SmallBlindAmount = theAmount;
                        if (blindAmountSmall)
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"PostedDead\" Amount=\"" + theAmount + "\"/>\n");
                        }
                        else
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"PostedSB\" Amount=\"" + theAmount + "\"/>\n");
                            playerPutIn[thePlayer] += theAmount;
                            blindAmountSmall = true;
                        }
                        playerPutInHand[thePlayer] += theAmount;
                        totalMoneyIn += theAmount;
                    }
                    catch { }
                }
                else if (TheLine.IndexOf(" posted the big blind -") > 0)
                {
                    try
                    {
                        string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf("posted the")).Trim();
                        decimal theAmount = decimal.Parse(CommonFunctions.GetBetween(TheLine, " blind - ", "", true).Replace("$", ""));
                        HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"PostedBB\" Amount=\"" + theAmount + "\"/>\n");
                        // When the hand text has no posted-to-play line, a DealingDownCards marker
                        // follows the big blind; otherwise the posted-to-play branch writes it.
                        if (!Hand.Contains(" posted to play -"))
                            HandsWon.Append("<DetailLine Action=\"DealingDownCards\" />\n");

                        playerPutInHand[thePlayer] += theAmount;
                        playerPutIn[thePlayer] += theAmount;
                        totalMoneyIn += theAmount;
                    }
                    catch { }
                }
                else if (TheLine.IndexOf(" posted to play -") > 0)
                {
                    try
                    {
                        string thePlayer = TheLine.Substring(0, TheLine.LastIndexOf("posted to play")).Trim();
                        decimal theAmount = decimal.Parse(CommonFunctions.GetBetween(TheLine, " play - ", "", true).Replace("$", ""));
                        // A post of small plus big blind is split into a live big blind and a dead
                        // small blind, and only the live part enters the street total. A
                        // DealingDownCards marker follows each such post.
                        if (theAmount == TheHand.SmallBlindAmount) // really a dead small
                            HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"PostedDead\" Amount=\"" + theAmount + "\"/>\n");
                        else if (theAmount == TheHand.SmallBlindAmount + TheHand.BigBlindAmount)
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"PostedBlind\" Amount=\"" + TheHand.BigBlindAmount + "\"/>\n");
                            HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"PostedDead\" Amount=\"" + TheHand.SmallBlindAmount + "\"/>\n");
                            playerPutIn[thePlayer] += TheHand.BigBlindAmount;
                        }
                        else
                        {
                            HandsWon.Append("<DetailLine PlayerName=\"" + EscapeAttribute(thePlayer) + "\" Action=\"PostedBlind\" Amount=\"" + theAmount + "\"/>\n");
                            playerPutIn[thePlayer] += theAmount;
                        }
                        HandsWon.Append("<DetailLine Action=\"DealingDownCards\" />\n");
                        playerPutInHand[thePlayer] += theAmount;
                        totalMoneyIn += theAmount;
                    }
                    catch { }
                }
                else if (TheLine.EndsWith("End of game") || TheLine.StartsWith("[-------------------")
                    || TheLine.StartsWith("End of game") || TheLine.Contains(") Real Money")
                    || TheLine.EndsWith(" reconnected") || TheLine.EndsWith(" was disconnected"))
                {
                    continue;
                }
            }

            //Calculate remainder after all players have bet- take from the pot
            decimal shownWin = 0;
            // Same uncalled-excess step as the DAT parser, except that with more than one win the
            // synthetic entry goes at index 1.
            string playerOwedAmmount = "";
            if (theresAnAllIn)
            {
                decimal highestPutInAmount = 0;
                decimal secondHighestPutInAmount = 0;
                foreach (KeyValuePair<string, decimal> pair in playerPutInHand)
                {
                    if (pair.Value > highestPutInAmount)
                    {
                        secondHighestPutInAmount = highestPutInAmount;
                        highestPutInAmount = pair.Value;
                    }
                    else if (pair.Value > secondHighestPutInAmount)
                    {
                        secondHighestPutInAmount = pair.Value;
                    }
                }

                foreach (KeyValuePair<string, decimal> pair in playerPutInHand)
                {
                    if (pair.Value > secondHighestPutInAmount)
                    {
                        playerOwedAmmount = pair.Key;
                        decimal excessBetAmount = pair.Value - secondHighestPutInAmount;
                        shownWin = excessBetAmount;
                        break;
                    }
                }
            }
            if (shownWin > 0)
            {
                string wins = playerOwedAmmount + " wins $" + shownWin.ToString("0.00") + " from the main pot";
                if (winCollection.Count == 1)
                {
                    //Should always be at or below First
                    winCollection.Insert(0, wins);
                }
                else
                {
                    winCollection.Insert(1, wins);
                }
            }
            // Same backwards win check as the DAT parser, without the preflop small-blind case and
            // without per-player tallies. The player is the text before the last " wins ", and the
            // amount is the token after "wins " with "$" removed.
            StringBuilder wincollectionB = new StringBuilder();
            for (int i = winCollection.Count - 1; i >= 0; i--)
            {
                string Player = winCollection[i].Substring(0, winCollection[i].LastIndexOf(" wins "));
                decimal WinAmount = decimal.Parse(CommonFunctions.GetBetween(winCollection[i], "wins ", " ", true).Replace("$", ""));

                if (totalWon + WinAmount <= totalMoneyIn)
                {
                    totalWon += WinAmount;
                    wincollectionB.Append ("<DetailLine PlayerName=\"" + EscapeAttribute(Player) + "\" Action=\"Wins\" Amount=\"" + WinAmount + "\"/>\n");
                }
                else if (winCollection.Count == 1 && ((totalWon + WinAmount - TheHand.SmallBlindAmount == totalMoneyIn) || (totalWon + WinAmount - TheHand.SmallBlindAmount <= totalMoneyIn && !TheHand.IsTourney)))
                {
                    WinAmount -= TheHand.SmallBlindAmount;
                    totalWon += WinAmount;
                    wincollectionB.Append("<DetailLine PlayerName=\"" + EscapeAttribute(Player) + "\" Action=\"Wins\" Amount=\"" + WinAmount + "\"/>\n");
                }
            }
            HandsWon.Replace("WINCOLLECTION", wincollectionB.ToString());

            // A missing big blind or game number flags the hand, and the flag returns "Parsing
            // Error" before any XML is written.
            if (TheHand.BigBlindAmount == 0 || TheHand.GameNumber == "") TheHand.IsError = true;
            if (TheHand.IsError) return "Parsing Error";
            // Writes the same header as the DAT path minus tournament type, tables, size, speed
            // and max seats.
            StringBuilder sb = new StringBuilder();
            XmlWriter xw = XmlWriter.Create(sb);
            xw.WriteStartDocument();
            xw.WriteStartElement("HandDetails");
            xw.WriteAttributeString("SiteName", TheHand.SiteName);
            xw.WriteAttributeString("GameNumber", TheHand.GameNumber);
            xw.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(TheHand.ThePokerGame));
            xw.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(TheHand.ThePokerGameType));
            xw.WriteAttributeString("BigBlindAmount", TheHand.BigBlindAmount.ToString());
            xw.WriteAttributeString("SmallBlindAmount", TheHand.SmallBlindAmount.ToString());
            xw.WriteAttributeString("Ante", TheHand.Ante.ToString());
            xw.WriteAttributeString("HandDate", TheHand.HandDate.ToString("MMM dd,yyyy HH:mm:ss"));
            xw.WriteAttributeString("TableName", TheHand.TableName);
            xw.WriteAttributeString("RealMoney", TheHand.IsRealMoney.ToString());
            xw.WriteAttributeString("IsTourney", TheHand.IsTourney.ToString());
            xw.WriteAttributeString("TourneyBuyin", TheHand.TourneyBuyin.ToString());
            xw.WriteAttributeString("TourneyEntryFee", TheHand.TourneyEntryFee.ToString());
            xw.WriteAttributeString("TourneyNumber", TheHand.TourneyNumber);
            xw.WriteAttributeString("ButtonSeat", TheHand.ButtonSeat.ToString());
            xw.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(TheHand.Currency));
            xw.WriteRaw("\n<" + "DetailLines" + ">\n");
            xw.WriteRaw(HandsWon.ToString());
            xw.WriteRaw("</" + "DetailLines" + ">");
            xw.WriteEndElement();
            xw.WriteEndDocument();
            xw.Flush();
            xw.Close();
            return sb.ToString();
        }
        /// <summary>
        /// Expects the date and time separated by one space: the date as year-month-day with '-',
        /// the time as hour:minute:second with ':'. Missing parts or non-numbers throw, and the
        /// game-line catch turns that into a parsing error.
        /// </summary>
        static DateTime GetStartDateFromPrimaString(string DateString)
        {
            string[] dts = DateString.Split(' ');
            string[] S1 = dts[0].Split('-');
            string[] S2 = dts[1].Split(':');
            return new DateTime(int.Parse(S1[0]), int.Parse(S1[1]), int.Parse(S1[2]), int.Parse(S2[0]), int.Parse(S2[1]), int.Parse(S2[2]));
        }
        /// <summary>
        /// Returns the next occupied seat after Seat, counting up to 10 and then wrapping once to
        /// the low seats; running past 10 a second time throws "Seat Not Found". With seats 2 and 7
        /// occupied, starting at 7 checks 8, 9 and 10, wraps, and returns 2.
        /// </summary>
        static int GetNextAvailableSeat(int Seat, Dictionary<int, PlayerSeat> PlayersAtSeats)
        {
            int thisSeat = Seat;
            bool loopedToFront = false;
            do
            {
                thisSeat++;
                if (thisSeat > 10 && !loopedToFront)
                {
                    thisSeat = 1;
                    loopedToFront = true;
                }
                else if (thisSeat > 10 && loopedToFront)
                {
                    throw new Exception("Seat Not Found");
                }
                else if (PlayersAtSeats.ContainsKey(thisSeat))
                {
                    return thisSeat;
                }
            } while (thisSeat < 11);
            return 0;
        }
        /// <summary>
        /// Copies the keys first and resets the values afterwards, so the dictionary is not written
        /// while it is being enumerated. Only existing players are zeroed; none are added or
        /// removed.
        /// </summary>
        private static void ZeroOutPlayerPutIn(Dictionary<string, decimal> playerPutInThisStreet)
        {
            List<string> players = new List<string>();
            foreach (KeyValuePair<string, decimal> pair in playerPutInThisStreet)
            {
                players.Add(pair.Key);
            }
            for (int i = 0; i < players.Count; i++)
            {
                playerPutInThisStreet[players[i]] = 0;
            }
        }
        /// <summary>
        /// Escapes &amp;, quote, &lt; and &gt; for use inside a double-quoted attribute. &amp; goes
        /// first so the entities added after it are not escaped again: A&amp;"B" becomes
        /// A&amp;amp;&amp;quot;B&amp;quot;. Null gives "".
        /// </summary>
        private static string EscapeAttribute(string value)
        {
            if (value == null) return "";
            return value.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }
}
