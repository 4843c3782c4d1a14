using System.Xml;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class DraculaImporterTests
    {
        internal const string Hand = @"DraculaHoldem Game #3000004: Table Transylvania - $0.25/$0.50 - No Limit Hold'em - 21:27:24 - 2009/01/20
Seat 1: anna ($50)
Seat 3: bob ($48.75)
Seat 5: carl ($5)
The button is in seat #3
carl posts the small blind of $0.25
anna posts the big blind of $0.50
*** HOLE CARDS ***
Dealt to anna [Ah Kd]
bob raises to $1.50
carl raises to $5, and is all in
anna calls $4.50
bob calls $3.50
*** FLOP *** [9h 4c 2d]
anna bets $10
bob folds
Uncalled bet of $10 returned to anna
*** TURN *** [9h 4c 2d] [Js]
*** RIVER *** [9h 4c 2d Js] [5c]
carl shows [Qs Qh]
anna shows [Ah Kd]
carl wins the pot ($14.25)
*** SUMMARY ***
Total pot $15 | Rake $0.75
Board: [9h 4c 2d Js 5c]
";

        [Test]
        public void ProcessHandWritesTheStandardizedHand()
        {
            Assert.AreEqual("3000004", DraculaImporter.GetGameNumber(Hand, "f.txt"));
            XmlElement D;
            var Lines = StandardizedHandLines.Read(DraculaImporter.ProcessHand(Hand, "f.txt"), out D);
            // The source gives the time before the date, and the two are rewritten as "Jan 20,2009
            // 21:27:24".
            Assert.AreEqual("Dracula|3000004|NLHoldem|0.50|0.25|Jan 20,2009 21:27:24|Transylvania|False|3",
                string.Join("|", D.GetAttribute("SiteName"), D.GetAttribute("GameNumber"), D.GetAttribute("PokerGameType"),
                D.GetAttribute("BigBlindAmount"), D.GetAttribute("SmallBlindAmount"), D.GetAttribute("HandDate"), D.GetAttribute("TableName"),
                D.GetAttribute("IsTourney"), D.GetAttribute("ButtonSeat")));
            // "carl raises to $5" becomes 4.75, the increment over his 0.25 blind, while bob's
            // first raise to 1.50 stays 1.50. The uncalled bet becomes Returned. The win of 14.25
            // is the 15 pot less 0.75 rake.
            CollectionAssert.AreEqual(new[] { "Seat anna 1 50", "Seat bob 3 48.75", "Seat carl 5 5", "PostedSB carl 0.25", "PostedBB anna 0.50",
                "HeroCards anna AhKd", "Raises bob 1.50", "Raises carl 4.75", "Calls anna 4.50", "Calls bob 3.50", "DealingFlop 9h4c2d", "Bets anna 10",
                "Folds bob", "Returned anna 10", "DealingTurn Js", "DealingRiver 5c", "Shows carl QsQh", "Shows anna AhKd", "Wins carl 14.25" }, Lines);
        }
    }
}
