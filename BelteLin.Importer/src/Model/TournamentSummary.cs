namespace BelteLin.Importer.Model {
  /// <summary>
  ///   Represents a tournament summary
  /// </summary>
  public class TournamentSummary {
    /// <summary>
    /// Plain holder with no behaviour of its own.
    /// </summary>
    public TournamentSummary() {}

    public string PlayerName { get; set; }

    public string TournamentNumber { get; set; }

    public int Finish { get; set; }
  }
}
