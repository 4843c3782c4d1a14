using IxreTro;
using NUnit.Framework;

namespace Tests.Equity
{
    [TestFixture]
    public class HandValueTests
    {
        [Test]
        public void FlushRatesAboveStraight()
        {
            PokerHandValue flush = HandEnumerator.GetHandValue("AhKh", "Qh7h2h");
            PokerHandValue straight = HandEnumerator.GetHandValue("9c8d", "7s6h5c");
            Assert.Greater(flush.MadeHandValue, straight.MadeHandValue);
        }

        [Test]
        public void OmahaUsesExactlyTwoHoleCards()
        {
            // One heart in the hole is only ace high on four hearts; two hearts make the flush.
            Assert.Less(HandEnumerator.GetHandValue("Ah3c4d5s", "QhJh9h2h").MadeHandValue, 20);
            Assert.GreaterOrEqual(HandEnumerator.GetHandValue("AhKh3c4d", "QhJh9h2h").MadeHandValue, 100);
        }

        [Test]
        public void OmahaStraightDrawsRateByOuts()
        {
            // A wrap with 20 outs rates highest; a gutshot with 4 outs lowest.
            Assert.AreEqual(10, HandEnumerator.GetHandValue("9c8d5h4s", "7c6d2h").StraightDrawValue);
            Assert.AreEqual(6, HandEnumerator.GetHandValue("AcKd3h3s", "QcJd2h").StraightDrawValue);
        }

        [Test]
        public void OmahaLowNeedsThreeLowBoardRanks()
        {
            // Hearts in the hole fold into the 13 rank bits; the board holds only two low ranks.
            int n = 0;
            Assert.AreEqual(-1, HandEquity.GetOmahaLow(HandEquity.ExtractInfoFromHand("Ah2hKsQs", ref n), HandEquity.ExtractInfoFromHand("3c4dKd", ref n)));
        }

        [Test]
        public void HoleCardValueIsTheStartingHandCode()
        {
            Assert.AreEqual("AKo", CommonFunctions.GetHoleCardStringFromInt(new Cards("KdAh").GetHoleCardValueInt()));
            Assert.AreEqual(0, new Cards("AhKdQcJs").GetHoleCardValueInt());
        }
    }
}
