namespace BelteLin.Importer.Model {
  /// <summary>
  ///   Represents a player
  /// </summary>
  public class Player {
    /// <summary>
    /// The name is passed to ToString() by the import code, so a null name throws there.
    /// </summary>
    private string NAME;
    private string SEARCH_NAME;
    /// <summary>
    /// A null or empty alias means the player has no alias to import.
    /// </summary>
    private string ALIAS_NAME;
    private string NOTES;

    /// <summary>
    ///   The player's primary name.
    /// </summary>
    public string name {
      get {
        return NAME;
      }
      set {
        NAME = value;
      }
    }

    /// <summary>
    ///   Also the player's primary name.
    /// </summary>
    public string searchName {
      get {
        return SEARCH_NAME;
      }
      set {
        SEARCH_NAME = value;
      }
    }

    /// <summary>
    ///   The player's alias name.
    /// </summary>
    public string aliasName {
      get {
        return ALIAS_NAME;
      }
      set {
        ALIAS_NAME = value;
      }
    }

    /// <summary>
    ///   The player's notes.
    /// </summary>
    public string notes {
      get {
        return NOTES;
      }
      set {
        NOTES = value;
      }
    }

  }
}
