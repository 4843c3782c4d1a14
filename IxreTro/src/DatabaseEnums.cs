namespace Database
{
    /// <summary>
    /// The pot a player met before his first preflop action; same 0-5 scale as
    /// PlayerHand.PreFlopActionStatus and Hand.PreFlopActionStatus.
    /// </summary>
    public enum PreFlopActionType
    {
        Unopened = 0,
        OneLimper = 1,
        MultipleLimpers = 2,
        OneRaiser = 3,
        OneRaiserPlusCaller = 4,
        TwoOrMoreRaisers = 5
    }

    /// <summary>
    /// Preflop to River index the four-slot BetAmount/CallAmount arrays; All and the rest are
    /// CompiledStats.postFlopAction slots, numbered as StreetActionTypes.
    /// </summary>
    public enum PokerAction
    {
        Preflop = 0,
        Flop = 1,
        Turn = 2,
        River = 3,
        All = 0,
        StreetFreqPotential = 24,
        ConBetPotTurn = 25,
        ConBetPotRiver = 26,
        ConBetFoldFlop = 27,
        ConBetFoldTurn = 28,
        ConBetFoldRiver = 29
    }

    /// <summary>
    /// CompiledStats.postFlopAction slots (all below 50), numbered as StreetActionTypes.
    /// </summary>
    public enum StatsDisplay
    {
        rainbow = 4,
        rainbow2hs = 5,
        singlesuited = 6,
        monotone = 7,
        twotone = 8,
        pair = 9,
        straightdraw = 10,
        highcard = 11,
        highpair = 12,
        lowpair = 13,
        raisedqfround = 30,
        raisedturn = 31,
        raisedtwothreerounds = 32,
        raisedrivernotturn = 33,
        passoncbetooptotal = 34,
        passontcbetooptotal = 35,
        passoncbetiptotal = 36,
        passontcbetiptotal = 37,
        passonrcbetiptotal = 38,
        facingcbetfoldedtoatotal = 39,
        passoncbetfacingcbetfoldedtoatotal = 40,
        calledpreflopsaw = 41,
        sbfoldedpreflopsaw = 42,
        cutofffoldsbopponent = 43,
        skippedtcbetfacedfcb = 44,
        skippedrivercbetfacedtcb = 45,
        cpotturnmonotone = 46,
        cpotrivermonotone = 47,
        conbetfoldturntwotonetcbt = 48,
        conbetfoldrivertwotone = 49
    }
}

namespace IxreTro
{
    /// <summary>
    /// A player's preflop action, the 0-3 scale of PlayerHand.PreFlopFirstAction.
    /// </summary>
    public enum HandActionType
    {
        FOLD = 0,
        CHECK = 1,
        CALL = 2,
        RAISE = 3
    }

    /// <summary>
    /// The PlayerHand.PreFlopActionStatus a first-in raise is made from (the 0-5 scale, 0 =
    /// unopened), as the steal rule in EndOfHandProcessing reads it.
    /// </summary>
    public enum HandActionStatusType
    {
        RAISE = 0
    }
}
