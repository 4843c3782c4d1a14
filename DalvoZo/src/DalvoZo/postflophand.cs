/*
 * Declares nine hand categories in order from straight flush to no pair, so their implicit values
 * run 0 to 8.
 */
namespace DalvoZo
{
    public enum postflophand
    {
        kStraightFlush,
        k4ofKind,
        kFullHouse,
        kFlush,
        kStraight,
        k3ofKind,
        k2Pair,
        kPair,
        kNoPair,
    }

}
