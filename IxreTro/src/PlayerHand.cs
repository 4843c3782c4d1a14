/*
 * Holds one player's record of a single poker hand: seat and position, stack, money won and
 * wagered, stated and calculated tournament results, per-street action strings and amounts, and
 * many preflop and continuation-bet flags. Most members are plain fields behind get/set properties
 * that outside code fills in. The computed properties combine these fields with the parent Hand in
 * ThePlayedHand, which supplies blinds, antes, player count, pot sizes per street, board cards and
 * the other players. The four-element arrays hold one slot per street; streetActions, betAmount
 * and callAmount are read with index 0 as preflop through 3 as river. ThePlayedHand and the action
 * fields need to be set before the derived values are read, and computed properties that can fail
 * catch the exception and return 0 or -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace IxreTro
{
	public class PlayerHand
	{
		#region Member Variable Declarations
		/// <summary>
		/// Starts as a new Hand so the derived properties that read blinds, antes, pot sizes, board
		/// cards and the player list have an object to read before the owning hand is assigned
		/// through ThePlayedHand.
		/// </summary>
		private Hand							thePlayedHand									= new Hand();
		private decimal							calculatedRake;
		private bool							couldHaveFacedFlopContinuationBetButOpponentCheckedInPosition	= false;
		private bool							couldHaveFacedTurnContinuationBetButOpponentCheckedInPosition	= false;
		private bool							couldHaveFacedRiverContinuationBetButOpponentCheckedInPosition	= false;
		private bool							couldHaveFacedFlopContinuationBetButOpponentCheckedOutOfPosition = false;
		private bool							couldHaveFacedTurnContinuationBetButOpponentCheckedOutOfPosition = false;
		private bool							couldHaveFacedRiverContinuationBetButOpponentCheckedOutOfPosition = false;
		/// <summary>
		/// The calculated tournament values start at 0 and false, while their stated counterparts
		/// below use other defaults; both sets are only stored and returned here.
		/// </summary>
		private int								calculatedTourneyFinishPosition					= 0;
		private bool							calculatedTourneyOverForPlayer					= false;
		private decimal							calculatedTourneyWinnings						= 0;
		/// <summary>
		/// The stated values start at marker defaults: DateTime.MinValue for the times, -1 for the
		/// finish position and null for the over flag, so a stated 0 or false can be told apart
		/// from one that was never set.
		/// </summary>
		private DateTime							statedTourneyStart								= DateTime.MinValue;
		private DateTime							statedTourneyEnd								= DateTime.MinValue;
		private int								statedTourneyFinishPosition						= -1;
		private bool?							statedTourneyOverForPlayer						= null;
		private decimal							statedTourneyRebuys								= 0;
		private decimal							statedTourneyICMWinnings						= 0;
		private decimal						statedTourneyWinnings							= 0;
		private string							playerName										= "";
		private int								player_ID										= 0;
		private int								seatNumber										= 0;
		/// <summary>
		/// Per-street relative positions start at -1, while the overall relativePosition starts at
		/// 0; the class itself only stores and returns them.
		/// </summary>
		private int								flopRelativePosition							= -1;
		private int								turnRelativePosition							= -1;
		private int								riverRelativePosition							= -1;
		private int								relativePosition								= 0;
		private bool							lastToActOnFlop									= false;
		private bool							lastToActOnTurn									= false;
		private bool							lastToActOnRiver								= false;
		/// <summary>
		/// Starts at -1 until outside code sets a seat distance from the button.
		/// </summary>
		private int								offTheButton									= -1;
		private SeatPositionType				seatPosition;
		private DateTime						gameDate;
		private decimal						stackSize										= 0;
		private decimal						effectiveStackSize								= 0;
		/// <summary>
		/// Starts empty; a CardCount of 0 makes every draw and made-hand property below return -1
		/// without calling the hand evaluator.
		/// </summary>
		private Cards							dealtCards										= new Cards();
		private int								totalPreflopBets								= 0;
		private int								totalPreflopCalls								= 0;
		private int								totalFlopBets									= 0;
		private int								totalFlopCalls									= 0;
		private int								totalTurnBets									= 0;
		private int								totalTurnCalls									= 0;
		private int								totalRiverBets									= 0;
		private int								totalRiverCalls									= 0;
		private bool							isHero											= false;
		/// <summary>
		/// Maps a player name to a decimal amount; VsPlayerXML writes one element per entry in the
		/// dictionary's enumeration order.
		/// </summary>
		private Dictionary<string, decimal>	vsPlayer										= new Dictionary<string, decimal>();
		private decimal						amountWagered									= 0;
		private decimal						amountWon										= 0;
		private decimal						icmDollarsWon									= 0;
		private decimal						sklanskyDollarsWon								= 0;
		/// <summary>
		/// Defaults to -1.0 until an all-in EV is assigned.
		/// </summary>
		private double							allinEV											= -1.0d;
		private double							flopEquityAgainstRandom							= 0.0d;
		private double							turnEquityAgainstRandom							= 0.0d;
		private double							riverEquityAgainstRandom						= 0.0d;
		/// <summary>
		/// vPIP, pFR and playedHand, together with amountWagered and amountWon, are the only fields
		/// the DataRow constructor fills in.
		/// </summary>
		private bool							vPIP											= false;
		private bool							pFR												= false;
		private bool							playedHand										= false;
		/// <summary>
		/// One flag per street; the class only stores the array and hands it out by reference, so
		/// callers can write single slots through the property.
		/// </summary>
		private bool[]							streetUnopened									= new bool[4];
		private bool							sawFlop											= false;
		private bool							sawTurn											= false;
		private bool							sawRiver										= false;
		private bool							sawShowdown										= false;
		/// <summary>
		/// Live and dead blinds are kept apart but summed by BlindAmountPosted, which the
		/// stack-to-pot ratios subtract from the starting stack.
		/// </summary>
		private decimal						liveBlindAmountPosted							= 0;
		private decimal						deadBlindAmountPosted							= 0;
		private bool[]							wasCheckRaised									= new bool[4];
		private bool[]							wasDonkBet										= new bool[4];
		private bool[]							wasFacingBetAndRaise							= new bool[4];
		private bool[]							wasFacingBetAndCall								= new bool[4];
		private bool[]							didDonkBet										= new bool[4];
		/// <summary>
		/// Per-street sizes as percentages of the pot, stored as doubles; nothing in this class
		/// derives them.
		/// </summary>
		private double[]						facingBetSizeAsPercentageOfPot					= new double[4];
		private double[]						facingRaiseSizeAsPercentageOfPot				= new double[4];
		private double[]						raiseSizeAsPercentageOfPot						= new double[4];
		/// <summary>
		/// Per-action sequences for each street in big blinds, one list for pot sizes, one for the
		/// amount the player faced and one for the player's own amount; each list starts empty.
		/// </summary>
		private List<double>					preflopPotSizesPerActionInBBs					= new List<double>();
		private List<double>					preflopBetOrRaisedFacingPlayerPerActionInBBs	= new List<double>();
		private List<double>					preflopPlayerActionAmountInBBs					= new List<double>();
		private List<double>					flopPotSizesPerActionInBBs						= new List<double>();
		private List<double>					flopBetOrRaisedFacingPlayerPerActionInBBs		= new List<double>();
		private List<double>					flopPlayerActionAmountInBBs						= new List<double>();
		private List<double>					turnPotSizesPerActionInBBs						= new List<double>();
		private List<double>					turnBetOrRaisedFacingPlayerPerActionInBBs		= new List<double>();
		private List<double>					turnPlayerActionAmountInBBs						= new List<double>();
		private List<double>					riverPotSizesPerActionInBBs						= new List<double>();
		private List<double>					riverBetOrRaisedFacingPlayerPerActionInBBs		= new List<double>();
		private List<double>					riverPlayerActionAmountInBBs					= new List<double>();
		/// <summary>
		/// Action letters per street; the code below reads 'C', 'R', 'X' and 'F' out of these
		/// strings, and a null slot is read back as four spaces by the street action properties.
		/// </summary>
		private string[]						streetActions									= new string[4];
		private double[]						betSizeAsPercentageOfPot						= new double[4];
		private bool							checkedThisRound								= false;
		private bool							didFold											= false;
		/// <summary>
		/// Per-street amounts put in by betting and by calling; the stack-to-pot ratios subtract
		/// the slots of every street before the one measured to get the stack left at that street.
		/// </summary>
		private decimal[]						betAmount										= new decimal[4];
		private decimal[]						callAmount										= new decimal[4];
		private bool							flopContinuationBetPossible						= false;
		private bool							turnContinuationBetPossible						= false;
		private bool							riverContinuationBetPossible					= false;
		private bool							flopContinuationBetMade							= false;
		private bool							turnContinuationBetMade							= false;
		private bool							riverContinuationBetMade						= false;
		private bool							facingFlopContinuationBet						= false;
		private bool							facingTurnContinuationBet						= false;
		private bool							foldedToFlopContinuationBet						= false;
		private bool							foldedToTurnContinuationBet						= false;
		private bool							calledFlopContinuationBet						= false;
		private bool							calledTurnContinuationBet						= false;
		private bool							raisedFlopContinuationBet						= false;
		private bool							raisedTurnContinuationBet						= false;
		private bool							facingRiverContinuationBet						= false;
		private bool							foldedToRiverContinuationBet					= false;
		private bool							calledRiverContinuationBet						= false;
		private bool							raisedRiverContinuationBet						= false;
		private bool							smallBlindStealAttempted						= false;
		private bool							smallBlindStealDefended							= false;
		private bool							smallBlindStealReRaised							= false;
		private bool							bigBlindStealAttempted							= false;
		private bool							bigBlindStealDefended							= false;
		private bool							bigBlindStealReRaised							= false;
		/// <summary>
		/// Starts at -1; values 0 to 5 are named by PreFlopActionStatusName and drive
		/// CouldColdCall, CouldThreeBet, CouldSqueeze and FacingTwoPreflopRaisers.
		/// </summary>
		private int								preFlopActionStatus								= -1;
		/// <summary>
		/// -1 marks that no first preflop action has been recorded yet; the property setter only
		/// writes while the field still holds -1.
		/// </summary>
		private int								preFlopFirstAction								= -1;
		private bool							threeBetPreflop									= false;
		private bool							facedThreeBetPreflop							= false;
		private bool							foldedToThreeBetPreflop							= false;
		private bool							foldedToFourBetPreflop							= false;
		private bool							calledThreeBetPreflop							= false;
		private bool							raisedThreeBetPreflop							= false;
		private bool							facedFourBetPreflop								= false;
		private bool							calledFourBetPreflop							= false;
		private bool							raisedFourBetPreflop							= false;
		private bool							limpPreflop										= false;
		private bool							limpReraised									= false;
		private bool							twoPreflopRaises								= false;
		#endregion

		/// <summary>
		/// Fills in only the played, VPIP, PFR and money fields from the row; every other field
		/// keeps its declared default.
		/// </summary>
		public PlayerHand(DataRow PlayerHandDataRow)
		{
			// When the PlayedHand column converts to false, the object keeps playedHand false and
			// zero money amounts; a DBNull in any of the read columns makes Convert throw.
			if (Convert.ToBoolean(PlayerHandDataRow["PlayedHand"]))
			{
				this.playedHand = true;

				this.vPIP = Convert.ToBoolean(PlayerHandDataRow["DidVPIP"]);
				this.pFR = Convert.ToBoolean(PlayerHandDataRow["DidPFR"]);
				this.amountWagered = Convert.ToDecimal(PlayerHandDataRow["TotalAmountWagered"]);
				this.amountWon = Convert.ToDecimal(PlayerHandDataRow["TotalAmountWon"]);
			}
		}

		/// <summary>
		/// Leaves every field at its default so the caller can set each property afterwards.
		/// </summary>
		public PlayerHand() { }

		#region Properties

		public Hand ThePlayedHand
		{
			get { return thePlayedHand; }
			set { thePlayedHand = value; }
		}

		public decimal CalculatedRake
		{
			get { return calculatedRake; }
			set { calculatedRake = value; }
		}

		public bool CouldHaveFacedFlopContinuationBetButOpponentCheckedInPosition
		{
			get { return this.couldHaveFacedFlopContinuationBetButOpponentCheckedInPosition; }
			set { this.couldHaveFacedFlopContinuationBetButOpponentCheckedInPosition = value; }
		}
		public bool CouldHaveFacedTurnContinuationBetButOpponentCheckedInPosition
		{
			get { return this.couldHaveFacedTurnContinuationBetButOpponentCheckedInPosition; }
			set { this.couldHaveFacedTurnContinuationBetButOpponentCheckedInPosition = value; }
		}
		public bool CouldHaveFacedRiverContinuationBetButOpponentCheckedInPosition
		{
			get { return this.couldHaveFacedRiverContinuationBetButOpponentCheckedInPosition; }
			set { this.couldHaveFacedRiverContinuationBetButOpponentCheckedInPosition = value; }
		}
		public bool CouldHaveFacedFlopContinuationBetButOpponentCheckedOutOfPosition
		{
			get { return this.couldHaveFacedFlopContinuationBetButOpponentCheckedOutOfPosition; }
			set { this.couldHaveFacedFlopContinuationBetButOpponentCheckedOutOfPosition = value; }
		}
		public bool CouldHaveFacedTurnContinuationBetButOpponentCheckedOutOfPosition
		{
			get { return this.couldHaveFacedTurnContinuationBetButOpponentCheckedOutOfPosition; }
			set { this.couldHaveFacedTurnContinuationBetButOpponentCheckedOutOfPosition = value; }
		}
		public bool CouldHaveFacedRiverContinuationBetButOpponentCheckedOutOfPosition
		{
			get { return this.couldHaveFacedRiverContinuationBetButOpponentCheckedOutOfPosition; }
			set { this.couldHaveFacedRiverContinuationBetButOpponentCheckedOutOfPosition = value; }
		}

		public int CalculatedTourneyFinishPosition
		{
			get { return this.calculatedTourneyFinishPosition; }
			set { this.calculatedTourneyFinishPosition = value; }
		}
		public bool CalculatedTourneyOverForPlayer
		{
			get { return this.calculatedTourneyOverForPlayer; }
			set { this.calculatedTourneyOverForPlayer = value; }
		}
		public decimal CalculatedTourneyWinnings
		{
			get { return this.calculatedTourneyWinnings; }
			set { this.calculatedTourneyWinnings = value; }
		}
		public DateTime StatedTourneyStart
		{
			get { return this.statedTourneyStart; }
			set { this.statedTourneyStart = value; }
		}
		public DateTime StatedTourneyEnd
		{
			get { return this.statedTourneyEnd; }
			set { this.statedTourneyEnd = value; }
		}
		public int StatedTourneyFinishPosition
		{
			get { return this.statedTourneyFinishPosition; }
			set { this.statedTourneyFinishPosition = value; }
		}
		public bool? StatedTourneyOverForPlayer
		{
			get { return this.statedTourneyOverForPlayer; }
			set { this.statedTourneyOverForPlayer = value; }
		}
		public decimal StatedTourneyRebuys
		{
			get { return this.statedTourneyRebuys; }
			set { this.statedTourneyRebuys = value; }
		}
		public decimal StatedTourneyICMWinnings
		{
			get { return this.statedTourneyICMWinnings; }
			set { this.statedTourneyICMWinnings = value; }
		}
		public decimal StatedTourneyWinnings
		{
			get { return this.statedTourneyWinnings; }
			set { this.statedTourneyWinnings = value; }
		}

		public string PlayerName
		{
			get { return playerName; }
			set { playerName = value; }
		}
		public int Player_ID
		{
			get { return player_ID; }
			set { player_ID = value; }
		}
		public int SeatNumber
		{
			get { return seatNumber; }
			set { seatNumber = value; }
		}
		public int FlopRelativePosition
		{
			get { return flopRelativePosition; }
			set { flopRelativePosition = value; }
		}
		public int TurnRelativePosition
		{
			get { return turnRelativePosition; }
			set { turnRelativePosition = value; }
		}
		public int RiverRelativePosition
		{
			get { return riverRelativePosition; }
			set { riverRelativePosition = value; }
		}
		public int RelativePosition
		{
			get { return relativePosition; }
			set { relativePosition = value; }
		}
		public bool LastToActOnFlop
		{
			get { return lastToActOnFlop; }
			set { lastToActOnFlop = value; }
		}
		public bool LastToActOnTurn
		{
			get { return lastToActOnTurn; }
			set { lastToActOnTurn = value; }
		}
		public bool LastToActOnRiver
		{
			get { return lastToActOnRiver; }
			set { lastToActOnRiver = value; }
		}
		public int OffTheButton
		{
			get { return offTheButton; }
			set { offTheButton = value; }
		}
		public SeatPositionType SeatPosition
		{
			get { return seatPosition; }
			set { seatPosition = value; }
		}
		public DateTime GameDate
		{
			get { return gameDate; }
			set { gameDate = value; }
		}
		public decimal StackSize
		{
			get { return stackSize; }
			set { stackSize = value; }
		}
		public decimal EffectiveStackSize
		{
			get { return effectiveStackSize; }
			set { effectiveStackSize = value; }
		}
		/// <summary>
		/// Divides the effective stack by the big blind, for example 150 / 2 = 75; a big blind of
		/// zero or less gives 0 instead of a division error.
		/// </summary>
		public decimal EffectiveStackSizeInBBs
		{
			get
			{
				if (thePlayedHand.BigBlindAmount > 0)
					return effectiveStackSize / thePlayedHand.BigBlindAmount;
				else
					return 0;
			}
		}
		/// <summary>
		/// Computes stack / (ante × players + big blind + small blind); for example 3000 / (25 × 9
		/// + 100 + 50) = 3000 / 375 = 8. A denominator of zero or less gives 0.
		/// </summary>
		public decimal StackSizeInM
		{
			get
			{
				if ((thePlayedHand.AnteAmount * (decimal)thePlayedHand.NumberOfPlayers + thePlayedHand.BigBlindAmount + thePlayedHand.SmallBlindAmount) > 0)
					return stackSize / (thePlayedHand.AnteAmount * (decimal)thePlayedHand.NumberOfPlayers + thePlayedHand.BigBlindAmount + thePlayedHand.SmallBlindAmount);
				else
					return 0;
			}
		}
		/// <summary>
		/// Same guard as EffectiveStackSizeInBBs but on the starting stack, for example 300 / 2 =
		/// 150.
		/// </summary>
		public decimal StackSizeInBBs
		{
			get
			{
				if (thePlayedHand.BigBlindAmount > 0)
					return stackSize / thePlayedHand.BigBlindAmount;
				else
					return 0;
			}
		}
		public Cards DealtCards
		{
			get { return dealtCards; }
			set { dealtCards = value; }
		}
		/// <summary>
		/// Returns the first of flop, turn and river whose action string is blank, but only when
		/// the player reached showdown; unset slots read as four spaces and so count as blank. For
		/// example preflop "RC", no flop action and sawShowdown gives 1. Without showdown, or with
		/// all three actions present, it returns 0.
		/// </summary>
		public int StreetWentAllIn
		{
			get
			{
				if (this.FlopAction.Trim() == "" && this.sawShowdown)
					return 1;
				else if (this.TurnAction.Trim() == "" && this.sawShowdown)
					return 2;
				else if (this.RiverAction.Trim() == "" && this.sawShowdown)
					return 3;
				else
					return 0;
			}
		}
		public int TotalPreflopBets
		{
			get { return this.totalPreflopBets; }
			set { this.totalPreflopBets = value; }
		}
		public int TotalPreflopCalls
		{
			get { return this.totalPreflopCalls; }
			set { this.totalPreflopCalls = value; }
		}
		public int TotalFlopBets
		{
			get { return this.totalFlopBets; }
			set { this.totalFlopBets = value; }
		}
		public int TotalFlopCalls
		{
			get { return this.totalFlopCalls; }
			set { this.totalFlopCalls = value; }
		}
		public int TotalTurnBets
		{
			get { return this.totalTurnBets; }
			set { this.totalTurnBets = value; }
		}
		public int TotalTurnCalls
		{
			get { return this.totalTurnCalls; }
			set { this.totalTurnCalls = value; }
		}
		public int TotalRiverBets
		{
			get { return this.totalRiverBets; }
			set { this.totalRiverBets = value; }
		}
		public int TotalRiverCalls
		{
			get { return this.totalRiverCalls; }
			set { this.totalRiverCalls = value; }
		}

		public bool IsHero
		{
			get { return this.isHero; }
			set { this.isHero = value; }
		}

		/// <summary>
		/// The getter hands out the live dictionary, so changes a caller makes through it appear in
		/// VsPlayerXML; the setter replaces the dictionary outright.
		/// </summary>
		public Dictionary<string, decimal> VsPlayer
		{
			get { return this.vsPlayer; }
			set { this.vsPlayer = value; }
		}

		/// <summary>
		/// Builds the vs-player amounts as a &lt;Players&gt; element. Names are XML-escaped, and
		/// amounts use the current culture with two decimals.
		/// </summary>
		public string VsPlayerXML
		{
			get
			{
				StringBuilder theBuilder = new StringBuilder();

				theBuilder.Append("<Players>");

				// An empty dictionary yields just "<Players></Players>".
				foreach (KeyValuePair<string, decimal> entry in vsPlayer)
				{
					theBuilder.Append("<Player Name=\"" + System.Security.SecurityElement.Escape(entry.Key) + "\" Amount=\"" + entry.Value.ToString("0.00") + "\"/>");
				}

				theBuilder.Append("</Players>");

				return theBuilder.ToString();
			}
		}

		/// <summary>
		/// Winnings minus the amount put in, for example 30 - 12 = 18; a losing hand gives a
		/// negative value.
		/// </summary>
		public decimal NetAmountWon
		{
			get { return this.amountWon - this.amountWagered; }
		}

		/// <summary>
		/// Net amount in big blinds, for example (0 - 10) / 2 = -5; a zero big blind makes the
		/// decimal division throw, and that or any other exception is caught and turned into 0.
		/// </summary>
		public decimal NetBBAmountWon
		{
			get
			{
				try
				{
					return (this.amountWon - this.amountWagered) / this.thePlayedHand.BigBlindAmount;
				}
				catch
				{
					return 0.0M;
				}
			}
		}

		public decimal AmountWagered
		{
			get { return this.amountWagered; }
			set { this.amountWagered = value; }
		}

		public decimal AmountWon
		{
			get { return this.amountWon; }
			set { this.amountWon = value; }
		}

		public decimal IcmDollarsWon
		{
			get { return this.icmDollarsWon; }
			set { this.icmDollarsWon = value; }
		}

		public decimal SklanskyDollarsWon
		{
			get { return this.sklanskyDollarsWon; }
			set { this.sklanskyDollarsWon = value; }
		}

		public double AllInEv
		{
			get { return this.allinEV; }
			set { this.allinEV = value; }
		}

		public double FlopEquityAgainstRandom
		{
			get { return this.flopEquityAgainstRandom; }
			set { this.flopEquityAgainstRandom = value; }
		}

		public double TurnEquityAgainstRandom
		{
			get { return this.turnEquityAgainstRandom; }
			set { this.turnEquityAgainstRandom = value; }
		}

		public double RiverEquityAgainstRandom
		{
			get { return this.riverEquityAgainstRandom; }
			set { this.riverEquityAgainstRandom = value; }
		}

		public bool VPIP
		{
			get { return this.vPIP; }
			set { this.vPIP = value; }
		}
		public bool PFR
		{
			get { return this.pFR; }
			set { this.pFR = value; }
		}
		public bool PlayedHand
		{
			get { return this.playedHand; }
			set { this.playedHand = value; }
		}
		public bool[] StreetUnopened
		{
			get { return this.streetUnopened; }
			set { this.streetUnopened = value; }
		}
		public bool SawFlop
		{
			get { return this.sawFlop; }
			set { this.sawFlop = value; }
		}
		public bool SawTurn
		{
			get { return this.sawTurn; }
			set { this.sawTurn = value; }
		}
		public bool SawRiver
		{
			get { return this.sawRiver; }
			set { this.sawRiver = value; }
		}
		public bool SawShowdown
		{
			get { return this.sawShowdown; }
			set { this.sawShowdown = value; }
		}
		/// <summary>
		/// Checks from the latest stage down, so showdown gives 4 even when sawRiver was never set;
		/// 0 means no flop was seen.
		/// </summary>
		public int MaxStreetSeen
		{
			get
			{
				if (this.SawShowdown)
					return 4;
				else if (this.SawRiver)
					return 3;
				else if (this.SawTurn)
					return 2;
				else if (this.SawFlop)
					return 1;
				else
					return 0;
			}
		}

		public decimal LiveBlindAmountPosted
		{
			get { return this.liveBlindAmountPosted; }
			set { this.liveBlindAmountPosted = value; }
		}
		public decimal DeadBlindAmountPosted
		{
			get { return this.deadBlindAmountPosted; }
			set { this.deadBlindAmountPosted = value; }
		}
		/// <summary>
		/// Sum of both posted blind parts, used by the stack-to-pot ratios below.
		/// </summary>
		public decimal BlindAmountPosted
		{
			get { return this.liveBlindAmountPosted + this.deadBlindAmountPosted; }
		}

		public bool[] WasCheckRaised
		{
			get { return this.wasCheckRaised; }
			set { this.wasCheckRaised = value; }
		}
		public bool[] WasDonkBet
		{
			get { return this.wasDonkBet; }
			set { this.wasDonkBet = value; }
		}
		public bool[] WasFacingBetAndRaise
		{
			get { return this.wasFacingBetAndRaise; }
			set { this.wasFacingBetAndRaise = value; }
		}
		public bool[] WasFacingBetAndCall
		{
			get { return this.wasFacingBetAndCall; }
			set { this.wasFacingBetAndCall = value; }
		}
		public bool[] DidDonkBet
		{
			get { return this.didDonkBet; }
			set { this.didDonkBet = value; }
		}
		public double[] FacingBetSizeAsPercentageOfPot
		{
			get { return this.facingBetSizeAsPercentageOfPot; }
			set { this.facingBetSizeAsPercentageOfPot = value; }
		}
		public double[] FacingRaiseSizeAsPercentageOfPot
		{
			get { return this.facingRaiseSizeAsPercentageOfPot; }
			set { this.facingRaiseSizeAsPercentageOfPot = value; }
		}
		public double[] RaiseSizeAsPercentageOfPot
		{
			get { return this.raiseSizeAsPercentageOfPot; }
			set { this.raiseSizeAsPercentageOfPot = value; }
		}
		public List<double> PreflopPotSizesPerActionInBBs
		{
			get { return this.preflopPotSizesPerActionInBBs; }
			set { this.preflopPotSizesPerActionInBBs = value; }
		}
		public List<double> PreflopBetOrRaisedFacingPlayerPerActionInBBs
		{
			get { return this.preflopBetOrRaisedFacingPlayerPerActionInBBs; }
			set { this.preflopBetOrRaisedFacingPlayerPerActionInBBs = value; }
		}
		public List<double> PreflopPlayerActionAmountInBBs
		{
			get { return this.preflopPlayerActionAmountInBBs; }
			set { this.preflopPlayerActionAmountInBBs = value; }
		}
		public List<double> FlopPotSizesPerActionInBBs
		{
			get { return this.flopPotSizesPerActionInBBs; }
			set { this.flopPotSizesPerActionInBBs = value; }
		}
		public List<double> FlopBetOrRaisedFacingPlayerPerActionInBBs
		{
			get { return this.flopBetOrRaisedFacingPlayerPerActionInBBs; }
			set { this.flopBetOrRaisedFacingPlayerPerActionInBBs = value; }
		}
		public List<double> FlopPlayerActionAmountInBBs
		{
			get { return this.flopPlayerActionAmountInBBs; }
			set { this.flopPlayerActionAmountInBBs = value; }
		}
		public List<double> TurnPotSizesPerActionInBBs
		{
			get { return this.turnPotSizesPerActionInBBs; }
			set { this.turnPotSizesPerActionInBBs = value; }
		}
		public List<double> TurnBetOrRaisedFacingPlayerPerActionInBBs
		{
			get { return this.turnBetOrRaisedFacingPlayerPerActionInBBs; }
			set { this.turnBetOrRaisedFacingPlayerPerActionInBBs = value; }
		}
		public List<double> TurnPlayerActionAmountInBBs
		{
			get { return this.turnPlayerActionAmountInBBs; }
			set { this.turnPlayerActionAmountInBBs = value; }
		}
		public List<double> RiverPotSizesPerActionInBBs
		{
			get { return this.riverPotSizesPerActionInBBs; }
			set { this.riverPotSizesPerActionInBBs = value; }
		}
		public List<double> RiverBetOrRaisedFacingPlayerPerActionInBBs
		{
			get { return this.riverBetOrRaisedFacingPlayerPerActionInBBs; }
			set { this.riverBetOrRaisedFacingPlayerPerActionInBBs = value; }
		}
		public List<double> RiverPlayerActionAmountInBBs
		{
			get { return this.riverPlayerActionAmountInBBs; }
			set { this.riverPlayerActionAmountInBBs = value; }
		}
		public string[] StreetActions
		{
			get { return this.streetActions; }
			set { this.streetActions = value; }
		}
		public string PreflopAction
		{
			get
			{
				// A null slot returns four spaces rather than null or "", so callers can index [0]
				// and call Trim, StartsWith or Contains without a null check; FlopAction,
				// TurnAction and RiverAction below follow the same rule.
				if (this.streetActions[0] == null)
					return "    ";
				else
					return this.streetActions[0];
			}
		}
		public string FlopAction
		{
			get
			{
				if (this.streetActions[1] == null)
					return "    ";
				else
					return this.streetActions[1];
			}
		}
		public string TurnAction
		{
			get
			{
				if (this.streetActions[2] == null)
					return "    ";
				else
					return this.streetActions[2];
			}
		}
		public string RiverAction
		{
			get
			{
				if (this.streetActions[3] == null)
					return "    ";
				else
					return this.streetActions[3];
			}
		}

		/// <summary>
		/// Classifies the preflop line that led to the flop; the branches are tested in order and
		/// the first match wins, so moving a branch changes results. -1 means the flop was not
		/// seen, and 0 covers both no preflop raiser and any line no branch matches.
		/// </summary>
		public int FlopType_ID
		{
			get
			{
				if (!this.SawFlop)
				{
					return -1;
				}
				else
				{
					// A PositionOfFirstRaiserPreflop of -1 on the parent hand means nobody raised,
					// which gives 0 before any action letters are checked.
					if (this.thePlayedHand.PositionOfFirstRaiserPreflop == -1)
						return 0;
					else if (this.preFlopActionStatus == 5 && this.PreflopAction[0] == 'C')
						return 7;
					else if (this.preFlopActionStatus == 5 && this.PreflopAction[0] == 'R')
						return 8;
					else if (this.PreflopAction.StartsWith("RC") && !this.DidThreeBet)
						return 3;
					else if (this.PreflopAction.EndsWith("C") && this.DidThreeBet)
						return 5;
					else if (this.PreflopAction == "R" && !this.DidThreeBet)
						return 2;
					else if (this.PreflopAction[0] == 'C' && this.preFlopActionStatus > 2 || this.PreflopAction.Contains("CC") || this.PreflopAction.Contains("XC"))
						return 1;
					else if (this.PreflopAction == "R" && this.DidThreeBet)
						return 4;
					else if (this.PreflopAction.EndsWith("R") && this.raisedThreeBetPreflop)
						return 6;
					else if (this.PreflopAction.StartsWith("CR") && this.preFlopActionStatus <= 2)
						return 9;
					else if (this.PreflopAction.Trim() == "" && this.stackSize <= this.thePlayedHand.BigBlindAmount)
						return 10;
					else if (this.PreflopAction.StartsWith("RR") && this.PreflopAction.EndsWith("C"))
						return 11;
					else if (this.PreflopAction == "C" || this.PreflopAction == "X")
						return 0;
					else
						return 0;
				}
			}
		}

		/// <summary>
		/// Divides the effective stack at the flop by the flop pot. For example own stack 200 minus
		/// 2 blind and 6 called leaves 192; opponents who saw the flop have 150 and 90 left, so the
		/// largest is 150; the smaller of 192 and 150 over a pot of 15 gives 10.0.
		/// </summary>
		public double FlopStackPotRatio
		{
			get
			{
				if (!this.sawFlop) return 0.0;

				try
				{
					// Stack left after preflop: starting stack minus posted blinds and the preflop
					// bet and call slots.
					decimal TheStack = this.stackSize - this.BlindAmountPosted - this.betAmount[0] - this.callAmount[0];
					decimal OpponentStack = 0.0M;
					decimal FlopPotSize = this.ThePlayedHand.PotSizePerStreet[0];
					// Opponents are told apart by name, so an entry whose name equals this
					// player's is skipped; if no opponent saw the flop OpponentStack stays 0 and
					// the ratio comes out 0.
					for (int i = 0; i < this.ThePlayedHand.Players.PlayerCount; i++)
					{
						PlayerHand Opponent = this.ThePlayedHand.Players[i];

						if (Opponent.PlayerName != this.playerName && Opponent.sawFlop)
							if (Opponent.stackSize - Opponent.BlindAmountPosted - Opponent.betAmount[0] - Opponent.callAmount[0] > OpponentStack)
								OpponentStack = Opponent.stackSize - Opponent.BlindAmountPosted - Opponent.betAmount[0] - Opponent.callAmount[0];
					}

					if (OpponentStack < TheStack)
						TheStack = OpponentStack;

					// A zero flop pot throws DivideByZeroException, and that or a missing
					// PotSizePerStreet entry lands in the catch and returns 0.0.
					return Convert.ToDouble(TheStack / FlopPotSize);
				}
				catch
				{
					return 0.0;
				}
			}
		}
		/// <summary>
		/// Same method as FlopStackPotRatio, but the stacks also lose the flop bet and call slots,
		/// only opponents who saw the turn count, and the pot is PotSizePerStreet[1].
		/// </summary>
		public double TurnStackPotRatio
		{
			get
			{
				if (!this.sawTurn) return 0.0;

				try
				{
					decimal TheStack = this.stackSize - this.BlindAmountPosted - this.betAmount[0] - this.callAmount[0] - this.betAmount[1] - this.callAmount[1];
					decimal OpponentStack = 0.0M;
					decimal TurnPotSize = this.ThePlayedHand.PotSizePerStreet[1];
					for (int i = 0; i < ThePlayedHand.Players.PlayerCount; i++)
					{
						PlayerHand Opponent = this.ThePlayedHand.Players[i];

						if (Opponent.PlayerName != this.playerName && Opponent.sawTurn)
							if (Opponent.stackSize - Opponent.BlindAmountPosted - Opponent.betAmount[0] - Opponent.callAmount[0] - Opponent.betAmount[1] - Opponent.callAmount[1] > OpponentStack)
								OpponentStack = Opponent.stackSize - Opponent.BlindAmountPosted - Opponent.betAmount[0] - Opponent.callAmount[0] - Opponent.betAmount[1] - Opponent.callAmount[1];
					}

					if (OpponentStack < TheStack)
						TheStack = OpponentStack;

					return Convert.ToDouble(TheStack / TurnPotSize);
				}
				catch
				{
					return 0.0;
				}
			}
		}
		/// <summary>
		/// Same method again, with bets and calls through the turn subtracted, only opponents who
		/// saw the river counted, and PotSizePerStreet[2] as the pot.
		/// </summary>
		public double RiverStackPotRatio
		{
			get
			{
				if (!this.sawRiver) return 0.0;

				try
				{
					decimal TheStack = this.stackSize - this.BlindAmountPosted - this.betAmount[0] - this.callAmount[0] - this.betAmount[1] - this.callAmount[1] - this.betAmount[2] - this.callAmount[2];
					decimal OpponentStack = 0.0M;
					decimal RiverPotSize = this.ThePlayedHand.PotSizePerStreet[2];
					for (int i = 0; i < ThePlayedHand.Players.PlayerCount; i++)
					{
						PlayerHand Opponent = ThePlayedHand.Players[i];

						if (Opponent.PlayerName != this.playerName && Opponent.sawRiver)
							if (Opponent.stackSize - Opponent.BlindAmountPosted - Opponent.betAmount[0] - Opponent.callAmount[0] - Opponent.betAmount[1] - Opponent.callAmount[1] - Opponent.betAmount[2] - Opponent.callAmount[2] > OpponentStack)
								OpponentStack = Opponent.stackSize - Opponent.BlindAmountPosted - Opponent.betAmount[0] - Opponent.callAmount[0] - Opponent.betAmount[1] - Opponent.callAmount[1] - Opponent.betAmount[2] - Opponent.callAmount[2];
					}

					if (OpponentStack < TheStack)
						TheStack = OpponentStack;

					return Convert.ToDouble(TheStack / RiverPotSize);
				}
				catch
				{
					return 0.0;
				}
			}
		}

		public double[] BetSizeAsPercentageOfPot
		{
			get { return this.betSizeAsPercentageOfPot; }
			set { this.betSizeAsPercentageOfPot = value; }
		}
		/// <summary>
		/// Numbers folding from 1 for preflop to 4 for river, unlike MaxStreetSeen where 0 is
		/// preflop; the earliest street containing 'F' wins, and 0 means no fold letter on any
		/// street. For example preflop "RF" gives 1.
		/// </summary>
		public int StreetFolded
		{
			get
			{
				if (this.PreflopAction.Contains("F"))
					return 1;
				else if (this.FlopAction.Contains("F"))
					return 2;
				else if (this.TurnAction.Contains("F"))
					return 3;
				else if (this.RiverAction.Contains("F"))
					return 4;
				else
					return 0;

			}
		}
		public bool CheckedThisRound
		{
			get { return this.checkedThisRound; }
			set { this.checkedThisRound = value; }
		}
		public bool DidFold
		{
			get { return this.didFold; }
			set { this.didFold = value; }
		}
		public decimal[] BetAmount
		{
			get { return this.betAmount; }
			set { this.betAmount = value; }
		}
		public decimal[] CallAmount
		{
			get { return this.callAmount; }
			set { this.callAmount = value; }
		}

		public bool FlopContinuationBetPossible
		{
			get { return this.flopContinuationBetPossible; }
			set { this.flopContinuationBetPossible = value; }
		}
		public bool TurnContinuationBetPossible
		{
			get { return this.turnContinuationBetPossible; }
			set { this.turnContinuationBetPossible = value; }
		}
		public bool RiverContinuationBetPossible
		{
			get { return this.riverContinuationBetPossible; }
			set { this.riverContinuationBetPossible = value; }
		}

		public bool FlopContinuationBetMade
		{
			get { return this.flopContinuationBetMade; }
			set { this.flopContinuationBetMade = value; }
		}
		public bool TurnContinuationBetMade
		{
			get { return this.turnContinuationBetMade; }
			set { this.turnContinuationBetMade = value; }
		}
		public bool RiverContinuationBetMade
		{
			get { return this.riverContinuationBetMade; }
			set { this.riverContinuationBetMade = value; }
		}

		public bool FacingFlopContinuationBet
		{
			get { return this.facingFlopContinuationBet; }
			set { this.facingFlopContinuationBet = value; }
		}
		public bool FacingTurnContinuationBet
		{
			get { return this.facingTurnContinuationBet; }
			set { this.facingTurnContinuationBet = value; }
		}

		public bool FoldedToFlopContinuationBet
		{
			get { return this.foldedToFlopContinuationBet; }
			set { this.foldedToFlopContinuationBet = value; }
		}
		public bool FoldedToTurnContinuationBet
		{
			get { return this.foldedToTurnContinuationBet; }
			set { this.foldedToTurnContinuationBet = value; }
		}
		public bool CalledFlopContinuationBet
		{
			get { return this.calledFlopContinuationBet; }
			set { this.calledFlopContinuationBet = value; }
		}
		public bool CalledTurnContinuationBet
		{
			get { return this.calledTurnContinuationBet; }
			set { this.calledTurnContinuationBet = value; }
		}
		public bool RaisedFlopContinuationBet
		{
			get { return this.raisedFlopContinuationBet; }
			set { this.raisedFlopContinuationBet = value; }
		}
		public bool RaisedTurnContinuationBet
		{
			get { return this.raisedTurnContinuationBet; }
			set { this.raisedTurnContinuationBet = value; }
		}

		public bool FacingRiverContinuationBet
		{
			get { return this.facingRiverContinuationBet; }
			set { this.facingRiverContinuationBet = value; }
		}
		public bool FoldedToRiverContinuationBet
		{
			get { return this.foldedToRiverContinuationBet; }
			set { this.foldedToRiverContinuationBet = value; }
		}
		public bool CalledRiverContinuationBet
		{
			get { return this.calledRiverContinuationBet; }
			set { this.calledRiverContinuationBet = value; }
		}
		public bool RaisedRiverContinuationBet
		{
			get { return this.raisedRiverContinuationBet; }
			set { this.raisedRiverContinuationBet = value; }
		}

		public bool SmallBlindStealAttempted
		{
			get { return this.smallBlindStealAttempted; }
			set { this.smallBlindStealAttempted = value; }
		}
		public bool SmallBlindStealDefended
		{
			get { return this.smallBlindStealDefended; }
			set { this.smallBlindStealDefended = value; }
		}
		public bool SmallBlindStealReRaised
		{
			get { return this.smallBlindStealReRaised; }
			set { this.smallBlindStealReRaised = value; }
		}
		public bool BigBlindStealAttempted
		{
			get { return this.bigBlindStealAttempted; }
			set { this.bigBlindStealAttempted = value; }
		}
		public bool BigBlindStealDefended
		{
			get { return this.bigBlindStealDefended; }
			set { this.bigBlindStealDefended = value; }
		}
		public bool BigBlindStealReRaised
		{
			get { return this.bigBlindStealReRaised; }
			set { this.bigBlindStealReRaised = value; }
		}

		public int PreFlopActionStatus
		{
			get { return this.preFlopActionStatus; }
			set { this.preFlopActionStatus = value; }
		}
		/// <summary>
		/// Names statuses 0 to 5; the default -1 and any other value give "?".
		/// </summary>
		public string PreFlopActionStatusName
		{
			get
			{
				if (this.preFlopActionStatus == 0)
					return "Unopened";
				else if (this.preFlopActionStatus == 1)
					return "1 Limper";
				else if (this.preFlopActionStatus == 2)
					return "2+ Limpers";
				else if (this.preFlopActionStatus == 3)
					return "1 Raiser no Callers";
				else if (this.preFlopActionStatus == 4)
					return "1 Raiser + Caller(s)";
				else if (this.preFlopActionStatus == 5)
					return "2+ Raisers";
				else
					return "?";
			}
		}

		/// <summary>
		/// Write-once: the setter stores a value only while the field is -1, so setting 2 and then
		/// 3 leaves 2. Values 0 to 3 are named by PreFlopFirstActionName, and 3 is what the
		/// three-bet, squeeze and raise checks below compare against.
		/// </summary>
		public int PreFlopFirstAction
		{
			get { return this.preFlopFirstAction; }
			set
			{
				if (this.preFlopFirstAction == -1)
					this.preFlopFirstAction = value;
			}
		}
		public string PreFlopFirstActionName
		{
			get
			{
				if (this.preFlopFirstAction == 0)
					return "Fold";
				else if (this.preFlopFirstAction == 1)
					return "Check";
				else if (this.preFlopFirstAction == 2)
					return "Call";
				else if (this.preFlopFirstAction == 3)
					return "Raise";
				else
					return "?";
			}
		}

		public bool ThreeBetPreflop
		{
			get { return this.threeBetPreflop; }
			set { this.threeBetPreflop = value; }
		}
		public bool FacedThreeBetPreflop
		{
			get { return this.facedThreeBetPreflop; }
			set { this.facedThreeBetPreflop = value; }
		}
		public bool FoldedToThreeBetPreflop
		{
			get { return this.foldedToThreeBetPreflop; }
			set { this.foldedToThreeBetPreflop = value; }
		}
		public bool FoldedToFourBetPreflop
		{
			get { return this.foldedToFourBetPreflop; }
			set { this.foldedToFourBetPreflop = value; }
		}
		public bool CalledThreeBetPreflop
		{
			get { return this.calledThreeBetPreflop; }
			set { this.calledThreeBetPreflop = value; }
		}
		public bool RaisedThreeBetPreflop
		{
			get { return this.raisedThreeBetPreflop; }
			set { this.raisedThreeBetPreflop = value; }
		}
		public bool FacedFourBetPreflop
		{
			get { return this.facedFourBetPreflop; }
			set { this.facedFourBetPreflop = value; }
		}
		public bool CalledFourBetPreflop
		{
			get { return this.calledFourBetPreflop; }
			set { this.calledFourBetPreflop = value; }
		}
		public bool RaisedFourBetPreflop
		{
			get { return this.raisedFourBetPreflop; }
			set { this.raisedFourBetPreflop = value; }
		}
		public bool LimpPreflop
		{
			get { return this.limpPreflop; }
			set { this.limpPreflop = value; }
		}
		public bool LimpReraised
		{
			get { return this.limpReraised; }
			set { this.limpReraised = value; }
		}
		public bool TwoPreflopRaises
		{
			get { return this.twoPreflopRaises; }
			set { this.twoPreflopRaises = value; }
		}
		/// <summary>
		/// Status 3 or above covers one raiser with or without callers and two or more raisers;
		/// DidColdCall also needs the preflop action string to start with 'C'.
		/// </summary>
		public bool CouldColdCall
		{
			get { return this.preFlopActionStatus >= 3; }
		}
		public bool DidColdCall
		{
			get { return this.CouldColdCall && this.PreflopAction.StartsWith("C"); }
		}
		/// <summary>
		/// A three-bet chance is status 3 or 4, one raiser in front; DidThreeBet counts it when the
		/// recorded first action was a raise (3).
		/// </summary>
		public bool CouldThreeBet
		{
			get { return this.preFlopActionStatus == 3 || this.preFlopActionStatus == 4; }
		}
		public bool DidThreeBet
		{
			get { return this.CouldThreeBet && this.preFlopFirstAction == 3; }
		}
		/// <summary>
		/// Squeeze counts only status 4, a raiser plus caller(s), and again needs a first action of
		/// 3.
		/// </summary>
		public bool CouldSqueeze
		{
			get { return this.preFlopActionStatus == 4; }
		}
		public bool DidSqueeze
		{
			get { return this.CouldSqueeze && this.preFlopFirstAction == 3; }
		}
		/// <summary>
		/// Status 5 is two or more raisers; the called and raised checks split it by first action 2
		/// or 3.
		/// </summary>
		public bool FacingTwoPreflopRaisers
		{
			get { return this.preFlopActionStatus == 5; }
		}
		public bool CalledTwoPreflopRaisers
		{
			get { return this.FacingTwoPreflopRaisers && this.preFlopFirstAction == 2; }
		}
		public bool RaisedTwoPreflopRaisers
		{
			get { return this.FacingTwoPreflopRaisers && this.preFlopFirstAction == 3; }
		}
		/// <summary>
		/// Returns -1 when the flop did not happen, no hole cards are known, this player did not
		/// see the flop, or FlopCards holds more than 5 cards; otherwise the hole card string and
		/// the board string go to HandEnumerator.GetHandValue, and any exception also returns -1.
		/// </summary>
		public int FlopStraightDrawValue
		{
			get
			{
				try
				{
					if (!this.ThePlayedHand.FlopHappened || this.DealtCards.CardCount == 0 || !this.sawFlop || this.ThePlayedHand.FlopCards.CardCount > 5)
						return -1;

					return HandEnumerator.GetHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString()).StraightDrawValue;
				}
				catch
				{
					return -1;
				}
			}
		}
		/// <summary>
		/// Builds the board as the flop string, a space and the turn card, and uses GetHandValue
		/// with the same guards as the flop, checked against the turn.
		/// </summary>
		public int TurnStraightDrawValue
		{
			get
			{
				try
				{
					if (!this.ThePlayedHand.TurnHappened || this.DealtCards.CardCount == 0 || !this.sawTurn || this.ThePlayedHand.FlopCards.CardCount > 5)
						return -1;

					return HandEnumerator.GetHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString() + " " + this.ThePlayedHand.TurnCard.ToString()).StraightDrawValue;
				}
				catch
				{
					return -1;
				}
			}
		}
		/// <summary>
		/// Board string is flop, turn and river joined by single spaces; the guards check that the
		/// river happened and that this player saw it.
		/// </summary>
		public int RiverStraightDrawValue
		{
			get
			{
				try
				{
					if (!this.ThePlayedHand.RiverHappened || this.DealtCards.CardCount == 0 || !this.sawRiver || this.ThePlayedHand.FlopCards.CardCount > 5)
						return -1;

					return HandEnumerator.GetHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString() + " " + this.ThePlayedHand.TurnCard.ToString() + " " + this.ThePlayedHand.RiverCard.ToString()).StraightDrawValue;
				}
				catch
				{
					return -1;
				}
			}
		}
		/// <summary>
		/// Same guards and board strings as the straight draw values, reading FlushDrawValue from
		/// the GetHandValue result instead.
		/// </summary>
		public int FlopFlushDrawValue
		{
			get
			{
				try
				{
					if (!this.ThePlayedHand.FlopHappened || this.DealtCards.CardCount == 0 || !this.sawFlop || this.ThePlayedHand.FlopCards.CardCount > 5)
						return -1;

					return HandEnumerator.GetHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString()).FlushDrawValue;
				}
				catch
				{
					return -1;
				}
			}
		}
		/// <summary>
		/// Turn board as flop plus turn card; -1 covers any unmet guard or exception.
		/// </summary>
		public int TurnFlushDrawValue
		{
			get
			{
				try
				{
					if (!this.ThePlayedHand.TurnHappened || this.DealtCards.CardCount == 0 || !this.sawTurn || this.ThePlayedHand.FlopCards.CardCount > 5)
						return -1;

					return HandEnumerator.GetHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString() + " " + this.ThePlayedHand.TurnCard.ToString()).FlushDrawValue;
				}
				catch
				{
					return -1;
				}
			}
		}
		/// <summary>
		/// River board as flop, turn and river card; -1 covers any unmet guard or exception.
		/// </summary>
		public int RiverFlushDrawValue
		{
			get
			{
				try
				{
					if (!this.ThePlayedHand.RiverHappened || this.DealtCards.CardCount == 0 || !this.sawRiver || this.ThePlayedHand.FlopCards.CardCount > 5)
						return -1;

					return HandEnumerator.GetHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString() + " " + this.ThePlayedHand.TurnCard.ToString() + " " + this.ThePlayedHand.RiverCard.ToString()).FlushDrawValue;
				}
				catch
				{
					return -1;
				}
			}
		}
		/// <summary>
		/// Same guards as the draw values, but only PokerGame.TexasHoldem uses GetHandValue; every
		/// other game goes to GetOmahaHandValue.
		/// </summary>
		public int FlopMadeHandValue
		{
			get
			{
				try
				{
					if (!this.ThePlayedHand.FlopHappened || this.DealtCards.CardCount == 0 || !this.sawFlop || this.ThePlayedHand.FlopCards.CardCount > 5)
						return -1;

					if (this.ThePlayedHand.PokerGame == PokerGame.TexasHoldem)
						return HandEnumerator.GetHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString()).MadeHandValue;
					else
						return HandEnumerator.GetOmahaHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString()).MadeHandValue;
				}
				catch
				{
					return -1;
				}
			}
		}
		/// <summary>
		/// Turn board as flop plus turn card, with the same game split between the two evaluator
		/// calls.
		/// </summary>
		public int TurnMadeHandValue
		{
			get
			{
				try
				{
					if (!this.ThePlayedHand.TurnHappened || this.DealtCards.CardCount == 0 || !this.sawTurn || this.ThePlayedHand.FlopCards.CardCount > 5)
						return -1;

					if (this.ThePlayedHand.PokerGame == PokerGame.TexasHoldem)
						return HandEnumerator.GetHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString() + " " + this.ThePlayedHand.TurnCard.ToString()).MadeHandValue;
					else
						return HandEnumerator.GetOmahaHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString() + " " + this.ThePlayedHand.TurnCard.ToString()).MadeHandValue;
				}
				catch
				{
					return -1;
				}
			}
		}
		/// <summary>
		/// River board as flop, turn and river card, with the same game split between the two
		/// evaluator calls.
		/// </summary>
		public int RiverMadeHandValue
		{
			get
			{
				try
				{
					if (!this.ThePlayedHand.RiverHappened || this.DealtCards.CardCount == 0 || !this.sawRiver || this.ThePlayedHand.FlopCards.CardCount > 5)
						return -1;

					if (this.ThePlayedHand.PokerGame == PokerGame.TexasHoldem)
						return HandEnumerator.GetHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString() + " " + this.ThePlayedHand.TurnCard.ToString() + " " + this.ThePlayedHand.RiverCard.ToString()).MadeHandValue;
					else
						return HandEnumerator.GetOmahaHandValue(this.dealtCards.ToString(), this.ThePlayedHand.FlopCards.ToString() + " " + this.ThePlayedHand.TurnCard.ToString() + " " + this.ThePlayedHand.RiverCard.ToString()).MadeHandValue;
				}
				catch
				{
					return -1;
				}
			}
		}
		/// <summary>
		/// Takes the highest of the three made-hand values; streets not reached give -1, so for
		/// example flop 3, turn -1 and river -1 yields 3, and no street seen yields -1. Each
		/// comparison reads the property again, so the turn and river evaluations can run twice.
		/// </summary>
		public int FinalHandType_ID
		{
			get
			{
				try
				{
					int HighestMadeHandValue = this.FlopMadeHandValue;
					if (this.TurnMadeHandValue > HighestMadeHandValue)
						HighestMadeHandValue = this.TurnMadeHandValue;
					if (this.RiverMadeHandValue > HighestMadeHandValue)
						HighestMadeHandValue = this.RiverMadeHandValue;

					return HighestMadeHandValue;
				}
				catch
				{
					return -1;
				}
			}
		}
		#endregion
	}
}
