/*
 * Holds integer tallies of post-flop actions and combines two tallies by adding them field by
 * field. The + operator builds a fresh instance from its two operands and leaves both unchanged,
 * so totals can be gathered as a = a + b. Each counter starts at zero, which makes a new instance
 * a neutral starting point for such sums.
 */
namespace IxreTro
{
    public class PostFlopActions
    {
        /// <summary>
        /// Count is summed like every other counter; for example, Count 3 plus Count 5 gives 8.
        /// </summary>
        public int Count = 0;


        /// <summary>
        /// Both operands must be non-null, because every field is read from them directly. Any
        /// counter added to this class must also be summed here, or it comes back as zero in every
        /// combined result.
        /// </summary>
        public static PostFlopActions operator +(PostFlopActions CS1, PostFlopActions CS2)
        {
            PostFlopActions PostFlopActionsRets = new PostFlopActions();
            PostFlopActionsRets.Count = CS1.Count + CS2.Count;
            PostFlopActionsRets.BetOrRaise = CS1.BetOrRaise + CS2.BetOrRaise;
            PostFlopActionsRets.Check = CS1.Check + CS2.Check;
            PostFlopActionsRets.CheckCall = CS1.CheckCall + CS2.CheckCall;
            PostFlopActionsRets.CheckFold = CS1.CheckFold + CS2.CheckFold;
            PostFlopActionsRets.CheckRaise = CS1.CheckRaise + CS2.CheckRaise;
            PostFlopActionsRets.Bet = CS1.Bet + CS2.Bet;
            PostFlopActionsRets.BetCall = CS1.BetCall + CS2.BetCall;
            PostFlopActionsRets.BetFold = CS1.BetFold + CS2.BetFold;
            PostFlopActionsRets.BetRaise = CS1.BetRaise + CS2.BetRaise;
            PostFlopActionsRets.Raise = CS1.Raise + CS2.Raise;
            PostFlopActionsRets.RaiseCall = CS1.RaiseCall + CS2.RaiseCall;
            PostFlopActionsRets.RaiseFold = CS1.RaiseFold + CS2.RaiseFold;
            PostFlopActionsRets.RaiseRaise = CS1.RaiseRaise + CS2.RaiseRaise;
            PostFlopActionsRets.Call = CS1.Call + CS2.Call;
            PostFlopActionsRets.CallCall = CS1.CallCall + CS2.CallCall;
            PostFlopActionsRets.CallFold = CS1.CallFold + CS2.CallFold;
            PostFlopActionsRets.CallRaise = CS1.CallRaise + CS2.CallRaise;
            PostFlopActionsRets.Fold = CS1.Fold + CS2.Fold;
            PostFlopActionsRets.UnopenedInPosition = CS1.UnopenedInPosition + CS2.UnopenedInPosition;
            PostFlopActionsRets.BetUnopenedInPosition = CS1.BetUnopenedInPosition + CS2.BetUnopenedInPosition;
            PostFlopActionsRets.TotalCalls = CS1.TotalCalls + CS2.TotalCalls;
            PostFlopActionsRets.TotalBets = CS1.TotalBets + CS2.TotalBets;
            PostFlopActionsRets.SawShowdown = CS1.SawShowdown + CS2.SawShowdown;
            PostFlopActionsRets.WonShowdown = CS1.WonShowdown + CS2.WonShowdown;
            return PostFlopActionsRets;
        }
        /// <summary>
        /// BetOrRaise is kept as its own tally and is not computed from Bet and Raise; the operator
        /// sums it separately.
        /// </summary>
        public int BetOrRaise = 0;

        public int Check = 0;
        public int CheckCall = 0;
        public int CheckRaise = 0;
        public int CheckFold = 0;

        public int Bet = 0;
        public int BetCall = 0;
        public int BetRaise = 0;
        public int BetFold = 0;

        public int Raise = 0;
        public int RaiseCall = 0;
        public int RaiseRaise = 0;
        public int RaiseFold = 0;

        public int Call = 0;
        public int CallCall = 0;
        public int CallRaise = 0;
        public int CallFold = 0;

        public int Fold = 0;

        public int UnopenedInPosition = 0;
        public int BetUnopenedInPosition = 0;

        /// <summary>
        /// TotalBets and TotalCalls are stored counters, not derived from the per-action fields
        /// above.
        /// </summary>
        public int TotalBets = 0;
        public int TotalCalls = 0;

        /// <summary>
        /// Nothing here enforces a relation between these two, such as WonShowdown never exceeding
        /// SawShowdown.
        /// </summary>
        public int SawShowdown = 0;
        public int WonShowdown = 0;



    }
}
