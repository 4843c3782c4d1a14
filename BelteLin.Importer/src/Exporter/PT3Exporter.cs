/*
 * Reads poker data for one site at a time from a PostgreSQL database through Npgsql and returns it
 * as model objects behind the PokerProgramExporter contract. The constructor parses the config
 * file into a Config and passes it, with the database name, to DBProvider. Every query method then
 * takes a fresh connection from DB_PROVIDER, binds the site's integer value as a parameter, reads
 * rows into a list and closes the connection in a finally block, so a failed query still releases
 * it. Seating and general preferences are not queried but forwarded to Config. Hand-history
 * methods number hands in h.id_hand order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Text;
using Npgsql;
using NpgsqlTypes;
using BelteLin.Importer.Model;
using BelteLin.Importer.Exporter.PT3;
using System.Data.Common;

namespace BelteLin.Importer.Exporter
{
    public class PT3Exporter : PokerProgramExporter
    {
        /// <summary>
        /// Built once in the constructor; the config file is read only then, so later edits to it
        /// are not seen unless loadConfig runs again.
        /// </summary>
        private Config CONFIG;
        private DBProvider DB_PROVIDER;

        /// <summary>
        /// The base constructor has already stored config_path in CONFIG_PATH when this body runs,
        /// so a null argument falls back to the fixed default path.
        /// </summary>
        public PT3Exporter(string config_path, string database_name): base(config_path)
        {
            if(CONFIG_PATH == null)
                CONFIG_PATH = "C:\\Program Files\\PokerTracker 3\\Data\\Config\\PokerTracker.cfg";
            System.Console.WriteLine("PT3Exporter config -->" + CONFIG_PATH);
            CONFIG = new Config(CONFIG_PATH);
            // DBProvider receives the parsed Config and the database name, and every query method
            // below gets its connections from it.
            DB_PROVIDER = new DBProvider(CONFIG, database_name);
        }

        /// <summary>
        /// Collects the distinct site ids from the cash and the tournament hand tables into one
        /// list. ArrayList.Contains skips a site already added from the first table, so a site with
        /// both kinds of hands appears once, in first-seen order.
        /// </summary>
        public override PT3Site[] getSites()
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            ArrayList sites = new ArrayList();
            try
            {
                NpgsqlCommand comm = new NpgsqlCommand("SELECT distinct id_site FROM holdem_hand_summary", conn);
                NpgsqlDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    // GetInt16 reads the id as a 16-bit value before it is cast to PT3Site; an id
                    // with no matching enum member still casts, as an unnamed value.
                    int siteid = reader.GetInt16(0);
                    PT3Site pt3Site = (PT3Site)siteid;
                    if (!sites.Contains(pt3Site)) sites.Add(pt3Site);
                }
                // The first reader is closed before the next command runs on the same connection.
                reader.Close();
                comm = new NpgsqlCommand("SELECT distinct id_site FROM tourney_holdem_hand_summary", conn);
                reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    int siteid = reader.GetInt16(0);
                    PT3Site pt3Site = (PT3Site)siteid;
                    if (!sites.Contains(pt3Site)) sites.Add(pt3Site);
                }
            }
            finally
            {
                conn.Close();
            }
            return (PT3Site[])sites.ToArray(typeof(PT3Site));
        }
        
        /// <summary>
        /// Returns every player row for the site. Alias ids greater than 0 are resolved to the
        /// alias's player_name with one extra query per such player.
        /// </summary>
        public override BelteLin.Importer.Model.Player[] getPlayers(PT3Site site)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            NpgsqlCommand comm = new NpgsqlCommand("SELECT player_name, player_name_search, id_player_alias, flg_note from player where id_site = :value1", conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;
            ArrayList players = new ArrayList();
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    string name = reader.GetString(0);
                    string searchName = reader.GetString(1);
                    int aliasID = reader.GetInt32(2);
                    bool flgNote = reader.GetBoolean(3);

                    BelteLin.Importer.Model.Player player = new BelteLin.Importer.Model.Player();
                    player.name = name;
                    player.searchName = searchName;
                    if (aliasID > 0)
                    {                    
                        // A separate connection is used because conn still has the outer reader
                        // open. It is closed after each lookup, so one extra connection is taken
                        // and released per aliased player.
                        NpgsqlConnection conn2 = DB_PROVIDER.getConnection();                    
                        try
                        {
                            NpgsqlCommand comm2 = new NpgsqlCommand("SELECT player_name FROM player WHERE id_player = :value1", conn2);
                            comm2.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
                            comm2.Parameters[0].Value = aliasID;
                            player.aliasName = (string)comm2.ExecuteScalar();
                        }
                        finally 
                        {
                            conn2.Close();
                        }
                    }
                    players.Add(player);
                }
            }
            finally
            {
                conn.Close();
            }
            return (BelteLin.Importer.Model.Player[])players.ToArray(typeof(BelteLin.Importer.Model.Player));
        }

        /// <summary>
        /// count(*) comes back as a 64-bit integer, hence GetInt64; count stays 0 if no row is
        /// read.
        /// </summary>
        public override long getNumCashHands(PT3Site site)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            NpgsqlCommand comm = new NpgsqlCommand("SELECT count(*) from holdem_hand_summary where id_site = :value1", conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;            
            long count = 0;
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    count = reader.GetInt64(0);
                }
            }
            finally
            {
                conn.Close();
            }
            return count;        
        }

        /// <summary>
        /// Counts rows in tourney_holdem_summary, that is tournaments rather than their hands, with
        /// the same read pattern as getNumCashHands.
        /// </summary>
        public override long getNumTournaments(PT3Site site)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            NpgsqlCommand comm = new NpgsqlCommand("SELECT count(*) from tourney_holdem_summary where id_site = :value1", conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;
            long count = 0;
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    count = reader.GetInt64(0);
                }
            }
            finally
            {
                conn.Close();
            }
            return count;    
        }

        /// <summary>
        /// Counts tournament hands for the site, read the same way as the other counts.
        /// </summary>
        public override long getNumTournamentHands(PT3Site site)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            NpgsqlCommand comm = new NpgsqlCommand("SELECT count(*) from tourney_holdem_hand_summary where id_site = :value1", conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;
            long count = 0;
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    count = reader.GetInt64(0);
                }
            }
            finally
            {
                conn.Close();
            }
            return count;            
        }

        /// <summary>
        /// Asks for the inclusive range num to num+1, which can return two hands, and keeps the
        /// first. If num is at or past the number of cash hands, the array is empty and hands[0]
        /// throws IndexOutOfRangeException.
        /// </summary>
        public override HandHistory getCashHand(PT3Site site, int num)
        {
            HandHistory[] hands = getCashHands(site, num, num + 1);
            return hands[0];
        }
        
        /// <summary>
        /// endnum is inclusive: startnum 100 and endnum 149 give OFFSET 100 LIMIT 50, the 101st to
        /// 150th hands of the site in id_hand order. Returned hands are numbered from startnum, so
        /// each hand's number equals its offset in that order. Fewer rows come back when the range
        /// runs past the end.
        /// </summary>
        public override HandHistory[] getCashHands(PT3Site site, int startnum, int endnum)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            NpgsqlCommand comm = new NpgsqlCommand("SELECT convert_to(history, 'UTF8') FROM holdem_hand_histories h JOIN holdem_hand_summary s ON h.id_hand = s.id_hand WHERE id_site = :value1 ORDER BY h.id_hand OFFSET :value2 LIMIT :value3 ", conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;
            comm.Parameters.Add(new NpgsqlParameter("value2", NpgsqlDbType.Integer));
            comm.Parameters[1].Value = startnum;
            comm.Parameters.Add(new NpgsqlParameter("value3", NpgsqlDbType.Integer));
            comm.Parameters[2].Value = endnum+1-startnum;
            ArrayList hands = new ArrayList();
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                int handnum = startnum;
                // One buffer is reused for every row. GetBytes copies at most byteArray.Length
                // bytes from the start of the column and returns how many it copied, and only that
                // prefix is decoded.
                Byte[] byteArray = new Byte[10000];
                while (reader.Read())
                {
                    HandHistory historyObject = new HandHistory();
                    long retval = reader.GetBytes(0, 0, byteArray, 0, byteArray.Length);

                    Encoding unicode = Encoding.UTF8;
                    // convert_to gives valid UTF-8, so euro and pound signs decode as whole chars.
                    char[] asciiChars = unicode.GetChars(byteArray, 0, (int)retval);
                    historyObject.data = new string(asciiChars);
                    historyObject.handNumber = handnum;
                    hands.Add(historyObject);
                    handnum++;
                }
            }
            finally
            {
                conn.Close();
            }
            return (HandHistory[])hands.ToArray(typeof(HandHistory));
        }

        /// <summary>
        /// Returns tournament ids in whatever order the database yields them, since the query has
        /// no ORDER BY.
        /// </summary>
        public override int[] getTournamentIDs(PT3Site site)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            NpgsqlCommand comm = new NpgsqlCommand("SELECT id_tourney from tourney_holdem_summary where id_site = :value1", conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;
            List<int> ids = new List<int>();
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    ids.Add(reader.GetInt32(0));
                }
            }
            finally
            {
                conn.Close();
            }
            return ids.ToArray();
        }

        /// <summary>
        /// Unlike getCashHands, this reads history as text with GetString, and handNumber restarts
        /// at 0 for each tournament.
        /// </summary>
        public override HandHistory[] getTournamentHands(PT3Site site, int tournamentID)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            NpgsqlCommand comm = new NpgsqlCommand("SELECT history FROM tourney_holdem_hand_histories h JOIN tourney_holdem_hand_summary s ON h.id_hand = s.id_hand WHERE s.id_site = :value1 AND s.id_tourney = :value2 ORDER BY h.id_hand", conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;
            comm.Parameters.Add(new NpgsqlParameter("value2", NpgsqlDbType.Integer));
            comm.Parameters[1].Value = tournamentID;
            ArrayList hands = new ArrayList();
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                int handnum = 0;
                while (reader.Read())
                {
                    HandHistory historyObject = new HandHistory();
                    historyObject.data = reader.GetString(0);
                    historyObject.handNumber = handnum;
                    hands.Add(historyObject);
                    handnum++;
                }
            }
            finally
            {
                conn.Close();
            }
            return (HandHistory[])hands.ToArray(typeof(HandHistory));
        }

        public override SeatingPreferences[] getSeatingPreferences(PT3Site site)
        {
            return CONFIG.getSeatingPreferences(site);
        }

        public override GeneralPreferences getGeneralPreferences(PT3Site site)
        {
            return CONFIG.getGeneralPrefs(site);        
        }

        /// <summary>
        /// Loads every cash hand of the site into memory from one result set, numbered from 0 in
        /// id_hand order, so the numbers match the offsets getCashHands uses.
        /// </summary>
        public override HandHistory[] getAllCashHands(PT3Site site)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            NpgsqlCommand comm = new NpgsqlCommand("SELECT history FROM holdem_hand_histories h JOIN holdem_hand_summary s ON h.id_hand = s.id_hand WHERE id_site = :value1 ORDER BY h.id_hand ", conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;
            ArrayList hands = new ArrayList();
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                int handnum = 0;
                while (reader.Read())
                {
                    HandHistory historyObject = new HandHistory();
                    historyObject.data = reader.GetString(0);
                    historyObject.handNumber = handnum;
                    hands.Add(historyObject);
                    handnum++;
                }
            }
            finally
            {
                conn.Close();
            }
            return (HandHistory[])hands.ToArray(typeof(HandHistory));
        }

        /// <summary>
        /// Same as getAllCashHands but for tournament hands; numbering runs across all of the
        /// site's tournaments, unlike getTournamentHands.
        /// </summary>
        public override HandHistory[] getAllTournamentHands(PT3Site site)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            NpgsqlCommand comm = new NpgsqlCommand("SELECT history FROM tourney_holdem_hand_histories h JOIN tourney_holdem_hand_summary s ON h.id_hand = s.id_hand WHERE id_site = :value1 ORDER BY h.id_hand ", conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;
            ArrayList hands = new ArrayList();
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                int handnum = 0;
                while (reader.Read())
                {
                    HandHistory historyObject = new HandHistory();
                    historyObject.data = reader.GetString(0);
                    historyObject.handNumber = handnum;
                    hands.Add(historyObject);
                    handnum++;
                }
            }
            finally
            {
                conn.Close();
            }
            return (HandHistory[])hands.ToArray(typeof(HandHistory));
        }

        /// <summary>
        /// Reads the notes table by column position: n.* must put the note id, id_x, type, creation
        /// time and text in columns 0 to 4 for the reads below to line up, with player_name
        /// appended as column 5. The site filter sits in the join condition, so only notes whose
        /// id_x is a player of this site are returned.
        /// </summary>
        public override Note[] getNotes(PT3Site site)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            NpgsqlCommand comm = new NpgsqlCommand("select n.*, p.player_name FROM notes n INNER JOIN player p ON p.id_player = n.id_x AND p.id_site = :value1;", conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;
            ArrayList notes = new ArrayList();
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    int id_note = reader.GetInt32(0);
                    int id_x = reader.GetInt32(1);
                    string enum_type = reader.GetString(2);
                    // The timestamp becomes a string in the current culture's default date and
                    // time format.
                    string dt_create = reader.GetDateTime(3).ToString();
                    string note = reader.GetString(4);
                    string playerName = reader.GetString(5);
                    Note pt3note = new Note();
                    pt3note.id = id_note;
                    pt3note.playerid = id_x;
                    pt3note.enum_type = enum_type;
                    pt3note.date = dt_create;
                    pt3note.note = note;
                    pt3note.player_name = playerName;
                    notes.Add(pt3note);
                }
            }
            finally
            {
                conn.Close();
            }
            return (Note[])notes.ToArray(typeof(Note));
        }

        public override TournamentSummary[] getTournamentSummaries(PT3Site site)
        {
            NpgsqlConnection conn = DB_PROVIDER.getConnection();
            // The implicit joins link each result to its player and its tournament on both id and
            // site, so only results for this site whose player and tournament rows exist are
            // returned.
            NpgsqlCommand comm = new NpgsqlCommand("select p.player_name,s.tourney_no,r.val_finish from tourney_holdem_results r, tourney_holdem_summary s, player p where p.id_player = r.id_player and p.id_site = r.id_site and s.id_site = r.id_site and s.id_tourney = r.id_tourney and p.id_site = :value1;",conn);
            comm.Parameters.Add(new NpgsqlParameter("value1", NpgsqlDbType.Integer));
            comm.Parameters[0].Value = (int)site;
            List<TournamentSummary> summaries = new List<TournamentSummary>();
            try
            {
                NpgsqlDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    string playerName = reader.GetString(0);
                    // tourney_no is read as a 64-bit integer and converted to its decimal string.
                    string tournNo = reader.GetInt64(1).ToString();
                    int finish = reader.GetInt32(2);
                    TournamentSummary summary = new TournamentSummary();
                    summary.PlayerName = playerName;
                    summary.TournamentNumber = tournNo;
                    summary.Finish = finish;
                    summaries.Add(summary);
                }
            }
            finally
            {
                conn.Close();
            }
            return summaries.ToArray();
        }
    }
}
