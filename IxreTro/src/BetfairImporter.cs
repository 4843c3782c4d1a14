using System;

namespace IxreTro
{
    /// <summary>
    /// Betfair hand histories share the Pacific layout, so PacificImporter's parser reads them;
    /// GetGameNumber is PacificImporter's.
    /// </summary>
    public class BetfairImporter : PacificImporter
    {
        public static new string HandSplitText
        {
            get { return "***** Betfair Poker Hand History"; }
        }

        public static new string ProcessHand(string Hand, string Filename)
        {
            return new BetfairImporter(Hand).ToString();
        }

        protected override string Site
        {
            get { return "Betfair"; }
        }

        public BetfairImporter(string Hand)
            : base(Hand)
        {
        }
    }
}
