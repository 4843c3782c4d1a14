using System;

namespace BelteLin.Importer.Exporter {

  /// <summary>
  /// Indicates that the program to export from has not been installed.
  /// </summary>
  public class UnknownProgramException :Exception {

    /// <summary>
    /// Thrown when the requested program to export from is not installed.
    /// </summary>
    public UnknownProgramException() {
    }

    public UnknownProgramException(string message)
      : base(message){
    }

    public UnknownProgramException(string message, Exception cause)
      : base(message, cause){
    }

  }
}
