using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;

namespace IxreTro
{
  /// <summary>
  /// PokerStars hands are in the common text format, so GenericImporter parses them.
  /// </summary>
  public class PokerStarsImporter
  {
    public static string HandSplitText
    {
      get { return "PokerStars Game #||PokerStars Home Game #"; }
    }

    /// <summary>
    /// Hyper turbo prizes, rows {buy-in, fee, prize, prize}, ended by a row whose first column is 0 (read by
    /// Hand.GetSngPrizes). No structure is known here yet, so each holds only the ending row.
    /// </summary>
    public static decimal[,] HyperTurboPrizes = new decimal[,] { { 0, 0, 0, 0 } };
    public static decimal[,] HyperTurboPrizes2Paid = new decimal[,] { { 0, 0, 0, 0 } };

    private static string GetHeaderMarker(string Hand)
    {
      foreach (string marker in new string[] { "PokerStars Game #", "PokerStars Home Game #", "POKERSTARS GAME #" })
        if (Hand.Contains(marker))
          return marker;
      return "PokerStars Game #";
    }

    public static string GetGameNumber(string Hand, string Filename)
    {
      return CommonFunctions.GetBetween(Hand, GetHeaderMarker(Hand), ":", false);
    }

    public static string ProcessHand(string Hand, string Filename)
    {
      return GenericImporter.ProcessPTExportHand(Hand, Filename, "Poker Stars", GetHeaderMarker(Hand));
    }

    /// <summary>
    /// The same parse as ProcessHand, returned as HandLines (a Seat line carries the seat in Amount and the
    /// stack in Cards) and a HandDetailSection; "Parser_Version_2" on success, otherwise ProcessHand's result.
    /// </summary>
    public static string ProcessHandVersion2(string Hand, string Filename, out List<HandLine> handLines, out HandDetailSection handDetailSection)
    {
      handLines = new List<HandLine>();
      handDetailSection = new HandDetailSection();
      string result = ProcessHand(Hand, Filename);
      if (!result.StartsWith("<"))
        return result;

      XmlDocument doc = new XmlDocument();
      doc.LoadXml(result);
      XmlElement hd = doc.DocumentElement;
      handDetailSection.SiteName = hd.GetAttribute("SiteName");
      handDetailSection.GameNumber = hd.GetAttribute("GameNumber");
      handDetailSection.ThePokerGame = CommonFunctions.GetPokerGameFromString(hd.GetAttribute("PokerGame"));
      handDetailSection.ThePokerGameType = CommonFunctions.GetPokerGameTypeFromString(hd.GetAttribute("PokerGameType"));
      handDetailSection.BigBlindAmount = decimal.Parse(hd.GetAttribute("BigBlindAmount"));
      handDetailSection.SmallBlindAmount = decimal.Parse(hd.GetAttribute("SmallBlindAmount"));
      handDetailSection.Ante = decimal.Parse(hd.GetAttribute("Ante"));
      handDetailSection.HandDate = DateTime.Parse(hd.GetAttribute("HandDate"));
      handDetailSection.TableName = hd.GetAttribute("TableName");
      handDetailSection.RealMoney = bool.Parse(hd.GetAttribute("RealMoney"));
      handDetailSection.IsTourney = bool.Parse(hd.GetAttribute("IsTourney"));
      handDetailSection.TourneyBuyin = decimal.Parse(hd.GetAttribute("TourneyBuyin"));
      handDetailSection.TourneyEntryFee = decimal.Parse(hd.GetAttribute("TourneyEntryFee"));
      handDetailSection.TourneyBounty = decimal.Parse("0" + hd.GetAttribute("TourneyBounty"));
      handDetailSection.TourneyNumber = hd.GetAttribute("TourneyNumber");
      handDetailSection.TourneyType = hd.GetAttribute("TourneyType");
      handDetailSection.TourneyTables = int.Parse(hd.GetAttribute("TourneyTables"));
      handDetailSection.TourneySize = int.Parse(hd.GetAttribute("TourneySize"));
      handDetailSection.TourneySpeed = int.Parse(hd.GetAttribute("TourneySpeed"));
      handDetailSection.ButtonSeat = int.Parse(hd.GetAttribute("ButtonSeat"));
      handDetailSection.MaxTableSeats = int.Parse(hd.GetAttribute("MaxSeats"));
      handDetailSection.Currency = CommonFunctions.GetCurrencyFromString(hd.GetAttribute("Currency"));
      foreach (XmlElement line in hd.SelectNodes("DetailLines/DetailLine"))
      {
        if (line.GetAttribute("Action") == "Seat")
          handLines.Add(new HandLine(line.GetAttribute("PlayerName"), "Seat", decimal.Parse(line.GetAttribute("SeatNumber")), line.GetAttribute("StackSize")));
        else
          handLines.Add(new HandLine(line.GetAttribute("PlayerName"), line.GetAttribute("Action"),
            decimal.Parse("0" + line.GetAttribute("Amount")), line.GetAttribute("Cards")));
      }
      return "Parser_Version_2";
    }

    /// <summary>
    /// A "PokerStars Tournament #" text summary.
    /// </summary>
    public static string ProcessSummary(string Hand, string Filename)
    {
      return GenericImporter.ProcessSummary(Hand, "Poker Stars");
    }

    /// <summary>
    /// One row of a tourneys HTML page, prefixed "STARS_HTML_SUMMARY", with the cells: tourney number, start
    /// date, game, buy-in ("$10+$1"), entries, player, place, won. Any other row (headings) is skipped.
    /// </summary>
    public static string ProcessHTMLSummary(string Hand, string Filename)
    {
      System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
      List<string> cells = new List<string>();
      foreach (Match m in Regex.Matches(Hand, "<td[^>]*>(.*?)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        cells.Add(HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]*>", "")).Trim());
      DateTime start;
      if (cells.Count < 8 || !Regex.IsMatch(cells[0], @"^\d+$") || !DateTime.TryParse(cells[1], out start))
        return "SKIP_HAND";

      HandDetails details = new HandDetails();
      details.SiteName = "Poker Stars";
      details.IsTourney = true;
      details.IsRealMoney = true;
      details.TourneyType = "";
      details.TourneyNumber = cells[0];
      string[] buyin = cells[3].Split('+', '/');
      details.TourneyBuyin = GenericImporter.Amount(buyin[0]);
      if (buyin.Length > 1)
        details.TourneyEntryFee = GenericImporter.Amount(buyin[buyin.Length - 1]);
      details.TourneySize = (int)GenericImporter.Amount(cells[4]);
      GenericImporter.SetSummaryGame(cells[2], ref details);

      List<HandLine> lines = new List<HandLine>();
      lines.Add(new HandLine(cells[5], "TourneyFinished", GenericImporter.Amount(cells[6]), ""));
      if (GenericImporter.Amount(cells[7]) > 0)
        lines.Add(new HandLine(cells[5], "TourneyWinnings", GenericImporter.Amount(cells[7]), ""));
      return GenericImporter.SummaryXml(details, start, start, lines);
    }
  }
}
