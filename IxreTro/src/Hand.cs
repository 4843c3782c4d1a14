using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace IxreTro
{
    /// <summary>
    /// Represents a poker hand, with pot size (rake, etc) and GameType.
    /// Contains a PokerDataClasses.Players object that contains all players.
    /// </summary>
    public class Hand
    {
        private long hand_ID = 0;
        private decimal timeAdjustment = 0;
        private int filename_ID = 0;
        private string tourneyType = "";
        private int tourneyTables = 0;
        private int tourneySpeed = 0;
        private int tourneySize = 0;
        private bool isTourney = false;
        private string tourneyNumber = "";
        private decimal tourneyBuyin = 0;
        private decimal tourneyEntryFee = 0;
        private decimal tourneyBounty = 0;
        private DateTime? tourneySummaryEndTime = null;
        private Players players = new Players();
        private string nameOfFirstLimperPreflop = "";
        private string nameOfFirstRaiserPreflop = "";
        private string nameOfFirstThreeBetPreflop = "";
        private int positionOfFirstThreeBetPreflop = -1;
        private int positionOfFirstRaiserPreflop = -1;
        private int positionOfFirstLimperPreflop = -1;
        private decimal rakeAmount = 0.0M;
        private decimal jackpotRake = 0.0M;
        private CurrencyType currency = CurrencyType.Currency_USD;
        private CurrencyType tourneyCurrency = CurrencyType.Currency_USD;
        private decimal currentPotSize = 0;
        private decimal smallBlindAmount = 0;
        private decimal smallBlindAmountActual = 0;
        private decimal bigBlindAmount = 0;
        private decimal bigBlindAmountActual = 0;
        private decimal anteAmount = 0;
        private String gameNumber = "";
        private Boolean existsInDB = false;
        private GameType gameType;
        private bool isTourneySummary = false;
        private PokerGame pokerGame;
        private PokerGameType pokerGameType;
        private DateTime startDate = DateTime.Now;
        private bool calculateOmahaPreflopEquity = false;
        private bool realMoney = false;
        private string tableName = "";
        private int buttonSeat = 0;
        private int tableSize = 0;
        private int numberOfPlayers = 0;
        private int numberOfPlayersWhoSawFlop = 0;
        private int numberOfPlayersWhoSawTurn = 0;
        private int numberOfPlayersWhoSawRiver = 0;
        private Cards flopCards = new Cards();
        private Card turnCard;
        private Card riverCard;
        private string heroName = "";
        private Cards heroCards = new Cards();
        private bool isHandCompleted = false;
        private int importerVersion = 1;
        private bool errorInHand = false;
        private string handString = "";
        private string standardizedHandString = "";
        private bool downCardsDealt = false;
        private decimal[] totalAmountWagered = new decimal[4];
        private decimal amountPaidToWinners = 0;
        private string siteName = "";
        private decimal[] potSizePerStreet = new decimal[4];
        private bool possibleLateJoiner = false;
        private bool bettingInitiated = false;
        private decimal callingBet = 0;
        private bool playerActedPreFlop = false;
        private bool riverHappened = false;
        private bool turnHappened = false;
        private bool flopHappened = false;
        private int preFlopLimpers = 0;
        private int preFlopRaisers = 0;
        private int preFlopCallers = 0;
        private string lastPreFlopRaiser = "";
        private bool flopContinuationBetMade = false;
        private bool turnContinuationBetMade = false;
        private bool riverContinuationBetMade = false;
        private bool flopContinuationBetRaised = false;
        private bool turnContinuationBetRaised = false;
        private bool riverContinuationBetRaised = false;
        private bool stealAttempted = false;
        private bool stealFromSmallBlind = false;
        private string stealerName = "";
        private Boolean autoImport = false;
        private HandDetailSection theHandDetailSection;
        private List<HandLine> theHandLines = new List<HandLine>();
        private bool version2Parsing = false;

        #region Properties

        #region Basic Hand Info

        /// <summary>
        /// <para>True if the hand exists in the database, based on checksum</para>
        /// <para>Not used in import division</para>
        /// </summary>
        public Boolean ExistsInDB
        {
            get { return existsInDB; }
            set { existsInDB = value; }
        }

        /// <summary>
        /// PokerDataClasses.GameType object based in smallblind/bigblind and handtype
        /// </summary>
        public GameType GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }

        public bool IsTourneySummary
        {
            get { return isTourneySummary; }
            set { isTourneySummary = value; }
        }

        public PokerGame PokerGame
        {
            get { return pokerGame; }
            set { pokerGame = value; }
        }


        public PokerGameType PokerGameType
        {
            get { return pokerGameType; }
            set { pokerGameType = value; }
        }

        /// <summary>
        /// Time of the hand
        /// </summary>
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        public bool CalculateOmahaPreflopEquity
        {
            get { return calculateOmahaPreflopEquity; }
            set { calculateOmahaPreflopEquity = value; }
        }
        #endregion

        #region Board / Flushdraw

        public int FlopFlushCards
        {
            get
            {

                if (flopCards.CardCount > 0)
                {
                    int[] suits = new int[4] { 0, 0, 0, 0 };

                    // Assumes three flop cards whenever any are present; suit types index the
                    // counters 0 to 3.
                    for (int pos = 0; pos < 3; pos++) suits[(int)(flopCards[pos].SuitType())]++;

                    // Returns the count for the first suit reached that holds two or more. On a
                    // flop only one suit can hold two or more, so the order does not matter.
                    for (int suit = 0; suit < 4; suit++)
                    {
                        if (suits[suit] == 3)
                        {
                            return 3;
                        }
                        else if (suits[suit] == 2)
                        {
                            return 2;
                        }
                    }
                    return 1;
                }

                return -1;

            }
        }
        public int TurnFlushCards
        {
            get
            {
                if (turnCard != null)
                {
                    int[] suits = new int[4] { 0, 0, 0, 0 };

                    // Needs the full flop and the turn. On four cards a 2-2 split returns 2, and
                    // TwoTurnFlushDraws tells that case apart.
                    for (int pos = 0; pos < 3; pos++) suits[(int)(flopCards[pos].SuitType())]++;

                    suits[(int)turnCard.SuitType()]++;


                    for (int suit = 0; suit < 4; suit++)
                    {
                        if (suits[suit] == 4)
                        {
                            return 4;
                        }

                        else if (suits[suit] == 3)
                        {
                            return 3;
                        }
                        else if (suits[suit] == 2)
                        {
                            return 2;
                        }
                    }
                    return 1;

                }

                return -1;
            }
        }
        public int RiverFlushCards
        {
            get
            {
                if (riverCard != null)
                {
                    int[] suits = new int[4] { 0, 0, 0, 0 };

                    for (int pos = 0; pos < 3; pos++) suits[(int)(flopCards[pos].SuitType())]++;

                    suits[(int)turnCard.SuitType()]++;
                    suits[(int)riverCard.SuitType()]++;


                    // On the river, 2 is kept while the loop goes on, because a later suit could
                    // still hold three or more of the five cards.
                    int retval = 1;
                    for (int suit = 0; suit < 4; suit++)
                    {
                        if (suits[suit] == 5)
                        {
                            return 5;
                        }
                        else if (suits[suit] == 4)//4
                        {
                            return 4;
                        }
                        else if (suits[suit] == 3)//3
                        {
                            return 3;
                        }
                        else if (suits[suit] == 2)//2
                        {
                            retval = 2;
                        }
                    }
                    return retval;

                }

                return -1;
            }
        }


        public bool TwoTurnFlushDraws
        {
            get
            {
                if (turnCard != null)
                {
                    int[] suits = new int[4] { 0, 0, 0, 0 };

                    for (int pos = 0; pos < 3; pos++) suits[(int)(flopCards[pos].SuitType())]++;

                    suits[(int)turnCard.SuitType()]++;

                    int twoFlushSuits = 0;
                    for (int suit = 0; suit < 4; suit++)
                    {
                        if (suits[suit] == 2)
                            twoFlushSuits++;
                    }
                    // True only when the four cards split two and two between two suits.
                    return twoFlushSuits == 2;
                }

                return false;
            }
        }


        /// <summary>
        /// Made hand value of the flop board alone.
        /// </summary>
        public int FlopHandValue
        {
            get
            {
                if (flopCards.CardCount > 0)
                    return HandEnumerator.GetHandValue("", flopCards.ToString()).MadeHandValue;

                return -1;
            }
        }

        /// <summary>
        /// Made hand value of the board (flop + turn) alone.
        /// </summary>
        public int TurnHandValue
        {
            get
            {
                if (turnCard != null)
                    return HandEnumerator.GetHandValue("", flopCards.ToString() + " " + turnCard.ToString()).MadeHandValue;

                return -1;
            }
        }
        /// <summary>
        /// River hand value.
        /// </summary>
        public int RiverHandValue
        {
            get
            {
                if (riverCard != null)
                    return HandEnumerator.GetHandValue("", flopCards.ToString() + " " + turnCard.ToString() + " " + riverCard.ToString()).MadeHandValue;

                return -1;
            }
        }


        public int FlopHighCardValue
        {
            get
            {
                if (flopCards.CardCount > 0)
                {
                    int highCardValue = 0;
                    for (int pos = 0; pos < 3; pos++)
                    {
                        if (flopCards[pos].GetCardValue(true) > highCardValue)
                            highCardValue = flopCards[pos].GetCardValue(true);
                    }
                    return highCardValue;
                }

                return -1;
            }
        }
        public int TurnHighCardValue
        {
            get
            {
                if (turnCard != null)
                {
                    int highCardValue = 0;
                    for (int pos = 0; pos < 3; pos++)
                    {
                        if (flopCards[pos].GetCardValue(true) > highCardValue)
                            highCardValue = flopCards[pos].GetCardValue(true);
                    }

                    if (turnCard.GetCardValue(true) > highCardValue)
                        highCardValue = turnCard.GetCardValue(true);
                    return highCardValue;
                }

                return -1;
            }
        }
        public int RiverHighCardValue
        {
            get
            {
                if (riverCard != null)
                {
                    int highCardValue = 0;
                    for (int pos = 0; pos < 3; pos++)
                    {
                        if (flopCards[pos].GetCardValue(true) > highCardValue)
                            highCardValue = flopCards[pos].GetCardValue(true);
                    }

                    if (turnCard.GetCardValue(true) > highCardValue)
                        highCardValue = turnCard.GetCardValue(true);
                    if (riverCard.GetCardValue(true) > highCardValue)
                        highCardValue = riverCard.GetCardValue(true);

                    return highCardValue;
                }

                return -1;
            }
        }

        /// <summary>
        /// Is hand played for real money (not play or freeroll)
        /// </summary>
        public bool RealMoney
        {
            get { return realMoney; }
            set { realMoney = value; }
        }

        /// <summary>
        /// Table name
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// Button seat
        /// </summary>
        public int ButtonSeat
        {
            get { return buttonSeat; }
            set { buttonSeat = value; }
        }

        /// <summary>
        /// Table Size
        /// </summary>
        public int TableSize
        {
            get { return tableSize; }
            set { tableSize = value; }
        }

        /// <summary>
        /// Number of players dealt cards
        /// </summary>
        public int NumberOfPlayers
        {
            get { return numberOfPlayers; }
            set { numberOfPlayers = value; }
        }
        public int NumberOfPlayersWhoSawFlop
        {
            get { return numberOfPlayersWhoSawFlop; }
            set { numberOfPlayersWhoSawFlop = value; }
        }
        public int NumberOfPlayersWhoSawTurn
        {
            get { return numberOfPlayersWhoSawTurn; }
            set { numberOfPlayersWhoSawTurn = value; }
        }
        public int NumberOfPlayersWhoSawRiver
        {
            get { return numberOfPlayersWhoSawRiver; }
            set { numberOfPlayersWhoSawRiver = value; }
        }
        public int NumberOfPlayersWhoSawShowdown
        {
            get
            {
                int playersWhoSawShowdown = 0;

                foreach (PlayerHand player in players.Player)
                {
                    if (player.SawShowdown)
                        playersWhoSawShowdown++;
                }

                return playersWhoSawShowdown;
            }
        }

        /// <summary>
        /// Determines if the flop is paired
        /// </summary>
        public bool IsBoardPairedOnFlop
        {
            get
            {
                // Compares ranks with GetCardValue(true) and reads three flop cards with no
                // FlopHappened check.
                if (flopCards[0].GetCardValue(true) == flopCards[1].GetCardValue(true) || flopCards[0].GetCardValue(true) == flopCards[2].GetCardValue(true) || flopCards[1].GetCardValue(true) == flopCards[2].GetCardValue(true))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Returns the flop cards as a string
        /// </summary>
        public string GetFlopCardString
        {
            get
            {
                if (FlopHappened)
                    return flopCards[0].ToString() + flopCards[1].ToString() + flopCards[2].ToString();

                return "";
            }
        }

        /// <summary>
        /// Returns an int for the first flop card
        /// </summary>
        public int GetFlopCard1Int
        {
            get
            {
                if (FlopHappened)
                    return flopCards[0].GetCardIntBase1();

                return 0;
            }
        }

        /// <summary>
        /// Returns a string (suit-less) for the first flop card
        /// </summary>
        public string GetFlopCard1String
        {
            get
            {
                if (FlopHappened)
                    return flopCards[0].ToString();

                return "";
            }
        }

        /// <summary>
        /// Returns an int for the second flop card
        /// </summary>
        public int GetFlopCard2Int
        {
            get
            {
                if (FlopHappened)
                    return flopCards[1].GetCardIntBase1();

                return 0;
            }
        }

        /// <summary>
        /// Returns a string (suit-less) for the second flop card
        /// </summary>
        public string GetFlopCard2String
        {
            get
            {
                if (FlopHappened)
                    return flopCards[1].ToString();

                return "";
            }
        }

        /// <summary>
        /// Returns an int for the third flop card
        /// </summary>
        public int GetFlopCard3Int
        {
            get
            {
                if (FlopHappened)
                    return flopCards[2].GetCardIntBase1();

                return 0;
            }
        }

        /// <summary>
        /// Returns a string (suit-less) for the third flop card
        /// </summary>
        public string GetFlopCard3String
        {
            get
            {
                if (FlopHappened)
                    return flopCards[2].ToString();

                return "";
            }
        }

        /// <summary>
        /// Returns an int for the turn card
        /// </summary>
        public int GetTurnCardInt
        {
            get
            {
                if (TurnHappened)
                    return turnCard.GetCardIntBase1();

                return 0;
            }
        }

        /// <summary>
        /// Returns a string (suit-less) for the turn card
        /// </summary>
        public string GetTurnCardString
        {
            get
            {
                if (TurnHappened)
                    return turnCard.ToString();

                return "";
            }
        }


        /// <summary>
        /// Returns an int for the river card
        /// </summary>
        public int GetRiverCardInt
        {
            get
            {
                if (RiverHappened)
                    return riverCard.GetCardIntBase1();

                return 0;
            }
        }

        /// <summary>
        /// Returns a string (suit-less) for the river card
        /// </summary>
        public string GetRiverCardString
        {
            get
            {
                if (RiverHappened)
                    return riverCard.ToString();

                return "";
            }
        }

        /// <summary>
        /// Flop cards
        /// </summary>
        public Cards FlopCards
        {
            get { return flopCards; }
            set { flopCards = value; }
        }

        /// <summary>
        /// Turn card
        /// </summary>
        public Card TurnCard
        {
            get { return turnCard; }
            set { turnCard = value; }
        }

        /// <summary>
        /// River card
        /// </summary>
        public Card RiverCard
        {
            get { return riverCard; }
            set { riverCard = value; }
        }

        #endregion

        #region Hero Info

        /// <summary>
        /// Name of hero
        /// </summary>
        public string HeroName
        {
            get { return heroName; }
            set { heroName = value; }
        }

        /// <summary>
        /// Hero holecards
        /// </summary>
        public Cards HeroCards
        {
            get { return heroCards; }
            set { heroCards = value; }
        }

        #endregion

        #region Import info

        /// <summary>
        /// True if the entire has been seen and processed
        /// </summary>
        public bool IsHandCompleted
        {
            get { return isHandCompleted; }
            set { isHandCompleted = value; }
        }

        private bool isHandSuccessfullyImported = false;

        /// <summary>
        /// True if the hand has successfully has been imported to the DB (used in import process)
        /// </summary>
        public bool IsHandSuccessfullyImported
        {
            get { return isHandSuccessfullyImported; }
            set { isHandSuccessfullyImported = value; }
        }

        /// <summary>
        /// Version of the HandImporter that was used to parse the hand
        /// </summary>
        public int ImporterVersion
        {
            get { return importerVersion; }
            set { importerVersion = value; }
        }

        /// <summary>
        /// True if there was an error in the hand (unknown or invalid lines)
        /// </summary>
        public bool ErrorInHand
        {
            get { return errorInHand; }
            set { errorInHand = value; }
        }

        /// <summary>
        /// The original hand as string
        /// </summary>
        public string HandString
        {
            get { return handString; }
            set { handString = value; }
        }

        /// <summary>
        /// The standardized, reconstructed hand
        /// </summary>
        public string StandardizedHandString
        {
            get { return standardizedHandString; }
            set { standardizedHandString = value; }
        }

        /// <summary>
        /// True if holecards are dealt
        /// </summary>
        public bool DownCardsDealt
        {
            get { return downCardsDealt; }
            set { downCardsDealt = value; }
        }

        /// <summary>
        /// Total amount wagered in the hand per round: Preflop, flop, turn, river
        /// Not accurate, for raised bets only the portion that was actually "wagered" is added
        /// </summary>
        public decimal[] TotalAmountWagered
        {
            get { return totalAmountWagered; }
            set { totalAmountWagered = value; }
        }

        /// <summary>
        /// The sum of the total amount wagered
        /// Not accurate, for raised bets only the portion that was actually "wagered" is added
        /// </summary>
        public decimal TotalAmountWageredInHand
        {
            get { return totalAmountWagered[0] + totalAmountWagered[1] + totalAmountWagered[2] + totalAmountWagered[3]; }
        }

        /// <summary>
        /// The sum of the amounts paid to the players
        /// </summary>
        public decimal AmountPaidToWinners
        {
            get { return amountPaidToWinners; }
            set { amountPaidToWinners = value; }
        }

        /// <summary>
        /// The site this hand was played on
        /// </summary>
        public string SiteName
        {
            get { return siteName; }
            set { siteName = value; }
        }

        public int SiteID
        {
            get
            {
                // These numbers index aSiteRBMethod and the site IDs in config\RbMethod.txt. 11
                // and 13 are unused, and any unknown name returns 99.
                if (siteName == "Party")
                    return 0;
                else if (siteName == "Full Tilt")
                    return 1;
                else if (siteName == "Poker Stars")
                    return 2;
                else if (siteName == "Prima")
                    return 3;
                else if (siteName == "IPoker")
                    return 4;
                else if (siteName == "Absolute")
                    return 5;
                else if (siteName == "Crypto")
                    return 6;
                else if (siteName == "Bodog")
                    return 7;
                else if (siteName == "Ultimate Bet")
                    return 8;
                else if (siteName == "On Game")
                    return 9;
                else if (siteName == "Everest")
                    return 10;
                else if (siteName == "Pacific")
                    return 12;
                else if (siteName == "Betfair")
                    return 14;
                else if (siteName == "Dracula")
                    return 15;
                else if (siteName == "Entraction")
                    return 16;
                else if (siteName == "Cake Poker")
                    return 17;
                else if (siteName == "Boss")
                    return 18;
                else if (siteName == "Merge")
                    return 19;
                else if (siteName == "PKR")
                    return 20;
                else if (siteName == "Everleaf")
                    return 21;
                else if (siteName == "Winamax")
                    return 22;
                else
                    return 99;
            }
        }
        #endregion

        #region Money

        /// <summary>
        /// The total rake taken in this hand for that player
        /// </summary>
        public decimal RakeAmount
        {
            get { return rakeAmount; }
            set { rakeAmount = value; }
        }
        /// <summary>
        /// The total rake taken in this hand for that player
        /// </summary>
        public decimal JackpotRake
        {
            get { return jackpotRake; }
            set { jackpotRake = value; }
        }

        public CurrencyType Currency
        {
            get { return currency; }
            set { currency = value; }
        }
        /// <summary>
        /// The currency used in the tourney (sometimes not knowable untill the tourney is over)
        /// </summary>
        public CurrencyType TourneyCurrency
        {
            get { return tourneyCurrency; }
            set { tourneyCurrency = value; }
        }

        /// <summary>
        /// The amount of the pot before the last round starts
        /// </summary>
        public decimal CurrentPotSize
        {
            get { return currentPotSize; }
            set { currentPotSize = value; }
        }

        /// <summary>
        /// <para>The small blind amount of this hand</para>
        /// <para>In hold'em games, if there is ante, it is assigned to the hand's SmallBlindAmount property</para>
        /// <para>but does not appear in the SmallBlindAmountActual property</para>
        /// </summary>
        public decimal SmallBlindAmount
        {
            get { return smallBlindAmount; }
            set { smallBlindAmount = value; }
        }

        /// <summary>
        /// <para>The detected small blind amount from the current hand</para>
        /// <para>Useful in multiple game sites, since it is reflects and updates the small blind amount detected in hands as the game goes on</para>
        /// </summary>
        public decimal SmallBlindAmountActual
        {
            get { return smallBlindAmountActual; }
            set { smallBlindAmountActual = value; }
        }

        /// <summary>
        /// <para>The big blind amount of this hand</para>
        /// <para>In hold'em games, if there is ante, it is assigned to the hand's BigBlindAmount property</para>
        /// <para>but does not appear in the BigBlindAmountActual property</para>
        /// </summary>
        public decimal BigBlindAmount
        {
            get { return bigBlindAmount; }
            set { bigBlindAmount = value; }
        }

        /// <summary>
        /// <para>The detected big blind amount from the current hand</para>
        /// <para>Useful in multiple game sites, since it is reflects and updates the small blind amount detected in hands as the game goes on</para>
        /// </summary>
        public decimal BigBlindAmountActual
        {
            get { return bigBlindAmountActual; }
            set { bigBlindAmountActual = value; }
        }

        /// <summary>
        /// The ante level. Not included in bigBlindAmount or smallBlindAmount for NoLimit or PotLimit hands.
        /// Why Party has limit hands with antes I don't know, but presumably they're included in bigBlindAmount and smallBlindAmount.
        /// </summary>
        public decimal AnteAmount
        {
            get { return anteAmount; }
            set { anteAmount = value; }
        }

        #endregion

        #region Tourney Properties
        /// <summary>
        /// The game number of the tourney
        /// </summary>
        public string GameNumber
        {
            get { return gameNumber; }
            set { gameNumber = value; }
        }
        public long Hand_ID
        {
            get { return hand_ID; }
            set { hand_ID = value; }
        }
        /// <summary>
        /// The timeAdjustment used to correct StartDate.
        /// Not guarenteed to be correct. Only used for peoples hands
        /// </summary>
        public decimal TimeAdjustment
        {
            get { return timeAdjustment; }
            set { timeAdjustment = value; }
        }

        /// <summary>
        /// The filename_ID of the handhistory file imported
        /// </summary>
        public int Filename_ID
        {
            get { return filename_ID; }
            set { filename_ID = value; }
        }

        /// <summary>
        /// Sit n Go, Limit Satellite, Hyper Turbo, Fifty50, Heads Up, Steelmans Exam
        /// </summary>
        public string TourneyType
        {
            get { return tourneyType; }
            set { tourneyType = value; }
        }
        /// <summary>
        /// If its a table in a multitabletourney what table is it
        /// </summary>
        public int TourneyTables
        {
            get { return tourneyTables; }
            set { tourneyTables = value; }
        }
        /// <summary>
        /// The speed of the tourney (E for Express supertourney)
        /// -1 is unknown
        /// </summary>
        public int TourneySpeed
        {
            get { return tourneySpeed; }
            set { tourneySpeed = value; }
        }
        /// <summary>
        /// The size of the tourney in number of players starting it
        /// 0 is unknown
        /// </summary>
        public int TourneySize
        {
            get { return tourneySize; }
            set { tourneySize = value; }
        }
        public bool IsTourney
        {
            get { return isTourney; }
            set { isTourney = value; }
        }
        public string TourneyNumber
        {
            get { return tourneyNumber; }
            set { tourneyNumber = value; }
        }
        public decimal TourneyBuyin
        {
            get { return tourneyBuyin; }
            set { tourneyBuyin = value; }
        }
        public decimal TourneyEntryFee
        {
            get { return tourneyEntryFee; }
            set { tourneyEntryFee = value; }
        }
        public decimal TourneyBounty
        {
            get { return tourneyBounty; }
            set { tourneyBounty = value; }
        }
        /// <summary>
        /// The start time of a PokerStars PlayMoney tourney that has to be imported from its cleantourneysummary file.
        /// The start time in the tourney may vary significantly from this.
        /// </summary>
        public DateTime? TourneySummaryEndTime
        {
            get { return tourneySummaryEndTime; }
            set { tourneySummaryEndTime = value; }
        }
        /// <summary>
        /// A pointer to the players of the hand
        /// </summary>
        public Players Players
        {
            get { return players; }
            set { players = value; }
        }
        /// <summary>
        /// The name of the first Limper Preflop
        /// "" if no one has limped
        /// </summary>
        public string NameOfFirstLimperPreflop
        {
            get { return nameOfFirstLimperPreflop; }
            set { nameOfFirstLimperPreflop = value; }
        }
        /// <summary>
        /// The name of the first Raiser Preflop
        /// "" if no one has raised
        /// </summary>
        public string NameOfFirstRaiserPreflop
        {
            get { return nameOfFirstRaiserPreflop; }
            set { nameOfFirstRaiserPreflop = value; }
        }
        /// <summary>
        /// The name of the first 3-bettor Preflop
        /// "" if no one has 3-bet
        /// </summary>
        public string NameOfFirstThreeBetPreflop
        {
            get { return nameOfFirstThreeBetPreflop; }
            set { nameOfFirstThreeBetPreflop = value; }
        }

        /// <summary>
        /// The position of the 3-bettor
        /// -1 if no one has 3-bet.
        /// </summary>
        public int PositionOfFirstThreeBetPreflop
        {
            get { return positionOfFirstThreeBetPreflop; }
            set { positionOfFirstThreeBetPreflop = value; }
        }
        /// <summary>
        /// The position of the raiser, -1 if no one raised.
        /// </summary>
        public int PositionOfFirstRaiserPreflop
        {
            get { return positionOfFirstRaiserPreflop; }
            set { positionOfFirstRaiserPreflop = value; }
        }
        /// <summary>
        /// The position of the limper, -1 if no one limped.
        /// </summary>
        public int PositionOfFirstLimperPreflop
        {
            get { return positionOfFirstLimperPreflop; }
            set { positionOfFirstLimperPreflop = value; }
        }
        #endregion
        #region Calculated Hand Properties
        #endregion

        #region Calculated Variables
        /// <summary>
        /// The total amount of the pot, per street: preFlop, flop, turn and river
        /// </summary>
        public decimal[] PotSizePerStreet
        {
            get { return potSizePerStreet; }
            set { potSizePerStreet = value; }
        }
        /// <summary>
        /// The total amount of the pot at the end of the hand
        /// </summary>
        public decimal PotSize
        {
            get
            {
                decimal highest = 0;
                decimal second = 0;
                decimal total = 0;
                for (int i = 0; i < players.PlayerCount; i++)
                {
                    decimal amount = players[i].AmountWagered;
                    total += amount;
                    // Keeps a running top two without sorting; a value at or below the current
                    // second can change neither of them.
                    if (amount <= second)
                    {
                        //No need to check
                        continue;
                    }
                    else if (amount <= highest)
                    {
                        second = amount;
                    }
                    else
                    {
                        second = highest;
                        highest = amount;
                    }
                }
                // Only the matched part of the largest bet counts, since the uncalled excess goes
                // back to its owner. Example: wagers 10, 30 and 50 sum to 90, highest is 50 and
                // second is 30, so the pot is 90 - (50 - 30) = 70.
                return total - (highest - second);
            }
        }
        /// <summary>
        /// Flop is seen even though a cbet was made
        /// Tries to do parsing to determine this, so inconsistent
        /// </summary>
        public bool PossibleLateJoiner
        {
            get { return possibleLateJoiner; }
            set { possibleLateJoiner = value; }
        }
        /// <summary>
        /// Preflop, not all amounts are raise-amounts or £200 to £400 so choose another method of determining possibly bets
        /// </summary>
        public bool BettingInitiated
        {
            get { return bettingInitiated; }
            set { bettingInitiated = value; }
        }
        /// <summary>
        /// The calling bet on the river.
        /// </summary>
        public decimal CallingBet
        {
            get { return callingBet; }
            set { callingBet = value; }
        }
        /// <summary>
        /// Did the player actually do anything preflop
        /// </summary>
        public bool PlayerActedPreFlop
        {
            get { return playerActedPreFlop; }
            set { playerActedPreFlop = value; }
        }
        /// <summary>
        /// Was there a river
        /// </summary>
        public bool RiverHappened
        {
            get { return riverHappened; }
            set { riverHappened = value; }
        }
        /// <summary>
        /// Was there a turn
        /// </summary>
        public bool TurnHappened
        {
            get { return turnHappened; }
            set { turnHappened = value; }
        }
        /// <summary>
        /// Was there a flop
        /// </summary>
        public bool FlopHappened
        {
            get { return flopHappened; }
            set { flopHappened = value; }
        }
        /// <summary>
        /// Number of Limpers preFlop
        /// </summary>
        public int PreFlopLimpers
        {
            get { return preFlopLimpers; }
            set { preFlopLimpers = value; }
        }

        /// <summary>
        /// Flop is seen and no bet made.
        /// Tries to do parsing to determine this, so inconsistent
        /// </summary>
        public bool IsLimpedFlop
        {
            // Counts any flop with no preflop raise, whether or not anyone limped.
            get { return (flopHappened && preFlopRaisers == 0); }
        }


        /// <summary>
        /// Number of Raisers preFlop
        /// </summary>
        public int PreFlopRaisers
        {
            get { return preFlopRaisers; }
            set { preFlopRaisers = value; }
        }
        /// <summary>
        /// Number of Callers Preflop
        /// </summary>
        public int PreFlopCallers
        {
            get { return preFlopCallers; }
            set { preFlopCallers = value; }
        }
        public string LastPreFlopRaiser
        {
            get { return lastPreFlopRaiser; }
            set { lastPreFlopRaiser = value; }
        }


        /// <summary>
        /// Was there a Flop CBet by the lastPreFlopRaiser
        /// </summary>
        public bool FlopContinuationBetMade
        {
            get { return flopContinuationBetMade; }
            set { flopContinuationBetMade = value; }
        }
        /// <summary>
        /// Was there a Turn CBet by the lastPreFlopRaiser
        /// </summary>
        public bool TurnContinuationBetMade
        {
            get { return turnContinuationBetMade; }
            set { turnContinuationBetMade = value; }
        }
        /// <summary>
        /// Was there a River CBet by the lastPreFlopRaiser
        /// </summary>
        public bool RiverContinuationBetMade
        {
            get { return riverContinuationBetMade; }
            set { riverContinuationBetMade = value; }
        }

        /// <summary>
        /// Was the Flop Bet raised after a Flop CBet by the lastPreFlopRaiser
        /// </summary>
        public bool FlopContinuationBetRaised
        {
            get { return flopContinuationBetRaised; }
            set { flopContinuationBetRaised = value; }
        }
        /// <summary>
        /// Was the Turn Bet raised after a Turn CBet by the lastPreFlopRaiser
        /// </summary>
        public bool TurnContinuationBetRaised
        {
            get { return turnContinuationBetRaised; }
            set { turnContinuationBetRaised = value; }
        }
        /// <summary>
        /// Was there a River CBet raised after a River CBet by the lastPreFlopRaiser
        /// </summary>
        public bool RiverContinuationBetRaised
        {
            get { return riverContinuationBetRaised; }
            set { riverContinuationBetRaised = value; }
        }

        /// <summary>
        /// Was their a steal attempt
        /// </summary>
        public bool StealAttempted
        {
            get { return stealAttempted; }
            set { stealAttempted = value; }
        }

        /// <summary>
        /// Did the raiser steal from SB
        /// </summary>
        public bool StealFromSmallBlind
        {
            get { return stealFromSmallBlind; }
            set { stealFromSmallBlind = value; }
        }

        /// <summary>
        /// The name of the player that stole, if there was a steal
        /// </summary>
        public string StealerName
        {
            get { return stealerName; }
            set { stealerName = value; }
        }
        public int PreFlopActionStatus
        {
            // 0: CHECK, 1: LIMP, 2: MULTI-LIMP, 3: RAISE, 4: CALL RAISE, 5: RERAISE

            get
            {
                // The checks run from most to least aggressive, so a raise outranks any number of
                // limpers.
                if (this.preFlopRaisers > 1)
                { return 5; } // Re-Raised

                if (this.preFlopRaisers == 1 && this.preFlopCallers > 0)
                { return 4; } // Called Raise

                if (this.preFlopRaisers == 1)
                { return 3; } // Raised

                if (this.preFlopLimpers > 1)
                { return 2; } // Multi-Limper

                if (this.preFlopLimpers == 1)
                { return 1; } // Single Limper

                return 0; // Checked
            }
        }
        #endregion
        #endregion private

        public Hand()
        {
        }
        public bool AutoImport
        {
            get { return autoImport; }
            set { autoImport = value; }
        }
        /// <summary>
        /// The flag is stored before parsing so the site parser receives it, and it is also passed
        /// on as ForceOldParsingMethod.
        /// </summary>
        public void ProcessHands(string HandLines, string Filename, List<string> HandsToSkip, bool AutoImport)
        {
            autoImport = AutoImport;
            ProcessAHand(HandLines, Filename, HandsToSkip, autoImport);

        }

        public Hand(string HandLines, string Filename, List<string> HandsToSkip, bool Auto)
        {
            ProcessHands(HandLines, Filename, HandsToSkip, Auto);

        }
        public Hand(string HandLines, string Filename, List<string> HandsToSkip)
        {
            ProcessHands(HandLines, Filename, HandsToSkip, true);
        }
        public Hand(string HandLines, string Filename)
        {
            ProcessHands(HandLines, Filename, new List<string>(), true);
        }
        public Hand(string HandLines, string Filename, bool auto)
        {
            ProcessHands(HandLines, Filename, new List<string>(), auto);
        }
        public HandDetailSection TheHandDetailSection
        {
            get { return theHandDetailSection; }
            set { theHandDetailSection = value; }
        }
        public List<HandLine> TheHandLines
        {
            get { return theHandLines; }
            set { theHandLines = value; }
        }
        public bool Version2Parsing
        {
            get { return version2Parsing; }
            set { version2Parsing = value; }
        }
        public static string GetStandardizedHandString(string HandLines, string Filename)
        {
            return IxreTro.SiteParsers.ParseHand(HandLines, Filename, new List<string>());

        }

        private void ProcessAHand(string HandLines, string Filename, List<string> HandsToSkip, bool ForceOldParsingMethod)
        {
            handString = HandLines;

            ParseStandardizedHand pok = new ParseStandardizedHand();
            // This must be set before parsing, because the parser reads the setting from pok.
            pok.CalculateOmahaPreflopEquity = calculateOmahaPreflopEquity;

            standardizedHandString = IxreTro.SiteParsers.ParseHand(HandLines, Filename, HandsToSkip, autoImport, out theHandLines, out theHandDetailSection, ForceOldParsingMethod);

            // The parser can wrap a replacement raw hand between the OGMODSTART and OGMODEND
            // markers, ahead of the standardized text. 10 and 8 are the lengths of those two
            // markers.
            if (standardizedHandString.StartsWith("OGMODSTART"))
            {
                handString = standardizedHandString.Substring(10, standardizedHandString.IndexOf("OGMODEND") - 10);
                standardizedHandString = standardizedHandString.Substring(standardizedHandString.IndexOf("OGMODEND") + 8);
            }

            // SKIP_HAND leaves every field unset on purpose, so no game type is built.
            if (standardizedHandString == "SKIP_HAND")
            {
                //Its a hand that you wan't to skip, used in postprocessing and grouping.
            }
            else if (standardizedHandString != "" && standardizedHandString != "INVALID_GAME" && standardizedHandString != "Parsing Error")
            {
                if (standardizedHandString.Contains("Parser_Version_2"))
                    pok.ParseHandVersion2(this);
                else
                    pok.ParseHand(this);

                // Cards that could not be read void the standardized text and flag the hand, and
                // the player-versus-player and game-type steps are skipped.
                if (pok.InvalidCards)
                {
                    standardizedHandString = "";
                    errorInHand = true;
                }
                else
                {
                    // This needs NetAmountWon from the parse just above, so it must run after
                    // ParseHand.
                    DeterminePlayerVsPlayerStats();
                    // gameType is assumed to have been assigned during parsing, because only its
                    // members are set here.
                    gameType.IsTourney = isTourney;
                    gameType.PokerGameType = (int)PokerGameType;
                    if (PokerGame == PokerGame.Omaha)
                        gameType.PokerGame = 2;
                    else if (PokerGame == PokerGame.OmahaHiLo)
                        gameType.PokerGame = 3;
                    else
                        gameType.PokerGame = 1;
                    
                    
                    gameType.BigBlind = bigBlindAmount;
                    gameType.SmallBlind = smallBlindAmount;
                    gameType.Ante = anteAmount;
                    if (currency == CurrencyType.Currency_USD)
                        gameType.Currency_ID = 1;
                    else if (currency == CurrencyType.Currency_Euro)
                        gameType.Currency_ID = 2;
                    else if (currency == CurrencyType.Currency_GBP)
                        gameType.Currency_ID = 3;
                    else if (currency == CurrencyType.Currency_SEK)
                        gameType.Currency_ID = 4;

                    // Drops trailing zeros and any decimal separator left bare, accepting '.' or
                    // ',' for the current culture. Example: 0.50 becomes "0.5" and 2.00 becomes
                    // "2".
                    string sb = smallBlindAmount.ToString();
                    if (sb.Contains(".") || sb.Contains(","))
                    {
                        int pos = sb.Length;
                        for (; pos > 0; pos--)
                        {
                            if (sb[pos - 1] == '0')
                                sb = sb.Substring(0, pos-1);
                            else if (sb[pos - 1] == '.' || sb[pos - 1] == ',')
                            {
                                sb = sb.Substring(0, pos - 1);
                                break;
                            }
                            else
                                break;
                        }
                    }
                    string bb = bigBlindAmount.ToString();
                    if (bb.Contains(".") || bb.Contains(","))
                    {
                        int pos = bb.Length;
                        for (; pos > 0; pos--)
                        {
                            if (bb[pos - 1] == '0')
                                bb = bb.Substring(0, pos - 1);
                            else if (bb[pos - 1] == '.' || bb[pos - 1] == ',')
                            {
                                bb = bb.Substring(0, pos - 1);
                                break;
                            }
                            else
                                break;
                        }
                    }
                    // For limit games the label uses the big blind and double the big blind as the
                    // small and big bet, for example 2/4 LIM.
                    string lb = (bigBlindAmount * 2).ToString();
                    if (lb.Contains(".") || lb.Contains(","))
                    {
                        int pos = lb.Length;
                        for (; pos > 0; pos--)
                        {
                            if (lb[pos - 1] == '0')
                                lb = lb.Substring(0, pos - 1);
                            else if (lb[pos - 1] == '.' || lb[pos - 1] == ',')
                            {
                                lb = lb.Substring(0, pos - 1);
                                break;
                            }
                            else
                                break;
                        }
                    }

                    if (!isTourney)
                        if (PokerGameType == PokerGameType.NLHoldem)
                            gameType.GameTypeDescription = GetCurrencySymbol(gameType.Currency_ID) + sb + "/" + bb + " NL";
                        else if (PokerGameType == PokerGameType.PLHoldem)
                            gameType.GameTypeDescription = GetCurrencySymbol(gameType.Currency_ID) + sb + "/" + bb + " PL";
                        else if (PokerGameType == PokerGameType.CapNLHoldem)
                            gameType.GameTypeDescription = GetCurrencySymbol(gameType.Currency_ID) + sb + "/" + bb + " CAP NL";
                        else if (PokerGameType == PokerGameType.CapPLHoldem)
                            gameType.GameTypeDescription = GetCurrencySymbol(gameType.Currency_ID) + sb + "/" + bb + " CAP PL";
                        else if (PokerGameType == PokerGameType.RushNLHoldem)
                            gameType.GameTypeDescription = GetCurrencySymbol(gameType.Currency_ID) + sb + "/" + bb + " RUSH NL";
                        else if (PokerGameType == PokerGameType.RushPLHoldem)
                            gameType.GameTypeDescription = GetCurrencySymbol(gameType.Currency_ID) + sb + "/" + bb + " RUSH PL";
                        else if (PokerGameType == PokerGameType.RushLIMHoldem)
                            gameType.GameTypeDescription = GetCurrencySymbol(gameType.Currency_ID) + bb + "/" + lb + " RUSH LIM";
                        else
                            gameType.GameTypeDescription = GetCurrencySymbol(gameType.Currency_ID) + bb + "/" + lb + " LIM";
                    else
                    {
                        // Tourney labels carry no currency or small blind, only the big blind and
                        // any ante, both shown without decimals.
                        if (gameType.Ante > 0)
                        {
                            string ante = gameType.Ante.ToString("0");
                            // Shortens large antes. Example: an ante of 25000 becomes "25K" and
                            // 2000000 becomes "2M"; the digits are cut, not rounded, so 1500 shows
                            // as "1K".
                            if (gameType.Ante >= 1000000) ante = ante.Substring(0, ante.Length - 6) + "M";
                            else if (gameType.Ante >= 1000)  ante = ante.Substring(0, ante.Length - 3) + "K";
                            gameType.GameTypeDescription = "Trny: BB" + gameType.BigBlind.ToString("0") + " A" + ante;
                        }
                        else
                            gameType.GameTypeDescription = "Trny: BB" + gameType.BigBlind.ToString("0");
                    }
                }
            }
        }
        /// <summary>
        /// Maps the Currency_ID values set in ProcessAHand; any other id, including an unset
        /// currency, shows as "$".
        /// </summary>
        private string GetCurrencySymbol(int Currency_ID)
        {
                if (Currency_ID == 3)
                    return "£";
                else if (Currency_ID == 2)
                    return "€";
                else if (Currency_ID == 4)
                    return "kr";
                else
                    return "$";
        }
        private void DeterminePlayerVsPlayerStats()
        {
            Decimal fWinningsTotal = 0M;
            Decimal fLossesTotal = 0M;
            Dictionary<int, decimal> dictWinners = new Dictionary<int, decimal>();
            Dictionary<int, decimal> dictLossers = new Dictionary<int, decimal>();

            //calculate number winners and losers, calculate total win and total loss
            for (int i = 0; i < players.PlayerCount; i++)
            {
                PlayerHand player = players[i];

                // Players with a net result of exactly zero go into neither dictionary and get no
                // VsPlayer entries in the split branch.
                if (player.NetAmountWon > 0)
                {
                    fWinningsTotal += player.NetAmountWon;
                    dictWinners.Add(i, player.NetAmountWon);                    
                }
                else if (player.NetAmountWon < 0)
                {
                    fLossesTotal += player.NetAmountWon;
                    dictLossers.Add(i, player.NetAmountWon);                    
                }
            }

            // With no net winner, every pair of dealt players gets a zero entry, so each player's
            // VsPlayer still lists everyone else. This loop indexes players by seat order up to
            // NumberOfPlayers.
            if ((dictWinners.Count == 0) && (NumberOfPlayers >= 2))
            {
                //no winners, all users vs other
                for (int i = 0; i < NumberOfPlayers - 1; i++)
                {
                    for (int j = i + 1; j < numberOfPlayers; j++)
                    {
                        // VsPlayer.Add is called once per ordered pair; a player name that appears
                        // twice would be added twice for the same key.
                        players[i].VsPlayer.Add(players[j].PlayerName, 0);
                        players[j].VsPlayer.Add(players[i].PlayerName, 0);
                    }
                }
            }
            else
            {
                //split
                foreach (KeyValuePair<int, decimal> kvpWinner in dictWinners)
                {
                    // Each winner's share of all losses is proportional to that winner's share of
                    // total winnings, so every loser's amount is split across the winners and the
                    // pairs cancel out.
                    decimal weigthedWinnings = kvpWinner.Value / fWinningsTotal;
                    foreach (KeyValuePair<int, decimal> kvpLoser in dictLossers)
                    {
                        //include a minus for the loser
                        players[kvpWinner.Key].VsPlayer.Add(players[kvpLoser.Key].PlayerName, kvpLoser.Value * weigthedWinnings * -1);
                        players[kvpLoser.Key].VsPlayer.Add(players[kvpWinner.Key].PlayerName, kvpLoser.Value * weigthedWinnings);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an array of all the prizes in a sng
        /// </summary>
        public decimal[] GetSngPrizes()
        {

            // The prize pool counts only the buy-in per entrant, never the entry fee or bounty.
            decimal prizePool = this.TourneyBuyin * this.TourneySize;
            decimal[] prizes = new decimal[0];

            //SitNGo rounddown to the 2nd decimal. Save the off cut for rounding up elsewhere
            if (this.SiteName == "Poker Stars" && this.TourneyType == "HU 4 Man Shootout SNG")
            {
                prizes = new decimal[1] { prizePool };
                return prizes;
            }
            
            // Every site other than Cake Poker uses a flat 50/24/13/13 split when four places are
            // paid, whatever the tourney size.
            if (this.TourneyType == "4 Paid" && this.SiteName != "Cake Poker")
            {
                prizes = new decimal[4] { prizePool / 2, prizePool * 24 / 100, prizePool * 13 / 100, prizePool * 13 / 100 };
                return prizes;
            }
            switch (this.TourneySize)
            {
                case 9:
                case 10:
                    if (this.SiteName == "Cake Poker" && this.TourneyType == "4 Paid")
                    {
                        prizes = new decimal[4] { prizePool * 0.4511M, prizePool * 0.25M, prizePool * 0.17392M, prizePool * 0.125M };
                    }
                    else
                    {
                        prizes = new decimal[3] { prizePool / 2, prizePool * 3 / 10, prizePool * 2 / 10 };
                        
                    }
                    break;
                case 6:
                    if ((this.SiteName == "Absolute") || (this.SiteName == "Ultimate Bet") || (this.SiteName == "IPoker") || (this.SiteName == "Everest"))
                    {
                        prizes = new decimal[2] { prizePool * 70 / 100, prizePool * 30 / 100 };
                    }
                    else if (this.SiteName == "Entraction")
                    {
                        prizes = new decimal[2] { prizePool * 6667 / 10000, prizePool * 3333 / 10000 };
                    }
                    else if (this.SiteName == "Poker Stars" && this.TourneyType == "Hyper Turbo")
                    {
                        // These tables end at a row whose first column is 0. A matching row in the
                        // two-paid table overrides one found in the three-paid table.
                        for (int i = 0; PokerStarsImporter.HyperTurboPrizes[i, 0] != 0; i++)
                        {
                            if (PokerStarsImporter.HyperTurboPrizes[i, 0] == this.TourneyBuyin && PokerStarsImporter.HyperTurboPrizes[i, 1] == this.TourneyEntryFee)
                            {
                                // In this three-paid table the first two places get the same
                                // amount, column 2, and third gets column 3.
                                prizes = new decimal[3] { PokerStarsImporter.HyperTurboPrizes[i, 2], PokerStarsImporter.HyperTurboPrizes[i, 2], PokerStarsImporter.HyperTurboPrizes[i, 3] };
                                break;
                            }
                        }
                        for (int i = 0; PokerStarsImporter.HyperTurboPrizes2Paid[i, 0] != 0; i++)
                        {
                            if (PokerStarsImporter.HyperTurboPrizes2Paid[i, 0] == this.TourneyBuyin && PokerStarsImporter.HyperTurboPrizes2Paid[i, 1] == this.TourneyEntryFee)
                            {
                                prizes = new decimal[2] { PokerStarsImporter.HyperTurboPrizes2Paid[i, 2], PokerStarsImporter.HyperTurboPrizes2Paid[i, 3] };
                                break;
                            }
                        }
                    }
                    else
                    {
                        prizes = new decimal[2] { prizePool * 65 / 100, prizePool * 35 / 100 };
                    }
                    break;
                case 5:
                    if (this.SiteName == "On Game")//Copied from Absolute
                    {
                        prizes = new decimal[2] { prizePool * 70 / 100, prizePool * 30 / 100 };
                    }
                    break;
                case 2:
                case 3:
                    prizes = new decimal[1] { prizePool };
                    break;
            }

            // The Double or Nothing and Fifty50 types override any table picked by size above.
            // TourneySize / 2 places are paid, so a size below 2 gives an empty array.
            if (this.TourneyType == "Double or Nothing")
            {
                // An unknown size or site combination leaves prizes empty, which makes
                // SngUpdateAllInEV return "" straight away.
                prizes = new decimal[this.TourneySize / 2];
                for (int i = 0; i < prizes.Length; i++)
                    prizes[i] = prizePool / prizes.Length;
            }
            else if (this.TourneyType == "Fifty50")
            {
                // Fifty50 pays half the pool evenly over the top half, and first place also gets
                // the other half. Example: size 10 and pool 100 give five shares of 10, with first
                // on 60.
                prizes = new decimal[TourneySize / 2];
                for (int i = 0; i < prizes.Length; i++)
                    prizes[i] = prizePool / 2 / prizes.Length;
                if (prizes.Length > 0)
                    prizes[0] += prizePool / 2;
            }

            // Truncates each prize to whole cents and never rounds up. Example: 33.339 becomes
            // 33.33.
            for (int i = 0; i < prizes.Length; i++)
                prizes[i] = (int)(prizes[i] * 100) / 100M;

            return prizes;
        }

        public string SngUpdateAllInEV(bool fast)
        {
            decimal[] prizes = GetSngPrizes();
            if (prizes.Length == 0)
                return "";
            string log = "";

            List<decimal> stacksOriginal = new List<decimal>();
            List<decimal> stacks = new List<decimal>();
            List<string> cards = new List<string>();
            List<string> names = new List<string>();
            List<int> position = new List<int>();
            int minStreet = 0;
            int allinPlayer = -1;
            bool identicalHands = false;
            for (int i = 0; i < this.Players.Player.Count; ++i)
            {
                PlayerHand player = this.Players.Player[i];
                // Only players who showed two or four readable cards at showdown take part in the
                // all-in equity run.
                if (player.SawShowdown && (player.DealtCards.CardCount == 2 || player.DealtCards.CardCount == 4) && player.DealtCards.ToOrderedString() != "")
                {
                    stacks.Add(player.StackSize);
                    stacksOriginal.Add(player.StackSize);
                    position.Add(i);
                    cards.Add(player.DealtCards.ToString());
                    // A shown player who at least broke even is marked as the winner. A second
                    // such player means a split, which is flagged through identicalHands.
                    if (player.AmountWon - player.AmountWagered >= 0)
                    {
                        if (allinPlayer >= 0)
                        {
                            identicalHands = true;
                        }
                        allinPlayer = i;
                    }


                    int street = player.StreetWentAllIn;
                    // If was allined preflop then must show 4 cards. Well hope anyway.
                    if (street == 0)
                    {
                        // A preflop all-in forces minStreet to 4, which makes the later minStreet
                        // <= 3 check fail, and the loop ends so nobody else is looked at.
                        minStreet = street = 4;
                        break;
                    }

                    if (street > minStreet)
                        minStreet = street;
                }
                else
                {
                    // A non-showdown player's stack is reduced by what that player put in, and a
                    // positive wager is added to the original stacks. That is why stacks and
                    // stacksOriginal can differ in length.
                    stacks.Add(player.StackSize - player.AmountWagered);
                    if (player.AmountWagered > 0)
                        stacksOriginal.Add(player.AmountWagered);
                }
                names.Add(player.PlayerName);
            }
            if (position.Count >= 2 && minStreet <= 3)
            {
                string board = this.GetBoard(minStreet);
                string preBoard = this.GetBoard(0);
                // The winner is turned into an index among the shown players: 0 for the first, 1
                // otherwise, and 2 for a split. Slow mode passes -1.
                allinPlayer = (allinPlayer == position[0]) ? 0 : 1;
                if (identicalHands)
                    allinPlayer = 2;

                if (!fast)
                    allinPlayer = -1;

                int game = 0;
                if (this.PokerGame == PokerGame.Omaha)
                    game = 1;
                else if (this.PokerGame == PokerGame.OmahaHiLo)
                    game = 2;

                // chips is read below by seat index, one row per entry in Players.Player, with
                // column 0 the ICM dollars and column 1 the chip equity.
                decimal[,] chips = IcmEv.GetSngAllInEv(cards.ToArray(), board, preBoard, position.ToArray(), stacksOriginal.ToArray(), stacks.ToArray(), prizes, allinPlayer, names.ToArray(), ref log, game, this.AutoImport);
                log = log.Replace("\n", "\r\n");
                // A failure to write the log is ignored, so the EV results are still applied.
                try
                {
                    CommonFunctions.Log(CommonFunctions.ApplicationPath() + "\\logs\\evLog.txt", log);
                }
                catch
                {
                }

                if (chips != null)
                {
                    decimal sumIcm = 0;
                    decimal sumSkl = 0;
                    decimal stackSum = 0;
                    for (int i = 0; i < this.Players.Player.Count; ++i)
                    {
                        PlayerHand player = this.Players.Player[i];
                        player.IcmDollarsWon = chips[i, 0];
                        sumIcm += chips[i, 0];
                        player.SklanskyDollarsWon = chips[i, 1] - player.StackSize;
                        sumSkl += player.SklanskyDollarsWon;
                        stackSum += player.StackSize;
                    }

                    // ICM gains and losses across all players should net to zero. Any drift beyond
                    // 1/512 of the first prize is logged and shown.
                    if (Math.Abs(sumIcm) > prizes[0] / 512)
                    {
                        try
                        {
                            File.AppendAllText(CommonFunctions.ApplicationPath() + "\\logs\\evErrors.txt", this.handString);
                        }
                        catch
                        {
                        }
                        System.Windows.Forms.MessageBox.Show("Sng icm luck doesnt add up\nHand id " + this.Hand_ID.ToString());
                    }

                    // Chip EV deltas should also net to zero, within 1/1024 of the total stacks.
                    if (Math.Abs(sumSkl) > stackSum / 1024)
                    {
                        try
                        {
                            File.AppendAllText(CommonFunctions.ApplicationPath() + "\\logs\\evErrors.txt", this.handString);
                        }
                        catch
                        {
                        }
                        System.Windows.Forms.MessageBox.Show("Sng chip evs dont add up\nHand id " + this.Hand_ID.ToString());
                    }
                }
            }
            return log;
        }

        //1 for dealt rake
        //2 contributed
        //3 average contributed
        // read from config\\RbMethod.txt
        byte[] aSiteRBMethod = new byte[]{
            2, //Party = 0
            1, //Full Tilt = 1
            1, //Poker Stars = 2
            2, //Prima = 3
            3, //IPoker = 4
            3, //Absolute = 5
            2, //Crypto = 6
            2, //Bodog = 7
            3, //Ultimate Bet = 8
            2, //On Game = 9
            1, //Everest = 10
            0, //unused = 11
            2, //Pacific = 12
            0, //unused = 13
            2, //Betfair = 14
            2, //Dracula = 15
            2, //Entraction = 16
            1, //Cake Poker = 17
            2, //Boss = 18
            2, //Merge = 19
            2, //PKR = 20
            2, //Everleaf = 21
            0, //Winamax = 22
        };
        private bool bReadRBMethod = false;
        private void ReadRBMethod()
        {
            // The file is read at most once for each Hand. The flag is set before reading, so a
            // failed read is not tried again.
            if (bReadRBMethod)
                return;
            bReadRBMethod = true;
            try
            {
                if (File.Exists("config\\RbMethod.txt"))
                {
                    using (StreamReader sr = new StreamReader("config\\RbMethod.txt"))
                    {
                        if (sr == null)
                            return;

                        while (true)
                        {
                            string line = sr.ReadLine();
                            if (line == null)
                                break;

                            // Lines have the form "siteID,method". The site ID indexes
                            // aSiteRBMethod, so an ID past its end throws, and the catch below
                            // drops the rest of the file.
                            line.Trim();
                            String[] info = line.Split(new char[] { ',' });
                            int nSite = Convert.ToInt32(info[0]);
                            byte method = Convert.ToByte(info[1]);
                            // Methods are 1 for dealt rake, 2 for contributed rake and 3 for
                            // average contributed rake; any other value falls to contributed rake
                            // in CalculateRake.
                            aSiteRBMethod[nSite] = method;

                            if (sr.EndOfStream)
                                break;
                        }
                    }
                }
            }
            catch { };

        }
        /// <summary>
        /// Calculate the rake per player's contribution
        /// </summary>
        public void CalculateRake()
        {
            ReadRBMethod();
            // Date cutoffs come first, so older hands on these sites always use dealt rake,
            // whatever the method table says.
            if ((SiteName == "IPoker" && startDate < new DateTime(2010, 1, 2)))
            {
                CalculateDealtRake(); // Any information now available says that Ipoken account the dealt rake the way I've done it. Any history without contributed rakes has it.
            }
            else if ((SiteName == "Party" && startDate < new DateTime(2011, 08, 24)))
            {
                CalculateDealtRake();
            }
            else
            {
                if (!Configuration.FTPDealtRake)
                {
                    if (SiteName == "Full Tilt" && startDate > new DateTime(2000, 10, 1))
                    {
                        // Small stakes on this site take 1/15 of the pot instead of 5%.
                        // CalculateContributedRake2 never applies its maxRake argument.
                        if (BigBlindAmount <= .1M && (gameType.PokerGameType == 0 || gameType.PokerGameType == 6 || gameType.PokerGameType == 3 || gameType.PokerGameType == 1 || gameType.PokerGameType == 7 || gameType.PokerGameType == 4))
                            CalculateContributedRake2(0.06666666667M, 3);
                        else
                            CalculateContributedRake2(0.05M, 3);
                        return;// Set max rake as a condition
                    }
                }
                int siteID = SiteID;
                // A site ID outside the table, such as 99 for an unknown site, uses method 0 and
                // falls to the default.
                switch (siteID < aSiteRBMethod.Length ? aSiteRBMethod[siteID] : (byte)0)
                {
                    case 1:
                        CalculateDealtRake();
                        break;

                    case 2:
                        CalculateContributedRake(0.05M, 3);
                        break;// Set max rake as a condition

                    case 3:
                        CalculateAverageContributedRake();
                        break;

                    default:
                        CalculateContributedRake(0.05M, 3);
                        break;
                }
            }
        }

        /// <summary>
        /// Calculate the rake taken per player, only for dealt hands
        /// </summary>
        private void CalculateDealtRake()
        {
            foreach (PlayerHand player in Players.Player)
            {
                // Splits the rake over every player dealt cards. Those who did not play the hand
                // keep their old value.
                if (player.PlayedHand)
                    player.CalculatedRake = RakeAmount / Players.PlayersDealtCardsCount;
            }
        }

        /// <summary>
        /// Calculate the rake taken per player, for all players, split between those players there was money contributed for
        /// </summary>
        private void CalculateAverageContributedRake()
        {
            int numPlayersContributed = 0;
            foreach (PlayerHand player in Players.Player)
            {
                // If nobody wagered, no division takes place, because every player takes the else
                // branch.
                if (player.AmountWagered > 0) numPlayersContributed++;
            }

            foreach (PlayerHand player in Players.Player)
            {
                // Every player who wagered pays an equal share, whatever the size of the wager.
                if (player.AmountWagered > 0)
                    player.CalculatedRake = (RakeAmount / numPlayersContributed);
                else
                    player.CalculatedRake = 0;
            }
        }


        /// <summary>
        /// Calculate the rake taken per player, contributed amounts
        /// </summary>
        private void CalculateContributedRake(decimal rakePC, decimal maxRake)
        {

            List<decimal> contributors = new List<decimal>();
            foreach (PlayerHand player in Players.Player)
            {
                if (player.AmountWagered > 0)
                    contributors.Add(player.AmountWagered);
            }
            contributors.Sort();
            decimal rake = rakeAmount;
            if (rake > maxRake) rake = maxRake;
            // Turns the capped rake back into the raked amount of pot. Example: a rake of 3 at 5%
            // means 60 of pot was raked, and that figure is then capped at PotSize.
            decimal rakeLeft = rake / rakePC;

            if (rakeLeft > PotSize)
                rakeLeft = PotSize;

            decimal levelUsed = 0;
            decimal amountPaid = 0;
            // Fills the pot level by level from the smallest contributor up. Each level is paid by
            // every contributor still in the list, until the raked amount is used up, and
            // levelUsed ends as the per-player cap on what is charged.
            while (contributors.Count >= 2)
            {
                decimal diffLevel = contributors[0] - levelUsed;
                decimal diffPaid = diffLevel * contributors.Count;
                if (amountPaid + diffPaid > rakeLeft)
                {
                    // Stops partway into the current level. Example: levelUsed 0, smallest
                    // contributor 10, three contributors and rakeLeft 15 give diffPaid 30, so
                    // levelUsed = 15 / 30 * 10 = 5 and each player is charged on at most 5.
                    levelUsed += (rakeLeft - amountPaid) / diffPaid * (contributors[0] - levelUsed);
                    break;
                }
                else
                {
                    levelUsed = contributors[0];
                    amountPaid += diffPaid;
                    // Once a contributor is fully used, that player drops out and takes no share
                    // of higher levels.
                    contributors.RemoveAt(0);
                }
            }
            foreach (PlayerHand player in Players.Player)
            {
                decimal c = player.AmountWagered;
                if (c > levelUsed)
                {
                    c = levelUsed;
                }
                // A player who wagered nothing gets zero here, since c stays 0.
                player.CalculatedRake = c * rakePC;
            }
        }
        /// <summary>
        /// Calculate the rake taken per player, contributed amounts
        /// </summary>
        private void CalculateContributedRake2(decimal rakePC, decimal maxRake)
        {

            decimal largestContributed = 0;
            decimal secondLargestContributed = 0;
            decimal contributedTotal = 0;
            foreach (PlayerHand player in Players.Player)
            {
                if (player.AmountWagered > 0)
                {
                    contributedTotal += player.AmountWagered;
                    if (player.AmountWagered > secondLargestContributed)
                    {
                        if (player.AmountWagered > largestContributed)
                        {
                            secondLargestContributed = largestContributed;
                            largestContributed = player.AmountWagered;
                        }
                        else
                        {
                            secondLargestContributed = player.AmountWagered;
                        }
                    }
                }
            }

            // Removes the uncalled part of the largest bet so that the shares below add up to the
            // whole rake.
            contributedTotal -= (largestContributed - secondLargestContributed);
            foreach (PlayerHand player in Players.Player)
            {
                if (player.AmountWagered > 0)
                {
                    decimal c = player.AmountWagered;
                    // Nobody is charged on more than the second largest bet. Example: wagers 10,
                    // 30 and 50 give a total of 70, so the player with 50 is charged on 30 and
                    // pays rakeAmount * 30/70.
                    if (c > secondLargestContributed) c = secondLargestContributed;
                    // Players with no wager keep whatever CalculatedRake they already had, because
                    // this method never writes to them.
                    player.CalculatedRake = rakeAmount * (c / contributedTotal);
                }
            }
        }

        /// <summary>
        /// Get the board 
        /// </summary>
        /// <param name="street">1/preflop 2/flop 3/turn 4/river </param>
        /// <returns></returns>
        public string GetBoard(int street)
        {
            // Street 0, and any value other than 1, 2 or 3, returns the full five-card board.
            // SngUpdateAllInEV calls GetBoard(0) for its preBoard. Turn and river must be set for
            // those paths.
            switch (street)
            {
                case 1:
                    return "";
                case 2:
                    return FlopCards.ToString();
                case 3:
                    return FlopCards.ToString() + TurnCard.ToString();
                default:
                    return FlopCards.ToString() + TurnCard.ToString() + RiverCard.ToString();
            }
        }
    }
}
