using System.Linq;
using System.Xml;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class PacificImporterTests
    {
        /// <summary>
        /// The HandDetails attributes named, then each DetailLine's attribute values, space-joined.
        /// </summary>
        internal static string[] Read(string Xml, params string[] Header)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(Xml);
            // Header values are joined by spaces too, and HandDate itself holds a space, so the
            // first string is compared whole rather than split.
            return new[] { string.Join(" ", Header.Select(a => Doc.DocumentElement.GetAttribute(a))) }
                .Concat(Doc.SelectNodes("//DetailLine").Cast<XmlNode>().Select(n => string.Join(" ", n.Attributes.Cast<XmlAttribute>().Select(a => a.Value)))).ToArray();
        }

        const string CashHand = @"#Game No : 9876543210
***** Cassava Hand History for Game 9876543210 *****
$0.05/$0.10 Blinds No Limit Holdem - *** 14 02 2011 20:15:31
Table Boston 6 Max (Real Money)
Seat 4 is the button
Total number of players : 4
Seat 1: Ann ( $10 )
Seat 2: Bob Lee ( $8.50 )
Seat 4: Cy ( $12.20 )
Seat 5: Dee ( $5 )
Dee posts small blind [$0.05]
Ann posts big blind [$0.10]
** Dealing down cards **
Dealt to Bob Lee [ Ah, Kd ]
Bob Lee raises [$0.30]
Cy folds
Dee folds
Ann calls [$0.20]
** Dealing flop ** [ 2c, 7d, 10h ]
Ann checks
Bob Lee bets [$0.40]
Ann raises [$1.20]
Bob Lee calls [$0.80]
** Dealing turn ** [ Js ]
Ann bets [$2]
Bob Lee folds
** Summary **
Ann collected [ $2.90 ]
";

        [Test]
        public void CashHandGivesEveryActionAndReturnsTheUncalledBet()
        {
            Assert.AreEqual("9876543210", PacificImporter.GetGameNumber(CashHand, "x.txt"));
            // "10h" becomes "Th". Ann's turn bet of 2 is left uncalled when Bob Lee folds, so it
            // comes back as Returned before Wins. Calls carry the amount added: 0.30 − 0.10 and
            // 1.20 − 0.40.
            CollectionAssert.AreEqual(new[] {
                "Pacific 9876543210 TexasHoldem NLHoldem 0.05 0.10 Feb 14,2011 20:15:31 Boston True False 4 6 USD",
                "Ann Seat 1 10", "Bob Lee Seat 2 8.50", "Cy Seat 4 12.20", "Dee Seat 5 5",
                "Dee PostedSB 0.05", "Ann PostedBB 0.10", "DealingDownCards", "Bob Lee HeroCards AhKd",
                "Bob Lee Raises 0.30", "Cy Folds", "Dee Folds", "Ann Calls 0.20",
                "DealingFlop 2c7dTh", "Ann Checks", "Bob Lee Bets 0.40", "Ann Raises 1.20", "Bob Lee Calls 0.80",
                "DealingTurn Js", "Ann Bets 2", "Bob Lee Folds", "Ann Returned 2", "Ann Wins 2.90" },
                Read(PacificImporter.ProcessHand(CashHand, "x.txt"), "SiteName", "GameNumber", "PokerGame", "PokerGameType",
                    "SmallBlindAmount", "BigBlindAmount", "HandDate", "TableName", "RealMoney", "IsTourney", "ButtonSeat", "MaxSeats", "Currency"));
        }

        [Test]
        public void TourneyHandReadsNumberBuyinFeeAndAnte()
        {
            string Hand = @"***** Cassava Hand History for Game 555 *****
1,000/2,000 Blinds No Limit Holdem - *** 14 02 2011 21:00:00
Tournament #70990037 $3 + $0.30 - Table #1 9 Max (Real Money)
Seat 1 is the button
Seat 1: Ann ( 31,500 )
Seat 2: Bob ( 8,000 )
Ann posts ante [200]
Bob posts ante [200]
Ann posts small blind [1,000]
Bob posts big blind [2,000]
** Dealing down cards **
Ann folds
** Summary **
Bob collected [ 3,400 ]
";
            // Thousands separators go, and TableName is "1" from "Table #1". Bob's big blind is
            // matched only up to Ann's 1000 small blind, so 1000 returns. The 3400 is 200 + 200 +
            // 1000 + 2000.
            CollectionAssert.AreEqual(new[] { "True 70990037 3 0.30 1 9 1000 2000 200",
                "Ann Seat 1 31500", "Bob Seat 2 8000", "Ann PostedAnte 200", "Bob PostedAnte 200", "Ann PostedSB 1000",
                "Bob PostedBB 2000", "DealingDownCards", "Ann Folds", "Bob Returned 1000", "Bob Wins 3400" },
                Read(PacificImporter.ProcessHand(Hand, "x.txt"), "IsTourney", "TourneyNumber", "TourneyBuyin", "TourneyEntryFee",
                    "TableName", "MaxSeats", "SmallBlindAmount", "BigBlindAmount", "Ante"));
        }

        [Test]
        public void CassavaSummaryGivesPlacesAndPrizes()
        {
            string Summary = @"***** Cassava Tournament Summary *****
Tournament ID: 70990037
Buy-In: $3 + $0.30
Players: 3
Tournament started: 2011/02/14 20:00:00
Tournament finished: 2011/02/14 20:41:12
1st: Ann, $5.40
2nd: Bob Lee, $3.60
3rd: Cy
";
            // HandDate joins start and finish with "|". Ordinal prefixes such as "1st" give the
            // places, and Cy, with no prize, gets no winnings line.
            CollectionAssert.AreEqual(new[] { "Pacific true Feb 14,2011 20:00:00|Feb 14,2011 20:41:12 70990037 3 0.30 3 USD",
                "Ann TourneyFinished 1", "Ann TourneyWinnings 5.40", "Bob Lee TourneyFinished 2", "Bob Lee TourneyWinnings 3.60",
                "Cy TourneyFinished 3" },
                Read(PacificImporter.ProcessCassavaSummary(Summary, "x.txt"), "SiteName", "IsSummary", "HandDate", "TourneyNumber",
                    "TourneyBuyin", "TourneyEntryFee", "TourneySize", "Currency"));
        }

        [Test]
        public void IncompleteHandIsSkippedAndStudIsInvalid()
        {
            // A hand cut before "** Summary" gives SKIP_HAND, whereas the Full Tilt and PokerStars
            // importers still give XML for cut hands.
            Assert.AreEqual("SKIP_HAND", PacificImporter.ProcessHand(CashHand.Substring(0, CashHand.IndexOf("** Summary")), "x.txt"));
            // A stud game in the header gives INVALID_GAME.
            Assert.AreEqual("INVALID_GAME", PacificImporter.ProcessHand(CashHand.Replace("No Limit Holdem", "Fix Limit 7 Card Stud"), "x.txt"));
        }
    }
}
