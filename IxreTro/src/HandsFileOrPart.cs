using System;
using System.Collections.Generic;

namespace IxreTro
{
    public partial class Hands
    {
        /// <summary>The hands of the file that were skipped because HandsToSkip holds their game number.</summary>
        public int HandsAlreadyImported { get; private set; }

        /// <summary>
        /// Cuts the contents at every "||" alternative of SplitText, each chunk keeping its marker
        /// at the head (text before the first marker gets the first marker, as a header chunk),
        /// parses each chunk into a Hand and adds the completed ones; the rest are counted. When the
        /// first marker starts a session (iPoker and Everest XML), a chunk at it is no hand but the
        /// session's header, put in front of each game after it.
        /// </summary>
        private void ProcessFileOrPart(string Filename, string SplitText, string contents, List<string> HandsToSkip)
        {
            string[] markers = SplitText.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> chunks = new List<string>();
            int start = -1;
            string startMarker = markers[0];
            for (int pos = 0; pos <= contents.Length; )
            {
                int next = contents.Length;
                string nextMarker = "";
                foreach (string m in markers)
                {
                    int i = contents.IndexOf(m, pos, StringComparison.Ordinal);
                    if (i >= 0 && i < next) { next = i; nextMarker = m; }
                }
                // An Ultimate Bet hand ends with its own "Hand #<n> Summary:" line, which is no hand start.
                int eol = contents.IndexOf('\n', next);
                if (nextMarker == UltimateBetImporter.HandSplitText && contents.Substring(next, (eol < 0 ? contents.Length : eol) - next).Contains(" Summary:"))
                {
                    pos = next + nextMarker.Length;
                    continue;
                }
                if (start < 0)
                {
                    if (contents.Substring(0, next).Trim() != "")
                        chunks.Add(startMarker + contents.Substring(0, next));
                }
                else
                    chunks.Add(contents.Substring(start, next - start));
                if (nextMarker == "")
                    break;
                start = next;
                pos = next + nextMarker.Length;
            }
            if (invertedOrder)
                chunks.Reverse();

            string session = "";
            bool sessions = startMarker.ToLower().StartsWith("<session ");
            foreach (string chunk in chunks)
            {
                if (sessions && chunk.StartsWith(startMarker)) { session = chunk; continue; }
                try
                {
                    Hand hand = new Hand(SplitText == "<tr||<TR" ? "STARS_HTML_SUMMARY" + chunk : session + chunk, Filename, HandsToSkip, autoImport);
                    string standardized = hand.StandardizedHandString;
                    if (standardized == "SKIP_HAND")
                    {
                        // A chunk that parses without the skip list is a hand the list skipped; the rest are no hands.
                        if (HandsToSkip.Count > 0 && SiteParsers.ParseHand(hand.HandString, Filename, new List<string>()) != "SKIP_HAND")
                            HandsAlreadyImported++;
                        continue;
                    }
                    if (standardized == "INVALID_GAME")
                        handsFromInvalidGames++;
                    else if (standardized == "" || standardized == "Parsing Error")
                        handsThatCouldNotBeParsed++;
                    else if (!hand.IsHandCompleted)
                        handsThatWereIncomplete++;
                    else
                    {
                        if (hand.ErrorInHand)
                            handsThatImportedWithErrors++;
                        if (STA != null && STA.Sites.ContainsKey(hand.SiteID) && STA.Sites[hand.SiteID].Adjustment != 0)
                        {
                            hand.TimeAdjustment = (decimal)STA.Sites[hand.SiteID].Adjustment;
                            hand.StartDate = hand.StartDate.AddHours(STA.Sites[hand.SiteID].Adjustment);
                            foreach (PlayerHand player in hand.Players.Player)
                                player.GameDate = hand.StartDate;
                        }
                        importedHandedNumbers.Add(hand.GameNumber);
                        long number;
                        if (long.TryParse(hand.GameNumber, out number))
                            lastImportedHandNumber = number;
                        AddHand(hand);
                    }
                }
                catch
                {
                    handsThatCouldNotBeParsed++;
                }
            }
        }
    }
}
