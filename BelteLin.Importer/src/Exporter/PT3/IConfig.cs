using System.Collections.Generic;
using BelteLin.Importer.Model;

namespace BelteLin.Importer.Exporter.PT3
{
    /// <summary>
    /// Config implements this and already calls loadConfig from its constructor.
    /// </summary>
    public interface IConfig
    {
        void loadConfig();
        Dictionary<string, string> getSection(ConfigSection section);
        SeatingPreferences[] getSeatingPreferences(PT3Site site);
        GeneralPreferences getGeneralPrefs(PT3Site site);
    }
}
