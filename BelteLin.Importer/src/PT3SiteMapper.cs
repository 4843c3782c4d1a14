/*
 * Translates between the PT3Site and HEMSite enums and between PT3Site values and integer site
 * ids. Every method is a static lookup with no shared state. Any value without a matching case
 * comes back as Unknown, or as 0 for getIdFromSite, so callers must handle those sentinels. TestA
 * casts ToHEMSite results to int to get the site_id it writes to players rows.
 */
namespace BelteLin.Importer {
  /// <summary>
  /// Provides access to helper facilities and abstract them from the PT3Exporter.
  /// </summary>
  public class PT3SiteMapper {

    /// <summary>
    /// Converts a PT3Site type to a HEMSite type.
    /// </summary>
    /// <param name="pt3Site"></param>
    /// <returns></returns>
    public static HEMSite ToHEMSite(PT3Site pt3Site) {
      // Starting at Unknown means PT3Site values without a case also yield Unknown: MicroGaming,
      // Bodog, Cryptologic, UltimateBet, WPEX, Tribeca and Unknown itself.
      HEMSite hemSite = HEMSite.Unknown;
      switch(pt3Site){
        case PT3Site.PokerStars:
          hemSite = HEMSite.PokerStars;
          break;
        case PT3Site.Party:
          hemSite = HEMSite.Party;
          break;
        //fulltilt is defined as Tilt in the hem site table
        case PT3Site.FullTilt:
          hemSite = HEMSite.FullTilt;
          break;
        case PT3Site.IPoker:
          hemSite = HEMSite.IPoker;
          break;
        case PT3Site.Everest:
          hemSite = HEMSite.Everest;
          break;
        case PT3Site.OnGame:
          hemSite = HEMSite.OnGame;
          break;
        case PT3Site.Boss:
          hemSite = HEMSite.Boss;
          break;
        // This is the only case where the names differ: Cereus maps to HEMSite.Absolute, which is
        // 5 as an int.
        case PT3Site.Cereus:
          hemSite = HEMSite.Absolute;
          break;
        case PT3Site.Pacific:
          hemSite = HEMSite.Pacific;
          break;
        case PT3Site.Entraction:
          hemSite = HEMSite.Entraction;
          break;
        case PT3Site.Cake:
          hemSite = HEMSite.Cake;
          break;
        case PT3Site.Betfair:
          hemSite = HEMSite.Betfair;
          break;
        }
      return hemSite; 
    }

    /// <summary>
    /// Converts a HEMSite type to a PT3Site type.
    /// </summary>
    /// <param name="hemSite"></param>
    /// <returns></returns>
    public static PT3Site ToPT3Site(HEMSite hemSite) {
      // HEMSite values without a case fall through to Unknown: Absolute, Prima, Crypto, Bodog,
      // UltimateBet, Dracula, Merge, PKR, Everleaf and Unknown. So
      // ToPT3Site(ToHEMSite(PT3Site.Cereus)) gives Unknown, not Cereus.
      PT3Site pt3Site = PT3Site.Unknown;
      switch(hemSite){
        case HEMSite.PokerStars:
          pt3Site = PT3Site.PokerStars;
          break;
        case HEMSite.Party:
          pt3Site = PT3Site.Party;
          break;
        //fulltilt is defined as Tilt in the hem site table
        case HEMSite.FullTilt:
          pt3Site = PT3Site.FullTilt;
          break;
        case HEMSite.IPoker:
          pt3Site = PT3Site.IPoker;
          break;
        case HEMSite.Everest:
          pt3Site = PT3Site.Everest;
          break;
        case HEMSite.OnGame:
          pt3Site = PT3Site.OnGame;
          break;
        case HEMSite.Boss:
          pt3Site = PT3Site.Boss;
          break;
        //the HemSite is Absolute and it's Cereus in PT3
        case HEMSite.Pacific:
          pt3Site = PT3Site.Pacific;
          break;
        case HEMSite.Entraction:
          pt3Site = PT3Site.Entraction;
          break;
        case HEMSite.Cake:
          pt3Site = PT3Site.Cake;
          break;
        //PT3 has Bodog here
        case HEMSite.Betfair:
          pt3Site = PT3Site.Betfair;
          break;
        }
      return pt3Site; 
    }

    /// <summary>
    /// Returns the enum's own numeric value for the thirteen sites it checks, so Cake gives 1200.
    /// Betfair, Cryptologic, UltimateBet, WPEX, Tribeca and Unknown fall through to 0.
    /// </summary>
    public static int getIdFromSite(PT3Site site) {
      if (site == PT3Site.PokerStars) {
        return 100;
      }
      if (site == PT3Site.Party) {
        return 200;
      }
      if (site == PT3Site.FullTilt) {
        return 300;
      }
      if (site == PT3Site.IPoker) {
        return 400;
      }
      if (site == PT3Site.Everest) {
        return 500;
      }
      if (site == PT3Site.OnGame) {
        return 600;
      }
      if (site == PT3Site.Boss) {
        return 700;
      }
      if (site == PT3Site.Cereus) {
        return 800;
      }
      if (site == PT3Site.Pacific) {
        return 900;
      }
      if (site == PT3Site.Entraction) {
        return 1000;
      }
      if (site == PT3Site.MicroGaming) {
        return 1100;
      }
      if (site == PT3Site.Cake) {
        return 1200;
      }
      if (site == PT3Site.Bodog) {
        return 1300;
      }
      // A result of 0 matches no case in getSiteFromId, so it converts back to Unknown.
      return 0;
    }

    /// <summary>
    /// Reverses getIdFromSite; any other id, including 1400, gives Unknown.
    /// </summary>
    public static PT3Site getSiteFromId(int id) {
      // Each id from 100 to 1300 in steps of 100 maps to one site; for example, 800 gives Cereus.
      // So getSiteFromId(getIdFromSite(s)) returns s for each of the thirteen sites getIdFromSite
      // recognises.
      switch (id) {
        case 100:
          return PT3Site.PokerStars;
        case 200:
          return PT3Site.Party;
        case 300:
          return PT3Site.FullTilt;
        case 400:
          return PT3Site.IPoker;
        case 500:
          return PT3Site.Everest;
        case 600:
          return PT3Site.OnGame;
        case 700:
          return PT3Site.Boss;
        case 800:
          return PT3Site.Cereus;
        case 900:
          return PT3Site.Pacific;
        case 1000:
          return PT3Site.Entraction;
        case 1100:
          return PT3Site.MicroGaming;
        case 1200:
          return PT3Site.Cake;
        case 1300:
          return PT3Site.Bodog;
      }
      return PT3Site.Unknown;
    }
    
  }
}
