using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class RoomImporterSentinelTests
    {
        [Test]
        public void CutOffHandsAreSkippedAndOtherGamesAreInvalid()
        {
            // Each hand is cut just before its room's closing marker, so it has no result section
            // and is expected back as "SKIP_HAND". Swapping the game name for one the importer
            // does not take is expected to give "INVALID_GAME" instead.
            string A = AbsoluteImporterTests.Hand, C = CryptoImporterTests.Hand, D = DraculaImporterTests.Hand, B = BossImporterTests.Hand;
            Assert.AreEqual("SKIP_HAND", AbsoluteImporter.ProcessHand(A.Substring(0, A.IndexOf("*** RESULT ***")), ""));
            Assert.AreEqual("INVALID_GAME", AbsoluteImporter.ProcessHand(A.Replace("Holdem", "Stud"), ""));
            Assert.AreEqual("SKIP_HAND", CryptoImporter.ProcessHand(C.Substring(0, C.IndexOf("----- SUMMARY -----")), ""));
            Assert.AreEqual("INVALID_GAME", CryptoImporter.ProcessHand(C.Replace("Hold'em", "Stud"), ""));
            Assert.AreEqual("SKIP_HAND", DraculaImporter.ProcessHand(D.Substring(0, D.IndexOf("*** SUMMARY ***")), ""));
            Assert.AreEqual("INVALID_GAME", DraculaImporter.ProcessHand(D.Replace("Hold'em", "Razz"), ""));
            Assert.AreEqual("SKIP_HAND", BossImporter.ProcessHand(B.Substring(0, B.IndexOf("</HISTORY>")), ""));
            Assert.AreEqual("INVALID_GAME", BossImporter.ProcessHand(B.Replace("HOLDEM", "STUD"), ""));
            string O = OnGameImporterTests.Hand, N = OnGameImporterTests.NewFormatHand, E = EntractionImporterTests.Hand;
            Assert.AreEqual("SKIP_HAND", OnGameImporter.ProcessHand(O.Substring(0, O.IndexOf("SUMMARY")), ""));
            Assert.AreEqual("INVALID_GAME", OnGameImporter.ProcessHand(O.Replace("Texas Hold'em", "Seven Card Stud"), ""));
            Assert.AreEqual("SKIP_HAND", OnGameImporter.ProcessHandNewFormat(N.Substring(0, N.IndexOf("Summary:")), ""));
            // For the new OnGame format, the money type is swapped rather than the game name, and
            // that too is expected to give "INVALID_GAME".
            Assert.AreEqual("INVALID_GAME", OnGameImporter.ProcessHandNewFormat(N.Replace("Real money", "Play money"), ""));
            Assert.AreEqual("SKIP_HAND", EntractionImporter.ProcessHand(E.Substring(0, E.IndexOf("Game ended")), ""));
            Assert.AreEqual("INVALID_GAME", EntractionImporter.ProcessHand(E.Replace("Texas Hold'em", "Razz"), ""));
        }
    }
}
