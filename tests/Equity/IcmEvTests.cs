using IxreTro;
using NUnit.Framework;

namespace Tests.Equity
{
    [TestFixture]
    public class IcmEvTests
    {
        [Test]
        public void IcmSharesOfThePrizePool()
        {
            decimal[] prizes = { 50, 30, 20 };
            foreach (decimal share in IcmEv.GetIcmEvs(prizes, new decimal[] { 1000, 1000, 1000 }, null))
                Assert.AreEqual(100.0 / 3, (double)share, 1e-9);

            decimal[] evs = IcmEv.GetIcmEvs(prizes, new decimal[] { 5000, 3000, 2000 }, null);
            Assert.AreEqual(100.0, (double)(evs[0] + evs[1] + evs[2]), 1e-9);
            Assert.Less(evs[0], 50m);
        }

        [Test]
        public void SngAllInOnTheFlop()
        {
            string text = "";
            // The aces beat the set of kings on 85 of the 990 turns and rivers: those with an ace but not Kc.
            decimal[,] ev = IcmEv.GetSngAllInEv(new[] { "As Ah", "Ks Kh" }, "Kd 7c 2h", "Kd 7c 2h 3s 4s", new[] { 0, 1 },
                new decimal[] { 1000, 1000, 0 }, new decimal[] { 1000, 1000, 1000 }, new decimal[] { 50, 30, 20 }, 1,
                new[] { "a", "b", "c" }, ref text, 0, false);
            Assert.AreEqual(2000.0 * 85 / 990, (double)ev[0, 1], 1e-9);
            Assert.AreEqual(2000.0 * 905 / 990, (double)ev[1, 1], 1e-9);
            Assert.AreEqual(1000m, ev[2, 1]);
            // The kings won, so their expected prize is below the prize of the result.
            Assert.Less(ev[1, 0], 0m);
        }
    }
}
