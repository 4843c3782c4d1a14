/*
 * Collects player hands and totals them on demand: hands are appended, then GetStats sums money
 * wagered and won and counts hands played, VPIP and PFR hands. The summary properties only return
 * the values from the most recent GetStats call, so they read zero or out of date until GetStats
 * runs after the last addition.
 */
using System.Collections.Generic;

namespace IxreTro
{


    public class PlayerHandCollection
    {
        private decimal totalAmountWagered = new decimal(0);
        private decimal totalAmountWon = new decimal(0);
        private int handsPlayed = 0;
        private int handsVPIP = 0;
        private int handsPFR = 0;
        
        private List<PlayerHand> playerHands = new List<PlayerHand>();

        public decimal TotalAmountWagered
        {
            get { return totalAmountWagered;}
        }

        public decimal TotalAmountWon
        {
            get { return totalAmountWon;}
        }

        public int HandsPlayed
        {
            get { return handsPlayed; }
        }

        public int HandsVPIP
        {
            get { return handsVPIP; }
        }

        public int HandsPFR
        {
            get { return handsPFR; }
        }

        public decimal NetAmountWon
        {
            // The net result is winnings minus stakes; for example, wagered 10 and won 4 gives -6.
            get { return totalAmountWon - totalAmountWagered;}
        }

        public void AddPlayerHand(PlayerHand NewPlayerHand)
        {
            playerHands.Add(NewPlayerHand);
        }

        public void GetStats()
        {
            // Each call resets the totals and counts every stored hand again.
            totalAmountWagered = new decimal(0);
            totalAmountWon = new decimal(0);
            handsPlayed = 0;
            handsVPIP = 0;
            handsPFR = 0;
            foreach (PlayerHand PlayerHand in playerHands)
            {
                totalAmountWagered += PlayerHand.AmountWagered;
                totalAmountWon += PlayerHand.AmountWon;
                // Each flag is counted on its own, so one hand can raise several counts at once.
                if (PlayerHand.PlayedHand) handsPlayed++;
                if (PlayerHand.VPIP) handsVPIP++;
                if (PlayerHand.PFR) handsPFR++;
            }
        }
    }
}
