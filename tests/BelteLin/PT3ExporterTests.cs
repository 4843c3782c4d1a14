using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Npgsql;
using NUnit.Framework;
using BelteLin.Importer;
using BelteLin.Importer.Exporter;
using BelteLin.Importer.Exporter.PT3;
using BelteLin.Importer.Model;
using BelteLin.Importer.Test;
using IxreTro;

namespace Tests.BelteLin
{
    [TestFixture]
    public class PT3ExporterTests
    {
        private static string Cfg()
        {
            return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PokerTracker3").GetValue("InstallDir") + "/Data/Config/PokerTracker.cfg";
        }

        private static PT3Exporter Exporter()
        {
            return (PT3Exporter)PokerProgramExporter.getExporter(ExportApplication.PT3, Cfg(), null);
        }

        private static Config ConfigFrom(string text)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text.Replace("\n", "\r\n"));
            return new Config(file);
        }

        [Test]
        public void ConversionWritesHandFilesAndHemPlayersAliasesNotesAndSettings()
        {
            File.Delete(Prefs.PrefsFile);
            TestA conversion = new TestA();
            conversion.Test4();
            string dir = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PRIDERIX Software\BelteLin").GetValue("InstallationFolder") + "/PT3Conversion";
            StringAssert.Contains("#1002", File.ReadAllText(Path.Combine(dir, "pokerstars_1.txt")));
            StringAssert.Contains("#2003", File.ReadAllText(Path.Combine(dir, "full tilt_1.txt")));
            // HEM site ids: PokerStars 2, Full Tilt 1, Pacific 12; one name on two sites stays two players.
            int bob = conversion.isPlayerAlready("Bob", 2);
            int bobby = conversion.isPlayerAlready("Bobby", -1);
            Assert.That(bob, Is.GreaterThan(0));
            Assert.AreEqual(1, conversion.isPlayerAliasAlreadyMapped(bobby, bob));
            Assert.That(conversion.isPlayerAlready("Dave", 1), Is.GreaterThan(0));
            Assert.That(conversion.isPlayerAlready("Ann", 12), Is.GreaterThan(0));
            Assert.That(conversion.isPlayerNoteExist("Alice", 2, conversion.isPlayerAlready("Alice", 2)), Is.GreaterThan(0));
            int starsKing = conversion.isPlayerAlready("NitKing", 2), tiltKing = conversion.isPlayerAlready("NitKing", 1);
            Assert.That(starsKing, Is.GreaterThan(0).And.Not.EqualTo(tiltKing));
            using (NpgsqlConnection cn = conversion.getHEMConnection())
            {
                string note = (string)new NpgsqlCommand("SELECT note FROM hemplayernotes WHERE player_id = :value1", cn) { Parameters = { new NpgsqlParameter("value1", starsKing) } }.ExecuteScalar();
                StringAssert.StartsWith("folds to 3-bets", note);
                StringAssert.DoesNotContain("calls too wide", note);
            }
            // Every site's folders and seats in PokerTracker.cfg arrive in Configuration.txt and Prefs.txt.
            string settings = File.ReadAllText(Configuration.ConfigurationFile);
            foreach (string line in File.ReadAllLines(Cfg()).Where(l => l.StartsWith("HandHistoryDirectory=")))
                StringAssert.Contains(line.Substring(21), settings);
            Assert.IsTrue(File.Exists(Prefs.PrefsFile));
            Assert.AreEqual(new[] { 3, 1, 4 }, new[] { Prefs.seat10m[0], Prefs.seat6m[2], Prefs.seat6m[7] });
        }

        [Test]
        public void ConfigReadsDefaultDatabaseAndItsKeys()
        {
            Config config = ConfigFrom("[Database]\nRemote.Default=N\nLocal.Default=Y\nLocal.Postgres.Server=db.host\nBad=a=b\n[Other]\nx=y\n");
            var db = config.getSection(ConfigSection.Database);
            Assert.AreEqual("Local", db["Default"]);
            Assert.AreEqual("db.host", db["Local.Postgres.Server"]);
            Assert.IsFalse(db.ContainsKey("Bad"));
            Assert.Throws<Exception>(() => config.getSection(ConfigSection.Import));
        }

        [Test]
        public void ConfigAddsSiteFoldersToAutoImportWithTheBackupFolder()
        {
            string hands = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string backup = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            ConfigFrom("[Import]\nMoveProcessedFilesDirectory=" + backup + "\n[Site.PokerStars]\nHandHistoryDirectory=" + hands + ";" + backup + ";/no/such/dir\n[Site.Party]\nHandHistoryDirectories=" + hands.ToUpper() + "\n");
            var folders = Configuration.AutoImportFolderAsList.Select(s => new AutoImportFolderObject(s)).Where(f => f.FolderName.ToLower() == hands.ToLower() || f.FolderName == backup || f.FolderName == "/no/such/dir").ToList();
            Assert.AreEqual(1, folders.Count);
            Assert.AreEqual(hands, folders[0].FolderName);
            Assert.IsTrue(folders[0].RecurseFolders && folders[0].BackupOldFiles);
            Assert.AreEqual(backup, folders[0].BackupFolderName);
            StringAssert.Contains(hands, File.ReadAllText(Configuration.ConfigurationFile));
        }

        [Test]
        public void ConfigStoresPreferredSeatsAndMemoryGrabber()
        {
            int stars = Array.IndexOf(Prefs.aSiteNames, "PokerStars");
            ConfigFrom("[Site.PokerStars]\nPreferred.6=3\nPreferred.9=0\nPreferred.1=1\nMemoryGrabber=N\n");
            Assert.AreEqual(2, Prefs.seat6m[stars]);
            Assert.AreEqual(-1, Prefs.seat9m[stars]);
            Assert.IsFalse(Prefs.psPreFetch);
            StringAssert.Contains("seat6m=", File.ReadAllText(Prefs.PrefsFile));
            ConfigFrom("[Site.Bodog]\nPreferred.6=4\n[Site.FullTilt]\nMemoryGrabber=\n");
            Assert.IsTrue(Prefs.psPreFetch);
            Assert.AreEqual(2, Prefs.seat6m[stars]);
        }

        [Test]
        public void SiteMapperMapsBothWays()
        {
            Assert.AreEqual(HEMSite.Absolute, PT3SiteMapper.ToHEMSite(PT3Site.Cereus));
            Assert.AreEqual(HEMSite.Unknown, PT3SiteMapper.ToHEMSite(PT3Site.Bodog));
            Assert.AreEqual(PT3Site.Unknown, PT3SiteMapper.ToPT3Site(HEMSite.Absolute));
            foreach (PT3Site site in new[] { PT3Site.PokerStars, PT3Site.Party, PT3Site.FullTilt, PT3Site.Betfair })
                Assert.AreEqual(site, PT3SiteMapper.ToPT3Site(PT3SiteMapper.ToHEMSite(site)));
        }

        [Test]
        public void GetExporterRefusesAnUnknownProgram()
        {
            Assert.Throws<UnknownProgramException>(() => PokerProgramExporter.getExporter((ExportApplication)7, Cfg(), null));
        }

        [Test]
        public void CashHandsArePagedInHandOrder()
        {
            PT3Exporter exporter = Exporter();
            CollectionAssert.AreEquivalent(new[] { PT3Site.PokerStars, PT3Site.FullTilt, PT3Site.Pacific }, exporter.getSites());
            HandHistory[] page = exporter.getCashHands(PT3Site.FullTilt, 1, 2);
            Assert.AreEqual(new[] { 1, 2 }, page.Select(h => h.handNumber).ToArray());
            StringAssert.Contains("#2002", page[0].data);
            StringAssert.Contains("#2003", page[1].data);
            StringAssert.Contains("#2001", exporter.getCashHand(PT3Site.FullTilt, 0).data);
            Assert.AreEqual(3, exporter.getNumCashHands(PT3Site.FullTilt));
        }

        [Test]
        public void CashHandsTurnCurrencyBytesIntoSigns()
        {
            PT3Exporter exporter = Exporter();
            using (NpgsqlConnection cn = new DBProvider(new Config(Cfg()), null).getConnection())
            {
                NpgsqlCommand insert = new NpgsqlCommand("INSERT INTO holdem_hand_summary VALUES (99, 500); INSERT INTO holdem_hand_histories VALUES (99, :value1)", cn);
                insert.Parameters.AddWithValue("value1", "Pot \u20AC5 and \u00A33");
                insert.ExecuteNonQuery();
                try
                {
                    Assert.AreEqual("Pot \u20AC5 and \u00A33", exporter.getCashHands(PT3Site.Everest, 0, 0)[0].data);
                }
                finally
                {
                    new NpgsqlCommand("DELETE FROM holdem_hand_histories WHERE id_hand = 99; DELETE FROM holdem_hand_summary WHERE id_hand = 99", cn).ExecuteNonQuery();
                }
            }
        }

        [Test]
        public void NotesAndTournamentSummariesAreReadBySite()
        {
            PT3Exporter exporter = Exporter();
            Note[] notes = exporter.getNotes(PT3Site.PokerStars);
            Assert.AreEqual(2, notes.Length);
            Assert.AreEqual("Alice limps a lot", notes.Single(n => n.player_name == "Alice").note);
            Assert.AreEqual("calls too wide", exporter.getNotes(PT3Site.FullTilt).Single().note);
            TournamentSummary[] results = exporter.getTournamentSummaries(PT3Site.FullTilt).OrderBy(s => s.Finish).ToArray();
            Assert.AreEqual(new[] { "Carol", "Dave" }, results.Select(s => s.PlayerName).ToArray());
            Assert.AreEqual("123456789", results[0].TournamentNumber);
            Assert.IsEmpty(exporter.getTournamentSummaries(PT3Site.PokerStars));
            Assert.AreEqual(new[] { "Bobby" }, exporter.getPlayers(PT3Site.PokerStars).Where(p => p.aliasName != null).Select(p => p.aliasName).ToArray());
        }
    }
}
