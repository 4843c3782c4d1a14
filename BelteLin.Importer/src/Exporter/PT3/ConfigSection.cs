/*
 * Lists the configuration sections, with one value for each poker site.
 */
namespace BelteLin.Importer.Exporter.PT3
{
    public enum ConfigSection
    {
        /// <summary>
        /// As the first member, Ignore has value zero and is the default of any unset
        /// ConfigSection.
        /// </summary>
        Ignore,

        Database,
        Import,

        // One for each site
        SitePokerStars,
        SiteBodog,
        SiteBoss,
        SiteCake,
        SiteCereus,
        SiteEntraction,
        SiteEverest,
        SiteFullTilt,
        SiteiPoker,
        SiteMicroGaming,
        SiteOnGame,
        SitePacific,
        SiteParty,
    }
}
