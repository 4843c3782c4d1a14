/*
 * Builds a fully populated Hand from a standardized hand record. ParseHand reads the record as XML
 * with HandDetails and DetailLine nodes, while ParseHandVersion2 reads the same fields from detail
 * and line objects already attached to the Hand. Both first copy the header fields, then send each
 * action line, in order, to handlers that seat players, deal board cards, post blinds and antes,
 * credit wins and record tournament results. These handlers all share TheHand, the taken-card list
 * and the per-street flags, so the order of lines decides the result, and the first repeated card
 * aborts the pass. Once a Wins or Returned line has completed a hand that is not a tournament
 * summary, EndOfHandProcessing derives showdown, rake, seat positions, finish places, all-in
 * equity and steal statistics.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data.SQLite;
using System.Windows.Forms;

namespace IxreTro
{
    public partial class ParseStandardizedHand
    {

        #region Properties
        /// <summary>
        /// The hand being filled in. It is assigned at the start of each parse, and every handler
        /// below reads and writes it, so only one parse can use an instance at a time.
        /// </summary>
        private Hand TheHand;

        /// <summary>
        /// These two flags are cleared at the start of a parse, on each Seat line and whenever a
        /// flop, turn or river is dealt, so they only ever describe the street in progress.
        /// </summary>
        private bool NextPlayerFacingBetAndRaiseOnStreet = false;
        private bool NextPlayerFacingBetAndCallOnStreet = false;

        /// <summary>
        /// There is one slot per street. Both arrays are reallocated at the start of each parse so
        /// that flags from the previous hand do not carry into the next one.
        /// </summary>
        private bool[] PreviousStreetAggressorActed = new bool[4];
        private bool[] WasDonkBet = new bool[4];

        /// <summary>
        /// The first small-blind post sets this flag. Any later small-blind post is then booked as
        /// dead money, and it no longer claims relative position 1.
        /// </summary>
        private bool SmallBlindAlreadyPosted = false;
        private int RelativePosition = 0;  // Valid values: 1-10 (2-10: small blind is 1, next player after small blind is 3)
        /// <summary>
        /// SetupFlopCards, SetupTurnCard and SetupRiverCard each reset this to 0 when they deal a
        /// street.
        /// </summary>
        private int PostFlopRelativePosition = 0; // number of players who have seen the flop, turn or river

        // For preflop: BigBlindAmount
        // For flop: largest amount in before the flop - i.e. 3-bet
        // For turn: largest amount in before the turn - i.e. 4-bet
        // For river: largest amount in before the river - i.e. 5-bet
        private decimal[] MaxAmountInOnStreet = new decimal[4];

        /// <summary>
        /// These hold one slot per street, in the same street order as MaxAmountInOnStreet.
        /// </summary>
        private double[] BetAsSizeOfPot = new double[4];
        private double[] RaiseAsSizeOfPot = new double[4];

        /// <summary>
        /// This is an extra setting that's not
        /// always used. In normal use, the rake
        /// must be set to 0 or above for the
        /// ParseHand to succeed. But this setting
        /// is set in HoldemManLite to allow for
        /// negative rake, and the rake will be made
        /// to 0.
        /// </summary>
        private bool allowNegativeRake = false;
        /// <summary>
        /// EndOfHandProcessing reads this value. When it is true, a negative computed rake on its
        /// own no longer sets ErrorInHand.
        /// </summary>
        public bool AllowNegativeRake
        {
            get { return allowNegativeRake; }
            set { allowNegativeRake = value; }
        }

        private bool calculateOmahaPreflopEquity = false;
        /// <summary>
        /// UpdateAllInEV passes this value straight to HandEquity.GetEquities with each all-in
        /// equity request.
        /// </summary>
        public bool CalculateOmahaPreflopEquity
        {
            get { return calculateOmahaPreflopEquity; }
            set { calculateOmahaPreflopEquity = value; }
        }

        #region Record card taking care of invalid cards/duplicates
        /// <summary>
        /// Holds every card seen so far in the current hand, as two-character strings. Both parse
        /// methods recreate it, so duplicate detection never spans two hands.
        /// </summary>
        List<string> TakenCards = new List<string>();

        private bool invalidCards = false;
        /// <summary>
        /// AddTakenCard sets this flag. Both parse loops test it after every line and stop at the
        /// first repeated card.
        /// </summary>
        public bool InvalidCards
        {
            get { return invalidCards; }
            set { invalidCards = value; }
        }

        /// <summary>
        /// Records a dealt or shown card. If the card is already in the list, the flag is set and
        /// the list is left unchanged. Blank or all-space strings are neither flagged nor stored.
        /// Example: adding "Ah", then "Kd", then "Ah" again sets invalidCards on the third call.
        /// </summary>
        private void AddTakenCard(string Card)
        {
            if (TakenCards.Contains(Card))
            {
                invalidCards = true;
            }
            else if (Card.Trim() != "")
                TakenCards.Add(Card);
        }
        #endregion

        #endregion

        #region ParseHand
        /// <summary>
        /// Fills the given Hand from its StandardizedHandString XML. The whole body runs inside a
        /// try that swallows every exception, so a malformed record simply stops the parse, and
        /// whatever fields were set before the failure stay on the hand.
        /// </summary>
        public void ParseHand(Hand HandToParse)
        {
            try
            {
                // These resets must happen before any line is read, because the handlers only ever
                // add to this state.
                TakenCards = new List<string>();

                invalidCards = false;
                NextPlayerFacingBetAndRaiseOnStreet = false;
                NextPlayerFacingBetAndCallOnStreet = false;

                PreviousStreetAggressorActed = new bool[4];
                WasDonkBet = new bool[4];

                TheHand = HandToParse;

                // A hand already marked with the "Parsing Error" sentinel string is returned
                // unchanged after the resets above.
                XmlDocument InputHandXML = new XmlDocument();
                //////// READ THE HAND!
                if (TheHand.StandardizedHandString == "Parsing Error")
                    return;

                // The end-of-file marker is stripped so that LoadXml accepts the text. The cleaned
                // string is also written back to the hand.
                TheHand.StandardizedHandString = TheHand.StandardizedHandString.Replace("~~EOF~~", "");
                InputHandXML.LoadXml(TheHand.StandardizedHandString);

                // The XPath returns the first HandDetails element anywhere in the document. If
                // there is none, the null node makes the first required attribute read throw,
                // which ends the parse.
                XmlNode nodeDetails = InputHandXML.SelectSingleNode("//HandDetails");
                bool isTourneySummary = false;

                // IsSummary is optional. If it is missing or unparsable, the hand is treated as a
                // regular hand.
                try
                {
                    if (nodeDetails.Attributes["IsSummary"] != null)
                        isTourneySummary = bool.Parse(nodeDetails.Attributes["IsSummary"].Value);
                }
                catch { }

                // For a regular hand these header attributes are required. A missing attribute
                // throws a null reference and an unparsable value throws a format error, and
                // either one ends the whole parse through the outer catch.
                if (isTourneySummary == false)
                {
                    TheHand.ButtonSeat = int.Parse(nodeDetails.Attributes["ButtonSeat"].Value);
                    TheHand.GameNumber = nodeDetails.Attributes["GameNumber"].Value;
                    TheHand.BigBlindAmount = decimal.Parse(nodeDetails.Attributes["BigBlindAmount"].Value);
                    TheHand.SmallBlindAmount = decimal.Parse(nodeDetails.Attributes["SmallBlindAmount"].Value);
                    TheHand.AnteAmount = decimal.Parse(nodeDetails.Attributes["Ante"].Value);
                    TheHand.StartDate = DateTime.Parse(nodeDetails.Attributes["HandDate"].Value);
                    TheHand.TableName = nodeDetails.Attributes["TableName"].Value;
                    // TourneyBounty is optional, so a missing or bad value just leaves the
                    // property as it was.
                    try
                    {
                        if (nodeDetails.Attributes["TourneyBounty"] != null)
                            TheHand.TourneyBounty = decimal.Parse(nodeDetails.Attributes["TourneyBounty"].Value);
                    }
                    catch { }
                }
                else
                {
                    // In a summary, HandDate carries two dates separated by "|": the start date
                    // before the bar and the summary end time after it. If the bar is missing,
                    // Substring(0, -1) throws and neither date is set.
                    try
                    {
                        string dates = nodeDetails.Attributes["HandDate"].Value;
                        dates = dates.Substring(0, dates.IndexOf("|"));
                        TheHand.StartDate = DateTime.Parse(dates);

                        dates = nodeDetails.Attributes["HandDate"].Value;
                        dates = dates.Substring(dates.IndexOf("|") + 1);
                        TheHand.TourneySummaryEndTime = DateTime.Parse(dates);
                    }
                    catch { }
                }

                // SiteName is required for both regular hands and summaries.
                TheHand.SiteName = nodeDetails.Attributes["SiteName"].Value;

                // Each optional header field sits in its own try, so an unrecognised value leaves
                // only that one property untouched.
                try
                {
                    TheHand.PokerGameType = CommonFunctions.GetPokerGameTypeFromString(nodeDetails.Attributes["PokerGameType"].Value);
                }
                catch { }

                try
                {
                    TheHand.PokerGame = CommonFunctions.GetPokerGameFromString(nodeDetails.Attributes["PokerGame"].Value);
                }
                catch { }

                // If MaxSeats is missing or not a number, the table size falls back to 10.
                try
                {
                    TheHand.TableSize = int.Parse(nodeDetails.Attributes["MaxSeats"].Value);
                }
                catch
                {
                    TheHand.TableSize = 10;
                }

                // These five tournament and money attributes are required for both kinds of
                // record. Cash hands must still carry them, for example as false or zero values.
                TheHand.RealMoney = bool.Parse(nodeDetails.Attributes["RealMoney"].Value);
                TheHand.IsTourney = bool.Parse(nodeDetails.Attributes["IsTourney"].Value);
                TheHand.TourneyNumber = nodeDetails.Attributes["TourneyNumber"].Value;
                TheHand.TourneyBuyin = decimal.Parse(nodeDetails.Attributes["TourneyBuyin"].Value);
                TheHand.TourneyEntryFee = decimal.Parse(nodeDetails.Attributes["TourneyEntryFee"].Value);

                // These remaining tournament, currency and jackpot fields are all optional, and
                // each one fails on its own without affecting the others.
                try
                {
                    TheHand.TourneyType = nodeDetails.Attributes["TourneyType"].Value;
                }
                catch { }

                try
                {
                    TheHand.TourneyTables = int.Parse(nodeDetails.Attributes["TourneyTables"].Value);
                }
                catch { }

                try
                {
                    TheHand.TourneySpeed = int.Parse(nodeDetails.Attributes["TourneySpeed"].Value);
                }
                catch { }

                try
                {
                    if (nodeDetails.Attributes["TourneySize"] != null)
                        TheHand.TourneySize = int.Parse(nodeDetails.Attributes["TourneySize"].Value);
                }
                catch { }

                try
                {
                    TheHand.Currency = CommonFunctions.GetCurrencyFromString(nodeDetails.Attributes["Currency"].Value);
                }
                catch { }

                try
                {
                    TheHand.TourneyCurrency = CommonFunctions.GetCurrencyFromString(nodeDetails.Attributes["TourneyCurrency"].Value);
                }
                catch { }

                try
                {
                    if (nodeDetails.Attributes["JackpotRake"] != null)
                        TheHand.JackpotRake = decimal.Parse(nodeDetails.Attributes["JackpotRake"].Value);
                }
                catch { }


                // The DetailLine nodes are returned in document order. That order matters, because
                // the seat, blind and street handlers build up state that later lines depend on.
                XmlNodeList lines = InputHandXML.SelectNodes("//DetailLine");
                foreach (XmlNode line in lines)
                {
                    // The action names are compared exactly and are case-sensitive. Any unknown
                    // name falls through to the empty else branch and is ignored. The Action
                    // attribute itself is required on every line.
                    string action = line.Attributes["Action"].Value;

                    if (action == "Possible Late Joiner")
                        TheHand.PossibleLateJoiner = true;
                    else if (action == "DealingDownCards")
                        TheHand.DownCardsDealt = true;
                    else if (action == "HeroCards")
                        SetupHeroCards(line.Attributes["PlayerName"].Value, line.Attributes["Cards"].Value);
                    else if (action == "Seat")
                        SetupPlayerSeatAndChipCount(
                            line.Attributes["PlayerName"].Value,
                            int.Parse(line.Attributes["SeatNumber"].Value),
                            decimal.Parse(line.Attributes["StackSize"].Value));
                    else if (action == "DealingFlop")
                        SetupFlopCards(line.Attributes["Cards"].Value);
                    else if (action == "DealingTurn")
                        SetupTurnCard(line.Attributes["Cards"].Value);
                    else if (action == "DealingRiver")
                        SetupRiverCard(line.Attributes["Cards"].Value);
                    else if (action == "Folds")
                        PlayerFolded(line.Attributes["PlayerName"].Value);
                    else if (action == "Calls")
                        PlayerCalled(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value));
                    else if (action == "Checks")
                        PlayerChecked(line.Attributes["PlayerName"].Value);
                    else if (action == "Raises")
                        PlayerRaised(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value));
                    else if (action == "Bets")
                        PlayerBets(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value));
                    else if (action == "Wins" || action == "Returned")
                    {
                        // PotSizePerStreet[0] is normally filled when the flop is dealt. If the
                        // hand ended before the flop, it is still zero at the first Wins or
                        // Returned line, so it is filled here with the total wagered. A Returned
                        // amount is subtracted because that money was never contested. Example:
                        // wagers of 3 and 10, then Returned 7, give 13 - 7 = 6.
                        if (TheHand.PotSizePerStreet[0] == 0)
                        {
                            decimal value = 0;
                            for (int i = 0; i < TheHand.Players.PlayerCount; i++)
                            {
                                value += TheHand.Players[i].AmountWagered;
                            }
                            TheHand.PotSizePerStreet[0] = value;

                            if (action == "Returned")
                                TheHand.PotSizePerStreet[0] -= decimal.Parse(line.Attributes["Amount"].Value);
                        }

                        // The effective stack is worked out before the win is credited. It only
                        // changes anything if the hand never reached the flop.
                        PlayerEffectiveStackCalculate(line.Attributes["PlayerName"].Value);
                        PlayerWins(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value));
                        TheHand.IsHandCompleted = true; // If there is a Win or Returned action, the hand is completed!
                    }
                    else if (action == "Shows")
                        PlayerShows(line.Attributes["PlayerName"].Value, line.Attributes["Cards"].Value);
                    else if (action == "Mucks")
                        PlayerShows(line.Attributes["PlayerName"].Value, line.Attributes["Cards"].Value);
                    else if (action == "PostedSB")
                        PlayerPostedBlind(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value), BlindTypeEnum.SmallBlind);
                    else if (action == "PostedBB")
                        PlayerPostedBlind(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value), BlindTypeEnum.BigBlind);
                    else if (action == "PostedAnte")
                        PlayerPostedAnte(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value));
                    else if (action == "PostedDead")
                        PlayerPostedDead(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value));
                    else if (action == "PostedBlind")
                        PlayerPostedBlind(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value), BlindTypeEnum.NotBlind);
                    else if (action == "TourneyFinished")
                    {
                        // A five-attribute line (Action, PlayerName, Amount, FirstHand and
                        // LastHand) carries the player's first and last hand dates. Any other line
                        // uses the two-argument overload, which leaves those dates empty.
                        if (line.Attributes.Count == 5) // Used for IPoker only at the moment
                            PlayerTourneyFinished(line.Attributes["PlayerName"].Value,
                                decimal.Parse(line.Attributes["Amount"].Value), line.Attributes["FirstHand"].Value, line.Attributes["LastHand"].Value);
                        else
                            PlayerTourneyFinished(line.Attributes["PlayerName"].Value,
                                decimal.Parse(line.Attributes["Amount"].Value));
                    }
                    else if (action == "TourneyWinnings")
                        PlayerTourneyWinnings(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value));
                    else if (action == "TourneyICMWinnings")
                        PlayerTourneyICMWinnings(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value));
                    else if (action == "TourneyRebuys")
                        PlayerTourneyRebuys(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value));
                    else if (action == "TourneyWinningsAndFinished")
                        PlayerTourneyWinningsAndFinished(line.Attributes["PlayerName"].Value,
                            decimal.Parse(line.Attributes["Amount"].Value), decimal.Parse(line.Attributes["Position"].Value));
                    else
                    {
                        // Should never get here - ParseHand is fed broken hands from StandardizeHand.
                        // No hands will ever make it here because the hands won't validate in the schema
                    }

                    // The loop stops at the first repeated card, so none of the later lines are
                    // applied.
                    if (invalidCards)
                    {
                        break;
                    }

                }

                // TheHand is replaced by a fresh Hand marked with ErrorInHand and an empty hand
                // string, and EndOfHandProcessing is skipped.
                if (invalidCards)
                {
                    TheHand = new Hand();
                    TheHand.IsHandCompleted = false;
                    TheHand.ErrorInHand = true;
                    TheHand.StandardizedHandString = "";
                    return;
                }

                // End-of-hand statistics are only computed when a Wins or Returned line completed
                // the hand. A hand cut off before any payout stays incomplete and gets no rake or
                // position data.
                if (TheHand.IsHandCompleted && !isTourneySummary)
                    EndOfHandProcessing();

                // A tournament summary is always marked complete, whatever lines it contained.
                if (isTourneySummary)
                {
                    TheHand.IsHandCompleted = true;
                    TheHand.IsTourneySummary = true;
                }
            }
            catch (Exception)
            {
            }
        } // ParseHand(Hand, etc) method 
        #endregion

        #region ParseHandVersion2
        /// <summary>
        /// This ignores its argument and always returns a single newline character.
        /// </summary>
        private string GetLineBreak(string TheHand)
        {
            return "\n";
        }

        /// <summary>
        /// Follows the same flow as ParseHand, but reads already-typed values from
        /// TheHandDetailSection and TheHandLines instead of parsing XML. For Seat lines the seat
        /// number comes from Amount and the stack size from Cards. TourneyWinningsAndFinished takes
        /// its finish position from Cards, and TourneyFinished always uses the short overload.
        /// Every exception is swallowed, just as in ParseHand.
        /// </summary>
        public void ParseHandVersion2(Hand HandToParse)
        {
            try
            {
                // These resets mirror ParseHand and must run before any line is handled.
                TakenCards = new List<string>();

                invalidCards = false;
                NextPlayerFacingBetAndRaiseOnStreet = false;
                NextPlayerFacingBetAndCallOnStreet = false;

                PreviousStreetAggressorActed = new bool[4];
                WasDonkBet = new bool[4];

                TheHand = HandToParse;

                //////// READ THE HAND!
                if (TheHand.StandardizedHandString == "Parsing Error")
                    return;

                // The summary flag comes straight from the detail section rather than from an
                // optional attribute.
                bool isTourneySummary = TheHand.TheHandDetailSection.IsSummary;

                if (isTourneySummary == false)
                {
                    TheHand.ButtonSeat = TheHand.TheHandDetailSection.ButtonSeat;
                    TheHand.GameNumber = TheHand.TheHandDetailSection.GameNumber;
                    TheHand.BigBlindAmount = TheHand.TheHandDetailSection.BigBlindAmount;
                    TheHand.SmallBlindAmount = TheHand.TheHandDetailSection.SmallBlindAmount;
                    TheHand.AnteAmount = TheHand.TheHandDetailSection.Ante;
                    TheHand.StartDate = TheHand.TheHandDetailSection.HandDate;
                    TheHand.TableName = TheHand.TheHandDetailSection.TableName;
                    // Unlike ParseHand, the bounty is copied unconditionally for every regular
                    // hand.
                    TheHand.TourneyBounty = TheHand.TheHandDetailSection.TourneyBounty;
                }
                else
                {
                    // This required to keep the program going without Null object errors
                    // The dates simply aren't used since we won't save tourney summaries
                    try
                    {
                        TheHand.StartDate = TheHand.TheHandDetailSection.HandDate;
                        TheHand.TourneySummaryEndTime = TheHand.TheHandDetailSection.LastTourneyHandDate;
                    }
                    catch { }
                }

                // The rest of the header copying follows ParseHand's pattern, with a try around
                // each optional field and a 10-seat fallback for the table size.
                TheHand.SiteName = TheHand.TheHandDetailSection.SiteName;

                try
                {
                    TheHand.PokerGameType = TheHand.TheHandDetailSection.ThePokerGameType;
                }
                catch { }

                try
                {
                    TheHand.PokerGame = TheHand.TheHandDetailSection.ThePokerGame;
                }
                catch { }

                try
                {
                    TheHand.TableSize = TheHand.TheHandDetailSection.MaxTableSeats;
                }
                catch
                {
                    TheHand.TableSize = 10;
                }

                TheHand.RealMoney = TheHand.TheHandDetailSection.RealMoney;
                TheHand.IsTourney = TheHand.TheHandDetailSection.IsTourney;
                TheHand.TourneyNumber = TheHand.TheHandDetailSection.TourneyNumber;
                TheHand.TourneyBuyin = TheHand.TheHandDetailSection.TourneyBuyin;
                TheHand.TourneyEntryFee = TheHand.TheHandDetailSection.TourneyEntryFee;

                try
                {
                    TheHand.TourneyType = TheHand.TheHandDetailSection.TourneyType;
                }
                catch { }

                try
                {
                    TheHand.TourneyTables = TheHand.TheHandDetailSection.TourneyTables;
                }
                catch { }

                try
                {
                    TheHand.TourneySpeed = TheHand.TheHandDetailSection.TourneySpeed;
                }
                catch { }

                try
                {
                    TheHand.TourneySize = TheHand.TheHandDetailSection.TourneySize;
                }
                catch { }

                try
                {
                    TheHand.Currency = TheHand.TheHandDetailSection.Currency;
                }
                catch { }

                try
                {
                    TheHand.TourneyCurrency = TheHand.TheHandDetailSection.TourneyCurrency;
                }
                catch { }

                try
                {
                    TheHand.JackpotRake = TheHand.TheHandDetailSection.JackPotRake;
                }
                catch { }


                // Lines are handled in list order, and that order carries the same meaning as the
                // DetailLine order in ParseHand.
                foreach (HandLine line in TheHand.TheHandLines)
                {
                    string action = line.Action;

                    // The dispatch matches ParseHand's, except for the field mapping on Seat
                    // lines: the seat number is converted from Amount, and the stack size is
                    // parsed from the Cards text.
                    if (action == "Possible Late Joiner")
                        TheHand.PossibleLateJoiner = true;
                    else if (action == "DealingDownCards")
                        TheHand.DownCardsDealt = true;
                    else if (action == "HeroCards")
                        SetupHeroCards(line.PlayerName, line.Cards);
                    else if (action == "Seat")
                        SetupPlayerSeatAndChipCount(
                            line.PlayerName,
                            Convert.ToInt32(line.Amount),
                            decimal.Parse(line.Cards));
                    else if (action == "DealingFlop")
                        SetupFlopCards(line.Cards);
                    else if (action == "DealingTurn")
                        SetupTurnCard(line.Cards);
                    else if (action == "DealingRiver")
                        SetupRiverCard(line.Cards);
                    else if (action == "Folds")
                        PlayerFolded(line.PlayerName);
                    else if (action == "Calls")
                        PlayerCalled(line.PlayerName, line.Amount);
                    else if (action == "Checks")
                        PlayerChecked(line.PlayerName);
                    else if (action == "Raises")
                        PlayerRaised(line.PlayerName, line.Amount);
                    else if (action == "Bets")
                        PlayerBets(line.PlayerName, line.Amount);
                    else if (action == "Wins" || action == "Returned")
                    {
                        // This is the same preflop pot fallback as in ParseHand. It only fills
                        // PotSizePerStreet[0] when no flop set it, less any returned amount.
                        if (TheHand.PotSizePerStreet[0] == 0)
                        {
                            decimal value = 0;
                            for (int i = 0; i < TheHand.Players.PlayerCount; i++)
                            {
                                value += TheHand.Players[i].AmountWagered;
                            }
                            TheHand.PotSizePerStreet[0] = value;

                            if (action == "Returned")
                                TheHand.PotSizePerStreet[0] -= line.Amount;
                        }

                        PlayerEffectiveStackCalculate(line.PlayerName);
                        PlayerWins(line.PlayerName, line.Amount);
                        TheHand.IsHandCompleted = true; // If there is a Win or Returned action, the hand is completed!
                    }
                    else if (action == "Shows")
                        PlayerShows(line.PlayerName, line.Cards);
                    else if (action == "Mucks")
                        PlayerShows(line.PlayerName, line.Cards);
                    else if (action == "PostedSB")
                        PlayerPostedBlind(line.PlayerName,
                            line.Amount, BlindTypeEnum.SmallBlind);
                    else if (action == "PostedBB")
                        PlayerPostedBlind(line.PlayerName,
                            line.Amount, BlindTypeEnum.BigBlind);
                    else if (action == "PostedAnte")
                        PlayerPostedAnte(line.PlayerName,
                            line.Amount);
                    else if (action == "PostedDead")
                        PlayerPostedDead(line.PlayerName,
                            line.Amount);
                    else if (action == "PostedBlind")
                        PlayerPostedBlind(line.PlayerName, line.Amount, BlindTypeEnum.NotBlind);
                    else if (action == "TourneyFinished")
                    {
                        // Lines in this form carry no first or last hand dates, so the short
                        // overload is always used.
                        PlayerTourneyFinished(line.PlayerName,
                            line.Amount);
                    }
                    else if (action == "TourneyWinnings")
                        PlayerTourneyWinnings(line.PlayerName, line.Amount);
                    else if (action == "TourneyICMWinnings")
                        PlayerTourneyICMWinnings(line.PlayerName, line.Amount);
                    else if (action == "TourneyRebuys")
                        PlayerTourneyRebuys(line.PlayerName, line.Amount);
                    else if (action == "TourneyWinningsAndFinished")
                        PlayerTourneyWinningsAndFinished(line.PlayerName, line.Amount, decimal.Parse(line.Cards));
                    else
                    {
                        // Should never get here - ParseHand is fed broken hands from StandardizeHand.
                        // No hands will ever make it here because the hands won't validate in the schema
                    }

                    // The loop stops at the first repeated card, just as in ParseHand.
                    if (invalidCards)
                    {
                        break;
                    }

                }

                // Here too, TheHand is swapped for an empty Hand flagged with ErrorInHand, and
                // end-of-hand processing is skipped.
                if (invalidCards)
                {
                    TheHand = new Hand();
                    TheHand.IsHandCompleted = false;
                    TheHand.ErrorInHand = true;
                    TheHand.StandardizedHandString = "";
                    return;
                }

                // End-of-hand statistics only run for completed regular hands, and summaries are
                // then forced to complete, as in ParseHand.
                if (TheHand.IsHandCompleted && !isTourneySummary)
                    EndOfHandProcessing();

                if (isTourneySummary)
                {
                    TheHand.IsHandCompleted = true;
                    TheHand.IsTourneySummary = true;
                }
            }
            catch (Exception)
            {
            }
        } // ParseHandVersion2
        #endregion

        #region SetupPlayerSeatAndChipCount
        /// <summary>
        /// Appends a new player with a name, seat, stack and date. Because the hand date comes from
        /// TheHand.StartDate, the header must already have been read. There is no duplicate check,
        /// so a repeated Seat line adds a second entry. GetPostedBlindPlayer also calls this method
        /// to seat late joiners.
        /// </summary>
        private void SetupPlayerSeatAndChipCount(string PlayerName, int SeatNumber, decimal StackSize)
        {
            try
            {
                NextPlayerFacingBetAndRaiseOnStreet = false;
                NextPlayerFacingBetAndCallOnStreet = false;

                PlayerHand newPlayer = new PlayerHand();
                newPlayer.PlayerName = PlayerName;
                newPlayer.SeatNumber = SeatNumber;
                newPlayer.GameDate = TheHand.StartDate;
                newPlayer.ThePlayedHand = TheHand;
                newPlayer.StackSize = StackSize;

                TheHand.Players.Player.Add(newPlayer);
            }
            catch { }
        }
        #endregion

        #region SetupHeroCards()
        /// <summary>
        /// The player lookups by name require the hero's Seat line to have come earlier. If it has
        /// not, the exception ends the whole parse, since this method has no catch of its own. The
        /// hero's cards are only registered as taken when no hero was set before. A second
        /// HeroCards line replaces the cards without registering them again, so it does not trigger
        /// a duplicate.
        /// </summary>
        private void SetupHeroCards(string PlayerName, string CardString)
        {
            // Only ever get called once...
            // Watch for "Zone" players with fake hands!
            bool HandWasEmpty = false;
            if (TheHand.HeroName == "")
                HandWasEmpty = true;

            TheHand.HeroCards = new Cards(CardString);
            TheHand.HeroName = PlayerName;
            TheHand.Players[TheHand.HeroName].IsHero = true;
            TheHand.Players[TheHand.HeroName].DealtCards = TheHand.HeroCards;

            if (HandWasEmpty)
                for (int i = 0; i < TheHand.HeroCards.CardCount; i++)
                {
                    AddTakenCard(TheHand.HeroCards[i].ToString());
                }
        }
        #endregion

        #region SetupFlopCards()
        /// <summary>
        /// Expects six characters holding three two-character cards, so "AhKd7c" becomes "Ah", "Kd"
        /// and "7c". The first step saves the total wagered so far as the pot going into the flop.
        /// It then resets the street's betting state, marks every unfolded player who played as
        /// having seen the flop, and flags the one with the highest relative position as last to
        /// act.
        /// </summary>
        private void SetupFlopCards(string Cards)
        {
            try
            {
                NextPlayerFacingBetAndRaiseOnStreet = false;
                NextPlayerFacingBetAndCallOnStreet = false;

                // PotSizePerStreet[0] is the pot entering the flop. In the same way, slot 1 is set
                // by the turn, slot 2 by the river and slot 3 at showdown.
                decimal value = 0;
                for (int i = 0; i < TheHand.Players.PlayerCount; i++)
                {
                    value += TheHand.Players[i].AmountWagered;
                }
                TheHand.PotSizePerStreet[0] = value;
                PostFlopRelativePosition = 0;

                TheHand.BettingInitiated = false;

                TheHand.FlopHappened = true;
                TheHand.FlopCards.AddCard(Cards.Substring(0, 2));
                AddTakenCard(Cards.Substring(0, 2));
                TheHand.FlopCards.AddCard(Cards.Substring(2, 2));
                AddTakenCard(Cards.Substring(2, 2));
                TheHand.FlopCards.AddCard(Cards.Substring(4, 2));
                AddTakenCard(Cards.Substring(4, 2));

                TheHand.CallingBet = 0;
                int Count = 0;
                int FlopRelativePosition = 0;
                int FlopRelativePosition_index = -1;

                for (int i = 0; i < TheHand.Players.PlayerCount; i++)
                {
                    if (TheHand.Players[i].DidFold == false &&
                        TheHand.Players[i].PlayedHand == true)
                    {
                        TheHand.Players[i].SawFlop = true;
                        TheHand.Players[i].CheckedThisRound = false;
                        Count++;

                        // The comparison is strictly greater, so the first of any tied players
                        // keeps the flag, and players still at relative position 0 are never
                        // chosen. Example: with remaining players at positions 1, 2 and 5, the
                        // player at 5 acts last.
                        if (TheHand.Players[i].RelativePosition > FlopRelativePosition)
                        {
                            FlopRelativePosition = TheHand.Players[i].RelativePosition;
                            FlopRelativePosition_index = i;
                        }
                    }
                }
                TheHand.NumberOfPlayersWhoSawFlop = Count;
                if (FlopRelativePosition_index > -1)
                    TheHand.Players[FlopRelativePosition_index].LastToActOnFlop = true;
            }
            catch { }
        }
        #endregion

        #region SetupTurnCard()
        /// <summary>
        /// Mirrors SetupFlopCards for the single turn card, storing the pot entering the turn in
        /// slot 1. There is no local try, so any exception here ends the parse.
        /// </summary>
        private void SetupTurnCard(string CardString)
        {
            NextPlayerFacingBetAndRaiseOnStreet = false;
            NextPlayerFacingBetAndCallOnStreet = false;

            decimal value = 0;
            for (int i = 0; i < TheHand.Players.PlayerCount; i++)
            {
                value += TheHand.Players[i].AmountWagered;
            }
            TheHand.PotSizePerStreet[1] = value;
            PostFlopRelativePosition = 0;

            TheHand.BettingInitiated = false;

            TheHand.TurnHappened = true;
            TheHand.TurnCard = new Card(CardString);
            AddTakenCard(CardString);

            TheHand.CallingBet = 0;

            int Count = 0;
            int FlopRelativePosition = 0;
            int FlopRelativePosition_index = -1;

            // As on the flop, the remaining player with the highest relative position is flagged
            // as last to act on the turn.
            for (int i = 0; i < TheHand.Players.PlayerCount; i++)
            {
                if (TheHand.Players[i].DidFold == false &&
                    TheHand.Players[i].PlayedHand == true)
                {
                    TheHand.Players[i].SawTurn = true;
                    TheHand.Players[i].CheckedThisRound = false;
                    Count++;

                    if (TheHand.Players[i].RelativePosition > FlopRelativePosition)
                    {
                        FlopRelativePosition = TheHand.Players[i].RelativePosition;
                        FlopRelativePosition_index = i;
                    }
                }
            }
            TheHand.NumberOfPlayersWhoSawTurn = Count;
            if (FlopRelativePosition_index > -1)
                TheHand.Players[FlopRelativePosition_index].LastToActOnTurn = true;
        }
        #endregion

        #region SetupRiverCard()
        /// <summary>
        /// Mirrors the turn logic for the river card. It stores the pot entering the river in slot
        /// 2 and flags the last player to act on the river.
        /// </summary>
        private void SetupRiverCard(string CardString)
        {
            try
            {

                NextPlayerFacingBetAndRaiseOnStreet = false;
                NextPlayerFacingBetAndCallOnStreet = false;

                decimal value = 0;
                for (int i = 0; i < TheHand.Players.PlayerCount; i++)
                {
                    value += TheHand.Players[i].AmountWagered;
                }
                TheHand.PotSizePerStreet[2] = value;
                PostFlopRelativePosition = 0;

                TheHand.BettingInitiated = false;

                TheHand.RiverHappened = true;
                TheHand.RiverCard = new Card(CardString);
                AddTakenCard(CardString);

                TheHand.CallingBet = 0;

                int Count = 0;
                int FlopRelativePosition = 0;
                int FlopRelativePosition_index = -1;

                for (int i = 0; i < TheHand.Players.PlayerCount; i++)
                {
                    if (TheHand.Players[i].DidFold == false &&
                        TheHand.Players[i].PlayedHand == true)
                    {
                        TheHand.Players[i].SawRiver = true;
                        TheHand.Players[i].CheckedThisRound = false;
                        Count++;

                        if (TheHand.Players[i].RelativePosition > FlopRelativePosition)
                        {
                            FlopRelativePosition = TheHand.Players[i].RelativePosition;
                            FlopRelativePosition_index = i;
                        }
                    }
                }
                TheHand.NumberOfPlayersWhoSawRiver = Count;
                if (FlopRelativePosition_index > -1)
                    TheHand.Players[FlopRelativePosition_index].LastToActOnRiver = true;
            }
            catch { }
        }
        #endregion

        #region PlayerEffectiveStackCalculate()
        /// <summary>
        /// Only sets a player's effective stack when the hand has not reached the flop and no value
        /// has been stored yet. On any later street it does nothing. An unknown player name is
        /// swallowed by the catch.
        /// </summary>
        private void PlayerEffectiveStackCalculate(string PlayerName)
        {
            try
            {
                PlayerHand P = TheHand.Players[PlayerName];
                GamePositionType GameType = GetGamePositionType();

                if (GameType == GamePositionType.PreFlop)
                {
                    if (P.EffectiveStackSize == 0)
                        P.EffectiveStackSize = GetEffectiveStackPreflop(P);
                }
            }
            catch { }
        }
        #endregion

        #region StreetMax
        /// <summary>
        /// Returns the largest amount any one player put in on the given street. On street 0 the
        /// posted blind counts too. Example: preflop, a big blind of 2 with no bet against a raise
        /// of BetAmount 6 gives 6.
        /// </summary>
        private decimal StreetMax(int Street)
        {
            decimal Return = 0;

            for (int i = 0; i < TheHand.Players.PlayerCount; i++)
            {
                PlayerHand P = TheHand.Players[i];
                if (Street == 0)
                {
                    if (P.BetAmount[Street] + P.CallAmount[Street] + P.BlindAmountPosted > Return)
                        Return = P.BetAmount[Street] + P.CallAmount[Street]+ P.BlindAmountPosted;
                }
                else
                {
                    if (P.BetAmount[Street] + P.CallAmount[Street] > Return)
                        Return = P.BetAmount[Street] + P.CallAmount[Street];
                }
            }

            return Return;
        }
        #endregion

        #region GetEffectiveStackPreflop()
        /// <summary>
        /// Returns the smaller of the player's stack and the largest stack among everyone else at
        /// the table, whether or not they played. Example: a stack of 100 against others holding 30
        /// and 80 gives 80, and a stack of 50 against the same players gives 50. With no other
        /// players the result is 0.
        /// </summary>
        private decimal GetEffectiveStackPreflop(PlayerHand P)
        {
            decimal Return = 0;

            for (int i = 0; i < TheHand.Players.PlayerCount; i++)
            {
                PlayerHand OtherPlayer = TheHand.Players[i];
                if (OtherPlayer.PlayerName != P.PlayerName)
                {
                    if (OtherPlayer.StackSize > Return)
                        Return = OtherPlayer.StackSize;
                }
            }

            if (Return < P.StackSize)
                return Return;

            return P.StackSize;
        }
        #endregion

        #region GetEffectiveStack()
        /// <summary>
        /// Works like GetEffectiveStackPreflop, but skips any opponent whose preflop action string
        /// contains "F", so only players who did not fold preflop can set the cap.
        /// </summary>
        private decimal GetEffectiveStack(PlayerHand P)
        {
            decimal Return = 0;

            for (int i = 0; i < TheHand.Players.PlayerCount; i++)
            {
                PlayerHand OtherPlayer = TheHand.Players[i];
                if (OtherPlayer.PlayerName != P.PlayerName)
                {
                    if (OtherPlayer.PreflopAction.Contains("F") == false)
                        if (OtherPlayer.StackSize > Return)
                            Return = OtherPlayer.StackSize;
                }
            }

            if (Return < P.StackSize)
                return Return;

            return P.StackSize;
        }
        #endregion

        #region PlayerPostedAnte()
        /// <summary>
        /// Caps the ante at the player's stack, so an ante of 5 from a stack of 3 books 3. The
        /// amount is added to the preflop total, the running pot and the player's wagered and dead
        /// amounts. If no player could be found or created, the null dereference is caught and the
        /// ante is dropped.
        /// </summary>
        private void PlayerPostedAnte(string PlayerName, decimal AnteAmount)
        {
            try
            {
                PlayerHand P = GetPostedBlindPlayer(PlayerName); // Note these are by reference

                if (AnteAmount > P.StackSize) AnteAmount = P.StackSize;

                TheHand.TotalAmountWagered[0] += AnteAmount;
                TheHand.CurrentPotSize += AnteAmount;
                P.AmountWagered += AnteAmount;
                P.DeadBlindAmountPosted += AnteAmount;
                P.PlayedHand = true;
            }
            catch { }
        }
        #endregion

        #region PlayerPostedBlind()
        /// <summary>
        /// Caps the blind at the player's stack and raises CallingBet when the blind exceeds it.
        /// The first small-blind post is booked as live, gets relative position 1 and sets the
        /// actual small blind. Every other blind post lands in the else branch, including later
        /// small blinds, big blinds and other posted blinds. The first of those to arrive while
        /// BigBlindAmountActual is still zero takes relative position 2 and sets the actual big
        /// blind. Example: after SB 1 and BB 2, a late posted blind of 2 gets no position here.
        /// </summary>
        private void PlayerPostedBlind(string PlayerName, decimal BlindAmount, BlindTypeEnum BlindType)
        {
            try
            {
                PlayerHand P = GetPostedBlindPlayer(PlayerName); // Note these are by reference

                if (BlindAmount > P.StackSize) BlindAmount = P.StackSize;

                TheHand.TotalAmountWagered[0] += BlindAmount;
                TheHand.CurrentPotSize += BlindAmount;
                P.AmountWagered += BlindAmount;

                if (BlindAmount > TheHand.CallingBet)
                    TheHand.CallingBet = BlindAmount;

                if (BlindType == BlindTypeEnum.SmallBlind && SmallBlindAlreadyPosted == true)
                    P.DeadBlindAmountPosted += BlindAmount;
                else
                    P.LiveBlindAmountPosted += BlindAmount;

                P.PlayedHand = true;

                if (BlindType == BlindTypeEnum.SmallBlind && SmallBlindAlreadyPosted == false)
                {
                    SmallBlindAlreadyPosted = true;
                    P.RelativePosition = 1;
                    RelativePosition++;
                    TheHand.SmallBlindAmountActual = BlindAmount;
                }
                else
                {
                    if (TheHand.BigBlindAmountActual == 0)
                    {
                        P.RelativePosition = 2;
                        RelativePosition++;

                        TheHand.BigBlindAmountActual = BlindAmount;
                    }
                }
            }
            catch { }
        }
        #endregion

        #region PlayerPostedDead()
        /// <summary>
        /// Treats a dead post like an ante: it is capped at the stack and added to the pot, the
        /// player's wagered amount and the dead amount. It does not change CallingBet or any
        /// position.
        /// </summary>
        private void PlayerPostedDead(string PlayerName, decimal DeadAmount)
        {
            try
            {
                PlayerHand P = GetPostedBlindPlayer(PlayerName); // Note these are by reference

                if (DeadAmount > P.StackSize) DeadAmount = P.StackSize;

                TheHand.TotalAmountWagered[0] += DeadAmount;
                TheHand.CurrentPotSize += DeadAmount;
                P.AmountWagered += DeadAmount;
                P.DeadBlindAmountPosted += DeadAmount;
                P.PlayedHand = true;
            }
            catch { }
        }
        #endregion

        #region GetPostedBlindPlayer()
        /// <summary>
        /// Returns the named player. If the lookup throws and a possible late joiner was flagged
        /// earlier, the player is seated in the lowest free seat from 1 to 10, or in seat 10 if
        /// every one is taken, with a stack of 100 big blinds. Example: with seats 1, 2 and 4
        /// occupied and a big blind of 0.50, the player gets seat 3 and a stack of 50. Otherwise
        /// the method returns null.
        /// </summary>
        private PlayerHand GetPostedBlindPlayer(string PlayerName)
        {
            try
            {
                PlayerHand P = TheHand.Players[PlayerName];
                return P;
            }
            catch
            {
                if (TheHand.PossibleLateJoiner == true)
                {
                    int seat = 0;
                    bool[] seats = new bool[10];

                    for (int spot = 0; spot < TheHand.Players.PlayerCount; spot++)
                    {
                        // The table only covers seats 1 to 10, so a seat number outside that range
                        // throws from inside this catch, and the exception reaches the caller's
                        // own catch.
                        seats[TheHand.Players[spot].SeatNumber - 1] = true;
                    }

                    for (int spot = 0; spot < 10; spot++)
                    {
                        if (seats[spot] == false)
                        {
                            seat = spot + 1;
                            break;
                        }
                    }

                    if (seat == 0)
                        seat = 10;

                    SetupPlayerSeatAndChipCount(PlayerName, seat, TheHand.BigBlindAmount * 100);
                    // This is the default for PPI and BelteLin for a missed hand
                    // It's also the standard set by the site for the amount posted
                    PlayerHand P = TheHand.Players[PlayerName];
                    return P;
                }

                return null;
            }
        }
        #endregion

        #region PlayerTourneyFinished()
        /// <summary>
        /// This overload supplies empty first and last hand dates, and the empty dates mean no
        /// tournament dates get parsed.
        /// </summary>
        private void PlayerTourneyFinished(string PlayerName, decimal Finished)
        {
            PlayerTourneyFinished(PlayerName, Finished, "", "");
        }

        /// <summary>
        /// Finds the player, or adds a bare entry holding only the name. Because the finally block
        /// runs in both cases, the stated finish position is always written. Convert.ToInt16 rounds
        /// the decimal to a whole place. Any positive place marks the tournament as over for that
        /// player. The dates are only parsed when FirstHand is non-empty, and an unparsable date is
        /// swallowed by the outer catch.
        /// </summary>
        private void PlayerTourneyFinished(string PlayerName, decimal Finished, string FirstHand, string LastHand)
        {
            try
            {
                PlayerHand P = new PlayerHand();

                try
                {
                    P = TheHand.Players[PlayerName];
                }
                catch
                {
                    P = new PlayerHand();
                    P.PlayerName = PlayerName;
                    TheHand.Players.Player.Add(P);
                }
                finally
                {
                    P.StatedTourneyFinishPosition = Convert.ToInt16(Finished);
                    if (P.StatedTourneyFinishPosition > 0)
                        P.StatedTourneyOverForPlayer = true;

                    if (FirstHand != "")
                    {
                        P.StatedTourneyStart = DateTime.Parse(FirstHand);
                        P.StatedTourneyEnd = DateTime.Parse(LastHand);
                    }
                }
            }
            catch { }
        }
        #endregion

        #region PlayerTourneyRebuys
        /// <summary>
        /// Adds the given amount to the player's stated rebuys, creating a name-only entry if
        /// needed. Despite its name, the Finished parameter carries the rebuy amount.
        /// </summary>
        private void PlayerTourneyRebuys(string PlayerName, decimal Finished)
        {
            try
            {
                PlayerHand P = new PlayerHand();

                try
                {
                    P = TheHand.Players[PlayerName];
                }
                catch
                {
                    P = new PlayerHand();
                    P.PlayerName = PlayerName;
                    TheHand.Players.Player.Add(P);
                }
                finally
                {
                    P.StatedTourneyRebuys += Finished;
                }
            }
            catch { }
        }
        #endregion

        #region PlayerTourneyWinnings()
        /// <summary>
        /// Adds the amount to the player's stated tournament winnings, creating a name-only entry
        /// if needed. Repeated lines for the same player accumulate.
        /// </summary>
        private void PlayerTourneyWinnings(string PlayerName, decimal Finished)
        {
            try
            {
                PlayerHand P = new PlayerHand();

                try
                {
                    P = TheHand.Players[PlayerName];
                }
                catch
                {
                    P = new PlayerHand();
                    P.PlayerName = PlayerName;
                    TheHand.Players.Player.Add(P);
                }
                finally
                {
                    P.StatedTourneyWinnings += Finished;
                }
            }
            catch { }
        }
        #endregion

        #region PlayerTourneyICMWinnings()
        /// <summary>
        /// Adds the amount to the player's stated ICM winnings, creating a name-only entry if
        /// needed. Repeated lines for the same player accumulate.
        /// </summary>
        private void PlayerTourneyICMWinnings(string PlayerName, decimal Finished)
        {
            try
            {
                PlayerHand P = new PlayerHand();

                try
                {
                    P = TheHand.Players[PlayerName];
                }
                catch
                {
                    P = new PlayerHand();
                    P.PlayerName = PlayerName;
                    TheHand.Players.Player.Add(P);
                }
                finally
                {
                    P.StatedTourneyICMWinnings += Finished;
                }
            }
            catch { }
        }
        #endregion

        #region PlayerTourneyWinningsAndFinished()
        /// <summary>
        /// Unlike the other tournament handlers, this one does not look the name up first. It
        /// always appends a new entry, then sets its winnings and finish position, with any
        /// positive position marking the player's tournament as over.
        /// </summary>
        private void PlayerTourneyWinningsAndFinished(string PlayerName, decimal Winnings, decimal Finished)
        {
            try
            {
                PlayerHand P = new PlayerHand();
                P.PlayerName = PlayerName;
                TheHand.Players.Player.Add(P);

                P.StatedTourneyWinnings += Winnings;
                P.StatedTourneyFinishPosition = Convert.ToInt16(Finished);
                if (P.StatedTourneyFinishPosition > 0)
                    P.StatedTourneyOverForPlayer = true;
            }
            catch { }
        }
        #endregion

        #region PlayerShows
        /// <summary>
        /// Handles both Shows and Mucks lines. Cards are only added when the player has none yet,
        /// which prevents the hero's own cards from being counted twice as a duplicate. Four
        /// characters are read as two cards and eight as four cards, while any other length is
        /// ignored. Each card is registered as taken, so a card already on the board or in another
        /// hand flags the hand as invalid.
        /// </summary>
        private void PlayerShows(string PlayerName, string CardString)
        {
            try
            {
                PlayerHand P = TheHand.Players[PlayerName];

                if (P.DealtCards.CardCount == 0 &&
                    CardString.Length > 0)
                {
                    if (CardString.Length == 4)
                    {
                        P.DealtCards.AddCard(CardString.Substring(0, 2));
                        AddTakenCard(CardString.Substring(0, 2));
                        P.DealtCards.AddCard(CardString.Substring(2, 2));
                        AddTakenCard(CardString.Substring(2, 2));
                    }
                    else if (CardString.Length == 8)
                    {
                        P.DealtCards.AddCard(CardString.Substring(0, 2));
                        AddTakenCard(CardString.Substring(0, 2));
                        P.DealtCards.AddCard(CardString.Substring(2, 2));
                        AddTakenCard(CardString.Substring(2, 2));
                        P.DealtCards.AddCard(CardString.Substring(4, 2));
                        AddTakenCard(CardString.Substring(4, 2));
                        P.DealtCards.AddCard(CardString.Substring(6, 2));
                        AddTakenCard(CardString.Substring(6, 2));
                    }
                }
            }
            catch { }
        }
        #endregion

        #region UpdateShowdownStats()
        // Sets PlayerHand.SawShowdown, and increases Hand.PotSizePerStreet[3] if a showdown occurred
        private void UpdateShowdownStats()
        {
            int NumberOfPlayersInShowdown = 0;
            bool ShowdownOccurred = false;

            // A showdown needs the river to have been dealt and at least two unfolded players who
            // played and saw it. Example: three players see the river and one folds, which leaves
            // two, so a showdown is recorded.
            if (TheHand.RiverHappened == true)
            {
                for (int i = 0; i < TheHand.Players.PlayerCount; i++)
                {
                    if (TheHand.Players[i].PlayedHand == true &&
                        TheHand.Players[i].DidFold == false &&
                        TheHand.Players[i].SawRiver == true)
                    {
                        NumberOfPlayersInShowdown++;
                    }
                }

                if (NumberOfPlayersInShowdown >= 2)
                {
                    for (int i = 0; i < TheHand.Players.PlayerCount; i++)
                    {
                        if (TheHand.Players[i].DidFold == false &&
                            TheHand.Players[i].SawRiver == true)
                        {
                            TheHand.Players[i].SawShowdown = true;
                            ShowdownOccurred = true;
                        }
                    }
                }
            }
            // Slot 3 holds the final total wagered, and it is only set when there was a showdown.
            if (ShowdownOccurred == true)
            {
                decimal value = 0;
                for (int i = 0; i < TheHand.Players.PlayerCount; i++)
                {
                    value += TheHand.Players[i].AmountWagered;
                }
                TheHand.PotSizePerStreet[3] = value;
            }
        }
        #endregion

        #region PlayerWins()
        /// <summary>
        /// This is also called for Returned lines, so an uncalled bet counts as winnings. The rake
        /// formula in EndOfHandProcessing (wagered minus won) then nets it out. Example: 13 wagered
        /// and 7 returned leave 6 in play. An unknown name is swallowed by the catch.
        /// </summary>
        private void PlayerWins(string PlayerName, decimal WinAmount)
        {
            try
            {
                PlayerHand P = TheHand.Players[PlayerName];
                TheHand.AmountPaidToWinners += WinAmount;
                P.AmountWon += WinAmount;
                P.PlayedHand = true;
            }
            catch { }
        }
        #endregion

        #region UpdateAllInEV()
        /// <summary>
        /// Finds who went all in - allowed all in meaning
        /// that if a limper limps and a player goes all in,
        /// then the all-in player has to show
        /// </summary>
        private void UpdateAllInEV()
        {
            if (TheHand.SiteName == "Dracula") return; // We don't have enough info to do this

            List<decimal> moneyInPot = new List<decimal>();
            List<decimal> allInAmounts = new List<decimal>();
            List<string> cards = new List<string>();
            List<int> allInPlayerIndexes = new List<int>();


            int GameStreet = 0;

            decimal totalMoneyInPot = 0;
            // Every player with money in the pot adds to the pot list and the total. A player only
            // becomes an equity candidate after reaching showdown with two or four known cards.
            for (int i = 0; i < TheHand.Players.Player.Count; i++)
            {
                PlayerHand P = TheHand.Players.Player[i];
                if (P.AmountWagered == 0) continue;
                moneyInPot.Add(P.AmountWagered);
                totalMoneyInPot += P.AmountWagered;

                if (P.SawShowdown == true &&
                    (P.DealtCards.CardCount == 2 || P.DealtCards.CardCount == 4) &&
                    P.DealtCards.ToOrderedString() != "")
                {
                    allInPlayerIndexes.Add(i);
                    cards.Add(P.DealtCards.ToString());
                    allInAmounts.Add(P.AmountWagered);

                    // A StreetWentAllIn of 0 is treated as 4, which means no all-in. GameStreet
                    // keeps the largest value, so a single showdown candidate who never went all
                    // in pushes it to 4, and equity is then skipped. Otherwise the board is cut at
                    // the latest street on which a candidate went all in.
                    int PlayersAllInGameType = P.StreetWentAllIn;
                    if (PlayersAllInGameType == 0)
                        PlayersAllInGameType = 4;

                    if (PlayersAllInGameType > GameStreet)
                        GameStreet = PlayersAllInGameType;
                }
            }

            if (allInAmounts.Count >= 2 && GameStreet <= 3) // There is no point doing this unless
            {   // we have less than 5 community cards
                // and two all-ins are happening
                string community = TheHand.GetBoard(GameStreet);

                decimal overRake = TheHand.RakeAmount;
                decimal jackpotAmount = 0;

                // Any rake above 5% of the pot (pot / 20) is split off as a jackpot amount.
                // Example: a pot of 200 with rake 12 has a 5% limit of 10, giving a jackpot of 2
                // and an overRake of 10.
                if (overRake > totalMoneyInPot / 20)
                {
                    jackpotAmount = overRake - totalMoneyInPot / 20;
                    overRake -= jackpotAmount;
                }

                double[] unscaledEVs = new double[allInAmounts.Count];
                // The game code is 1 for Omaha, 2 for Omaha Hi/Lo and 0 for any other game.
                int gameType = 0;

                if (TheHand.PokerGame == PokerGame.Omaha)
                    gameType = 1;
                else if (TheHand.PokerGame == PokerGame.OmahaHiLo)
                    gameType = 2;

                decimal[] moneyWon = HandEquity.GetEquities(allInAmounts, cards, moneyInPot, community, overRake, jackpotAmount,
                    out unscaledEVs, gameType, calculateOmahaPreflopEquity);

                // The results are index-aligned with allInPlayerIndexes. The equity-based winnings
                // are the money share minus the amount wagered. Example: a share of 60 on 50
                // wagered gives 10.
                for (int i = 0; i < moneyWon.Length; i++)
                {
                    PlayerHand P = TheHand.Players.Player[allInPlayerIndexes[i]];
                    P.SklanskyDollarsWon = moneyWon[i] - P.AmountWagered;
                    P.AllInEv = unscaledEVs[i];
                }
            }

        }
        #endregion

        #region EndOfHandProcessing()
        /// <summary>
        /// Runs once per completed regular hand, and its steps depend on each other in order.
        /// Showdown flags are set first because UpdateAllInEV reads them. NumberOfPlayers is
        /// counted before seat positions are derived from it. Seat positions are set before
        /// first-raiser positions, steals and blind defence are read from them.
        /// </summary>
        private void EndOfHandProcessing()
        {
            // Figure the rake
            decimal TotalAmountWagered = 0M;
            decimal TotalAmountWon = 0M;

            // This must run before UpdateAllInEV, which selects its candidates by SawShowdown.
            UpdateShowdownStats();

            // Relative position starts at 1 (small blind), and increments
            int HowManyPlayersPlayed = 0;

            int FlopRelativePosition = 0;
            int FlopRelativePosition_index = 0;

                // NumberOfPlayers is incremented from whatever the Hand already held. In heads-up
                // play, the index recorded here counts only players who played, and it is later
                // used as an index into Players.
                foreach (PlayerHand P in TheHand.Players.Player)
                {
                    if (P.PlayedHand == true)
                    {
                        TheHand.NumberOfPlayers++;
                        P.ThePlayedHand = TheHand;

                        TotalAmountWagered += P.AmountWagered;
                        TotalAmountWon += P.AmountWon;

                        if (TheHand.Players.PlayerCount == 2)
                        {
                            if ((P.FlopRelativePosition > FlopRelativePosition))
                            {
                                FlopRelativePosition = P.FlopRelativePosition;
                                FlopRelativePosition_index = HowManyPlayersPlayed;
                            }
                        }

                        HowManyPlayersPlayed++;
                    }
                }

            // Heads-up only. The player with the higher flop relative position is made last to act
            // on the flop, and also on the turn and river if he saw them, while the other player
            // is cleared. This only happens if he saw the flop and was not already flagged. The
            // other player's index is 1 minus his.
            if (TheHand.Players.PlayerCount == 2)
                // Sets whether or not that player was last to act on FLOP, TURN, RIVER.
                // He is first to act all other streets, so no need for setting IsLastToActOn for those streets.

                if (TheHand.Players[FlopRelativePosition_index].SawFlop == true &&
                    TheHand.Players[FlopRelativePosition_index].LastToActOnFlop == false)
                {
                    TheHand.Players[FlopRelativePosition_index].LastToActOnFlop = true;
                    
                    if (TheHand.Players[FlopRelativePosition_index].SawTurn == true)
                        TheHand.Players[FlopRelativePosition_index].LastToActOnTurn = true;
                    
                    if (TheHand.Players[FlopRelativePosition_index].SawRiver == true)
                        TheHand.Players[FlopRelativePosition_index].LastToActOnRiver = true;
                    
                    // Set all others players to false
                    int OtherIndex = 1 - FlopRelativePosition_index;
                    
                    TheHand.Players[OtherIndex].LastToActOnFlop = false;

                    if (TheHand.Players[OtherIndex].SawTurn == true)
                        TheHand.Players[OtherIndex].LastToActOnTurn = false;
                    
                    if (TheHand.Players[OtherIndex].SawRiver == true)
                        TheHand.Players[OtherIndex].LastToActOnRiver = false;
                }
            

            // Find out who has not played and then bust with the most money
            if (TheHand.IsTourney)
            {
                // In a tournament, a player whose stack plus net winnings is zero busted in this
                // hand. Each busted player is recorded by name with his starting stack, and every
                // other player counts as a survivor.
                int notNothingCount = 0;

                Dictionary<string, decimal> RankedPlayers = new Dictionary<string,decimal>();

                foreach (PlayerHand P in TheHand.Players.Player)
                {
                    if (P.StackSize + P.NetAmountWon == 0)
                    {
                        P.CalculatedTourneyOverForPlayer = true;
                        RankedPlayers.Add(P.PlayerName, P.StackSize);
                    }
                    else
                        notNothingCount++;
                }

                // When exactly one survivor remains, that player is given first place.
                if (notNothingCount == 1) // Only one player un-busted you're the winner!
                {
                    foreach (PlayerHand P in TheHand.Players.Player)
                    {
                        if (!P.CalculatedTourneyOverForPlayer)
                        {
                            P.CalculatedTourneyFinishPosition = 1;
                            P.CalculatedTourneyOverForPlayer = true;
                        }
                    }
                }

                // A single bust finishes right behind the survivors. Example: with 3 survivors,
                // the busted player finishes 4th.
                if (RankedPlayers.Count == 1)
                {
                    foreach (KeyValuePair<string, decimal> kvp in RankedPlayers)
                    {
                        TheHand.Players[kvp.Key].CalculatedTourneyFinishPosition = notNothingCount + 1;
                    }                    
                }
                // Multiway all in needs to be ranked by amount each player has
                else if (RankedPlayers.Count > 1)
                {
                    // For several busts, a bigger starting stack gives a better place, and ties
                    // share a place with the next place skipped. Example: with 2 survivors and
                    // busted stacks 50, 20, 20 and 10, the places are 3rd, 4th, 4th and 6th.
                    List<decimal> values = new List<decimal>();
                    
                    foreach (KeyValuePair<string, decimal> kvp in RankedPlayers)
                    {
                        values.Add(kvp.Value);

                    }

                    values.Sort();

                    int placementIndex = 0;
                    int theSameCount = 0;
                    for (int i = values.Count - 1; i >= 0; i--)
                    {
                        decimal currentValue = values[i];
                        if (i < values.Count - 1 && values[i + 1] == currentValue)
                            continue;
                        placementIndex++;
                        theSameCount = 0;

                        // Update all players with the same amount
                        foreach (KeyValuePair<string, decimal> kvp in RankedPlayers)
                        {
                            if (kvp.Value == currentValue)
                            {
                                TheHand.Players[kvp.Key].CalculatedTourneyFinishPosition = notNothingCount + placementIndex;
                                theSameCount++;
                            }
                        }

                        placementIndex = placementIndex + theSameCount - 1;
                    }
                }
            }
            
            // Rake is everything wagered that was not paid back out, less the jackpot rake.
            // Example: 100 wagered, 95 won and a jackpot rake of 1 give a rake of 4.
            TheHand.RakeAmount = TotalAmountWagered - TotalAmountWon - TheHand.JackpotRake;

            if ((TheHand.RakeAmount < 0 || TheHand.RakeAmount > 100) && TheHand.HandString.Contains(" (7-2) "))
                TheHand.RakeAmount = 0;
            // This particular "template" version of Winning Poker, 7-2 games appear to have their rake
            // calculated differently for no discernable reason.

            if (TheHand.SiteID == 17 && TheHand.IsTourney && TotalAmountWagered > 10000)
            {
                TheHand.RakeAmount = 0;

                // Everest rake sometimes not shown in SNGs
            }

            // The hand is flagged as an error when the rake is above 100 and also above 5.5% of
            // the total wagered, when it is negative and negative rake is not allowed, or when it
            // is non-zero in a tournament. Example: with 2000 wagered the 5.5% limit is 110, so a
            // rake of 120 is flagged and a rake of 105 is not.
            if ((TheHand.RakeAmount > 100 && TheHand.RakeAmount > TotalAmountWagered * 0.055M) || 
                (TheHand.RakeAmount < 0 && !this.AllowNegativeRake) ||
                (TheHand.IsTourney && TheHand.RakeAmount != 0))
           {
                if (TheHand.SiteID == 9 && TheHand.IsTourney && TotalAmountWagered > 10000)
                {
                    // Found a tourney with 250 players and pot > $100!
                }
                else
                    TheHand.ErrorInHand = true;
            }

            // Determines who was on the Button, CutOff, Middle, Early, SmallBlind, and BigBlind
            // Sets OffTheButton = -1 if player doesn't play the hand
            foreach (PlayerHand P in TheHand.Players.Player)
            {
                // The position depends on how many players took part. A player in the big-blind
                // slot who posted no blind is instead placed as relative position 3 in a hand one
                // player larger. OffTheButton counts from the button. Example: with 6 players,
                // relative position 6 gives 0 and relative position 5 gives 1.
                if (P.PlayedHand == true)
                {
                    P.SeatPosition = GetSeatPosition(P.RelativePosition,
                        TheHand.NumberOfPlayers); // Since their position depends on # of players in the hand!

                    if (P.SeatPosition == SeatPositionType.BigBlind && P.BlindAmountPosted == 0)
                    {
                        P.SeatPosition = GetSeatPosition(3, TheHand.NumberOfPlayers + 1);
                    }

                    P.OffTheButton = TheHand.NumberOfPlayers - P.RelativePosition;

                    if (P.PlayerName == TheHand.NameOfFirstRaiserPreflop)
                        TheHand.PositionOfFirstRaiserPreflop = (int)P.SeatPosition;
                    if (P.PlayerName == TheHand.NameOfFirstLimperPreflop)
                        TheHand.PositionOfFirstLimperPreflop = (int)P.SeatPosition;
                    if (P.PlayerName == TheHand.NameOfFirstThreeBetPreflop)
                        TheHand.PositionOfFirstThreeBetPreflop = (int)P.SeatPosition;
                }
                else
                {
                    P.SeatPosition = SeatPositionType.NotPlaying;
                    P.OffTheButton = -1;
                }
            }

            // All-in equity is computed for every completed hand. A tournament then applies its
            // own all-in adjustment, while a cash game recalculates the rake.
            if (TheHand.IsTourney)
            {
                UpdateAllInEV();
                TheHand.SngUpdateAllInEV(true);
            }
            else
            {
                UpdateAllInEV();
                TheHand.CalculateRake();
            }


            // For importer version 2, each player who saw the flop with known cards gets an equity
            // figure against a random hand at each street he saw. The cards and the board so far
            // are passed as space-separated strings, and four dealt cards are sent as an Omaha
            // hand.
            if (TheHand.ImporterVersion == 2)
            {
                foreach (PlayerHand P in TheHand.Players.Player)
                {
                    if (P.SawFlop == true &&
                        P.DealtCards.CardCount > 0)
                    {
                        string heroCards = P.DealtCards[0].ToString() + " " + P.DealtCards[1].ToString();
                        if (P.DealtCards.CardCount == 4) // Omaha
                        {
                            heroCards = P.DealtCards[0].ToString() + " " +
                                        P.DealtCards[1].ToString() + " " +
                                        P.DealtCards[2].ToString() + " " +
                                        P.DealtCards[3].ToString();
                        }

                        if (P.SawFlop)
                            P.FlopEquityAgainstRandom = Calculator.WinOdds(heroCards,
                                TheHand.FlopCards[0].ToString() + " " +
                                TheHand.FlopCards[1].ToString() + " " +
                                TheHand.FlopCards[2].ToString(), 0, 1);

                        if (P.SawTurn)
                            P.TurnEquityAgainstRandom = Calculator.WinOdds(heroCards,
                                TheHand.FlopCards[0].ToString() + " " +
                                TheHand.FlopCards[1].ToString() + " " +
                                TheHand.FlopCards[2].ToString() + " " +
                                TheHand.TurnCard.ToString(), 0, 1);

                        if (P.SawRiver)
                            P.RiverEquityAgainstRandom = Calculator.WinOdds(heroCards,
                                TheHand.FlopCards[0].ToString() + " " +
                                TheHand.FlopCards[1].ToString() + " " +
                                TheHand.FlopCards[2].ToString() + " " +
                                TheHand.TurnCard.ToString() + " " +
                                TheHand.RiverCard.ToString(), 0, 1);
                    }
                }
            }

            // See if preflop raiser tried to steal
            foreach (PlayerHand P in TheHand.Players.Player)
            {
                // A steal is a first-in raise from the cutoff, button or small blind. Any other
                // player who did not fold cancels it and ends the scan, except a button listed after a
                // cutoff stealer.
                if ((P.SeatPosition == SeatPositionType.CO ||
                    P.SeatPosition == SeatPositionType.Button ||
                    P.SeatPosition == SeatPositionType.SmallBlind) &&
                    P.PreFlopFirstAction == (byte)HandActionType.RAISE &&
                    P.PreFlopActionStatus == (byte)HandActionStatusType.RAISE)
                {
                    // The last qualifying stealer in list order is recorded, and a small-blind
                    // stealer means the small blind is not treated as a defender below.
                    TheHand.StealAttempted = true;
                    TheHand.StealerName = P.PlayerName;

                    if (P.SeatPosition == SeatPositionType.SmallBlind)
                        TheHand.StealFromSmallBlind = true;
                }
                else if(P.SeatPosition != SeatPositionType.BigBlind &&
                        P.SeatPosition != SeatPositionType.SmallBlind &&
                        P.SeatPosition != SeatPositionType.NotPlaying &&
                        P.PreFlopFirstAction != (byte)HandActionType.FOLD &&
                        !(P.SeatPosition == SeatPositionType.Button && TheHand.StealAttempted &&
                          TheHand.Players[TheHand.StealerName].SeatPosition == SeatPositionType.CO))
                {
                    TheHand.StealAttempted = false;
                    TheHand.StealFromSmallBlind = false;
                    TheHand.StealerName = "";
                    break;
                }
            }
            // When a steal stands, the big blind, and the small blind too unless he was the
            // stealer, records that a steal was attempted. It counts as defended unless his whole
            // preflop action is exactly "F", and as re-raised when he put in any preflop bet or
            // raise.
            if (TheHand.StealAttempted == true)
            {
                foreach (PlayerHand P in TheHand.Players.Player)
                {
                    if (P.SeatPosition == SeatPositionType.BigBlind)
                    {
                        P.BigBlindStealAttempted = true;
                        P.BigBlindStealDefended = (P.PreflopAction == "F" ? false : true);
                        P.BigBlindStealReRaised = (P.BetAmount[0] > 0);
                    }
                    else if (P.SeatPosition == SeatPositionType.SmallBlind && TheHand.StealFromSmallBlind == false)
                    {
                        P.SmallBlindStealAttempted = true;
                        P.SmallBlindStealDefended = (P.PreflopAction == "F" ? false : true);
                        P.SmallBlindStealReRaised = (P.BetAmount[0] > 0);
                    }
                }
            }
        } // EndOfHandProcessing
        #endregion

        #region GetSeatPosition()
        /// <summary>
        /// Maps a relative position to a seat type. Position 1 is always the small blind and 2
        /// always the big blind, even heads-up. The last position is the button and the one before
        /// it the cutoff. The remaining positions are split between Early and Middle by table size.
        /// Example: with 9 players, positions 3 to 5 are Early, 6 and 7 Middle, 8 the cutoff and 9
        /// the button.
        /// </summary>
        private SeatPositionType GetSeatPosition(int RelativePosition, int NumberOfPlayers)
        {
            if (RelativePosition == 1)
                return SeatPositionType.SmallBlind;

            if (RelativePosition == 2)
                return SeatPositionType.BigBlind;

            if (NumberOfPlayers == RelativePosition)
                return SeatPositionType.Button;

            // Does the player to the right of the dealer button
            // get a brand new designator for all games
            // with sufficient number of players to have CO?
            // I'm going to guess yes, so look at Cutoff before Middle
            // Does a four und five handed game have a CO seat? Say yes for now,
            // but No would be defensible.
            if (NumberOfPlayers == RelativePosition + 1)
                return SeatPositionType.CO;

            // Counts not covered by any branch, including anything outside 5 to 10, fall through
            // to the final branch, where positions 3 to 5 are Early.
            if (NumberOfPlayers == 5)
            {
                // Early at six handed for a UTG lp/call
                // is that early or middle at PT3?
                return SeatPositionType.Middle;
            }
            else if (NumberOfPlayers == 6)
            {
                if (RelativePosition == 3)
                    return SeatPositionType.Early;
                else
                    return SeatPositionType.Middle;
            }
            else if (NumberOfPlayers == 7 || NumberOfPlayers == 8)
            {
                if (RelativePosition == 3 || RelativePosition == 4)
                    return SeatPositionType.Early;
                else
                    return SeatPositionType.Middle;
            }
            else  // If NumberOfPlayers is 9 or 10
            {
                if (RelativePosition == 3 || RelativePosition == 4 || RelativePosition == 5)
                    return SeatPositionType.Early;
                else
                    return SeatPositionType.Middle;
            }

        }
        #endregion

        #region GetGamePositionType()
        /// <summary>
        /// Returns the latest street dealt so far. While lines are being parsed, this is the street
        /// the current action belongs to.
        /// </summary>
        public GamePositionType GetGamePositionType()
        {
            if (TheHand.RiverHappened == true)
            {
                return GamePositionType.River;
            }
            else if (TheHand.TurnHappened == true)
            {
                return GamePositionType.Turn;
            }
            else if (TheHand.FlopHappened == true)
            {
                return GamePositionType.Flop;
            }
            else
            {
                return GamePositionType.PreFlop;
            }
        }
        #endregion
    } // class ParseStandardizedHand
} // Namespace
