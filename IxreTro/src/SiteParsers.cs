/*
 * Sends a raw hand-history or tournament-summary text block to a site-specific importer, chosen by
 * probing the text, and sometimes its file name, for marker strings in a fixed order. The first
 * matching test wins, so the order of the tests matters wherever markers overlap (several use
 * "Game #" or "Hand #"). ParseHand returns the importer's output string, or "SKIP_HAND" for null
 * text, unrecognized text or a game number found in the skip list. The two short ParseHand
 * overloads feed into the full overload with ForceOldMethod set to true. GetHandSplitText runs a
 * similar but not identical chain to pick the delimiter text used to cut a file into single hands.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace IxreTro
{
    public static class SiteParsers
    {
        /// <summary>
        /// Uses an empty skip list and the old processing path, and discards the line and detail
        /// outputs, so only the returned string matters.
        /// </summary>
        public static string ParseHand(string HandLines, string Filename)
        {
            List<HandLine> handLines = new List<HandLine>();
            HandDetailSection hDetailSection = new HandDetailSection();
            return ParseHand(HandLines, Filename, new List<string>(), false, out handLines, out hDetailSection, true);
        }

        /// <summary>
        /// Same as the simple overload but honours a skip list; HandsToSkip must be non-null
        /// because recognized hand branches read its Count.
        /// </summary>
        public static string ParseHand(string HandLines, string Filename, List<string> HandsToSkip)
        {
            List<HandLine> handLines = new List<HandLine>();
            HandDetailSection hDetailSection = new HandDetailSection();
            return ParseHand(HandLines, Filename, HandsToSkip, false, out handLines, out hDetailSection, true);
        }

        /// <summary>
        /// Full overload; handLines and handDetailSection are filled only by the PartyPoker, Full
        /// Tilt and PokerStars Version2 importers when ForceOldMethod is false.
        /// </summary>
        public static string ParseHand(string HandLines, string Filename, List<string> HandsToSkip, bool AutoImport,
            out List<HandLine> handLines, out HandDetailSection handDetailSection, bool ForceOldMethod)
        {
            // Reset both outputs first so every other branch, including the early "SKIP_HAND"
            // returns, hands back an empty list and a fresh section.
            handLines = new List<HandLine>();
            handDetailSection = new HandDetailSection();

            // Null text is skipped here, before any Contains call could throw.
            if (null == HandLines)
                return "SKIP_HAND";
            else if (HandLines.Contains("***** Hand History for Game") || HandLines.Contains("***** Hand History For Game"))
            {
                // The game number is extracted only when there is something to compare it against;
                // the same pattern guards each hand branch below.
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(PartyPokerImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }

                // The old path returns only a string, while Version2 also fills the two out
                // parameters.
                if (ForceOldMethod)
                    return PartyPokerImporter.ProcessHand(HandLines, Filename);
                else
                    return PartyPokerImporter.ProcessHandVersion2(HandLines, Filename, out handLines, out handDetailSection);
            }
            else if (HandLines.StartsWith("BelteLin Exported Tourney Summary:"))
                return GenericImporter.ProcessBelteLinExportedTourneyResults(HandLines, Filename);
            else if (HandLines.Contains("***** Betfair Poker Hand History"))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(BetfairImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }
                return BetfairImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("***** Pacific Hand History for Game") || HandLines.Contains("***** Cassava Hand History "))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(PacificImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }
                return PacificImporter.ProcessHand(HandLines, Filename);
            }
            else if ((HandLines.Contains("Full Tilt Poker Tournament Summary ")||HandLines.Contains("Full Tilt Poker.fr Tournament Summary ")) && HandLines.Contains("Buy-In: "))
                return FullTiltImporter.ProcessSummary(HandLines, Filename);
            else if (HandLines.Contains("Full Tilt Poker ") || HandLines.Contains("FullTiltPoker Game") || HandLines.Contains("Full Tilt Poker.fr Game") || HandLines.Contains("FullTiltPoker.fr Game"))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(FullTiltImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }

                if (ForceOldMethod)
                    return FullTiltImporter.ProcessHand(HandLines, Filename);
                else
                    return FullTiltImporter.ProcessHandVersion2(HandLines, Filename, out handLines, out handDetailSection);
            }
            else if (HandLines.Contains("PokerStars Game #") || HandLines.Contains("POKERSTARS GAME #") || HandLines.Contains("PokerStars Home Game #"))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(PokerStarsImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }

                if (ForceOldMethod)
                    return PokerStarsImporter.ProcessHand(HandLines, Filename);
                else
                    return PokerStarsImporter.ProcessHandVersion2(HandLines, Filename, out handLines, out handDetailSection);
            }
            else if ((HandLines.Contains("** Game ID ") && HandLines.Contains("End of game ")) || HandLines.Contains("PRIMA.DAT"))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(PrimaImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }
                return PrimaImporter.ProcessHand(HandLines, Filename);
            }
            else if ((HandLines.Contains("<game gamecode=")) || (Filename.ToLower().Contains("ipn_") || 
                Filename.ToLower().Contains("ipoker_hands") || Filename.ToLower().Contains("ipoker_") || 
                Filename.ToLower().Contains("ipn ") || Path.GetFileName(Filename).ToLower().StartsWith("file") || 
                Path.GetFileName(Filename).ToLower().StartsWith("handfile") || Path.GetFileName(Filename).ToLower().StartsWith("tournament"))
                && HandLines.Contains("GAME #"))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(IPokerImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }
                return IPokerImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("<HAND time=") || HandLines.Contains("EverestPoker Game #") || (HandLines.Contains("<CHAT time=\"") && HandLines.Contains("<SESSION time=\"")))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(EverestImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }
                return EverestImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("Stage #") && (HandLines.Contains("*** POCKET CARDS ***") || HandLines.Contains("*** RESULT ***")))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(AbsoluteImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }
                return AbsoluteImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("Game #") && HandLines.Contains("----- HOLE CARDS -----"))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(CryptoImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }
                return CryptoImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("Game #") && (HandLines.Contains("Players:") || HandLines.Contains("Players(")) && (HandLines.Contains("Game ended") || HandLines.Contains("Dealer:")))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(EntractionImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }
                return EntractionImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("Bodog History for Hand #"))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(BodogImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }
                return BodogImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("Hand #") && HandLines.Contains("Started at "))
            {
                if (HandsToSkip.Count > 0)
                {
                    if (HandsToSkip.Contains(UltimateBetImporter.GetGameNumber(HandLines, Filename)))
                        return "SKIP_HAND";
                }
                return UltimateBetImporter.ProcessHand(HandLines, Filename);
            }
            else if ((HandLines.Contains("Texas Hold'em ") || HandLines.Contains("Omaha H"))
                && (HandLines.Contains("Hand #") || HandLines.Contains("hand #")) && HandLines.Contains("ANTES/BLINDS"))
            {
                if (HandsToSkip.Count > 0)
                {
                    string HandNum = OnGameImporter.GetGameNumber(HandLines, Filename);
                    if (HandsToSkip.Contains(HandNum))
                        return "SKIP_HAND";
                }
                // ProcessHand exposes its possibly rewritten input through the static
                // ModifiedHand, so it must be read right after this call; string != compares by
                // value.
                string CurrentHandLines = OnGameImporter.ProcessHand(HandLines, Filename);
                // When the importer changed the text, the rewritten hand is prepended between
                // OGMODSTART and OGMODEND markers, ahead of the processed output.
                if (HandLines != OnGameImporter.ModifiedHand)
                    CurrentHandLines = "OGMODSTART" + OnGameImporter.ModifiedHand + "OGMODEND" + CurrentHandLines;
                return CurrentHandLines;
            }
            else if (HandLines.Contains("***** History for hand "))
            {
                if (HandsToSkip.Count > 0)
                {
                    // The newer OnGame header has its own game-number extractor and processor.
                    string HandNum = OnGameImporter.GetGameNumberNewFormat(HandLines, Filename);
                    if (HandsToSkip.Contains(HandNum))
                        return "SKIP_HAND";
                }
                return OnGameImporter.ProcessHandNewFormat(HandLines, Filename);
            }
            else if (HandLines.Contains("DraculaHoldem Game"))
            {
                if (HandsToSkip.Count > 0)
                {
                    string HandNum = DraculaImporter.GetGameNumber(HandLines, Filename);
                    if (HandsToSkip.Contains(HandNum))
                        return "SKIP_HAND";
                }
                return DraculaImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("<HandDetails SiteName"))
            {
                return HandLines;
            }
            else if (HandLines.Contains("PokerStars Tournament #"))
                return PokerStarsImporter.ProcessSummary(HandLines, Filename);
            else if (HandLines.Contains("PokerTracker 3 Tournament Summary"))
                return GenericImporter.ProcessPT3Summary(HandLines, Filename);
            else if (HandLines.StartsWith("STARS_HTML_SUMMARY"))
                return PokerStarsImporter.ProcessHTMLSummary(HandLines, Filename);
            else if (HandLines.Contains("***** Cassava Tournament Summary *****"))
                return PacificImporter.ProcessCassavaSummary(HandLines, Filename);
            else if (HandLines.Contains("Hand#"))
            {
                if (HandsToSkip.Count > 0)
                {
                    string HandNum = CakeImporter.GetGameNumber(HandLines, Filename);
                    if (HandsToSkip.Contains(HandNum))
                        return "SKIP_HAND";
                }
                return CakeImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("<HISTORY ID="))
            {
                if (HandsToSkip.Count > 0)
                {
                    string HandNum = BossImporter.GetGameNumber(HandLines, Filename);
                    if (HandsToSkip.Contains(HandNum))
                        return "SKIP_HAND";
                }
                return BossImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("<game id="))
            {
                if (HandsToSkip.Count > 0)
                {
                    string HandNum = MergeImporter.GetGameNumber(HandLines, Filename);
                    if (HandsToSkip.Contains(HandNum))
                        return "SKIP_HAND";
                }
                return MergeImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("Starting Hand #"))
            {
                if (HandsToSkip.Count > 0)
                {
                    string HandNum = PkrImporter.GetGameNumber(HandLines, Filename);
                    if (HandsToSkip.Contains(HandNum))
                        return "SKIP_HAND";
                }
                return PkrImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("Everleaf Gaming Game") || HandLines.Contains("Partouche Poker"))
            {
                if (HandsToSkip.Count > 0)
                {
                    string HandNum = EverleafImporter.GetGameNumber(HandLines, Filename);
                    if (HandsToSkip.Contains(HandNum))
                        return "SKIP_HAND";
                }
                return EverleafImporter.ProcessHand(HandLines, Filename);
            }
            else if (HandLines.Contains("Winamax Poker - Tournament summary ") || HandLines.Contains("T14 Poker - Tournament summary "))
                return WinamaxImporter.ProcessSummary(HandLines, Filename);
            else if (HandLines.Contains("Winamax Poker") || HandLines.Contains("T14 Poker"))
            {
                if (HandsToSkip.Count > 0)
                {
                    string HandNum = WinamaxImporter.GetGameNumber(HandLines, Filename);
                    if (HandsToSkip.Contains(HandNum))
                        return "SKIP_HAND";
                }
                return WinamaxImporter.ProcessHand(HandLines, Filename);
            }
            else
               return "SKIP_HAND";
        }

        /// <summary>
        /// Returns the delimiter for the first matching format, or an empty string when none match.
        /// HandLines must be non-null (there is no guard), and Filename is used only by the iPoker
        /// test. Some tests differ from ParseHand: the Full Tilt marker has no trailing space and
        /// there is no separate summary branch, Prima needs flop or dealing lines, and PRIMA.DAT is
        /// checked later with a literal delimiter.
        /// </summary>
        public static string GetHandSplitText(string HandLines, string Filename)
        {
            if (HandLines.Contains("***** Hand History for Game") || HandLines.Contains("***** Hand History For Game"))
                return PartyPokerImporter.HandSplitText;
            else if (HandLines.Contains("BelteLin Exported Tourney Summary:"))
                return "BelteLin Exported Tourney Summary:";
            else if (HandLines.Contains("***** Betfair Poker Hand History"))
                return BetfairImporter.HandSplitText;
            else if (HandLines.Contains("***** Pacific Hand History for Game") || HandLines.Contains("***** Cassava Hand History "))
                return PacificImporter.HandSplitText;
            else if (HandLines.Contains("Full Tilt Poker") || HandLines.Contains("FullTiltPoker Game") || HandLines.Contains("Full Tilt Poker.fr Game") || HandLines.Contains("FullTiltPoker.fr Game"))
                return FullTiltImporter.HandSplitText;
            else if (HandLines.Contains("PokerStars Game #") || HandLines.Contains("POKERSTARS GAME #") || HandLines.Contains("PokerStars Home Game #"))
                return PokerStarsImporter.HandSplitText;
            else if (HandLines.Contains("** Game ID ") && HandLines.Contains("End of game ") && (HandLines.Contains("** Dealing the flop") || HandLines.Contains("** Dealing card to")))
                return PrimaImporter.HandSplitText;
            else if ((HandLines.Contains("<game gamecode=")) || (Filename.ToLower().Contains("ipn_") 
                || Filename.ToLower().Contains("ipoker_hands") || Filename.ToLower().Contains("ipoker_") 
                || Filename.ToLower().Contains("ipn ") || Path.GetFileName(Filename).ToLower().StartsWith("file")
                || Path.GetFileName(Filename).ToLower().StartsWith("handfile") || Path.GetFileName(Filename).ToLower().StartsWith("tournament"))
                && HandLines.Contains("GAME #"))
                return IPokerImporter.HandSplitText; 
            else if (HandLines.Contains("<HAND time=") || HandLines.Contains("EverestPoker Game #") || (HandLines.Contains("<CHAT time=\"") 
                && HandLines.Contains("<SESSION time=\"")))
                return EverestImporter.HandSplitText;
            else if (HandLines.Contains("Stage #") && (HandLines.Contains("*** POCKET CARDS ***") || HandLines.Contains("*** RESULT ***")))
                return AbsoluteImporter.HandSplitText;
            else if (HandLines.Contains("Game #") && HandLines.Contains("----- HOLE CARDS -----"))
                return CryptoImporter.HandSplitText;
            else if (HandLines.Contains("Game #") && HandLines.Contains("Game ended") && HandLines.Contains("Dealer:"))
                return EntractionImporter.HandSplitText;
            else if (HandLines.Contains("Bodog History for Hand #"))
                return BodogImporter.HandSplitText;
            else if (HandLines.Contains("Hand #") && HandLines.Contains("Started at "))
                return UltimateBetImporter.HandSplitText;
            else if (HandLines.Contains("PRIMA.DAT"))
                return "----PRIMA.DAT----";
            else if ((HandLines.Contains("Texas Hold'em ") || HandLines.Contains("Omaha Hold'em") || HandLines.Contains("Omaha Hi")) && (HandLines.Contains("Hand #") || HandLines.Contains("hand #")) && HandLines.Contains("ANTES/BLINDS"))
                return OnGameImporter.HandSplitText;
            else if (HandLines.Contains("***** History for hand "))
                return OnGameImporter.HandSplitTextNewFormat;
            else if (HandLines.Contains("<HandDetails SiteName"))
            {
                // XML hand-detail files are split at each XML declaration.
                return "<?xml version";
            }
            else if (HandLines.Contains("DraculaHoldem Game"))
            {
                return DraculaImporter.HandSplitText;
            }
            else if (HandLines.Contains("PokerStars Tournament #"))
                return "PokerStars Tournament #";
            else if (HandLines.Contains("PokerTracker 3 Tournament Summary"))
                return "PokerTracker 3 Tournament Summary";
            else if (HandLines.Contains("***** Cassava Tournament Summary *****"))
                return "***** Cassava Tournament Summary *****";
            else if (HandLines.ToLower().Contains("<th>tourney</th>") || HandLines.ToLower().Contains("<title>tourneys:"))
                return "<tr||<TR";
            else if (HandLines.Contains("Hand#"))
                return CakeImporter.HandSplitText;
            else if (HandLines.Contains("<HISTORY ID="))
                return BossImporter.HandSplitText;
            else if (HandLines.Contains("<game id="))
                return MergeImporter.HandSplitText;
            else if (HandLines.Contains("Starting Hand #"))
                return PkrImporter.HandSplitText;
            else if (HandLines.Contains("Everleaf Gaming Game") || HandLines.Contains("Partouche Poker"))
                return EverleafImporter.HandSplitText;
            else if (HandLines.Contains("Winamax Poker") || HandLines.Contains("T14 Poker"))
                return WinamaxImporter.HandSplitText;
            else
                return "";
        }
    }
}
