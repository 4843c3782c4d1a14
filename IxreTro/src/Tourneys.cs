/*
 * Models tournaments and their players as loaded from data rows, and merges a newly parsed copy of
 * a tournament into an existing one. Tourney(DataTable) takes the tournament fields from the first
 * row and builds one TourneyPlayer per row. UpdateWithTourney folds a second Tourney into this
 * one, choosing per field which side wins by comparing import type ids, and reports which player
 * names need inserting or updating. TourneyPlayer keeps stated values beside calculated ones, and
 * its Saved properties pick between them. Tourneys is a keyed collection of Tourney objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Globalization;

namespace IxreTro
{
    /// <summary>
    /// One player's record in a tourney. Stated values come from stored data and calculated values
    /// are set separately; the sentinels -1 for finish position, 0 for winnings and null for ended
    /// mark a stated value as absent.
    /// </summary>
    public class TourneyPlayer
    {
        private Tourney theTourney;

        public Tourney TheTourney
        {
            get { return theTourney; }
            set { theTourney = value; }
        }
        private string playerName;

        public string PlayerName
        {
            get { return playerName; }
            set { playerName = value; }
        }

        /// <summary>
        /// Example: a stated position of -1 returns the calculated one, and a stated 3 returns 3.
        /// Convert.ToInt16 narrows to short, so a stated value outside the short range throws
        /// OverflowException.
        /// </summary>
        public int SavedFinishPosition
        {
            get
            {
                if (statedFinishPosition != -1)
                    return Convert.ToInt16(statedFinishPosition);
                return calculatedFinishPosition;
            }
        }

        /// <summary>
        /// A stated value of 0 counts as absent, so stated winnings of exactly zero fall through to
        /// the calculated amount.
        /// </summary>
        public int SavedWinnings
        {
            get
            {
                if (statedWinnings != 0)
                    return Convert.ToInt32(statedWinnings);
                return calculatedWinnings;
            }
        }

        /// <summary>
        /// Only null means no stated value, so a stated false overrides a calculated true.
        /// </summary>
        public bool SavedTourneyEnded
        {
            get
            {
                if (statedTourneyEnded != null)
                    return Convert.ToBoolean(statedTourneyEnded);
                return calculatedTourneyEnded;
            }
        }



        private int statedFinishPosition = -1;

        public int StatedFinishPosition
        {
            get { return statedFinishPosition; }
            set { statedFinishPosition = value; }
        }
        private int calculatedFinishPosition = -1;

        /// <summary>
        /// Reading this needs TheTourney to be set, because it consults that tourney's player
        /// count. With more than 10 players it reports 0 whatever was calculated; for example, 11
        /// players gives 0.
        /// </summary>
        public int CalculatedFinishPosition
        {
            get
            {
                if (TheTourney.TourneyPlayers.Count > 10)
                    return 0;
                return calculatedFinishPosition;
            }
            set { calculatedFinishPosition = value; }
        }
        private int statedRebuyAmounts = 0;

        public int StatedRebuyAmounts
        {
            get { return statedRebuyAmounts; }
            set { statedRebuyAmounts = value; }
        }
        private int statedICMWinnings = 0;

        public int StatedICMWinnings
        {
            get { return statedICMWinnings; }
            set { statedICMWinnings = value; }
        }
        private int statedWinnings = 0;

        public int StatedWinnings
        {
            get { return statedWinnings; }
            set { statedWinnings = value; }
        }
        private int calculatedWinnings = 0;

        public int CalculatedWinnings
        {
            get { return calculatedWinnings; }
            set { calculatedWinnings = value; }
        }

        private DateTime firstHandTimeStamp;

        public DateTime FirstHandTimeStamp
        {
            get { return firstHandTimeStamp; }
            set { firstHandTimeStamp = value; }
        }
        private DateTime lastHandTimeStamp;

        public DateTime LastHandTimeStamp
        {
            get { return lastHandTimeStamp; }
            set { lastHandTimeStamp = value; }
        }
        /// <summary>
        /// RebuyAmounts, not StatedRebuyAmounts, is the value the DataRow constructor fills and
        /// UpdateWithTourney merges.
        /// </summary>
        private int rebuyAmounts;

        public int RebuyAmounts
        {
            get { return rebuyAmounts; }
            set { rebuyAmounts = value; }
        }
        private bool calculatedTourneyEnded;

        public bool CalculatedTourneyEnded
        {
            get { return calculatedTourneyEnded; }
            set { calculatedTourneyEnded = value; }
        }
        /// <summary>
        /// Nullable so the ended flag can be unknown; SavedTourneyEnded and the merge both treat
        /// null as no value.
        /// </summary>
        private bool? statedTourneyEnded;

        public bool? StatedTourneyEnded
        {
            get { return statedTourneyEnded; }
            set { statedTourneyEnded = value; }
        }

        private int player_id = 0;

        public int Player_id
        {
            get { return player_id; }
            set { player_id = value; }
        }
        private int currency_id = 1;

        public int Currency_id
        {
            get { return currency_id; }
            set { currency_id = value; }
        }

        public TourneyPlayer()
        {

        }

        /// <summary>
        /// Each column is read through ToString and parsed with the current thread culture, which
        /// is why Tourney(DataTable) sets en-US before calling this. A DBNull column becomes an
        /// empty string and makes the parse throw. PlayerName and TheTourney stay unassigned.
        /// </summary>
        public TourneyPlayer(DataRow DR)
        {
            firstHandTimeStamp = DateTime.Parse(DR["FirstHandTimeStamp"].ToString());
            lastHandTimeStamp = DateTime.Parse(DR["LastHandTimeStamp"].ToString());
            // A stored finish position is always taken as stated, so SavedFinishPosition uses it
            // unless it is -1.
            statedFinishPosition = int.Parse(DR["FinishPosition"].ToString());
            statedTourneyEnded = bool.Parse(DR["Tourney_Ended"].ToString());
            statedWinnings = int.Parse(DR["Winnings"].ToString());
            rebuyAmounts = int.Parse(DR["RebuyAmount"].ToString());
            player_id = int.Parse(DR["Player_ID"].ToString());
            currency_id = int.Parse(DR["Currency_ID"].ToString());
        }
    }

    /// <summary>
    /// Tournament header plus its players. TourneySize and TotalBuyin derive their values in the
    /// getter instead of returning the stored field as it is.
    /// </summary>
    public class Tourney
    {
        /// <summary>
        /// Merges ModifiedTourney into this instance in place. The bool result reports only
        /// tourney-level changes; player changes come back through the two lists, which are always
        /// created and may be empty. New players are inserted whatever the import type, while
        /// existing players are merged only when this tourney's import type is not 3.
        /// </summary>
        public bool UpdateWithTourney(Tourney ModifiedTourney, out List<string> PlayerNamesToInsert, out List<string> PlayerNamesToUpdate)
        {
            PlayerNamesToInsert = new List<string>();
            PlayerNamesToUpdate = new List<string>();
            // Both import types are captured before the merge because the tourney-level steps
            // below can raise this.ImportType_ID. The player merge then still decides by the type
            // this tourney had on entry: for example, a stored type 1 merged with a type 2 source
            // keeps tonImportType at 1 even after ImportType_ID becomes 2.
            int tonImportType = this.ImportType_ID;
            int tmImportType = ModifiedTourney.importType_ID;

            bool isModified = false;

            // An import type of 3 leaves every tourney-level field as it is; only the player loop
            // runs.
            if (this.ImportType_ID != 3)
            {
                //Update FileLastModifiedTime
                if (this.FileLastModifiedTime < ModifiedTourney.FileLastModifiedTime)
                {
                    // Timestamps only move outward: file time and last hand take the later value,
                    // and first hand takes the earlier one.
                    this.FileLastModifiedTime = ModifiedTourney.FileLastModifiedTime;
                    isModified = true;
                }

                //Update FirstHandTimeStamp
                if (this.firstHandTimeStamp > ModifiedTourney.firstHandTimeStamp)
                {
                    this.firstHandTimeStamp = ModifiedTourney.FirstHandTimeStamp;
                    isModified = true;
                }

                //Update StartingStackSize
                if (this.StartingStackSize <= 0)
                {
                    // Only fills a missing stack size of 0 or less; a positive stored value is
                    // kept even when the source differs.
                    this.StartingStackSize = ModifiedTourney.StartingStackSize;
                    isModified = true;
                }

                //Update ImportType
                if (this.ImportType_ID < ModifiedTourney.ImportType_ID)
                {
                    // The import type only rises here; for example, 1 becomes 2, but 2 never drops
                    // back to 1.
                    this.ImportType_ID = ModifiedTourney.ImportType_ID;
                    isModified = true;
                }

                //Update LastHandTimeStamp
                if (this.lastHandTimeStamp < ModifiedTourney.LastHandTimeStamp)
                {
                    this.lastHandTimeStamp = ModifiedTourney.LastHandTimeStamp;
                    isModified = true;
                }

                //Update Rake
                if (this.rake < ModifiedTourney.rake && tonImportType == 1)
                {
                    // Rake, buyin, size and table count grow only when this tourney entered as
                    // type 1, and only upward. The -1 defaults of rake and buyin therefore give
                    // way to any source value of 0 or more.
                    this.rake = ModifiedTourney.rake;
                    isModified = true;
                }

                //Update Buyin
                if (this.buyin < ModifiedTourney.buyin && tonImportType == 1)
                {
                    this.buyin = ModifiedTourney.buyin;
                    isModified = true;
                }

                //Update TourneySize
                if (this.tourneySize < ModifiedTourney.tourneySize && tonImportType == 1)
                {
                    this.tourneySize = ModifiedTourney.tourneySize;
                    isModified = true;
                }

                //Update TourneyTables
                if (this.tourneyTables < ModifiedTourney.tourneyTables && tonImportType == 1)
                {
                    this.tourneyTables = ModifiedTourney.tourneyTables;
                    isModified = true;
                }

                //Update TourneyType
                if (this.tourneyType == "" && ModifiedTourney.tourneyType != "")
                {
                    // An empty type string is filled once; a non-empty one is never replaced here.
                    this.tourneyType = ModifiedTourney.tourneyType;
                    isModified = true;
                }

                // A type 2 source overrides rake, buyin and size with any positive value, even a
                // smaller one, unlike the upward-only rules above. Zero or negative values from it
                // are ignored.
                if (ModifiedTourney.ImportType_ID == 2)
                {
                    if (this.importType_ID != 2)
                    {
                        this.ImportType_ID = 2;
                        isModified = true;
                    }

                    if (this.rake != ModifiedTourney.Rake && ModifiedTourney.Rake > 0)
                    {
                        this.rake = ModifiedTourney.Rake;
                        isModified = true;
                    }

                    if (this.buyin != ModifiedTourney.buyin && ModifiedTourney.Buyin > 0)
                    {
                        this.buyin = ModifiedTourney.Buyin;
                        isModified = true;
                    }

                    if (this.tourneySize != ModifiedTourney.TourneySize && ModifiedTourney.TourneySize > 0)
                    {
                        this.tourneySize = ModifiedTourney.TourneySize;
                        isModified = true;
                    }
                }
            }

            foreach (KeyValuePair<string, TourneyPlayer> kvp in ModifiedTourney.tourneyPlayers)
            {
                TourneyPlayer TM = kvp.Value;

                // Players are matched by dictionary key. New players are added under the same
                // key they have in ModifiedTourney, so both dictionaries must use the same kind
                // of key for an existing player to be found.
                if (tourneyPlayers.ContainsKey(kvp.Key))
                {
                    // Existing players stay untouched when this tourney was type 3 on entry, and
                    // are then not reported for update.
                    if (tonImportType != 3)
                    {

                        bool isPlayerModified = false;

                        // TON is the stored player and TM the incoming one. Changes are written
                        // into TON, so the stored object is updated in place.
                        TourneyPlayer TON = tourneyPlayers[kvp.Key];

                        // FirstHandTimeStamp
                        if (TM.FirstHandTimeStamp < TON.FirstHandTimeStamp)
                        {
                            // The earlier first-hand time wins whatever the import types are.
                            TON.FirstHandTimeStamp = TM.FirstHandTimeStamp;
                            isPlayerModified = true;
                        }

                        // LastHandTimeStamp
                        if (TM.LastHandTimeStamp != TON.LastHandTimeStamp)
                        {
                            // Each field's rule depends on the pair of this tourney's type and the
                            // incoming type. An incoming type 3 matches no branch and leaves the
                            // value unchanged, yet the player is still flagged as modified.
                            if (tonImportType == 1 && tmImportType == 1) // History over History
                            {
                                if (TON.LastHandTimeStamp < TM.LastHandTimeStamp)
                                    TON.LastHandTimeStamp = TM.LastHandTimeStamp;
                            }
                            else if (tonImportType == 1 && tmImportType == 2) // Multipart over History
                            {
                                TON.LastHandTimeStamp = TON.LastHandTimeStamp;
                            }
                            else if (tonImportType == 2 && tmImportType == 1) // History over Multipart
                                TON.LastHandTimeStamp = TM.LastHandTimeStamp;
                            else if (tonImportType == 2 && tmImportType == 2) // Multipart over Multipart
                            {
                                if (TON.LastHandTimeStamp < TM.LastHandTimeStamp)
                                    TON.LastHandTimeStamp = TM.LastHandTimeStamp;
                            }

                            isPlayerModified = true;
                        }

                        // StatedFinishPosition
                        if (TM.StatedFinishPosition != TON.StatedFinishPosition)
                        {
                            // Same-type merges keep the larger position, a type 2 source replaces
                            // a type 1 value, and a type 1 source never overrides a type 2 value.
                            // For example, stored 3 and incoming 5, both type 1, gives 5; any
                            // stated position replaces -1 under the larger-wins rule.
                            if (tonImportType == 1 && tmImportType == 1) // History over History
                            {
                                if (TM.StatedFinishPosition > TON.StatedFinishPosition)
                                    TON.StatedFinishPosition = TM.StatedFinishPosition;
                            }
                            else if (tonImportType == 1 && tmImportType == 2) // Multipart over History
                            {
                                TON.StatedFinishPosition = TM.StatedFinishPosition;
                            }
                            else if (tonImportType == 2 && tmImportType == 1) // History over Multipart
                            {
                                // skip 
                            }
                            else if (tonImportType == 2 && tmImportType == 2) // Multipart over Multipart
                            {
                                if (TM.StatedFinishPosition > TON.StatedFinishPosition)
                                    TON.StatedFinishPosition = TM.StatedFinishPosition;
                            }

                            isPlayerModified = true;
                        }

                        //StatedTourneyEnded 
                        if (TM.StatedTourneyEnded != TON.StatedTourneyEnded)
                        {
                            // A null incoming flag keeps the stored one; otherwise the incoming
                            // value wins, so stored true with incoming false gives false.
                            TON.StatedTourneyEnded = TM.StatedTourneyEnded ?? TON.StatedTourneyEnded;
                            isPlayerModified = true;
                        }

                        //StatedWinnings
                        if (TM.StatedWinnings != TON.StatedWinnings)
                        {
                            // Winnings follow the same pairwise rules as finish position, with the
                            // larger amount kept between sources of the same type.
                            if (tonImportType == 1 && tmImportType == 1) // History over History
                            {
                                if (TM.StatedWinnings > TON.StatedWinnings)
                                    TON.StatedWinnings = TM.StatedWinnings;
                            }
                            else if (tonImportType == 1 && tmImportType == 2) // Multipart over History
                            {
                                TON.StatedWinnings = TM.StatedWinnings;
                            }
                            else if (tonImportType == 2 && tmImportType == 1) // History over Multipart
                            {
                                // skip
                            }
                            else if (tonImportType == 2 && tmImportType == 2) // Multipart over Multipart
                            {
                                if (TM.StatedWinnings > TON.StatedWinnings)
                                    TON.StatedWinnings = TM.StatedWinnings;
                            }

                            isPlayerModified = true;
                        }

                        // RebuyAmounts
                        if (TM.RebuyAmounts != TON.RebuyAmounts)
                        {
                            // Rebuys are copied only from a type 2 source and only into a player
                            // with none recorded. The player is flagged only when that copy
                            // happens.
                            if (tmImportType == 2 && TM.RebuyAmounts > 0 && TON.RebuyAmounts == 0)
                            {
                                TON.RebuyAmounts = TM.RebuyAmounts;
                                isPlayerModified = true;
                            }
                        }

                        // The list carries PlayerName rather than the dictionary key.
                        if (isPlayerModified)
                            PlayerNamesToUpdate.Add(TM.PlayerName);
                    }
                }
                else
                {
                    // The incoming TourneyPlayer object itself is stored, so this tourney and
                    // ModifiedTourney share it afterwards; its TheTourney is not changed.
                    tourneyPlayers.Add(kvp.Key, TM);
                    PlayerNamesToInsert.Add(TM.PlayerName);
                }
            }

            return isModified;
        }

        /// <summary>
        /// Keyed by a string; the DataTable constructor uses "PLYRID" followed by the player id.
        /// </summary>
        private Dictionary<string, TourneyPlayer> tourneyPlayers = new Dictionary<string, TourneyPlayer>();

        public Dictionary<string, TourneyPlayer> TourneyPlayers
        {
            get { return tourneyPlayers; }
            set { tourneyPlayers = value; }
        }

        private string tourneyNumber;

        public string TourneyNumber
        {
            get { return tourneyNumber; }
            set { tourneyNumber = value; }
        }
        private int site_id;

        public int Site_id
        {
            get { return site_id; }
            set { site_id = value; }
        }
        private int pokerGame_id;

        public int PokerGame_id
        {
            get { return pokerGame_id; }
            set { pokerGame_id = value; }
        }
        private int pokerGameType_id;

        public int PokerGameType_id
        {
            get { return pokerGameType_id; }
            set { pokerGameType_id = value; }
        }
        private int speedType_id = 2;

        public int SpeedType_id
        {
            get { return speedType_id; }
            set { speedType_id = value; }
        }
        private int tourneyTables = 1;

        public int TourneyTables
        {
            get { return tourneyTables; }
            set { tourneyTables = value; }
        }
        private string tourneyType = "";

        public string TourneyType
        {
            get { return tourneyType; }
            set { tourneyType = value; }
        }
        private int tableSize;

        public int TableSize
        {
            get { return tableSize; }
            set { tableSize = value; }
        }
        private int tourneySize;

        public int TourneySize
        {
            get
            {
                // A loaded player count above the stored size wins, except for type 2 imports and
                // site 17, which keep the stored size. Otherwise a positive stored size is
                // returned and 0 falls back to the player count. For example, size 6 with 9
                // players, type 1, another site gives 9; the same with type 2 gives 6; size 0 with
                // 4 players gives 4.
                if (tourneyPlayers.Count > tourneySize && importType_ID != 2)
                {
                    if (site_id != 17)
                        return tourneyPlayers.Count;
                    else
                        return tourneySize;
                }
                else if (tourneySize > 0)
                    return tourneySize;
                else
                    return tourneyPlayers.Count;
            }
            set { tourneySize = value; }
        }
        /// <summary>
        /// -1 marks an unknown buyin or rake; TotalBuyin and the merge rules depend on this.
        /// </summary>
        private int buyin = -1;

        public int Buyin
        {
            get { return buyin; }
            set { buyin = value; }
        }
        private int rake = -1;

        public int Rake
        {
            get { return rake; }
            set { rake = value; }
        }

        /// <summary>
        /// Sum of buyin and rake when both are known (0 or more), else -1. For example, 100 and 10
        /// give 110, while -1 and 10 give -1.
        /// </summary>
        public int? TotalBuyin
        {
            get
            {
                if (rake >= 0 && buyin >= 0)
                    return buyin + rake;
                else
                    return -1;
            }
        }
        private DateTime firstHandTimeStamp;

        public DateTime FirstHandTimeStamp
        {
            get { return firstHandTimeStamp; }
            set { firstHandTimeStamp = value; }
        }
        private DateTime lastHandTimeStamp;

        public DateTime LastHandTimeStamp
        {
            get { return lastHandTimeStamp; }
            set { lastHandTimeStamp = value; }
        }
        private int currency_id = 1;

        public int Currency_id
        {
            get { return currency_id; }
            set { currency_id = value; }
        }
        private decimal tourneyStartChips = 0;

        public decimal TourneyStartChips
        {
            get { return tourneyStartChips; }
            set { tourneyStartChips = value; }
        }
        private decimal startingStackSize;

        public decimal StartingStackSize
        {
            get { return startingStackSize; }
            set { startingStackSize = value; }
        }

        /// <summary>
        /// UpdateWithTourney treats types 1 and 2 as History and Multipart, and type 3 blocks
        /// merging into this tourney.
        /// </summary>
        private int importType_ID;

        public int ImportType_ID
        {
            get { return importType_ID; }
            set { importType_ID = value; }
        }
        private string filename = "";

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }
        private DateTime fileLastModifiedTime;

        public DateTime FileLastModifiedTime
        {
            get { return fileLastModifiedTime; }
            set { fileLastModifiedTime = value; }
        }

        public Tourney()
        {

        }

        /// <summary>
        /// The first row supplies every tourney field, and each row, including the first, adds one
        /// player keyed by "PLYRID" plus its id. A repeated Player_ID throws from Dictionary.Add,
        /// and an empty table leaves all defaults and no players.
        /// </summary>
        public Tourney(System.Data.DataTable TourneyData)
        {
            // Sets the culture on the calling thread and leaves it set after the constructor
            // returns, so the parsing here and in TourneyPlayer(DataRow) uses en-US formats.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            bool isSet = false;

            foreach (DataRow DR in TourneyData.Rows)
            {
                if (!isSet)
                {
                    isSet = true;
                    buyin = int.Parse(DR["Buyin"].ToString());
                    fileLastModifiedTime = DateTime.Parse(DR["FileLastModifiedTime"].ToString());
                    filename = DR["Filename"].ToString();
                    firstHandTimeStamp = DateTime.Parse(DR["FirstHandTimeStamp"].ToString());
                    importType_ID = int.Parse(DR["ImportType_id"].ToString());
                    lastHandTimeStamp = DateTime.Parse(DR["LastHandTimeStamp"].ToString());
                    pokerGame_id = int.Parse(DR["PokerGame"].ToString());
                    pokerGameType_id = int.Parse(DR["PokerGameType_ID"].ToString());
                    rake = int.Parse(DR["Rake"].ToString());
                    site_id = int.Parse(DR["Site_ID"].ToString());
                    speedType_id = int.Parse(DR["SpeedType_ID"].ToString());
                    tourneyNumber = DR["TourneyNumber"].ToString();
                    tourneySize = int.Parse(DR["TourneySize"].ToString());
                    tourneyTables = int.Parse(DR["TourneyTables"].ToString());
                    tourneyType = DR["TourneyType"].ToString();
                    currency_id = int.Parse(DR["Currency_ID"].ToString());
                }

                TourneyPlayer tplayer = new TourneyPlayer(DR);
                tourneyPlayers.Add("PLYRID" + tplayer.Player_id.ToString(), tplayer);
            }
        }
    }

    /// <summary>
    /// Collection of Tourney objects by string key, with no logic of its own.
    /// </summary>
    public class Tourneys
    {
        private Dictionary<string, Tourney> tourneyList = new Dictionary<string, Tourney>();

        public Dictionary<string, Tourney> TourneyList
        {
            get { return tourneyList; }
            set { tourneyList = value; }
        }
        public Tourneys()
        {

        }
    }
}
