using System.Xml.Linq;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class GenericImporterTests
    {
        [Test]
        public void ProcessPTExportHand_EverestTextHandWithDeadBlind()
        {
            string hand = @"EverestPoker Game #1279891230: Hold'em No Limit ($0.25/$0.50) - 2010/07/09 16:37:52 ET
Table 'Monaco' 6-max Seat #2 is the button
Seat 1: Ann ($50 in chips)
Seat 2: Ben ($40 in chips)
Seat 3: Cid ($60 in chips)
Seat 4: Dan ($20 in chips)
Cid: posts small blind $0.25
Ann: posts big blind $0.50
Dan: posts small & big blinds $0.75
*** HOLE CARDS ***
Dan: folds
Ben: raises $1 to $1.50
Cid: folds
Ann: folds
Uncalled bet ($1) returned to Ben
Ben collected $2 from pot
*** SUMMARY ***
Total pot $2 | Rake $0
";
            Assert.AreEqual("1279891230", EverestImporter.GetGameNumber(hand, "x.txt"));
            XElement hd = XDocument.Parse(EverestImporter.ProcessHand(hand, "x.txt")).Root;
            Assert.AreEqual("Everest", (string)hd.Attribute("SiteName"));
            Assert.AreEqual("1279891230", (string)hd.Attribute("GameNumber"));
            // "small & big blinds $0.75" splits into a live 0.50 PostedBlind and a 0.25
            // PostedDead. Ben's Raises carries the total 1.50, and the uncalled 1 comes back.
            CollectionAssert.AreEqual(new[] {
                "Ann Seat 1 50", "Ben Seat 2 40", "Cid Seat 3 60", "Dan Seat 4 20",
                "Cid PostedSB 0.25", "Ann PostedBB 0.50", "Dan PostedBlind 0.50", "Dan PostedDead 0.25", "DealingDownCards",
                "Dan Folds", "Ben Raises 1.50", "Cid Folds", "Ann Folds", "Ben Returned 1", "Ben Wins 2" },
                PokerStarsImporterTests.Lines(hd.ToString()));
        }

        [Test]
        public void ProcessBelteLinExportedTourneyResults_Finishes()
        {
            // The site name and tourney number come from the header line, and the places come from
            // the leading numbers.
            string summary = "BelteLin Exported Tourney Summary: Poker Stars, Tournament #361421343\n1: Alice\n2: Hero\n";
            XElement hd = XDocument.Parse(GenericImporter.ProcessBelteLinExportedTourneyResults(summary, "x.txt")).Root;
            Assert.AreEqual("Poker Stars", (string)hd.Attribute("SiteName"));
            Assert.AreEqual("361421343", (string)hd.Attribute("TourneyNumber"));
            CollectionAssert.AreEqual(new[] { "Alice TourneyFinished 1", "Hero TourneyFinished 2" }, PokerStarsImporterTests.Lines(hd.ToString()));
        }
    }
}
