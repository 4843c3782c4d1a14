namespace BelteLin.Importer {
  /// <summary>
  ///   Represents poker sites that BelteLin supports and is a modul of the PT3SiteMapper.
  /// </summary>
  public enum HEMSite {
    /// <summary>
    /// These values are the site_id values written to the HEM players table.
    /// </summary>
    Unknown = -1,
    Party = 0,
    FullTilt = 1,
    PokerStars = 2,
    Prima = 3,
    IPoker = 4,
    Absolute = 5,
    Crypto = 6,
    Bodog = 7,
    UltimateBet = 8,
    OnGame = 9,
    Everest = 10,
    /// <summary>
    /// The values 11 and 13 are not defined.
    /// </summary>
    Pacific = 12,
    Betfair = 14,
    Dracula = 15,
    Entraction = 16,
    Cake = 17,
    Boss = 18,
    Merge = 19,
    PKR = 20,
    Everleaf = 21
  }
}
