/*
 * Opens Npgsql connections to the PT3 Postgres database from the Database section of a Config
 * object. getConnection picks the profile named by that section's Default entry. A database name
 * given to the constructor replaces the configured one.
 */
using System;
using System.Collections.Generic;
using Npgsql;
using NpgsqlTypes;

namespace BelteLin.Importer.Exporter.PT3 {
  /// <summary>
  ///   Creates db connections for PT3.
  /// </summary>
  public class DBProvider {
    private Config CONFIG;

    private string _databaseName;

    public DBProvider(Config config, string databaseName) {
      CONFIG = config;
      _databaseName = databaseName;
    }

    /// <summary>
    ///   Gets an opened database connection to PT3
    /// </summary>
    /// <returns> An opened connection </returns>
    public NpgsqlConnection getConnection() {
      Dictionary<string, string> db = CONFIG.getSection(ConfigSection.Database);
      // Each key is the Default value plus a fixed suffix, so with Default = "A" the host comes
      // from "A.Postgres.Server". A missing key makes the Dictionary indexer throw
      // KeyNotFoundException.
      string host = db[db["Default"] + ".Postgres.Server"];
      string port = db[db["Default"] + ".Postgres.Port"];
      // A null or empty constructor name falls back to the profile's configured database.
      string dbname = String.IsNullOrEmpty(_databaseName) ? db[db["Default"] + ".Postgres.Database"] : _databaseName;
      string user = db[db["Default"] + ".Postgres.User"];
      string pass = db[db["Default"] + ".Postgres.Password"];
      NpgsqlConnection cn =
        new NpgsqlConnection("Server=" + host + ";Port=" +
                                         port + ";User Id=" + user +
                                         ";Password=" + pass +
                                         ";Database=" + dbname + ";");
      // The connection is returned open, and the caller owns it and must close it.
      cn.Open();

      return cn;
    }
  }
}
