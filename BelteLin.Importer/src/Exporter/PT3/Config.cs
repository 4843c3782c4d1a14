/*
 * Reads an INI-style text file once at construction and turns its contents into settings.
 * Key=value pairs from [Database] go into a per-section dictionary, and a
 * MoveProcessedFilesDirectory value from [Import] is remembered. Each site section can register
 * hand-history folders for auto import, write seat preferences and set a prefetch flag through
 * Prefs. loadConfig walks the lines in file order and keeps the current section in a local, so a
 * setting only affects lines after it; the [Import] backup directory is applied only to site
 * sections that come later in the file. The public getters create their per-site objects lazily on
 * first request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using BelteLin.Importer.Model;
using IxreTro;

namespace BelteLin.Importer.Exporter.PT3
{
    public class Config: IConfig 
    {
        private string _configPath;
        /// <summary>
        /// Empty until parseImport sees the key. While empty, folders added for auto import get
        /// BackupOldFiles false; otherwise they back up into this directory, and a hand-history
        /// directory equal to it is not added.
        /// </summary>
        private string _moveProcessedFilesDirectory;
        /// <summary>
        /// Maps a section to its key/value pairs; within this class only parseDatabase writes to
        /// it, and only under ConfigSection.Database.
        /// </summary>
        private Dictionary<ConfigSection, Dictionary<string, string>> CONFIG_DATA = new Dictionary<ConfigSection, Dictionary<string, string>>();
        /// <summary>
        /// This map and GENERAL_PREFS are filled lazily by the public getters, one entry per site
        /// on the first request for that site.
        /// </summary>
        private Dictionary<PT3Site, ArrayList> SEATING_PREFS = new Dictionary<PT3Site, ArrayList>();
        private Dictionary<PT3Site, GeneralPreferences> GENERAL_PREFS = new Dictionary<PT3Site, GeneralPreferences>();
        
        public Config(string configPath)
        {
            _configPath = configPath;
            _moveProcessedFilesDirectory = string.Empty;
            // Parsing happens here, so by the time the caller gets the Config it holds everything
            // read before the end of the file or before the first exception.
            loadConfig();
        }

        public void loadConfig()
        {
            // Any exception, from reading the file or from a parser, ends the loop and is caught
            // below with no action, so settings from lines already processed stay in effect and
            // the remaining lines are skipped.
            try
            {
                // Lines before the first header, and lines under any header GetSection does not
                // know, fall through every branch because the section stays Ignore.
                ConfigSection section = ConfigSection.Ignore;
                string line;
                string[] cfgLines = File.ReadAllLines(_configPath);

                foreach (string cfgLine in cfgLines)
                {
                    line = cfgLine.Trim();
                    // A header is recognised only after trimming and only when the whole line is
                    // bracketed; "[Site.Party]" yields the key "Site.Party". Every other line,
                    // blank lines included, goes to the parser of the current section.
                    if (line.StartsWith("[") &&
                        line.EndsWith("]"))
                    {
                        // section name match
                        section = GetSection(line.Substring(1, line.Length - 2));
                    }
                    else if (section == ConfigSection.Database)
                    {
                        // pt3 [database parameters]
                        parseDatabase(line);
                    }
                    else if (section == ConfigSection.Import)
                    {
                        // pt3 [import] section
                        parseImport(line);
                    }
                    else if (section == ConfigSection.SitePokerStars)
                    {
                        parseSite(PT3Site.PokerStars, line);
                    }
                    else if (section == ConfigSection.SiteBodog)
                    {
                        parseSite(PT3Site.Bodog, line);
                    }
                    else if (section == ConfigSection.SiteBoss)
                    {
                        parseSite(PT3Site.Boss, line);
                    }
                    else if (section == ConfigSection.SiteCake)
                    {
                        parseSite(PT3Site.Cake, line);
                    }
                    else if (section == ConfigSection.SiteCereus)
                    {
                        parseSite(PT3Site.Cereus, line);
                    }
                    else if (section == ConfigSection.SiteEntraction)
                    {
                        parseSite(PT3Site.Entraction, line);
                    }
                    else if (section == ConfigSection.SiteEverest)
                    {
                        parseSite(PT3Site.Everest, line);
                    }
                    else if (section == ConfigSection.SiteFullTilt)
                    {
                        parseSite(PT3Site.FullTilt, line);
                    }
                    else if (section == ConfigSection.SiteiPoker)
                    {
                        parseSite(PT3Site.IPoker, line);
                    }
                    else if (section == ConfigSection.SiteMicroGaming)
                    {
                        parseSite(PT3Site.MicroGaming, line);
                    }
                    else if (section == ConfigSection.SiteOnGame)
                    {
                        parseSite(PT3Site.OnGame, line);
                    }
                    else if (section == ConfigSection.SitePacific)
                    {
                        parseSite(PT3Site.Pacific, line);
                    }
                    else if (section == ConfigSection.SiteParty)
                    {
                        parseSite(PT3Site.Party, line);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matches the header text by exact, case-sensitive comparison, so "site.party" or
        /// "Site.Party " (a space inside the brackets) returns Ignore and the section's lines are
        /// skipped.
        /// </summary>
        private ConfigSection GetSection(string key)
        {
            ConfigSection section = ConfigSection.Ignore;

            if (key.Equals(@"Database"))
            {
                section = ConfigSection.Database;
            }
            else if (key.Equals(@"Import"))
            {
                section = ConfigSection.Import;
            }
            else if (key.Equals(@"Site.PokerStars"))
            {
                section = ConfigSection.SitePokerStars;
            }
            else if (key.Equals(@"Site.iPoker"))
            {
                section = ConfigSection.SiteiPoker;
            }
            else if (key.Equals(@"Site.Boss"))
            {
                section = ConfigSection.SiteBoss;
            }
            else if (key.Equals(@"Site.Cake"))
            {
                section = ConfigSection.SiteCake;
            }
            else if (key.Equals(@"Site.Entraction"))
            {
                section = ConfigSection.SiteEntraction;
            }
            else if (key.Equals(@"Site.Everest"))
            {
                section = ConfigSection.SiteEverest;
            }
            else if (key.Equals(@"Site.MicroGaming"))
            {
                section = ConfigSection.SiteMicroGaming;
            }
            else if (key.Equals(@"Site.OnGame"))
            {
                section = ConfigSection.SiteOnGame;
            }
            else if (key.Equals(@"Site.Pacific"))
            {
                section = ConfigSection.SitePacific;
            }
            else if (key.Equals(@"Site.Party"))
            {
                section = ConfigSection.SiteParty;
            }
            else if (key.Equals(@"Site.FullTilt"))
            {
                section = ConfigSection.SiteFullTilt;
            }
            else if (key.Equals(@"Site.Cereus"))
            {
                section = ConfigSection.SiteCereus;
            }
            else if (key.Equals(@"Site.Bodog"))
            {
                section = ConfigSection.SiteBodog;
            }

            return section;
        }

        /// <summary>
        /// Returns the stored dictionary itself, so callers' changes show up in later calls. It
        /// throws when the section never received a line; for Database, that means the file had no
        /// lines at all under that header or could not be read.
        /// </summary>
        public Dictionary<string, string> getSection(ConfigSection section)
        {
            if (!CONFIG_DATA.ContainsKey(section)) throw new Exception("unknown config section: "+section);
            return CONFIG_DATA[section];
        }

        /// <summary>
        /// Creates and stores an empty list the first time a site is asked for, then returns a new
        /// array copied from that list, so changing the array does not change the stored list.
        /// </summary>
        public SeatingPreferences[] getSeatingPreferences(PT3Site site)
        {
            ArrayList prefs = null;
            if (!SEATING_PREFS.ContainsKey(site))
            {
                prefs = new ArrayList();
                SEATING_PREFS[site] = prefs; 
            }
            prefs = SEATING_PREFS[site];
            return (SeatingPreferences[])prefs.ToArray(typeof(SeatingPreferences));
        }

        /// <summary>
        /// Handles one line of a site section. The line is split on every '=', so "A=B=C" keeps
        /// only "B" in lineParts[1]; lines without '=' are ignored.
        /// </summary>
        private void parseSite(PT3Site site, string line)
        {
            string transformedLine = line.Trim();
            string[] lineParts = transformedLine.Split('=');

            if (2 <= lineParts.Length)
            {
                // Both key spellings are accepted, and the value may hold several directories
                // separated by ';'. For example, "C:\a;D:\b" is tried as two folders, and a path
                // that does not exist on this machine is skipped.
                if (@"HandHistoryDirectory" == lineParts[0] ||
                    @"HandHistoryDirectories" == lineParts[0])
                {
                    // can be delimited list
                    string[] directories = lineParts[1].Split(';');
                    foreach (string directory in directories)
                    {
                        if (Directory.Exists(directory))
                        {
                            // New import, check if folder already exists, or is the backup folder.
                            List<string> importFolders = Configuration.AutoImportFolderAsList;
                            bool importFolderExists = false;
                            // Existing entries are compared by folder name after lowercasing both
                            // sides, so "C:\HH" and "c:\hh" count as the same folder.
                            foreach (string existingString in importFolders)
                            {
                                AutoImportFolderObject import = new AutoImportFolderObject(existingString);
                                if (import.FolderName.ToLower() == directory.ToLower())
                                {
                                    importFolderExists = true;
                                    break;
                                }
                            }
                            // The backup-directory check is an exact, case-sensitive string
                            // comparison, unlike the lookup above.
                            if (!importFolderExists && directory != _moveProcessedFilesDirectory)
                            {
                                // Add the folder to auto import.
                                AutoImportFolderObject import = new AutoImportFolderObject();
                                import.FolderName = directory;
                                import.RecurseFolders = true;
                                if (string.IsNullOrEmpty(_moveProcessedFilesDirectory))
                                {
                                    import.BackupOldFiles = false;
                                }
                                else
                                {
                                    import.BackupOldFiles = true;
                                    import.BackupFolderName = _moveProcessedFilesDirectory;
                                }

                                // Appends the serialized entry plus CRLF to the stored list, then
                                // writes the Reload marker file. Both happen once per folder
                                // added, so a line naming three new folders writes the marker
                                // three times.
                                Configuration.AutoImportFolderList = Configuration.AutoImportFolderList + import.SerializeBackToString() + "\r\n";
                                // Tell running instances to reload the configuration list
                                System.IO.File.WriteAllText(CommonFunctions.ApplicationPath() + "\\Importing\\Status\\AutoImport.Reload", "Reload");
                            }
                        }
                    }
                }
                else if (lineParts[0].StartsWith(@"Preferred."))
                {
                    // pt3 only has one preferred for PokerStars.net and PokerStars.es which is wrong for HEM.   
                    // we prefer the same for both

                    string[] fields = lineParts[0].Split('.');
                    // The key is Preferred.<players>=<seat>. For the Absolute mapping it is
                    // Preferred.0.<players>=<seat>, and any other middle field leaves siteString
                    // empty, so the TryParse below fails.
                    string siteString = string.Empty;
                    
                    HEMSite hemSite = PT3SiteMapper.ToHEMSite(site);
                    if (HEMSite.Absolute == hemSite)
                    {
                        // pt3 doesn't know about Absolute
                        if ("0" == fields[1])
                        {
                            siteString = fields[2];
                        }
                    }
                    else
                    {
                        siteString = fields[1];
                    }

                    // siteKey is the site's position in Prefs.aSiteNames, or -1 when there is
                    // none, which blocks the update below.
                    int siteKey = ToHudPrefsSiteIndex(hemSite);

                    // Worked example: "Preferred.6=3" gives num 6 and seat 3, so
                    // Prefs.seat6m[siteKey] becomes 2, because seats in the file start at 1 and
                    // stored seats start at 0. A seat of 0 or below, a player count under 2, or
                    // non-numeric text skips the line.
                    int num = 0;
                    int seat = -1;
                    if (0 <= siteKey &&
                        Int32.TryParse(siteString, out num) && 
                        2 <= num &&
                        Int32.TryParse(lineParts[1], out seat) &&
                        0 < seat)
                    {
                        // Counts that pass the guard but have no case, such as 3 or 7, change no
                        // seat, yet Prefs.Save still runs.
                        switch (num)
                        {
                            case (2):
                                Prefs.seatHU[siteKey] = seat - 1;
                                break;
                            case (4):
                                Prefs.seat4m[siteKey] = seat - 1;
                                break;
                            case (6):
                                Prefs.seat6m[siteKey] = seat - 1;
                                break;
                            case (8):
                                Prefs.seat8m[siteKey] = seat - 1;
                                break;
                            case (9):
                                Prefs.seat9m[siteKey] = seat - 1;
                                break;
                            case (10):
                                Prefs.seat10m[siteKey] = seat - 1;
                                break;
                        }
                        Prefs.Save();
                    }
                }
                else if (@"MemoryGrabber"==lineParts[0])
                {
                    // Only the exact value "N" turns prefetch off; "n", "No" or an empty value
                    // turn it on.
                    Prefs.psPreFetch = ("N"!=lineParts[1]);
                }
            }
        }

        /// <summary>
        /// Translates the site into the name string used in Prefs.aSiteNames and returns the first
        /// matching index. Sites with no case here get an empty name and return -1 without a
        /// search, as does a name not found in the array.
        /// </summary>
        private int ToHudPrefsSiteIndex(HEMSite hemSite)
        {
            string siteString = string.Empty;
            switch (hemSite)
            {
                case HEMSite.PokerStars: siteString="PokerStars"; break;
                case HEMSite.Party: siteString = "Party"; break;
                case HEMSite.FullTilt: siteString = "FullTilt"; break;
                case HEMSite.IPoker: siteString = "IPoker"; break;
                case HEMSite.Everest: siteString = @"Everest"; break;
                case HEMSite.OnGame: siteString = @"OnGame"; break;
                case HEMSite.Boss: siteString = @"Boss"; break;
                case HEMSite.Pacific: siteString = @"Pacific"; break;
                case HEMSite.Entraction: siteString = @"Entraction"; break;
                case HEMSite.Cake: siteString = @"Cake"; break;
                case HEMSite.Betfair: siteString = @"Betfair"; break;
            }

            int siteKey = -1;
            if (!string.IsNullOrEmpty(siteString))
            {
                string[] sitenames = Prefs.aSiteNames;
                for (int i = 0; i < sitenames.Length; i++)
                {
                    if (sitenames[i] == siteString)
                    {
                        siteKey = i;
                        break;
                    }
                }
            }

            return (siteKey);
        }

        /// <summary>
        /// Lazily creates one GeneralPreferences per site and returns that same instance on later
        /// calls, so all callers share it and see each other's changes.
        /// </summary>
        public GeneralPreferences getGeneralPrefs(PT3Site site)
        {
            GeneralPreferences prefs = null;
            if (!GENERAL_PREFS.ContainsKey(site))
            {
                prefs = new GeneralPreferences();
                GENERAL_PREFS[site] = prefs;
            }
            prefs = GENERAL_PREFS[site];
            return prefs;
        }

        /// <summary>
        /// Only MoveProcessedFilesDirectory is read from [Import]. The value is lineParts[1], and a
        /// later line with the same key replaces the earlier value.
        /// </summary>
        private void parseImport(string line)
        {
            string transformedLine = line.Trim();
            string[] lineParts = transformedLine.Split('=');
            if (2 <= lineParts.Length)
            {
                if (@"MoveProcessedFilesDirectory" == lineParts[0])
                {
                    _moveProcessedFilesDirectory = lineParts[1];
                }
            }
        }

        /// <summary>
        /// Stores [Database] lines in the Database dictionary. The dictionary is created on the
        /// first line of the section even if that line is blank, and its existence is what lets
        /// getSection succeed afterwards.
        /// </summary>
        private void parseDatabase(string line)
        {
            Dictionary<string, string> data = null;
            if (!CONFIG_DATA.ContainsKey(ConfigSection.Database))
            {
                data = new Dictionary<string, string>();
                CONFIG_DATA[ConfigSection.Database] = data;
            }

            data = CONFIG_DATA[ConfigSection.Database];

            // Both splits are taken because a line can be either a default marker or a plain
            // key=value pair.
            string[] keyParts = line.Split('.');
            string[] keyAndValue = line.Split('=');

            // Example: "Main.Default=Y" splits into {"Main","Default=Y"} and {"Main.Default","Y"},
            // so data["Default"] becomes "Main". "Host=localhost" has no '.', so it is stored as
            // data["Host"]="localhost". A line with a second '=' splits into three parts and is
            // dropped.
            if (2 <= keyParts.Length && "Default=Y" == keyParts[1])
            {
                if ("Y" == keyAndValue[1])
                {
                    data["Default"] = keyParts[0];
                }
            }
            else
            {
                if (2 == keyAndValue.Length)
                {
                    data[keyAndValue[0]] = keyAndValue[1];
                }
            }
        }
    }
}
