using System;
using System.IO;
using IxreTro;

namespace BelteLin.Importer.Exporter.PT3
{
    /// <summary>
    /// Preferred seats per site slot (0-based seat, -1 for none), indexed like aSiteNames, and the
    /// prefetch switch; kept in Prefs.txt beside the settings file.
    /// </summary>
    public static class Prefs
    {
        /// <summary>
        /// This order fixes the index into every seat array. Reordering it moves saved seats to
        /// other sites.
        /// </summary>
        public static readonly string[] aSiteNames = new string[] { "PokerStars", "Party", "FullTilt", "IPoker", "Everest", "OnGame", "Boss", "Pacific", "Entraction", "Cake", "Betfair" };
        /// <summary>
        /// Must stay below aSiteNames. Static field initializers run in text order, and NoSeats
        /// reads aSiteNames.Length.
        /// </summary>
        public static int[] seatHU = NoSeats();
        public static int[] seat4m = NoSeats();
        public static int[] seat6m = NoSeats();
        public static int[] seat8m = NoSeats();
        public static int[] seat9m = NoSeats();
        public static int[] seat10m = NoSeats();
        public static bool psPreFetch = false;

        public static string PrefsFile
        {
            get { return Path.Combine(CommonFunctions.AppDataConfigPath(), "Prefs.txt"); }
        }

        private static int[] NoSeats()
        {
            int[] seats = new int[aSiteNames.Length];
            for (int i = 0; i < seats.Length; i++) seats[i] = -1;
            return seats;
        }

        public static void Save()
        {
            // Rewrites the whole file on every call. An unset slot is written as -1, and
            // psPreFetch as True or False.
            File.WriteAllLines(PrefsFile, new string[] {
                "seatHU=" + string.Join(",", seatHU), "seat4m=" + string.Join(",", seat4m),
                "seat6m=" + string.Join(",", seat6m), "seat8m=" + string.Join(",", seat8m),
                "seat9m=" + string.Join(",", seat9m), "seat10m=" + string.Join(",", seat10m),
                "psPreFetch=" + psPreFetch });
        }
    }
}
