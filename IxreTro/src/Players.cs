/*
 * Holds the hands at one table and finds them by list position, by name, or by seat number from 1
 * to 10. Seat lookup scans the list. Finding the next occupied seat goes round the table with
 * wraparound and runs that scan once per seat. The count of players dealt cards is worked out on
 * first use and kept in a field.
 */
using System.Collections.Generic;

namespace IxreTro
{

    public class Players
    {

        private List<PlayerHand> player = new List<PlayerHand>();
        private int playersDealtCardsCount = 0;

        public List<PlayerHand> Player
        {
            set { player = value; }
            get { return player; }
        }
        public int PlayersDealtCardsCount
        {
            get
            {
                // A stored count above zero is returned without rescanning, so changes to the list
                // made afterwards do not show; a result of zero is worked out again on every read.
                if (playersDealtCardsCount > 0)
                    return playersDealtCardsCount;

                foreach (PlayerHand PlayerHand in player)
                {
                    if (PlayerHand.PlayedHand)
                        playersDealtCardsCount++;
                }
                return playersDealtCardsCount;
            }
        }

        public int PlayerCount
        {
            get { return player.Count; }
        }

        public PlayerHand this[int index]
        {
            get { return player[index]; }
            set { player[index] = value; }
        }

        public List<string> GetAllNames()
        {
            List<string> ptemp = new List<string>();
            foreach (PlayerHand p in player)
            {
                ptemp.Add(p.PlayerName);
            }
            return ptemp;
        }

        public PlayerHand this[string PlayerName]
        {
            get
            {
                // The match ignores case and surrounding spaces on both names, and when no name
                // matches the getter throws rather than returning null.
                PlayerName = PlayerName.Trim();
                for (int i = 0; i < PlayerCount; i++)
                {
                    if (player[i].PlayerName.ToUpper().Trim() == PlayerName.ToUpper())
                    {
                        return player[i];
                    }
                }
                throw new System.IndexOutOfRangeException();
            }
        }

        public int GetNextSeat(int CurrentSeat)
        {
            // Tries the ten seats after CurrentSeat, wrapping 11 back to 1; from seat 9 it tries
            // 10, 1, 2 and so on up to 9, and it returns 0 if none is occupied.
            for (int i = (CurrentSeat + 1); i < (CurrentSeat + 11); i++)
            {
                int checkSeat = i;
                if (i > 10)
                    checkSeat = i - 10;

                if (GetPlayerAtSeat(checkSeat) != null)
                    return checkSeat;
            }
            return 0;
        }

        public PlayerHand GetPlayerAtSeat(int SeatNumber)
        {
            foreach (PlayerHand PlayerHand in player)
            {
                if (PlayerHand.SeatNumber == SeatNumber)
                    return PlayerHand;
            }

            return null;
        }

    }
}
