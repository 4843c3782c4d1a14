namespace BelteLin.Importer.Model {
  /// <summary>
  ///   General preferences for a given poker site.
  /// </summary>
  public class GeneralPreferences {
    /// <summary>
    /// Backing field for moveProcessedFiles; defaults to false.
    /// </summary>
    private bool MOVE_PROCESSED_FILES;
    /// <summary>
    /// Backing field for prefetching; defaults to false.
    /// </summary>
    private bool PRE_FETCHING;

    /// <summary>
    ///   Whether or not to move files after processing.
    /// </summary>
    public bool moveProcessedFiles {
      get {
        return MOVE_PROCESSED_FILES;
      }
      set {
        MOVE_PROCESSED_FILES = value;
      }
    }

    /// <summary>
    ///   Whether or not to pre-fetch hands, used when having other programs running
    ///   on the same machine is not an option.
    /// </summary>
    public bool prefetching {
      get {
        return PRE_FETCHING;
      }
      set {
        PRE_FETCHING = value;
      }
    }

  }
}
