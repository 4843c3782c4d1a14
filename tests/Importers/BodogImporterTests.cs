using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class BodogImporterTests
    {
        [Test]
        public void HandGivesEveryActionReturnShownCardsAndWinner()
        {
            string Hand = @"Bodog History for Hand #1429651298 TBL#20174766 HOLDEM No Limit - 2010-05-03 20:07:47
Seat 1: Dealer ($10 in chips)
Seat 2: Small Blind ($8.50 in chips)
Seat 4: Big Blind [ME] ($10.20 in chips)
Seat 6: UTG ($4 in chips)
Dealer : Set dealer [1]
Small Blind : Small Blind $0.05
Big Blind  [ME] : Big blind $0.10
*** HOLE CARDS ***
Dealer : Card dealt to a spot [Qs Qd]
Small Blind : Card dealt to a spot [7c 2d]
Big Blind  [ME] : Card dealt to a spot [Ah Kd]
UTG : Card dealt to a spot [9s 9h]
UTG : Folds
Dealer : Raises $0.30 to $0.30
Small Blind : Folds
Big Blind  [ME] : Call $0.20
*** FLOP *** [2c 7d Th]
Big Blind  [ME] : Checks
Dealer : Bets $0.40
Big Blind  [ME] : Call $0.40
*** TURN *** [2c 7d Th] [Js]
Big Blind  [ME] : All-in $9.50
Dealer : All-in $9.30
Big Blind  [ME] : Return uncalled portion of bet $0.20
*** RIVER *** [2c 7d Th Js] [3h]
Dealer : Showdown [Qs Qd Js Th 7d] (One pair)
Big Blind  [ME] : Showdown [Ah Kd Js Th 7d] (High card)
Dealer : Hand result $19.55
*** SUMMARY ***
Total Pot($20.05)
Board [2c 7d Th Js 3h]
Seat+1: Dealer $19.55 [Showdown] [Qs Qd] One pair
Seat+4: Big Blind [ME] lost [Ah Kd] High card
";
            Assert.AreEqual("1429651298", BodogImporter.GetGameNumber(Hand, "x.txt"));
            // "[ME]" and the double space are dropped from the name, and only the hero's dealt
            // cards become HeroCards. The all-in that opens the turn is Bets and the answering
            // all-in is Calls 9.30. Shows keeps only the two hole cards from the five-card
            // showdown line. The table name is the TBL# number.
            CollectionAssert.AreEqual(new[] {
                "Bodog 1429651298 TexasHoldem NLHoldem 0.05 0.10 May 03,2010 20:07:47 20174766 1",
                "Dealer Seat 1 10", "Small Blind Seat 2 8.50", "Big Blind Seat 4 10.20", "UTG Seat 6 4",
                "Small Blind PostedSB 0.05", "Big Blind PostedBB 0.10", "Big Blind HeroCards AhKd",
                "UTG Folds", "Dealer Raises 0.30", "Small Blind Folds", "Big Blind Calls 0.20",
                "DealingFlop 2c7dTh", "Big Blind Checks", "Dealer Bets 0.40", "Big Blind Calls 0.40",
                "DealingTurn Js", "Big Blind Bets 9.50", "Dealer Calls 9.30", "Big Blind Returned 0.20",
                "DealingRiver 3h", "Dealer Shows QsQd", "Big Blind Shows AhKd", "Dealer Wins 19.55" },
                PacificImporterTests.Read(BodogImporter.ProcessHand(Hand, "x.txt"), "SiteName", "GameNumber", "PokerGame",
                    "PokerGameType", "SmallBlindAmount", "BigBlindAmount", "HandDate", "TableName", "ButtonSeat"));
        }
    }
}
