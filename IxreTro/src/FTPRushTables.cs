/*
 * Keeps a lazily created, process-wide list of Rush tables, keyed by table name and read from an
 * XML file in the application's config folder. When the file is missing, a built-in default list
 * is written first. On first use a background download may replace the file with a newer copy from
 * the update URL and reload it. Callers reach the list through GetTableList, which creates the
 * instance and parses the file on the first call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;

namespace IxreTro
{
    /// <summary>
    /// Describes one table: its name, seat count, game type and poker game, fixed at construction
    /// and exposed read-only.
    /// </summary>
    public class RushTable
    {
        private string tableName;
        private int tableSize;
        private PokerGameType pokerGameType;
        private PokerGame pokerGame;
        public bool mbTrny = false;

        public string TableName { get { return tableName; } }
        public int TableSize { get { return tableSize; } }
        public PokerGameType PokerGameType { get { return pokerGameType; } }
        public PokerGame PokerGame { get { return pokerGame; } }

        public RushTable(string TableName, int TableSize, PokerGameType PokerGameType, PokerGame PokerGame)
        {
            tableName = TableName;
            tableSize = TableSize;
            pokerGameType = PokerGameType;
            pokerGame = PokerGame;
        }
    }
    public class FTPRushTables
    {
        private const string RUSHTABLEFILE = "FTPRushTables.xml";
        private const string RUSHTABLEFILEURL = "http://updates.example/FTPRushTables.xml";
        private static FTPRushTables _instance;
        private Dictionary<string, RushTable> _rushTables;
        /// <summary>
        /// Text fragments listed for callers to match against names; GetRushStrings returns this
        /// same array instance, so any change a caller makes is seen by every other caller.
        /// </summary>
        private static string[] aRushStrings = new string[] {" Rush ", 
            "(Rush)", 
            "Rush OD", 
            "Super Turbo Sat to The BLT",
            "FTOPS Event #3",
            "FTOPS Event #12",
            "FTOPS Event #20",
            "FTOPS Event #26",
            "FTOPS Event #32",
            "FTOPS Event #41"};

        public static string[] GetRushStrings() 
        {
            return aRushStrings; 
        }

        public FTPRushTables()
        {
        }
        /// <summary>
        /// Creating the instance only queues the download; the file is parsed later, when
        /// GetTableListInternal first finds no list.
        /// </summary>
        public static FTPRushTables Instance()
        {
            if (_instance == null)
            {
                _instance = new FTPRushTables();
                FTPRushTables.DownloadTableList();
            }
            return _instance;
        }
        public static Dictionary<string, RushTable> GetTableList()
        {
            return Instance().GetTableListInternal();
        }
        /// <summary>
        /// Parses the file only while no list is held. If that parse fails, _rushTables stays null
        /// and null is returned, so the next call tries again.
        /// </summary>
        protected Dictionary<string, RushTable> GetTableListInternal()
        {
            if (_rushTables != null) return _rushTables;
            LoadFromFile();
            return _rushTables;
        }
        /// <summary>
        /// The worker runs on a thread-pool thread, so the calling thread does not wait for the
        /// network, and a download can finish after the list was already loaded from disk.
        /// </summary>
        public static void DownloadTableList()
        {
            if (!Configuration.DisableFTPRushTableListDownload)
                ThreadPool.QueueUserWorkItem(new WaitCallback(DownloadTableList_Worker));
        }
        public static void DownloadTableList_Worker(Object args)
        {
            try
            {
                WebRequest request = WebRequest.Create(RUSHTABLEFILEURL);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    string localFile = Path.Combine(CommonFunctions.AppDataConfigPath(), RUSHTABLEFILE);
                    // The file is rewritten only when no local copy exists or the server's
                    // Last-Modified time is later than the file's write time; the default file's
                    // fixed timestamp lets a served copy replace it.
                    if (!File.Exists(localFile) ||
                        (File.Exists(localFile) && (response.LastModified > File.GetLastWriteTime(localFile))))
                    {
                        Stream dataStream = response.GetResponseStream();
                        StreamReader reader = new StreamReader(dataStream);
                        string xmlString = reader.ReadToEnd();
                        reader.Close();
                        dataStream.Close();
                        response.Close();
                        // A body without the root element is discarded, which keeps an error page
                        // or truncated reply from overwriting the local file.
                        if (xmlString.Contains("<RushTables>"))
                        {
                            File.WriteAllText(localFile, xmlString, Encoding.UTF8);
                            // Re-parses the saved file so the singleton holds the new list;
                            // earlier callers still keep the dictionary they were given before.
                            Instance().LoadFromFile();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds a new dictionary and assigns it only after every node has parsed, so a failure
        /// partway through leaves the earlier list in place.
        /// </summary>
        public void LoadFromFile()
        {
            Dictionary<string, RushTable> list = new Dictionary<string, RushTable>();
            string FileName = Path.Combine(CommonFunctions.AppDataConfigPath(), RUSHTABLEFILE);
            
                // Ensures a file exists before loading; if writing the default fails, doc.Load
                // throws and the catch below returns without a list.
                if (!RushTableFileExists())
                    WriteDefaultFile();

                try 
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external resources such as DTDs or entities named in the
                    // document are not fetched while loading.
                    doc.XmlResolver = null;
                    doc.Load(FileName);

                    // The // path matches RushTable elements at any depth, not just direct
                    // children of the root.
                    XmlNodeList nodes = doc.SelectNodes("//RushTable");
                    foreach (XmlNode node in nodes)
                    {
                        // A missing attribute makes Attributes[...] return null and throws, which
                        // aborts the whole load. A name such as "Hermes (6 max)" is cut to
                        // "Hermes" at the first " (".
                        string Name = node.Attributes["Name"].Value.ToString();
                        if (Name.Contains(" ("))
                        {
                            Name = Name.Substring(0, Name.IndexOf(" ("));
                        }
                        // A TableSize that is not an integer also throws and aborts the load.
                        int TableSize = int.Parse(node.Attributes["TableSize"].Value.ToString());
                        string GameType = node.Attributes["GameType"].Value.ToString();
                        string AID = node.Attributes["PokerGame"].Value.ToString();
                        // Any unrecognized or default GameType maps to RushNLHoldem, and any
                        // unrecognized PokerGame value maps to TexasHoldem; the string match is
                        // case-sensitive.
                        PokerGameType pgt = PokerGameType.RushNLHoldem;
                        switch (GameType)
                        {
                            case "RushLIMHoldem":
                                pgt = PokerGameType.RushLIMHoldem;
                                break;
                            case "RushPLHoldem":
                                pgt = PokerGameType.RushPLHoldem;
                                break;
                        }
                        PokerGame pga = PokerGame.TexasHoldem;
                        switch (AID)
                        {
                            case "Omaha":
                                pga = PokerGame.Omaha;
                                break;
                            case "OmahaHiLo":
                                pga = PokerGame.OmahaHiLo;
                                break;
                        }
                        RushTable table = new RushTable(Name, TableSize, pgt, pga);
                        // When two nodes reduce to the same name after trimming, the first one is
                        // kept and later ones are ignored.
                        if (!list.ContainsKey(Name))
                            list.Add(Name, table);
                    }
                    _rushTables = list;
                } 
                catch
                {
                    return;
                }
            
        }
        /// <summary>
        /// Writes the built-in table list to the config path, replacing any existing file. It
        /// returns false instead of throwing when the write or the timestamp change fails.
        /// </summary>
        public static bool WriteDefaultFile()
        {
            string TablesFileContents = @"<?xml version=""1.0"" encoding=""utf-8"" ?>
                    <RushTables>
                        <RushTable Name=""Hermes"" TableSize=""9"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Swiftly Tilting"" TableSize=""6"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Thunderbolt"" TableSize=""6"" GameType=""RushLIMHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Sonic Boom"" TableSize=""9"" GameType=""RushLIMHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Adrenaline"" TableSize=""9"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Afterburner"" TableSize=""6"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Flash"" TableSize=""9"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Mercury"" TableSize=""9"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Zoom"" TableSize=""6"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Supercharger"" TableSize=""6"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Accelerator"" TableSize=""6"" GameType=""RushPLHoldem"" PokerGame=""Omaha"" />
                        <RushTable Name=""Vroom"" TableSize=""6"" GameType=""RushNLHoldem"" PokerGame=""Omaha"" />
                        <RushTable Name=""Apollo"" TableSize=""9"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Dart"" TableSize=""6"" GameType=""RushLIMHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Warp Speed"" TableSize=""6"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Velociraptor"" TableSize=""9"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Mach 10"" TableSize=""9"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Lightning"" TableSize=""6"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Blur"" TableSize=""6"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Speeding Bullet"" TableSize=""6"" GameType=""RushNLHoldem"" PokerGame=""TexasHoldem"" />
                        <RushTable Name=""Celerity"" TableSize=""9"" GameType=""RushPLHoldem"" PokerGame=""Omaha"" />
                        <RushTable Name=""Alacrity"" TableSize=""6"" GameType=""RushPLHoldem"" PokerGame=""Omaha"" />
                        <RushTable Name=""Lickety Split"" TableSize=""6"" GameType=""RushPLHoldem"" PokerGame=""OmahaHiLo"" />
                    </RushTables>
                    ";
            try
            {
                string FileName = Path.Combine(CommonFunctions.AppDataConfigPath(), RUSHTABLEFILE);
                File.WriteAllText(FileName, TablesFileContents, Encoding.UTF8);
                // Sets the file's write time to a fixed value, so the download check treats any
                // served copy with a later Last-Modified time as newer.
                DateTime dt = new DateTime(2010, 1, 1);
                File.SetLastWriteTime(FileName, dt);
                return true;
            } 
            catch
            {
                return false;    
            }
        }

        /// <summary>
        /// Checks the same path that LoadFromFile and the download worker use.
        /// </summary>
        public static bool RushTableFileExists()
        {
            return File.Exists(Path.Combine(CommonFunctions.AppDataConfigPath(), RUSHTABLEFILE));
        }
    }
}   
