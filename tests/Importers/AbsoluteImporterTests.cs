using System.Xml;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class AbsoluteImporterTests
    {
        internal const string Hand = @"Stage #1000001: Holdem  No Limit $0.50 - 2009-07-11 21:21:10 (ET)
Table: AURORA (Real Money) Seat #3 is the dealer
Seat 1 - ANNA ($50 in chips)
Seat 3 - BOB ($48.75 in chips)
Seat 5 - CARL ($20 in chips)
CARL - Posts small blind $0.25
ANNA - Posts big blind $0.50
*** POCKET CARDS ***
Dealt to ANNA [Ah Kd]
BOB - Calls $0.50
CARL - Raises $1.25 to $1.50
ANNA - Calls $1
BOB - Folds
*** FLOP *** [9h 4c 2d]
CARL - Checks
ANNA - Bets $2
CARL - Calls $2
*** TURN *** [9h 4c 2d] [Js]
CARL - Checks
ANNA - Bets $4
CARL - Folds
ANNA - returned ($4) : not called
*** RESULT ***
Total Pot($7.50) | Rake ($0.35)
Board: [9h 4c 2d Js]
Seat 1: ANNA (big blind) won Total ($7.15) HI:($7.15) [Ah Kd]
Seat 3: BOB (dealer) HI:Folded
Seat 5: CARL (small blind) HI:Folded
";

        [Test]
        public void ProcessHandWritesTheStandardizedHand()
        {
            Assert.AreEqual("1000001", AbsoluteImporter.GetGameNumber(Hand, "f.txt"));
            XmlElement D;
            var Lines = StandardizedHandLines.Read(AbsoluteImporter.ProcessHand(Hand, "f.txt"), out D);
            // The date is rewritten as "Jul 11,2009 21:21:10" and the zone dropped. Amounts keep
            // the source's digits, so "$0.50" stays 0.50 and "$50" stays 50.
            Assert.AreEqual("Absolute|1000001|TexasHoldem|NLHoldem|0.50|0.25|Jul 11,2009 21:21:10|AURORA|True|False|3",
                string.Join("|", D.GetAttribute("SiteName"), D.GetAttribute("GameNumber"), D.GetAttribute("PokerGame"), D.GetAttribute("PokerGameType"),
                D.GetAttribute("BigBlindAmount"), D.GetAttribute("SmallBlindAmount"), D.GetAttribute("HandDate"), D.GetAttribute("TableName"),
                D.GetAttribute("RealMoney"), D.GetAttribute("IsTourney"), D.GetAttribute("ButtonSeat")));
            // Raises records the increment, 1.25 of "Raises $1.25 to $1.50". The win is the net
            // 7.15 after 0.35 rake from the 7.50 pot.
            CollectionAssert.AreEqual(new[] { "Seat ANNA 1 50", "Seat BOB 3 48.75", "Seat CARL 5 20", "PostedSB CARL 0.25", "PostedBB ANNA 0.50",
                "HeroCards ANNA AhKd", "Calls BOB 0.50", "Raises CARL 1.25", "Calls ANNA 1", "Folds BOB", "DealingFlop 9h4c2d", "Checks CARL",
                "Bets ANNA 2", "Calls CARL 2", "DealingTurn Js", "Checks CARL", "Bets ANNA 4", "Folds CARL", "Returned ANNA 4", "Wins ANNA 7.15" }, Lines);
        }
    }
}
