/*
 * Runs the PT3 exporter and copies its data into a second Postgres database opened by
 * getHEMConnection. Test4, the one method marked [Test], reads install folders from the registry
 * and, for each site, writes cash hands to numbered text files. It then passes players and notes
 * to the import methods with the site converted by ToHEMSite. Those import methods chain small
 * helpers that look up, insert or update rows by player id. Each helper opens its own connection
 * and closes it in a finally block.
 */
using System;
using NUnit.Framework;
using Microsoft.Win32;

using BelteLin.Importer.Exporter;
using BelteLin.Importer.Exporter.PT3;
using BelteLin.Importer.Model;

using NpgsqlTypes;
using System.Data;
using Npgsql;
using System.IO;

namespace BelteLin.Importer.Test {
  /// <summary>
  /// Quick testing of the PT3 functions!
  /// </summary>
  [TestFixture]
  public class TestA
  {

    public TestA(){}

    public void Test1(){
      Console.WriteLine("Starting PT3-->HEM Conversion\n\n!");
			Assert.AreEqual(1,1);
    }

    /// <summary>
    /// Prints the seating preferences for every site from getSites, then again for PokerStars
    /// together with its general preferences; no config path or database name is passed to
    /// getExporter.
    /// </summary>
    public void Test2() {
      PT3Exporter exporter = (PT3Exporter) PokerProgramExporter.getExporter(ExportApplication.PT3, null, null);
      Assert.AreEqual(1,1);

      PT3Site[] sites = exporter.getSites();

      //print out the seating preferences for the known poker sites
      foreach(PT3Site site in sites) {
        //print out the site
        Console.WriteLine("SITE=" + site);
        SeatingPreferences[] seatingPrefs = exporter.getSeatingPreferences(site); 
        //loop the seating prefs
        foreach(SeatingPreferences pref in seatingPrefs) {
          Console.WriteLine("\tPREF size=" + pref.tableSize + " position=" + pref.position);
        }
      }

      Console.WriteLine("Site.PokerStars SITE=" + PT3Site.PokerStars);

      {
        SeatingPreferences[] seatingPrefs = exporter.getSeatingPreferences(PT3Site.PokerStars); 
        //loop the seating prefs
        foreach(SeatingPreferences pref in seatingPrefs) {
          Console.WriteLine("\tPREF size=" + pref.tableSize + " position=" + pref.position);
        }
        GeneralPreferences genPrefs = exporter.getGeneralPreferences(PT3Site.PokerStars);
        Console.WriteLine("\tGENPREF prefetching=" + genPrefs.prefetching);
        Console.WriteLine("\tGENPREF moveProcessedFiles=" + genPrefs.moveProcessedFiles);
      }


    }

    /// <summary>
    /// For each site, prints players and their aliases, then prints sample cash hands chosen from
    /// the hand count.
    /// </summary>
    public void Test3() {
      PT3Exporter exporter = (PT3Exporter) PokerProgramExporter.getExporter(ExportApplication.PT3, null, null);
      Assert.AreEqual(1,1);

      PT3Site[] sites = exporter.getSites();

      //print out the players and hands for the known poker sites
      foreach(PT3Site site in sites) {
        //print out the site
        Console.WriteLine("SITE=" + site);
        Player[] players = exporter.getPlayers(site);
        //loop the player's and print them out
        foreach(Player player in players) {
          Console.WriteLine("\tPLAYER=" + player.name + " ALIAS NAME=" + player.aliasName);
        }

        long numHands = exporter.getNumCashHands(site);
        Console.WriteLine("\tNUM HANDS=" + numHands);
        // With at least two hands it uses the last two indices; for numHands = 10 it asks for the
        // range 8 to 9, then single hands 9 and 8. With fewer than two hands it asks for index 0.
        if (numHands >= 2) {
          long numHandsBefore = numHands -2 ;
          long numHandsBeforePlusOne = numHands -1 ;
          HandHistory[] cashHands = exporter.getCashHands(site, (int) numHandsBefore, (int)numHandsBeforePlusOne);
          foreach(HandHistory hand in cashHands) {
            Console.WriteLine("\t\t********** HISTORY NUM=" + hand.handNumber);
            Console.WriteLine("\t\t********** HISTORY DATA=" + hand.data);
          }
          HandHistory hand1 = exporter.getCashHand(site, (int)numHands-1);
          Console.WriteLine("\t\tLAST********** HISTORY NUM=" + hand1.handNumber);
          Console.WriteLine("\t\tLAST********** HISTORY DATA=" + hand1.data);
          hand1 = exporter.getCashHand(site, (int)numHands-2);
          Console.WriteLine("\t\tNEXTLAST********** HISTORY NUM=" + hand1.handNumber);
          Console.WriteLine("\t\tNEXTLAST********** HISTORY DATA=" + hand1.data);
        }
        else{
          HandHistory hand1 = exporter.getCashHand(site, 0);
          Console.WriteLine("\t\tFIRST********** HISTORY NUM=" + hand1.handNumber);
          Console.WriteLine("\t\tFIRST********** HISTORY DATA=" + hand1.data);
        }

      }

  }


    [Test]
    public void Test4() {

      // OpenSubKey returns null when the key is absent, and the GetValue call on the next line
      // then throws NullReferenceException.
      RegistryKey regValueKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PRIDERIX Software\BelteLin");
      String IMPORTERDIR = regValueKey.GetValue("InstallationFolder").ToString();
      // Export files go into a PT3Conversion subfolder of the installation folder.
      String IMPORTERDIR1 = IMPORTERDIR + "\\PT3Conversion";

      RegistryKey regValueKey1 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PokerTracker3");
      // The exporter's config file path is this install directory plus a fixed relative path.
      String CONFIGDIR = regValueKey1.GetValue("InstallDir").ToString();
      String cfgPath = CONFIGDIR + @"\Data\Config\PokerTracker.cfg";

      // This is the number of hands per output file; a batch is written when handCount equals it
      // exactly.
      int numHandsPerLog = 1000;
      // dataBin collects the text of the current batch. It lives outside the site loop, but the
      // first hand of every batch overwrites it.
      string dataBin = "";
      string siteName = "";
      int isFullTilt = 0;

      PT3Exporter exporter = (PT3Exporter) PokerProgramExporter.getExporter(ExportApplication.PT3, cfgPath, null); 
      Assert.AreEqual(1,1);

      PT3Site[] sites = exporter.getSites();

      //export the hands, players and notes for the known poker sites
      foreach(PT3Site site in sites) {
        // The file prefix is the lower-cased enum name, so IPoker gives ipoker_1.txt; "fulltilt"
        // is changed to "full tilt", giving "full tilt_1.txt".
        siteName = site.ToString().ToLower();
        if(siteName == "fulltilt")
        {
            siteName = "full tilt";
            isFullTilt = 1;
        }
        //print out the site
        Console.WriteLine("Site Name: " + site);
        long numHands = exporter.getNumCashHands(site);
        Console.WriteLine("Num Hands: " + numHands);
        // Hands are written only when the count is positive, but players and notes below are
        // imported for every site.
        if (numHands > 0) {
          HandHistory[] cashHands = exporter.getAllCashHands(site);

          // The directory is created once per site that has hands; if it already exists, only a
          // message is printed.
          try {
            if (Directory.Exists(IMPORTERDIR1))
            {
              Console.WriteLine(IMPORTERDIR1 + "Already Exists");
            }
            else
            {
              Directory.CreateDirectory(IMPORTERDIR1);
            }
          } 
          catch (NullReferenceException e) {
            Console.WriteLine("Error creating directory");
            Console.WriteLine("Error: {0}", e.Message);
          }

          // handCount counts hands in the current batch, fileCount numbers the files from 1, and
          // totalHandCnt counts all hands for the site. All three restart for each site.
          int handCount = 0;
          int fileCount = 0;
          int totalHandCnt = 0;
          if (cashHands.Length > 0) {
            foreach(HandHistory hand in cashHands) {
              // The first hand of a batch replaces dataBin, and later hands follow two newlines,
              // so hands inside a file are separated by one blank line.
              if(handCount==0)
              {
                dataBin = hand.data;
              }
              else
              {
                dataBin = dataBin + Environment.NewLine + Environment.NewLine + hand.data;
              }

              handCount++;

              // A full batch goes to the next numbered file and handCount returns to 0, so the
              // next hand starts a fresh dataBin. StreamWriter(path) overwrites any file of that
              // name left by an earlier run.
              if( handCount == numHandsPerLog)
              {
                fileCount++;
                StreamWriter outFile = new StreamWriter(IMPORTERDIR1 + "\\" + siteName + "_" + fileCount + ".txt");
                outFile.WriteLine(dataBin);
                outFile.Close();
                handCount = 0;
              }

              totalHandCnt++;
            }
            
            
            // Writes the partial last batch. With 2500 hands, files 1 and 2 hold 1000 each and
            // file 3 holds 500; with exactly 2000, handCount ends at 0 and no third file is
            // written.
            if(handCount < numHandsPerLog && handCount > 0)
            {
              fileCount++;
              StreamWriter outFile = new StreamWriter(IMPORTERDIR1  + "\\" + siteName + "_" + fileCount + ".txt");
              outFile.WriteLine(dataBin);
              outFile.Close();
            }

          }

          Console.WriteLine("Total Hands in Loop: " + totalHandCnt);
          Console.WriteLine("Total Files Written: " + fileCount);
        }

        Player[] players = exporter.getPlayers(site);
        
        //import the players and aliases
        importPlayersAndAliases(players, (int) PT3SiteMapper.ToHEMSite(site));
          Note[] notes = exporter.getNotes(site);
          //import the player notes
          importPlayerNotes(notes, (int) PT3SiteMapper.ToHEMSite(site));
      }
    }

    /// <summary>
    /// Resolves each note's player to an id in the target database, then stores the note as a new
    /// row or appends it to the player's existing note.
    /// </summary>
    public void importPlayerNotes(Note[] notes, int HEMSiteID) {
      foreach(Note note in notes) {
        int player_id = 0;
        int PlayerNoteExist = 0;

        //is player already in the HEM database...
        player_id = isPlayerAlready(note.player_name, HEMSiteID);
        // A player missing under the site is searched under site -1, where alias players are
        // stored. A new player is inserted under the site only when both searches return 0.
        if(player_id == 0)
        {
          //no it's not... check for the player with a -1 ID...
          player_id = isPlayerAlready(note.player_name, -1);
          //is he in there?
          if(player_id == 0)
          {
            //no he's not so insert the player
            player_id = insertPlayer(note.player_name, HEMSiteID);
          }
        }

        //now that we've inserted the player(s) we need to import the note...
        //is there already a note for this player?
        PlayerNoteExist = isPlayerNoteExist(note.player_name, HEMSiteID, player_id);

        //If not, insert a new one...
        if (PlayerNoteExist == 0)
        {
          // isPlayerNoteExist returned 0, meaning no note row exists for player_id, so a new row
          // is inserted.
          int results = 0;
          //insert the note
          results = insertNote(note.note, player_id);
          if (results == 1)
          {
            Console.WriteLine("\nNote Inserted!\n");
          }
          else
          {
              Console.WriteLine("\nNote Failed to Insert!\n");
          }
        } else {
          //the pt3 notes are appended on the bottom of HEMs...
          int results1 = 0;
          //update the note
          results1 = updateNote(note.note, player_id);
          // updateNote appended the text below a marker line rather than replacing the stored
          // note.
          if (results1 == 1)
          {
            Console.WriteLine("\nNote Updated!\n");
          }
          else
          {
            Console.WriteLine("\nNote Failed to Update!\n");
          }
        }
      }
    }    

    /// <summary>
    /// Adds a note row for player_id with icon_id fixed at -1, and returns 1 if a row was affected,
    /// otherwise 0. The finally block closes the connection even if ExecuteNonQuery throws, and the
    /// exception still reaches the caller.
    /// </summary>
    public int insertNote(string note, int player_id) {
      Console.WriteLine("\ninsertNote(" + note + ", " + player_id + ")\n");
      
      NpgsqlConnection cn = getHEMConnection();
      NpgsqlCommand cmd = new NpgsqlCommand("insert into hemplayernotes (player_id, note, icon_id) values (:value1, :value2, -1)", cn);
      
      cmd.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
      cmd.Parameters[0].Value = player_id;
      cmd.Parameters.Add(new NpgsqlParameter("value2", NpgsqlDbType.Text));
      cmd.Parameters[1].Value = note;
      int inserted = 0;
      
      try{
        int rows = cmd.ExecuteNonQuery();
        
        if(rows > 0){
          inserted = 1;      
        }
      } finally {
        cn.Close();
      }
      return inserted;
    }

    public int updateNote(string note, int player_id) {
      Console.WriteLine("\nupdateNote(" + note + ", " + player_id + ")\n");
      
      NpgsqlConnection cn = getHEMConnection();
      // The marker begins with blank lines so the appended PT3 text stands apart from the existing
      // note.
      string newNote = "\n\n------------FROM PT3------------\n\n" + note;
      Console.WriteLine("\n" + newNote + "\n");
      // Postgres || concatenation puts the new text after the stored note. Every row with this
      // player_id is updated, and 1 is returned if any row changed.
      NpgsqlCommand cmd = new NpgsqlCommand("update hemplayernotes set note = note || :value1 where player_id = :value2", cn);
      // This printed SQL is for the console only; the executed command binds the values as
      // parameters.
      Console.WriteLine("\nupdate hemplayernotes set note = note || " + newNote + " where player_id = " + player_id + "\n");
      cmd.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Text));
      cmd.Parameters[0].Value = newNote;
      cmd.Parameters.Add(new NpgsqlParameter("value2", NpgsqlDbType.Integer));
      cmd.Parameters[1].Value = player_id;
      int inserted = 0;
      
      try{
        int rows = cmd.ExecuteNonQuery();
        
        if(rows > 0){
          inserted = 1;      
        }
      } finally {
        cn.Close();
      }
      return inserted;
    }

    /// <summary>
    /// Returns the note_id of the last row read for HEMPlayerID, or 0 when the player has no note
    /// row. Callers treat 0 as "no note".
    /// </summary>
    public int isPlayerNoteExist(string player_name, int HEMSiteID, int HEMPlayerID) {
      NpgsqlConnection cn = getHEMConnection();
      NpgsqlCommand cmd = new NpgsqlCommand("SELECT note_id FROM hemplayernotes where player_id = :value1", cn);
      cmd.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));

      int currentID = HEMPlayerID;
      cmd.Parameters[0].Value = currentID;
      int note_id = 0;

      try {
        NpgsqlDataReader rdr = cmd.ExecuteReader();
        if(rdr.HasRows == true) {    
          while(rdr.Read()) {
            //whenever we get a note
            note_id = rdr.GetInt32(0);
          }
        }
      } finally {
        cn.Close();
      }
      Console.WriteLine("\nNote: " + note_id + "\n");
      return note_id;
    }

    /// <summary>
    /// For each player, finds or inserts the main player under HEMSiteID. If an alias name is set,
    /// it looks the alias up under site -1 and passes both ids to insertAndAssociatePlayerAlias.
    /// </summary>
    public void importPlayersAndAliases(Player[] players, int HEMSiteID) {
      foreach(Player player in players) {
        //get this players id
        int HEMPlayerID = 0;
        // player.name must be non-null, because ToString on a null name throws
        // NullReferenceException.
        HEMPlayerID = isPlayerAlready(player.name.ToString(), HEMSiteID);
        if(HEMPlayerID == 0)
        {
          Console.WriteLine("\n inserting player: " + player.name.ToString() + "\n");
          //the player isn't already in there, insert him...
          HEMPlayerID = insertPlayer(player.name.ToString(), HEMSiteID);
        } else {
          Console.WriteLine("\nPlayer already exists: " + player.name.ToString() + "\n");
        }
        //does he have an alias?
        if (!String.IsNullOrEmpty(player.aliasName)){
          Console.WriteLine("\tPT3 PLAYER=" + player.name + " ALIAS NAME=" + player.aliasName);
          Console.WriteLine("\tHEMPlayer ID=" + HEMPlayerID);
          int HEMAliasPlayerID = 0;
          HEMAliasPlayerID = isPlayerAlready(player.aliasName.ToString(), -1);
          int results = insertAndAssociatePlayerAlias(player.aliasName.ToString(), HEMPlayerID, HEMAliasPlayerID);
          // A result of 0 also comes back when the pair is already mapped, so "Failed to add
          // alias" prints in that case as well.
          if(results == 1){
            Console.WriteLine("\nSuccessfully added alias\n");
          }else{
            Console.WriteLine("\nFailed to add alias\n");
          }
        } else {
          Console.WriteLine("\nNo Alias\n");
        }
      }
    }

    /// <summary>
    /// Matches both playername and site_id, so the same name under site -1 and under a real site
    /// are separate rows. It returns the last player_id read, or 0 when there is no match.
    /// </summary>
    public int isPlayerAlready(string aliasName, int HEMSiteID) {
      NpgsqlConnection cn = getHEMConnection();
      NpgsqlCommand cmd = new NpgsqlCommand("SELECT player_id FROM players where playername = :value1 AND site_id = :value2", cn);
      cmd.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Text));

      string playername = aliasName;
      
      cmd.Parameters[0].Value = playername;
      cmd.Parameters.Add(new NpgsqlParameter("value2", NpgsqlDbType.Integer));
      cmd.Parameters[1].Value = HEMSiteID;

      int currentID = 0;
      
      try {

        NpgsqlDataReader rdr = cmd.ExecuteReader();
        if(rdr.HasRows == true) {    
          while(rdr.Read()) {
            currentID = rdr.GetInt32(0);
          }
        }
      } finally {
        cn.Close();
      }
      
      return currentID;
    }

    /// <summary>
    /// The first argument goes to aliasplayer_id and the second to player_id. The method returns 1
    /// if any matching aliases row exists, otherwise 0.
    /// </summary>
    public int isPlayerAliasAlreadyMapped(int newHEMPlayerId, int HEMPlayerID) {
      NpgsqlConnection cn = getHEMConnection();
      NpgsqlCommand cmd = new NpgsqlCommand("SELECT player_id FROM aliases where player_id = :value1 AND aliasplayer_id = :value2", cn);
      cmd.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
      cmd.Parameters[0].Value = HEMPlayerID;
      cmd.Parameters.Add(new NpgsqlParameter("value2", NpgsqlDbType.Integer));
      cmd.Parameters[1].Value = newHEMPlayerId;
      int currentID = 0;
      
      try {
        NpgsqlDataReader rdr = cmd.ExecuteReader();
        if(rdr.HasRows == true) {    
          currentID = 1;
        }
      } finally {
        cn.Close();
      }
      Console.WriteLine("\nMap: " + currentID + "\n");
      return currentID;
    }

    /// <summary>
    /// Ensures the alias exists as a player under site -1, then links it to HEMPlayerID unless that
    /// link already exists. It returns 1 only when a new aliases row was written; an existing link
    /// or a failed insert gives 0.
    /// </summary>
    public int insertAndAssociatePlayerAlias(string aliasName, int HEMPlayerID, int newHEMPlayerId) {
      int results = 0;
      int alreadyMapped = 0;
      int map = 0;
      
      // A 0 id means isPlayerAlready found no alias player under site -1. After insertPlayer
      // succeeds, the new id is read back with a second lookup.
      if(newHEMPlayerId == 0)  {
        // insert the player as an alias for player
        results = insertPlayer(aliasName,-1);
        if(results > 0) {
          newHEMPlayerId = isPlayerAlready(aliasName,-1);
          Console.WriteLine("\nGot Alias Player ID: " + newHEMPlayerId);
        }
      }
      // If the alias player could not be created, the id is still 0 and no mapping is attempted.
      if(newHEMPlayerId > 0) {
        //insert the alias into the aliases table
        Console.WriteLine("\nnewHEMPlayerId: " + newHEMPlayerId + "\n");
        //check to see if the players are already mapped together...
        alreadyMapped = isPlayerAliasAlreadyMapped(newHEMPlayerId, HEMPlayerID);
        if(alreadyMapped == 0){
          Console.WriteLine("\nNeed to map player and alias\n");
          //they need to be mapped...
          int resultsMap = insertNewPlayerAliasMap(newHEMPlayerId, HEMPlayerID);
          if(resultsMap > 0) {
            Console.WriteLine("\nSuccessfully inserted map.\n");
            map=1;
          }else {
            Console.WriteLine("\nFailed to insert a map11!\n");
          }
        }else{
          Console.WriteLine("\nPlayer and Alias already mapped!\n");
        }
      }
      else {
        Console.WriteLine("\nnewHEMPlayerID = 0\n");
      }
      return map;
    }
    
    /// <summary>
    /// Writes one aliases row linking the alias id to the main player id, returning 1 if a row was
    /// inserted, otherwise 0.
    /// </summary>
    public int insertNewPlayerAliasMap(int newHEMPlayerId, int HEMPlayerID) {
      Console.WriteLine("\nBegin insertNewPlayerAliasMap(" + newHEMPlayerId + ", " + HEMPlayerID + ")\n");
      
      NpgsqlConnection cn = getHEMConnection();
      NpgsqlCommand cmd = new NpgsqlCommand("insert into aliases (aliasplayer_id, player_id) values (:value1, :value2)", cn);
      
      cmd.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
      cmd.Parameters[0].Value = newHEMPlayerId;
      cmd.Parameters.Add(new NpgsqlParameter("value2", NpgsqlDbType.Integer));
      cmd.Parameters[1].Value = HEMPlayerID;
      int inserted=0;
      
      try{
        int rows = cmd.ExecuteNonQuery();
        
        if(rows > 0){
          inserted = 1;      
        }
      } finally {
        cn.Close();
      }
      return inserted;
    }
    
    /// <summary>
    /// Inserts the player with zero hand counts and playertype_id 0, then returns the new
    /// player_id. It gets that id from isPlayerAlready, which opens a second connection while this
    /// one is still open; 0 means nothing was inserted.
    /// </summary>
    public int insertPlayer(string playerName, int HEMSiteID) {
      Console.WriteLine("\ninsertPlayer(" + playerName + ", " + HEMSiteID + ")\n");
      
      NpgsqlConnection cn = getHEMConnection();
      // The placeholders appear as :value2, :value1 in the SQL, but Npgsql binds parameters by
      // name, so site_id gets HEMSiteID and playername gets playerName.
      NpgsqlCommand cmd = new NpgsqlCommand("insert into players (site_id, playername, cashhands, tourneyhands, playertype_id) values (:value2, :value1, 0, 0, 0)", cn);
      
      cmd.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Text));
      cmd.Parameters[0].Value = playerName;
      cmd.Parameters.Add(new NpgsqlParameter("value2", NpgsqlDbType.Integer));
      cmd.Parameters[1].Value = HEMSiteID;
      int inserted=0;
      
      try{
        int rows = cmd.ExecuteNonQuery();
        
        if(rows > 0){
          inserted = isPlayerAlready(playerName, HEMSiteID); 
        }
      } finally {
        cn.Close();
      }
      
      return inserted;
    }


    /// <summary>
    /// Builds its connection string from fixed local settings instead of the config file DBProvider
    /// reads. It opens the connection before returning it, and every caller closes it in a finally
    /// block.
    /// </summary>
    public NpgsqlConnection getHEMConnection() {
      string host = "localhost";
      string port = "5432";
      string dbname = "PT3_2010_05_25_111141";
      string user = "postgres";
      string pass = "password";
        
      NpgsqlConnection cn =
          new NpgsqlConnection("Server=" + host + ";Port=" +
                               port + ";User Id=" + user +
                               ";Password=" + pass +
                               ";Database=" + dbname + ";");
        cn.Open();
      
      return cn;
    
    }
  }
}
