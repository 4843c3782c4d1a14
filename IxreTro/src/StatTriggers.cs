/*
 * Loads stat-trigger rules from an XML file and turns one player's aggregated counts into an HTML
 * summary grouped by category. InitializeFromFile reads the Rules attributes and builds one
 * StatTriggerStat per Stat element into the shared stats list. GetTriggerData iterates that list,
 * so it only produces output after a successful load. For each stat, GetTriggerData picks an
 * opportunities/actions pair, either from the general row or from per-street post-flop rows.
 * AnalyzeStat then blends small samples toward the stat's average and picks a coloured range. Both
 * public methods swallow every exception.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Linq;

namespace IxreTro
{
    public class StatTriggers
    {

        /// <summary>
        /// Any failure is caught and ignored: a missing file, bad XML, a missing Rules element or
        /// attribute, or non-numeric player counts. The fields set before the failure keep their
        /// values. The stats list is never cleared here, so each call appends to what earlier calls
        /// loaded.
        /// </summary>
        public void InitializeFromFile(string Filename)
        {
            try
            {
                // Stored before loading, so the name is kept even when Load throws.
                filename = Filename;
                XmlDocument xmldoc = new XmlDocument();

                xmldoc.Load(filename);

                // SelectSingleNode returns null when no Rules element exists, and the following
                // Attributes access throws, which ends the load before any stats are read.
                this.gameType = xmldoc.SelectSingleNode("//Rules").Attributes["GameType"].Value.ToString();
                // Case-insensitive: "y" or "Y" gives true, and any other value gives false.
                this.isCashGame = xmldoc.SelectSingleNode("//Rules").Attributes["Cash"].Value.ToString().ToUpper() == "Y";
                this.minPlayers = Int32.Parse(xmldoc.SelectSingleNode("//Rules").Attributes["MinPlayers"].Value.ToString());
                this.maxPlayers = Int32.Parse(xmldoc.SelectSingleNode("//Rules").Attributes["MaxPlayers"].Value.ToString());

                // Now read the stats
                XmlNodeList stats = xmldoc.SelectNodes("//Stat");
                StatTriggerStat sts;
                foreach (XmlNode nd in stats)
                {
                    sts = new StatTriggerStat();
                    sts.LoadWithXMLNode(nd);

                    // Each stat is added after its own node has been parsed, so stats before a
                    // failing node remain in the list.
                    this.stats.Add(sts);
                }


            }
            catch { }

        }

        /// <summary>
        /// Only the first row of GeneralData is read, and each named column must exist and hold an
        /// integer. PostFlopData supplies one row per street code. Any exception while the counts
        /// are parsed or the stats are built leaves the builder empty, so the result is "".
        /// </summary>
        public string GetTriggerData(DataTable GeneralData, DataTable PostFlopData)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // Setup the data
                int TotalHands = Int32.Parse(GeneralData.Rows[0]["TotalHands"].ToString());
                // Each value goes through ToString before Int32.Parse, so a DBNull cell becomes ""
                // and throws, which abandons the whole summary.
                int VPIPHands = Int32.Parse(GeneralData.Rows[0]["VPIPHands"].ToString());
                int PFRHands = Int32.Parse(GeneralData.Rows[0]["PFRHands"].ToString());
                int _3BetSits = Int32.Parse(GeneralData.Rows[0]["CouldThreeBet"].ToString());
                int _3BetActions = Int32.Parse(GeneralData.Rows[0]["DidThreeBet"].ToString());
                int _Squeezes_S = Int32.Parse(GeneralData.Rows[0]["CouldSqueeze"].ToString());
                int _Squeezes = Int32.Parse(GeneralData.Rows[0]["DidSqueeze"].ToString());
                int _FacingTB = Int32.Parse(GeneralData.Rows[0]["FacedThreeBetPreflop"].ToString());
                int _TBCall = Int32.Parse(GeneralData.Rows[0]["CalledThreeBetPreflop"].ToString());
                int _TBRaise = Int32.Parse(GeneralData.Rows[0]["RaisedThreeBetPreflop"].ToString());
                int _TBFold = Int32.Parse(GeneralData.Rows[0]["FoldedToThreeBetPreflop"].ToString());
                int _FacingFB = Int32.Parse(GeneralData.Rows[0]["FacedFourBetPreflop"].ToString());
                int _FBCall = Int32.Parse(GeneralData.Rows[0]["CalledFourBetPreflop"].ToString());
                int _FBRaise = Int32.Parse(GeneralData.Rows[0]["RaisedFourBetPreflop"].ToString());
                int _FBFold = Int32.Parse(GeneralData.Rows[0]["FoldedToFourBetPreflop"].ToString());
                
                int _FlopCBetS = Int32.Parse(GeneralData.Rows[0]["FlopContinuationBetPossible"].ToString());
                int _FlopCBet = Int32.Parse(GeneralData.Rows[0]["FlopContinuationBetMade"].ToString());
                int _TurnCBetS = Int32.Parse(GeneralData.Rows[0]["TurnContinuationBetPossible"].ToString());
                int _TurnCBet = Int32.Parse(GeneralData.Rows[0]["TurnContinuationBetMade"].ToString());
                int _RiverCBetS = Int32.Parse(GeneralData.Rows[0]["RiverContinuationBetPossible"].ToString());
                int _RiverCBet = Int32.Parse(GeneralData.Rows[0]["RiverContinuationBetMade"].ToString());

                int _FacingFlopCBetS = Int32.Parse(GeneralData.Rows[0]["FacingFlopContinuationBet"].ToString());
                int _FlopCBetCallS = Int32.Parse(GeneralData.Rows[0]["CalledFlopContinuationBet"].ToString());
                int _FlopCBetRaiseS = Int32.Parse(GeneralData.Rows[0]["RaisedFlopContinuationBet"].ToString());
                int _FlopCBetFoldS = Int32.Parse(GeneralData.Rows[0]["FoldedToFlopContinuationBet"].ToString());
                int _FacingTurnCBetS = Int32.Parse(GeneralData.Rows[0]["FacingTurnContinuationBet"].ToString());
                int _TurnCBetCallS = Int32.Parse(GeneralData.Rows[0]["CalledTurnContinuationBet"].ToString());
                int _TurnCBetRaiseS = Int32.Parse(GeneralData.Rows[0]["RaisedTurnContinuationBet"].ToString());
                int _TurnCBetFoldS = Int32.Parse(GeneralData.Rows[0]["FoldedToTurnContinuationBet"].ToString());
                int _FacingRiverCBetS = Int32.Parse(GeneralData.Rows[0]["FacingRiverContinuationBet"].ToString());
                int _RiverCBetCallS = Int32.Parse(GeneralData.Rows[0]["CalledRiverContinuationBet"].ToString());
                int _RiverCBetRaiseS = Int32.Parse(GeneralData.Rows[0]["RaisedRiverContinuationBet"].ToString());
                int _RiverCBetFoldS = Int32.Parse(GeneralData.Rows[0]["FoldedToRiverContinuationBet"].ToString());

                // Now for the post flop
                Dictionary<string, StatTriggerPostFlopAction> PFA = new Dictionary<string, StatTriggerPostFlopAction>();
                int iStreet;
                StatTriggerPostFlopAction local_PFA;
                foreach (DataRow dr in PostFlopData.Rows)
                {
                    // The street code is taken by column position (index 1), not by name.
                    iStreet = Int32.Parse(dr[1].ToString());
                    // The row is kept when the code is below 10, between 24 and 29, or between 34
                    // and 40 inclusive. For example, 5 and 26 are kept, while 12 and 30 are
                    // skipped.
                    if ((iStreet >= 10 && (iStreet < 24 || iStreet > 29) && (iStreet < 34 || iStreet > 40)) == false)
                    {
                        local_PFA = new StatTriggerPostFlopAction();
                        local_PFA.CheckFold = Int32.Parse(dr["CheckFold"].ToString());
                        local_PFA.CheckRaise = Int32.Parse(dr["CheckRaise"].ToString());
                        local_PFA.CheckCall = Int32.Parse(dr["CheckCall"].ToString());
                        local_PFA.vsBetFold = Int32.Parse(dr["Fold"].ToString());
                        local_PFA.vsBetRaise = Int32.Parse(dr["Raise"].ToString());
                        local_PFA.vsBetCall = Int32.Parse(dr["Call"].ToString());
                        local_PFA.BetFold = Int32.Parse(dr["BetFold"].ToString());
                        local_PFA.BetRaise = Int32.Parse(dr["BetRaise"].ToString());
                        local_PFA.BetCall = Int32.Parse(dr["BetCall"].ToString());
                        local_PFA.RaiseFold = Int32.Parse(dr["RaiseFold"].ToString());
                        local_PFA.RaiseRaise = Int32.Parse(dr["RaiseRaise"].ToString());
                        local_PFA.RaiseCall = Int32.Parse(dr["RaiseCall"].ToString());
                        local_PFA.Bets = Int32.Parse(dr["Bet"].ToString());
                        local_PFA.Checks = Int32.Parse(dr["Checks"].ToString());
                        local_PFA.BetUnopened = Int32.Parse(dr["BetUnopenedInPosition"].ToString());
                        local_PFA.CouldBetUnopened = Int32.Parse(dr["UnopenedInPosition"].ToString());
                        local_PFA.TotalBetsRaises = Int32.Parse(dr["TotalBets"].ToString());
                        local_PFA.TotalCalls = Int32.Parse(dr["TotalCalls"].ToString());
                        local_PFA.BetOrRaise = Int32.Parse(dr["BetOrRaise"].ToString());
                        local_PFA.Count = Int32.Parse(dr["Count"].ToString());

                        // These four totals are derived from the three outcome counts. The stat
                        // branches below rebuild the same sums inline instead of reading these
                        // fields.
                        local_PFA.TotalChecks = local_PFA.CheckFold + local_PFA.CheckCall + local_PFA.CheckRaise;
                        local_PFA.TotalvsBets = local_PFA.vsBetFold + local_PFA.vsBetCall + local_PFA.vsBetRaise;
                        local_PFA.TotalBets = local_PFA.BetFold + local_PFA.BetCall + local_PFA.BetRaise;
                        local_PFA.TotalRaises = local_PFA.RaiseFold + local_PFA.RaiseCall + local_PFA.RaiseRaise;
                        
                        // Keyed by street description. If two kept codes map to the same
                        // description, Add throws and the method returns an empty string.
                        PFA.Add(CommonFunctions.GetStreetDescription(iStreet), local_PFA);
                    }
                }


                Dictionary<string, string> retData = new Dictionary<string, string>();
                string strRet;
                string strAppend;
                foreach (StatTriggerStat sts in this.stats)
                {
                    strRet = "";
                    // AnalyzeStat takes the opportunity count first and the action count second.
                    // Each case follows that order, for example FoldTo3Bet = (faced three-bets,
                    // folded to them).
                    switch (sts.Name)
                    {
                        case "VPIP":
                            strRet = AnalyzeStat(TotalHands, VPIPHands, sts);
                            break;
                        case "PFR":
                            strRet = AnalyzeStat(TotalHands, PFRHands, sts);
                            break;
                        case "3Bet":
                            strRet = AnalyzeStat(_3BetSits, _3BetActions, sts);
                            break;
                        case "Squeeze":
                            strRet = AnalyzeStat(_Squeezes_S, _Squeezes, sts);
                            break;
                        case "FoldTo3Bet":
                            strRet = AnalyzeStat(_FacingTB, _TBFold, sts);
                            break;
                        case "Call3Bet":
                            strRet = AnalyzeStat(_FacingTB, _TBCall, sts);
                            break;
                        case "Raise3Bet":
                            strRet = AnalyzeStat(_FacingTB, _TBRaise, sts);
                            break;
                        case "FoldTo4Bet":
                            strRet = AnalyzeStat(_FacingFB, _FBFold, sts);
                            break;
                        case "Call4Bet":
                            strRet = AnalyzeStat(_FacingFB, _FBCall, sts);
                            break;
                        case "Raise4Bet":
                            strRet = AnalyzeStat(_FacingFB, _FBRaise, sts);
                            break;
                        case "FlopCBet":
                            strRet = AnalyzeStat(_FlopCBetS, _FlopCBet, sts);
                            break;
                        case "TurnCBet":
                            strRet = AnalyzeStat(_TurnCBetS, _TurnCBet, sts);
                            break;
                        case "RiverCBet":
                            strRet = AnalyzeStat(_RiverCBetS, _RiverCBet, sts);
                            break;
                        case "FoldFlopCBet":
                            strRet = AnalyzeStat(_FacingFlopCBetS, _FlopCBetFoldS, sts);
                            break;
                        case "FoldTurnCBet":
                            strRet = AnalyzeStat(_FacingTurnCBetS, _TurnCBetFoldS, sts);
                            break;
                        case "FoldRiverCBet":
                            strRet = AnalyzeStat(_FacingRiverCBetS, _RiverCBetFoldS, sts);
                            break;
                        default:
                            // Names here have the form "<street>.<action>". The street is the text
                            // before the first dot and must match a GetStreetDescription key from
                            // PFA. The suffixes cannot overlap, because each starts with a dot
                            // (".Raise" does not match "X.RaiseRaise"). For example, "Flop.Bet"
                            // with Bets 30 and Checks 70 calls AnalyzeStat(100, 30).
                            if (sts.Name.EndsWith(".Bet"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    // Opportunities are all bet-or-check decisions on that street.
                                    strRet = AnalyzeStat(PFA[strAppend].Bets + PFA[strAppend].Checks,
                                        PFA[strAppend].Bets, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".BetInPosition"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    // Uses the in-position unopened counts rather than all bets.
                                    strRet = AnalyzeStat(PFA[strAppend].CouldBetUnopened,
                                        PFA[strAppend].BetUnopened, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".BetFold"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    // The denominator is every recorded response (fold, call,
                                    // raise) after the player's own bet. The BetRaise and BetCall
                                    // branches below share it.
                                    strRet = AnalyzeStat(PFA[strAppend].BetCall + PFA[strAppend].BetRaise + PFA[strAppend].BetFold,
                                        PFA[strAppend].BetFold, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".BetRaise"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    strRet = AnalyzeStat(PFA[strAppend].BetCall + PFA[strAppend].BetRaise + PFA[strAppend].BetFold,
                                        PFA[strAppend].BetRaise, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".BetCall"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    strRet = AnalyzeStat(PFA[strAppend].BetCall + PFA[strAppend].BetRaise + PFA[strAppend].BetFold,
                                        PFA[strAppend].BetCall, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".CheckFold"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    // Check-fold and check-raise share the three check outcomes as
                                    // their denominator.
                                    strRet = AnalyzeStat(PFA[strAppend].CheckCall + PFA[strAppend].CheckRaise + PFA[strAppend].CheckFold,
                                        PFA[strAppend].CheckFold, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".CheckRaise"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    strRet = AnalyzeStat(PFA[strAppend].CheckCall + PFA[strAppend].CheckRaise + PFA[strAppend].CheckFold,
                                        PFA[strAppend].CheckRaise, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".Fold"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    // The three ".Fold", ".Raise" and ".Call" branches measure
                                    // responses to a bet, out of vsBetFold + vsBetCall +
                                    // vsBetRaise.
                                    strRet = AnalyzeStat(PFA[strAppend].vsBetCall + PFA[strAppend].vsBetRaise + PFA[strAppend].vsBetFold,
                                        PFA[strAppend].vsBetFold, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".Raise"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    strRet = AnalyzeStat(PFA[strAppend].vsBetCall + PFA[strAppend].vsBetRaise + PFA[strAppend].vsBetFold,
                                        PFA[strAppend].vsBetRaise, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".Call"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    strRet = AnalyzeStat(PFA[strAppend].vsBetCall + PFA[strAppend].vsBetRaise + PFA[strAppend].vsBetFold,
                                        PFA[strAppend].vsBetCall, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".RaiseFold"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    // The RaiseFold and RaiseRaise branches use the three outcomes
                                    // after the player's own raise as their denominator.
                                    strRet = AnalyzeStat(PFA[strAppend].RaiseCall + PFA[strAppend].RaiseRaise + PFA[strAppend].RaiseFold,
                                        PFA[strAppend].RaiseFold, sts);
                                }
                            }
                            else if (sts.Name.EndsWith(".RaiseRaise"))
                            {
                                strAppend = sts.Name.Substring(0, sts.Name.IndexOf("."));
                                if (PFA.ContainsKey(strAppend))
                                {
                                    strRet = AnalyzeStat(PFA[strAppend].RaiseCall + PFA[strAppend].RaiseRaise + PFA[strAppend].RaiseFold,
                                        PFA[strAppend].RaiseRaise, sts);
                                }
                            }
                            // An unknown name, or a street with no PFA row, leaves strRet empty,
                            // so the stat is silently dropped.
                            break;
                    }


                    // strRet is also empty when AnalyzeStat had fewer than two opportunities or no
                    // range contained the percentage. In those cases no category header is created
                    // for that stat.
                    if (strRet != "")
                    {
                        // Got the ret...
                        if (!retData.ContainsKey(sts.Category))
                            retData.Add(sts.Category, "");

                        // Entries in a category are concatenated, each preceded by an empty spacer
                        // span. Each entry ends with its own line break from AnalyzeStat.
                        retData[sts.Category] += "<span width=\"50\" ></span>" + strRet;

                    }
                }

                foreach (KeyValuePair<string, string> pair in retData)
                {
                    // Each category appears once, as a bold navy heading followed by all its
                    // entries.
                    sb.Append("<b><font color=\"Navy\" >" + pair.Key + "</font></b><br/>" + pair.Value);
                }

            }
            catch { }

            

            // The summary is empty if an exception occurred before the final loop, or if no stat
            // produced a line.
            return sb.ToString();

        }

















        /// <summary>
        /// Set by each InitializeFromFile call, even when loading then fails.
        /// </summary>
        private string filename;
        private string gameType;
        private bool isCashGame;
        private int minPlayers;
        private int maxPlayers;

        /// <summary>
        /// Filled by InitializeFromFile and read in order by GetTriggerData.
        /// </summary>
        private List<StatTriggerStat> stats = new List<StatTriggerStat>();


        /// <summary>
        /// Returns "" when Denom is below 2 or no range matches. When Denom is smaller than the
        /// stat's Samplesize, the missing observations are filled at the configured Average. For
        /// example, with Samplesize 50, Average 20, Denom 10 and Numer 5: dpct = 5 + 40 × 0.2 = 13,
        /// diff = 50, and pct = 26. The range is chosen by 26%, while the text shows the raw 5 / 10
        /// for 50.0%.
        /// </summary>
        private static string AnalyzeStat(int Denom, int Numer, StatTriggerStat STS)
        {
            if (Denom >= 2)
            {
                double dpct = 0;
                int diff = 0;
                // When Samplesize is at most Denom, the raw counts are used unchanged.
                if (Denom < STS.Samplesize)
                {
                    dpct = Numer + (STS.Samplesize - Denom) * STS.Average / 100d;
                    diff = STS.Samplesize;
                }
                else
                {
                    dpct = Numer;
                    diff = Denom;
                }

                // diff is never zero here, because it is either Denom (at least 2) or a Samplesize
                // larger than Denom.
                double pct = dpct * 100 / diff;
                // Ranges are tested in list order with inclusive bounds, so the first range that
                // matches wins when ranges overlap. A value falling in a gap between ranges (for
                // example 25.5 between 0–25 and 26–100) matches none.
                foreach (StatRange sr in STS.SRList)
                {
                    if (pct >= sr.MinValue && pct <= sr.MaxValue)
                    {
                        // The percentage shown is the unblended Numer/Denom to one decimal place;
                        // the blend only decides the colour and description.
                        return "<b>" + sr.Description + ": </b><font color=\"" + sr.RangeColor +
                            "\">" + Numer + " / " + Denom + " for " + ((double)Numer * 100 / Denom).ToString("0.0") +
                            "%</font> (avg " + STS.Average.ToString("0.0") + "%)<br/>";
                    }
                }
            }

            return "";
        }

    }


}
