/*
 * Keeps a list of stat-trigger settings loaded from the application's Config folder. If the
 * settings file is missing, it first writes a built-in default, then loads it.
 * LoadStatTriggerFiles is the only entry point. It checks for NL6Max.StatTrigger, calls
 * CreateDefaultFile to write the embedded XML text when the file is absent, then builds a fresh
 * list holding one StatTriggers object filled by InitializeFromFile. The StatTriggerFiles property
 * and its backing field are the shared state. Anything read before the first load sees an empty
 * list, and each load replaces whatever list was there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace IxreTro
{
    /// <summary>
    /// Holder for the stat-trigger settings objects the rest of the program reads through
    /// StatTriggerFiles. A new instance starts with an empty list and keeps it until
    /// LoadStatTriggerFiles runs. After a successful load the list holds one StatTriggers object,
    /// built from NL6Max.StatTrigger. The class does not watch the file afterward. Edits made on
    /// disk after loading are only seen if LoadStatTriggerFiles is called again, which builds a new
    /// list rather than updating the old objects.
    /// </summary>
    public class StatTriggersCollection
    {
        /// <summary>
        /// Backing store for StatTriggerFiles, initialised to an empty list so readers get zero
        /// entries rather than null before any load. It can still become null if a caller assigns
        /// null through the setter and no load follows. LoadStatTriggerFiles sets it through the
        /// property and then adds to the field directly. Both refer to the same list because the
        /// setter only stores the reference.
        /// </summary>
        private List<StatTriggers> statTriggerFiles = new List<StatTriggers>();
        /// <summary>
        /// Exposes the live list, not a copy, so a caller that adds, removes or reorders entries
        /// changes what every other reader of this instance sees. A later call to
        /// LoadStatTriggerFiles swaps in a new list object. Any reference a caller saved earlier
        /// keeps pointing to the old list and no longer tracks this property.
        /// </summary>
        public List<StatTriggers> StatTriggerFiles
        {
            // Returns the current field as is, with no lazy loading. Reading this before
            // LoadStatTriggerFiles gives the empty list from the field initialiser, or whatever a
            // caller last assigned, and never triggers a file read.
            get
            {
                // May be null if null was assigned through the setter and no load has run since,
                // so callers that index or enumerate it depend on that not having happened.
                return statTriggerFiles;
            }
            // Replaces the list reference without checks. Null or a list with duplicate entries is
            // accepted as given. The next LoadStatTriggerFiles call discards whatever was assigned
            // here.
            set
            {
                // Only the reference is stored. The caller's list object becomes the shared state,
                // so later changes the caller makes to that list show through the getter.
                statTriggerFiles = value;
            }
        }

        /// <summary>
        /// Rebuilds the list from the settings folder. The order matters: the default file is
        /// written first when missing, so the read below always finds a file at that path. Any
        /// list assigned earlier, or left over from an earlier call, is dropped. After a successful
        /// call the list holds exactly one entry.
        /// </summary>
        public void LoadStatTriggerFiles()
        {
            // The built-in defaults are written only when NL6Max.StatTrigger does not exist yet,
            // so changes made to that file on disk are kept and read below. If the write throws,
            // the method stops here and the old list stays in place.
            if (!File.Exists(CommonFunctions.ApplicationPath() + @"\Config\NL6Max.StatTrigger"))
                CreateDefaultFile();

            // Replacing the list before reading, rather than clearing the old one, means a caller
            // holding the previous list reference keeps its old contents. If InitializeFromFile
            // below throws, this new list stays empty: the old entries are already gone and
            // nothing has been added yet.
            StatTriggerFiles = new List<StatTriggers>();

            // A new object is built on every load. Repeated calls never reuse or merge with a
            // previously loaded StatTriggers, so state kept inside the old object is not carried
            // over.
            StatTriggers nl6mst = new StatTriggers();
            // The path text here must match the one tested in the File.Exists check above and the
            // one written in CreateDefaultFile. If only one of the three is changed, a missing
            // file could be re-created under one name while the load looks for another. The string
            // is built by plain concatenation of ApplicationPath() and a fixed backslash-prefixed
            // relative part.
            nl6mst.InitializeFromFile(CommonFunctions.ApplicationPath() + @"\Config\NL6Max.StatTrigger");

            // Added only after InitializeFromFile returns, so an exception during parsing leaves
            // the list empty rather than holding a partly filled object. This one Add is what
            // gives the list its single entry after a successful load.
            statTriggerFiles.Add(nl6mst);
        }

        /// <summary>
        /// Writes the embedded default settings to NL6Max.StatTrigger, replacing any file already
        /// at that path. Its only caller guards it with File.Exists, so user edits survive a normal
        /// load. Calling it anywhere without that guard would overwrite them. It does not create
        /// the Config folder. File.WriteAllText throws if that folder is missing, and the exception
        /// propagates through LoadStatTriggerFiles before the list is touched.
        /// </summary>
        private void CreateDefaultFile()
        {
            // Verbatim string, so each doubled quote is stored as one quote character, backslashes
            // need no escaping, the dollar signs in names are literal, and the tabs and line
            // breaks are written to the file exactly as they appear. The text has a StatTrigger
            // root, one Rules element (NL, Cash Y, 3 to 6 players) and a Stats list. Each Stat
            // carries Name, Average, ProRateSample, Category and usually Description, plus four
            // Range entries. In the 3Bet entry the bands are 9.1 to 100 and 6.9 to 9.1 in DarkRed,
            // and 1.2 to 2.7 and 0 to 1.2 in DarkGreen. Values between 2.7 and 6.9, including its
            // Average of 5.6, fall in no range.
            string data = @"<StatTrigger>
	<Rules GameType=""NL"" Cash=""Y"" MinPlayers=""3"" MaxPlayers=""6"" />
	<Stats>
		<Stat Name=""3Bet"" Description=""3Bet%"" Average=""5.6"" ProRateSample=""30""  Category=""PREFLOP"" >
			<Ranges>
				<Range MinVal=""9.1"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High 3Bet%"" />
				<Range MinVal=""6.9"" MaxVal=""9.1"" Color=""DarkRed"" Description=""High 3Bet%"" />
				<Range MinVal=""1.2"" MaxVal=""2.7"" Color=""DarkGreen"" Description=""Low 3Bet%"" />
				<Range MinVal=""0"" MaxVal=""1.2"" Color=""DarkGreen"" Description=""VERY Low 3Bet%"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Squeeze"" Description=""Squeeze%"" Average=""5.1"" ProRateSample=""30""  Category=""PREFLOP"" >
			<Ranges>
				<Range MinVal=""9.6"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Squeeze%"" />
				<Range MinVal=""6.7"" MaxVal=""9.6"" Color=""DarkRed"" Description=""High Squeeze%"" />
				<Range MinVal=""0.2"" MaxVal=""2.1"" Color=""DarkGreen"" Description=""Low Squeeze%"" />
				<Range MinVal=""0"" MaxVal=""0.2"" Color=""DarkGreen"" Description=""VERY Low Squeeze%"" />
			</Ranges>		
		</Stat>
		<Stat Name=""FoldTo3Bet"" Description=""Fold to 3Bet%"" Average=""55.8"" ProRateSample=""30""  Category=""PREFLOP"" >
			<Ranges>
				<Range MinVal=""71.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to 3Bet"" />
				<Range MinVal=""65.8"" MaxVal=""71.3"" Color=""DarkRed"" Description=""High Fold to 3Bet"" />
				<Range MinVal=""31.0"" MaxVal=""41.0"" Color=""DarkGreen"" Description=""Low Fold to 3Bet"" />
				<Range MinVal=""0"" MaxVal=""31.0"" Color=""DarkGreen"" Description=""VERY Low Fold to 3Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Raise3Bet"" Description=""Raise 3Bet%"" Average=""10.7"" ProRateSample=""30""  Category=""PREFLOP"" >
			<Ranges>
				<Range MinVal=""21.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise 3Bet"" />
				<Range MinVal=""15.6"" MaxVal=""21.0"" Color=""DarkRed"" Description=""High Raise 3Bet"" />
				<Range MinVal=""2.8"" MaxVal=""5.2"" Color=""DarkGreen"" Description=""Low Raise 3Bet"" />
				<Range MinVal=""0"" MaxVal=""2.8"" Color=""DarkGreen"" Description=""VERY Low Raise 3Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""FoldTo4Bet"" Description=""Fold to 4Bet%"" Average=""37.4"" ProRateSample=""30""  Category=""PREFLOP"" >
			<Ranges>
				<Range MinVal=""46.7"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to 4Bet"" />
				<Range MinVal=""40.9"" MaxVal=""46.7"" Color=""DarkRed"" Description=""High Fold to 4Bet"" />
				<Range MinVal=""31.2"" MaxVal=""34.4"" Color=""DarkGreen"" Description=""Low Fold to 4Bet"" />
				<Range MinVal=""0"" MaxVal=""31.2"" Color=""DarkGreen"" Description=""VERY Low Fold to 4Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Raise4Bet"" Description=""Raise 4Bet%"" Average=""20.3"" ProRateSample=""30""  Category=""PREFLOP"" >
			<Ranges>
				<Range MinVal=""25.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise 4Bet"" />
				<Range MinVal=""22.2"" MaxVal=""25.3"" Color=""DarkRed"" Description=""High Raise 4Bet"" />
				<Range MinVal=""16.2"" MaxVal=""18.2"" Color=""DarkGreen"" Description=""Low Raise 4Bet"" />
				<Range MinVal=""0"" MaxVal=""16.2"" Color=""DarkGreen"" Description=""VERY Low Raise 4Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""AggFactor"" Description=""Agg Factor"" Average=""2.52"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""4.70"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Agg"" />
				<Range MinVal=""3.54"" MaxVal=""4.70"" Color=""DarkRed"" Description=""High Agg"" />
				<Range MinVal=""1.32"" MaxVal=""1.82"" Color=""DarkGreen"" Description=""Low Agg"" />
				<Range MinVal=""0"" MaxVal=""1.32"" Color=""DarkGreen"" Description=""VERY Low Agg"" />
			</Ranges>		
		</Stat>
		<Stat Name=""AggPct"" Description=""Agg%"" Average=""31.9"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""42.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Agg%"" />
				<Range MinVal=""37.1"" MaxVal=""42.5"" Color=""DarkRed"" Description=""High Agg%"" />
				<Range MinVal=""22.0"" MaxVal=""27.0"" Color=""DarkGreen"" Description=""Low Agg%"" />
				<Range MinVal=""0"" MaxVal=""22.0"" Color=""DarkGreen"" Description=""VERY Low Agg%"" />
			</Ranges>		
		</Stat>
		<Stat Name=""W$SF"" Description=""W$SF%"" Average=""42.5"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""50.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High W$SF"" />
				<Range MinVal=""46.4"" MaxVal=""50.5"" Color=""DarkRed"" Description=""High W$SF"" />
				<Range MinVal=""35.4"" MaxVal=""38.7"" Color=""DarkGreen"" Description=""Low W$SF"" />
				<Range MinVal=""0"" MaxVal=""35.4"" Color=""DarkGreen"" Description=""VERY Low W$SF"" />
			</Ranges>		
		</Stat>
		<Stat Name=""WTSD"" Description=""WTSD%"" Average=""26.9"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""36.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High WTSD"" />
				<Range MinVal=""30.5"" MaxVal=""36.0"" Color=""DarkRed"" Description=""High WTSD"" />
				<Range MinVal=""20.6"" MaxVal=""23.3"" Color=""DarkGreen"" Description=""Low WTSD"" />
				<Range MinVal=""0"" MaxVal=""20.6"" Color=""DarkGreen"" Description=""VERY Low WTSD"" />
			</Ranges>		
		</Stat>
		<Stat Name=""W$SD"" Description=""W$SD%"" Average=""50.6"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""59.7"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High W$SD"" />
				<Range MinVal=""54.9"" MaxVal=""59.7"" Color=""DarkRed"" Description=""High W$SD"" />
				<Range MinVal=""40.6"" MaxVal=""45.5"" Color=""DarkGreen"" Description=""Low W$SD"" />
				<Range MinVal=""0"" MaxVal=""40.6"" Color=""DarkGreen"" Description=""VERY Low W$SD"" />
			</Ranges>		
		</Stat>
		<Stat Name=""FlopCBet"" Description=""Flop CBet%"" Average=""70.9"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""88.4"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Flop CBet"" />
				<Range MinVal=""80.1"" MaxVal=""88.4"" Color=""DarkRed"" Description=""High Flop CBet"" />
				<Range MinVal=""46.3"" MaxVal=""58.9"" Color=""DarkGreen"" Description=""Low Flop CBet"" />
				<Range MinVal=""0"" MaxVal=""46.3"" Color=""DarkGreen"" Description=""VERY Low Flop CBet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""TurnCBet"" Description=""Turn CBet%"" Average=""44.5"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""61.4"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Turn CBet"" />
				<Range MinVal=""51.8"" MaxVal=""61.4"" Color=""DarkRed"" Description=""High Turn CBet"" />
				<Range MinVal=""32.1"" MaxVal=""39.1"" Color=""DarkGreen"" Description=""Low Turn CBet"" />
				<Range MinVal=""0"" MaxVal=""32.1"" Color=""DarkGreen"" Description=""VERY Low Turn CBet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""RiverCBet"" Description=""River CBet%"" Average=""54.7"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""60.9"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High River CBet"" />
				<Range MinVal=""57.0"" MaxVal=""60.9"" Color=""DarkRed"" Description=""High River CBet"" />
				<Range MinVal=""48.7"" MaxVal=""52.5"" Color=""DarkGreen"" Description=""Low River CBet"" />
				<Range MinVal=""0"" MaxVal=""48.7"" Color=""DarkGreen"" Description=""VERY Low River CBet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""FoldFlopCBet"" Description=""Fold to Flop CBet%"" Average=""52.2"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""67.2"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to Flop CBet"" />
				<Range MinVal=""60.4"" MaxVal=""67.2"" Color=""DarkRed"" Description=""High Fold to Flop CBet"" />
				<Range MinVal=""37.4"" MaxVal=""45.1"" Color=""DarkGreen"" Description=""Low Fold to Flop CBet"" />
				<Range MinVal=""0"" MaxVal=""37.4"" Color=""DarkGreen"" Description=""VERY Low Fold to Flop CBet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""FoldTurnCBet"" Description=""Fold to Turn CBet%"" Average=""37.0"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""45.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to Turn CBet"" />
				<Range MinVal=""40.1"" MaxVal=""45.5"" Color=""DarkRed"" Description=""High Fold to Turn CBet"" />
				<Range MinVal=""28.8"" MaxVal=""33.4"" Color=""DarkGreen"" Description=""Low Fold to Turn CBet"" />
				<Range MinVal=""0"" MaxVal=""28.8"" Color=""DarkGreen"" Description=""VERY Low Fold to Turn CBet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""FoldRiverCBet"" Description=""Fold to River CBet%"" Average=""42.9"" ProRateSample=""30""  Category=""GENERAL"" >
			<Ranges>
				<Range MinVal=""46.9"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to River CBet"" />
				<Range MinVal=""44.3"" MaxVal=""46.9"" Color=""DarkRed"" Description=""High Fold to River CBet"" />
				<Range MinVal=""39.5"" MaxVal=""41.1"" Color=""DarkGreen"" Description=""Low Fold to River CBet"" />
				<Range MinVal=""0"" MaxVal=""39.5"" Color=""DarkGreen"" Description=""VERY Low Fold to River CBet"" />
			</Ranges>		
		</Stat>


		<Stat Name=""Flop as PFR.Bet"" Average=""70.6"" ProRateSample=""30""  Category=""Flop as PFR"" >
			<Ranges>
				<Range MinVal=""88.2"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet"" />
				<Range MinVal=""80.4"" MaxVal=""88.2"" Color=""DarkRed"" Description=""High Bet"" />
				<Range MinVal=""44.7"" MaxVal=""58.0"" Color=""DarkGreen"" Description=""Low Bet"" />
				<Range MinVal=""0"" MaxVal=""44.7"" Color=""DarkGreen"" Description=""VERY Low Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as PFR.BetInPosition"" Average=""72.5"" ProRateSample=""30""  Category=""Flop as PFR"" >
			<Ranges>
				<Range MinVal=""91.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet IP"" />
				<Range MinVal=""83.3"" MaxVal=""91.0"" Color=""DarkRed"" Description=""High Bet IP"" />
				<Range MinVal=""46.7"" MaxVal=""60.0"" Color=""DarkGreen"" Description=""Low Bet IP"" />
				<Range MinVal=""0"" MaxVal=""46.7"" Color=""DarkGreen"" Description=""VERY Low Bet IP"" />
			</Ranges>	
		</Stat>
		<Stat Name=""Flop as PFR.BetFold"" Average=""45.4"" ProRateSample=""30""  Category=""Flop as PFR"" >
			<Ranges>
				<Range MinVal=""63.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to Raise"" />
				<Range MinVal=""53.6"" MaxVal=""63.0"" Color=""DarkRed"" Description=""High Fold to Raise"" />
				<Range MinVal=""24.1"" MaxVal=""34.1"" Color=""DarkGreen"" Description=""Low Fold to Raise"" />
				<Range MinVal=""0"" MaxVal=""24.1"" Color=""DarkGreen"" Description=""VERY Low Fold to Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as PFR.BetRaise"" Average=""16.8"" ProRateSample=""30""  Category=""Flop as PFR"" >
			<Ranges>
				<Range MinVal=""32.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet Reraise"" />
				<Range MinVal=""23.4"" MaxVal=""32.5"" Color=""DarkRed"" Description=""High Bet Reraise"" />
				<Range MinVal=""4.5"" MaxVal=""9.3"" Color=""DarkGreen"" Description=""Low Bet Reraise"" />
				<Range MinVal=""0"" MaxVal=""4.5"" Color=""DarkGreen"" Description=""VERY Low Bet Reraise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as PFR.CheckFold"" Average=""68.9"" ProRateSample=""30""  Category=""Flop as PFR"" >
			<Ranges>
				<Range MinVal=""88.9"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Fold"" />
				<Range MinVal=""79.1"" MaxVal=""88.9"" Color=""DarkRed"" Description=""High Check Fold"" />
				<Range MinVal=""44.5"" MaxVal=""56.7"" Color=""DarkGreen"" Description=""Low Check Fold"" />
				<Range MinVal=""0"" MaxVal=""44.5"" Color=""DarkGreen"" Description=""VERY Low Check Fold"" />
			</Ranges>			
		</Stat>
		<Stat Name=""Flop as PFR.CheckRaise"" Average=""7.3"" ProRateSample=""30""  Category=""Flop as PFR"" >
			<Ranges>
				<Range MinVal=""20.4"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Raise"" />
				<Range MinVal=""11.5"" MaxVal=""20.4"" Color=""DarkRed"" Description=""High Check Raise"" />
				<Range MinVal=""0.5"" MaxVal=""2.9"" Color=""DarkGreen"" Description=""Low Check Raise"" />
				<Range MinVal=""0"" MaxVal=""0.5"" Color=""DarkGreen"" Description=""VERY Low Check Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as PFR.Fold"" Average=""40.9"" ProRateSample=""30""  Category=""Flop as PFR"" >
			<Ranges>
				<Range MinVal=""57.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold"" />
				<Range MinVal=""48.9"" MaxVal=""57.5"" Color=""DarkRed"" Description=""High Fold"" />
				<Range MinVal=""23.1"" MaxVal=""31.3"" Color=""DarkGreen"" Description=""Low Fold"" />
				<Range MinVal=""0"" MaxVal=""23.1"" Color=""DarkGreen"" Description=""VERY Low Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as PFR.Raise"" Average=""28.5"" ProRateSample=""30""  Category=""Flop as PFR"" >
			<Ranges>
				<Range MinVal=""47.8"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise"" />
				<Range MinVal=""36.4"" MaxVal=""47.8"" Color=""DarkRed"" Description=""High Raise"" />
				<Range MinVal=""11.5"" MaxVal=""18.9"" Color=""DarkGreen"" Description=""Low Raise"" />
				<Range MinVal=""0"" MaxVal=""11.5"" Color=""DarkGreen"" Description=""VERY Low Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as PFR.RaiseFold"" Average=""25.3"" ProRateSample=""30""  Category=""Flop as PFR"" >
			<Ranges>
				<Range MinVal=""37.7"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Fold"" />
				<Range MinVal=""31.4"" MaxVal=""37.7"" Color=""DarkRed"" Description=""High Raise Fold"" />
				<Range MinVal=""16.4"" MaxVal=""19.0"" Color=""DarkGreen"" Description=""Low Raise Fold"" />
				<Range MinVal=""0"" MaxVal=""16.4"" Color=""DarkGreen"" Description=""VERY Low Raise Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as PFR.RaiseRaise"" Average=""14.9"" ProRateSample=""30""  Category=""Flop as PFR"" >
			<Ranges>
				<Range MinVal=""23.8"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Raise"" />
				<Range MinVal=""18.2"" MaxVal=""23.8"" Color=""DarkRed"" Description=""High Raise Raise"" />
				<Range MinVal=""7.4"" MaxVal=""10.4"" Color=""DarkGreen"" Description=""Low Raise Raise"" />
				<Range MinVal=""0"" MaxVal=""7.4"" Color=""DarkGreen"" Description=""VERY Low Raise Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs PFR.Bet"" Average=""17.3"" ProRateSample=""30"" Category=""Flop vs PFR"" >
			<Ranges>
				<Range MinVal=""39.8"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet"" />
				<Range MinVal=""24.6"" MaxVal=""39.8"" Color=""DarkRed"" Description=""High Bet"" />
				<Range MinVal=""5.4"" MaxVal=""9.5"" Color=""DarkGreen"" Description=""Low Bet"" />
				<Range MinVal=""0"" MaxVal=""5.4"" Color=""DarkGreen"" Description=""VERY Low Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs PFR.BetInPosition"" Average=""46.7"" ProRateSample=""30"" Category=""Flop vs PFR"" >
			<Ranges>
				<Range MinVal=""71.4"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet IP"" />
				<Range MinVal=""58.7"" MaxVal=""71.4"" Color=""DarkRed"" Description=""High Bet IP"" />
				<Range MinVal=""22.7"" MaxVal=""34.3"" Color=""DarkGreen"" Description=""Low Bet IP"" />
				<Range MinVal=""0"" MaxVal=""22.7"" Color=""DarkGreen"" Description=""VERY Low Bet IP"" />
			</Ranges>	
		</Stat>
		<Stat Name=""Flop vs PFR.BetFold"" Average=""40.9"" ProRateSample=""30"" Category=""Flop vs PFR"" >
			<Ranges>
				<Range MinVal=""59.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to Raise"" />
				<Range MinVal=""49.6"" MaxVal=""59.3"" Color=""DarkRed"" Description=""High Fold to Raise"" />
				<Range MinVal=""23.8"" MaxVal=""32.3"" Color=""DarkGreen"" Description=""Low Fold to Raise"" />
				<Range MinVal=""0"" MaxVal=""23.8"" Color=""DarkGreen"" Description=""VERY Low Fold to Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs PFR.BetRaise"" Average=""12.3"" ProRateSample=""30"" Category=""Flop vs PFR"" >
			<Ranges>
				<Range MinVal=""26.1"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet Reraise"" />
				<Range MinVal=""16.7"" MaxVal=""26.1"" Color=""DarkRed"" Description=""High Bet Reraise"" />
				<Range MinVal=""1.8"" MaxVal=""4.9"" Color=""DarkGreen"" Description=""Low Bet Reraise"" />
				<Range MinVal=""0"" MaxVal=""1.8"" Color=""DarkGreen"" Description=""VERY Low Bet Reraise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs PFR.CheckFold"" Average=""58.4"" ProRateSample=""30"" Category=""Flop vs PFR"" >
			<Ranges>
				<Range MinVal=""75.6"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Fold"" />
				<Range MinVal=""67.8"" MaxVal=""75.6"" Color=""DarkRed"" Description=""High Check Fold"" />
				<Range MinVal=""40.0"" MaxVal=""48.8"" Color=""DarkGreen"" Description=""Low Check Fold"" />
				<Range MinVal=""0"" MaxVal=""40.0"" Color=""DarkGreen"" Description=""VERY Low Check Fold"" />
			</Ranges>			
		</Stat>
		<Stat Name=""Flop vs PFR.CheckRaise"" Average=""12.6"" ProRateSample=""30"" Category=""Flop vs PFR"" >
			<Ranges>
				<Range MinVal=""24.7"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Raise"" />
				<Range MinVal=""17.9"" MaxVal=""24.7"" Color=""DarkRed"" Description=""High Check Raise"" />
				<Range MinVal=""2.7"" MaxVal=""6.6"" Color=""DarkGreen"" Description=""Low Check Raise"" />
				<Range MinVal=""0"" MaxVal=""2.7"" Color=""DarkGreen"" Description=""VERY Low Check Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs PFR.Fold"" Average=""50.0"" ProRateSample=""30"" Category=""Flop vs PFR"" >
			<Ranges>
				<Range MinVal=""65.6"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold"" />
				<Range MinVal=""58.0"" MaxVal=""65.6"" Color=""DarkRed"" Description=""High Fold"" />
				<Range MinVal=""32.4"" MaxVal=""40.9"" Color=""DarkGreen"" Description=""Low Fold"" />
				<Range MinVal=""0"" MaxVal=""32.4"" Color=""DarkGreen"" Description=""VERY Low Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs PFR.Raise"" Average=""15.0"" ProRateSample=""30"" Category=""Flop vs PFR"" >
			<Ranges>
				<Range MinVal=""28.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise"" />
				<Range MinVal=""21.3"" MaxVal=""28.3"" Color=""DarkRed"" Description=""High Raise"" />
				<Range MinVal=""3.9"" MaxVal=""8.6"" Color=""DarkGreen"" Description=""Low Raise"" />
				<Range MinVal=""0"" MaxVal=""3.9"" Color=""DarkGreen"" Description=""VERY Low Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs PFR.RaiseFold"" Average=""28.5"" ProRateSample=""30"" Category=""Flop vs PFR"" >
			<Ranges>
				<Range MinVal=""44.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Fold"" />
				<Range MinVal=""35.7"" MaxVal=""44.3"" Color=""DarkRed"" Description=""High Raise Fold"" />
				<Range MinVal=""16.4"" MaxVal=""21.4"" Color=""DarkGreen"" Description=""Low Raise Fold"" />
				<Range MinVal=""0"" MaxVal=""16.4"" Color=""DarkGreen"" Description=""VERY Low Raise Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs PFR.RaiseRaise"" Average=""18.2"" ProRateSample=""30"" Category=""Flop vs PFR"" >
			<Ranges>
				<Range MinVal=""31.4"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Raise"" />
				<Range MinVal=""23.6"" MaxVal=""31.4"" Color=""DarkRed"" Description=""High Raise Raise"" />
				<Range MinVal=""10.0"" MaxVal=""12.7"" Color=""DarkGreen"" Description=""Low Raise Raise"" />
				<Range MinVal=""0"" MaxVal=""10.0"" Color=""DarkGreen"" Description=""VERY Low Raise Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Limped Flop.Bet"" Average=""27.8"" ProRateSample=""30"" Category=""Limped Flop"" >
			<Ranges>
				<Range MinVal=""52.1"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet"" />
				<Range MinVal=""36.8"" MaxVal=""52.1"" Color=""DarkRed"" Description=""High Bet"" />
				<Range MinVal=""12.4"" MaxVal=""18.8"" Color=""DarkGreen"" Description=""Low Bet"" />
				<Range MinVal=""0"" MaxVal=""12.4"" Color=""DarkGreen"" Description=""VERY Low Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Limped Flop.BetInPosition"" Average=""43.1"" ProRateSample=""30"" Category=""Limped Flop"" >
			<Ranges>
				<Range MinVal=""74.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet IP"" />
				<Range MinVal=""56.3"" MaxVal=""74.0"" Color=""DarkRed"" Description=""High Bet IP"" />
				<Range MinVal=""17.9"" MaxVal=""27.1"" Color=""DarkGreen"" Description=""Low Bet IP"" />
				<Range MinVal=""0"" MaxVal=""17.9"" Color=""DarkGreen"" Description=""VERY Low Bet IP"" />
			</Ranges>	
		</Stat>
		<Stat Name=""Limped Flop.BetFold"" Average=""37.8"" ProRateSample=""30"" Category=""Limped Flop"" >
			<Ranges>
				<Range MinVal=""55.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to Raise"" />
				<Range MinVal=""45.5"" MaxVal=""55.0"" Color=""DarkRed"" Description=""High Fold to Raise"" />
				<Range MinVal=""23.8"" MaxVal=""29.6"" Color=""DarkGreen"" Description=""Low Fold to Raise"" />
				<Range MinVal=""0"" MaxVal=""23.8"" Color=""DarkGreen"" Description=""VERY Low Fold to Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Limped Flop.BetRaise"" Average=""10.4"" ProRateSample=""30"" Category=""Limped Flop"" >
			<Ranges>
				<Range MinVal=""23.8"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet Reraise"" />
				<Range MinVal=""15.2"" MaxVal=""23.8"" Color=""DarkRed"" Description=""High Bet Reraise"" />
				<Range MinVal=""1.6"" MaxVal=""4.7"" Color=""DarkGreen"" Description=""Low Bet Reraise"" />
				<Range MinVal=""0"" MaxVal=""1.6"" Color=""DarkGreen"" Description=""VERY Low Bet Reraise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Limped Flop.CheckFold"" Average=""83.7"" ProRateSample=""30"" Category=""Limped Flop"" >
			<Ranges>
				<Range MinVal=""97.6"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Fold"" />
				<Range MinVal=""93.9"" MaxVal=""97.6"" Color=""DarkRed"" Description=""High Check Fold"" />
				<Range MinVal=""56.7"" MaxVal=""70.6"" Color=""DarkGreen"" Description=""Low Check Fold"" />
				<Range MinVal=""0"" MaxVal=""56.7"" Color=""DarkGreen"" Description=""VERY Low Check Fold"" />
			</Ranges>			
		</Stat>
		<Stat Name=""Limped Flop.CheckRaise"" Average=""2.6"" ProRateSample=""30"" Category=""Limped Flop"" >
			<Ranges>
				<Range MinVal=""9.4"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Raise"" />
				<Range MinVal=""4.9"" MaxVal=""9.4"" Color=""DarkRed"" Description=""High Check Raise"" />
				<Range MinVal=""0.1"" MaxVal=""0.3"" Color=""DarkGreen"" Description=""Low Check Raise"" />
				<Range MinVal=""0"" MaxVal=""0.1"" Color=""DarkGreen"" Description=""VERY Low Check Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Limped Flop.Fold"" Average=""63.4"" ProRateSample=""30"" Category=""Limped Flop"" >
			<Ranges>
				<Range MinVal=""85.4"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold"" />
				<Range MinVal=""76.9"" MaxVal=""85.4"" Color=""DarkRed"" Description=""High Fold"" />
				<Range MinVal=""36.8"" MaxVal=""49.3"" Color=""DarkGreen"" Description=""Low Fold"" />
				<Range MinVal=""0"" MaxVal=""36.8"" Color=""DarkGreen"" Description=""VERY Low Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Limped Flop.Raise"" Average=""9.2"" ProRateSample=""30"" Category=""Limped Flop"" >
			<Ranges>
				<Range MinVal=""20.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise"" />
				<Range MinVal=""13.5"" MaxVal=""20.5"" Color=""DarkRed"" Description=""High Raise"" />
				<Range MinVal=""0.1"" MaxVal=""3.9"" Color=""DarkGreen"" Description=""Low Raise"" />
				<Range MinVal=""0"" MaxVal=""0.1"" Color=""DarkGreen"" Description=""VERY Low Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Limped Flop.RaiseFold"" Average=""21.2"" ProRateSample=""30"" Category=""Limped Flop"" >
			<Ranges>
				<Range MinVal=""33.8"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Fold"" />
				<Range MinVal=""25.9"" MaxVal=""33.8"" Color=""DarkRed"" Description=""High Raise Fold"" />
				<Range MinVal=""13.8"" MaxVal=""15.9"" Color=""DarkGreen"" Description=""Low Raise Fold"" />
				<Range MinVal=""0"" MaxVal=""13.8"" Color=""DarkGreen"" Description=""VERY Low Raise Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Limped Flop.RaiseRaise"" Average=""19.9"" ProRateSample=""30"" Category=""Limped Flop"" >
			<Ranges>
				<Range MinVal=""27.9"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Raise"" />
				<Range MinVal=""24.9"" MaxVal=""27.9"" Color=""DarkRed"" Description=""High Raise Raise"" />
				<Range MinVal=""13.9"" MaxVal=""14.9"" Color=""DarkGreen"" Description=""Low Raise Raise"" />
				<Range MinVal=""0"" MaxVal=""13.9"" Color=""DarkGreen"" Description=""VERY Low Raise Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as 3Bet.Bet"" Average=""72.5"" ProRateSample=""30""  Category=""Flop as 3Bet"" >
			<Ranges>
				<Range MinVal=""91.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet"" />
				<Range MinVal=""84.0"" MaxVal=""91.5"" Color=""DarkRed"" Description=""High Bet"" />
				<Range MinVal=""52.3"" MaxVal=""63.3"" Color=""DarkGreen"" Description=""Low Bet"" />
				<Range MinVal=""0"" MaxVal=""52.3"" Color=""DarkGreen"" Description=""VERY Low Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as 3Bet.BetInPosition"" Average=""71.9"" ProRateSample=""30""  Category=""Flop as 3Bet"" >
			<Ranges>
				<Range MinVal=""88.6"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet IP"" />
				<Range MinVal=""80.3"" MaxVal=""88.6"" Color=""DarkRed"" Description=""High Bet IP"" />
				<Range MinVal=""53.8"" MaxVal=""64.6"" Color=""DarkGreen"" Description=""Low Bet IP"" />
				<Range MinVal=""0"" MaxVal=""53.8"" Color=""DarkGreen"" Description=""VERY Low Bet IP"" />
			</Ranges>	
		</Stat>
		<Stat Name=""Flop as 3Bet.BetFold"" Average=""38.5"" ProRateSample=""30""  Category=""Flop as 3Bet"" >
			<Ranges>
				<Range MinVal=""53.8"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to Raise"" />
				<Range MinVal=""46.2"" MaxVal=""53.8"" Color=""DarkRed"" Description=""High Fold to Raise"" />
				<Range MinVal=""26.2"" MaxVal=""33.1"" Color=""DarkGreen"" Description=""Low Fold to Raise"" />
				<Range MinVal=""0"" MaxVal=""26.2"" Color=""DarkGreen"" Description=""VERY Low Fold to Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as 3Bet.BetRaise"" Average=""21.9"" ProRateSample=""30""  Category=""Flop as 3Bet"" >
			<Ranges>
				<Range MinVal=""38.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet Reraise"" />
				<Range MinVal=""30.5"" MaxVal=""38.3"" Color=""DarkRed"" Description=""High Bet Reraise"" />
				<Range MinVal=""8.8"" MaxVal=""14.9"" Color=""DarkGreen"" Description=""Low Bet Reraise"" />
				<Range MinVal=""0"" MaxVal=""8.8"" Color=""DarkGreen"" Description=""VERY Low Bet Reraise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as 3Bet.CheckFold"" Average=""50.2"" ProRateSample=""30""  Category=""Flop as 3Bet"" >
			<Ranges>
				<Range MinVal=""67.6"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Fold"" />
				<Range MinVal=""57.7"" MaxVal=""67.6"" Color=""DarkRed"" Description=""High Check Fold"" />
				<Range MinVal=""35.0"" MaxVal=""42.7"" Color=""DarkGreen"" Description=""Low Check Fold"" />
				<Range MinVal=""0"" MaxVal=""35.0"" Color=""DarkGreen"" Description=""VERY Low Check Fold"" />
			</Ranges>			
		</Stat>
		<Stat Name=""Flop as 3Bet.CheckRaise"" Average=""20.8"" ProRateSample=""30""  Category=""Flop as 3Bet"" >
			<Ranges>
				<Range MinVal=""35.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Raise"" />
				<Range MinVal=""25.6"" MaxVal=""35.0"" Color=""DarkRed"" Description=""High Check Raise"" />
				<Range MinVal=""10.4"" MaxVal=""14.5"" Color=""DarkGreen"" Description=""Low Check Raise"" />
				<Range MinVal=""0"" MaxVal=""10.4"" Color=""DarkGreen"" Description=""VERY Low Check Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as 3Bet.Fold"" Average=""28.3"" ProRateSample=""30""  Category=""Flop as 3Bet"" >
			<Ranges>
				<Range MinVal=""40.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold"" />
				<Range MinVal=""34.8"" MaxVal=""40.5"" Color=""DarkRed"" Description=""High Fold"" />
				<Range MinVal=""19.1"" MaxVal=""22.7"" Color=""DarkGreen"" Description=""Low Fold"" />
				<Range MinVal=""0"" MaxVal=""19.1"" Color=""DarkGreen"" Description=""VERY Low Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop as 3Bet.Raise"" Average=""34.6"" ProRateSample=""30""  Category=""Flop as 3Bet"" >
			<Ranges>
				<Range MinVal=""46.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise"" />
				<Range MinVal=""41.0"" MaxVal=""46.0"" Color=""DarkRed"" Description=""High Raise"" />
				<Range MinVal=""22.5"" MaxVal=""28.7"" Color=""DarkGreen"" Description=""Low Raise"" />
				<Range MinVal=""0"" MaxVal=""22.5"" Color=""DarkGreen"" Description=""VERY Low Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs 3Bet.Bet"" Average=""16.6"" ProRateSample=""30""  Category=""Flop vs 3Bet"" >
			<Ranges>
				<Range MinVal=""36.7"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet"" />
				<Range MinVal=""24.2"" MaxVal=""36.7"" Color=""DarkRed"" Description=""High Bet"" />
				<Range MinVal=""4.9"" MaxVal=""10.0"" Color=""DarkGreen"" Description=""Low Bet"" />
				<Range MinVal=""0"" MaxVal=""4.9"" Color=""DarkGreen"" Description=""VERY Low Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs 3Bet.BetInPosition"" Average=""36.6"" ProRateSample=""30""  Category=""Flop vs 3Bet"" >
			<Ranges>
				<Range MinVal=""52.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet IP"" />
				<Range MinVal=""43.8"" MaxVal=""52.5"" Color=""DarkRed"" Description=""High Bet IP"" />
				<Range MinVal=""21.8"" MaxVal=""28.3"" Color=""DarkGreen"" Description=""Low Bet IP"" />
				<Range MinVal=""0"" MaxVal=""21.8"" Color=""DarkGreen"" Description=""VERY Low Bet IP"" />
			</Ranges>	
		</Stat>
		<Stat Name=""Flop vs 3Bet.BetFold"" Average=""38.8"" ProRateSample=""30""  Category=""Flop vs 3Bet"" >
			<Ranges>
				<Range MinVal=""51.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to Raise"" />
				<Range MinVal=""46.3"" MaxVal=""51.3"" Color=""DarkRed"" Description=""High Fold to Raise"" />
				<Range MinVal=""29.1"" MaxVal=""32.1"" Color=""DarkGreen"" Description=""Low Fold to Raise"" />
				<Range MinVal=""0"" MaxVal=""29.1"" Color=""DarkGreen"" Description=""VERY Low Fold to Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs 3Bet.BetRaise"" Average=""16.2"" ProRateSample=""30""  Category=""Flop vs 3Bet"" >
			<Ranges>
				<Range MinVal=""26.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet Reraise"" />
				<Range MinVal=""17.3"" MaxVal=""26.3"" Color=""DarkRed"" Description=""High Bet Reraise"" />
				<Range MinVal=""8.9"" MaxVal=""11.3"" Color=""DarkGreen"" Description=""Low Bet Reraise"" />
				<Range MinVal=""0"" MaxVal=""8.9"" Color=""DarkGreen"" Description=""VERY Low Bet Reraise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs 3Bet.CheckFold"" Average=""54.1"" ProRateSample=""30""  Category=""Flop vs 3Bet"" >
			<Ranges>
				<Range MinVal=""68.1"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Fold"" />
				<Range MinVal=""61.6"" MaxVal=""68.1"" Color=""DarkRed"" Description=""High Check Fold"" />
				<Range MinVal=""39.1"" MaxVal=""47.4"" Color=""DarkGreen"" Description=""Low Check Fold"" />
				<Range MinVal=""0"" MaxVal=""39.1"" Color=""DarkGreen"" Description=""VERY Low Check Fold"" />
			</Ranges>			
		</Stat>
		<Stat Name=""Flop vs 3Bet.CheckRaise"" Average=""18.1"" ProRateSample=""30""  Category=""Flop vs 3Bet"" >
			<Ranges>
				<Range MinVal=""30.6"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Raise"" />
				<Range MinVal=""23.5"" MaxVal=""30.6"" Color=""DarkRed"" Description=""High Check Raise"" />
				<Range MinVal=""8.1"" MaxVal=""12.6"" Color=""DarkGreen"" Description=""Low Check Raise"" />
				<Range MinVal=""0"" MaxVal=""8.1"" Color=""DarkGreen"" Description=""VERY Low Check Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs 3Bet.Fold"" Average=""47.8"" ProRateSample=""30""  Category=""Flop vs 3Bet"" >
			<Ranges>
				<Range MinVal=""63.6"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold"" />
				<Range MinVal=""55.8"" MaxVal=""63.6"" Color=""DarkRed"" Description=""High Fold"" />
				<Range MinVal=""31.7"" MaxVal=""40.8"" Color=""DarkGreen"" Description=""Low Fold"" />
				<Range MinVal=""0"" MaxVal=""31.7"" Color=""DarkGreen"" Description=""VERY Low Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs 3Bet.Raise"" Average=""17.8"" ProRateSample=""30""  Category=""Flop vs 3Bet"" >
			<Ranges>
				<Range MinVal=""32.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise"" />
				<Range MinVal=""23.3"" MaxVal=""32.0"" Color=""DarkRed"" Description=""High Raise"" />
				<Range MinVal=""7.4"" MaxVal=""12.1"" Color=""DarkGreen"" Description=""Low Raise"" />
				<Range MinVal=""0"" MaxVal=""7.4"" Color=""DarkGreen"" Description=""VERY Low Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs 3Bet.RaiseFold"" Average=""20.7"" ProRateSample=""30""  Category=""Flop vs 3Bet"" >
			<Ranges>
				<Range MinVal=""35.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Fold"" />
				<Range MinVal=""29.5"" MaxVal=""35.5"" Color=""DarkRed"" Description=""High Raise Fold"" />
				<Range MinVal=""12.4"" MaxVal=""15.5"" Color=""DarkGreen"" Description=""Low Raise Fold"" />
				<Range MinVal=""0"" MaxVal=""12.4"" Color=""DarkGreen"" Description=""VERY Low Raise Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Flop vs 3Bet.RaiseRaise"" Average=""8.6"" ProRateSample=""30""  Category=""Flop vs 3Bet"" >
			<Ranges>
				<Range MinVal=""11.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Raise"" />
				<Range MinVal=""11.0"" MaxVal=""11.5"" Color=""DarkRed"" Description=""High Raise Raise"" />
				<Range MinVal=""4.7"" MaxVal=""5.6"" Color=""DarkGreen"" Description=""Low Raise Raise"" />
				<Range MinVal=""0"" MaxVal=""4.7"" Color=""DarkGreen"" Description=""VERY Low Raise Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Turn.Bet"" Average=""35.2"" ProRateSample=""30"" Category=""Turn"" >
			<Ranges>
				<Range MinVal=""53.7"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet"" />
				<Range MinVal=""42.9"" MaxVal=""53.7"" Color=""DarkRed"" Description=""High Bet"" />
				<Range MinVal=""22.9"" MaxVal=""28.7"" Color=""DarkGreen"" Description=""Low Bet"" />
				<Range MinVal=""0"" MaxVal=""22.9"" Color=""DarkGreen"" Description=""VERY Low Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Turn.BetInPosition"" Average=""42.1"" ProRateSample=""30"" Category=""Turn"" >
			<Ranges>
				<Range MinVal=""65.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet IP"" />
				<Range MinVal=""52.6"" MaxVal=""65.3"" Color=""DarkRed"" Description=""High Bet IP"" />
				<Range MinVal=""26.4"" MaxVal=""33.8"" Color=""DarkGreen"" Description=""Low Bet IP"" />
				<Range MinVal=""0"" MaxVal=""26.4"" Color=""DarkGreen"" Description=""VERY Low Bet IP"" />
			</Ranges>	
		</Stat>
		<Stat Name=""Turn.BetFold"" Average=""34.0"" ProRateSample=""30"" Category=""Turn"" >
			<Ranges>
				<Range MinVal=""51.8"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to Raise"" />
				<Range MinVal=""42.1"" MaxVal=""51.8"" Color=""DarkRed"" Description=""High Fold to Raise"" />
				<Range MinVal=""18.2"" MaxVal=""25.3"" Color=""DarkGreen"" Description=""Low Fold to Raise"" />
				<Range MinVal=""0"" MaxVal=""18.2"" Color=""DarkGreen"" Description=""VERY Low Fold to Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Turn.BetRaise"" Average=""12.8"" ProRateSample=""30"" Category=""Turn"" >
			<Ranges>
				<Range MinVal=""25.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet Reraise"" />
				<Range MinVal=""17.7"" MaxVal=""25.0"" Color=""DarkRed"" Description=""High Bet Reraise"" />
				<Range MinVal=""3.2"" MaxVal=""6.9"" Color=""DarkGreen"" Description=""Low Bet Reraise"" />
				<Range MinVal=""0"" MaxVal=""3.2"" Color=""DarkGreen"" Description=""VERY Low Bet Reraise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Turn.CheckFold"" Average=""59.9"" ProRateSample=""30"" Category=""Turn"" >
			<Ranges>
				<Range MinVal=""77.6"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Fold"" />
				<Range MinVal=""69.2"" MaxVal=""77.6"" Color=""DarkRed"" Description=""High Check Fold"" />
				<Range MinVal=""36.8"" MaxVal=""46.9"" Color=""DarkGreen"" Description=""Low Check Fold"" />
				<Range MinVal=""0"" MaxVal=""36.8"" Color=""DarkGreen"" Description=""VERY Low Check Fold"" />
			</Ranges>			
		</Stat>
		<Stat Name=""Turn.CheckRaise"" Average=""8.3"" ProRateSample=""30"" Category=""Turn"" >
			<Ranges>
				<Range MinVal=""18.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Raise"" />
				<Range MinVal=""12.5"" MaxVal=""18.0"" Color=""DarkRed"" Description=""High Check Raise"" />
				<Range MinVal=""1.7"" MaxVal=""4.3"" Color=""DarkGreen"" Description=""Low Check Raise"" />
				<Range MinVal=""0"" MaxVal=""1.7"" Color=""DarkGreen"" Description=""VERY Low Check Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Turn.Fold"" Average=""49.2"" ProRateSample=""30"" Category=""Turn"" >
			<Ranges>
				<Range MinVal=""64.5"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold"" />
				<Range MinVal=""56.5"" MaxVal=""64.5"" Color=""DarkRed"" Description=""High Fold"" />
				<Range MinVal=""30.8"" MaxVal=""39.1"" Color=""DarkGreen"" Description=""Low Fold"" />
				<Range MinVal=""0"" MaxVal=""30.8"" Color=""DarkGreen"" Description=""VERY Low Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Turn.Raise"" Average=""11.9"" ProRateSample=""30"" Category=""Turn"" >
			<Ranges>
				<Range MinVal=""22.1"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise"" />
				<Range MinVal=""16.1"" MaxVal=""22.1"" Color=""DarkRed"" Description=""High Raise"" />
				<Range MinVal=""4.2"" MaxVal=""7.5"" Color=""DarkGreen"" Description=""Low Raise"" />
				<Range MinVal=""0"" MaxVal=""4.2"" Color=""DarkGreen"" Description=""VERY Low Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Turn.RaiseFold"" Average=""18.2"" ProRateSample=""30"" Category=""Turn"" >
			<Ranges>
				<Range MinVal=""31.8"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Fold"" />
				<Range MinVal=""23.6"" MaxVal=""31.8"" Color=""DarkRed"" Description=""High Raise Fold"" />
				<Range MinVal=""10.4"" MaxVal=""12.7"" Color=""DarkGreen"" Description=""Low Raise Fold"" />
				<Range MinVal=""0"" MaxVal=""10.4"" Color=""DarkGreen"" Description=""VERY Low Raise Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""Turn.RaiseRaise"" Average=""15.9"" ProRateSample=""30"" Category=""Turn"" >
			<Ranges>
				<Range MinVal=""25.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Raise"" />
				<Range MinVal=""20.3"" MaxVal=""25.3"" Color=""DarkRed"" Description=""High Raise Raise"" />
				<Range MinVal=""8.7"" MaxVal=""11.1"" Color=""DarkGreen"" Description=""Low Raise Raise"" />
				<Range MinVal=""0"" MaxVal=""8.7"" Color=""DarkGreen"" Description=""VERY Low Raise Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""River.Bet"" Average=""33.5"" ProRateSample=""30"" Category=""River"" >
			<Ranges>
				<Range MinVal=""55.3"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet"" />
				<Range MinVal=""43.1"" MaxVal=""55.3"" Color=""DarkRed"" Description=""High Bet"" />
				<Range MinVal=""20.6"" MaxVal=""26.1"" Color=""DarkGreen"" Description=""Low Bet"" />
				<Range MinVal=""0"" MaxVal=""20.6"" Color=""DarkGreen"" Description=""VERY Low Bet"" />
			</Ranges>		
		</Stat>
		<Stat Name=""River.BetInPosition"" Average=""34.8"" ProRateSample=""30"" Category=""River"" >
			<Ranges>
				<Range MinVal=""55.7"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet IP"" />
				<Range MinVal=""44.4"" MaxVal=""55.7"" Color=""DarkRed"" Description=""High Bet IP"" />
				<Range MinVal=""19.5"" MaxVal=""26.3"" Color=""DarkGreen"" Description=""Low Bet IP"" />
				<Range MinVal=""0"" MaxVal=""19.5"" Color=""DarkGreen"" Description=""VERY Low Bet IP"" />
			</Ranges>	
		</Stat>
		<Stat Name=""River.BetFold"" Average=""39.6"" ProRateSample=""30"" Category=""River"" >
			<Ranges>
				<Range MinVal=""57.8"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold to Raise"" />
				<Range MinVal=""47.7"" MaxVal=""57.8"" Color=""DarkRed"" Description=""High Fold to Raise"" />
				<Range MinVal=""23.9"" MaxVal=""31.3"" Color=""DarkGreen"" Description=""Low Fold to Raise"" />
				<Range MinVal=""0"" MaxVal=""23.9"" Color=""DarkGreen"" Description=""VERY Low Fold to Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""River.BetRaise"" Average=""8.2"" ProRateSample=""30"" Category=""River"" >
			<Ranges>
				<Range MinVal=""16.2"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Bet Reraise"" />
				<Range MinVal=""11.1"" MaxVal=""16.2"" Color=""DarkRed"" Description=""High Bet Reraise"" />
				<Range MinVal=""2.5"" MaxVal=""4.5"" Color=""DarkGreen"" Description=""Low Bet Reraise"" />
				<Range MinVal=""0"" MaxVal=""2.5"" Color=""DarkGreen"" Description=""VERY Low Bet Reraise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""River.CheckFold"" Average=""65.1"" ProRateSample=""30"" Category=""River"" >
			<Ranges>
				<Range MinVal=""84.0"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Fold"" />
				<Range MinVal=""75.0"" MaxVal=""84.0"" Color=""DarkRed"" Description=""High Check Fold"" />
				<Range MinVal=""44.0"" MaxVal=""54.8"" Color=""DarkGreen"" Description=""Low Check Fold"" />
				<Range MinVal=""0"" MaxVal=""44.0"" Color=""DarkGreen"" Description=""VERY Low Check Fold"" />
			</Ranges>			
		</Stat>
		<Stat Name=""River.CheckRaise"" Average=""3.4"" ProRateSample=""30"" Category=""River"" >
			<Ranges>
				<Range MinVal=""11.1"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Check Raise"" />
				<Range MinVal=""5.9"" MaxVal=""11.1"" Color=""DarkRed"" Description=""High Check Raise"" />
				<Range MinVal=""0.1"" MaxVal=""0.3"" Color=""DarkGreen"" Description=""Low Check Raise"" />
				<Range MinVal=""0"" MaxVal=""0.1"" Color=""DarkGreen"" Description=""VERY Low Check Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""River.Fold"" Average=""54.2"" ProRateSample=""30"" Category=""River"" >
			<Ranges>
				<Range MinVal=""69.1"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Fold"" />
				<Range MinVal=""61.7"" MaxVal=""69.1"" Color=""DarkRed"" Description=""High Fold"" />
				<Range MinVal=""37.2"" MaxVal=""45.5"" Color=""DarkGreen"" Description=""Low Fold"" />
				<Range MinVal=""0"" MaxVal=""37.2"" Color=""DarkGreen"" Description=""VERY Low Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""River.Raise"" Average=""10.9"" ProRateSample=""30"" Category=""River"" >
			<Ranges>
				<Range MinVal=""22.2"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise"" />
				<Range MinVal=""15.5"" MaxVal=""22.2"" Color=""DarkRed"" Description=""High Raise"" />
				<Range MinVal=""3.3"" MaxVal=""6.9"" Color=""DarkGreen"" Description=""Low Raise"" />
				<Range MinVal=""0"" MaxVal=""3.3"" Color=""DarkGreen"" Description=""VERY Low Raise"" />
			</Ranges>		
		</Stat>
		<Stat Name=""River.RaiseFold"" Average=""15.8"" ProRateSample=""30"" Category=""River"" >
			<Ranges>
				<Range MinVal=""26.1"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Fold"" />
				<Range MinVal=""21.9"" MaxVal=""26.1"" Color=""DarkRed"" Description=""High Raise Fold"" />
				<Range MinVal=""11.1"" MaxVal=""11.9"" Color=""DarkGreen"" Description=""Low Raise Fold"" />
				<Range MinVal=""0"" MaxVal=""11.1"" Color=""DarkGreen"" Description=""VERY Low Raise Fold"" />
			</Ranges>		
		</Stat>
		<Stat Name=""River.RaiseRaise"" Average=""12.9"" ProRateSample=""30"" Category=""River"" >
			<Ranges>
				<Range MinVal=""21.7"" MaxVal=""100"" Color=""DarkRed"" Description=""VERY High Raise Raise"" />
				<Range MinVal=""18.7"" MaxVal=""21.7"" Color=""DarkRed"" Description=""High Raise Raise"" />
				<Range MinVal=""8.4"" MaxVal=""9.7"" Color=""DarkGreen"" Description=""Low Raise Raise"" />
				<Range MinVal=""0"" MaxVal=""8.4"" Color=""DarkGreen"" Description=""VERY Low Raise Raise"" />
			</Ranges>		
		</Stat>


	</Stats>
</StatTrigger>	";

            // Writes the whole string in one call, creating the file or truncating an existing
            // one. File.WriteAllText with no encoding argument uses UTF-8 without a byte order
            // mark. If the write fails partway, for example because the disk is full, a partial
            // file may remain. On the next load File.Exists then reports it present, so it is not
            // rewritten and InitializeFromFile receives the partial text.
            File.WriteAllText(CommonFunctions.ApplicationPath() + @"\Config\NL6Max.StatTrigger", data);
        }
    }
}
