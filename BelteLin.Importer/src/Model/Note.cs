/*
 * Holds one player note as plain settable fields. In the shown code, importPlayerNotes reads
 * player_name to find or create the player, and reads note for the text it inserts or appends.
 */
namespace BelteLin.Importer.Model {
  /// <summary>
  ///   Represents a player note
  /// </summary>
  public class Note {
    private int ID;
    private int PLAYERID;
    private string ENUM_TYPE;
    /// <summary>
    /// The date stays a plain string; nothing here parses or checks its format.
    /// </summary>
    private string DATE;
    private string NOTE;
    private string PLAYER_NAME;

    public int id {
      get {
        return ID;
      }
      set {
        ID = value;
      }
    }

    public int playerid {
      get {
        return PLAYERID;
      }
      set {
        PLAYERID = value;
      }
    }

    public string enum_type {
      get {
        return ENUM_TYPE;
      }
      set {
        ENUM_TYPE = value;
      }
    }

    public string date {
      get {
        return DATE;
      }
      set {
        DATE = value;
      }
    }

    public string note {
      get {
        return NOTE;
      }
      set {
        NOTE = value;
      }
    }

    public string player_name {
      get {
        return PLAYER_NAME;
      }
      set {
        PLAYER_NAME = value;
      }
    }

  }
}
