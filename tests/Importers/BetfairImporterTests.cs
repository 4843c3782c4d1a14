using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class BetfairImporterTests
    {
        [Test]
        public void ShowdownHandGivesEveryActionShownCardsAndWinner()
        {
            string Hand = @"***** Betfair Poker Hand History for Game 2526451876 *****
NL $0.02/$0.04 Texas Hold'em - Saturday, August 28, 20:49:44 GMT 2010
Table Dosso 6-max (Real Money)
Seat 1 is the button
Total number of active players : 3
Seat 1: Alice ( $4.19 )
Seat 3: Bob ( $4 )
Seat 6: Carl ( $2.10 )
Bob posts small blind [$0.02]
Carl posts big blind [$0.04]
** Dealing down cards **
Dealt to Alice [ 8d, 7d ]
Alice raises to [$0.12]
Bob folds
Carl raises to [$0.36]
Alice calls [$0.24]
** Dealing the flop ** [ 9c, Ts, Jc ]
Carl is all-in [$1.74]
Alice calls [$1.74]
** Dealing the turn ** [ 2h ]
** Dealing the river ** [ 5s ]
** Showdown **
Carl shows [ Ah, Kd ] High card Ace
Alice shows [ 8d, 7d ] a straight, Seven to Jack
** Hand Conclusion **
Alice wins $4.12 from main pot
************ Game 2526451876 ends ************
";
            Assert.AreEqual("2526451876", BetfairImporter.GetGameNumber(Hand, "x.txt"));
            // The first line holds the requested attributes in order. "Carl raises to [$0.36]"
            // becomes 0.32, the increment over his 0.04 blind. Alice's raise to 0.12 stays 0.12
            // because she had nothing in. An all-in with no bet before it on the flop becomes
            // Bets.
            CollectionAssert.AreEqual(new[] {
                "Betfair 2526451876 NLHoldem 0.02 0.04 Aug 28,2010 20:49:44 Dosso 1 6",
                "Alice Seat 1 4.19", "Bob Seat 3 4", "Carl Seat 6 2.10",
                "Bob PostedSB 0.02", "Carl PostedBB 0.04", "DealingDownCards", "Alice HeroCards 8d7d",
                "Alice Raises 0.12", "Bob Folds", "Carl Raises 0.32", "Alice Calls 0.24",
                "DealingFlop 9cTsJc", "Carl Bets 1.74", "Alice Calls 1.74", "DealingTurn 2h", "DealingRiver 5s",
                "Carl Shows AhKd", "Alice Shows 8d7d", "Alice Wins 4.12" },
                PacificImporterTests.Read(BetfairImporter.ProcessHand(Hand, "x.txt"), "SiteName", "GameNumber", "PokerGameType",
                    "SmallBlindAmount", "BigBlindAmount", "HandDate", "TableName", "ButtonSeat", "MaxSeats"));
        }
    }
}
