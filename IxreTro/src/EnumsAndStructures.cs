/*
 * Declares the poker value types used across the program: enums for seats, game variants, cards,
 * suits, blinds, streets, currencies and stat categories, plus plain structs for hand headers,
 * seats, hand strengths and post-flop action counts. Every enum member has an explicit number, so
 * stored or compared integers keep their meaning if members are reordered. The structs are mutable
 * value types with public fields and no constructors. Every field starts at its default: null
 * strings, zero numbers, false, DateTime.MinValue, and the enum member numbered 0.
 */
using System;

namespace IxreTro
{
    #region "Enums"

    /// <summary>
    /// NotPlaying (6) follows the six table positions and marks a seat outside the hand; a zeroed
    /// value reads as SmallBlind.
    /// </summary>
    public enum SeatPositionType
    {
        SmallBlind = 0,
        BigBlind = 1,
        Early = 2,
        Middle = 3,
        CO = 4,
        Button = 5,
        NotPlaying = 6
    }

    /// <summary>
    /// Each Rush variant is three above its plain counterpart (NLHoldem 0, RushNLHoldem 3), and the
    /// Cap variants cover only no-limit and pot-limit.
    /// </summary>
    public enum PokerGameType
    {
        NLHoldem = 0,
        PLHoldem = 1,
        LIMHoldem = 2,
        RushNLHoldem = 3,
        RushPLHoldem = 4,
        RushLIMHoldem = 5,
        CapNLHoldem = 6,
        CapPLHoldem = 7
    }

    public enum PokerGame
    {
        TexasHoldem = 0,
        Omaha = 1,
        OmahaHiLo = 2
    }

    /// <summary>
    /// Ace is 0 and King 12, so numeric order puts Ace lowest; CardInValid (13) is a sentinel one
    /// past King, leaving 0 to 12 as the thirteen real ranks.
    /// </summary>
    public enum CardTypeEnum
    {
        CardAce = 0,
        CardTwo = 1,
        CardThree = 2,
        CardFour = 3,
        CardFive = 4,
        CardSix = 5,
        CardSeven = 6,
        CardEight = 7,
        CardNine = 8,
        CardTen = 9,
        CardJack = 10,
        CardQueen = 11,
        CardKing = 12,
        CardInValid = 13
    }

    /// <summary>
    /// InValid (4) is a sentinel after the four suits; a default value is Diamonds, not InValid.
    /// </summary>
    public enum SuitTypeEnum
    {
        Diamonds = 0,
        Clubs = 1,
        Hearts = 2,
        Spades = 3,
        InValid = 4
    }

    /// <summary>
    /// A zeroed value reads as NotBlind, since that member is 0.
    /// </summary>
    public enum BlindTypeEnum
    {
        NotBlind = 0,
        SmallBlind = 1,
        BigBlind = 2

    }

    public enum GamePositionType
    {
        PreFlop = 0,
        Flop = 1,
        Turn = 2,
        River = 3
    }

    public enum CurrencyType
    {
        Currency_USD = 0,
        Currency_Euro = 1,
        Currency_GBP = 2,
        Currency_SEK = 3
    }

    /// <summary>
    /// Values 1 to 3 are per-street totals. Values 4 to 13 split flop play by preflop situation,
    /// and 14 to 23 repeat the same ten situations with the postflop prefix. A flop entry plus 10
    /// therefore gives its twin, so flopaspfr 5 maps to postflopaspfr 15.
    /// </summary>
    public enum StreetActionTypes
    {
        overall = 0,
        flopoverall = 1,
        turnoverall = 2,
        riveroverall = 3,
        floplimpedflop = 4,
        flopaspfr = 5,
        flopvspfr = 6,
        flopas3Bet = 7,
        flopvs3Bet = 8,
        flopas4Bet = 9,
        flopvs4Bet = 10,
        flopcalltworaisers = 11,
        flopraisetworaisers = 12,
        floplimpreraised = 13,
        postfloplimpedflop = 14,
        postflopaspfr = 15,
        postflopvspfr = 16,
        postflopas3Bet = 17,
        postflopvs3Bet = 18,
        postflopas4Bet = 19,
        postflopvs4Bet = 20,
        postflopcalltworaisers = 21,
        postflopraisetworaisers = 22,
        postfloplimpreraised = 23,
        couldCBetFlop = 24,
        couldCBetTurn = 25,
        couldCBetRiver = 26,
        facingCBetFlop = 27,
        facingCBetTurn = 28,
        facingCBetRiver = 29,
        turnAfterFlopCheckRaise = 30,
        riverAfterTurnCheckRaise = 31,
        turnAfterFlopRaise = 32,
        riverAfterTurnRaise = 33,
        TurnAfterSkippingFlopCbetIP = 34,
        RiverAfterSkippingTurnCBetIP = 35,
        flopIPvsSkippedCBet = 36,
        turnIPvsSkippedCBet = 37,
        riverIPvsSkippedCBet = 38,
        turnOOPvsSkippedFlopCbet = 39,
        riverOOPvsSkippedTurnCBet = 40,
        preflopAfterLimp = 41,
        preflopAfterSBComplete = 42,
        couldDonkbetFlop = 43,
        couldDonkBetTurn = 44,
        couldDonkBetRiver = 45,
        couldCBetTurn3BetPreFlop = 46,
        couldCBetRiver3BetPreFlop = 47,
        facingCBetTurnvs3BetPreFlop = 48,
        facingCBetRivervs3BetPreFlop = 49,
    }
    #endregion


    #region "Structures"

    /// <summary>
    /// GameDate is an int rather than a DateTime, so equality between two identifiers compares that
    /// number directly.
    /// </summary>
    public struct CompiledStatsIdentifier
    {
        public string PlayerName;
        public GameType HandGameType;
        public int NumberOfPlayers;
        public int GameDate;
        public int BBGroup_ID;
        public int TableSize;
    }

    public struct GameType
    {
        public string GameTypeDescription;
        public decimal BigBlind;
        public decimal SmallBlind;
        public decimal Ante;
        public bool IsTourney;
        /// <summary>
        /// PokerGameType and PokerGame are stored as int, so values are cast to and from the enums
        /// of the same names; the explicit enum numbers keep those casts stable.
        /// </summary>
        public int PokerGameType;
        public int PokerGame;
        public int Currency_ID;
    }

    public struct HandDetails
    {
        public string SiteName;
        public string GameNumber;
        public PokerGame ThePokerGame;
        public PokerGameType ThePokerGameType;
        public decimal BigBlindAmount;
        public decimal SmallBlindAmount;
        public decimal Ante;
        public DateTime HandDate;
        public string TableName;
        public bool IsRealMoney;
        public bool IsTourney;
        public bool IsError;
        public decimal TourneyBuyin;
        public decimal TourneyEntryFee;
        public string TourneyNumber;
        public string TourneyType;
        public int TourneyTables;
        public int TourneySize;
        public int TourneySpeed;
        public int ButtonSeat;
        public int MaxTableSeats;
        public decimal RakeAmount;
        /// <summary>
        /// A zeroed struct reports Currency_USD here and in TourneyCurrency, since that member is
        /// 0.
        /// </summary>
        public CurrencyType Currency;
        public decimal TourneyRebuys;
        public int TourneyEntry;
        public CurrencyType TourneyCurrency;
    }

    /// <summary>
    /// Compared with HandDetails, this adds LastTourneyHandDate, IsSummary, JackPotRake and
    /// TourneyBounty, renames IsRealMoney to RealMoney, and drops IsError, RakeAmount and
    /// TourneyRebuys. Copying between the two types must therefore be done field by field.
    /// </summary>
    public struct HandDetailSection
    {
        public string SiteName;
        public string GameNumber;
        public PokerGame ThePokerGame;
        public PokerGameType ThePokerGameType;
        public decimal BigBlindAmount;
        public decimal SmallBlindAmount;
        public decimal Ante;
        public DateTime HandDate;
        public DateTime LastTourneyHandDate;
        public string TableName;
        public bool RealMoney;
        public bool IsTourney;
        public decimal TourneyBuyin;
        public int TourneyEntry;
        public decimal TourneyEntryFee;
        public string TourneyNumber;
        public string TourneyType;
        public int TourneyTables;
        public int TourneySpeed;
        public int ButtonSeat;
        public CurrencyType Currency;
        public int MaxTableSeats;
        public int TourneySize;
        public bool IsSummary;
        public decimal JackPotRake;
        public decimal TourneyBounty;
        public CurrencyType TourneyCurrency;
    }

    public struct PlayerSeat
    {
        public string PlayerName;
        public int SeatNumber;
        public decimal StackSize;
    }

    /// <summary>
    /// As a struct it is copied on assignment, so changing a copy leaves the source value
    /// unchanged.
    /// </summary>
    public struct PokerHandValue
    {
        public int MadeHandValue;
        public int LowHandValue;
        public int FlushDrawValue;
        public int StraightDrawValue;
    }

    /// <summary>
    /// The struct holds plain counters with no logic. Nothing here derives the Total fields, Count
    /// or BetOrRaise from the others, so they hold only what callers write.
    /// </summary>
    public struct StatTriggerPostFlopAction
    {
        public int CheckFold;
        public int CheckRaise;
        public int CheckCall;
        public int TotalChecks;
        public int vsBetFold;
        public int vsBetRaise;
        public int vsBetCall;
        public int TotalvsBets;
        public int BetFold;
        public int BetRaise;
        public int BetCall;
        public int TotalBets;
        public int RaiseFold;
        public int RaiseRaise;
        public int RaiseCall;
        public int TotalRaises;
        public int Bets;
        public int Checks;
        public int BetUnopened;
        public int CouldBetUnopened;
        public int Count;
        public int TotalBetsRaises;
        public int TotalCalls;
        public int BetOrRaise;
    }
    #endregion
}
