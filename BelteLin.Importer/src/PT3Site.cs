namespace BelteLin.Importer {
  /// <summary>
  ///   Represents poker sites that PT3 supports and is a modul of the PT3SiteMapper.
  /// </summary>
  public enum PT3Site {
    /// <summary>
    /// The values match the ids used by getIdFromSite and getSiteFromId.
    /// </summary>
    Unknown = -1,
    PokerStars = 100,
    Party = 200,
    FullTilt = 300,
    IPoker = 400,
    Everest = 500,
    OnGame = 600,
    Boss = 700,
    Cereus = 800,
    Pacific = 900,
    Entraction = 1000,
    MicroGaming = 1100,
    Cake = 1200,
    Bodog = 1300,
    Betfair = 1400,
    Cryptologic = 1500,
    UltimateBet = 1600,
    /// <summary>
    /// The value 1700 is not defined.
    /// </summary>
    WPEX = 1800,
    Tribeca = 1900
  };
}
