/*
 * Groups six public int tallies in a mutable struct; each starts at zero by default.
 */
namespace Counters
{
    struct CounterSet
    {
        public int Hits;
        public int Misses;
        public int Wins;
        public int Losses;
        public int Draws;
        public int Total;
    }
}
