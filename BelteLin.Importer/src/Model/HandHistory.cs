namespace BelteLin.Importer.Model {
  /// <summary>
  ///   Represents a hand history and its unique hand number.
  /// </summary>
  public class HandHistory {
    /// <summary>
    /// The hand number is unique only within one site.
    /// </summary>
    private int HAND_NUMBER;
    /// <summary>
    /// Raw hand history text, written to the export files without changes.
    /// </summary>
    private string DATA;

    /// <summary>
    ///   The unique hand number in the Poker Tracker 3 database for the site.
    /// </summary>
    public int handNumber { 
      get {
        return HAND_NUMBER;
      }
      set {
        HAND_NUMBER = value;
      }       
    }

    /// <summary>
    ///   The hand history text.
    /// </summary>
    public string data {
      get {
        return DATA;
      }
      set {
        DATA = value;
      }
    }

  }
}
