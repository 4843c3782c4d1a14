using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace IxreTro
{
    /// <summary>
    /// The program's settings, kept as Name=Value lines in Configuration.txt under
    /// CommonFunctions.AppDataConfigPath(); each auto-import folder is one AutoImportFolder= line.
    /// A missing file leaves the defaults.
    /// </summary>
    public static class Configuration
    {
        public static bool WilliamHillAlternateDateFormat = false;
        public static decimal DefaultTourneyTotalBuyin = 0M;
        public static decimal DefaultTourneyRake = 0M;
        public static bool FTPDealtRake = false;
        public static bool DisableFTPRushTableListDownload = false;
        public static string HeroName = string.Empty;
        /// <summary>
        /// Holds one folder a line, each line ending in CRLF. It is filled by ReadConfigurationFile
        /// and by the setter.
        /// </summary>
        private static string autoImportFolderList = string.Empty;
        private static bool loaded = false;

        public static string ConfigurationFile
        {
            get { return Path.Combine(CommonFunctions.AppDataConfigPath(), "Configuration.txt"); }
        }

        /// <summary>
        /// One serialized AutoImportFolderObject a CRLF-ended line; setting it saves the file.
        /// </summary>
        public static string AutoImportFolderList
        {
            get
            {
                // The file is read once, on first access. ReadConfigurationFile sets loaded before
                // it opens the file, so an IOException leaves the defaults in place and the read
                // is not tried again.
                if (!loaded)
                {
                    try { ReadConfigurationFile(); }
                    catch (IOException) { }
                }
                return autoImportFolderList;
            }
            set
            {
                autoImportFolderList = value;
                // Every assignment rewrites the whole file, with each other setting at its current
                // in-memory value.
                WriteConfigurationFile();
            }
        }

        public static List<string> AutoImportFolderAsList
        {
            // RemoveEmptyEntries drops the empty piece after the last CRLF, so "a\r\nb\r\n" gives
            // two entries.
            get { return new List<string>(AutoImportFolderList.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)); }
        }

        public static void ReadConfigurationFile()
        {
            loaded = true;
            if (!File.Exists(ConfigurationFile))
                return;
            // The list is cleared only when the file exists, so the file's AutoImportFolder lines
            // replace the in-memory list instead of adding to it.
            autoImportFolderList = string.Empty;
            foreach (string line in File.ReadAllLines(ConfigurationFile))
            {
                // The line is split at the first '=', so a value may itself contain '='. Lines
                // without '=' and unknown names are skipped.
                int eq = line.IndexOf('=');
                if (eq < 0) continue;
                string name = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                switch (name)
                {
                    case "WilliamHillAlternateDateFormat": WilliamHillAlternateDateFormat = bool.Parse(value); break;
                    // Invariant culture here and in WriteConfigurationFile keeps '.' as the
                    // decimal separator whatever the regional settings.
                    case "DefaultTourneyTotalBuyin": DefaultTourneyTotalBuyin = decimal.Parse(value, CultureInfo.InvariantCulture); break;
                    case "DefaultTourneyRake": DefaultTourneyRake = decimal.Parse(value, CultureInfo.InvariantCulture); break;
                    case "FTPDealtRake": FTPDealtRake = bool.Parse(value); break;
                    case "DisableFTPRushTableListDownload": DisableFTPRushTableListDownload = bool.Parse(value); break;
                    case "HeroName": HeroName = value; break;
                    case "AutoImportFolder": autoImportFolderList += value + "\r\n"; break;
                }
            }
        }

        public static void WriteConfigurationFile()
        {
            List<string> lines = new List<string>();
            // bool's ToString gives "True" or "False", which bool.Parse reads back.
            lines.Add("WilliamHillAlternateDateFormat=" + WilliamHillAlternateDateFormat);
            lines.Add("DefaultTourneyTotalBuyin=" + DefaultTourneyTotalBuyin.ToString(CultureInfo.InvariantCulture));
            lines.Add("DefaultTourneyRake=" + DefaultTourneyRake.ToString(CultureInfo.InvariantCulture));
            lines.Add("FTPDealtRake=" + FTPDealtRake);
            lines.Add("DisableFTPRushTableListDownload=" + DisableFTPRushTableListDownload);
            lines.Add("HeroName=" + HeroName);
            foreach (string folder in AutoImportFolderAsList)
                lines.Add("AutoImportFolder=" + folder);
            File.WriteAllLines(ConfigurationFile, lines.ToArray());
        }
    }
}
