using System.Linq;
using System.Xml;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class EntractionImporterTests
    {
        /// <summary>
        /// Anna's win of 1660 is the whole pot: 800 each from Anna and Bert (ante, blind, call or
        /// raise) plus Cilla's 60 in ante and small blind.
        /// </summary>
        internal const string Hand = "Game #2958743912: Tournament #771234 Texas Hold'em No Limit 50/100 - 2010-03-04 21:41:51\nBuy-in: €10.00+€1.00\n"
            + "Table: Stockholm 3\nDealer: Seat 3\nPlayers:\nSeat 1: Anna (1500)\nSeat 3: Bert (800)\nSeat 5: Cilla (2000)\n"
            + "Anna posts ante 10\nBert posts ante 10\nCilla posts ante 10\nCilla posts small blind 50\nAnna posts big blind 100\n"
            + "Dealt to Bert: [Ah Kd]\nBert raises 690 to 790 and is all-in\nCilla folds\nAnna calls 690\n"
            + "Flop: [Qs 7c 2d]\nTurn: [5s]\nRiver: [9h]\nBert shows [Ah Kd]\nAnna shows [7h 7d]\nAnna wins 1660\nGame ended 2010-03-04 21:42:30\n";

        [Test]
        public void ProcessHandReadsATourneyHand()
        {
            Assert.AreEqual("2958743912", EntractionImporter.GetGameNumber(Hand, "x.txt"));
            XmlElement D;
            var Lines = StandardizedHandLines.Read(EntractionImporter.ProcessHand(Hand, "x.txt"), out D);
            // The euro buy-in 10.00+1.00 splits into buy-in and fee, and the date is rewritten as
            // "Mon dd,yyyy hh:mm:ss".
            Assert.AreEqual("Entraction|2958743912|True|771234|10.00|1.00|50|100|10|Mar 04,2010 21:41:51|Stockholm 3|3",
                string.Join("|", new[] { "SiteName", "GameNumber", "IsTourney", "TourneyNumber", "TourneyBuyin", "TourneyEntryFee", "SmallBlindAmount",
                    "BigBlindAmount", "Ante", "HandDate", "TableName", "ButtonSeat" }.Select(D.GetAttribute)));
            // Bert put in all 800 chips and lost, so he is expected to finish third of three.
            // Raises carries his total of 790, while Calls carries only the 690 Anna adds.
            CollectionAssert.AreEqual(new[] { "Seat Anna 1 1500", "Seat Bert 3 800", "Seat Cilla 5 2000", "PostedAnte Anna 10", "PostedAnte Bert 10", "PostedAnte Cilla 10",
                "PostedSB Cilla 50", "PostedBB Anna 100", "HeroCards Bert AhKd", "Raises Bert 790", "Folds Cilla", "Calls Anna 690",
                "DealingFlop Qs7c2d", "DealingTurn 5s", "DealingRiver 9h", "Shows Bert AhKd", "Shows Anna 7h7d", "Wins Anna 1660", "TourneyFinished Bert 3" }, Lines);
        }
    }
}
