/*
 * Defines the contract each exporter implements: per-site queries for players, hands, tournaments,
 * notes and preferences, all keyed by PT3Site. getExporter is the factory that picks the concrete
 * class from ExportApplication. setBatchSize records a size per site in BATCH_SIZES, replacing any
 * earlier value for that site.
 */
using System.Collections.Generic;
using Npgsql;
using BelteLin.Importer.Model;
using BelteLin.Importer.Exporter.PT3;
using NpgsqlTypes;
using System.Data.Common;

namespace BelteLin.Importer.Exporter
{
    public abstract class PokerProgramExporter
    {
        public PokerProgramExporter(string config_path)
        {
            // Runs before any derived constructor body, so subclasses can inspect or replace
            // CONFIG_PATH, as PT3Exporter does when it is null.
            this.CONFIG_PATH = config_path;
        }
        
        protected string CONFIG_PATH;
        protected Dictionary<PT3Site, int> BATCH_SIZES = new Dictionary<PT3Site, int>();

        /// <summary>
        /// config_path and database_name are passed unchanged to the chosen exporter's constructor.
        /// </summary>
        public static PokerProgramExporter getExporter(ExportApplication program, string config_path, string database_name)
        {
            switch (program)
            {
                case ExportApplication.PT3: return new PT3Exporter(config_path, database_name);
                // Any value other than PT3 throws UnknownProgramException instead of
                // returning null.
                default: throw new UnknownProgramException();
            }
        }

        public abstract PT3Site[] getSites();
        public abstract BelteLin.Importer.Model.Player[] getPlayers(PT3Site site);
        public abstract long getNumCashHands(PT3Site site);
        public abstract long getNumTournaments(PT3Site site);
        public abstract long getNumTournamentHands(PT3Site site);
        public abstract HandHistory[] getCashHands(PT3Site site, int startnum, int endnum);
        public abstract int[] getTournamentIDs(PT3Site site);
        public abstract HandHistory[] getTournamentHands(PT3Site site, int tournamentID);
        public abstract HandHistory[] getAllCashHands(PT3Site site);
        public abstract HandHistory[] getAllTournamentHands(PT3Site site);
        public abstract TournamentSummary[] getTournamentSummaries(PT3Site site);
        public abstract HandHistory getCashHand(PT3Site site, int num);
        public abstract SeatingPreferences[] getSeatingPreferences(PT3Site site);
        public abstract GeneralPreferences getGeneralPreferences(PT3Site site);
        public abstract Note[] getNotes(PT3Site site);

        public void setBatchSize(int size, PT3Site site)
        {
            this.BATCH_SIZES[site] = size;
        }
    }
}
