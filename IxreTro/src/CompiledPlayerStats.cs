using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace IxreTro
{
    public static class CompiledPlayerStats
    {
        /// <summary>
        /// Groups every player's actions from the given hands by player, seat count, game type,
        /// month, stack band and table size; a hand matching no import rule adds nothing, so an
        /// empty dictionary is possible.
        /// </summary>
        public static Dictionary<CompiledStatsIdentifier, CompiledStats> GetAllCompiledStats(Hands H, bool IsHM2)
        {
            // Check for trace config file
            bool TraceLogExists = File.Exists(CommonFunctions.ApplicationPath() + "\\Config\\TraceLog.txt");
            StringBuilder TraceLogSB = new StringBuilder();


            Dictionary<CompiledStatsIdentifier, CompiledStats> PlayerDictionary = new Dictionary<CompiledStatsIdentifier, CompiledStats>();

            // get stats for each hand
            for (int count = 0; count < H.HandCount; count++)
            {
                // establish Hand object
                Hand HH = H[count];

                // Process HM1 hands that are not already in database
                // or HM2 hands that have successfully been imported
                if ((HH.ImporterVersion == 1 && HH.ExistsInDB == false) || (HH.ImporterVersion == 2 && HH.IsHandSuccessfullyImported == true))
                {
                    // need to do this for each player
                    CompiledStatsIdentifier h;
                    CompiledStats HCS;
                    foreach (PlayerHand PH in HH.Players.Player)
                    {
                        //  Form and update hand statistics
                        h = new CompiledStatsIdentifier();
                        h.PlayerName = PH.PlayerName;
                        h.NumberOfPlayers = HH.NumberOfPlayers;
                        h.HandGameType = HH.GameType;
                        // Packs year and month into one sortable number, e.g. March 2013 gives
                        // 2013 * 100 + 3 = 201303.
                        h.GameDate = (HH.StartDate.Year * 100) + HH.StartDate.Month;
                        // Band comes from this player's effective stack, not the hand's, so
                        // players in one hand can fall in different bands.
                        h.BBGroup_ID = CommonFunctions.GetBBGroupID(PH.EffectiveStackSize, HH.BigBlindAmount, HH.IsTourney, IsHM2); // need player effective stack size

                        // Importer version 1 hands are always grouped as ten-handed, whatever
                        // their actual table size.
                        if (HH.ImporterVersion == 1)
                            h.TableSize = 10;
                        else
                            h.TableSize = HH.TableSize;

                        // Lookup relies on how CompiledStatsIdentifier defines equality; every
                        // field set above must match for two hands to share an entry.
                        if (PlayerDictionary.ContainsKey(h))
                        {
                            PlayerDictionary[h].UpdateStats(PH, HH);
                        }
                        else
                        {
                            HCS = new CompiledStats();
                            HCS.UpdateStats(PH, HH);
                            PlayerDictionary.Add(h, HCS);

                            // Update If TraceLog config file exists
                            if (TraceLogExists)
                            {
                                // Only a group's first hand is traced, so the log lists each group
                                // once rather than each hand.
                                TraceLogSB.Append(h.PlayerName + "," + h.NumberOfPlayers + "," + h.GameDate.ToString() + "," + h.BBGroup_ID + "," +
                                    h.HandGameType.GameTypeDescription + "," + h.HandGameType.BigBlind + "," + h.HandGameType.SmallBlind + "," + h.HandGameType.PokerGameType + "\r\n");
                            }
                        }

                    }
                }
            }


           // write TraceLog SB to file if TraceLog file exists
           if (TraceLogExists)
           {
               // Written once after the loop, so an exception earlier loses the whole trace for
               // this call.
               CommonFunctions.Log(CommonFunctions.ApplicationPath() + "\\Importing\\Logs\\ImportTrace.dat", "\r\n" + 
                   TraceLogSB.ToString() + "\r\n");
            }


          return PlayerDictionary;
        }
    }
}
