namespace BelteLin.Importer.Exporter {
  /// <summary>
  /// The Poker program to export from.
  /// </summary>
  public enum ExportApplication {
    /// <summary>
    /// The only program that can be exported from.
    /// </summary>
    PT3   // Poker Tracker 3
  }
}
