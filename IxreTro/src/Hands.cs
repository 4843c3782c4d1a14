using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.SQLite;
using System.Data;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;

namespace IxreTro
{
    public partial class Hands
    {
        /// <summary>
        /// Set by each ImportHands call. In the .DAT path it chooses between reading every hand in
        /// ascending order and reading only the 100 newest. In the .DB path it chooses between the
        /// full ascending query and a query windowed by end time, plus row filtering against the
        /// skip list.
        /// </summary>
        bool autoImport = false; //whether this hand  should be importing in autoImport mode
        /// <summary>
        /// ImportHands sets this to true before it tries a split and back to false when
        /// SplitLargeFile says the file fits in one block. The database paths set it to true when
        /// they write batches, so the caller can tell that the hands are in work-folder files and
        /// not in this object.
        /// </summary>
        bool fileWasSplit = false; //whether this file is already split
        /// <summary>
        /// Holds the number of work-folder files the last split wrote. The split loops count in a
        /// local variable and copy it here only after the loop ends, so an exception during a split
        /// leaves the earlier value in place.
        /// </summary>
        int fileSplitCount = 0;
        /// <summary>
        /// Only SplitLargeFile sets this, from the first block of a split, and nothing shown here
        /// sets it back to false. It therefore stays true for later imports on the same instance.
        /// </summary>
        bool invertedOrder = false; //if the hands in the file are listed in descending order by hand number, this will be true, otherwise false
        /// <summary>
        /// Holds tournaments keyed by site id, then "0", then the tourney number; for example site
        /// 3 and tourney "12345" give "3012345". Both ImportHands overloads replace it, and so does
        /// the plain-text path, so each import starts with an empty list.
        /// </summary>
        Tourneys tourneyList = new Tourneys();

        public bool FileWasSplit
        {
            get
            {
                return fileWasSplit;
            }
           
        }
        public int FileSplitCount
        {
            get
            {
                return fileSplitCount;
            }
          
        }
        public bool InvertedOrder
        {
            get
            {
                return invertedOrder;
            }
          
        }
        public Tourneys TourneyList
        {
            get
            {
                return tourneyList;
            }
            set
            {
                tourneyList = value;
            }

        }
        
        /// <summary>
        /// Rebuilt only through the SiteTimeAdjustmentString setter. It stays null until a string
        /// different from the current one is assigned.
        /// </summary>
        private SiteTimeAdjustments STA;
        string siteTimeAdjustmentString = "";
        public string SiteTimeAdjustmentString
        {
            get
            {
                return siteTimeAdjustmentString;
            }
            set
            {
                // Skipping an equal value avoids rebuilding the adjustments. Because the field
                // starts as "", assigning "" never builds a SiteTimeAdjustments object.
                if (siteTimeAdjustmentString != value)
                {
                    siteTimeAdjustmentString = value;
                    STA = new SiteTimeAdjustments(siteTimeAdjustmentString);

                }
            }
        }
        //For the large hand databases, this stores the first line of the next block for processing of the next block
        string FirstLineOfNextBlock="";

        /// <summary>
        /// Distinct table names, kept in the order they were first seen. AddHand has already cut
        /// each name to at most 70 characters, so two long names that share their first 70
        /// characters count as one.
        /// </summary>
        List<string> tableNames = new List<string>();
        public List<string> TableNames
        {
            get
            {
                return tableNames;
            }
        }
        
        /// <summary>
        /// Distinct game types in first-seen order. AddHand fills it with a linear Contains check.
        /// </summary>
        List<GameType> gameTypes = new List<GameType>();
        public List<GameType> GameTypes
        {
            get
            {
                return gameTypes;
            }
        }

        /// <summary>
        /// Distinct player names across all added hands. AddHand keeps the entries unique.
        /// </summary>
        List<string> playerNames = new List<string>();
        /// <summary>
        /// A list of players in the hands
        /// </summary>
        public List<string> PlayerNames
        {
            get
            {
                return playerNames;
            }
        }
        /// <summary>
        /// Hands in the order AddHand received them. The indexer and HandCount read this list
        /// directly.
        /// </summary>
        private List<Hand> hands = new List<Hand>();
        bool ongameLargeDBMessage = false;

        private string fullFilename = "";
        public string FullFilename
        {
            get
            {
                return fullFilename;
            }
            set
            {
                fullFilename = value;
            }

        }
        /// <summary>
        /// Only the file-name part of FullFilename. It is "" when FullFilename is empty or ends in
        /// a directory separator, and UpdateTourneyList uses that case to avoid reading file info.
        /// </summary>
        public string Filename
        {
            get
            {
                return System.IO.Path.GetFileName(FullFilename);
            }
     
        }
        private long lastImportedHandNumber = 0;
        public long LastImportedHandNumber
        {
            get
            {
                return lastImportedHandNumber;
            }
            set
            {
                lastImportedHandNumber = value;
            }
     
        }
        /// <summary>
        /// Set true by ProcessHandsFromFile when a .DB file has 2000 or more hands left after
        /// filtering, which means they went to work-folder batches instead of being parsed here. It
        /// is reset at the start of every ProcessHandsFromFile call.
        /// </summary>
        private bool isOngameSplit = false;

        public bool IsOngameSplit
        {
            get
            {
                return isOngameSplit;
            }
            set
            {
                isOngameSplit = value;
            }
        }
        /// <summary>
        /// Becomes true as soon as AddHand receives a tournament hand marked as a summary. No code
        /// shown here resets it, so it stays true for the life of the instance.
        /// </summary>
        bool isTourneySummary = false;

        public bool IsTourneySummary
        {
            get
            {
                return isTourneySummary;
            }
            set
            {
                isTourneySummary = value;
            }
        }
        /// <summary>
        /// Set true when a .DAT file returns 2000 or more rows and they are written to work-folder
        /// batches. It is reset at the start of every ProcessHandsFromFile call.
        /// </summary>
        private bool isPrimaSplit = false;

        public bool IsPrimaSplit
        {
            get
            {
                return isPrimaSplit;
            }
            set
            {
                isPrimaSplit = value;
            }
        }
        private int handsThatCouldNotBeParsed = 0;
        public int HandsThatCouldNotBeParsed
        {
            get
            {
                return handsThatCouldNotBeParsed;
            }
        }
        private int handsThatWereIncomplete = 0;
        public int HandsThatWereIncomplete
        {
            get
            {
                return handsThatWereIncomplete;
            }
        }
        private int handsThatImportedWithErrors = 0;
        public int HandsThatImportedWithErrors
        {
            get
            {
                return handsThatImportedWithErrors;
            }
        }
        private int handsFromInvalidGames = 0;
        public int HandsFromInvalidGames
        {
            get
            {
                return handsFromInvalidGames;
            }
        }
        /// <summary>
        /// Hand numbers of imported hands, as strings. The setter replaces the whole list, so any
        /// code holding the old list keeps its own copy of the reference.
        /// </summary>
        private List<string> importedHandedNumbers = new List<string>();
        /// <summary>
        /// A list of hand numbers of all hands that were imported 
        /// </summary>
        public List<string> ImportedHandedNumbers
        {
            get
            {
                return importedHandedNumbers;
            }
            set
            {
                importedHandedNumbers = value;
            }
        }
        public int HandCount
        {
            get
            {
                return hands.Count;
            }
        }
        /// <summary>
        /// Reads go straight to the hand list, and an out-of-range index throws from List&lt;T&gt;.
        /// </summary>
        public Hand this[int index]
        {
            get
            {
                return hands[index];
            }
            set
            {
                // Setting at index == HandCount appends through AddHand, so the name indexes and
                // tourney list stay in step. Setting at an existing index replaces the hand only,
                // and none of the indexes change.
                if (index == hands.Count)
                    AddHand(value);
                else
                    hands[index] = value;
            }
        }

        /// <summary>
        /// Works in three stages. First, for site 3 only, it may change the hand's tourney number
        /// so that reused numbers map to separate tournaments. Second, it creates a Tourney if none
        /// exists under the key. Third, it widens the tourney's time window and size and updates
        /// one TourneyPlayer per seated player.
        /// </summary>
        private void UpdateTourneyList(Hand NewHand)
        {
            // This stage runs only when the hand has a tourney number, its site id is 3, and a
            // tourney already exists under the plain key.
            if (NewHand.TourneyNumber != "" && NewHand.SiteID == 3 && tourneyList.TourneyList.ContainsKey(NewHand.SiteID.ToString() + "0" + NewHand.TourneyNumber))
            {
                // Example: site 3 and tourney "555" give baseKey "30555". Suffixed variants follow
                // as "305550002", "305550003" and so on.
                string baseKey = NewHand.SiteID.ToString() + "0" + NewHand.TourneyNumber;
                string suffix = "";
                bool suffixAssigned = false;
                // Walks the existing variants of the key in order, looking for one that is still
                // running and close in time to this hand.
                do
                {
                    Tourney existingTourney = tourneyList.TourneyList[baseKey + suffix];
                    // A variant counts as the same tournament only if its last hand is no earlier
                    // than 20 minutes before this hand starts.
                    if (existingTourney.LastHandTimeStamp >= NewHand.StartDate.AddMinutes(-20d))
                    {
                        bool tourneyFinished = false;
                        // A tournament counts as finished once any player has a stated or
                        // calculated finish position of 1 or 2.
                        foreach (KeyValuePair<string, TourneyPlayer> kvp in existingTourney.TourneyPlayers)
                        {
                            if (kvp.Value.StatedFinishPosition == 1 || kvp.Value.StatedFinishPosition == 2 || kvp.Value.CalculatedFinishPosition == 1 || kvp.Value.CalculatedFinishPosition == 2)
                            {
                                tourneyFinished = true;
                                break;
                            }
                        }
                        // For a recent, unfinished variant, the hand takes that variant's suffix
                        // and the search stops. For the plain key the suffix is "", so the tourney
                        // number is left unchanged.
                        if (!tourneyFinished)
                        {
                            NewHand.TourneyNumber += suffix;
                            suffixAssigned = true;
                            break;
                        }
                    }
                    // Trace of the suffix: "" becomes "1", then int.Parse gives 1 + 1 = 2, which
                    // is formatted "D4" as "0002". The next pass gives "0003". So "0001" is never
                    // produced.
                    if (suffix == "")
                        suffix = "1";
                    suffix = (int.Parse(suffix) + 1).ToString("D4");
                } while (tourneyList.TourneyList.ContainsKey(baseKey + suffix));
                if (!suffixAssigned)
                    NewHand.TourneyNumber += suffix;
            }

            // Creates the tournament the first time its key is seen. After the suffix step above,
            // this can be a key with a suffix.
            if (NewHand.TourneyNumber != "" && !tourneyList.TourneyList.ContainsKey(NewHand.SiteID.ToString() + "0" + NewHand.TourneyNumber))
            {
                Tourney newTourney = new Tourney();
                // Money is stored in hundredths; a buy-in of 10.50 becomes 1050. The same scaling
                // applies to Rake and to the player amounts further down.
                newTourney.Buyin = Convert.ToInt32(NewHand.TourneyBuyin * 100);
                //if every player has the same stack, that stack is taken as the starting chips
                decimal startChips = -1;
                // The first player sets the candidate stack, and any later player with a different
                // stack sets it to -1 and ends the loop. If all stacks match, that stack is taken
                // as the start chips. A hand with no players, or with all stacks at 0, leaves
                // TourneyStartChips unset because of the > 0 test.
                foreach (PlayerHand player in NewHand.Players.Player)
                {
                    if (startChips < 0)
                    {
                        startChips = player.StackSize;
                    }
                    else
                    {
                        if (player.StackSize != startChips)
                        {
                            startChips = -1;
                            break;
                        }
                    }
                }
                if (startChips > 0)
                    newTourney.TourneyStartChips = startChips;
                // An empty Filename means there is no file to inspect, so the modified time is set
                // to one hour before now. Otherwise FileInfo gives the real last-write time of
                // fullFilename.
                if (Filename == "")
                {
                    newTourney.Filename = fullFilename;
                    newTourney.FileLastModifiedTime = DateTime.Now.AddHours(-1d);
                }
                else
                {
                    FileInfo fi = new FileInfo(fullFilename);
                    newTourney.Filename = fullFilename;
                    newTourney.FileLastModifiedTime = fi.LastWriteTime;
                }
                newTourney.FirstHandTimeStamp = NewHand.StartDate;
                // Import type 2 marks a tournament that came from a summary, and 1 marks one built
                // from hands.
                if (NewHand.IsTourneySummary)
                    newTourney.ImportType_ID = 2;
                else
                    newTourney.ImportType_ID = 1;
                // A summary end time, if present, becomes the initial last-hand time. Otherwise
                // the window starts and ends at this hand.
                if (NewHand.TourneySummaryEndTime.HasValue)
                    newTourney.LastHandTimeStamp = NewHand.TourneySummaryEndTime.Value;
                else
                    newTourney.LastHandTimeStamp = NewHand.StartDate;
                // The Tourney game id is the hand's PokerGame enum value plus one.
                newTourney.PokerGame_id = Convert.ToInt32(NewHand.PokerGame) + 1;
                newTourney.PokerGameType_id = Convert.ToInt32(NewHand.PokerGameType);
                newTourney.Rake = Convert.ToInt32(NewHand.TourneyEntryFee * 100);
                newTourney.Site_id = NewHand.SiteID;
                newTourney.SpeedType_id = NewHand.TourneySpeed;
                newTourney.TourneyTables = NewHand.TourneyTables;
                newTourney.TourneyNumber = NewHand.TourneyNumber;
                newTourney.TourneySize = NewHand.TourneySize;
                // If NewHand.TourneyType is "", Contains("") is true, so nothing is appended. A
                // non-empty type is added with a comma when the list already holds something.
                if (!newTourney.TourneyType.Contains(NewHand.TourneyType))
                {
                    if (newTourney.TourneyType != "")
                        newTourney.TourneyType += ",";
                    newTourney.TourneyType += NewHand.TourneyType;
                }
                // The same key format is rebuilt here from the possibly suffixed tourney number,
                // so the update block below finds this entry.
                tourneyList.TourneyList.Add(NewHand.SiteID.ToString() + "0" + NewHand.TourneyNumber, newTourney);
            }

            // Runs for both new and existing tournaments. A hand with no tourney number reaches
            // this check with key site id + "0" and normally finds nothing.
            if (tourneyList.TourneyList.ContainsKey(NewHand.SiteID.ToString() + "0" + NewHand.TourneyNumber))
            {
                Tourney tourney = tourneyList.TourneyList[NewHand.SiteID.ToString() + "0" + NewHand.TourneyNumber];
                // DateTime.MinValue marks a missing start time and never moves the window.
                // Otherwise the first time only moves earlier and the last time only moves later.
                if (tourney.FirstHandTimeStamp > NewHand.StartDate && NewHand.StartDate != DateTime.MinValue)
                    tourney.FirstHandTimeStamp = NewHand.StartDate;
                if (tourney.LastHandTimeStamp < NewHand.StartDate && NewHand.StartDate != DateTime.MinValue)
                    tourney.LastHandTimeStamp = NewHand.StartDate;
                // Size and table count only grow, so the largest value any hand reports is kept.
                if (tourney.TourneySize < NewHand.TourneySize)
                    tourney.TourneySize = NewHand.TourneySize;
                if (tourney.TourneyTables < NewHand.TourneyTables)
                    tourney.TourneyTables = NewHand.TourneyTables;
                // Types build up as a comma list. The Contains test is a substring test, so a type
                // that appears inside the list text is not added again.
                if (NewHand.TourneyType != "" && !tourney.TourneyType.Contains(NewHand.TourneyType))
                    tourney.TourneyType = tourney.TourneyType + "," + NewHand.TourneyType;

                int playersWithChips = 0;
                foreach (PlayerHand player in NewHand.Players.Player)
                {
                    if (player.StackSize + player.NetAmountWon > 0)
                        playersWithChips++;
                    // A player seen for the first time in this tournament gets a TourneyPlayer
                    // whose times come either from stated start and end times or from estimates
                    // based on this hand.
                    if (!tourney.TourneyPlayers.ContainsKey(player.PlayerName))
                    {
                        TourneyPlayer newPlayer = new TourneyPlayer();
                        // With no stated start, the first-hand time is this hand's start, and the
                        // last-hand time depends on whether the hand carries a summary end time
                        // and on the stated finish position.
                        if (player.StatedTourneyStart == DateTime.MinValue)
                        {
                            newPlayer.FirstHandTimeStamp = NewHand.StartDate;
                            if (NewHand.TourneySummaryEndTime.HasValue)
                            {
                                // The top two finishers are taken to have played until the summary
                                // end time.
                                if (player.StatedTourneyFinishPosition == 1 || player.StatedTourneyFinishPosition == 2)
                                    newPlayer.LastHandTimeStamp = NewHand.TourneySummaryEndTime.Value;
                                else if (player.StatedTourneyFinishPosition > 2)
                                {
                                    try
                                    {
                                        // Estimates when a lower finisher went out. Example:
                                        // position 5 of 10 players gives (5 - 2) / 10 = 0.3; over
                                        // a 3600-second tourney that is 3600 - 1080 = 2520
                                        // seconds, so the last hand is 42 minutes after this
                                        // hand's start. The "/ 1d" makes the division
                                        // floating-point; integer division would give 0 here.
                                        double finishFraction = (player.StatedTourneyFinishPosition - 2) / 1d / NewHand.Players.PlayerCount;
                                        TimeSpan tourneyLength = tourney.LastHandTimeStamp - tourney.FirstHandTimeStamp;
                                        int secondsPlayed = Convert.ToInt32(tourneyLength.TotalSeconds - tourneyLength.TotalSeconds * finishFraction);
                                        newPlayer.LastHandTimeStamp = NewHand.StartDate.AddSeconds((double)secondsPlayed);
                                    }
                                    catch
                                    {
                                        // A player count of 0 makes the fraction infinite, and
                                        // then Convert.ToInt32 throws OverflowException. That
                                        // case, and an AddSeconds result out of range, fall back
                                        // to the summary end time.
                                        newPlayer.LastHandTimeStamp = NewHand.TourneySummaryEndTime.Value;
                                    }
                                }
                                else
                                    newPlayer.LastHandTimeStamp = NewHand.TourneySummaryEndTime.Value;
                            }
                            else
                                newPlayer.LastHandTimeStamp = NewHand.StartDate;
                        }
                        else
                        {
                            // Stated start and end times from the hand are used as they are, with
                            // no estimate.
                            newPlayer.FirstHandTimeStamp = player.StatedTourneyStart;
                            newPlayer.LastHandTimeStamp = player.StatedTourneyEnd;
                        }
                        newPlayer.PlayerName = player.PlayerName;
                        // Back-reference from the player to its tournament. The player is also
                        // stored in the tournament's player dictionary, keyed by name.
                        newPlayer.TheTourney = tourney;
                        tourney.TourneyPlayers.Add(player.PlayerName, newPlayer);
                    }

                    // From here on every seated player, new or already known, is updated from this
                    // hand.
                    TourneyPlayer tourneyPlayer = tourney.TourneyPlayers[player.PlayerName];
                    if (tourneyPlayer.FirstHandTimeStamp > NewHand.StartDate && NewHand.StartDate != DateTime.MinValue)
                        tourneyPlayer.FirstHandTimeStamp = NewHand.StartDate;
                    // With no stated start, the last time is worked out again for every hand using
                    // the same rules as creation. This means a later summary hand can move it
                    // earlier as well as later.
                    if (player.StatedTourneyStart == DateTime.MinValue)
                    {
                        if (NewHand.TourneySummaryEndTime.HasValue)
                        {
                            if (player.StatedTourneyFinishPosition == 1 || player.StatedTourneyFinishPosition == 2)
                                tourneyPlayer.LastHandTimeStamp = NewHand.TourneySummaryEndTime.Value;
                            else if (player.StatedTourneyFinishPosition > 2)
                            {
                                try
                                {
                                    double finishFraction = (player.StatedTourneyFinishPosition - 2) / 1d / NewHand.Players.PlayerCount;
                                    TimeSpan tourneyLength = tourney.LastHandTimeStamp - tourney.FirstHandTimeStamp;
                                    int secondsPlayed = Convert.ToInt32(tourneyLength.TotalSeconds - tourneyLength.TotalSeconds * finishFraction);
                                    tourneyPlayer.LastHandTimeStamp = NewHand.StartDate.AddSeconds((double)secondsPlayed);
                                }
                                catch
                                {
                                    tourneyPlayer.LastHandTimeStamp = NewHand.TourneySummaryEndTime.Value;
                                }
                            }
                            else
                                tourneyPlayer.LastHandTimeStamp = NewHand.TourneySummaryEndTime.Value;
                        }
                        else
                        {
                            // Without a summary end time, the last time only moves forward, to the
                            // latest hand that includes the player.
                            if (tourneyPlayer.LastHandTimeStamp < NewHand.StartDate)
                                tourneyPlayer.LastHandTimeStamp = NewHand.StartDate;
                        }
                    }
                    else
                    {
                        // Stated times always overwrite whatever earlier hands set.
                        tourneyPlayer.FirstHandTimeStamp = player.StatedTourneyStart;
                        tourneyPlayer.LastHandTimeStamp = player.StatedTourneyEnd;
                    }
                    // Finish positions and the ended flags are overwritten on every hand, so the
                    // values from the last added hand win.
                    tourneyPlayer.StatedFinishPosition = player.StatedTourneyFinishPosition;
                    tourneyPlayer.CalculatedFinishPosition = player.CalculatedTourneyFinishPosition;
                    tourneyPlayer.StatedTourneyEnded = player.StatedTourneyOverForPlayer;
                    tourneyPlayer.CalculatedTourneyEnded = player.CalculatedTourneyOverForPlayer;
                    // In bounty tournaments winnings build up across hands in hundredths.
                    // Otherwise each hand replaces the figure.
                    if (NewHand.IsTourney && NewHand.TourneyBounty > 0)
                        tourneyPlayer.StatedWinnings += Convert.ToInt32(player.StatedTourneyWinnings * 100);
                    else
                        tourneyPlayer.StatedWinnings = Convert.ToInt32(player.StatedTourneyWinnings * 100);
                    tourneyPlayer.StatedICMWinnings = Convert.ToInt32(player.StatedTourneyICMWinnings * 100);
                    // For sites 1 and 2, tournament rebuys are summed over hands. Every other site
                    // keeps only the latest hand's figure.
                    if ((NewHand.SiteID == 2 || NewHand.SiteID == 1) && NewHand.IsTourney)
                        tourneyPlayer.RebuyAmounts += Convert.ToInt32(player.StatedTourneyRebuys * 100);
                    else
                        tourneyPlayer.RebuyAmounts = Convert.ToInt32(player.StatedTourneyRebuys * 100);
                    tourneyPlayer.CalculatedWinnings = Convert.ToInt32(player.CalculatedTourneyWinnings * 100);
                }
            }
        }

        /// <summary>
        /// Always returns true, even when an exception is swallowed. The hand is appended before
        /// the indexes are updated, so a failure part way still leaves it in the list while some
        /// indexes may miss it.
        /// </summary>
        public bool AddHand(Hand NewHand)
        {
            try
            {
                // Table names are cut to their first 70 characters before they are stored
                // anywhere.
                if (NewHand.TableName.Length > 70)
                    NewHand.TableName = NewHand.TableName.Substring(0, 70);
                hands.Add(NewHand);
                if (!tableNames.Contains(NewHand.TableName))
                    tableNames.Add(NewHand.TableName);
                if (!gameTypes.Contains(NewHand.GameType))
                    gameTypes.Add(NewHand.GameType);
                // For more than 500 players a HashSet avoids a linear search per name; ExceptWith
                // drops names that are already known and also removes duplicates within the hand.
                // The new names are then appended in the set's enumeration order, which HashSet
                // does not define.
                if (NewHand.Players.PlayerCount > 500)
                {
                    HashSet<string> newNames = new HashSet<string>();
                    for (int i = 0; i < NewHand.Players.PlayerCount; i++)
                    {
                        newNames.Add(NewHand.Players[i].PlayerName);
                    }
                    newNames.ExceptWith(playerNames);
                    playerNames.AddRange(newNames);
                }
                else
                {
                    // Small hands use a linear Contains per player, which keeps the names in seat
                    // order.
                    for (int i = 0; i < NewHand.Players.PlayerCount; i++)
                    {
                        if (!playerNames.Contains(NewHand.Players[i].PlayerName))
                            playerNames.Add(NewHand.Players[i].PlayerName);
                    }
                }
                // Only tournament hands reach the tourney list. A summary hand also marks the
                // whole collection as containing summaries.
                if (NewHand.IsTourney)
                {
                    if (NewHand.IsTourneySummary)
                        isTourneySummary = true;
                    UpdateTourneyList(NewHand);
                }
            }
            catch
            { }
            return true;
        }

        public Hands()
        {

        }

        /// <summary>
        /// Delegates format detection to SiteParsers. Callers treat "" as no known format, and
        /// "&lt;tr||&lt;TR" as a format that must not be split.
        /// </summary>
        private string GetSplitText(string PortionOfContents,string Filename)
        {
            return SiteParsers.GetHandSplitText(PortionOfContents, Filename);
        }

        //This function splits up very large files
        //You should use this only if you are definitely processing too many hands at a time otherwise an unsplit file
        //will process much faster
        //Returns true if file already split, false if otherwise
        /// <summary>
        /// Split a large file of hands from one site into multiple smaller files
        /// </summary>
        /// <param name="Filename">The name of the file you want to split</param>
        /// <returns>Returns true if the file was already split, false if otherwise</returns>
        public bool SplitLargeFile(string Filename)
        {
            
            try
            {
                // Records whether the sample had to be reread as UTF-16, so the full read below
                // uses the same encoding.
                bool isUnicode = false;
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader sr = new StreamReader(fs);
                StringBuilder testSb = new StringBuilder();
                // At most the first 100 lines are sampled for format detection; a shorter file
                // gives fewer lines.
                for (int i = 0; i < 100; i++)
                {
                    if (!sr.EndOfStream)
                        testSb.Append(sr.ReadLine() + "\n");
                }
                sr.Close();

                if (testSb.ToString().Length >0)
                {

                    // A null character among the first two characters suggests UTF-16 text read
                    // with a single-byte encoding, so the sample is read again as
                    // Encoding.Unicode, which is UTF-16 little-endian.
                    if (testSb.ToString().Substring(0, 2).Contains("\0"))
                    {
                        //It's probably in unicode so reread the file
                        fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        sr = new StreamReader(fs, Encoding.Unicode);
                        testSb = new StringBuilder();

                        for (int i = 0; i < 100; i++)
                        {
                            if (!sr.EndOfStream)
                                testSb.Append(sr.ReadLine() + "\n");
                        }
                        sr.Close();
                        isUnicode = true;
                    }
                }

                //below uses the site's hand split text, the text that actually appears in the middle of the file
                //not at the beginning like a header.  so for Stars it is   PokerStars Game #  and for everest it is
                //EverestPoker Game #
                string SplitText = GetSplitText(testSb.ToString(),Filename);

                // No known format: true reports the file as already split, so ImportHands does not
                // process it at all.
                if (SplitText == "")
                    return true;
                // This format is never split: false makes ImportHands process the whole file in
                // one pass.
                if (SplitText == "<tr||<TR")
                return false;

                // Reopens the file from the start with the detected encoding for block-by-block
                // reading.
                fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                if (isUnicode)
                    sr = new StreamReader(fs, Encoding.Unicode);
                else
                    sr = new StreamReader(fs);
                string contents = "";
                // This local shadows the field and is copied to it only after every block has been
                // written.
                int fileSplitCount = 0;
                bool BlockCompletelyRead = false;
                // Clears any line left over from an earlier split, so the first block starts at
                // the top of the file.
                FirstLineOfNextBlock = "";
                while (!BlockCompletelyRead)
                {
                    contents = GetBlock(sr, out BlockCompletelyRead, SplitText);

                    // If the whole file fit in the first block, nothing is written and false lets
                    // ImportHands parse the file directly.
                    if (BlockCompletelyRead && fileSplitCount == 0)
                    {
                        sr.Close();
                        return false;
                    }
                    // Descending order is checked only on the first block, and only for the split
                    // text held by PokerStarsImporter.HandSplitText.
                    if (fileSplitCount == 0 && !invertedOrder && SplitText == PokerStarsImporter.HandSplitText)
                    {
                        try
                        {
                            // Finds the first two hand headers. The second must start at least 100
                            // characters in, then 40 characters from each header go to
                            // GetGameNumber. If the first number is larger, the file is in
                            // descending order. Any parse or substring failure is ignored and
                            // leaves the flag as it was.
                            int Index = contents.IndexOf("PokerStars Game #");
                            if (Index >= 0)
                            {
                                int Index2 = contents.IndexOf("PokerStars Game #",Index+1);
                                if (Index2 >= 100)
                                {
                                    string Number1 = PokerStarsImporter.GetGameNumber(contents.Substring(Index,40),null);
                                    string Number2 = PokerStarsImporter.GetGameNumber(contents.Substring(Index2, 40), null);
                                    if (decimal.Parse(Number1) > decimal.Parse(Number2))
                                        invertedOrder = true;


                                }
                            }
                        }
                        catch
                        { }

                        


                    }

                    // The block goes to the work folder under the input name with its last four
                    // characters dropped, plus "_" and the block index; for example "hands.txt"
                    // gives "hands_0.txt", then "hands_1.txt".
                    CommonFunctions.Log(CommonFunctions.ApplicationPath() + "\\Importing\\Work Folder\\" + System.IO.Path.GetFileName(Filename.Substring(0, Filename.Length - 4) + "_" + fileSplitCount.ToString() + ".txt"), contents);
                    fileSplitCount++;

                }
                sr.Close();
               
                // Published only after the loop, so FileSplitCount is the number of blocks
                // written.
                this.fileSplitCount = fileSplitCount;

            }
            catch (Exception)
            {
            }
            // Reached after a finished split and after any exception. Either way, ImportHands
            // treats the file as split and does not parse it here.
            return true;

        }


        /// <summary>
        /// Resets the tourney list and records the auto-import mode, then splits only files over
        /// 8,000,000 bytes. .DAT and .DB files are never split here because ProcessHandsFromFile
        /// batches them at 2000 rows.
        /// </summary>
        public void ImportHands(string Filename, List<string> HandsToSkip,bool AutoImport)
        {
            tourneyList = new Tourneys();
            autoImport = AutoImport;
            FileInfo fi = new FileInfo(Filename);
            if (fi.Length > 8000000 && (System.IO.Path.GetExtension(Filename).ToUpper() != ".DAT" && System.IO.Path.GetExtension(Filename).ToUpper() != ".DB"))
            {
                    this.fileWasSplit = true;
                    bool fileAlreadySplit = SplitLargeFile(Filename);
                    // A false result means the file was not split, so the flag is cleared and the
                    // file is parsed in full. A true result leaves fileWasSplit set and parses
                    // nothing here.
                    if (!fileAlreadySplit)
                    {
                        fileWasSplit = false;
                        ProcessHandsFromFile(Filename,HandsToSkip);
                    }
               
               
            }
            else
            {
                this.fileWasSplit = false;
                ProcessHandsFromFile(Filename,HandsToSkip);
            }
            
        }
        /// <summary>
        /// Runs an import at once with the given skip list.
        /// </summary>
        public Hands(string Filename, List<string> HandsToSkip, bool AutoImport)
        {
            ImportHands(Filename, HandsToSkip, AutoImport);
            
        }
        /// <summary>
        /// Same flow as the overload above, with an empty skip list, so no hand is skipped.
        /// </summary>
        public void ImportHands(string Filename,bool AutoImport)
        {
            tourneyList = new Tourneys();
            autoImport = AutoImport;
            FileInfo fi = new FileInfo(Filename);
            if (fi.Length > 8000000 && (System.IO.Path.GetExtension(Filename).ToUpper() != ".DAT" && System.IO.Path.GetExtension(Filename).ToUpper() != ".DB"))
            {
                this.fileWasSplit = true;
                bool fileAlreadySplit = SplitLargeFile(Filename);
                if (!fileAlreadySplit)
                {
                    fileWasSplit = false;
                    ProcessHandsFromFile(Filename, new List<string>());
                }


            }
            else
            {
                this.fileWasSplit = false;
                ProcessHandsFromFile(Filename, new List<string>());
            }
        }
        /// <summary>
        /// Runs an import at once with an empty skip list.
        /// </summary>
        public Hands(string Filename, bool AutoImport)
        {
            ImportHands(Filename, AutoImport);
        }

 

        /// <summary>
        /// Branches on the extension: .DAT and .DB are read with SQLite, and anything else is read
        /// as text. The split flags are reset first so that results from an earlier import on the
        /// same instance do not carry over.
        /// </summary>
        private void ProcessHandsFromFile(string Filename,List<string> HandsToSkip)
        {
            isPrimaSplit = false;
            isOngameSplit = false;

            try
            {
                string SplitText = "";
                string contents = "";
               
                if (System.IO.Path.GetExtension(Filename).ToUpper() == ".DAT")
                {
                    try
                    {
                        // Opens the .DAT file in place with SQLite version 3.
                        SQLiteConnection conn = new SQLiteConnection("Data Source=" + Filename + ";Version=3;");
                        conn.Open();
                        StringBuilder sb = new StringBuilder();
                        // Every hand is followed by this separator line, and one also comes first,
                        // so SplitText "----PRIMA.DAT----" matches once per hand.
                        sb.Append("\n\n----PRIMA.DAT----\n\n");
                        DataTable table = new DataTable();
                        string handIDWhereClause = "";
                        if (HandsToSkip.Count>0)
                        {
                            // Finds the smallest positive id and the largest id in the skip list,
                            // and builds a comma list of the ids that are not "0". A non-numeric
                            // entry makes long.Parse throw, and the catch below then ends the .DAT
                            // import with nothing read.
                            int startIndex = 0;
                            long firstID = long.MaxValue;
                            long LastID = long.MinValue;
                            StringBuilder HandsToSkipBuilder = new StringBuilder();
                            for (int i = startIndex; i < HandsToSkip.Count; i++)
                            {
                                if (long.Parse(HandsToSkip[i]) < firstID && long.Parse(HandsToSkip[i])>0)
                                    firstID = long.Parse(HandsToSkip[i]);
                                if (long.Parse(HandsToSkip[i]) > LastID)
                                    LastID = long.Parse(HandsToSkip[i]);

                                if (HandsToSkip[i] != "0" && !HandsToSkipBuilder.ToString().Contains(HandsToSkip[i]))
                                    HandsToSkipBuilder.Append(HandsToSkip[i] + ",");
                            }
                            // Drops the trailing comma; for example "120,125," becomes "120,125".
                            if (HandsToSkipBuilder.Length > 0)
                                HandsToSkipBuilder = HandsToSkipBuilder.Remove(HandsToSkipBuilder.Length - 1, 1);


                            if (!autoImport)
                            {
                                // Manual mode: with skip ids "0", "120" and "125", firstID is 120
                                // and the clause becomes " where handID > 120 and  handID not in
                                // (120,125) ".
                                handIDWhereClause = " where handID > " + firstID.ToString()+ " and ";
                                if (HandsToSkipBuilder.Length > 0)
                                    handIDWhereClause += " handID not in (" + HandsToSkipBuilder.ToString() + ") ";

                            }
                            else
                            {
                                if (HandsToSkipBuilder.Length > 0)
                                    handIDWhereClause = " where handID > " + (LastID -15000 ).ToString() + " and handID not in (" + HandsToSkipBuilder.ToString() + ") ";
                            }

                        }
                        string sql = "";
                        // Strips a dangling " and " left when no ids remain for the "not in" list,
                        // so the SQL stays valid.
                        if (handIDWhereClause.EndsWith(" and "))
                            handIDWhereClause = handIDWhereClause.Substring(0, handIDWhereClause.LastIndexOf(" and ")); ;
                        // Manual mode reads every remaining hand oldest first. Auto mode reads
                        // only the 100 highest ids, newest first.
                        if (!autoImport)
                            sql = "Select * from HandHistory "+ handIDWhereClause +" order by handid asc";
                        else
                            sql = "Select * from HandHistory " + handIDWhereClause + " order by handid desc limit 100";
                        
                        SQLiteDataAdapter sda = new SQLiteDataAdapter(sql, conn);
                        using (SQLiteCommandBuilder cmd = new SQLiteCommandBuilder(sda))
                        {
                            sda.Fill(table);
                        }
                        conn.Close();


                        
                        string TableName = "";
                        // Fewer than 2000 rows are joined into one string and parsed here. Larger
                        // results are written to work-folder batches.
                        if (table.Rows.Count < 2000)
                        {
                            if (autoImport)
                            {
                                // Walking the descending rows from the end gives oldest-first
                                // text, which matches the order manual mode produces.
                                for (int i = table.Rows.Count; i > 0; i--)
                                {
                                    TableName = "";
                                    try
                                    {
                                        // The TableName column may be missing; the exception is
                                        // swallowed and the name stays "".
                                        TableName = table.Rows[i - 1]["TableName"].ToString();
                                    }
                                    catch
                                    { }
                                    // A non-empty table name is added as an "ExtendedTableName: "
                                    // line, with newlines replaced by spaces so the name stays on
                                    // one line.
                                    if (TableName != "")
                                        TableName = "ExtendedTableName: " + TableName.Replace("\n", " ");
                                    sb.Append(table.Rows[i - 1]["XMLDump"] + "\n" + TableName + "\n\n----PRIMA.DAT----\n\n");
                                }

                            }
                            else
                            {
                                foreach (DataRow dr in table.Rows)
                                {
                                    TableName = "";
                                    try
                                    {
                                        TableName = dr["TableName"].ToString();
                                    }
                                    catch
                                    { }
                                    if (TableName != "")
                                        TableName = "ExtendedTableName: " + TableName.Replace("\n", " ");
                                    sb.Append(dr["XMLDump"] + "\n" + TableName + "\n\n----PRIMA.DAT----\n\n");
                                }
                                
                            }


                            SplitText = "----PRIMA.DAT----";

                            contents = sb.ToString();
                            // The whole .DAT text is parsed in a single pass.
                            ProcessFileOrPart(Filename,SplitText, contents,HandsToSkip);
                        }
                        else
                        {
                            // In the batched path each row gets only its XMLDump and the
                            // separator; no ExtendedTableName line is added.
                            isPrimaSplit = true;
                            int fileSplitCount = 0;
                            this.fileWasSplit = true;
                            for (int i = 0; i < table.Rows.Count; i++)
                            {
                               
                                    DataRow dr = table.Rows[i];

                                    
                                    sb.Append(dr["XMLDump"] + "\n\n----PRIMA.DAT----\n\n");
                               

                                // Flushes after every 2000th row and after the last row. For
                                // example, 4500 rows give "_0" and "_1" with 2000 hands each and
                                // "_2" with 500, and FileSplitCount becomes 3. The first batch
                                // also starts with the separator added when sb was created.
                                if ((i + 1) % 2000 == 0 || i == table.Rows.Count - 1)
                                {
                                    CommonFunctions.Log(CommonFunctions.ApplicationPath() + "\\Importing\\Work Folder\\" + System.IO.Path.GetFileName(Filename.Substring(0, Filename.Length - 4) + "_" + fileSplitCount.ToString() + ".txt"), sb.ToString());
                                    fileSplitCount++;
                                    sb = new StringBuilder();
                                }
                            }
                            this.fileSplitCount = fileSplitCount;
                        
                        }


                    }
                    catch (Exception ex)
                    {
                    }
                }
                else if (System.IO.Path.GetExtension(Filename).ToUpper() == ".DB")
                {
                    // The database is copied into the work folder, replacing any earlier copy, and
                    // every later query, including those in ProcessOnGameHand, reads that copy.
                    File.Copy(Filename, System.IO.Path.Combine(CommonFunctions.AppDataImportingWorkFolderPath(),System.IO.Path.GetFileName(Filename)), true);

                    SQLiteConnection conn = new SQLiteConnection("Data Source=" + System.IO.Path.Combine(CommonFunctions.AppDataImportingWorkFolderPath(), System.IO.Path.GetFileName(Filename)) + ";Version=3;");

                try
                {
                    StringBuilder sb = new StringBuilder();
                    string sql = "";
                    DataTable table = new DataTable();
                    
                    // The end time is packed as digits YYYYMMDDhhmmss. For month 3, day 7,
                    // 14:05:09, the low ten digits are 0307140509 under the year, so the numeric
                    // order is the time order.
                    if (!autoImport)
                        sql = "Select cast(id as varchar) as handID,hand.* from hand order by endedatyear*10000000000+endedatmonth*100000000+endedatday*1000000+endedathour*10000+endedatminute*100+endedatsecond asc";
                    else
                    {
                        // On the first auto run in the process, the mark starts at the newest
                        // packed end time minus 300; for example ...140509 becomes ...140209. If
                        // that query fails, the mark stays 0.
                        if (lastOnGameHandGrabbed == 0)
                        {
                            try
                            {
                                conn.Open();
                                //get the last Ongame hand grabbed
                                SQLiteCommand cmd = new SQLiteCommand("select Max(endedatyear*10000000000+endedatmonth*100000000+endedatday*1000000+endedathour*10000+endedatminute*100+endedatsecond) from Hand", conn);
                                lastOnGameHandGrabbed = System.Convert.ToInt64(cmd.ExecuteScalar());
                                lastOnGameHandGrabbed -= 300;
                            }
                            catch
                            { }



                        }
                        else
                        {
                            // On later auto runs the connection is opened here, because the branch
                            // above opens it only inside its own try.
                            conn.Open();
                        }

                        // Asks for hands whose packed end time is above the mark minus another
                        // 400. On a first run that totals 700 below the newest hand, so recent
                        // hands are fetched again and are then filtered against the skip list.
                        sql = "Select cast(id as varchar) as handID,hand.* from hand where endedatyear*10000000000+endedatmonth*100000000+endedatday*1000000+endedathour*10000+endedatminute*100+endedatsecond > "+(lastOnGameHandGrabbed-400).ToString()+" order by endedatyear*10000000000+endedatmonth*100000000+endedatday*1000000+endedathour*10000+endedatminute*100+endedatsecond asc";
                    }
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(sql, conn);
                    using (SQLiteCommandBuilder cmd = new SQLiteCommandBuilder(sda))
                    {
                        sda.Fill(table);
                    }

                    conn.Close();

                    // Auto mode only: rows whose id, with "P", "T" and "-" removed, is in the skip
                    // list are marked for skipping. For example "T-1234" is compared as "1234".
                    List<int> rowForRemoval = new List<int>();
                    if (autoImport)
                    {
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            try
                            {
                                DataRow dr = table.Rows[i];
                                if (HandsToSkip.Contains(dr["handID"].ToString().Replace("P","").Replace("T","").Replace("-","")))
                                    rowForRemoval.Add(i);
                            }
                            catch
                            { }
                        }
                    }
                    // The 2000 threshold counts only the rows that are not skipped.
                    if (table.Rows.Count-rowForRemoval.Count < 2000)
                    {
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            if (!rowForRemoval.Contains(i))
                            {
                                try
                                {
                                    DataRow dr = table.Rows[i];
                                    // A row that fails to convert is skipped. A row that converts
                                    // to "" still adds a blank "\n\n".
                                    sb.Append(ProcessOnGameHand(dr, System.IO.Path.Combine(CommonFunctions.AppDataImportingWorkFolderPath(), System.IO.Path.GetFileName(Filename))) + "\n\n");
                                }
                                catch
                                { }
                            }
                        }


                        // The two game headers that ProcessOnGameHand writes at the start of each
                        // hand serve as split points.
                        SplitText = "Texas Hold'em ||Omaha Hold'e";

                        
                        contents = sb.ToString();
                        ProcessFileOrPart(Filename,SplitText, contents,HandsToSkip);
                    }
                    else
                    {
                        // Batched path: each converted hand goes into the current batch, and empty
                        // conversions are dropped.
                        isOngameSplit = true;
                        int fileSplitCount = 0;
                        this.fileWasSplit = true;
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            if (!rowForRemoval.Contains(i))
                            {
                                DataRow dr = table.Rows[i];
                                string tempStr = ProcessOnGameHand(dr, System.IO.Path.Combine(CommonFunctions.AppDataImportingWorkFolderPath(), System.IO.Path.GetFileName(Filename)));
                                if (tempStr != "")
                                    sb.Append(tempStr + "\n\n");
                            }

                            // The batch check uses the raw row index, so skipped rows still
                            // count toward the 2000.
                            if ((i + 1) % 2000 == 0 || i == table.Rows.Count - 1)
                            {
                                CommonFunctions.Log(CommonFunctions.ApplicationPath() + "\\Importing\\Work Folder\\" + System.IO.Path.GetFileName(Filename.Substring(0, Filename.Length - 4) + "_" + fileSplitCount.ToString() + ".txt"), sb.ToString());
                                fileSplitCount++;
                                sb = new StringBuilder();
                            }
                        }
                        this.fileSplitCount = fileSplitCount;
                        
                    }
                }
                catch (Exception ex)
                {
                     // Any failure in the .DB branch is caught here, and the import ends without
                     // rethrowing.
                     string msg = ex.Message;
                }
                }
                else
                {
                        // Plain-text path: detects the encoding and format from a sample, then
                        // reads the whole file into memory.
                        bool isUnicode = false;
                        // Reset again here, and FullFilename is set here only, so the tournaments
                        // created while parsing record this file.
                        tourneyList = new Tourneys();
                        FileInfo fi = new FileInfo(Filename);
                        FullFilename = Filename;

                        FileStream fs = new FileStream(FullFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        // Encoding.Default is the system code page. StreamReader still honours a
                        // byte-order mark, so the null-character check below mainly catches UTF-16
                        // text with no mark.
                        StreamReader sr = new StreamReader(fs,Encoding.Default);
                        StringBuilder testSb = new StringBuilder();
                        try
                        {
                            for (int i = 0; i < 100; i++)
                            {
                                if (!sr.EndOfStream)
                                    testSb.Append(sr.ReadLine() + "\n");
                            }
                            if (testSb.ToString().Length > 0)
                            {

                                // Same UTF-16 check as in SplitLargeFile; the first reader is
                                // closed before the file is reopened.
                                if (testSb.ToString().Substring(0, 2).Contains("\0"))
                                {
                                    //It's probably in unicode so reread the file
                                    sr.Close();
                                    fs = new FileStream(FullFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                                    sr = new StreamReader(fs, Encoding.Unicode);
                                    testSb = new StringBuilder();

                                    for (int i = 0; i < 100; i++)
                                    {
                                        if (!sr.EndOfStream)
                                            testSb.Append(sr.ReadLine() + "\n");
                                    }
                                    
                                    isUnicode = true;
                                }
                            }
                        }
                        catch
                        { }
                        finally
                        {
                            // Closing in finally releases the file even when sampling throws. A
                            // failure during the close itself is ignored.
                            try
                            {
                                sr.Close();
                            }
                            catch
                            { }
                        }
               

                        //below uses the site's hand split text, the text that actually appears in the middle of the file
                        //not at the beginning like a header.  so for Stars it is   PokerStars Game #  and for everest it is
                        //EverestPoker Game #
                       
                        SplitText = GetSplitText(testSb.ToString(), FullFilename);

                        // An unrecognised format imports nothing, and no counter or flag changes.
                        if (SplitText == "")
                            return;


                        fs = new FileStream(FullFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        if (isUnicode)
                            sr = new StreamReader(fs, Encoding.Unicode);
                        else
                            sr = new StreamReader(fs, Encoding.Default);

                        // The whole file is held as one string, which is why ImportHands splits
                        // anything over 8,000,000 bytes first.
                        contents = sr.ReadToEnd();
                        sr.Close();


                        // XML in session elements is split at each session and each game;
                        // ProcessFileOrPart puts a session's header in front of each of its games.
                        if (SplitText == "<game gamecode||GAME #")
                        {
                            // Session split texts are used only when the file really contains
                            // session elements. Otherwise the per-game split text stays.
                            if (contents.Contains("<session sessioncode"))
                            {
                                SplitText = "<session sessioncode=||<game gamecode";
                            }
                        }
                        else if (SplitText == "<HAND time=||EverestPoker Game #")
                        {

                            // Everest XML is split the same way when it has sessions and no
                            // unknown action line.
                            if (contents.Contains("<SESSION time=") && !contents.Contains("UNKNOWN ACTION - GAME #"))
                            {
                                SplitText = "<SESSION ||<HAND time=";

                            }
                        }
                        // Every text format that is recognised ends here with its chosen split
                        // text.
                        ProcessFileOrPart(Filename, SplitText, contents,HandsToSkip);
                }

            }
            catch
            {

            }

        }

        /// <summary>
        /// Builds the text of one hand from a hand row of an Ongame database
        /// </summary>
        /// <param name="DR">The row of the hand table</param>
        /// <param name="Filename">The database file the row was read from</param>
        /// <returns>The hand as text, or an empty string if it could not be built</returns>
        private string ProcessOnGameHand(DataRow DR, string Filename)
        {
            try
            {
                // Sets the thread culture to en-US so that the "0.00" amounts are written with a
                // period. The change stays on the calling thread after this method returns.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // Start and end times come from six integer columns each. A missing or
                // out-of-range part throws, and the catch at the end logs it and returns "".
                DateTime StartedAt = new DateTime(int.Parse(DR["StartedAtYear"].ToString()), int.Parse(DR["StartedAtMonth"].ToString()), int.Parse(DR["StartedAtDay"].ToString()),
                    int.Parse(DR["StartedAtHour"].ToString()), int.Parse(DR["StartedAtminute"].ToString()), int.Parse(DR["StartedAtSecond"].ToString()));
                DateTime EndedAt = new DateTime(int.Parse(DR["EndedAtYear"].ToString()), int.Parse(DR["EndedAtMonth"].ToString()), int.Parse(DR["EndedAtDay"].ToString()),
                    int.Parse(DR["EndedAtHour"].ToString()), int.Parse(DR["EndedAtminute"].ToString()), int.Parse(DR["EndedAtSecond"].ToString()));
                int DealerPosition = int.Parse(DR["DealerPosition"].ToString());
                string TableID = DR["TableID"].ToString();

                // Opens its own connection to the copied database for each row, separate from the
                // connection that produced the row.
                SQLiteConnection conn = new SQLiteConnection("Data Source=" + Filename + ";Version=3;");
                conn.Open();
                string PokerTableName = "";
                int PokerGameType = 0;
                bool isOmahaHiLo = false;
                DataTable dtable = new DataTable();
                // Only table game types 0 and 1 match. Any other table gives no row, so Rows[0]
                // throws and the hand is skipped with "".
                SQLiteDataAdapter adaptr = new SQLiteDataAdapter("Select Name,GameType,IsHiLoTable from PokerTable where (gametype = 0 or gametype = 1) and ID = '" + TableID.Replace("'", "''") + "'", conn);
                using (SQLiteCommandBuilder cmd = new SQLiteCommandBuilder(adaptr))
                {
                    adaptr.Fill(dtable);
                }
                try
                {
                    PokerTableName = dtable.Rows[0][0].ToString();
                    PokerGameType = int.Parse(dtable.Rows[0][1].ToString());
                    // Type 1 with IsHiLoTable "1" is written as the hi-lo variant. Type 1 without
                    // it is written as plain Omaha.
                    isOmahaHiLo = PokerGameType == 1 && dtable.Rows[0][2].ToString() == "1";
                    if (PokerTableName == "")
                        return "";
                }
                catch
                { return ""; }
                string HandID = DR["handID"].ToString();
                DataTable dteBlinds = new DataTable();
                // Limits are joined through the hand's table. The left join to Tournament through
                // the session gives 1 when the session is a tournament.
                adaptr = new SQLiteDataAdapter("SELECT l.lowLimit,l.highLimit,l.isPotLimit,l.isNoLimit,t.id IS NOT NULL FROM LimitInfo AS l LEFT OUTER JOIN Hand AS h on(l.tableID=h.tableID) LEFT OUTER JOIN Tournament AS t on(h.sessionID=t.sessionID)  WHERE h.id= @handID", conn);
                adaptr.SelectCommand.Parameters.AddWithValue("@handID", HandID);
                using (SQLiteCommandBuilder cmd = new SQLiteCommandBuilder(adaptr))
                {
                    adaptr.Fill(dteBlinds);
                }
                // A hand with no limit row throws here and ends in the logged catch.
                DataRow drTemp = dteBlinds.Rows[0];
                int smallBlind = int.Parse(drTemp[0].ToString());
                int bigBlind = int.Parse(drTemp[1].ToString());
                int isPot = int.Parse(drTemp[2].ToString());
                int isNo = int.Parse(drTemp[3].ToString());
                int isTournament = int.Parse(drTemp[4].ToString());
                // For no-limit and pot-limit tables the stored limits are halved to give the
                // blinds, except that a low limit of 15 gives 10 and 25 gives 15. For example,
                // limits 50 and 100 give blinds of 25 and 50.
                if (isNo == 1 || isPot == 1)
                {
                    try
                    {
                        if (smallBlind == 15)
                            smallBlind = 10;
                        else if (smallBlind == 25)
                            smallBlind = 15;
                        else
                            smallBlind = smallBlind / 2;
                        bigBlind = bigBlind / 2;

                    }
                    catch
                    { }
                }

                DataSet dt = new DataSet();

                string tourneyInfoCommand = "";
                // Ids that start with "T" add a ninth query for tournament details.
                if (HandID.ToUpper().StartsWith("T"))
                    tourneyInfoCommand = "select * from tournamenthand TH, tournament T where T.id = TH.tournamentid and TH.handid = @handID";

                // One command returns, in order, the actions for phases 0 to 4, the players, up to
                // five community cards and the shown hole cards, plus the tournament rows when
                // present. DataSet.Fill stores them as Tables[0] to Tables[7] and Tables[8].
                adaptr = new SQLiteDataAdapter("SELECT * from Action WHERE handid= @handID and Phase=0 ORDER BY Counter ASC; SELECT * from Action WHERE handid= @handID and Phase=1 ORDER BY Counter ASC; SELECT * from Action WHERE handid= @handID and Phase=2 ORDER BY Counter ASC; SELECT * from Action WHERE handid= @handID and Phase=3 ORDER BY Counter ASC; SELECT * from Action WHERE handid= @handID and Phase=4 ORDER BY Counter ASC; SELECT * from Player WHERE handid= @handID; SELECT * from CommunityCard WHERE handid= @handID ORDER BY counter ASC LIMIT 5; SELECT * from PlayerCard WHERE handid= @handID and cardisshown = 1 ORDER BY playername ASC, Round ASC, cardValue DESC, cardColor ASC; " + tourneyInfoCommand, conn);
                adaptr.SelectCommand.Parameters.AddWithValue("@handID", HandID);
                using (SQLiteCommandBuilder cmd = new SQLiteCommandBuilder(adaptr))
                {
                    adaptr.Fill(dt);
                }
                conn.Close();

                DataTable PhaseBlinds = dt.Tables[0];

                // A hand with no phase-0 rows, meaning no blinds or antes were posted, gives "".
                if (PhaseBlinds.Rows.Count == 0)
                    return "";

                DataTable PhasePreFlop = dt.Tables[1];
                DataTable PhaseFlop = dt.Tables[2];
                DataTable PhaseTurn = dt.Tables[3];
                DataTable PhaseRiver = dt.Tables[4];
                DataTable dtPlayers = dt.Tables[5];
                DataTable dtCards = dt.Tables[6];

                List<string> CommunityCards = new List<string>();
                foreach (DataRow dr in dtCards.Rows)
                {
                    CommunityCards.Add(GetCardFromRow(dr));
                }

                DataTable dtAllCards = dt.Tables[7];
                DataTable dtTourneyInfo = null;
                // The ninth table exists only when the tournament query was added.
                if (dt.Tables.Count == 9)
                    dtTourneyInfo = dt.Tables[8];

                StringBuilder sb = new StringBuilder();
                // Header example: blinds 25 and 50 on hold'em no-limit give "Texas Hold'em
                // $0.25-0.50 NL (real money)". Any type that is neither hold'em nor plain Omaha
                // falls to the hi-lo heading.
                if (PokerGameType == 0)
                    sb.Append("Texas Hold'em $" + (smallBlind / 100d).ToString("0.00") + "-" + (bigBlind / 100d).ToString("0.00"));
                else if (PokerGameType == 1 && !isOmahaHiLo)
                    sb.Append("Omaha Hold'em $" + (smallBlind / 100d).ToString("0.00") + "-" + (bigBlind / 100d).ToString("0.00"));
                else
                    sb.Append("Omaha Hold'em HiLo $" + (smallBlind / 100d).ToString("0.00") + "-" + (bigBlind / 100d).ToString("0.00"));


                if (isNo != 0)
                    sb.Append(" NL");
                else if (isPot != 0)
                    sb.Append(" PL");
                else
                    sb.Append(" FL");

                sb.Append(" (real money)\n");
                sb.Append("Table " + PokerTableName + "\n");
                sb.Append("Hand #" + HandID + "\n");

                // Fees and win amounts are stored in hundredths and divided by 100. A field that
                // does not parse leaves 0.
                if (dtTourneyInfo != null)
                {
                    if (dtTourneyInfo.Rows.Count >= 1)
                    {
                        sb.Append("Tourney #" + dtTourneyInfo.Rows[0]["ID"].ToString() + "\n");
                        sb.Append("Tourney Name: " + dtTourneyInfo.Rows[0]["Name"].ToString() + "\n");
                        decimal entryFeePot = 0;
                        decimal.TryParse(dtTourneyInfo.Rows[0]["EntryFeePot"].ToString(), out entryFeePot);
                        entryFeePot /= 100;
                        decimal entryFeeRake = 0;
                        decimal.TryParse(dtTourneyInfo.Rows[0]["EntryFeeRake"].ToString(), out entryFeeRake);
                        entryFeeRake /= 100;
                        sb.Append("Tourney Buyin: " + entryFeePot.ToString() + " + " + entryFeeRake.ToString() + "\n");
                        sb.Append("Tourney Size: " + dtTourneyInfo.Rows[0]["NrOfContestants"].ToString() + "\n");
                        int finalPosition = 0;
                        int.TryParse(dtTourneyInfo.Rows[0]["finalposition"].ToString(), out finalPosition);
                        // Place and winnings lines are written only for a positive final position.
                        // The win line also needs a positive amount.
                        if (finalPosition > 0)
                        {
                            sb.Append("Tourney Place: " + finalPosition.ToString() + "\n");
                            decimal winAmount = 0;
                            decimal.TryParse(dtTourneyInfo.Rows[0]["WinAmount"].ToString(), out winAmount);
                            winAmount /= 100;
                            if (winAmount > 0)
                                sb.Append("Tourney Win Amount: " + winAmount.ToString() + "\n");
                        }
                    }
                }

                // "hh" gives a 12-hour clock and the suffix is added by hand; for example 14:05:09
                // prints "02:05:09 PM".
                string AmPm = "AM";
                if (StartedAt.Hour >= 12)
                    AmPm = "PM";

                sb.Append("Started At " + StartedAt.Day.ToString() + " " + GetMonthName(StartedAt.Month) + " " + StartedAt.Year.ToString()
                    + " " + StartedAt.ToString("hh:mm:ss") + " " + AmPm + " ET\n");

                if (EndedAt.Hour >= 12)
                    AmPm = "PM";
                else
                    AmPm = "AM";


                sb.Append("Ended At " + EndedAt.Day.ToString() + " " + GetMonthName(EndedAt.Month) + " " + EndedAt.Year.ToString()
                    + " " + EndedAt.ToString("hh:mm:ss") + " " + AmPm + " ET\n\n");


                // Collects each player's round-0 hole cards from the shown-card rows, dropping
                // duplicates, so they can go on the seat lines.
                Dictionary<string, List<string>> playerCards = new Dictionary<string, List<string>>();
                if (dtAllCards.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtAllCards.Rows)
                    {
                        int Round = int.Parse(dr["round"].ToString());
                        string PlayerName = dr["playername"].ToString();
                        if (Round == 0)
                        {
                            if (playerCards.ContainsKey(PlayerName))
                            {
                                string cs = GetCardFromRow(dr);
                                if (!playerCards[PlayerName].Contains(cs))
                                    playerCards[PlayerName].Add(cs);
                            }
                            else
                            {
                                playerCards.Add(PlayerName, new List<string>());
                                playerCards[PlayerName].Add(GetCardFromRow(dr));
                            }
                        }
                    }
                }

                sb.Append("Button is Seat " + DealerPosition.ToString() + "\n");
                foreach (DataRow dr in dtPlayers.Rows)
                {
                    string playerCardsString = "";
                    // Cards are printed only when a player has at least two. Exactly four print as
                    // four; any other count prints the first two.
                    if (playerCards.ContainsKey(dr["name"].ToString()) && playerCards[dr["name"].ToString()].Count > 1)
                    {
                        if (playerCards[dr["name"].ToString()].Count == 4)
                        {
                            playerCardsString = " [ " + playerCards[dr["name"].ToString()][0] + ", " + playerCards[dr["name"].ToString()][1] + ", " +
                                playerCards[dr["name"].ToString()][2] + ", " + playerCards[dr["name"].ToString()][3] + " ]";
                        }
                        else
                        {
                            playerCardsString = " [ " + playerCards[dr["name"].ToString()][0] + ", " + playerCards[dr["name"].ToString()][1] + " ]";
                        }
                    }
                    // Seat positions are zero-based in the table, so 0 prints as "Seat 1". Cash is
                    // in hundredths; 1234 prints "$12.34".
                    sb.Append("Seat " + (int.Parse(dr["position"].ToString()) + 1).ToString() + ": " + dr["name"].ToString() + playerCardsString + " ($" +
                                              ((decimal.Parse(dr["cash"].ToString()) / 100)).ToString("0.00") + " in chips)\n");
                }
                sb.Append("\n");

                sb.Append("ANTES/BLINDS\n");
                foreach (DataRow dr in PhaseBlinds.Rows)
                {
                    // Action code 4 is a blind, big when the amount equals the big blind after the
                    // halving above and small otherwise. Code 5 is a dead blind, and code 8 adds
                    // the all-in marker.
                    if (dr["phase"].ToString() == "0")
                    {
                        int amount = int.Parse(dr["amount"].ToString());
                        int action = int.Parse(dr["action"].ToString());
                        if (action == 4)
                        {
                            if (amount == bigBlind)
                                sb.Append(dr["playername"].ToString() + " posts big blind ($" + (amount / 100d).ToString("0.00") + "), ");
                            else
                                sb.Append(dr["playername"].ToString() + " posts small blind ($" + (amount / 100d).ToString("0.00") + "), ");
                        }
                        else if (action == 5)
                        {
                            sb.Append(dr["playername"].ToString() + " posts dead blind ($" + (amount / 100d).ToString("0.00") + "), ");
                        }
                        else if (action == 8)
                        {
                            // An all-in joins the previous action; for example "x posts big blind
                            // ($0.50), " becomes "x posts big blind ($0.50) and is all-in, ".
                            if (sb.ToString().EndsWith(", "))
                            {
                                sb = sb.Remove(sb.Length - 2, 2);
                            }
                            sb.Append(" and is all-in, ");
                        }
                    }
                    else
                        break;
                }

                // The last ", " becomes ".\n", which ends the street's one-line action list. A
                // street that wrote no actions gets no period.
                if (sb.ToString().EndsWith(", "))
                {
                    sb = sb.Remove(sb.Length - 2, 2);
                    sb.Append(".\n");
                }
                sb.Append("\n");
                // Once code 9 appears, later code-0 rows are not written as folds. The flag is
                // never cleared, so this holds for every later street of the hand.
                bool playerQuit = false;

                // Action codes: 0 fold, 1 check, 2 call, and 3 and 7 raise. Pre-flop both 3 and 7
                // print as raises, while on later streets 3 prints as a bet.
                if (PhasePreFlop.Rows.Count > 0)
                {
                    sb.Append("PRE-FLOP\n");
                    foreach (DataRow dr in PhasePreFlop.Rows)
                    {
                        int amount = int.Parse(dr["amount"].ToString());
                        int action = int.Parse(dr["action"].ToString());
                        if (action == 0 && !playerQuit)
                            sb.Append(dr["playername"].ToString() + " folds, ");
                        else if (action == 1)
                            sb.Append(dr["playername"].ToString() + " checks, ");
                        else if (action == 2)
                            sb.Append(dr["playername"].ToString() + " calls $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 3)
                            sb.Append(dr["playername"].ToString() + " raises $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 7)
                            sb.Append(dr["playername"].ToString() + " raises $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 8)
                        {
                            if (sb.ToString().EndsWith(", "))
                            {
                                sb = sb.Remove(sb.Length - 2, 2);
                            }
                            sb.Append(" and is all-in, ");
                        }
                        else if (action == 9)
                            playerQuit = true;
                    }
                    if (sb.ToString().EndsWith(", "))
                    {
                        sb = sb.Remove(sb.Length - 2, 2);
                        sb.Append(".\n");
                    }
                    sb.Append("\n");
                }
                // The flop is written only when at least three community cards are known, and only
                // the first three are printed.
                if (CommunityCards.Count >= 3)
                {
                    sb.Append("FLOP [ board cards ");
                    for (int i = 0; i < CommunityCards.Count; i++)
                    {
                        if (i < 2)
                            sb.Append(CommunityCards[i] + ",");
                        else if (i == 2)
                            sb.Append(CommunityCards[i] + " ]\n");
                    }

                    foreach (DataRow dr in PhaseFlop.Rows)
                    {
                        int amount = int.Parse(dr["amount"].ToString());
                        int action = int.Parse(dr["action"].ToString());
                        if (action == 0 && !playerQuit)
                            sb.Append(dr["playername"].ToString() + " folds, ");
                        else if (action == 1)
                            sb.Append(dr["playername"].ToString() + " checks, ");
                        else if (action == 2)
                            sb.Append(dr["playername"].ToString() + " calls $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 3)
                            sb.Append(dr["playername"].ToString() + " bets $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 7)
                            sb.Append(dr["playername"].ToString() + " raises $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 8)
                        {
                            if (sb.ToString().EndsWith(", "))
                            {
                                sb = sb.Remove(sb.Length - 2, 2);
                            }
                            sb.Append(" and is all-in, ");
                        }
                        else if (action == 9)
                            playerQuit = true;
                    }

                    if (sb.ToString().EndsWith(", "))
                    {
                        sb = sb.Remove(sb.Length - 2, 2);
                        sb.Append(".\n");
                    }
                    sb.Append("\n");
                }
                // The turn is written when there are turn actions or at least four cards. When
                // fewer than four cards are known, the first three are printed and a fourth is
                // chosen below.
                if (PhaseTurn.Rows.Count > 0 || dtCards.Rows.Count >= 4)
                {
                    sb.Append("TURN [ board cards ");
                    for (int i = 0; i < CommunityCards.Count; i++)
                    {
                        if (i < 3)
                            sb.Append(CommunityCards[i] + ",");
                        else if (i == 3)
                            sb.Append(CommunityCards[i] + " ]\n");
                    }

                    // Fills the missing card with the first card string from indexes 0 to 50 that
                    // is not on the board.
                    if (CommunityCards.Count < 4)
                    {
                        string lastCard = "";
                        for (int i = 0; i < 51; i++)
                        {
                            if (!CommunityCards.Contains(CommonFunctions.GetCardStringFromInt52(i)))
                            {
                                lastCard = CommonFunctions.GetCardStringFromInt52(i);
                                break;
                            }
                        }
                        sb.Append(lastCard + " ]\n");
                    }

                    foreach (DataRow dr in PhaseTurn.Rows)
                    {
                        int amount = int.Parse(dr["amount"].ToString());
                        int action = int.Parse(dr["action"].ToString());
                        if (action == 0 && !playerQuit)
                            sb.Append(dr["playername"].ToString() + " folds, ");
                        else if (action == 1)
                            sb.Append(dr["playername"].ToString() + " checks, ");
                        else if (action == 2)
                            sb.Append(dr["playername"].ToString() + " calls $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 3)
                            sb.Append(dr["playername"].ToString() + " bets $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 7)
                            sb.Append(dr["playername"].ToString() + " raises $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 8)
                        {
                            if (sb.ToString().EndsWith(", "))
                            {
                                sb = sb.Remove(sb.Length - 2, 2);
                            }
                            sb.Append(" and is all-in, ");
                        }
                        else if (action == 9)
                            playerQuit = true;
                    }
                    if (sb.ToString().EndsWith(", "))
                    {
                        sb = sb.Remove(sb.Length - 2, 2);
                        sb.Append(".\n");
                    }
                    sb.Append("\n");
                }
                // The river is written when there are river actions or all five cards are known,
                // and a missing fifth card is filled the same way.
                if (PhaseRiver.Rows.Count > 0 || dtCards.Rows.Count == 5)
                {
                    sb.Append("RIVER [ board cards ");

                    for (int i = 0; i < CommunityCards.Count; i++)
                    {
                        if (i < 4)
                            sb.Append(CommunityCards[i] + ",");
                        else if (i == 4)
                            sb.Append(CommunityCards[i] + " ]\n");
                    }

                    if (CommunityCards.Count < 5)
                    {
                        string lastCard = "";
                        for (int i = 0; i < 51; i++)
                        {
                            if (!CommunityCards.Contains(CommonFunctions.GetCardStringFromInt52(i)))
                            {
                                lastCard = CommonFunctions.GetCardStringFromInt52(i);
                                break;
                            }
                        }

                        sb.Append(lastCard + " ]\n");
                    }

                    foreach (DataRow dr in PhaseRiver.Rows)
                    {
                        int amount = int.Parse(dr["amount"].ToString());
                        int action = int.Parse(dr["action"].ToString());
                        if (action == 0 && !playerQuit)
                            sb.Append(dr["playername"].ToString() + " folds, ");
                        else if (action == 1)
                            sb.Append(dr["playername"].ToString() + " checks, ");
                        else if (action == 2)
                            sb.Append(dr["playername"].ToString() + " calls $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 3)
                            sb.Append(dr["playername"].ToString() + " bets $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 7)
                            sb.Append(dr["playername"].ToString() + " raises $" + (amount / 100d).ToString("0.00") + ", ");
                        else if (action == 8)
                        {
                            if (sb.ToString().EndsWith(", "))
                            {
                                sb = sb.Remove(sb.Length - 2, 2);
                            }
                            sb.Append(" and is all-in, ");
                        }
                        else if (action == 9)
                            playerQuit = true;
                    }
                    if (sb.ToString().EndsWith(", "))
                    {
                        sb = sb.Remove(sb.Length - 2, 2);
                        sb.Append(".\n");
                    }
                    sb.Append("\n");
                }
                sb.Append("SHOWDOWN\n");

                if (dtAllCards.Rows.Count > 0)
                {
                    // The dictionary is rebuilt from shown cards with round above 0, which are the
                    // cards revealed at showdown.
                    playerCards = new Dictionary<string, List<string>>();
                    foreach (DataRow dr in dtAllCards.Rows)
                    {
                        int Round = int.Parse(dr["round"].ToString());
                        string PlayerName = dr["playername"].ToString();
                        if (dr["cardisshown"].ToString() == "1" && Round > 0)
                        {
                            if (playerCards.ContainsKey(PlayerName))
                            {
                                string cs = GetCardFromRow(dr);
                                if (!playerCards[PlayerName].Contains(cs))
                                    playerCards[PlayerName].Add(cs);
                            }
                            else
                            {
                                playerCards.Add(PlayerName, new List<string>());
                                playerCards[PlayerName].Add(GetCardFromRow(dr));
                            }
                        }
                    }

                    foreach (KeyValuePair<string, List<string>> kvp in playerCards)
                    {
                        // Players with fewer than two shown cards get no "shows" line.
                        if (kvp.Value.Count > 1)
                        {
                            sb.Append(kvp.Key + " shows [ ");
                            if (kvp.Value.Count == 4)
                            {
                                sb.Append(kvp.Value[0] + ", " + kvp.Value[1] + ", " + kvp.Value[2] + ", " + kvp.Value[3] + " ]\n");
                            }
                            else
                                sb.Append(kvp.Value[0] + ", " + kvp.Value[1] + " ]\n");
                        }
                    }
                }

                // Every player with a positive pot share gets a "wins" line, with the amount in
                // hundredths turned into dollars.
                foreach (DataRow dr in dtPlayers.Rows)
                {
                    int PotShare = int.Parse(dr["potshare"].ToString());
                    if (PotShare > 0)
                    {
                        sb.Append(dr["name"] + " wins $" + (PotShare / 100d).ToString("0.00") + ".\n");
                    }
                }

                sb.Append("\nSUMMARY\n\n\n");
                // Raises the shared end-time mark to this hand's packed end time. The next auto
                // import of a .DB file queries from that mark minus 400.
                if (lastOnGameHandGrabbed < (((long)EndedAt.Year) * 10000000000 + (long)EndedAt.Month * 100000000 + (long)EndedAt.Day * 1000000 + (long)EndedAt.Hour * 10000 + (long)EndedAt.Minute * 100 + EndedAt.Second))
                    lastOnGameHandGrabbed = ((long)EndedAt.Year) * 10000000000 + (long)EndedAt.Month * 100000000 + (long)EndedAt.Day * 1000000 + (long)EndedAt.Hour * 10000 + (long)EndedAt.Minute * 100 + EndedAt.Second;
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // Errors are appended to logs\ongameextractor.log under the application path, and
                // "" tells the caller to leave the hand out.
                string logPath = CommonFunctions.ApplicationPath() + "\\logs\\ongameextractor.log";
                CommonFunctions.Log(logPath, DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString() + " ERROR: " + ex.Message + ".  \r\n");
                return "";
            }
        }

        //Reads the next block of lines from the reader, stopping at the first line that starts a new hand
        //once the block is large enough
        private string GetBlock(StreamReader sr, out bool IsCompletelyRead, string SplitText)
        {
            int lineCount = 0;
            StringBuilder block = new StringBuilder();
            // Starts with the header line the previous call stopped at, so the hand that line
            // begins is not lost between blocks.
            if (FirstLineOfNextBlock != "")
                block.Append(FirstLineOfNextBlock + "\n");
            // Alternatives are separated by "||"; for example "<SESSION ||<HAND time=" gives two
            // texts, and a line containing either one starts a new block.
            string[] splitTexts = SplitText.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            while (!sr.EndOfStream)
            {
                block.Append(sr.ReadLine() + "\n");
                lineCount++;
                // Lines are read freely until a block passes 200,000 lines or 2,000,000
                // characters. Only then does the search for a clean hand boundary begin.
                if (lineCount > 200000 || block.Length > 2000000)
                {
                    break;
                }
            }
            // Keeps reading until a line contains a split text. That line is held back for the
            // next block, so a hand is never cut in two.
            if (!sr.EndOfStream)
            {
                bool foundSplit = false;
                while (!foundSplit && !sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    // For this XML format, a new XML declaration line also counts as a boundary.
                    if (SplitText == "<game gamecode||GAME #" && line.Contains("<?xml version=\"1.0\" encoding=\"utf-8\"?>"))
                    {
                        foundSplit = true;
                    }
                    else
                    {
                        for (int i = 0; i < splitTexts.Length; i++)
                        {
                            if (line.Contains(splitTexts[i]))
                            {
                                foundSplit = true;
                            }
                        }
                    }
                    if (!foundSplit)
                        block.Append(line + "\n");
                    else
                    {
                        FirstLineOfNextBlock = line;
                        break;
                    }
                }
            }
            // Tells the caller whether the end of the stream has been reached, and
            // SplitLargeFile's loop stops when it has.
            IsCompletelyRead = sr.EndOfStream;
            return block.ToString();
        }

        private string GetCardFromRow(DataRow row)
        {
            // Values 0 to 7 become "2" to "9", and 8 to 12 become T, J, Q, K and A. Colors 0 to 2
            // are c, s and h, and anything else is d. For example value 10 with color 2 gives
            // "Qh".
            int CardInt = int.Parse(row["cardvalue"].ToString());
            int Color = int.Parse(row["cardColor"].ToString());
            StringBuilder sb = new StringBuilder();
            if (CardInt == 12)
                sb.Append("A");
            else if (CardInt == 11)
                sb.Append("K");
            else if (CardInt == 10)
                sb.Append("Q");
            else if (CardInt == 9)
                sb.Append("J");
            else if (CardInt == 8)
                sb.Append("T");
            else
                sb.Append((CardInt + 2).ToString());

            if (Color == 0)
                sb.Append("c");
            else if (Color == 1)
                sb.Append("s");
            else if (Color == 2)
                sb.Append("h");
            else
                sb.Append("d");

            return sb.ToString();


        }
        /// <summary>
        /// Numbers 1 to 12 give three-letter English month names, and anything else gives "".
        /// </summary>
        private string GetMonthName(int MonthInt)
        {
            if (MonthInt == 1)
                return "Jan";
            else if (MonthInt == 2)
                return "Feb";
            else if (MonthInt == 3)
                return "Mar";
            else if (MonthInt == 4)
                return "Apr";
            else if (MonthInt == 5)
                return "May";
            else if (MonthInt == 6)
                return "Jun";
            else if (MonthInt == 7)
                return "Jul";
            else if (MonthInt == 8)
                return "Aug";
            else if (MonthInt == 9)
                return "Sep";
            else if (MonthInt == 10)
                return "Oct";
            else if (MonthInt == 11)
                return "Nov";
            else if (MonthInt == 12)
                return "Dec";
            else
                return "";

        }
        /// <summary>
        /// Static, so every Hands instance in the process shares it. It holds a packed
        /// YYYYMMDDhhmmss end time, where 0 means no hand has been read yet and makes the next auto
        /// .DB import look up the newest hand first.
        /// </summary>
        private static long lastOnGameHandGrabbed = 0;
    }
}
