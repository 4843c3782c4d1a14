/*
 * Ranks poker hand categories from weakest to strongest, so their implicit values 0 to 8 rise with
 * rank.
 */
namespace IxreTro
{
    public partial class Calculator
    {
        public enum HandTypes
        {
            HighCard,
            Pair,
            TwoPair,
            Trips,
            Straight,
            Flush,
            FullHouse,
            FourOfAKind,
            StraightFlush
        }
    }
}
