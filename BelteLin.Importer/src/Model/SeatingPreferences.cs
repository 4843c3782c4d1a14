namespace BelteLin.Importer.Model {
  /// <summary>
  ///   Represents seating preferences for a given table size.
  /// </summary>
  public class SeatingPreferences {
    /// <summary>
    /// Both values are printed as they are read, with no range check.
    /// </summary>
    private int TABLE_SIZE;
    private int POSITION;

    /// <summary>
    ///   The table size.
    /// </summary>
    public int tableSize {
      get {
        return TABLE_SIZE;
      }
      set {
        TABLE_SIZE = value;
      }
    }

    /// <summary>
    ///   The hero's position.
    /// </summary>
    public int position {
      get {
        return POSITION;
      }
      set {
        POSITION = value;
      }
    }

  }
}
