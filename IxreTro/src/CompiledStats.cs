/*
 * Accumulates poker counters for one player and merges two such sets. UpdateStats takes a
 * PlayerHand with its Hand and ignores seats marked as not played. For each played seat it adds to
 * running totals, money won, VPIP and PFR split by seat group and preflop situation, and preflop
 * three-, four- and five-bet responses. It also records showdown results, continuation-bet and
 * check-raise tendencies, and hole-card labels for chosen preflop lines. Per-street action is
 * first gathered in three local PostFlopActions tallies and then added into the shared
 * postFlopAction array, except for hands whose importer version is 2. The + operator builds a new
 * instance whose counters are the field-by-field sums of two others, so batches counted separately
 * can be combined.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Database;

namespace IxreTro
{
    /// <summary>
    /// Wrapper class for storing compiled poker statistics.
    /// </summary>
    public class CompiledStats
    {
        #region Instance Variables
        /// <summary>
        /// Set to true by UpdateStats as soon as it meets a hand whose ImporterVersion is 2, and no
        /// line in the class sets it back to false. Once set it stays set for the life of the
        /// instance. The only reader is operator+, and that method reads the flag on the instance
        /// it has just built, not on either operand.
        /// </summary>
        private bool SkipStreetActions = false;
        /// <summary>
        /// Grows by one for each of flop, turn and river that the player saw, so one hand adds
        /// between 0 and 3. A hand that reached the river adds 3, while a hand folded preflop adds
        /// nothing. Together with sawFlop it allows an average number of streets seen per flop.
        /// </summary>
        private int totalPostFlopStreetsSeen = 0;
        /// <summary>
        /// Grows by one for each street on which the player's bet count was above zero, however
        /// many bets or raises were made there. A hand with two flop raises and one river bet adds
        /// 2 here.
        /// </summary>
        private int totalAggressivePostFlopStreets = 0;
        /// <summary>
        /// Adds the full per-street bet counts. In the hand with two flop raises and one river bet,
        /// it adds 3 here while the aggressive-street counter above gains only 2.
        /// </summary>
        private int totalPostFlopBetsOrRaises = 0;
        /// <summary>
        /// Adds the flop, turn and river call counts of every played hand in one sum. Which streets
        /// were seen is not checked, so the PlayerHand call counts must already be zero for streets
        /// the player did not reach.
        /// </summary>
        private int totalPostFlopCalls = 0;
        private int sawFlop = 0;
        /// <summary>
        /// Counts only seats whose PlayedHand flag is set. A PlayerHand for an empty seat passed to
        /// UpdateStats leaves this and every other counter unchanged.
        /// </summary>
        private int totalHands = 0;
        /// <summary>
        /// Starts at DateTime.MinValue so that the first played hand with any later GameDate
        /// replaces it. After that it only moves forward, because UpdateStats replaces it only with
        /// a strictly later date.
        /// </summary>
        private DateTime lastHandTimeStamp = DateTime.MinValue;

        /// <summary>
        /// Decimal running sum of NetAmountWon, so net losses lower it and it can go below zero.
        /// </summary>
        private decimal totalAmountWon = 0;
        /// <summary>
        /// Each played hand adds the hand's rake divided by the hand's NumberOfPlayers. For
        /// example, a rake of 6 in a hand with 6 players adds 1 for this player.
        /// </summary>
        private decimal totalRake = 0;
        /// <summary>
        /// Running sum of NetBBAmountWon, the net result already expressed in big blinds by
        /// PlayerHand.
        /// </summary>
        private decimal totalBBsWon = 0;
        /// <summary>
        /// Bumped once per played hand from the PlayerHand VPIP flag, separately from the VPIP
        /// counters split by seat and situation further down. The sum of those split counters can
        /// be smaller, because seats or statuses outside the six handled values reach none of them.
        /// </summary>
        private int vpipHands = 0;
        private int pfrHands = 0;
        /// <summary>
        /// Each could and did counter here follows its own PlayerHand flag with a separate if. A
        /// did counter therefore moves even if the matching could flag was not set for that hand.
        /// </summary>
        private int couldColdCall = 0;
        private int didColdCall = 0;
        private int couldThreeBet = 0;
        private int didThreeBet = 0;
        private int couldSqueeze = 0;
        private int didSqueeze = 0;
        /// <summary>
        /// Facing, raised and called counts for two preflop raisers are each taken straight from
        /// their own flag. None of them is nested inside another.
        /// </summary>
        private int facingTwoRaisers = 0;
        private int raisedTwoRaisers = 0;
        private int calledTwoRaisers = 0;
        /// <summary>
        /// The three small-blind steal counters are bumped independently of each other. By
        /// contrast, the big-blind ones below only move inside the attempted branch.
        /// </summary>
        private int sBStealAttempted = 0;
        private int sBStealDefended = 0;
        private int sBStealReraised = 0;
        /// <summary>
        /// Defended and re-raised are incremented only inside the BigBlindStealAttempted branch of
        /// UpdateStats. For hands added there, neither can exceed bBStealAttempted, and summing
        /// with operator+ keeps that relation.
        /// </summary>
        private int bBStealAttempted = 0;
        private int bBStealDefended = 0;
        private int bBStealReraised = 0;

        /// <summary>
        /// Fifty PostFlopActions slots, one row of five per line. UpdateStats indexes the array by
        /// PokerAction and StatsDisplay values cast to int, so every such value it uses must stay
        /// below 50 or IndexOutOfRangeException is thrown. Each slot starts as its own fresh
        /// instance. UpdateStats both adds tallies into the slots with += and bumps fields such as
        /// Count on them directly.
        /// </summary>
        private PostFlopActions[] postFlopAction = new PostFlopActions[]{
			new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(),
			new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(),
			new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(),
			new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(),
			new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(),
			new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(),
			new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(),
            new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(),
            new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(),
            new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions(), new PostFlopActions()
		};

		/// <summary>
		/// Here and in the groups below, a showdown counts as won when NetAmountWon is above zero.
		/// A showdown that broke even or lost money counts only as seen.
		/// </summary>
		private int sawShowdown = 0;
		private int wonShowdown = 0;

		// Vs Non-Small
		private int sawNonSmallShowdown = 0;
		/// <summary>
		/// Non-small means AmountWagered divided by the hand's big blind is at least 5, and large
		/// means at least 20. Wagering 100 with a big blind of 20 gives 5, which counts as
		/// non-small but not large. Wagering 400 gives 20 and counts as both.
		/// </summary>
		private int wonNonSmallShowdown = 0;
		private int sawLargeShowdown = 0;
		private int wonLargeShowdown = 0;

        // Limped Flops
        private int sawNonSmallShowdownLimpedFlop = 0;
        /// <summary>
        /// The limped-flop variants use the same 5 and 20 big-blind thresholds and also require the
        /// hand's IsLimpedFlop flag.
        /// </summary>
        private int wonNonSmallShowdownLimpedFlop = 0;
        private int sawLargeShowdownLimpedFlop = 0;
        private int wonLargeShowdownLimpedFlop = 0;

        /// <summary>
        /// Counts every hand with a positive net result, whether or not it went to showdown. The
        /// street variants also require that the street was seen, so a win after seeing the river
        /// increments all four counters.
        /// </summary>
        private int wonHand = 0;
		private int wonHandWhenSawFlop = 0;
		private int wonHandWhenSawTurn = 0;
		private int wonHandWhenSawRiver = 0;

		/// <summary>
		/// In UpdateStats the fold, call and raise counts for a three-bet are nested inside the
		/// faced test, each with its own flag. The four-bet counters use the same layout.
		/// </summary>
		private int facedThreeBet = 0;
		private int foldedtoThreeBet = 0;
		private int calledThreeBet = 0;
		private int raisedThreeBet = 0;
		private int facedFourBet = 0;
		private int foldedtoFourBet = 0;
		private int calledFourBet = 0;
		private int raisedFourBet = 0;

        /// <summary>
        /// These possible and made counts ignore position and importer version. The in-position and
        /// out-of-position split further down is updated only for hands whose importer version is
        /// not 2.
        /// </summary>
        private int flopContinuationBetPossible = 0;
        private int flopContinuationBetMade = 0;
        private int turnContinuationBetPossible = 0;
        private int turnContinuationBetMade = 0;
        private int riverContinuationBetPossible = 0;
        private int riverContinuationBetMade = 0;
        /// <summary>
        /// Folded, called and raised responses to a continuation bet are counted only inside the
        /// matching facing branch, each from its own flag.
        /// </summary>
        private int facingFlopContinuationBet = 0;
        private int foldedToFlopContinuationBet = 0;
        private int calledFlopContinuationBet = 0;
        private int raisedFlopContinuationBet = 0;
        private int facingTurnContinuationBet = 0;
        private int foldedToTurnContinuationBet = 0;
        private int calledTurnContinuationBet = 0;
        private int raisedTurnContinuationBet = 0;
        private int facingRiverContinuationBet = 0;
        private int foldedToRiverContinuationBet = 0;
        private int calledRiverContinuationBet = 0;
        private int raisedRiverContinuationBet = 0;

        // Vs Big Bets
        private int bigBetPreflopSawShowdown = 0;
        private int bigBetFlopSawShowdown = 0;
        private int bigBetTurnSawShowdown = 0;
        private int bigBetRiverSawShowdown = 0;
        private int bigCallPreflopSawShowdown = 0;
        private int bigCallFlopSawShowdown = 0;
        private int bigCallTurnSawShowdown = 0;
        private int bigCallRiverSawShowdown = 0;
        private int bigBetPreflopWonShowdown = 0;
        private int bigBetFlopWonShowdown = 0;
        private int bigBetTurnWonShowdown = 0;
        private int bigBetRiverWonShowdown = 0;
        private int bigCallPreflopWonShowdown = 0;
        private int bigCallFlopWonShowdown = 0;
        private int bigCallTurnWonShowdown = 0;
        private int bigCallRiverWonShowdown = 0;

        // Aggression Frequency Trackers.
        private int flopCheckRaiseSawShowdown = 0;
        private int flopCheckRaiseWonShowdown = 0;
        private int turnCheckRaiseSawShowdown = 0;
        private int turnCheckRaiseWonShowdown = 0;
        private int riverCheckRaiseSawShowdown = 0;
        private int riverCheckRaiseWonShowdown = 0;
        private int flopRaiseSawShowdown = 0;
        private int flopRaiseWonShowdown = 0;
        private int turnRaiseSawShowdown = 0;
        private int turnRaiseWonShowdown = 0;
        private int riverRaiseSawShowdown = 0;
        private int riverRaiseWonShowdown = 0;
        private int flopReRaiseSawShowdown = 0;
        private int flopReRaiseWonShowdown = 0;
        private int turnReRaiseSawShowdown = 0;
        private int turnReRaiseWonShowdown = 0;
        private int riverReRaiseSawShowdown = 0;
        private int riverReRaiseWonShowdown = 0;

        // Check/Three Barrel Stats.
        private int flopCheckFoldOOPPassOnCB = 0;
        private int flopCheckCallOOPPassOnCB = 0;
        private int flopCheckRaiseOOPPassOnCB = 0;
        private int turnCheckFoldOOPPassOnCB = 0;
        private int turnCheckCallOOPPassOnCB = 0;
        private int turnCheckRaiseOOPPassOnCB = 0;
        /// <summary>
        /// These three need the player to be last to act on the flop with a check in the flop
        /// string. The turn string then decides which one grows.
        /// </summary>
        private int turnFoldIPPassOnFlopCB = 0;
        private int turnCallIPPassOnFlopCB = 0;
        private int turnRaiseIPPassOnFlopCB = 0;

        /// <summary>
        /// Touched only when the player made the flop continuation bet, was last to act on the turn
        /// and checked there. The river string then decides which one grows.
        /// </summary>
        private int riverFoldIPPassOnTurnCB = 0;
        private int riverCallIPPassOnTurnCB = 0;
        private int riverRaiseIPPassOnTurnCB = 0;

        // Position Tracking
        private int earlyUOHands = 0;
		private int earlyUOVPIP = 0;
		private int earlyUOPFR = 0;
		private int middleUOHands = 0;
		private int middleUOVPIP = 0;
		private int middleUOPFR = 0;
		private int cutoffUOHands = 0;
		private int cutoffUOVPIP = 0;
		private int cutoffUOPFR = 0;
		private int buttonUOHands = 0;
		private int buttonUOVPIP = 0;
		private int buttonUOPFR = 0;
		private int smallBlindUOHands = 0;
		private int smallBlindUOVPIP = 0;
		private int smallBlindUOPFR = 0;
		private int bigBlindUOHands = 0;
		private int bigBlindUOVPIP = 0;
		private int bigBlindUOPFR = 0;
		private int early1LimperHands = 0;
		private int early1LimperVPIP = 0;
		private int early1LimperPFR = 0;
		private int middle1LimperHands = 0;
		private int middle1LimperVPIP = 0;
		private int middle1LimperPFR = 0;
		private int cutoff1LimperHands = 0;
		private int cutoff1LimperVPIP = 0;
		private int cutoff1LimperPFR = 0;
		private int button1LimperHands = 0;
		private int button1LimperVPIP = 0;
		private int button1LimperPFR = 0;
		private int smallBlind1LimperHands = 0;
		private int smallBlind1LimperVPIP = 0;
		private int smallBlind1LimperPFR = 0;
		private int bigBlind1LimperHands = 0;
		private int bigBlind1LimperVPIP = 0;
		private int bigBlind1LimperPFR = 0;
		private int early2orMoreLimpersHands = 0;
		private int early2orMoreLimpersVPIP = 0;
		private int early2orMoreLimpersPFR = 0;
		private int middle2orMoreLimpersHands = 0;
		private int middle2orMoreLimpersVPIP = 0;
		private int middle2orMoreLimpersPFR = 0;
		private int cutoff2orMoreLimpersHands = 0;
		private int cutoff2orMoreLimpersVPIP = 0;
		private int cutoff2orMoreLimpersPFR = 0;
		private int button2orMoreLimpersHands = 0;
		private int button2orMoreLimpersVPIP = 0;
		private int button2orMoreLimpersPFR = 0;
		private int smallBlind2orMoreLimpersHands = 0;
		private int smallBlind2orMoreLimpersVPIP = 0;
		private int smallBlind2orMoreLimpersPFR = 0;
		private int bigBlind2orMoreLimpersHands = 0;
		private int bigBlind2orMoreLimpersVPIP = 0;
		private int bigBlind2orMoreLimpersPFR = 0;
		private int early1RaiserHands = 0;
		private int early1RaiserVPIP = 0;
		private int early1RaiserPFR = 0;
		private int middle1RaiserHands = 0;
		private int middle1RaiserVPIP = 0;
		private int middle1RaiserPFR = 0;
		private int cutoff1RaiserHands = 0;
		private int cutoff1RaiserVPIP = 0;
		private int cutoff1RaiserPFR = 0;
		private int button1RaiserHands = 0;
		private int button1RaiserVPIP = 0;
		private int button1RaiserPFR = 0;
		private int smallBlind1RaiserHands = 0;
		private int smallBlind1RaiserVPIP = 0;
		private int smallBlind1RaiserPFR = 0;
		private int bigBlind1RaiserHands = 0;
		private int bigBlind1RaiserVPIP = 0;
		private int bigBlind1RaiserPFR = 0;
		private int early1RaiserPlusCallerHands = 0;
		private int early1RaiserPlusCallerVPIP = 0;
		private int early1RaiserPlusCallerPFR = 0;
		private int middle1RaiserPlusCallerHands = 0;
		private int middle1RaiserPlusCallerVPIP = 0;
		private int middle1RaiserPlusCallerPFR = 0;
		private int cutoff1RaiserPlusCallerHands = 0;
		private int cutoff1RaiserPlusCallerVPIP = 0;
		private int cutoff1RaiserPlusCallerPFR = 0;
		private int button1RaiserPlusCallerHands = 0;
		private int button1RaiserPlusCallerVPIP = 0;
		private int button1RaiserPlusCallerPFR = 0;
		private int smallBlind1RaiserPlusCallerHands = 0;
		private int smallBlind1RaiserPlusCallerVPIP = 0;
		private int smallBlind1RaiserPlusCallerPFR = 0;
		private int bigBlind1RaiserPlusCallerHands = 0;
		private int bigBlind1RaiserPlusCallerVPIP = 0;
		private int bigBlind1RaiserPlusCallerPFR = 0;
		private int early2RaisersHands = 0;
		private int early2RaisersVPIP = 0;
		private int early2RaisersPFR = 0;
		private int middle2RaisersHands = 0;
		private int middle2RaisersVPIP = 0;
		private int middle2RaisersPFR = 0;
		private int cutoff2RaisersHands = 0;
		private int cutoff2RaisersVPIP = 0;
		private int cutoff2RaisersPFR = 0;
		private int button2RaisersHands = 0;
		private int button2RaisersVPIP = 0;
		private int button2RaisersPFR = 0;
		private int smallBlind2RaisersHands = 0;
		private int smallBlind2RaisersVPIP = 0;
		private int smallBlind2RaisersPFR = 0;
		private int bigBlind2RaisersHands = 0;
		private int bigBlind2RaisersVPIP = 0;
		private int bigBlind2RaisersPFR = 0;

        // For actual percentages.

        // IP Stats
        private int vs_ep_raise_ip_fold = 0;
        private int vs_ep_raise_ip_call = 0;
        private int vs_ep_raise_ip_raise = 0;
        private int vs_mp_raise_ip_fold = 0;
        private int vs_mp_raise_ip_call = 0;
        private int vs_mp_raise_ip_raise = 0;
        private int vs_co_raise_ip_fold = 0;
        private int vs_co_raise_ip_call = 0;
        private int vs_co_raise_ip_raise = 0;
        private int vs_sb_raise_ip_fold = 0;
        private int vs_sb_raise_ip_call = 0;
        private int vs_sb_raise_ip_raise = 0;

        // OOP Stats
        
        private int vs_ep_raise_oop_fold = 0;
        private int vs_ep_raise_oop_call = 0;
        private int vs_ep_raise_oop_raise = 0;
        private int vs_mp_raise_oop_fold = 0;
        private int vs_mp_raise_oop_call = 0;
        private int vs_mp_raise_oop_raise = 0;
        private int vs_co_raise_oop_fold = 0;
        private int vs_co_raise_oop_call = 0;
        private int vs_co_raise_oop_raise = 0;
        private int vs_bt_raise_oop_fold = 0;
        private int vs_bt_raise_oop_call = 0;
        private int vs_bt_raise_oop_raise = 0;

        // Vs. Open Stats
        // In position stats
        private int ep_vs_raise_ip_fold = 0;
        private int ep_vs_raise_ip_call = 0;
        private int ep_vs_raise_ip_raise = 0;

        private int ep_vs_raise_oop_fold = 0;
        private int ep_vs_raise_oop_call = 0;
        private int ep_vs_raise_oop_raise = 0;

        private int mp_vs_raise_ip_fold = 0;
        private int mp_vs_raise_ip_call = 0;
        private int mp_vs_raise_ip_raise = 0;

        private int mp_vs_raise_oop_fold = 0;
        private int mp_vs_raise_oop_call = 0;
        private int mp_vs_raise_oop_raise = 0;

        private int co_vs_raise_ip_fold = 0;
        private int co_vs_raise_ip_call = 0;
        private int co_vs_raise_ip_raise = 0;

        private int co_vs_raise_oop_fold = 0;
        private int co_vs_raise_oop_call = 0;
        private int co_vs_raise_oop_raise = 0;

        private int bt_vs_raise_oop_fold = 0;
        private int bt_vs_raise_oop_call = 0;
        private int bt_vs_raise_oop_raise = 0;

        private int sb_vs_raise_ip_fold = 0;
        private int sb_vs_raise_ip_call = 0;
        private int sb_vs_raise_ip_raise = 0;

        /// <summary>
        /// Counted whenever the player's first preflop action called a single raise and a second
        /// preflop action follows. The fold counter moves when that second letter is F.
        /// </summary>
        private int facingsqueezeascaller = 0;
        private int foldtosqueezeascaller = 0;

        /// <summary>
        /// Counted when the player opened an unopened pot with a raise, acted again preflop, and
        /// some player in the hand has DidSqueeze set.
        /// </summary>
        private int facingsqueezeasfirstraiser = 0;
        private int foldtosqueezeasfirstraiser = 0;

        /// <summary>
        /// The big blind faced exactly one limper, and that limper's position equals the
        /// small-blind seat value. The raise counter follows the player's PFR flag.
        /// </summary>
        private int bbfacingsbcompletion = 0;
        private int bbraisesbcompletion = 0;

		// Player Tendency Measurements. What % of x did player do?
        private int facingflopcheckraise = 0;
        private int foldtoflopcheckraise = 0;

        private int facingturncheckraise = 0;
        private int foldtoturncheckraise = 0;

        private int facingrivercheckraise = 0;
        private int foldtorivercheckraise = 0;

        /// <summary>
        /// The in-position and out-of-position splits choose position from the LastToAct flag for
        /// the street. Fold is tested first, then call, and anything else counts as raise, so each
        /// facing hand adds to exactly one response counter.
        /// </summary>
        private int facingflopcbetip = 0;
        private int foldtoflopcbetip = 0;
        private int raiseflopcbetip = 0;
        private int callflopcbetip = 0;

        private int facingturncbetip = 0;
        private int foldtoturncbetip = 0;
        private int raiseturncbetip = 0;
        private int callturncbetip = 0;

        private int facingrivercbetip = 0;
        private int foldtorivercbetip = 0;
        private int raiserivercbetip = 0;
        private int callrivercbetip = 0;

        private int facingflopcbetoop = 0;
        private int foldtoflopcbetoop = 0;
        private int raiseflopcbetoop = 0;
        private int callflopcbetoop = 0;

        private int facingturncbetoop = 0;
        private int foldtoturncbetoop = 0;
        private int raiseturncbetoop = 0;
        private int callturncbetoop = 0;

        private int facingrivercbetoop = 0;
        private int foldtorivercbetoop = 0;
        private int raiserivercbetoop = 0;
        private int callrivercbetoop = 0;

        /// <summary>
        /// Could and did pairs for continuation bets, split by LastToAct for the street. The made
        /// count is only bumped inside the possible branch.
        /// </summary>
        private int cbetflopip = 0;
        private int couldcbetflopip = 0;
        private int cbetturnip = 0;
        private int couldcbetturnip = 0;
        private int cbetriverip = 0;
        private int couldcbetriverip = 0;

        private int cbetflopoop = 0;
        private int couldcbetflopoop = 0;
        private int cbetturnoop = 0;
        private int couldcbetturnoop = 0;
        private int cbetriveroop = 0;
        private int couldcbetriveroop = 0;

        /// <summary>
        /// Filled only when a big-blind steal was attempted. The first letter of the preflop string
        /// picks the response: C for call, R for raise, and any other letter counts as fold. A
        /// first-raiser code other than the three handled ones reaches none of these sets.
        /// </summary>
        private int bbfacingsbsteal = 0;
        private int bbfoldtosbsteal = 0;
        private int bbraisesbsteal = 0;
        private int bbcallsbsteal = 0;

        private int bbfacingbtnsteal = 0;
        private int bbfoldtobtnsteal = 0;
        private int bbraisebtnsteal = 0;
        private int bbcallbtnsteal = 0;

        private int bbfacingcosteal = 0;
        private int bbfoldtocosteal = 0;
        private int bbraisecosteal = 0;
        private int bbcallcosteal = 0;

        /// <summary>
        /// Filled only for players who raised a three-bet and whose preflop string has a third
        /// letter.
        /// </summary>
        private int facedfivebetpreflop = 0;
        private int foldedtofivebetpreflop = 0;
        private int calledfivebetpreflop = 0;
        private int raisedfivebetpreflop = 0;

        // Stats Actions.
        private List<string> threeBetHoleCards = new List<string>();
        private List<string> callThreeBetHoleCards = new List<string>();
        private List<string> fourBetHoleCards = new List<string>();
        /// <summary>
        /// Receives hands where a four-bet was called and hands where it was raised.
        /// </summary>
        private List<string> callFourBetHoleCards = new List<string>();
        private List<string> limpReraiseHoleCards = new List<string>();
        private List<string> raiseTwoRaisersHoleCards = new List<string>();
        private List<string> callTwoRaisersHoleCards = new List<string>();
        #endregion

        #region Properties

        /// <summary>
        /// Read-only views over counters that only UpdateStats and operator+ assign.
        /// </summary>
        public int TotalPostFlopStreetsSeen { get { return totalPostFlopStreetsSeen; } }
        public int TotalAggressivePostFlopStreets { get { return totalAggressivePostFlopStreets; } }
        public int TotalPostFlopBetsOrRaises { get { return totalPostFlopBetsOrRaises; } }
        public int TotalPostFlopCalls { get { return totalPostFlopCalls; } }

        /// <summary>
        /// Saw The Flop
        /// </summary>
        public int SawFlop { get { return sawFlop; } }
        /// <summary>
        /// Total Hands Played
        /// </summary>
        public int TotalHands { get { return totalHands; } }
        /// <summary>
        /// Timestamp of the Most Recent Hand
        /// </summary>
        public DateTime LastHandTimeStamp { get { return lastHandTimeStamp; } }

        /// <summary>
        /// Total Amount Won or Lost over All Hands.
        /// </summary>
        public decimal TotalAmountWon { get { return totalAmountWon; } }
        /// <summary>
        /// Total amount removed from pot by house.
        /// </summary>
        public decimal TotalRake { get { return totalRake; } }
        /// <summary>
        /// Total BBs won or lost over all hands.
        /// </summary>
        public decimal TotalBBsWon { get { return totalBBsWon; } }
        /// <summary>
        /// Voluntarily Put Money In the Pot
        /// </summary>
        public int VPIPHands { get { return vpipHands; } }
        /// <summary>
        /// Raised Preflop
        /// </summary>
        public int PFRHands { get { return pfrHands; } }

        /// <summary>
        /// Had an opportunity to cold call
        /// </summary>
        public int CouldColdCall { get { return couldColdCall; } }
        /// <summary>
        /// Cold called
        /// </summary>
        public int DidColdCall { get { return didColdCall; } }
        /// <summary>
        /// Could re-raise
        /// </summary>
        public int CouldThreeBet { get { return couldThreeBet; } }
        /// <summary>
        /// Re-raised
        /// </summary>
        public int DidThreeBet { get { return didThreeBet; } }
        /// <summary>
        /// Had an opportunity to raise after a player or players have put money in the pot followed by raises(s), and then folded.
        /// </summary>
        public int CouldSqueeze { get { return couldSqueeze; } }
        /// <summary>
        /// Squeezed the pot.
        /// </summary>
        public int DidSqueeze { get { return didSqueeze; } }
        /// <summary>
        /// Faced two preflop raisers
        /// </summary>
        public int FacingTwoRaisers { get { return facingTwoRaisers; } }
        /// <summary>
        /// Raised
        /// </summary>
        public int RaisedTwoRaisers { get { return raisedTwoRaisers; } }
        /// <summary>
        /// Just called
        /// </summary>
        public int CalledTwoRaisers { get { return calledTwoRaisers; } }
        /// <summary>
        /// Small blind steal attempted.
        /// </summary>
        public int SBStealAttempted { get { return sBStealAttempted; } }
        /// <summary>
        /// Small blind steal defended.
        /// </summary>
        public int SBStealDefended { get { return sBStealDefended; } }
        /// <summary>
        /// Small blind steal re-raised.
        /// </summary>
        public int SBStealReraised { get { return sBStealReraised; } }
        /// <summary>
        /// Faced a steal attempt in the big blind.
        /// </summary>
        public int BBStealAttempted { get { return bBStealAttempted; } }
        /// <summary>
        /// Defended a steal attempt in the big blind.
        /// </summary>
        public int BBStealDefended { get { return bBStealDefended; } }
        /// <summary>
        /// Re-raised a steal attempt in the big blind.
        /// </summary>
        public int BBStealReraised { get { return bBStealReraised; } }
        /// <summary>
        /// Post Flop Action Tracking
        /// </summary>
        public PostFlopActions[] PostFlopAction
		{
            // Returns the live array rather than a copy, so a caller that changes its elements
            // changes this instance's totals.
            get
            {
                return postFlopAction;
            }
			// Replacing the array changes what UpdateStats and operator+ index afterwards. An
			// array shorter than the largest index used makes those lookups throw.
			set { postFlopAction = value; }
		}

        #region Showdown related data

        /// <summary>
		/// Total Number of Times Saw Showdown.
		/// </summary>
		public int SawShowdown { get { return sawShowdown; } }
		/// <summary>
		/// Total Number of Times Won the Hand at Showdown
		/// </summary>
		public int WonShowdown { get { return wonShowdown; } }
		/// <summary>
		/// Total Number of Times Saw Showdown having wagered at least 5 BB.
		/// </summary>
		public int SawNonSmallShowdown { get { return sawNonSmallShowdown; } }
		/// <summary>
		/// Total Number of Times Won At Showdown having wagered at least 5 BB.
		/// </summary>
		public int WonNonSmallShowdown { get { return wonNonSmallShowdown; } }
		/// <summary>
		/// Total Number of Times Saw Showdown with Bet >= 20 BB .
		/// </summary>
		public int SawLargeShowdown { get { return sawLargeShowdown; } }
		/// <summary>
		/// Total Number of Times Won Showdown with Bet >= 20 BB
		/// </summary>
		public int WonLargeShowdown { get { return wonLargeShowdown; } }

		/// <summary>
		/// Total Number of Times Saw Showdown having wagered at least 5 BB.
		/// Limped Flop.
		/// </summary>
		public int SawNonSmallShowdownLimpedFlop{ get { return sawNonSmallShowdownLimpedFlop; } }
		/// <summary>
		/// Total Number of Times Won At Showdown having wagered at least 5 BB.
		/// Limped Flop.
		/// </summary>
		public int WonNonSmallShowdownLimpedFlop { get { return wonNonSmallShowdownLimpedFlop; } }
		/// <summary>
		/// Total Number of Times at Showdown with Bet >= 20 BB
		/// Limped Flop.
		/// </summary>
		public int SawLargeShowdownLimpedFlop { get { return sawLargeShowdownLimpedFlop; } }
		/// <summary>
		/// Same test as the won large showdown counter, limited to hands whose IsLimpedFlop flag is
		/// set.
		/// </summary>
		public int WonLargeShowdownLimpedFlop { get { return wonLargeShowdownLimpedFlop; } }

        #endregion
        /// <summary>
		/// Times Won the Hand.
		/// </summary>
		public int WonHand { get { return wonHand; } }
		/// <summary>
		/// Won When Saw The Flop
		/// </summary>
		public int WonHandWhenSawFlop { get { return wonHandWhenSawFlop; } }
		/// <summary>
		/// Won When Turn Dealt
		/// </summary>
		public int WonHandWhenSawTurn { get { return wonHandWhenSawTurn; } }
		/// <summary>
		/// Won When River Dealt
		/// </summary>
		public int WonHandWhenSawRiver { get { return wonHandWhenSawRiver; } }

		/// <summary>
		/// Faced a 3 Bet
		/// </summary>
        public int FacedThreeBet { get { return facedThreeBet; } }
		/// <summary>
		/// Folded When 3 Bet
		/// </summary>
		public int FoldedtoThreeBet { get { return foldedtoThreeBet; } }
		/// <summary>
		/// Called Facing Three Bet
		/// </summary>
		public int CalledThreeBet { get { return calledThreeBet; } }
		/// <summary>
		/// Raised When Three Bet.
		/// </summary>
		public int RaisedThreeBet { get { return raisedThreeBet; } }

		/// <summary>
		/// Faced a 4 Bet.
		/// </summary>
		public int FacedFourBet { get { return facedFourBet; } }
		/// <summary>
		/// Folded When Faced a 4 Bet.
		/// </summary>
		public int FoldedtoFourBet { get { return foldedtoFourBet; } }
		/// <summary>
		/// Called When Faced a Four Bet.
		/// </summary>
		public int CalledFourBet { get { return calledFourBet; } }
		/// <summary>
		/// Raised When Faced 4 Bet.
		/// </summary>
		public int RaisedFourBet { get { return raisedFourBet; } }

        #region Continuation Bet Stats

        /// <summary>
        /// Could c-bet the flop.
        /// </summary>
        public int FlopContinuationBetPossible { get { return flopContinuationBetPossible; } }
        /// <summary>
        /// Did c-bet the flop.
        /// </summary>
        public int FlopContinuationBetMade { get { return flopContinuationBetMade; } }
        /// <summary>
        /// Could c-bet the Turn.
        /// </summary>
        public int TurnContinuationBetPossible { get { return turnContinuationBetPossible; } }
        /// <summary>
        /// Did c-bet the turn.
        /// </summary>
        public int TurnContinuationBetMade { get { return turnContinuationBetMade; } }
        /// <summary>
        /// Could c-bet the river
        /// </summary>
        public int RiverContinuationBetPossible { get { return riverContinuationBetPossible; } }
        /// <summary>
        /// Did c-bet the river.
        /// </summary>
        public int RiverContinuationBetMade { get { return riverContinuationBetMade; } }
        /// <summary>
        /// Facing Flop C-Bet.
        /// </summary>
        public int FacingFlopContinuationBet { get { return facingFlopContinuationBet; } }
        /// <summary>
        /// Folded to Flop C-Bet.
        /// </summary>
        public int FoldedToFlopContinuationBet { get { return foldedToFlopContinuationBet; } }
        /// <summary>
        /// Called Flop C-Bet.
        /// </summary>
        public int CalledFlopContinuationBet { get { return calledFlopContinuationBet; } }
        /// <summary>
        /// Raised Flop C-Bet.
        /// </summary>
        public int RaisedFlopContinuationBet { get { return raisedFlopContinuationBet; } }

        /// <summary>
        /// Facing Turn C-Bet.
        /// </summary>
        public int FacingTurnContinuationBet { get { return facingTurnContinuationBet; } }
        /// <summary>
        /// Folded to Turn C-Bet.
        /// </summary>
        public int FoldedToTurnContinuationBet { get { return foldedToTurnContinuationBet; } }
        /// <summary>
        /// Called Turn C-Bet.
        /// </summary>
        public int CalledTurnContinuationBet { get { return calledTurnContinuationBet; } }
        /// <summary>
        /// Raised Turn C-Bet.
        /// </summary>
        public int RaisedTurnContinuationBet { get { return raisedTurnContinuationBet; } }

        /// <summary>
        /// Facing River C-Bet.
        /// </summary>
        public int FacingRiverContinuationBet { get { return facingRiverContinuationBet; } }
        /// <summary>
        /// Folded to River C-Bet.
        /// </summary>
        public int FoldedToRiverContinuationBet { get { return foldedToRiverContinuationBet; } }
        /// <summary>
        /// Called River C-Bet.
        /// </summary>
        public int CalledRiverContinuationBet { get { return calledRiverContinuationBet; } }
        /// <summary>
        /// Raised River C-Bet.
        /// </summary>
        public int RaisedRiverContinuationBet { get { return raisedRiverContinuationBet; } }
        #endregion

        #region Saw or Won Showdown By Betting Pattern

        /// <summary>
        /// Bet last 25bb preflop saw showdown
        /// </summary>
        public int BigBetPreflopSawShowdown { get { return bigBetPreflopSawShowdown; } }
        /// <summary>
        /// Bet last 15bb Flop saw showdown
        /// </summary>
        public int BigBetFlopSawShowdown { get { return bigBetFlopSawShowdown; } }
        /// <summary>
        /// Bet Last 20BB Turn saw showdown
        /// </summary>
        public int BigBetTurnSawShowdown { get { return bigBetTurnSawShowdown; } }
        /// <summary>
        /// Bet last 25bb River saw showdown.
        /// </summary>
        public int BigBetRiverSawShowdown { get { return bigBetRiverSawShowdown; } }

        /// <summary>
        /// Called last 25bb preflop saw showdown
        /// </summary>
        public int BigCallPreflopSawShowdown { get { return bigCallPreflopSawShowdown; } }
        /// <summary>
        /// Called last 15bb Flop saw showdown
        /// </summary>
        public int BigCallFlopSawShowdown { get { return bigCallFlopSawShowdown; } }
        /// <summary>
        /// Called last 20BB Turn saw showdown
        /// </summary>
        public int BigCallTurnSawShowdown { get { return bigCallTurnSawShowdown; } }
        /// <summary>
        /// Called last 25bb River saw showdown.
        /// </summary>
        public int BigCallRiverSawShowdown { get { return bigCallRiverSawShowdown; } }

        /// <summary>
        /// Bet last 25bb preflop Won showdown
        /// </summary>
        public int BigBetPreflopWonShowdown { get { return bigBetPreflopWonShowdown; } }
        /// <summary>
        /// Bet last 15bb Flop Won showdown
        /// </summary>
        public int BigBetFlopWonShowdown { get { return bigBetFlopWonShowdown; } }
        /// <summary>
        /// Bet Last 20BB Turn Won showdown
        /// </summary>
        public int BigBetTurnWonShowdown { get { return bigBetTurnWonShowdown; } }
        /// <summary>
        /// Bet last 25bb River Won showdown.
        /// </summary>
        public int BigBetRiverWonShowdown { get { return bigBetRiverWonShowdown; } }

        /// <summary>
        /// Called last 25bb preflop Won showdown
        /// </summary>
        public int BigCallPreflopWonShowdown { get { return bigCallPreflopWonShowdown; } }
        /// <summary>
        /// Called last 15bb Flop Won showdown
        /// </summary>
        public int BigCallFlopWonShowdown { get { return bigCallFlopWonShowdown; } }
        /// <summary>
        /// Called last 20BB Turn Won showdown
        /// </summary>
        public int BigCallTurnWonShowdown { get { return bigCallTurnWonShowdown; } }
        /// <summary>
        /// Called last 25bb River Won showdown.
        /// </summary>
        public int BigCallRiverWonShowdown { get { return bigCallRiverWonShowdown; } }

        /// <summary>
        /// Check Raised Flop Saw Showdown
        /// </summary>
        public int FlopCheckRaiseSawShowdown { get { return flopCheckRaiseSawShowdown; } }
        /// <summary>
        /// Check Raised Flop Won Showdown
        /// </summary>
        public int FlopCheckRaiseWonShowdown { get { return flopCheckRaiseWonShowdown; } }
        /// <summary>
        /// Check Raised Turn Saw Showdown
        /// </summary>
        public int TurnCheckRaiseSawShowdown { get { return turnCheckRaiseSawShowdown; } }
        /// <summary>
        /// Check Raised Turn Won Showdown
        /// </summary>
        public int TurnCheckRaiseWonShowdown { get { return turnCheckRaiseWonShowdown; } }
        /// <summary>
        /// Check Raised River saw showdown.
        /// </summary>
        public int RiverCheckRaiseSawShowdown { get { return riverCheckRaiseSawShowdown; } }
        /// <summary>
        /// Check Raised River won showdown.
        /// </summary>
        public int RiverCheckRaiseWonShowdown { get { return riverCheckRaiseWonShowdown; } }
        /// <summary>
        /// Raised Flop Saw Showdown
        /// </summary>
        public int FlopRaiseSawShowdown { get { return flopRaiseSawShowdown; } }
        /// <summary>
        /// Raised Flop Won Showdown
        /// </summary>
        public int FlopRaiseWonShowdown { get { return flopRaiseWonShowdown; } }
        /// <summary>
        /// Raised Turn Saw Showdown
        /// </summary>
        public int TurnRaiseSawShowdown { get { return turnRaiseSawShowdown; } }
        /// <summary>
        /// Raised Turn Won Showdown
        /// </summary>
        public int TurnRaiseWonShowdown { get { return turnRaiseWonShowdown; } }
        /// <summary>
        /// Raised River Saw Showdown
        /// </summary>
        public int RiverRaiseSawShowdown { get { return riverRaiseSawShowdown; } }
        /// <summary>
        /// Raised River Won Showdown
        /// </summary>
        public int RiverRaiseWonShowdown { get { return riverRaiseWonShowdown; } }
        /// <summary>
        /// Re-Raised Flop Saw Showdown
        /// </summary>
        public int FlopReRaiseSawShowdown { get { return flopReRaiseSawShowdown; } }
        /// <summary>
        /// Re-Raised Flop Won Showdown
        /// </summary>
        public int FlopReRaiseWonShowdown { get { return flopReRaiseWonShowdown; } }
        /// <summary>
        /// Re-Raised Turn Saw Showdown
        /// </summary>
        public int TurnReRaiseSawShowdown { get { return turnReRaiseSawShowdown; } }
        /// <summary>
        /// Re-Raised Turn Won Showdown
        /// </summary>
        public int TurnReRaiseWonShowdown { get { return turnReRaiseWonShowdown; } }
        /// <summary>
        /// Re-Raised River saw showdown.
        /// </summary>
        public int RiverReRaiseSawShowdown { get { return riverReRaiseSawShowdown; } }
        /// <summary>
        /// Re-Raised River won showdown.
        /// </summary>
        public int RiverReRaiseWonShowdown { get { return riverReRaiseWonShowdown; } }

        #endregion

        #region Pass on a Cbet

        /// <summary>
        /// Out Of position on flop, checked, and folded to a c-bet (returned to checking position and folded).
        /// </summary>
        public int FlopCheckFoldOOPPassOnCB { get { return flopCheckFoldOOPPassOnCB; } }
        /// <summary>
        /// Out Of position on flop, checked, and called c-bet (returned to checking position and called).
        /// </summary>
        public int FlopCheckCallOOPPassOnCB { get { return flopCheckCallOOPPassOnCB; } }
        /// <summary>
        /// Out Of position on flop, checked, and check raised back (returned to checking position and raised).
        /// </summary>
        public int FlopCheckRaiseOOPPassOnCB { get { return flopCheckRaiseOOPPassOnCB; } }
        /// <summary>
        /// Out Of position on turn, checked, and folded to a c-bet (returned to checking position and folded)).
        /// </summary>
        public int TurnCheckFoldOOPPassOnCB { get { return turnCheckFoldOOPPassOnCB; } }
        /// <summary>
        /// Out Of position on turn, checking, and called c-bet, (returned to checking position and called).
        /// </summary>
        public int TurnCheckCallOOPPassOnCB { get { return turnCheckCallOOPPassOnCB; } }
        /// <summary>
        /// Out Of position on turn, checked, and check raised back (returned to checking position and raised).
        /// </summary>
        public int TurnCheckRaiseOOPPassOnCB { get { return turnCheckRaiseOOPPassOnCB; } }

        /// <summary>
        /// In Position on turn, checked (after OOP passed on c-bet), and folded against last to act opponent's c-bet.
        /// </summary>
        public int TurnFoldIPPassOnFlopCB { get { return turnFoldIPPassOnFlopCB; } }
        /// <summary>
        /// In Position on turn, checked (after OOP passed on c-bet), and called against last to act opponent's c-bet.
        /// </summary>
        public int TurnCallIPPassOnFlopCB { get { return turnCallIPPassOnFlopCB; } }
        /// <summary>
        /// In Position on turn, checked (after OOP passed on c-bet), and raised against last to act opponent's c-bet.
        /// </summary>
        public int TurnRaiseIPPassOnFlopCB { get { return turnRaiseIPPassOnFlopCB; } }

        /// <summary>
        /// In Position on river, checked (after OOP passed on c-bet during turn), and folded against last to act opponent's c-bet.
        /// </summary>
        public int RiverFoldIPPassOnTurnCB { get { return riverFoldIPPassOnTurnCB; } }
        /// <summary>
        /// In Position on river, checked (after OOP passed on c-bet during turn), and called against last to act opponent's c-bet.
        /// </summary>
        public int RiverCallIPPassOnTurnCB { get { return riverCallIPPassOnTurnCB; } }
        /// <summary>
        /// In Position on river, checked (after OOP passed on c-bet during turn), and raised against last to act opponent's c-bet.
        /// </summary>
        public int RiverRaiseIPPassOnTurnCB { get { return riverRaiseIPPassOnTurnCB; } }
        #endregion

        #region Preflop Position Tracking

        /// <summary>
        /// Number of hands in early position with an unopened pot.
        /// </summary>
		public int EarlyUOHands { get { return earlyUOHands; } }
        /// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int EarlyUOVPIP { get { return earlyUOVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int EarlyUOPFR { get { return earlyUOPFR; } }

		/// <summary>
        /// Number of hands in middle position with an unopened pot.
		/// </summary>
		public int MiddleUOHands { get { return middleUOHands; } }
		/// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int MiddleUOVPIP { get { return middleUOVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int MiddleUOPFR { get { return middleUOPFR; } }

		/// <summary>
        /// Number of hands in the cutoff with an unopened pot.
		/// </summary>
        public int CutoffUOHands { get { return cutoffUOHands; } }
        /// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int CutoffUOVPIP { get { return cutoffUOVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int CutoffUOPFR { get { return cutoffUOPFR; } }

		/// <summary>
        /// Number of hands on the button with an unopened pot.
		/// </summary>
        public int ButtonUOHands { get { return buttonUOHands; } }
        /// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int ButtonUOVPIP { get { return buttonUOVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int ButtonUOPFR { get { return buttonUOPFR; } }

		/// <summary>
        /// Number of hands in the small blind with an unopened pot.
		/// </summary>
        public int SmallBlindUOHands { get { return smallBlindUOHands; } }
        /// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int SmallBlindUOVPIP { get { return smallBlindUOVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int SmallBlindUOPFR { get { return smallBlindUOPFR; } }

		/// <summary>
        /// Number of hands in the big blind with an unopened pot.
		/// </summary>
        public int BigBlindUOHands { get { return bigBlindUOHands; } }
        /// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int BigBlindUOVPIP { get { return bigBlindUOVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int BigBlindUOPFR { get { return bigBlindUOPFR; } }

		/// <summary>
        /// Number of hands in early position facing one limper.
		/// </summary>
        public int Early1LimperHands { get { return early1LimperHands; } }
        /// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int Early1LimperVPIP { get { return early1LimperVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int Early1LimperPFR { get { return early1LimperPFR; } }

		/// <summary>
        /// Number of hands in middle position facing one limper.
		/// </summary>
        public int Middle1LimperHands { get { return middle1LimperHands; } }
        /// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int Middle1LimperVPIP { get { return middle1LimperVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int Middle1LimperPFR { get { return middle1LimperPFR; } }

		/// <summary>
        /// Number of hands in the cutoff facing one limper.
		/// </summary>
        public int Cutoff1LimperHands { get { return cutoff1LimperHands; } }
        /// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int Cutoff1LimperVPIP { get { return cutoff1LimperVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int Cutoff1LimperPFR { get { return cutoff1LimperPFR; } }

		/// <summary>
        /// Number of hands on the button facing one limper.
		/// </summary>
        public int Button1LimperHands { get { return button1LimperHands; } }
        /// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int Button1LimperVPIP { get { return button1LimperVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int Button1LimperPFR { get { return button1LimperPFR; } }

		/// <summary>
        /// Number of hands in the small blind facing one limper.
		/// </summary>
        public int SmallBlind1LimperHands { get { return smallBlind1LimperHands; } }
        /// <summary>
        /// Number of those hands where money was voluntarily put in the pot.
        /// </summary>
		public int SmallBlind1LimperVPIP { get { return smallBlind1LimperVPIP; } }
        /// <summary>
        /// Number of those hands raised preflop.
        /// </summary>
		public int SmallBlind1LimperPFR { get { return smallBlind1LimperPFR; } }

		/// <summary>
		/// The big-blind one-limper counters grow in the same UpdateStats branch that also feeds
		/// the small-blind completion counters.
		/// </summary>
		public int BigBlind1LimperHands { get { return bigBlind1LimperHands; } }
		public int BigBlind1LimperVPIP { get { return bigBlind1LimperVPIP; } }
		public int BigBlind1LimperPFR { get { return bigBlind1LimperPFR; } }

		/// <summary>
		/// Counters for hands whose preflop status is MultipleLimpers.
		/// </summary>
		public int Early2orMoreLimpersHands { get { return early2orMoreLimpersHands; } }
		public int Early2orMoreLimpersVPIP { get { return early2orMoreLimpersVPIP; } }
		public int Early2orMoreLimpersPFR { get { return early2orMoreLimpersPFR; } }

		public int Middle2orMoreLimpersHands { get { return middle2orMoreLimpersHands; } }
		public int Middle2orMoreLimpersVPIP { get { return middle2orMoreLimpersVPIP; } }
		public int Middle2orMoreLimpersPFR { get { return middle2orMoreLimpersPFR; } }

		public int Cutoff2orMoreLimpersHands { get { return cutoff2orMoreLimpersHands; } }
		public int Cutoff2orMoreLimpersVPIP { get { return cutoff2orMoreLimpersVPIP; } }
		public int Cutoff2orMoreLimpersPFR { get { return cutoff2orMoreLimpersPFR; } }

		public int Button2orMoreLimpersHands { get { return button2orMoreLimpersHands; } }
		public int Button2orMoreLimpersVPIP { get { return button2orMoreLimpersVPIP; } }
		public int Button2orMoreLimpersPFR { get { return button2orMoreLimpersPFR; } }

		public int SmallBlind2orMoreLimpersHands { get { return smallBlind2orMoreLimpersHands; } }
		public int SmallBlind2orMoreLimpersVPIP { get { return smallBlind2orMoreLimpersVPIP; } }
		public int SmallBlind2orMoreLimpersPFR { get { return smallBlind2orMoreLimpersPFR; } }

		public int BigBlind2orMoreLimpersHands { get { return bigBlind2orMoreLimpersHands; } }
		public int BigBlind2orMoreLimpersVPIP { get { return bigBlind2orMoreLimpersVPIP; } }
		public int BigBlind2orMoreLimpersPFR { get { return bigBlind2orMoreLimpersPFR; } }

		/// <summary>
		/// Counters for the OneRaiser status. The same status also drives the vs-raise and
		/// squeeze-as-caller counters in UpdateStats.
		/// </summary>
		public int Early1RaiserHands { get { return early1RaiserHands; } }
		public int Early1RaiserVPIP { get { return early1RaiserVPIP; } }
		public int Early1RaiserPFR { get { return early1RaiserPFR; } }

		public int Middle1RaiserHands { get { return middle1RaiserHands; } }
		public int Middle1RaiserVPIP { get { return middle1RaiserVPIP; } }
		public int Middle1RaiserPFR { get { return middle1RaiserPFR; } }

		public int Cutoff1RaiserHands { get { return cutoff1RaiserHands; } }
		public int Cutoff1RaiserVPIP { get { return cutoff1RaiserVPIP; } }
		public int Cutoff1RaiserPFR { get { return cutoff1RaiserPFR; } }

		public int Button1RaiserHands { get { return button1RaiserHands; } }
		public int Button1RaiserVPIP { get { return button1RaiserVPIP; } }
		public int Button1RaiserPFR { get { return button1RaiserPFR; } }

		public int SmallBlind1RaiserHands { get { return smallBlind1RaiserHands; } }
		public int SmallBlind1RaiserVPIP { get { return smallBlind1RaiserVPIP; } }
		public int SmallBlind1RaiserPFR { get { return smallBlind1RaiserPFR; } }

		public int BigBlind1RaiserHands { get { return bigBlind1RaiserHands; } }
		public int BigBlind1RaiserVPIP { get { return bigBlind1RaiserVPIP; } }
		public int BigBlind1RaiserPFR { get { return bigBlind1RaiserPFR; } }

		/// <summary>
		/// Counters for the OneRaiserPlusCaller status. UpdateStats treats this status like
		/// OneRaiser for the vs-raise and squeeze-as-caller counters.
		/// </summary>
		public int Early1RaiserPlusCallerHands { get { return early1RaiserPlusCallerHands; } }
		public int Early1RaiserPlusCallerVPIP { get { return early1RaiserPlusCallerVPIP; } }
		public int Early1RaiserPlusCallerPFR { get { return early1RaiserPlusCallerPFR; } }

		public int Middle1RaiserPlusCallerHands { get { return middle1RaiserPlusCallerHands; } }
		public int Middle1RaiserPlusCallerVPIP { get { return middle1RaiserPlusCallerVPIP; } }
		public int Middle1RaiserPlusCallerPFR { get { return middle1RaiserPlusCallerPFR; } }

		public int Cutoff1RaiserPlusCallerHands { get { return cutoff1RaiserPlusCallerHands; } }
		public int Cutoff1RaiserPlusCallerVPIP { get { return cutoff1RaiserPlusCallerVPIP; } }
		public int Cutoff1RaiserPlusCallerPFR { get { return cutoff1RaiserPlusCallerPFR; } }

		public int Button1RaiserPlusCallerHands { get { return button1RaiserPlusCallerHands; } }
		public int Button1RaiserPlusCallerVPIP { get { return button1RaiserPlusCallerVPIP; } }
		public int Button1RaiserPlusCallerPFR { get { return button1RaiserPlusCallerPFR; } }

		public int SmallBlind1RaiserPlusCallerHands { get { return smallBlind1RaiserPlusCallerHands; } }
		public int SmallBlind1RaiserPlusCallerVPIP { get { return smallBlind1RaiserPlusCallerVPIP; } }
		public int SmallBlind1RaiserPlusCallerPFR { get { return smallBlind1RaiserPlusCallerPFR; } }

		public int BigBlind1RaiserPlusCallerHands { get { return bigBlind1RaiserPlusCallerHands; } }
		public int BigBlind1RaiserPlusCallerVPIP { get { return bigBlind1RaiserPlusCallerVPIP; } }
		public int BigBlind1RaiserPlusCallerPFR { get { return bigBlind1RaiserPlusCallerPFR; } }

		/// <summary>
		/// Counters for the TwoOrMoreRaisers status. These hands never reach the vs-raise or
		/// squeeze-as-caller block.
		/// </summary>
		public int Early2RaisersHands { get { return early2RaisersHands; } }
		public int Early2RaisersVPIP { get { return early2RaisersVPIP; } }
		public int Early2RaisersPFR { get { return early2RaisersPFR; } }

		public int Middle2RaisersHands { get { return middle2RaisersHands; } }
		public int Middle2RaisersVPIP { get { return middle2RaisersVPIP; } }
		public int Middle2RaisersPFR { get { return middle2RaisersPFR; } }

		public int Cutoff2RaisersHands { get { return cutoff2RaisersHands; } }
		public int Cutoff2RaisersVPIP { get { return cutoff2RaisersVPIP; } }
		public int Cutoff2RaisersPFR { get { return cutoff2RaisersPFR; } }

		public int Button2RaisersHands { get { return button2RaisersHands; } }
		public int Button2RaisersVPIP { get { return button2RaisersVPIP; } }
		public int Button2RaisersPFR { get { return button2RaisersPFR; } }

		public int SmallBlind2RaisersHands { get { return smallBlind2RaisersHands; } }
		public int SmallBlind2RaisersVPIP { get { return smallBlind2RaisersVPIP; } }
		public int SmallBlind2RaisersPFR { get { return smallBlind2RaisersPFR; } }

		public int BigBlind2RaisersHands { get { return bigBlind2RaisersHands; } }
		public int BigBlind2RaisersVPIP { get { return bigBlind2RaisersVPIP; } }
		public int BigBlind2RaisersPFR { get { return bigBlind2RaisersPFR; } }
        #endregion

        #region Other Action Tracking


        /// <summary>
        /// From here on each property also has a public setter, so code outside the class can
        /// overwrite counters that UpdateStats and operator+ add to.
        /// </summary>
        public int Vs_ep_raise_ip_fold { get { return vs_ep_raise_ip_fold; } set { vs_ep_raise_ip_fold = value; } }
        public int Vs_ep_raise_ip_call { get { return vs_ep_raise_ip_call; } set { vs_ep_raise_ip_call = value; } }
        public int Vs_ep_raise_ip_raise { get { return vs_ep_raise_ip_raise; } set { vs_ep_raise_ip_raise = value; } }
        public int Vs_mp_raise_ip_fold { get { return vs_mp_raise_ip_fold; } set { vs_mp_raise_ip_fold = value; } }
        public int Vs_mp_raise_ip_call { get { return vs_mp_raise_ip_call; } set { vs_mp_raise_ip_call = value; } }
        public int Vs_mp_raise_ip_raise { get { return vs_mp_raise_ip_raise; } set { vs_mp_raise_ip_raise = value; } }
        public int Vs_co_raise_ip_fold { get { return vs_co_raise_ip_fold; } set { vs_co_raise_ip_fold = value; } }
        public int Vs_co_raise_ip_call { get { return vs_co_raise_ip_call; } set { vs_co_raise_ip_call = value; } }
        public int Vs_co_raise_ip_raise { get { return vs_co_raise_ip_raise; } set { vs_co_raise_ip_raise = value; } }
        public int Vs_sb_raise_ip_fold { get { return vs_sb_raise_ip_fold; } set { vs_sb_raise_ip_fold = value; } }
        public int Vs_sb_raise_ip_call { get { return vs_sb_raise_ip_call; } set { vs_sb_raise_ip_call = value; } }
        public int Vs_sb_raise_ip_raise { get { return vs_sb_raise_ip_raise; } set { vs_sb_raise_ip_raise = value; } }

        
        public int Vs_ep_raise_oop_fold { get { return vs_ep_raise_oop_fold; } set { vs_ep_raise_oop_fold = value; } }
        public int Vs_ep_raise_oop_call { get { return vs_ep_raise_oop_call; } set { vs_ep_raise_oop_call = value; } }
        public int Vs_ep_raise_oop_raise { get { return vs_ep_raise_oop_raise; } set { vs_ep_raise_oop_raise = value; } }
        public int Vs_mp_raise_oop_fold { get { return vs_mp_raise_oop_fold; } set { vs_mp_raise_oop_fold = value; } }
        public int Vs_mp_raise_oop_call { get { return vs_mp_raise_oop_call; } set { vs_mp_raise_oop_call = value; } }
        public int Vs_mp_raise_oop_raise { get { return vs_mp_raise_oop_raise; } set { vs_mp_raise_oop_raise = value; } }
        public int Vs_co_raise_oop_fold { get { return vs_co_raise_oop_fold; } set { vs_co_raise_oop_fold = value; } }
        public int Vs_co_raise_oop_call { get { return vs_co_raise_oop_call; } set { vs_co_raise_oop_call = value; } }
        public int Vs_co_raise_oop_raise { get { return vs_co_raise_oop_raise; } set { vs_co_raise_oop_raise = value; } }
        public int Vs_bt_raise_oop_fold { get { return vs_bt_raise_oop_fold; } set { vs_bt_raise_oop_fold = value; } }
        public int Vs_bt_raise_oop_call { get { return vs_bt_raise_oop_call; } set { vs_bt_raise_oop_call = value; } }
        public int Vs_bt_raise_oop_raise { get { return vs_bt_raise_oop_raise; } set { vs_bt_raise_oop_raise = value; } }



        /// <summary>
        /// Three-bet response counters grouped by the player's seat. The in-position or
        /// out-of-position part is decided by the first three-bet position code in UpdateStats.
        /// </summary>
        public int Ep_vs_raise_ip_fold { get { return ep_vs_raise_ip_fold; } set { ep_vs_raise_ip_fold = value; } }
        public int Ep_vs_raise_ip_call { get { return ep_vs_raise_ip_call; } set { ep_vs_raise_ip_call = value; } }
        public int Ep_vs_raise_ip_raise { get { return ep_vs_raise_ip_raise; } set { ep_vs_raise_ip_raise = value; } }

        public int Ep_vs_raise_oop_fold { get { return ep_vs_raise_oop_fold; } set { ep_vs_raise_oop_fold = value; } }
        public int Ep_vs_raise_oop_call { get { return ep_vs_raise_oop_call; } set { ep_vs_raise_oop_call = value; } }
        public int Ep_vs_raise_oop_raise { get { return ep_vs_raise_oop_raise; } set { ep_vs_raise_oop_raise = value; } }

        public int Mp_vs_raise_ip_fold { get { return mp_vs_raise_ip_fold; } set { mp_vs_raise_ip_fold = value; } }
        public int Mp_vs_raise_ip_call { get { return mp_vs_raise_ip_call; } set { mp_vs_raise_ip_call = value; } }
        public int Mp_vs_raise_ip_raise { get { return mp_vs_raise_ip_raise; } set { mp_vs_raise_ip_raise = value; } }

        public int Mp_vs_raise_oop_fold { get { return mp_vs_raise_oop_fold; } set { mp_vs_raise_oop_fold = value; } }
        public int Mp_vs_raise_oop_call { get { return mp_vs_raise_oop_call; } set { mp_vs_raise_oop_call = value; } }
        public int Mp_vs_raise_oop_raise { get { return mp_vs_raise_oop_raise; } set { mp_vs_raise_oop_raise = value; } }

        public int Co_vs_raise_ip_fold { get { return co_vs_raise_ip_fold; } set { co_vs_raise_ip_fold = value; } }
        public int Co_vs_raise_ip_call { get { return co_vs_raise_ip_call; } set { co_vs_raise_ip_call = value; } }
        public int Co_vs_raise_ip_raise { get { return co_vs_raise_ip_raise; } set { co_vs_raise_ip_raise = value; } }

        public int Co_vs_raise_oop_fold { get { return co_vs_raise_oop_fold; } set { co_vs_raise_oop_fold = value; } }
        public int Co_vs_raise_oop_call { get { return co_vs_raise_oop_call; } set { co_vs_raise_oop_call = value; } }
        public int Co_vs_raise_oop_raise { get { return co_vs_raise_oop_raise; } set { co_vs_raise_oop_raise = value; } }

        public int Bt_vs_raise_oop_fold { get { return bt_vs_raise_oop_fold; } set { bt_vs_raise_oop_fold = value; } }
        public int Bt_vs_raise_oop_call { get { return bt_vs_raise_oop_call; } set { bt_vs_raise_oop_call = value; } }
        public int Bt_vs_raise_oop_raise { get { return bt_vs_raise_oop_raise; } set { bt_vs_raise_oop_raise = value; } }

        public int Sb_vs_raise_ip_fold { get { return sb_vs_raise_ip_fold; } set { sb_vs_raise_ip_fold = value; } }
        public int Sb_vs_raise_ip_call { get { return sb_vs_raise_ip_call; } set { sb_vs_raise_ip_call = value; } }
        public int Sb_vs_raise_ip_raise { get { return sb_vs_raise_ip_raise; } set { sb_vs_raise_ip_raise = value; } }

        /// <summary>
        /// Squeeze counters are exposed here; in UpdateStats the fold count is only bumped together
        /// with the facing count.
        /// </summary>
        public int FacingSqueezeasCaller { get { return facingsqueezeascaller; } set { facingsqueezeascaller = value; } }
        public int FoldtoSqueezeasCaller { get { return foldtosqueezeascaller; } set { foldtosqueezeascaller = value; } }

        /// <summary>
        /// Facing and fold counts when the player was the first raiser and someone at the table
        /// squeezed.
        /// </summary>
        public int FacingSqueezeasfirstRaiser { get { return facingsqueezeasfirstraiser; } set { facingsqueezeasfirstraiser = value; } }
        public int FoldtoSqueezeasfirstRaiser { get { return foldtosqueezeasfirstraiser; } set { foldtosqueezeasfirstraiser = value; } }

        /// <summary>
        /// Big blind facing a small-blind completion, and raising it.
        /// </summary>
        public int BBFacingSBCompletion { get { return bbfacingsbcompletion; } set { bbfacingsbcompletion = value; } }
        public int BBRaiseSBCompletion { get { return bbraisesbcompletion; } set { bbraisesbcompletion = value; } }


        /// <summary>
        /// Facing and fold counts against check-raises, one pair per street.
        /// </summary>
        public int FacingFlopCheckRaise { get { return facingflopcheckraise; } set { facingflopcheckraise = value; } }
        public int FoldtoFlopCheckRaise { get { return foldtoflopcheckraise; } set { foldtoflopcheckraise = value; } }

        public int FacingTurnCheckRaise { get { return facingturncheckraise; } set { facingturncheckraise = value; } }
        public int FoldtoTurnCheckRaise { get { return foldtoturncheckraise; } set { foldtoturncheckraise = value; } }

        public int FacingRiverCheckRaise { get { return facingrivercheckraise; } set { facingrivercheckraise = value; } }
        public int FoldtoRiverCheckRaise { get { return foldtorivercheckraise; } set { foldtorivercheckraise = value; } }

        /// <summary>
        /// Facing a continuation bet while last to act; fold, raise and call sum to the facing
        /// count for hands added by UpdateStats.
        /// </summary>
        public int FacingFlopCBetIP { get { return facingflopcbetip; } set { facingflopcbetip = value; } }
        public int FoldtoFlopCBetIP { get { return foldtoflopcbetip; } set { foldtoflopcbetip = value; } }
        public int RaiseFlopCBetIP { get { return raiseflopcbetip; } set { raiseflopcbetip = value; } }
        public int CallFlopCBetIP { get { return callflopcbetip; } set { callflopcbetip = value; } }

        public int FacingTurnCBetIP { get { return facingturncbetip; } set { facingturncbetip = value; } }
        public int FoldtoTurnCBetIP { get { return foldtoturncbetip; } set { foldtoturncbetip = value; } }
        public int RaiseTurnCBetIP { get { return raiseturncbetip; } set { raiseturncbetip = value; } }
        public int CallTurnCBetIP { get { return callturncbetip; } set { callturncbetip = value; } }

        public int FacingRiverCBetIP { get { return facingrivercbetip; } set { facingrivercbetip = value; } }
        public int FoldtoRiverCBetIP { get { return foldtorivercbetip; } set { foldtorivercbetip = value; } }
        public int RaiseRiverCBetIP { get { return raiserivercbetip; } set { raiserivercbetip = value; } }
        public int CallRiverCBetIP { get { return callrivercbetip; } set { callrivercbetip = value; } }

        /// <summary>
        /// Out-of-position mirror of the facing group above, with the same fold, call and
        /// else-raise order.
        /// </summary>
        public int FacingFlopCBetOOP { get { return facingflopcbetoop; } set { facingflopcbetoop = value; } }
        public int FoldtoFlopCBetOOP { get { return foldtoflopcbetoop; } set { foldtoflopcbetoop = value; } }
        public int RaiseFlopCBetOOP { get { return raiseflopcbetoop; } set { raiseflopcbetoop = value; } }
        public int CallFlopCBetOOP { get { return callflopcbetoop; } set { callflopcbetoop = value; } }

        public int FacingTurnCBetOOP { get { return facingturncbetoop; } set { facingturncbetoop = value; } }
        public int FoldtoTurnCBetOOP { get { return foldtoturncbetoop; } set { foldtoturncbetoop = value; } }
        public int RaiseTurnCBetOOP { get { return raiseturncbetoop; } set { raiseturncbetoop = value; } }
        public int CallTurnCBetOOP { get { return callturncbetoop; } set { callturncbetoop = value; } }

        public int FacingRiverCBetOOP { get { return facingrivercbetoop; } set { facingrivercbetoop = value; } }
        public int FoldtoRiverCBetOOP { get { return foldtorivercbetoop; } set { foldtorivercbetoop = value; } }
        public int RaiseRiverCBetOOP { get { return raiserivercbetoop; } set { raiserivercbetoop = value; } }
        public int CallRiverCBetOOP { get { return callrivercbetoop; } set { callrivercbetoop = value; } }

        /// <summary>
        /// Could and did continuation-bet pairs, in position.
        /// </summary>
        public int CBetFlopIP { get { return cbetflopip; } set { cbetflopip = value; } }
        public int CouldCBetFlopIP { get { return couldcbetflopip; } set { couldcbetflopip = value; } }
        public int CBetTurnIP { get { return cbetturnip; } set { cbetturnip = value; } }
        public int CouldCBetTurnIP { get { return couldcbetturnip; } set { couldcbetturnip = value; } }
        public int CBetRiverIP { get { return cbetriverip; } set { cbetriverip = value; } }
        public int CouldCBetRiverIP { get { return couldcbetriverip; } set { couldcbetriverip = value; } }

        /// <summary>
        /// Could and did continuation-bet pairs, out of position.
        /// </summary>
        public int CBetFlopOOP { get { return cbetflopoop; } set { cbetflopoop = value; } }
        public int CouldCBetFlopOOP { get { return couldcbetflopoop; } set { couldcbetflopoop = value; } }
        public int CBetTurnOOP { get { return cbetturnoop; } set { cbetturnoop = value; } }
        public int CouldCBetTurnOOP { get { return couldcbetturnoop; } set { couldcbetturnoop = value; } }
        public int CBetRiverOOP { get { return cbetriveroop; } set { cbetriveroop = value; } }
        public int CouldCBetRiverOOP { get { return couldcbetriveroop; } set { couldcbetriveroop = value; } }

        /// <summary>
        /// Big-blind responses to a steal, one set of four per stealing seat code.
        /// </summary>
        public int BBFacingSBSteal { get { return bbfacingsbsteal; } set { bbfacingsbsteal = value; } }
        public int BBFoldtoSBSteal { get { return bbfoldtosbsteal; } set { bbfoldtosbsteal = value; } }
        public int BBRaiseSBSteal { get { return bbraisesbsteal; } set { bbraisesbsteal = value; } }
        public int BBCallSBSteal { get { return bbcallsbsteal; } set { bbcallsbsteal = value; } }

        public int BBFacingBTNSteal { get { return bbfacingbtnsteal; } set { bbfacingbtnsteal = value; } }
        public int BBFoldtoBTNSteal { get { return bbfoldtobtnsteal; } set { bbfoldtobtnsteal = value; } }
        public int BBRaiseBTNSteal { get { return bbraisebtnsteal; } set { bbraisebtnsteal = value; } }
        public int BBCallBTNSteal { get { return bbcallbtnsteal; } set { bbcallbtnsteal = value; } }

        public int BBFacingCOSteal { get { return bbfacingcosteal; } set { bbfacingcosteal = value; } }
        public int BBFoldtoCOSteal { get { return bbfoldtocosteal; } set { bbfoldtocosteal = value; } }
        public int BBRaiseCOSteal { get { return bbraisecosteal; } set { bbraisecosteal = value; } }
        public int BBCallCOSteal { get { return bbcallcosteal; } set { bbcallcosteal = value; } }


        /// <summary>
        /// For hands added by UpdateStats, fold, call and raise sum to the faced count, because the
        /// raise branch takes every letter other than F and C.
        /// </summary>
        public int FacedFiveBetPreflop { get { return facedfivebetpreflop; } set { facedfivebetpreflop = value; } }
        public int FoldedtoFiveBetPreflop { get { return foldedtofivebetpreflop; } set { foldedtofivebetpreflop = value; } }
        public int CalledFiveBetPreflop { get { return calledfivebetpreflop; } set { calledfivebetpreflop = value; } }
        public int RaisedFiveBetPreflop { get { return raisedfivebetpreflop; } set { raisedfivebetpreflop = value; } }

		/// <summary>
		/// These return the live lists, not copies, so callers can add, sort or clear entries
		/// directly.
		/// </summary>
		public List<string> ThreeBetHoleCards { get { return threeBetHoleCards; } }
		public List<string> CallThreeBetHoleCards { get { return callThreeBetHoleCards; } }
		public List<string> FourBetHoleCards { get { return fourBetHoleCards; } }
		public List<string> CallFourBetHoleCards { get { return callFourBetHoleCards; } }

		/// <summary>
		/// Same live-list access for the limp re-raise and two-raiser card lists.
		/// </summary>
		public List<string> LimpReraiseHoleCards { get { return limpReraiseHoleCards; } }
		public List<string> RaiseTwoRaisersHoleCards { get { return raiseTwoRaisersHoleCards; } }
		public List<string> CallTwoRaisersHoleCards { get { return callTwoRaisersHoleCards; } }

		#endregion
		#endregion

		#region Public Methods

		/// <summary>
		/// Addition operator. Used to add two CompiledStats objects together.
		/// </summary>
		public static CompiledStats operator+(CompiledStats CS1, CompiledStats CS2)
        {
            // The result is a new instance, and no field of either operand is assigned, so a + b
            // leaves both a and b as they were. A null operand throws NullReferenceException at
            // its first member read below.
            CompiledStats CStatsTotal = new CompiledStats();

            // Plain int addition. In the default unchecked context, a sum past int.MaxValue wraps
            // to a negative number.
            CStatsTotal.totalPostFlopStreetsSeen = CS1.TotalPostFlopStreetsSeen + CS2.TotalPostFlopStreetsSeen;
            CStatsTotal.totalAggressivePostFlopStreets = CS1.TotalAggressivePostFlopStreets + CS2.TotalAggressivePostFlopStreets;
			CStatsTotal.sawFlop = CS1.SawFlop + CS2.SawFlop;
            CStatsTotal.totalPostFlopBetsOrRaises = CS1.TotalPostFlopBetsOrRaises + CS2.TotalPostFlopBetsOrRaises;
            CStatsTotal.totalPostFlopCalls = CS1.TotalPostFlopCalls + CS2.TotalPostFlopCalls;
			CStatsTotal.totalHands = CS1.TotalHands + CS2.TotalHands;
            // The later of the two timestamps is kept. When both are equal, CS2's value is copied,
            // which is the same instant. Two empty sets keep DateTime.MinValue.
            if (CS1.lastHandTimeStamp > CS2.lastHandTimeStamp)
                CStatsTotal.lastHandTimeStamp = CS1.LastHandTimeStamp;
            else
                CStatsTotal.lastHandTimeStamp = CS2.LastHandTimeStamp;

			// Money and big-blind totals are decimal sums, so fractional amounts add exactly.
			CStatsTotal.totalAmountWon = CS1.TotalAmountWon + CS2.TotalAmountWon;
			CStatsTotal.totalRake = CS1.TotalRake + CS2.TotalRake;
			CStatsTotal.totalBBsWon = CS1.TotalBBsWon + CS2.TotalBBsWon;
			CStatsTotal.vpipHands = CS1.VPIPHands + CS2.VPIPHands;
			CStatsTotal.pfrHands = CS1.PFRHands + CS2.PFRHands;
			// Could and did pairs are summed independently, so the relation between them in each
			// operand carries over to the result.
			CStatsTotal.couldColdCall = CS1.CouldColdCall + CS2.CouldColdCall;
			CStatsTotal.didColdCall = CS1.DidColdCall + CS2.DidColdCall;
			CStatsTotal.couldThreeBet = CS1.CouldThreeBet + CS2.CouldThreeBet;
			CStatsTotal.didThreeBet = CS1.DidThreeBet + CS2.DidThreeBet;
			CStatsTotal.couldSqueeze = CS1.CouldSqueeze + CS2.CouldSqueeze;
			CStatsTotal.didSqueeze = CS1.DidSqueeze + CS2.DidSqueeze;
			CStatsTotal.facingTwoRaisers = CS1.FacingTwoRaisers + CS2.FacingTwoRaisers;
			CStatsTotal.raisedTwoRaisers = CS1.RaisedTwoRaisers + CS2.RaisedTwoRaisers;
			CStatsTotal.calledTwoRaisers = CS1.CalledTwoRaisers + CS2.CalledTwoRaisers;
			CStatsTotal.sBStealAttempted = CS1.SBStealAttempted + CS2.SBStealAttempted;
			CStatsTotal.sBStealDefended = CS1.SBStealDefended + CS2.SBStealDefended;
			CStatsTotal.sBStealReraised = CS1.SBStealReraised + CS2.SBStealReraised;
			CStatsTotal.bBStealAttempted = CS1.BBStealAttempted + CS2.BBStealAttempted;
			CStatsTotal.bBStealDefended = CS1.BBStealDefended + CS2.BBStealDefended;
			CStatsTotal.bBStealReraised = CS1.BBStealReraised + CS2.BBStealReraised;

                // CStatsTotal is created at the top of this method and nothing above changes its
                // SkipStreetActions. The test therefore reads that new instance's initial value,
                // not the flag of either operand.
                if (!CStatsTotal.SkipStreetActions)
                {
                    // The loop length comes from CS1's array. CS2's array must be at least as
                    // long, or the indexing of CS2 throws IndexOutOfRangeException.
                    for (int j = 0; j < CS1.PostFlopAction.Length; j++)
                    {
                        // Each slot is replaced by the PostFlopActions sum of the matching operand
                        // slots, so the slot that the new instance's initializer created at that
                        // index is dropped.
                        CStatsTotal.PostFlopAction[j] = CS1.PostFlopAction[j] + CS2.PostFlopAction[j];
                    }
                }

			// Showdown counters are summed pairwise. Seen and won stay matched because both come
			// from the same operand fields.
			CStatsTotal.sawShowdown = CS1.SawShowdown + CS2.SawShowdown;
			CStatsTotal.wonShowdown = CS1.WonShowdown + CS2.WonShowdown;

			CStatsTotal.sawNonSmallShowdown = CS1.SawNonSmallShowdown + CS2.SawNonSmallShowdown;
			CStatsTotal.wonNonSmallShowdown = CS1.WonNonSmallShowdown + CS2.WonNonSmallShowdown;
			CStatsTotal.sawLargeShowdown = CS1.SawLargeShowdown + CS2.SawLargeShowdown;
			CStatsTotal.wonLargeShowdown = CS1.WonLargeShowdown + CS2.WonLargeShowdown;

            CStatsTotal.sawNonSmallShowdownLimpedFlop = CS1.SawNonSmallShowdownLimpedFlop + CS2.SawNonSmallShowdownLimpedFlop;
			CStatsTotal.wonNonSmallShowdownLimpedFlop = CS1.WonNonSmallShowdownLimpedFlop + CS2.WonNonSmallShowdownLimpedFlop;
			CStatsTotal.sawLargeShowdownLimpedFlop = CS1.SawLargeShowdownLimpedFlop + CS2.SawLargeShowdownLimpedFlop;
			CStatsTotal.wonLargeShowdownLimpedFlop = CS1.WonLargeShowdownLimpedFlop + CS2.WonLargeShowdownLimpedFlop;

            // Won-hand counters follow the same pairwise sum. The street variants stay no larger
            // than wonHand when they were so in each operand.
            CStatsTotal.wonHand = CS1.WonHand + CS2.WonHand;
			CStatsTotal.wonHandWhenSawFlop = CS1.WonHandWhenSawFlop + CS2.WonHandWhenSawFlop;
			CStatsTotal.wonHandWhenSawTurn = CS1.WonHandWhenSawTurn + CS2.WonHandWhenSawTurn;
			CStatsTotal.wonHandWhenSawRiver = CS1.WonHandWhenSawRiver + CS2.WonHandWhenSawRiver;

			// Three-bet and four-bet faced and response counters are added one for one.
			CStatsTotal.facedThreeBet = CS1.FacedThreeBet + CS2.FacedThreeBet;
			CStatsTotal.foldedtoThreeBet = CS1.FoldedtoThreeBet + CS2.FoldedtoThreeBet;
			CStatsTotal.calledThreeBet = CS1.CalledThreeBet + CS2.CalledThreeBet;
			CStatsTotal.raisedThreeBet = CS1.RaisedThreeBet + CS2.RaisedThreeBet;
			CStatsTotal.facedFourBet = CS1.FacedFourBet + CS2.FacedFourBet;
			CStatsTotal.foldedtoFourBet = CS1.FoldedtoFourBet + CS2.FoldedtoFourBet;
			CStatsTotal.calledFourBet = CS1.CalledFourBet + CS2.CalledFourBet;
			CStatsTotal.raisedFourBet = CS1.RaisedFourBet + CS2.RaisedFourBet;

            // Continuation-bet possible and made counters are summed through their getters, which
            // return the fields unchanged.
            CStatsTotal.flopContinuationBetPossible = CS1.FlopContinuationBetPossible + CS2.FlopContinuationBetPossible;
            CStatsTotal.flopContinuationBetMade = CS1.FlopContinuationBetMade + CS2.FlopContinuationBetMade;
            CStatsTotal.turnContinuationBetPossible = CS1.TurnContinuationBetPossible + CS2.TurnContinuationBetPossible;
            CStatsTotal.turnContinuationBetMade = CS1.TurnContinuationBetMade + CS2.TurnContinuationBetMade;
            CStatsTotal.riverContinuationBetPossible = CS1.RiverContinuationBetPossible + CS2.RiverContinuationBetPossible;
            CStatsTotal.riverContinuationBetMade = CS1.RiverContinuationBetMade + CS2.RiverContinuationBetMade;
            CStatsTotal.facingFlopContinuationBet = CS1.FacingFlopContinuationBet + CS2.FacingFlopContinuationBet;
            CStatsTotal.foldedToFlopContinuationBet = CS1.FoldedToFlopContinuationBet + CS2.FoldedToFlopContinuationBet;
            // Some lines read private fields directly instead of the properties. Both give the
            // same value, because each getter only returns its field.
            CStatsTotal.calledFlopContinuationBet = CS1.calledFlopContinuationBet + CS2.calledFlopContinuationBet;
            CStatsTotal.raisedFlopContinuationBet = CS1.raisedFlopContinuationBet + CS2.raisedFlopContinuationBet;

            CStatsTotal.facingTurnContinuationBet = CS1.FacingTurnContinuationBet + CS2.FacingTurnContinuationBet;
            CStatsTotal.foldedToTurnContinuationBet = CS1.FoldedToTurnContinuationBet + CS2.FoldedToTurnContinuationBet;
            CStatsTotal.calledTurnContinuationBet = CS1.calledTurnContinuationBet + CS2.calledTurnContinuationBet;
            CStatsTotal.raisedTurnContinuationBet = CS1.raisedTurnContinuationBet + CS2.raisedTurnContinuationBet;

            CStatsTotal.facingRiverContinuationBet = CS1.FacingRiverContinuationBet + CS2.FacingRiverContinuationBet;
            CStatsTotal.foldedToRiverContinuationBet = CS1.FoldedToRiverContinuationBet + CS2.FoldedToRiverContinuationBet;
            CStatsTotal.calledRiverContinuationBet = CS1.calledRiverContinuationBet + CS2.calledRiverContinuationBet;
            CStatsTotal.raisedRiverContinuationBet = CS1.raisedRiverContinuationBet + CS2.raisedRiverContinuationBet;

            // Big bet and big call showdown counters. The thresholds live in UpdateStats, so
            // summing keeps their meaning only when both operands were built with the same
            // thresholds.
            CStatsTotal.bigBetPreflopSawShowdown = CS1.BigBetPreflopSawShowdown + CS2.BigBetPreflopSawShowdown;
            CStatsTotal.bigBetFlopSawShowdown = CS1.BigBetFlopSawShowdown + CS2.BigBetFlopSawShowdown;
            CStatsTotal.bigBetTurnSawShowdown = CS1.BigBetTurnSawShowdown + CS2.BigBetTurnSawShowdown;
            CStatsTotal.bigBetRiverSawShowdown = CS1.BigBetRiverSawShowdown + CS2.BigBetRiverSawShowdown;

            CStatsTotal.bigCallPreflopSawShowdown = CS1.BigCallPreflopSawShowdown + CS2.BigCallPreflopSawShowdown;
            CStatsTotal.bigCallFlopSawShowdown = CS1.BigCallFlopSawShowdown + CS2.BigCallFlopSawShowdown;
            CStatsTotal.bigCallTurnSawShowdown = CS1.BigCallTurnSawShowdown + CS2.BigCallTurnSawShowdown;
            CStatsTotal.bigCallRiverSawShowdown = CS1.BigCallRiverSawShowdown + CS2.BigCallRiverSawShowdown;

            CStatsTotal.bigBetPreflopWonShowdown = CS1.BigBetPreflopWonShowdown + CS2.BigBetPreflopWonShowdown;
            CStatsTotal.bigBetFlopWonShowdown = CS1.BigBetFlopWonShowdown + CS2.BigBetFlopWonShowdown;
            CStatsTotal.bigBetTurnWonShowdown = CS1.BigBetTurnWonShowdown + CS2.BigBetTurnWonShowdown;
            CStatsTotal.bigBetRiverWonShowdown = CS1.BigBetRiverWonShowdown + CS2.BigBetRiverWonShowdown;

            CStatsTotal.bigCallPreflopWonShowdown = CS1.BigCallPreflopWonShowdown + CS2.BigCallPreflopWonShowdown;
            CStatsTotal.bigCallFlopWonShowdown = CS1.BigCallFlopWonShowdown + CS2.BigCallFlopWonShowdown;
            CStatsTotal.bigCallTurnWonShowdown = CS1.BigCallTurnWonShowdown + CS2.BigCallTurnWonShowdown;
            CStatsTotal.bigCallRiverWonShowdown = CS1.BigCallRiverWonShowdown + CS2.BigCallRiverWonShowdown;

            // Check-raise, raise and re-raise showdown counters, summed per street.
            CStatsTotal.flopCheckRaiseSawShowdown = CS1.FlopCheckRaiseSawShowdown + CS2.FlopCheckRaiseSawShowdown;
            CStatsTotal.flopCheckRaiseWonShowdown = CS1.FlopCheckRaiseWonShowdown + CS2.FlopCheckRaiseWonShowdown;
            CStatsTotal.turnCheckRaiseSawShowdown = CS1.TurnCheckRaiseSawShowdown + CS2.TurnCheckRaiseSawShowdown;
            CStatsTotal.turnCheckRaiseWonShowdown = CS1.TurnCheckRaiseWonShowdown + CS2.TurnCheckRaiseWonShowdown;
            CStatsTotal.riverCheckRaiseSawShowdown = CS1.RiverCheckRaiseSawShowdown + CS2.RiverCheckRaiseSawShowdown;
            CStatsTotal.riverCheckRaiseWonShowdown = CS1.RiverCheckRaiseWonShowdown + CS2.RiverCheckRaiseWonShowdown;
            CStatsTotal.flopRaiseSawShowdown = CS1.FlopRaiseSawShowdown + CS2.FlopRaiseSawShowdown;
            CStatsTotal.flopRaiseWonShowdown = CS1.FlopRaiseWonShowdown + CS2.FlopRaiseWonShowdown;
            CStatsTotal.turnRaiseSawShowdown = CS1.TurnRaiseSawShowdown + CS2.TurnRaiseSawShowdown;
            CStatsTotal.turnRaiseWonShowdown = CS1.TurnRaiseWonShowdown + CS2.TurnRaiseWonShowdown;
            CStatsTotal.riverRaiseSawShowdown = CS1.RiverRaiseSawShowdown + CS2.RiverRaiseSawShowdown;
            CStatsTotal.riverRaiseWonShowdown = CS1.RiverRaiseWonShowdown + CS2.RiverRaiseWonShowdown;
            CStatsTotal.flopReRaiseSawShowdown = CS1.FlopReRaiseSawShowdown + CS2.FlopReRaiseSawShowdown;
            CStatsTotal.flopReRaiseWonShowdown = CS1.FlopReRaiseWonShowdown + CS2.FlopReRaiseWonShowdown;
            CStatsTotal.turnReRaiseSawShowdown = CS1.TurnReRaiseSawShowdown + CS2.TurnReRaiseSawShowdown;
            CStatsTotal.turnReRaiseWonShowdown = CS1.TurnReRaiseWonShowdown + CS2.TurnReRaiseWonShowdown;
            CStatsTotal.riverReRaiseSawShowdown = CS1.RiverReRaiseSawShowdown + CS2.RiverReRaiseSawShowdown;
            CStatsTotal.riverReRaiseWonShowdown = CS1.RiverReRaiseWonShowdown + CS2.RiverReRaiseWonShowdown;

            // Pass-on-continuation-bet counters, summed out of position first, then the
            // in-position turn and river groups.
            CStatsTotal.flopCheckFoldOOPPassOnCB = CS1.FlopCheckFoldOOPPassOnCB + CS2.FlopCheckFoldOOPPassOnCB;
            CStatsTotal.flopCheckCallOOPPassOnCB = CS1.FlopCheckCallOOPPassOnCB + CS2.FlopCheckCallOOPPassOnCB;
            CStatsTotal.flopCheckRaiseOOPPassOnCB = CS1.FlopCheckRaiseOOPPassOnCB + CS2.FlopCheckRaiseOOPPassOnCB;
            CStatsTotal.turnCheckFoldOOPPassOnCB = CS1.TurnCheckFoldOOPPassOnCB + CS2.TurnCheckFoldOOPPassOnCB;
            CStatsTotal.turnCheckCallOOPPassOnCB = CS1.TurnCheckCallOOPPassOnCB + CS2.TurnCheckCallOOPPassOnCB;
            CStatsTotal.turnCheckRaiseOOPPassOnCB = CS1.TurnCheckRaiseOOPPassOnCB + CS2.TurnCheckRaiseOOPPassOnCB;

            CStatsTotal.turnFoldIPPassOnFlopCB = CS1.TurnFoldIPPassOnFlopCB + CS2.TurnFoldIPPassOnFlopCB;
            CStatsTotal.turnCallIPPassOnFlopCB = CS1.TurnCallIPPassOnFlopCB + CS2.TurnCallIPPassOnFlopCB;
            CStatsTotal.turnRaiseIPPassOnFlopCB = CS1.TurnRaiseIPPassOnFlopCB + CS2.TurnRaiseIPPassOnFlopCB;

            CStatsTotal.riverFoldIPPassOnTurnCB = CS1.RiverFoldIPPassOnTurnCB + CS2.RiverFoldIPPassOnTurnCB;
            CStatsTotal.riverCallIPPassOnTurnCB = CS1.RiverCallIPPassOnTurnCB + CS2.RiverCallIPPassOnTurnCB;
            CStatsTotal.riverRaiseIPPassOnTurnCB = CS1.RiverRaiseIPPassOnTurnCB + CS2.RiverRaiseIPPassOnTurnCB;

			// Position-by-situation counters are summed pairwise, with no check between the Hands,
			// VPIP and PFR values of a triple.
			CStatsTotal.earlyUOHands = CS1.EarlyUOHands + CS2.EarlyUOHands;
			CStatsTotal.earlyUOVPIP = CS1.EarlyUOVPIP + CS2.EarlyUOVPIP;
			CStatsTotal.earlyUOPFR = CS1.EarlyUOPFR + CS2.EarlyUOPFR;
			CStatsTotal.middleUOHands = CS1.MiddleUOHands + CS2.MiddleUOHands;
			CStatsTotal.middleUOVPIP = CS1.MiddleUOVPIP + CS2.MiddleUOVPIP;
			CStatsTotal.middleUOPFR = CS1.MiddleUOPFR + CS2.MiddleUOPFR;
			CStatsTotal.cutoffUOHands = CS1.CutoffUOHands + CS2.CutoffUOHands;
			CStatsTotal.cutoffUOVPIP = CS1.CutoffUOVPIP + CS2.CutoffUOVPIP;
			CStatsTotal.cutoffUOPFR = CS1.CutoffUOPFR + CS2.CutoffUOPFR;
			CStatsTotal.buttonUOHands = CS1.ButtonUOHands + CS2.ButtonUOHands;
			CStatsTotal.buttonUOVPIP = CS1.ButtonUOVPIP + CS2.ButtonUOVPIP;
			CStatsTotal.buttonUOPFR = CS1.ButtonUOPFR + CS2.ButtonUOPFR;
			CStatsTotal.smallBlindUOHands = CS1.SmallBlindUOHands + CS2.SmallBlindUOHands;
			CStatsTotal.smallBlindUOVPIP = CS1.SmallBlindUOVPIP + CS2.SmallBlindUOVPIP;
			CStatsTotal.smallBlindUOPFR = CS1.SmallBlindUOPFR + CS2.SmallBlindUOPFR;
			CStatsTotal.bigBlindUOHands = CS1.BigBlindUOHands + CS2.BigBlindUOHands;
			CStatsTotal.bigBlindUOVPIP = CS1.BigBlindUOVPIP + CS2.BigBlindUOVPIP;
			CStatsTotal.bigBlindUOPFR = CS1.BigBlindUOPFR + CS2.BigBlindUOPFR;
			CStatsTotal.early1LimperHands = CS1.Early1LimperHands + CS2.Early1LimperHands;
			CStatsTotal.early1LimperVPIP = CS1.Early1LimperVPIP + CS2.Early1LimperVPIP;
			CStatsTotal.early1LimperPFR = CS1.Early1LimperPFR + CS2.Early1LimperPFR;
			CStatsTotal.middle1LimperHands = CS1.Middle1LimperHands + CS2.Middle1LimperHands;
			CStatsTotal.middle1LimperVPIP = CS1.Middle1LimperVPIP + CS2.Middle1LimperVPIP;
			CStatsTotal.middle1LimperPFR = CS1.Middle1LimperPFR + CS2.Middle1LimperPFR;
			CStatsTotal.cutoff1LimperHands = CS1.Cutoff1LimperHands + CS2.Cutoff1LimperHands;
			CStatsTotal.cutoff1LimperVPIP = CS1.Cutoff1LimperVPIP + CS2.Cutoff1LimperVPIP;
			CStatsTotal.cutoff1LimperPFR = CS1.Cutoff1LimperPFR + CS2.Cutoff1LimperPFR;
			CStatsTotal.button1LimperHands = CS1.Button1LimperHands + CS2.Button1LimperHands;
			CStatsTotal.button1LimperVPIP = CS1.Button1LimperVPIP + CS2.Button1LimperVPIP;
			CStatsTotal.button1LimperPFR = CS1.Button1LimperPFR + CS2.Button1LimperPFR;
			CStatsTotal.smallBlind1LimperHands = CS1.SmallBlind1LimperHands + CS2.SmallBlind1LimperHands;
			CStatsTotal.smallBlind1LimperVPIP = CS1.SmallBlind1LimperVPIP + CS2.SmallBlind1LimperVPIP;
			CStatsTotal.smallBlind1LimperPFR = CS1.SmallBlind1LimperPFR + CS2.SmallBlind1LimperPFR;
			CStatsTotal.bigBlind1LimperHands = CS1.BigBlind1LimperHands + CS2.BigBlind1LimperHands;
			CStatsTotal.bigBlind1LimperVPIP = CS1.BigBlind1LimperVPIP + CS2.BigBlind1LimperVPIP;
			CStatsTotal.bigBlind1LimperPFR = CS1.BigBlind1LimperPFR + CS2.BigBlind1LimperPFR;
			CStatsTotal.early2orMoreLimpersHands = CS1.Early2orMoreLimpersHands + CS2.Early2orMoreLimpersHands;
			CStatsTotal.early2orMoreLimpersVPIP = CS1.Early2orMoreLimpersVPIP + CS2.Early2orMoreLimpersVPIP;
			CStatsTotal.early2orMoreLimpersPFR = CS1.Early2orMoreLimpersPFR + CS2.Early2orMoreLimpersPFR;
			CStatsTotal.middle2orMoreLimpersHands = CS1.Middle2orMoreLimpersHands + CS2.Middle2orMoreLimpersHands;
			CStatsTotal.middle2orMoreLimpersVPIP = CS1.Middle2orMoreLimpersVPIP + CS2.Middle2orMoreLimpersVPIP;
			CStatsTotal.middle2orMoreLimpersPFR = CS1.Middle2orMoreLimpersPFR + CS2.Middle2orMoreLimpersPFR;
			CStatsTotal.cutoff2orMoreLimpersHands = CS1.Cutoff2orMoreLimpersHands + CS2.Cutoff2orMoreLimpersHands;
			CStatsTotal.cutoff2orMoreLimpersVPIP = CS1.Cutoff2orMoreLimpersVPIP + CS2.Cutoff2orMoreLimpersVPIP;
			CStatsTotal.cutoff2orMoreLimpersPFR = CS1.Cutoff2orMoreLimpersPFR + CS2.Cutoff2orMoreLimpersPFR;
			CStatsTotal.button2orMoreLimpersHands = CS1.Button2orMoreLimpersHands + CS2.Button2orMoreLimpersHands;
			CStatsTotal.button2orMoreLimpersVPIP = CS1.Button2orMoreLimpersVPIP + CS2.Button2orMoreLimpersVPIP;
			CStatsTotal.button2orMoreLimpersPFR = CS1.Button2orMoreLimpersPFR + CS2.Button2orMoreLimpersPFR;
			CStatsTotal.smallBlind2orMoreLimpersHands = CS1.SmallBlind2orMoreLimpersHands + CS2.SmallBlind2orMoreLimpersHands;
			CStatsTotal.smallBlind2orMoreLimpersVPIP = CS1.SmallBlind2orMoreLimpersVPIP + CS2.SmallBlind2orMoreLimpersVPIP;
			CStatsTotal.smallBlind2orMoreLimpersPFR = CS1.SmallBlind2orMoreLimpersPFR + CS2.SmallBlind2orMoreLimpersPFR;
			CStatsTotal.bigBlind2orMoreLimpersHands = CS1.BigBlind2orMoreLimpersHands + CS2.BigBlind2orMoreLimpersHands;
			CStatsTotal.bigBlind2orMoreLimpersVPIP = CS1.BigBlind2orMoreLimpersVPIP + CS2.BigBlind2orMoreLimpersVPIP;
			CStatsTotal.bigBlind2orMoreLimpersPFR = CS1.BigBlind2orMoreLimpersPFR + CS2.BigBlind2orMoreLimpersPFR;
			CStatsTotal.early1RaiserHands = CS1.Early1RaiserHands + CS2.Early1RaiserHands;
			CStatsTotal.early1RaiserVPIP = CS1.Early1RaiserVPIP + CS2.Early1RaiserVPIP;
			CStatsTotal.early1RaiserPFR = CS1.Early1RaiserPFR + CS2.Early1RaiserPFR;
			CStatsTotal.middle1RaiserHands = CS1.Middle1RaiserHands + CS2.Middle1RaiserHands;
			CStatsTotal.middle1RaiserVPIP = CS1.Middle1RaiserVPIP + CS2.Middle1RaiserVPIP;
			CStatsTotal.middle1RaiserPFR = CS1.Middle1RaiserPFR + CS2.Middle1RaiserPFR;
			CStatsTotal.cutoff1RaiserHands = CS1.Cutoff1RaiserHands + CS2.Cutoff1RaiserHands;
			CStatsTotal.cutoff1RaiserVPIP = CS1.Cutoff1RaiserVPIP + CS2.Cutoff1RaiserVPIP;
			CStatsTotal.cutoff1RaiserPFR = CS1.Cutoff1RaiserPFR + CS2.Cutoff1RaiserPFR;
			CStatsTotal.button1RaiserHands = CS1.Button1RaiserHands + CS2.Button1RaiserHands;
			CStatsTotal.button1RaiserVPIP = CS1.Button1RaiserVPIP + CS2.Button1RaiserVPIP;
			CStatsTotal.button1RaiserPFR = CS1.Button1RaiserPFR + CS2.Button1RaiserPFR;
			CStatsTotal.smallBlind1RaiserHands = CS1.SmallBlind1RaiserHands + CS2.SmallBlind1RaiserHands;
			CStatsTotal.smallBlind1RaiserVPIP = CS1.SmallBlind1RaiserVPIP + CS2.SmallBlind1RaiserVPIP;
			CStatsTotal.smallBlind1RaiserPFR = CS1.SmallBlind1RaiserPFR + CS2.SmallBlind1RaiserPFR;
			CStatsTotal.bigBlind1RaiserHands = CS1.BigBlind1RaiserHands + CS2.BigBlind1RaiserHands;
			CStatsTotal.bigBlind1RaiserVPIP = CS1.BigBlind1RaiserVPIP + CS2.BigBlind1RaiserVPIP;
			CStatsTotal.bigBlind1RaiserPFR = CS1.BigBlind1RaiserPFR + CS2.BigBlind1RaiserPFR;
			CStatsTotal.early1RaiserPlusCallerHands = CS1.Early1RaiserPlusCallerHands + CS2.Early1RaiserPlusCallerHands;
			CStatsTotal.early1RaiserPlusCallerVPIP = CS1.Early1RaiserPlusCallerVPIP + CS2.Early1RaiserPlusCallerVPIP;
			CStatsTotal.early1RaiserPlusCallerPFR = CS1.Early1RaiserPlusCallerPFR + CS2.Early1RaiserPlusCallerPFR;
			CStatsTotal.middle1RaiserPlusCallerHands = CS1.Middle1RaiserPlusCallerHands + CS2.Middle1RaiserPlusCallerHands;
			CStatsTotal.middle1RaiserPlusCallerVPIP = CS1.Middle1RaiserPlusCallerVPIP + CS2.Middle1RaiserPlusCallerVPIP;
			CStatsTotal.middle1RaiserPlusCallerPFR = CS1.Middle1RaiserPlusCallerPFR + CS2.Middle1RaiserPlusCallerPFR;
			CStatsTotal.cutoff1RaiserPlusCallerHands = CS1.Cutoff1RaiserPlusCallerHands + CS2.Cutoff1RaiserPlusCallerHands;
			CStatsTotal.cutoff1RaiserPlusCallerVPIP = CS1.Cutoff1RaiserPlusCallerVPIP + CS2.Cutoff1RaiserPlusCallerVPIP;
			CStatsTotal.cutoff1RaiserPlusCallerPFR = CS1.Cutoff1RaiserPlusCallerPFR + CS2.Cutoff1RaiserPlusCallerPFR;
			CStatsTotal.button1RaiserPlusCallerHands = CS1.Button1RaiserPlusCallerHands + CS2.Button1RaiserPlusCallerHands;
			CStatsTotal.button1RaiserPlusCallerVPIP = CS1.Button1RaiserPlusCallerVPIP + CS2.Button1RaiserPlusCallerVPIP;
			CStatsTotal.button1RaiserPlusCallerPFR = CS1.Button1RaiserPlusCallerPFR + CS2.Button1RaiserPlusCallerPFR;
			CStatsTotal.smallBlind1RaiserPlusCallerHands = CS1.SmallBlind1RaiserPlusCallerHands + CS2.SmallBlind1RaiserPlusCallerHands;
			CStatsTotal.smallBlind1RaiserPlusCallerVPIP = CS1.SmallBlind1RaiserPlusCallerVPIP + CS2.SmallBlind1RaiserPlusCallerVPIP;
			CStatsTotal.smallBlind1RaiserPlusCallerPFR = CS1.SmallBlind1RaiserPlusCallerPFR + CS2.SmallBlind1RaiserPlusCallerPFR;
			CStatsTotal.bigBlind1RaiserPlusCallerHands = CS1.BigBlind1RaiserPlusCallerHands + CS2.BigBlind1RaiserPlusCallerHands;
			CStatsTotal.bigBlind1RaiserPlusCallerVPIP = CS1.BigBlind1RaiserPlusCallerVPIP + CS2.BigBlind1RaiserPlusCallerVPIP;
			CStatsTotal.bigBlind1RaiserPlusCallerPFR = CS1.BigBlind1RaiserPlusCallerPFR + CS2.BigBlind1RaiserPlusCallerPFR;
			CStatsTotal.early2RaisersHands = CS1.Early2RaisersHands + CS2.Early2RaisersHands;
			CStatsTotal.early2RaisersVPIP = CS1.Early2RaisersVPIP + CS2.Early2RaisersVPIP;
			CStatsTotal.early2RaisersPFR = CS1.Early2RaisersPFR + CS2.Early2RaisersPFR;
			CStatsTotal.middle2RaisersHands = CS1.Middle2RaisersHands + CS2.Middle2RaisersHands;
			CStatsTotal.middle2RaisersVPIP = CS1.Middle2RaisersVPIP + CS2.Middle2RaisersVPIP;
			CStatsTotal.middle2RaisersPFR = CS1.Middle2RaisersPFR + CS2.Middle2RaisersPFR;
			CStatsTotal.cutoff2RaisersHands = CS1.Cutoff2RaisersHands + CS2.Cutoff2RaisersHands;
			CStatsTotal.cutoff2RaisersVPIP = CS1.Cutoff2RaisersVPIP + CS2.Cutoff2RaisersVPIP;
			CStatsTotal.cutoff2RaisersPFR = CS1.Cutoff2RaisersPFR + CS2.Cutoff2RaisersPFR;
			CStatsTotal.button2RaisersHands = CS1.Button2RaisersHands + CS2.Button2RaisersHands;
			CStatsTotal.button2RaisersVPIP = CS1.Button2RaisersVPIP + CS2.Button2RaisersVPIP;
			CStatsTotal.button2RaisersPFR = CS1.Button2RaisersPFR + CS2.Button2RaisersPFR;
			CStatsTotal.smallBlind2RaisersHands = CS1.SmallBlind2RaisersHands + CS2.SmallBlind2RaisersHands;
			CStatsTotal.smallBlind2RaisersVPIP = CS1.SmallBlind2RaisersVPIP + CS2.SmallBlind2RaisersVPIP;
			CStatsTotal.smallBlind2RaisersPFR = CS1.SmallBlind2RaisersPFR + CS2.SmallBlind2RaisersPFR;
			CStatsTotal.bigBlind2RaisersHands = CS1.BigBlind2RaisersHands + CS2.BigBlind2RaisersHands;
			CStatsTotal.bigBlind2RaisersVPIP = CS1.BigBlind2RaisersVPIP + CS2.BigBlind2RaisersVPIP;
			CStatsTotal.bigBlind2RaisersPFR = CS1.BigBlind2RaisersPFR + CS2.BigBlind2RaisersPFR;

            // Three-bet response counters by seat are read through their public properties, which
            // return the fields unchanged.
            CStatsTotal.ep_vs_raise_ip_call = CS1.Ep_vs_raise_ip_call + CS2.Ep_vs_raise_ip_call;
            CStatsTotal.ep_vs_raise_ip_fold = CS1.Ep_vs_raise_ip_fold + CS2.Ep_vs_raise_ip_fold;
            CStatsTotal.ep_vs_raise_ip_raise = CS1.Ep_vs_raise_ip_raise + CS2.Ep_vs_raise_ip_raise;
            CStatsTotal.ep_vs_raise_oop_call = CS1.Ep_vs_raise_oop_call + CS2.Ep_vs_raise_oop_call;
            CStatsTotal.ep_vs_raise_oop_fold = CS1.Ep_vs_raise_oop_fold + CS2.Ep_vs_raise_oop_fold;
            CStatsTotal.ep_vs_raise_oop_raise = CS1.Ep_vs_raise_oop_raise + CS2.Ep_vs_raise_oop_raise;
            CStatsTotal.mp_vs_raise_ip_call = CS1.Mp_vs_raise_ip_call + CS2.Mp_vs_raise_ip_call;
            CStatsTotal.mp_vs_raise_ip_fold = CS1.Mp_vs_raise_ip_fold + CS2.Mp_vs_raise_ip_fold;
            CStatsTotal.mp_vs_raise_ip_raise = CS1.Mp_vs_raise_ip_raise + CS2.Mp_vs_raise_ip_raise;
            CStatsTotal.mp_vs_raise_oop_call = CS1.Mp_vs_raise_oop_call + CS2.Mp_vs_raise_oop_call;
            CStatsTotal.mp_vs_raise_oop_fold = CS1.Mp_vs_raise_oop_fold + CS2.Mp_vs_raise_oop_fold;
            CStatsTotal.mp_vs_raise_oop_raise = CS1.Mp_vs_raise_oop_raise + CS2.Mp_vs_raise_oop_raise;
            CStatsTotal.co_vs_raise_ip_call = CS1.Co_vs_raise_ip_call + CS2.Co_vs_raise_ip_call;
            CStatsTotal.co_vs_raise_ip_fold = CS1.Co_vs_raise_ip_fold + CS2.Co_vs_raise_ip_fold;
            CStatsTotal.co_vs_raise_ip_raise = CS1.Co_vs_raise_ip_raise + CS2.Co_vs_raise_ip_raise;
            CStatsTotal.co_vs_raise_oop_call = CS1.Co_vs_raise_oop_call + CS2.Co_vs_raise_oop_call;
            CStatsTotal.co_vs_raise_oop_fold = CS1.Co_vs_raise_oop_fold + CS2.Co_vs_raise_oop_fold;
            CStatsTotal.co_vs_raise_oop_raise = CS1.Co_vs_raise_oop_raise + CS2.Co_vs_raise_oop_raise;
            CStatsTotal.bt_vs_raise_oop_call = CS1.Bt_vs_raise_oop_call + CS2.Bt_vs_raise_oop_call;
            CStatsTotal.bt_vs_raise_oop_fold = CS1.Bt_vs_raise_oop_fold + CS2.Bt_vs_raise_oop_fold;
            CStatsTotal.bt_vs_raise_oop_raise = CS1.Bt_vs_raise_oop_raise + CS2.Bt_vs_raise_oop_raise;
            CStatsTotal.sb_vs_raise_ip_call = CS1.Sb_vs_raise_ip_call + CS2.Sb_vs_raise_ip_call;
            CStatsTotal.sb_vs_raise_ip_fold = CS1.Sb_vs_raise_ip_fold + CS2.Sb_vs_raise_ip_fold;
            CStatsTotal.sb_vs_raise_ip_raise = CS1.Sb_vs_raise_ip_raise + CS2.Sb_vs_raise_ip_raise;

            // Vs-raise counters grouped by first raiser and by in or out of position, summed the
            // same way.
            CStatsTotal.vs_ep_raise_ip_call = CS1.Vs_ep_raise_ip_call + CS2.Vs_ep_raise_ip_call;
            CStatsTotal.vs_ep_raise_ip_fold = CS1.Vs_ep_raise_ip_fold + CS2.Vs_ep_raise_ip_fold;
            CStatsTotal.vs_ep_raise_ip_raise = CS1.Vs_ep_raise_ip_raise + CS2.Vs_ep_raise_ip_raise;
            CStatsTotal.vs_ep_raise_oop_call = CS1.Vs_ep_raise_oop_call + CS2.Vs_ep_raise_oop_call;
            CStatsTotal.vs_ep_raise_oop_fold = CS1.Vs_ep_raise_oop_fold + CS2.Vs_ep_raise_oop_fold;
            CStatsTotal.vs_ep_raise_oop_raise = CS1.Vs_ep_raise_oop_raise + CS2.Vs_ep_raise_oop_raise;
            CStatsTotal.vs_mp_raise_ip_call = CS1.Vs_mp_raise_ip_call + CS2.Vs_mp_raise_ip_call;
            CStatsTotal.vs_mp_raise_ip_fold = CS1.Vs_mp_raise_ip_fold + CS2.Vs_mp_raise_ip_fold;
            CStatsTotal.vs_mp_raise_ip_raise = CS1.Vs_mp_raise_ip_raise + CS2.Vs_mp_raise_ip_raise;
            CStatsTotal.vs_mp_raise_oop_call = CS1.Vs_mp_raise_oop_call + CS2.Vs_mp_raise_oop_call;
            CStatsTotal.vs_mp_raise_oop_fold = CS1.Vs_mp_raise_oop_fold + CS2.Vs_mp_raise_oop_fold;
            CStatsTotal.vs_mp_raise_oop_raise = CS1.Vs_mp_raise_oop_raise + CS2.Vs_mp_raise_oop_raise;
            CStatsTotal.vs_co_raise_ip_call = CS1.Vs_co_raise_ip_call + CS2.Vs_co_raise_ip_call;
            CStatsTotal.vs_co_raise_ip_fold = CS1.Vs_co_raise_ip_fold + CS2.Vs_co_raise_ip_fold;
            CStatsTotal.vs_co_raise_ip_raise = CS1.Vs_co_raise_ip_raise + CS2.Vs_co_raise_ip_raise;
            CStatsTotal.vs_co_raise_oop_call = CS1.Vs_co_raise_oop_call + CS2.Vs_co_raise_oop_call;
            CStatsTotal.vs_co_raise_oop_fold = CS1.Vs_co_raise_oop_fold + CS2.Vs_co_raise_oop_fold;
            CStatsTotal.vs_co_raise_oop_raise = CS1.Vs_co_raise_oop_raise + CS2.Vs_co_raise_oop_raise;
            CStatsTotal.vs_bt_raise_oop_call = CS1.Vs_bt_raise_oop_call + CS2.Vs_bt_raise_oop_call;
            CStatsTotal.vs_bt_raise_oop_fold = CS1.Vs_bt_raise_oop_fold + CS2.Vs_bt_raise_oop_fold;
            CStatsTotal.vs_bt_raise_oop_raise = CS1.Vs_bt_raise_oop_raise + CS2.Vs_bt_raise_oop_raise;
            CStatsTotal.vs_sb_raise_ip_call = CS1.Vs_sb_raise_ip_call + CS2.Vs_sb_raise_ip_call;
            CStatsTotal.vs_sb_raise_ip_fold = CS1.Vs_sb_raise_ip_fold + CS2.Vs_sb_raise_ip_fold;
            CStatsTotal.vs_sb_raise_ip_raise = CS1.Vs_sb_raise_ip_raise + CS2.Vs_sb_raise_ip_raise;

            // From here on the operands' private fields are read directly. This is allowed because
            // the operator is declared inside CompiledStats.
            CStatsTotal.facingsqueezeascaller = CS1.facingsqueezeascaller + CS2.facingsqueezeascaller;
            CStatsTotal.foldtosqueezeascaller = CS1.foldtosqueezeascaller + CS2.foldtosqueezeascaller;

            CStatsTotal.facingsqueezeasfirstraiser = CS1.facingsqueezeasfirstraiser+ CS2.facingsqueezeasfirstraiser;
            CStatsTotal.foldtosqueezeasfirstraiser = CS1.foldtosqueezeasfirstraiser + CS2.foldtosqueezeasfirstraiser;

            CStatsTotal.bbfacingsbcompletion = CS1.bbfacingsbcompletion + CS2.bbfacingsbcompletion;
            CStatsTotal.bbraisesbcompletion = CS1.bbraisesbcompletion + CS2.bbraisesbcompletion;

            CStatsTotal.facingflopcheckraise = CS1.facingflopcheckraise + CS2.facingflopcheckraise;
            CStatsTotal.foldtoflopcheckraise = CS1.foldtoflopcheckraise + CS2.foldtoflopcheckraise;
            CStatsTotal.facingturncheckraise = CS1.facingturncheckraise + CS2.facingturncheckraise;
            CStatsTotal.foldtoturncheckraise = CS1.foldtoturncheckraise + CS2.foldtoturncheckraise;
            CStatsTotal.facingrivercheckraise = CS1.facingrivercheckraise +  CS2.facingrivercheckraise;
            CStatsTotal.foldtorivercheckraise = CS1.foldtorivercheckraise + CS2.foldtorivercheckraise;

            CStatsTotal.facingflopcbetip = CS1.facingflopcbetip + CS2.facingflopcbetip;
            CStatsTotal.foldtoflopcbetip = CS1.foldtoflopcbetip + CS2.foldtoflopcbetip;
            CStatsTotal.raiseflopcbetip = CS1.raiseflopcbetip + CS2.raiseflopcbetip;
            CStatsTotal.callflopcbetip = CS1.callflopcbetip + CS2.callflopcbetip;

            CStatsTotal.facingturncbetip = CS1.facingturncbetip+ CS2.facingturncbetip;
            CStatsTotal.foldtoturncbetip = CS1.foldtoturncbetip + CS2.foldtoturncbetip;
            CStatsTotal.raiseturncbetip = CS1.raiseturncbetip + CS2.raiseturncbetip;
            CStatsTotal.callturncbetip = CS1.callturncbetip + CS2.callturncbetip;

            CStatsTotal.facingrivercbetip = CS1.facingrivercbetip + CS2.facingrivercbetip;
            CStatsTotal.foldtorivercbetip = CS1.foldtorivercbetip + CS2.foldtorivercbetip;
            CStatsTotal.raiserivercbetip = CS1.raiserivercbetip + CS2.raiserivercbetip;
            CStatsTotal.callrivercbetip = CS1.callrivercbetip + CS2.callrivercbetip;

            CStatsTotal.facingflopcbetoop = CS1.facingflopcbetoop + CS2.facingflopcbetoop;
            CStatsTotal.foldtoflopcbetoop = CS1.foldtoflopcbetoop + CS2.foldtoflopcbetoop;
            CStatsTotal.raiseflopcbetoop = CS1.raiseflopcbetoop + CS2.raiseflopcbetoop;
            CStatsTotal.callflopcbetoop = CS1.callflopcbetoop + CS2.callflopcbetoop;

            CStatsTotal.facingturncbetoop = CS1.facingturncbetoop+ CS2.facingturncbetoop;
            CStatsTotal.foldtoturncbetoop = CS1.foldtoturncbetoop + CS2.foldtoturncbetoop;
            CStatsTotal.raiseturncbetoop = CS1.raiseturncbetoop + CS2.raiseturncbetoop;
            CStatsTotal.callturncbetoop = CS1.callturncbetoop + CS2.callturncbetoop;

            CStatsTotal.facingrivercbetoop = CS1.facingrivercbetoop + CS2.facingrivercbetoop;
            CStatsTotal.foldtorivercbetoop = CS1.foldtorivercbetoop + CS2.foldtorivercbetoop;
            CStatsTotal.raiserivercbetoop = CS1.raiserivercbetoop + CS2.raiserivercbetoop;
            CStatsTotal.callrivercbetoop = CS1.callrivercbetoop + CS2.callrivercbetoop;


            // Continuation-bet could and did pairs, in position and out of position, summed
            // pairwise.
            CStatsTotal.cbetflopip = CS1.cbetflopip + CS2.cbetflopip;
            CStatsTotal.couldcbetflopip = CS1.couldcbetflopip + CS2.couldcbetflopip;
            CStatsTotal.cbetturnip = CS1.cbetturnip + CS2.cbetturnip;
            CStatsTotal.couldcbetturnip = CS1.couldcbetturnip + CS2.couldcbetturnip;
            CStatsTotal.cbetriverip = CS1.cbetriverip + CS2.cbetriverip;
            CStatsTotal.couldcbetriverip = CS1.couldcbetriverip + CS2.couldcbetriverip;

            CStatsTotal.cbetflopoop = CS1.cbetflopoop + CS2.cbetflopoop;
            CStatsTotal.couldcbetflopoop = CS1.couldcbetflopoop + CS2.couldcbetflopoop;
            CStatsTotal.cbetturnoop = CS1.cbetturnoop + CS2.cbetturnoop;
            CStatsTotal.couldcbetturnoop = CS1.couldcbetturnoop + CS2.couldcbetturnoop;
            CStatsTotal.cbetriveroop = CS1.cbetriveroop + CS2.cbetriveroop;
            CStatsTotal.couldcbetriveroop = CS1.couldcbetriveroop + CS2.couldcbetriveroop;

            // Big-blind steal responses for the three stealing seat codes.
            CStatsTotal.bbfacingsbsteal = CS1.bbfacingsbsteal + CS2.bbfacingsbsteal;
            CStatsTotal.bbfoldtosbsteal = CS1.bbfoldtosbsteal + CS2.bbfoldtosbsteal;
            CStatsTotal.bbraisesbsteal = CS1.bbraisesbsteal + CS2.bbraisesbsteal;
            CStatsTotal.bbcallsbsteal = CS1.bbcallsbsteal + CS2.bbcallsbsteal;
            CStatsTotal.bbfacingbtnsteal = CS1.bbfacingbtnsteal + CS2.bbfacingbtnsteal;
            CStatsTotal.bbfoldtobtnsteal = CS1.bbfoldtobtnsteal + CS2.bbfoldtobtnsteal;
            CStatsTotal.bbraisebtnsteal = CS1.bbraisebtnsteal + CS2.bbraisebtnsteal;
            CStatsTotal.bbcallbtnsteal = CS1.bbcallbtnsteal + CS2.bbcallbtnsteal;
            CStatsTotal.bbfacingcosteal = CS1.bbfacingcosteal + CS2.bbfacingcosteal;
            CStatsTotal.bbfoldtocosteal = CS1.bbfoldtocosteal + CS2.bbfoldtocosteal;
            CStatsTotal.bbraisecosteal = CS1.bbraisecosteal + CS2.bbraisecosteal;
            CStatsTotal.bbcallcosteal = CS1.bbcallcosteal + CS2.bbcallcosteal;

            // Five-bet faced and response counters.
            CStatsTotal.facedfivebetpreflop = CS1.facedfivebetpreflop + CS2.facedfivebetpreflop;
            CStatsTotal.foldedtofivebetpreflop = CS1.foldedtofivebetpreflop+ CS2.foldedtofivebetpreflop;
            CStatsTotal.calledfivebetpreflop = CS1.calledfivebetpreflop + CS2.calledfivebetpreflop;
            CStatsTotal.raisedfivebetpreflop = CS1.raisedfivebetpreflop + CS2.raisedfivebetpreflop;

			// The returned total is an ordinary CompiledStats, so it can be summed again or passed
			// to UpdateStats.
			return CStatsTotal;
		}

        /// <summary>
        /// Joins a list of hole-card strings into one comma-separated string after sorting it. An
        /// empty list gives the empty string.
        /// </summary>
        private string ReturnCardsFromList(List<string> CardList)
        {
            // The empty case is handled apart so that Remove is never called with a start index of
            // -1 on an empty builder.
            if (CardList.Count > 0)
            {
                StringBuilder SB = new StringBuilder();
                // Sort works in place with the default string comparer, so the list passed in
                // stays sorted after the call returns.
                CardList.Sort();
                foreach (string s in CardList)
                {
                    // Every entry is followed by a comma. The final comma is removed below, so
                    // entries QQ and AKs come out as AKs,QQ after sorting.
                    SB.Append(s + ",");
                }

                // SB.Length - 1 is the index of the trailing comma, and Remove with one argument
                // cuts from there to the end.
                return SB.ToString().Remove(SB.Length - 1);
            }
            else
                return "";
        }

        /// <summary>
        /// Adds one player's record of one hand to the running counters. Hand-level values such as
        /// rake, big blind, first raiser and squeeze flags are read through PH.ThePlayedHand. The
        /// per-street action strings are read letter by letter, with F as fold, C as call, R as
        /// raise, B as bet and X as check.
        /// </summary>
        public void UpdateStats(PlayerHand PH, Hand h)
        {

            // Local tallies for this call, one per street. They collect this hand's street counts
            // and are added into postFlopAction only at the end, and only when the importer
            // version is not 2.
            PostFlopActions FlopTally = new PostFlopActions();
            PostFlopActions TurnTally = new PostFlopActions();
            PostFlopActions RiverTally = new PostFlopActions();

			// When the test fails the method returns at once and leaves every counter and the
			// timestamp unchanged.
			if (PH.PlayedHand) // Skip empty seats.
			{
				totalHands++;
                // Only a strictly later GameDate replaces the stored one, so an equal date leaves
                // it as it was.
                if (PH.GameDate > lastHandTimeStamp)
                    lastHandTimeStamp = PH.GameDate;

				totalAmountWon += PH.NetAmountWon;
                // This seat's share of the rake is the hand's total rake divided by its number of
                // players.
                totalRake += (PH.ThePlayedHand.RakeAmount / PH.ThePlayedHand.NumberOfPlayers);
                totalBBsWon += PH.NetBBAmountWon;

				// The seat group picks a set, and the preflop status then picks one Hands, VPIP
				// and PFR triple in it. Any other seat value or status leaves all 108 of these
				// counters alone. Example: an early seat in an unopened pot who raised adds to
				// earlyUOHands, to earlyUOVPIP when VPIP is set, and to earlyUOPFR.
				if (PH.SeatPosition == SeatPositionType.Early)
				{
                    // The status is stored as an int and compared to the enum values cast to int.
                    // One else-if chain means at most one situation matches.
                    if (PH.PreFlopActionStatus == (int)PreFlopActionType.Unopened)
                    {
                        earlyUOHands++;
                        // VPIP and PFR are independent tests, so a raise that also sets VPIP adds
                        // to both.
                        if (PH.VPIP)
                            earlyUOVPIP++;
                        if (PH.PFR)
                            earlyUOPFR++;
                    }
                    else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneLimper)
                    {
                        early1LimperHands++;
                        if (PH.VPIP)
                            early1LimperVPIP++;
                        if (PH.PFR)
                            early1LimperPFR++;
                    }
                    else if (PH.PreFlopActionStatus == (int)PreFlopActionType.MultipleLimpers)
                    {
                        early2orMoreLimpersHands++;
                        if (PH.VPIP)
                            early2orMoreLimpersVPIP++;
                        if (PH.PFR)
                            early2orMoreLimpersPFR++;
                    }
                    else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiser)
                    {
                        early1RaiserHands++;
                        if (PH.VPIP)
                            early1RaiserVPIP++;
                        if (PH.PFR)
                            early1RaiserPFR++;
                    }
                    else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiserPlusCaller)
                    {
                        early1RaiserPlusCallerHands++;
                        if (PH.VPIP)
                            early1RaiserPlusCallerVPIP++;
                        if (PH.PFR)
                            early1RaiserPlusCallerPFR++;
                    }
                    else if (PH.PreFlopActionStatus == (int)PreFlopActionType.TwoOrMoreRaisers)
                    {
                        early2RaisersHands++;
                        if (PH.VPIP)
                            early2RaisersVPIP++;
                        if (PH.PFR)
                            early2RaisersPFR++;
                    }
				}
				else if (PH.SeatPosition == SeatPositionType.Middle)
				{
                    // Middle seat, with the same six-way split by preflop status.
                    if (PH.PreFlopActionStatus == (int)PreFlopActionType.Unopened)
                    {
                        middleUOHands++;
                        if (PH.VPIP)
                            middleUOVPIP++;
                        if (PH.PFR)
                            middleUOPFR++;
                    }
                    else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneLimper)
                    {
                        middle1LimperHands++;
                        if (PH.VPIP)
                            middle1LimperVPIP++;
                        if (PH.PFR)
                            middle1LimperPFR++;
                    }
                    else if (PH.PreFlopActionStatus == (int)PreFlopActionType.MultipleLimpers)
                    {
                        middle2orMoreLimpersHands++;
                        if (PH.VPIP)
                            middle2orMoreLimpersVPIP++;
                        if (PH.PFR)
                            middle2orMoreLimpersPFR++;
                    }
                    else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiser)
                    {
                        middle1RaiserHands++;
                        if (PH.VPIP)
                            middle1RaiserVPIP++;
                        if (PH.PFR)
                            middle1RaiserPFR++;
                    }
                    else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiserPlusCaller)
                    {
                        middle1RaiserPlusCallerHands++;
                        if (PH.VPIP)
                            middle1RaiserPlusCallerVPIP++;
                        if (PH.PFR)
                            middle1RaiserPlusCallerPFR++;
                    }
                    else if (PH.PreFlopActionStatus == (int)PreFlopActionType.TwoOrMoreRaisers)
                    {
                        middle2RaisersHands++;
                        if (PH.VPIP)
                            middle2RaisersVPIP++;
                        if (PH.PFR)
                            middle2RaisersPFR++;
                    }
				}
				else if (PH.SeatPosition == SeatPositionType.CO)
				{
					// CO seat fills the cutoff counters, with the same six-way split.
					if (PH.PreFlopActionStatus == (int)PreFlopActionType.Unopened)
					{
						cutoffUOHands++;
						if (PH.VPIP)
							cutoffUOVPIP++;
						if (PH.PFR)
							cutoffUOPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneLimper)
					{
						cutoff1LimperHands++;
						if (PH.VPIP)
							cutoff1LimperVPIP++;
						if (PH.PFR)
							cutoff1LimperPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.MultipleLimpers)
					{
						cutoff2orMoreLimpersHands++;
						if (PH.VPIP)
							cutoff2orMoreLimpersVPIP++;
						if (PH.PFR)
							cutoff2orMoreLimpersPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiser)
					{
						cutoff1RaiserHands++;
						if (PH.VPIP)
							cutoff1RaiserVPIP++;
						if (PH.PFR)
							cutoff1RaiserPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiserPlusCaller)
					{
						cutoff1RaiserPlusCallerHands++;
						if (PH.VPIP)
							cutoff1RaiserPlusCallerVPIP++;
						if (PH.PFR)
							cutoff1RaiserPlusCallerPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.TwoOrMoreRaisers)
					{
						cutoff2RaisersHands++;
						if (PH.VPIP)
							cutoff2RaisersVPIP++;
						if (PH.PFR)
							cutoff2RaisersPFR++;
					}
				}
				else if (PH.SeatPosition == SeatPositionType.Button)
				{
					// Button seat, with the same six-way split.
					if (PH.PreFlopActionStatus == (int)PreFlopActionType.Unopened)
					{
						buttonUOHands++;
						if (PH.VPIP)
							buttonUOVPIP++;
						if (PH.PFR)
							buttonUOPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneLimper)
					{
						button1LimperHands++;
						if (PH.VPIP)
							button1LimperVPIP++;
						if (PH.PFR)
							button1LimperPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.MultipleLimpers)
					{
						button2orMoreLimpersHands++;
						if (PH.VPIP)
							button2orMoreLimpersVPIP++;
						if (PH.PFR)
							button2orMoreLimpersPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiser)
					{
						button1RaiserHands++;
						if (PH.VPIP)
							button1RaiserVPIP++;
						if (PH.PFR)
							button1RaiserPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiserPlusCaller)
					{
						button1RaiserPlusCallerHands++;
						if (PH.VPIP)
							button1RaiserPlusCallerVPIP++;
						if (PH.PFR)
							button1RaiserPlusCallerPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.TwoOrMoreRaisers)
					{
						button2RaisersHands++;
						if (PH.VPIP)
							button2RaisersVPIP++;
						if (PH.PFR)
							button2RaisersPFR++;
					}
				}
				else if (PH.SeatPosition == SeatPositionType.SmallBlind)
				{
					// Small-blind seat, with the same six-way split.
					if (PH.PreFlopActionStatus == (int)PreFlopActionType.Unopened)
					{
						smallBlindUOHands++;
						if (PH.VPIP)
							smallBlindUOVPIP++;
						if (PH.PFR)
							smallBlindUOPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneLimper)
					{
						smallBlind1LimperHands++;
						if (PH.VPIP)
							smallBlind1LimperVPIP++;
						if (PH.PFR)
							smallBlind1LimperPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.MultipleLimpers)
					{
						smallBlind2orMoreLimpersHands++;
						if (PH.VPIP)
							smallBlind2orMoreLimpersVPIP++;
						if (PH.PFR)
							smallBlind2orMoreLimpersPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiser)
					{
						smallBlind1RaiserHands++;
						if (PH.VPIP)
							smallBlind1RaiserVPIP++;
						if (PH.PFR)
							smallBlind1RaiserPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiserPlusCaller)
					{
						smallBlind1RaiserPlusCallerHands++;
						if (PH.VPIP)
							smallBlind1RaiserPlusCallerVPIP++;
						if (PH.PFR)
							smallBlind1RaiserPlusCallerPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.TwoOrMoreRaisers)
					{
						smallBlind2RaisersHands++;
						if (PH.VPIP)
							smallBlind2RaisersVPIP++;
						if (PH.PFR)
							smallBlind2RaisersPFR++;
					}
				}
				else if (PH.SeatPosition == SeatPositionType.BigBlind)
				{
					// Big-blind seat. Only its one-limper branch does extra work beyond the
					// triple.
					if (PH.PreFlopActionStatus == (int)PreFlopActionType.Unopened)
					{
						bigBlindUOHands++;
						if (PH.VPIP)
							bigBlindUOVPIP++;
						if (PH.PFR)
							bigBlindUOPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneLimper)
					{
						bigBlind1LimperHands++;
						if (PH.VPIP)
							bigBlind1LimperVPIP++;
						if (PH.PFR)
							bigBlind1LimperPFR++;

                        // Only this case also tracks the small-blind completion. The first
                        // limper's position is compared with the SmallBlind seat value, and a set
                        // PFR flag counts as raising that completion.
                        if (PH.ThePlayedHand.PositionOfFirstLimperPreflop == (int)SeatPositionType.SmallBlind)
                        {
                            bbfacingsbcompletion++;
                            if (PH.PFR) // Last to act, raised.
                                bbraisesbcompletion++;
                        }
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.MultipleLimpers)
					{
						bigBlind2orMoreLimpersHands++;
						if (PH.VPIP)
							bigBlind2orMoreLimpersVPIP++;
						if (PH.PFR)
							bigBlind2orMoreLimpersPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiser)
					{
						bigBlind1RaiserHands++;
						if (PH.VPIP)
							bigBlind1RaiserVPIP++;
						if (PH.PFR)
							bigBlind1RaiserPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiserPlusCaller)
					{
						bigBlind1RaiserPlusCallerHands++;
						if (PH.VPIP)
							bigBlind1RaiserPlusCallerVPIP++;
						if (PH.PFR)
							bigBlind1RaiserPlusCallerPFR++;
					}
					else if (PH.PreFlopActionStatus == (int)PreFlopActionType.TwoOrMoreRaisers)
					{
						bigBlind2RaisersHands++;
						if (PH.VPIP)
							bigBlind2RaisersVPIP++;
						if (PH.PFR)
							bigBlind2RaisersPFR++;
					}
				}

				// Hole-card labels are appended before the counters are touched. A hand whose
				// flags match several of these tests is added to each matching list.
				if (PH.DidThreeBet)
					threeBetHoleCards.Add(AddTrackedCards(PH));

				if (PH.CalledThreeBetPreflop)
					callThreeBetHoleCards.Add(AddTrackedCards(PH));

				if (PH.RaisedThreeBetPreflop)
					fourBetHoleCards.Add(AddTrackedCards(PH));

				// Calling and raising a four-bet both add to callFourBetHoleCards, so that list
				// holds every continued four-bet.
				if (PH.CalledFourBetPreflop || PH.RaisedFourBetPreflop)
					callFourBetHoleCards.Add(AddTrackedCards(PH));

				if (PH.LimpReraised)
					limpReraiseHoleCards.Add(AddTrackedCards(PH));

				if (PH.CalledTwoPreflopRaisers)
					callTwoRaisersHoleCards.Add(AddTrackedCards(PH));

				if (PH.RaisedTwoPreflopRaisers)
					raiseTwoRaisersHoleCards.Add(AddTrackedCards(PH));

				// Global preflop counters, each bumped straight from its own flag with no
				// dependency on the others or on the seat split above.
				if (PH.VPIP)
					vpipHands++;
				if (PH.PFR)
					pfrHands++;
				if (PH.CouldColdCall)
					couldColdCall++;
				if (PH.DidColdCall)
					didColdCall++;
				if (PH.CouldThreeBet)
					couldThreeBet++;
				if (PH.DidThreeBet)
					didThreeBet++;
				if (PH.CouldSqueeze)
					couldSqueeze++;
				if (PH.DidSqueeze)
					didSqueeze++;
				if (PH.FacingTwoPreflopRaisers)
					facingTwoRaisers++;
				if (PH.CalledTwoPreflopRaisers)
					calledTwoRaisers++;
				if (PH.RaisedTwoPreflopRaisers)
					raisedTwoRaisers++;
				if (PH.SmallBlindStealAttempted)
					sBStealAttempted++;
				if (PH.SmallBlindStealDefended)
					sBStealDefended++;
				if (PH.SmallBlindStealReRaised)
					sBStealReraised++;

				// The defended and re-raised counts sit inside this branch, so they only grow when
				// an attempt was recorded for the hand.
				if (PH.BigBlindStealAttempted)
				{
					bBStealAttempted++;
					if (PH.BigBlindStealDefended)
						bBStealDefended++;
					if (PH.BigBlindStealReRaised)
						bBStealReraised++;

                    // The stealer is chosen by the hand's first-raiser position code. The response
                    // is the first letter of the big blind's own preflop string, so that string
                    // must not be empty here or indexing [0] throws.
                    if(PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 0) // SB
                    {
                        bbfacingsbsteal++;
                        // C counts as call and R as raise. Any other letter, including F, falls
                        // into the fold counter.
                        if (PH.PreflopAction[0] == 'C')
                            bbcallsbsteal++;
                        else if (PH.PreflopAction[0] == 'R')
                            bbraisesbsteal++;
                        else
                            bbfoldtosbsteal++;
                    }
                    else if (PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 4) // Cutoff
					{
                        bbfacingcosteal++;
                        // Same first-letter split for a steal from code 4.
                        if (PH.PreflopAction[0] == 'C')
                            bbcallcosteal++;
                        else if (PH.PreflopAction[0] == 'R')
                            bbraisecosteal++;
                        else
                            bbfoldtocosteal++;
					}
                    else if (PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 5) // Button
					{
                        bbfacingbtnsteal++;
                        // Same first-letter split for a steal from code 5.
                        if (PH.PreflopAction[0] == 'C')
                            bbcallbtnsteal++;
                        else if (PH.PreflopAction[0] == 'R')
                            bbraisebtnsteal++;
                        else
                            bbfoldtobtnsteal++;
					}
				}

				// Seeing the flop adds to sawFlop, to the streets-seen total and to the flop
				// tally's Count.
				if (PH.SawFlop)
				{
					sawFlop++;
                    totalPostFlopStreetsSeen++;
                    FlopTally.Count++;
                    
                    // A showdown is checked for each street seen, so a hand that saw the river and
                    // reached showdown adds one seen, and one won if the net result was positive,
                    // to each of the three tallies.
                    if (PH.SawShowdown)
                    {
                        FlopTally.SawShowdown++;
                        if (PH.NetAmountWon > 0)
                            FlopTally.WonShowdown++;
                    }
                    // WasCheckRaised is indexed by street, with 1 for the flop, 2 for the turn and
                    // 3 for the river. The length test makes sure index 1 exists before the
                    // response is read. Example: a flop string BF after being check-raised counts
                    // as facing and folding.
                    if (PH.WasCheckRaised[1])
					{
                        if (PH.FlopAction.Length > 1)
                        {
                            facingflopcheckraise++;
                            if (PH.FlopAction[1] == 'F')
                                foldtoflopcheckraise++;
                        }
					}
				}
				// Turn block: the same steps as the flop, using index 2 and the turn tally.
				if (PH.SawTurn)
                {
                    totalPostFlopStreetsSeen++;
                    TurnTally.Count++;
                    
                    if (PH.SawShowdown)
                    {
                        TurnTally.SawShowdown++;
                        if (PH.NetAmountWon > 0)
                            TurnTally.WonShowdown++;
                    }

					if (PH.WasCheckRaised[2])
					{
                        if (PH.TurnAction.Length > 1)
                        {
                            facingturncheckraise++;
                            if (PH.TurnAction[1] == 'F')
                                foldtoturncheckraise++;
                        }
					}
				}
				// River block: the same steps again, with index 3 and the river tally.
				if (PH.SawRiver)
                {
                    totalPostFlopStreetsSeen++;
                    RiverTally.Count++;
                    
                    if (PH.SawShowdown)
                    {
                        RiverTally.SawShowdown++;
                        if (PH.NetAmountWon > 0)
                            RiverTally.WonShowdown++;
                    }
					if (PH.WasCheckRaised[3])
					{
                        if (PH.RiverAction.Length > 1)
                        {
                            facingrivercheckraise++;
                            if (PH.RiverAction[1] == 'F')
                                foldtorivercheckraise++;
                        }
					}
                }

				// The big-blind ratio is worked out again for each test. Example: wagering 400
				// with a big blind of 20 and a positive net result adds to sawShowdown,
				// wonShowdown, both non-small counters and both large counters.
				if (PH.SawShowdown)
				{
					sawShowdown++;
					if (PH.NetAmountWon > 0)
						wonShowdown++;
					if (PH.AmountWagered / PH.ThePlayedHand.BigBlindAmount >= 5)
						sawNonSmallShowdown++;
					if (PH.AmountWagered / PH.ThePlayedHand.BigBlindAmount >= 20)
						sawLargeShowdown++;
					if (PH.NetAmountWon > 0 && PH.AmountWagered / PH.ThePlayedHand.BigBlindAmount >= 5)
						wonNonSmallShowdown++;
					if (PH.NetAmountWon > 0 && PH.AmountWagered / PH.ThePlayedHand.BigBlindAmount >= 20)
						wonLargeShowdown++;
					// The limped-flop copies repeat the 5 and 20 thresholds, and they are reached
					// only when the hand's IsLimpedFlop is set.
					if (PH.ThePlayedHand.IsLimpedFlop && PH.AmountWagered / PH.ThePlayedHand.BigBlindAmount >= 5)
						sawNonSmallShowdownLimpedFlop++;
					if (PH.ThePlayedHand.IsLimpedFlop && PH.AmountWagered / PH.ThePlayedHand.BigBlindAmount >= 20)
						sawLargeShowdownLimpedFlop++;
					if (PH.ThePlayedHand.IsLimpedFlop && PH.NetAmountWon > 0 && PH.AmountWagered / PH.ThePlayedHand.BigBlindAmount >= 5)
						wonNonSmallShowdownLimpedFlop++;
					if (PH.ThePlayedHand.IsLimpedFlop && PH.NetAmountWon > 0 && PH.AmountWagered / PH.ThePlayedHand.BigBlindAmount >= 20)
						wonLargeShowdownLimpedFlop++;
				}

				// A positive net result counts as a win even without a showdown. Each street
				// variant also needs that street to have been seen.
				if (PH.NetAmountWon > 0)
				{
					wonHand++;
					if (PH.SawFlop)
						wonHandWhenSawFlop++;
					if (PH.SawTurn)
						wonHandWhenSawTurn++;
					if (PH.SawRiver)
						wonHandWhenSawRiver++;
				}

                // The preflop action can be short in v1 hand histories if the player was all-in preflop.
                if (PH.PreFlopActionStatus == (int)PreFlopActionType.Unopened && PH.PreFlopFirstAction == (int)HandActionType.RAISE && PH.PreflopAction.Length > 1)
				{
                    // Unopened pot, first action is raise.
                    bool squeezeoccurred = false;
                    // Scans every player of the hand for a set DidSqueeze and stops at the first
                    // one found.
                    for (int i = 0; i < PH.ThePlayedHand.Players.PlayerCount; i++)
                    {
                        if (PH.ThePlayedHand.Players[i].DidSqueeze)
                        {
                            squeezeoccurred = true;
                            break;
                        }
                    }

                    // The player opened, so a squeeze by anyone at the table counts as facing it.
                    // A second preflop letter F counts the fold.
                    if (squeezeoccurred)
                    {
                        if (PH.PreflopAction.Length > 1)
                        {
                            facingsqueezeasfirstraiser++;
                            if (PH.PreflopAction[1] == 'F')
                                foldtosqueezeasfirstraiser++;
                        }
                    }
				}

				// Only pots with one raiser, with or without callers, reach the squeeze-as-caller
				// and vs-raise counters. Pots with two or more raisers skip this whole block.
				if (PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiser || PH.PreFlopActionStatus == (int)PreFlopActionType.OneRaiserPlusCaller) 
				{
                    // If you called a preflop raise 
                    if (PH.PreFlopFirstAction == (int)HandActionType.CALL && PH.PreflopAction.Length > 1)
					{
                        // Counts every call of a single raise that is followed by a second preflop
                        // action, whether or not anyone squeezed. The fold counter moves when that
                        // second letter is F.
                        facingsqueezeascaller++;
                        if (PH.PreflopAction[1] == 'F')
                            foldtosqueezeascaller++;
					}

                    // First-raiser code 2 fills the vs_ep counters. Early, Middle, CO and Button
                    // seats count as in position, and any other seat, such as the blinds, as out
                    // of position. Codes 3 and 4 follow the same pattern with fewer in-position
                    // seats. Code 5 is always out of position and code 0 always in position.
                    if (PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 2 && (PH.SeatPosition == SeatPositionType.Early || PH.SeatPosition == SeatPositionType.Middle || PH.SeatPosition == SeatPositionType.CO || PH.SeatPosition == SeatPositionType.Button))
					{
						// Only RAISE, CALL and FOLD first actions are counted. Any other first
						// action type adds nothing in any branch of this chain.
						if (PH.PreFlopFirstAction == (int)HandActionType.RAISE)
							vs_ep_raise_ip_raise++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.CALL)
							vs_ep_raise_ip_call++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.FOLD)
							vs_ep_raise_ip_fold++;
					}
                    else if (PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 2)
					{
						if (PH.PreFlopFirstAction == (int)HandActionType.RAISE)
							vs_ep_raise_oop_raise++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.CALL)
							vs_ep_raise_oop_call++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.FOLD)
							vs_ep_raise_oop_fold++;
					}
                    else if (PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 3 && (PH.SeatPosition == SeatPositionType.Middle || PH.SeatPosition == SeatPositionType.CO || PH.SeatPosition == SeatPositionType.Button))
					{
						// Code 3 treats Middle, CO and Button seats as in position.
						if (PH.PreFlopFirstAction == (int)HandActionType.RAISE)
							vs_mp_raise_ip_raise++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.CALL)
							vs_mp_raise_ip_call++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.FOLD)
							vs_mp_raise_ip_fold++;
					}
                    else if (PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 3)
					{
						if (PH.PreFlopFirstAction == (int)HandActionType.RAISE)
							vs_mp_raise_oop_raise++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.CALL)
							vs_mp_raise_oop_call++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.FOLD)
							vs_mp_raise_oop_fold++;
					}
                    else if (PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 4 && PH.SeatPosition == SeatPositionType.Button)
					{
						// Code 4 treats only the Button as in position.
						if (PH.PreFlopFirstAction == (int)HandActionType.RAISE)
							vs_co_raise_ip_raise++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.CALL)
							vs_co_raise_ip_call++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.FOLD)
							vs_co_raise_ip_fold++;
					}
                    else if (PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 4)
					{
						if (PH.PreFlopFirstAction == (int)HandActionType.RAISE)
							vs_co_raise_oop_raise++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.CALL)
							vs_co_raise_oop_call++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.FOLD)
							vs_co_raise_oop_fold++;
					}
                    else if (PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 5)
					{
						// Code 5 has no in-position branch, so every seat lands in the bt
						// out-of-position counters.
						if (PH.PreFlopFirstAction == (int)HandActionType.RAISE)
							vs_bt_raise_oop_raise++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.CALL)
							vs_bt_raise_oop_call++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.FOLD)
							vs_bt_raise_oop_fold++;
					}
                    else if (PH.ThePlayedHand.PositionOfFirstRaiserPreflop == 0)
					{
						// Code 0 has no out-of-position branch, so every seat lands in the sb
						// in-position counters.
						if (PH.PreFlopFirstAction == (int)HandActionType.RAISE)
							vs_sb_raise_ip_raise++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.CALL)
							vs_sb_raise_ip_call++;
						else if (PH.PreFlopFirstAction == (int)HandActionType.FOLD)
							vs_sb_raise_ip_fold++;
					}
                }

				// Fold, call and raise are separate tests, not an else chain. Each adds to the
				// total response count and then to one seat-split counter.
				if (PH.FacedThreeBetPreflop)
				{
					facedThreeBet++;
					if (PH.FoldedToThreeBetPreflop)
					{
						foldedtoThreeBet++;
                        // For an Early seat, a first three-bet code above 1 means in position.
                        // Middle needs a code above 2, and CO needs a code of exactly 5. A Button
                        // seat is always out of position and a SmallBlind seat always in position.
                        // A BigBlind seat matches no branch and adds only to foldedtoThreeBet.
                        if (PH.SeatPosition == SeatPositionType.Early && PH.ThePlayedHand.PositionOfFirstThreeBetPreflop > 1)
                            ep_vs_raise_ip_fold++;
                        else if (PH.SeatPosition == SeatPositionType.Early)
                            ep_vs_raise_oop_fold++;
                        else if (PH.SeatPosition == SeatPositionType.Middle && PH.ThePlayedHand.PositionOfFirstThreeBetPreflop > 2)
                            mp_vs_raise_ip_fold++;
                        else if (PH.SeatPosition == SeatPositionType.Middle)
                            mp_vs_raise_oop_fold++;
                        else if (PH.SeatPosition == SeatPositionType.CO && PH.ThePlayedHand.PositionOfFirstThreeBetPreflop == 5)
                            co_vs_raise_ip_fold++;
                        else if (PH.SeatPosition == SeatPositionType.CO )
                            co_vs_raise_oop_fold++;
                        else if (PH.SeatPosition == SeatPositionType.Button)
                            bt_vs_raise_oop_fold++;
                        else if (PH.SeatPosition == SeatPositionType.SmallBlind)
                            sb_vs_raise_ip_fold++;
					}
					if (PH.CalledThreeBetPreflop)
					{
						calledThreeBet++;
                        // The call branch uses the same seat and three-bet code tests as the fold
                        // branch above.
                        if (PH.SeatPosition == SeatPositionType.Early && PH.ThePlayedHand.PositionOfFirstThreeBetPreflop > 1)
                            ep_vs_raise_ip_call++;
                        else if (PH.SeatPosition == SeatPositionType.Early)
                            ep_vs_raise_oop_call++;
                        else if (PH.SeatPosition == SeatPositionType.Middle && PH.ThePlayedHand.PositionOfFirstThreeBetPreflop > 2)
                            mp_vs_raise_ip_call++;
                        else if (PH.SeatPosition == SeatPositionType.Middle)
                            mp_vs_raise_oop_call++;
                        else if (PH.SeatPosition == SeatPositionType.CO && PH.ThePlayedHand.PositionOfFirstThreeBetPreflop == 5)
                            co_vs_raise_ip_call++;
                        else if (PH.SeatPosition == SeatPositionType.CO)
                            co_vs_raise_oop_call++;
                        else if (PH.SeatPosition == SeatPositionType.Button)
                            bt_vs_raise_oop_call++;
                        else if (PH.SeatPosition == SeatPositionType.SmallBlind)
                            sb_vs_raise_ip_call++;
					}
					if (PH.RaisedThreeBetPreflop)
					{
						raisedThreeBet++;
                        // The raise branch uses the same seat and three-bet code tests as well.
                        if (PH.SeatPosition == SeatPositionType.Early && PH.ThePlayedHand.PositionOfFirstThreeBetPreflop > 1)
                            ep_vs_raise_ip_raise++;
                        else if (PH.SeatPosition == SeatPositionType.Early)
                            ep_vs_raise_oop_raise++;
                        else if (PH.SeatPosition == SeatPositionType.Middle && PH.ThePlayedHand.PositionOfFirstThreeBetPreflop > 2)
                            mp_vs_raise_ip_raise++;
                        else if (PH.SeatPosition == SeatPositionType.Middle)
                            mp_vs_raise_oop_raise++;
                        else if (PH.SeatPosition == SeatPositionType.CO && PH.ThePlayedHand.PositionOfFirstThreeBetPreflop == 5)
                            co_vs_raise_ip_raise++;
                        else if (PH.SeatPosition == SeatPositionType.CO)
                            co_vs_raise_oop_raise++;
                        else if (PH.SeatPosition == SeatPositionType.Button)
                            bt_vs_raise_oop_raise++;
                        else if (PH.SeatPosition == SeatPositionType.SmallBlind)
                            sb_vs_raise_ip_raise++;
					}
				}

				// Four-bet responses follow the same independent-flag pattern, without a seat
				// split.
				if (PH.FacedFourBetPreflop)
				{
					facedFourBet++;
					if (PH.FoldedToFourBetPreflop)
						foldedtoFourBet++;
					if (PH.CalledFourBetPreflop)
						calledFourBet++;
					if (PH.RaisedFourBetPreflop)
						raisedFourBet++;
				}

                // Call and bet counts go into the tallies for every played hand, whether or not
                // the street was seen.
                FlopTally.TotalCalls += PH.TotalFlopCalls;
                TurnTally.TotalCalls += PH.TotalTurnCalls;
                RiverTally.TotalCalls += PH.TotalRiverCalls;

                FlopTally.TotalBets += PH.TotalFlopBets;
                TurnTally.TotalBets += PH.TotalTurnBets;
                RiverTally.TotalBets += PH.TotalRiverBets;

                // These counters move regardless of importer version, unlike the in-position and
                // out-of-position split made later in the non-2 branch.
                if (PH.FlopContinuationBetPossible)
                    flopContinuationBetPossible++;
                if (PH.FlopContinuationBetMade)
                    flopContinuationBetMade++;
                if (PH.TurnContinuationBetPossible)
                    turnContinuationBetPossible++;
                if (PH.TurnContinuationBetMade)
                    turnContinuationBetMade++;
                if (PH.RiverContinuationBetPossible)
                    riverContinuationBetPossible++;
                if (PH.RiverContinuationBetMade)
                    riverContinuationBetMade++;
                // Each response to a facing continuation bet needs its own flag and is nested
                // inside the facing test.
                if (PH.FacingFlopContinuationBet)
                {
                    facingFlopContinuationBet++;
                    if (PH.CalledFlopContinuationBet)
                        calledFlopContinuationBet++;
                    if (PH.FoldedToFlopContinuationBet)
                        foldedToFlopContinuationBet++;
                    if (PH.RaisedFlopContinuationBet)
                        raisedFlopContinuationBet++;
                }
                if (PH.FacingTurnContinuationBet)
                {
                    facingTurnContinuationBet++;
                    if (PH.CalledTurnContinuationBet)
                        calledTurnContinuationBet++;
                    if (PH.FoldedToTurnContinuationBet)
                        foldedToTurnContinuationBet++;
                    if (PH.RaisedTurnContinuationBet)
                        raisedTurnContinuationBet++;
                }
                if (PH.FacingRiverContinuationBet)
                {
                    facingRiverContinuationBet++;
                    if (PH.CalledRiverContinuationBet)
                        calledRiverContinuationBet++;
                    if (PH.FoldedToRiverContinuationBet)
                        foldedToRiverContinuationBet++;
                    if (PH.RaisedRiverContinuationBet)
                        raisedRiverContinuationBet++;
                }

                // Count the Flop Action
                if (PH.FlopAction != "" && PH.FlopAction[0] == 'F')
                    FlopTally.Fold++;
                // Each letter test repeats the empty-string guard so [0] is never read on an empty
                // string. Only the first letter counts here, so at most one of Fold, Call, Raise,
                // Bet or Check grows.
                if (PH.FlopAction != "" && PH.FlopAction[0] == 'C')
                    FlopTally.Call++;
                if (PH.FlopAction != "" && PH.FlopAction[0] == 'R')
                    FlopTally.Raise++;
                if (PH.FlopAction != "" && PH.FlopAction[0] == 'B')
                    FlopTally.Bet++;
                if (PH.FlopAction != "" && PH.FlopAction[0] == 'X')
                    FlopTally.Check++;
                // A check followed by another action also records the response. Example: XR adds
                // to both Check and CheckRaise.
                if (PH.FlopAction.Length >= 2 && PH.FlopAction[0] == 'X')
                {
                    if (PH.FlopAction[1] =='C')
                        FlopTally.CheckCall++;
                    else if (PH.FlopAction[1] == 'F')
                        FlopTally.CheckFold++;
                    else if (PH.FlopAction[1] == 'R')
                        FlopTally.CheckRaise++;
                }
                // TotalFlopBets counts bets and raises together. Any positive value marks the
                // street as aggressive once, while the full count goes into the running
                // bets-or-raises total.
                if (PH.TotalFlopBets > 0)
                {
                    FlopTally.BetOrRaise++;
                    totalAggressivePostFlopStreets++;
                    totalPostFlopBetsOrRaises += PH.TotalFlopBets;
                }

                // Calls from all three streets go into one sum for every played hand.
                totalPostFlopCalls += PH.TotalFlopCalls + PH.TotalTurnCalls + PH.TotalRiverCalls;

                // StreetUnopened uses the same street indexes, 1 to 3, as WasCheckRaised.
                if (PH.StreetUnopened[1] && PH.LastToActOnFlop)
                    FlopTally.UnopenedInPosition++;

                // A B anywhere in the flop string counts, as long as the player was last to act on
                // the flop.
                if (PH.FlopAction.Contains("B") && PH.LastToActOnFlop)
                    FlopTally.BetUnopenedInPosition++;
                // A bet followed by a second action adds one response. BF counts as BetFold, BC as
                // BetCall and BR as BetRaise.
                if (PH.FlopAction.Length >= 2 && PH.FlopAction[0] == 'B')
                {
                    if (PH.FlopAction[1] == 'F')
                        FlopTally.BetFold++;
                    else if (PH.FlopAction[1] == 'C')
                        FlopTally.BetCall++;
                    else if (PH.FlopAction[1] == 'R')
                        FlopTally.BetRaise++;
                }
                // Reads the letter right after the first R. Example: in BRC the first R is at
                // index 1, so the C at index 2 adds RaiseCall. In XR the raise is the last letter,
                // so nothing is added.
                if (PH.FlopAction.Length >= 2 && PH.FlopAction.Contains("R"))
	            {
                    int initialraiser = PH.FlopAction.IndexOf("R");
                    // This test keeps Substring from reading past the end when the raise is the
                    // last action.
                    if (initialraiser + 1 != PH.FlopAction.Length)
                    {
                        string facedReRaise = PH.FlopAction.Substring(initialraiser + 1, 1);
                        if (facedReRaise == "F")
                            FlopTally.RaiseFold++;
                        else if (facedReRaise == "C")
                            FlopTally.RaiseCall++;
                        else if (facedReRaise == "R")
                            FlopTally.RaiseRaise++;
                    }
	            }

                // Turn letters are counted the same way as the flop ones, with the same
                // empty-string guard on each test.
                if (PH.TurnAction != "" && PH.TurnAction[0] == 'F')
                    TurnTally.Fold++;
                if (PH.TurnAction != "" && PH.TurnAction[0] == 'C')
                    TurnTally.Call++;
                if (PH.TurnAction != "" && PH.TurnAction[0] == 'R')
                    TurnTally.Raise++;
                if (PH.TurnAction != "" && PH.TurnAction[0] == 'B')
                    TurnTally.Bet++;
                if (PH.TurnAction != "" && PH.TurnAction[0] == 'X')
                    TurnTally.Check++;
                if (PH.TurnAction.Length >= 2 && PH.TurnAction[0] == 'X')
                {
                    if (PH.TurnAction[1] == 'C')
                        TurnTally.CheckCall++;
                    else if (PH.TurnAction[1] == 'F')
                        TurnTally.CheckFold++;
                    else if (PH.TurnAction[1] == 'R')
                        TurnTally.CheckRaise++;
                }
                // Same aggression rule for the turn: one aggressive street, plus the full bet
                // count.
                if (PH.TotalTurnBets > 0)
                {
                    TurnTally.BetOrRaise++;
                    totalAggressivePostFlopStreets++;
                    totalPostFlopBetsOrRaises += PH.TotalTurnBets;
                }

                if (PH.StreetUnopened[2] && PH.LastToActOnTurn)
                    TurnTally.UnopenedInPosition++;

                if (PH.TurnAction.Contains("B") && PH.LastToActOnTurn)
                    TurnTally.BetUnopenedInPosition++;
                if (PH.TurnAction.Length >= 2 && PH.TurnAction[0] == 'B')
                {
                    if (PH.TurnAction[1] == 'F')
                        TurnTally.BetFold++;
                    else if (PH.TurnAction[1] == 'C')
                        TurnTally.BetCall++;
                    else if (PH.TurnAction[1] == 'R')
                        TurnTally.BetRaise++;
                }
                if (PH.TurnAction.Length >= 2 && PH.TurnAction.Contains("R"))
	            {
                    // Example for the turn: RR has its first R at index 0 and an R after it, so
                    // RaiseRaise grows.
                    int initialraiser = PH.TurnAction.IndexOf("R");
                    if (initialraiser + 1 != PH.TurnAction.Length)
                    {
                        string facedReRaise = PH.TurnAction.Substring(initialraiser + 1, 1);
                        if (facedReRaise == "F")
                            TurnTally.RaiseFold++;
                        else if (facedReRaise == "C")
                            TurnTally.RaiseCall++;
                        else if (facedReRaise == "R")
                            TurnTally.RaiseRaise++;
                    }
	            }

                // River letters are counted the same way, into the river tally.
                if (PH.RiverAction != "" && PH.RiverAction[0] == 'F')
                    RiverTally.Fold++;
                if (PH.RiverAction != "" && PH.RiverAction[0] == 'C')
                    RiverTally.Call++;
                if (PH.RiverAction != "" && PH.RiverAction[0] == 'R')
                    RiverTally.Raise++;
                if (PH.RiverAction != "" && PH.RiverAction[0] == 'B')
                    RiverTally.Bet++;
                if (PH.RiverAction != "" && PH.RiverAction[0] == 'X')
                    RiverTally.Check++;
                if (PH.RiverAction.Length >= 2 && PH.RiverAction[0] == 'X')
                {
                    if (PH.RiverAction[1] == 'C')
                        RiverTally.CheckCall++;
                    else if (PH.RiverAction[1] == 'F')
                        RiverTally.CheckFold++;
                    else if (PH.RiverAction[1] == 'R')
                        RiverTally.CheckRaise++;
                }
                // Same aggression rule for the river.
                if (PH.TotalRiverBets > 0)
                {
                    RiverTally.BetOrRaise++;
                    totalAggressivePostFlopStreets++;
                    totalPostFlopBetsOrRaises += PH.TotalRiverBets;
                }

                if (PH.StreetUnopened[3] && PH.LastToActOnRiver)
                    RiverTally.UnopenedInPosition++;

                if (PH.RiverAction.Contains("B") && PH.LastToActOnRiver)
                    RiverTally.BetUnopenedInPosition++;
                if (PH.RiverAction.Length >= 2 && PH.RiverAction[0] == 'B')
                {
                    if (PH.RiverAction[1] == 'F')
                        RiverTally.BetFold++;
                    else if (PH.RiverAction[1] == 'C')
                        RiverTally.BetCall++;
                    else if (PH.RiverAction[1] == 'R')
                        RiverTally.BetRaise++;
                }
                if (PH.RiverAction.Length >= 2 && PH.RiverAction.Contains("R"))
	            {
                    // Example for the river: XRF has its first R at index 1 and an F after it, so
                    // RaiseFold grows.
                    int initialraiser = PH.RiverAction.IndexOf("R");
                    if (initialraiser + 1 != PH.RiverAction.Length)
                    {
                        string facedReRaise = PH.RiverAction.Substring(initialraiser + 1, 1);
                        if (facedReRaise == "F")
                            RiverTally.RaiseFold++;
                        else if (facedReRaise == "C")
                            RiverTally.RaiseCall++;
                        else if (facedReRaise == "R")
                            RiverTally.RaiseRaise++;
                    }
                        
	            }

				// Bet and call amounts are indexed by the PokerAction street value cast to int.
				// Every pair adds to won only when the net result is positive.
				if (PH.SawShowdown)
				{
					if (PH.BetAmount[(int)PokerAction.Preflop] >= 25)
						bigBetPreflopSawShowdown++;
					if (PH.BetAmount[(int)PokerAction.Preflop] >= 25 && PH.NetAmountWon > 0)
						bigBetPreflopWonShowdown++;

					// Example: a flop bet of 15 that reached showdown and won adds to both flop
					// counters. A bet of 14 adds to neither.
					if (PH.BetAmount[(int)PokerAction.Flop] >= 15)
						bigBetFlopSawShowdown++;
					if (PH.BetAmount[(int)PokerAction.Flop] >= 15 && PH.NetAmountWon > 0)
						bigBetFlopWonShowdown++;

					if (PH.BetAmount[(int)PokerAction.Turn] >= 20)
						bigBetTurnSawShowdown++;
					if (PH.BetAmount[(int)PokerAction.Turn] >= 20 && PH.NetAmountWon > 0)
						bigBetTurnWonShowdown++;

					if (PH.BetAmount[(int)PokerAction.River] >= 25)
						bigBetRiverSawShowdown++;
					if (PH.BetAmount[(int)PokerAction.River] >= 25 && PH.NetAmountWon > 0)
						bigBetRiverWonShowdown++;

					// Call amounts use the same four thresholds as the bets.
					if (PH.CallAmount[(int)PokerAction.Preflop] >= 25)
						bigCallPreflopSawShowdown++;
					if (PH.CallAmount[(int)PokerAction.Preflop] >= 25 && PH.NetAmountWon > 0)
						bigCallPreflopWonShowdown++;

					if (PH.CallAmount[(int)PokerAction.Flop] >= 15)
						bigCallFlopSawShowdown++;
					if (PH.CallAmount[(int)PokerAction.Flop] >= 15 && PH.NetAmountWon > 0)
						bigCallFlopWonShowdown++;

					if (PH.CallAmount[(int)PokerAction.Turn] >= 20)
						bigCallTurnSawShowdown++;
					if (PH.CallAmount[(int)PokerAction.Turn] >= 20 && PH.NetAmountWon > 0)
						bigCallTurnWonShowdown++;

					if (PH.CallAmount[(int)PokerAction.River] >= 25)
						bigCallRiverSawShowdown++;
					if (PH.CallAmount[(int)PokerAction.River] >= 25 && PH.NetAmountWon > 0)
						bigCallRiverWonShowdown++;
				}

				// XR anywhere in the flop string counts as a check-raise. Such a string also
				// matches the plain raise test below.
				if (PH.FlopAction.Contains("XR") && PH.SawShowdown)
				{
					flopCheckRaiseSawShowdown++;
					if (PH.NetAmountWon > 0)
						flopCheckRaiseWonShowdown++;
				}
				if (PH.TurnAction.Contains("XR") && PH.SawShowdown)
				{
					turnCheckRaiseSawShowdown++;
					if (PH.NetAmountWon > 0)
						turnCheckRaiseWonShowdown++;
				}
				if (PH.RiverAction.Contains("XR") && PH.SawShowdown)
				{
					riverCheckRaiseSawShowdown++;
					if (PH.NetAmountWon > 0)
						riverCheckRaiseWonShowdown++;
				}
				// Any R in the street string counts, so a hand that raised more than once still
				// adds one.
				if (PH.FlopAction.Contains("R") && PH.SawShowdown)
				{
					flopRaiseSawShowdown++;
					if (PH.NetAmountWon > 0)
						flopRaiseWonShowdown++;
				}
				if (PH.TurnAction.Contains("R") && PH.SawShowdown)
				{
					turnRaiseSawShowdown++;
					if (PH.NetAmountWon > 0)
						turnRaiseWonShowdown++;
				}
				if (PH.RiverAction.Contains("R") && PH.SawShowdown)
				{
					riverRaiseSawShowdown++;
					if (PH.NetAmountWon > 0)
						riverRaiseWonShowdown++;
				}
				// BR or RR anywhere in the string counts as a re-raise. XRR qualifies through RR.
				if ((PH.FlopAction.Contains("BR") || PH.FlopAction.Contains("RR")) && PH.SawShowdown)
				{
					flopReRaiseSawShowdown++;
					if (PH.NetAmountWon > 0)
						flopReRaiseWonShowdown++;
				}
				if ((PH.TurnAction.Contains("BR") || PH.TurnAction.Contains("RR")) && PH.SawShowdown)
				{
					turnReRaiseSawShowdown++;
					if (PH.NetAmountWon > 0)
						turnReRaiseWonShowdown++;
				}
				if ((PH.RiverAction.Contains("BR") || PH.RiverAction.Contains("RR")) && PH.SawShowdown)
				{
					riverReRaiseSawShowdown++;
					if (PH.NetAmountWon > 0)
						riverReRaiseWonShowdown++;
				}

				// C-Betting related.
				if (PH.SawFlop && PH.PreflopAction.Contains("R") && !PH.PreflopAction.Contains("C"))
				{
					// Flop Check Actions.
					if (PH.LastToActOnFlop && PH.FlopAction.Contains("X"))
					{
						// The turn response is chosen by the first of F, C and R found anywhere in
						// the turn string, checked in that order. A turn string RF therefore
						// counts as a fold.
						if (PH.TurnAction.Contains("F"))
							turnFoldIPPassOnFlopCB++;
						else if (PH.TurnAction.Contains("C"))
							turnCallIPPassOnFlopCB++;
						else if (PH.TurnAction.Contains("R"))
							turnRaiseIPPassOnFlopCB++;
					}
					else
					{
						// Out-of-position side: XC is tested before XF and XR, so a string holding
						// several of these pairs counts only the first match in that order.
						if (PH.FlopAction.Contains("XC"))
							flopCheckCallOOPPassOnCB++;
						else if (PH.FlopAction.Contains("XF"))
							flopCheckFoldOOPPassOnCB++;
						else if (PH.FlopAction.Contains("XR"))
							flopCheckRaiseOOPPassOnCB++;
					}

					// The turn split runs only when the player made the flop continuation bet.
					if (PH.FlopContinuationBetMade)
					{
						if (PH.LastToActOnTurn && PH.TurnAction.Contains("X"))
						{
							// River responses are chosen the same way: the first of F, C and R
							// found anywhere in the river string.
							if (PH.RiverAction.Contains("F"))
								riverFoldIPPassOnTurnCB++;
							else if (PH.RiverAction.Contains("C"))
								riverCallIPPassOnTurnCB++;
							else if (PH.RiverAction.Contains("R"))
								riverRaiseIPPassOnTurnCB++;
						}
						else
						{
							// XC is tested before XF and XR here too.
							if (PH.TurnAction.Contains("XC"))
								turnCheckCallOOPPassOnCB++;
							else if (PH.TurnAction.Contains("XF"))
								turnCheckFoldOOPPassOnCB++;
							else if (PH.TurnAction.Contains("XR"))
								turnCheckRaiseOOPPassOnCB++;
						}
					}

				}

				// Index 2 of the preflop string is read as the response to a five-bet. The length
				// test guarantees that index exists. Any letter other than 'F' or 'C' counts as a
				// raise.
				if (PH.RaisedThreeBetPreflop && PH.PreflopAction.Length > 2)
				{
					facedfivebetpreflop++;
					if (PH.PreflopAction[2] == 'F')
						foldedtofivebetpreflop++;
					else if (PH.PreflopAction[2] == 'C')
						calledfivebetpreflop++;
					else
						raisedfivebetpreflop++;

				}
                // Hands whose importer version is 2 only set the skip flag. postFlopAction and the
                // in-position and out-of-position continuation-bet counters are left untouched,
                // and the local tallies are dropped when the method returns.
                if (PH.ThePlayedHand.ImporterVersion == 2)
                {
                    SkipStreetActions = true;
                    
                }
                else
                {
                    // The All slot gets the three street tallies added together, and each street
                    // slot gets its own tally.
                    postFlopAction[(int)PokerAction.All] += FlopTally + RiverTally + TurnTally;
                    postFlopAction[(int)PokerAction.Flop] += FlopTally;
                    postFlopAction[(int)PokerAction.Turn] += TurnTally;
                    postFlopAction[(int)PokerAction.River] += RiverTally;


                    // FlopType_ID values 0 to 9 each add the flop tally to one board-texture slot.
                    // Any other value adds to none.
                    if (PH.FlopType_ID == 0)
                    {
                        postFlopAction[(int)StatsDisplay.rainbow] += FlopTally;
                    }
                    else if (PH.FlopType_ID == 1)
                    {
                        postFlopAction[(int)StatsDisplay.singlesuited] += FlopTally;
                    }
                    else if (PH.FlopType_ID == 2)
                    {
                        postFlopAction[(int)StatsDisplay.rainbow2hs] += FlopTally;
                    }
                    else if (PH.FlopType_ID == 3)
                    {
                        postFlopAction[(int)StatsDisplay.twotone] += FlopTally;
                    }
                    else if (PH.FlopType_ID == 4)
                    {
                        postFlopAction[(int)StatsDisplay.monotone] += FlopTally;
                    }
                    else if (PH.FlopType_ID == 5)
                    {
                        postFlopAction[(int)StatsDisplay.straightdraw] += FlopTally;
                    }
                    else if (PH.FlopType_ID == 6)
                    {
                        postFlopAction[(int)StatsDisplay.pair] += FlopTally;
                    }
                    else if (PH.FlopType_ID == 7)
                    {
                        postFlopAction[(int)StatsDisplay.highcard] += FlopTally;
                    }
                    else if (PH.FlopType_ID == 8)
                    {
                        postFlopAction[(int)StatsDisplay.highpair] += FlopTally;
                    }
                    else if (PH.FlopType_ID == 9)
                    {
                        postFlopAction[(int)StatsDisplay.lowpair] += FlopTally;
                    }

                    // C-Bet Stats
                    if (PH.FlopContinuationBetPossible)
                    {
                        // The potential slot gets the flop tally. Then LastToActOnFlop decides
                        // between the in-position and out-of-position could and did pairs.
                        postFlopAction[(int)PokerAction.StreetFreqPotential] += FlopTally;
                        if (PH.LastToActOnFlop)
                        {
                            couldcbetflopip++;
                            if (PH.FlopContinuationBetMade)
                                cbetflopip++;
                        }
                        else
                        {
                            couldcbetflopoop++;
                            if (PH.FlopContinuationBetMade)
                                cbetflopoop++;
                        }

                    }
                    if (PH.TurnContinuationBetPossible)
                    {
                        // Turn continuation-bet pot slot. A flop of type 4 also feeds a second,
                        // monotone-specific slot.
                        postFlopAction[(int)PokerAction.ConBetPotTurn] += TurnTally;
                        if (PH.FlopType_ID == 4)
                            postFlopAction[(int)StatsDisplay.cpotturnmonotone] += TurnTally;
                        if (PH.LastToActOnTurn)
                        {
                            couldcbetturnip++;
                            if (PH.TurnContinuationBetMade)
                                cbetturnip++;
                        }
                        else
                        {
                            couldcbetturnoop++;
                            if (PH.TurnContinuationBetMade)
                                cbetturnoop++;
                        }
                    }
                    if (PH.RiverContinuationBetPossible)
                    {
                        // The river version follows the same pattern with the river tally.
                        postFlopAction[(int)PokerAction.ConBetPotRiver] += RiverTally;
                        if (PH.FlopType_ID == 4)
                            postFlopAction[(int)StatsDisplay.cpotrivermonotone] += RiverTally;
                        if (PH.LastToActOnRiver)
                        {
                            couldcbetriverip++;
                            if (PH.RiverContinuationBetMade)
                                cbetriverip++;
                        }
                        else
                        {
                            couldcbetriveroop++;
                            if (PH.RiverContinuationBetMade)
                                cbetriveroop++;
                        }
                    }
                    if (PH.FacingFlopContinuationBet)
                    {
                        // The facing-continuation-bet slot gets the tally. Then, by position, fold
                        // is tested, then call, and anything else counts as raise.
                        postFlopAction[(int)PokerAction.ConBetFoldFlop] += FlopTally;
                        if (PH.LastToActOnFlop)
                        {
                            facingflopcbetip++;
                            if (PH.FoldedToFlopContinuationBet)
                                foldtoflopcbetip++;
                            else if (PH.CalledFlopContinuationBet)
                                callflopcbetip++;
                            else
                                raiseflopcbetip++;
                        }
                        else
                        {
                            facingflopcbetoop++;
                            if (PH.FoldedToFlopContinuationBet)
                                foldtoflopcbetoop++;
                            else if (PH.CalledFlopContinuationBet)
                                callflopcbetoop++;
                            else
                                raiseflopcbetoop++;
                        }
                    }

                    if (PH.FacingTurnContinuationBet)
                    {
                        // A flop of type 3 adds the turn tally to an extra two-tone slot before
                        // the position split.
                        postFlopAction[(int)PokerAction.ConBetFoldTurn] += TurnTally;
                        if (PH.FlopType_ID == 3)
                            postFlopAction[(int)StatsDisplay.conbetfoldturntwotonetcbt] += TurnTally;
                        
                        if (PH.LastToActOnTurn)
                        {
                            facingturncbetip++;
                            if (PH.FoldedToTurnContinuationBet)
                                foldtoturncbetip++;
                            else if (PH.CalledTurnContinuationBet)
                                callturncbetip++;
                            else
                                raiseturncbetip++;
                        }
                        else
                        {
                            facingturncbetoop++;
                            if (PH.FoldedToTurnContinuationBet)
                                foldtoturncbetoop++;
                            else if (PH.CalledTurnContinuationBet)
                                callturncbetoop++;
                            else
                                raiseturncbetoop++;
                        }
                    }
                    if (PH.FacingRiverContinuationBet)
                    {
                        // The river version also adds an extra two-tone slot for flop type 3.
                        postFlopAction[(int)PokerAction.ConBetFoldRiver] += RiverTally;
                        if (PH.FlopType_ID == 3)
                            postFlopAction[(int)StatsDisplay.conbetfoldrivertwotone] += RiverTally;
                        if(PH.LastToActOnRiver)
                        {
                            facingrivercbetip++;
                            if (PH.FoldedToRiverContinuationBet)
                                foldtorivercbetip++;
                            else if (PH.CalledRiverContinuationBet)
                                callrivercbetip++;
                            else
                                raiserivercbetip++;
                        }
                        else
                        {
                            facingrivercbetoop++;
                            if (PH.FoldedToRiverContinuationBet)
                                foldtorivercbetoop++;
                            else if (PH.CalledRiverContinuationBet)
                                callrivercbetoop++;
                            else
                                raiserivercbetoop++;
                        }
                    }

                    // Check-Raise Stats.
                    if (PH.FlopAction.StartsWith("XR"))
                        postFlopAction[(int)StatsDisplay.raisedqfround] += TurnTally;
                    else if (PH.FlopAction.Contains("R"))
                        postFlopAction[(int)StatsDisplay.raisedtwothreerounds] += TurnTally;

                    // Like the flop pair above it, a turn starting with XR adds the river tally to
                    // one slot, and any other turn raise goes to the other. A single hand fills at
                    // most one of the two.
                    if (PH.TurnAction.StartsWith("XR"))
                        postFlopAction[(int)StatsDisplay.raisedturn] += RiverTally;
                    else if (PH.TurnAction.Contains("R"))
                        postFlopAction[(int)StatsDisplay.raisedrivernotturn] += RiverTally;

                    // Pass on a C-Bet Stats
                    // Could c-bet the flop but passed.
                    if (PH.FlopContinuationBetPossible && !PH.FlopContinuationBetMade && PH.LastToActOnFlop)
                        postFlopAction[(int)StatsDisplay.passoncbetooptotal] += TurnTally;

                    // Could c-bet the turn but passed.
                    if (PH.TurnContinuationBetPossible && !PH.TurnContinuationBetMade && PH.LastToActOnTurn)
                        postFlopAction[(int)StatsDisplay.passontcbetooptotal] += RiverTally;

                    // Last to act on the flop without facing a c-bet.
                    if (PH.LastToActOnFlop && !PH.FacingFlopContinuationBet)
                        postFlopAction[(int)StatsDisplay.passoncbetiptotal] += FlopTally;

                    // We were last to act after checking, but our opponent cbet the flop and we called. Also didn't face a turn cbet.
                    if (PH.LastToActOnTurn && PH.FacingFlopContinuationBet && !PH.FacingTurnContinuationBet && PH.FlopAction.EndsWith("C"))
                        postFlopAction[(int)StatsDisplay.passontcbetiptotal] += TurnTally;

                    // We were last to act after checking, but our opponent cbet the turn and we called. Also didn't face a river cbet.
                    if (PH.LastToActOnRiver && PH.FacingTurnContinuationBet && !PH.FacingRiverContinuationBet && PH.TurnAction.EndsWith("C") )
                        postFlopAction[(int)StatsDisplay.passonrcbetiptotal] += RiverTally;


                    // Not last to act on the turn and didn't face a flop c-bet.
                    if (!PH.LastToActOnTurn && !PH.FacingFlopContinuationBet)
                        postFlopAction[(int)StatsDisplay.facingcbetfoldedtoatotal] += TurnTally;

                    // Faced a flop c-bet, no turn c-bet, and checked the turn.
                    if (!PH.LastToActOnRiver && PH.FacingFlopContinuationBet && !PH.FacingTurnContinuationBet && PH.TurnAction == "X")
                        postFlopAction[(int)StatsDisplay.passoncbetfacingcbetfoldedtoatotal] += RiverTally;

                    // Called Preflop And Saw the Flop
                    if (PH.LimpPreflop)
                    {
                        // This slot is updated field by field rather than by adding a tally. Count
                        // grows for every limp, then the first two preflop letters pick CallFold,
                        // CallCall or CallRaise.
                        postFlopAction[(int)StatsDisplay.calledpreflopsaw].Count++;
                        // Because prefixes are tested, a preflop string of just C adds only to
                        // Count.
                        if (PH.PreflopAction.StartsWith("CF"))
                            postFlopAction[(int)StatsDisplay.calledpreflopsaw].CallFold++;
                        else if (PH.PreflopAction.StartsWith("CC"))
                            postFlopAction[(int)StatsDisplay.calledpreflopsaw].CallCall++;
                        else if (PH.PreflopAction.StartsWith("CR"))
                            postFlopAction[(int)StatsDisplay.calledpreflopsaw].CallRaise++;
                    }

                    if (PH.SeatPosition == SeatPositionType.SmallBlind && PH.PreFlopActionStatus == (int)PreFlopActionType.Unopened && PH.PreflopAction.StartsWith("C"))
                    {
                        // Small blind that completed an unopened pot, with the same prefix split
                        // into the same fields.
                        postFlopAction[(int)StatsDisplay.sbfoldedpreflopsaw].Count++;
                        if (PH.PreflopAction.StartsWith("CF"))
                            postFlopAction[(int)StatsDisplay.sbfoldedpreflopsaw].CallFold++;
                        else if (PH.PreflopAction.StartsWith("CC"))
                            postFlopAction[(int)StatsDisplay.sbfoldedpreflopsaw].CallCall++;
                        else if (PH.PreflopAction.StartsWith("CR"))
                            postFlopAction[(int)StatsDisplay.sbfoldedpreflopsaw].CallRaise++;
                    }

                    // Vs. Continuation Bets Included in TCBT
                    if (PH.FacingTurnContinuationBet && PH.CalledTurnContinuationBet && PH.TurnAction.StartsWith("X"))
                        postFlopAction[(int)StatsDisplay.skippedrivercbetfacedtcb] += RiverTally;
                    // A called flop continuation bet after checking first on the flop adds the
                    // turn tally. The line above does the same for the turn into the river tally.
                    if (PH.FacingFlopContinuationBet && PH.CalledFlopContinuationBet && PH.FlopAction.StartsWith("X"))
                        postFlopAction[(int)StatsDisplay.skippedtcbetfacedfcb] += TurnTally;

                    // Flop type 1, with the player not last to act and the flop string starting
                    // with a check or a bet, adds the flop tally.
                    if (!PH.LastToActOnFlop && PH.FlopType_ID == 1 && (PH.FlopAction.StartsWith("X") || PH.FlopAction.StartsWith("B")))
                        postFlopAction[(int)StatsDisplay.cutofffoldsbopponent] += FlopTally;
                }
			}
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gives the label stored in the hole-card lists. It returns the dealt cards' short form
        /// when any cards are known, and otherwise a word built from the last street reached and
        /// the result.
        /// </summary>
        private string AddTrackedCards(PlayerHand PH)
        {
            if (PH.DealtCards.CardCount > 0)
                return PH.DealtCards.ToShortString();
            else
            {
                // A net result of zero gets a loss label. Example: unknown cards, flop and turn
                // seen but not the river, and a net of -5 give TLoss.
                if (PH.NetAmountWon > 0)
                {
                    // The checks run from preflop outward, so the first street not seen names the
                    // label. A hand that saw the river and reached showdown gets SDWin.
                    if (!PH.SawFlop)
                        return "PFWin";
                    else if (!PH.SawTurn)
                        return "FWin";
                    else if (!PH.SawRiver)
                        return "TWin";
                    else if (!PH.SawShowdown)
                        return "RWin";
                    else
                        return "SDWin";
                }
                else
                {
                    // Same street order as the win branch, so a hand folded preflop with unknown
                    // cards gets PFLoss.
                    if (!PH.SawFlop)
                        return "PFLoss";
                    else if (!PH.SawTurn)
                        return "FLoss";
                    else if (!PH.SawRiver)
                        return "TLoss";
                    else if (!PH.SawShowdown)
                        return "RLoss";
                    else
                        return "SDLoss";
                }
            }
        }

        #endregion
    }
}
