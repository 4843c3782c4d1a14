using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace IxreTro
{
  /// <summary>
  /// Reads hands in the common text format ("&lt;Site&gt; Game #n: Hold'em No Limit ($0.10/$0.25) - 2010/07/09
  /// 16:37:52 ET", "Seat 1: name ($10 in chips)", "name: raises $1 to $2", "*** FLOP *** [..]", "*** SUMMARY ***")
  /// and the text tourney summaries.
  /// </summary>
  public class GenericImporter : BaseImporter
  {
    // Set before the constructor runs, because BaseImporter calls Import before any subclass field is set.
    private static string siteName = "", headerMarker = "";

    /// <summary>
    /// The name is matched lazily up to the first ": " that is followed by a verb. The rest keeps
    /// its leading space, and ReadAction relies on that for " small blind" and " to ".
    /// </summary>
    private static readonly Regex ActionRegex = new Regex("^(.+?): (folds|checks|calls|bets|raises|posts|shows)(.*)$");
    /// <summary>
    /// Takes the first run of digits, with optional thousands commas and decimals. A minus sign is
    /// never part of the match, so amounts read here are never negative.
    /// </summary>
    private static readonly Regex AmountRegex = new Regex(@"[0-9][0-9,]*(\.[0-9]+)?");
    /// <summary>
    /// Month, day and hour may have one or two digits, matching the "yyyy/M/d H:mm:ss" format that
    /// LastDate parses with.
    /// </summary>
    private static readonly Regex DateRegex = new Regex(@"\d{4}/\d{1,2}/\d{1,2} \d{1,2}:\d{2}:\d{2}");
    /// <summary>
    /// Group 1 is the place and group 2 the name, without a trailing bracketed part. Group 3 is the
    /// text after the comma, or empty when there is no comma.
    /// </summary>
    private static readonly Regex FinishRegex = new Regex(@"^(\d+): (.+?)(?: \([^()]*\))?(?:,(.*))?$");

    public GenericImporter(string Hand)
      : base(Hand)
    {
    }

    public static string ProcessPTExportHand(string Hand, string Filename, string SiteName, string HeaderMarker)
    {
      // These statics keep their values between calls, so both must be set again on every call
      // before the constructor runs Import.
      siteName = SiteName;
      headerMarker = HeaderMarker;
      return new GenericImporter(Hand).ToString();
    }

    protected override string Import()
    {
      HD.SiteName = siteName;
      HD.TourneyType = "";
      bool summary = false;
      // Removing "\r" first lets files with either line ending split the same way.
      foreach (string rawLine in Hand.Replace("\r", "").Split('\n'))
      {
        string line = rawLine.Trim();
        Match m;
        // Only a marker line seen while GameNumber is still null is read as the header. Later
        // lines holding the marker fall through to the other branches.
        if (line.Contains(headerMarker) && HD.GameNumber == null)
        {
          string result = ReadHeader(line);
          if (result != null)
            return result;
        }
        else if (line.StartsWith("Table '"))
        {
          // 7 is the length of "Table '". The name runs to the last apostrophe, so an apostrophe
          // inside the name is kept.
          HD.TableName = CommonFunctions.FixTableName(line.Substring(7, line.LastIndexOf('\'') - 7));
          // The "0" prefix makes an empty result parse as seat 0 instead of throwing.
          HD.ButtonSeat = int.Parse("0" + CommonFunctions.GetBetween(line, "Seat #", " ", false));
          m = Regex.Match(line, @" (\d+)-max");
          if (m.Success)
            HD.MaxTableSeats = int.Parse(m.Groups[1].Value);
        }
        else if (summary)
        {
          // After the summary marker, only mucked cards are read. The optional bracket drops a
          // role such as "(button)" from the name.
          if ((m = Regex.Match(line, @"^Seat \d+: (.+?)(?: \([^()]*\))? mucked \[")).Success)
            Add(m.Groups[1].Value, "Mucks", 0, Cards(line));
        }
        else if (line.StartsWith("Seat ") && line.Contains(" in chips"))
        {
          // The bracket is searched backwards from " in chips", so a name that contains " (" is
          // still cut at the right place.
          int colon = line.IndexOf(": "), chips = line.LastIndexOf(" in chips"), open = line.LastIndexOf(" (", chips);
          PlayerSeat seat = new PlayerSeat();
          // 5 is the length of "Seat ".
          seat.SeatNumber = int.Parse(line.Substring(5, colon - 5));
          seat.PlayerName = line.Substring(colon + 2, open - colon - 2);
          // "$1,000 in chips)" gives 1000, the first number after the bracket.
          seat.StackSize = Amount(line.Substring(open + 2));
          playersAtSeats[seat.SeatNumber] = seat;
          playerStackSizes[seat.PlayerName] = seat.StackSize;
          // These zero entries register the player. An action line is only read for a name already
          // in playerPutInThisHand, so actions by names with no seat line are ignored.
          playerPutInThisStreet[seat.PlayerName] = 0;
          playerPutInThisHand[seat.PlayerName] = 0;
        }
        else if (line.StartsWith("*** "))
        {
          // The blinds belong to the preflop street; only the later streets start a new total.
          if (line.StartsWith("*** HOLE CARDS ***"))
            Add(null, "DealingDownCards", 0, null);
          else
          {
            // The keys are copied so the dictionary is not being enumerated while its values are
            // written.
            foreach (string name in new List<string>(playerPutInThisStreet.Keys))
              playerPutInThisStreet[name] = 0;
            if (line.StartsWith("*** FLOP ***"))
              Add(null, "DealingFlop", 0, Cards(line));
            else if (line.StartsWith("*** TURN ***"))
              Add(null, "DealingTurn", 0, Cards(line));
            else if (line.StartsWith("*** RIVER ***"))
              Add(null, "DealingRiver", 0, Cards(line));
            else if (line.StartsWith("*** SUMMARY ***"))
              summary = true;
          }
        }
        else if (line.StartsWith("Dealt to ") && line.Contains(" ["))
          Add(CommonFunctions.GetBetween(line, "Dealt to ", " [", false), "HeroCards", 0, Cards(line));
        else if (line.StartsWith("Uncalled bet (") && line.Contains(" returned to "))
          Put(line.Substring(line.IndexOf(" returned to ") + 13), "Returned", -Amount(line));
        else if ((m = Regex.Match(line, "^(.+?) collected (.+) from ")).Success)
          Add(m.Groups[1].Value, "Wins", Amount(m.Groups[2].Value), null);
        else if ((m = Regex.Match(line, "^(.+?) (finished the tournament in (\\d+)|wins the tournament)(.*)$")).Success)
        {
          // "wins the tournament" has no group 3, so the winner is given place 1.
          Add(m.Groups[1].Value, "TourneyFinished", m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 1, null);
          if (m.Groups[4].Value.Contains(" receive"))
            Add(m.Groups[1].Value, "TourneyWinnings", Amount(m.Groups[4].Value.Substring(m.Groups[4].Value.IndexOf(" receive"))), null);
        }
        else if ((m = ActionRegex.Match(line)).Success && playerPutInThisHand.ContainsKey(m.Groups[1].Value))
          ReadAction(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value);
      }

      // A header without a "(sb/bb)" bracket leaves the big blind at 0, and the hand is reported
      // as a parse error.
      if (HD.BigBlindAmount == 0)
        return "Parsing Error";
      // A hand with fewer than two seated players yields an empty result, not an error.
      if (playersAtSeats.Count < 2)
        return "";
      if (HD.IsTourney)
      {
        HD.TourneyTables = 1;
        HD.TourneySpeed = 2;
        // This estimates the field from the chips at this table, counting 1500 per player.
        // Example: nine stacks totalling 13500 give 9. Convert.ToInt32 rounds to the nearest
        // integer, with ties going to even.
        HD.TourneySize = System.Convert.ToInt32(playersAtSeats.Values.Sum(s => s.StackSize) / 1500);
      }
      return null;
    }

    private string ReadHeader(string line)
    {
      // The game number is the text between the marker and the next ":".
      HD.GameNumber = CommonFunctions.GetBetween(line, headerMarker, ":", false);
      // "Omaha Hi/Lo" must be tested before "Omaha", since the second is contained in the first.
      if (line.Contains("Hold'em"))
        HD.ThePokerGame = PokerGame.TexasHoldem;
      else if (line.Contains("Omaha Hi/Lo"))
        HD.ThePokerGame = PokerGame.OmahaHiLo;
      else if (line.Contains("Omaha"))
        HD.ThePokerGame = PokerGame.Omaha;
      else
        return "INVALID_GAME";
      // Anything that is neither No Limit nor Pot Limit is taken as limit.
      if (line.Contains("No Limit"))
        HD.ThePokerGameType = PokerGameType.NLHoldem;
      else if (line.Contains("Pot Limit"))
        HD.ThePokerGameType = PokerGameType.PLHoldem;
      else
        HD.ThePokerGameType = PokerGameType.LIMHoldem;

      if (line.Contains("€") || line.Contains(" EUR"))
        HD.Currency = CurrencyType.Currency_Euro;
      else if (line.Contains("£") || line.Contains(" GBP"))
        HD.Currency = CurrencyType.Currency_GBP;
      // Play money has no currency sign; a freeroll has none either but is real.
      HD.IsRealMoney = line.IndexOfAny(new char[] { '$', '€', '£' }) >= 0 || line.Contains("Freeroll");
      if (!HD.IsRealMoney)
        return "INVALID_GAME";

      if (line.Contains("Tournament #"))
      {
        HD.IsTourney = true;
        HD.TourneyNumber = CommonFunctions.GetBetween(line, "Tournament #", ",", false);
        // The token after "n, " is split on '+'. Example: "$10+$1" gives buy-in 10 and fee 1, and
        // "$10+$2+$1" also sets a bounty of 2. A single part sets nothing.
        string[] buyin = CommonFunctions.GetBetween(line, HD.TourneyNumber + ", ", " ", false).Split('+');
        if (buyin.Length > 1)
        {
          HD.TourneyBuyin = Amount(buyin[0]);
          HD.TourneyEntryFee = Amount(buyin[buyin.Length - 1]);
          if (buyin.Length > 2)
            BountyValue = Amount(buyin[1]);
        }
      }

      // This takes the first bracket holding exactly one slash, such as "($0.10/$0.25)".
      Match blinds = Regex.Match(line, @"\(([^/()]+)/([^/()]+)\)");
      if (blinds.Success)
      {
        HD.SmallBlindAmount = Amount(blinds.Groups[1].Value);
        HD.BigBlindAmount = Amount(blinds.Groups[2].Value);
      }
      HD.HandDate = LastDate(line);
      return null;
    }

    private void ReadAction(string player, string action, string rest)
    {
      // The rest text keeps its leading space. A raise line gives the total for the street, so Put
      // receives only the extra. Example: after posting 0.25, "raises $0.50 to $1" puts in 0.75.
      if (action == "folds")
        Add(player, "Folds", 0, null);
      else if (action == "checks")
        Add(player, "Checks", 0, null);
      else if (action == "shows")
        Add(player, "Shows", 0, Cards(rest));
      else if (action == "calls")
        Put(player, "Calls", Amount(rest));
      else if (action == "bets")
        Put(player, "Bets", Amount(rest));
      else if (action == "raises")
        Put(player, "Raises", Amount(rest.Substring(rest.IndexOf(" to ") + 4)) - playerPutInThisStreet[player]);
      else if (rest.StartsWith(" small blind"))
        Put(player, "PostedSB", Amount(rest));
      else if (rest.StartsWith(" big blind"))
        Put(player, "PostedBB", Amount(rest));
      else if (rest.StartsWith(" small & big blinds"))
      {
        // The big blind part is live, the small blind part is dead money.
        decimal amount = Amount(rest);
        Put(player, "PostedBlind", HD.BigBlindAmount);
        // Dead money goes through Add, so it is not counted in the street total used for raises,
        // but the next line still adds it to the hand total. Example: posting 0.35 with a 0.25 big
        // blind gives 0.25 live and 0.10 dead.
        Add(player, "PostedDead", amount - HD.BigBlindAmount, null);
        playerPutInThisHand[player] += amount - HD.BigBlindAmount;
      }
      else if (rest.StartsWith(" the ante"))
      {
        decimal amount = Amount(rest);
        // The ante goes only into the hand total, so it never reduces a later raise amount.
        Add(player, "PostedAnte", amount, null);
        playerPutInThisHand[player] += amount;
        // HD.Ante keeps the largest ante seen in the hand.
        if (amount > HD.Ante)
          HD.Ante = amount;
      }
    }

    /// <summary>
    /// Adds a line for chips that go into the pot this street; a negative amount is chips handed back.
    /// </summary>
    private void Put(string player, string action, decimal amount)
    {
      playerPutInThisStreet[player] += amount;
      playerPutInThisHand[player] += amount;
      Add(player, action, Math.Abs(amount), null);
    }

    /// <summary>
    /// With a local time and the ET time in brackets, the last one (ET) is taken; no date gives MinValue.
    /// </summary>
    private static DateTime LastDate(string line)
    {
      MatchCollection dates = DateRegex.Matches(line);
      return dates.Count == 0 ? DateTime.MinValue : DateTime.ParseExact(dates[dates.Count - 1].Value, "yyyy/M/d H:mm:ss", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The cards of the last bracket: "*** TURN *** [2c 7h Jd] [Qs]" gives "Qs".
    /// </summary>
    private static string Cards(string line)
    {
      return CommonFunctions.GetBetween(line, "[", "]", true).Replace(" ", "");
    }

    /// <summary>
    /// The first number in the text, without currency sign or thousands commas: "($1,000.50 in chips)" gives 1000.50.
    /// </summary>
    internal static decimal Amount(string text)
    {
      Match m = AmountRegex.Match(text);
      // Commas are stripped and InvariantCulture is used, so '.' is always read as the decimal
      // point whatever the thread culture.
      return m.Success ? decimal.Parse(m.Value.Replace(",", ""), CultureInfo.InvariantCulture) : 0;
    }

    public static string ProcessBelteLinExportedTourneyResults(string Hand, string Filename)
    {
      // The site name is the text between "Summary: " and the first comma.
      return ProcessSummary(Hand, CommonFunctions.GetBetween(Hand, "Summary: ", ",", false));
    }

    public static string ProcessPT3Summary(string Hand, string Filename)
    {
      return ProcessSummary(Hand, CommonFunctions.GetBetween(Hand, "Summary: ", ",", false));
    }

    /// <summary>
    /// Reads a text tourney summary: "... Tournament #n", "Buy-In: $10/$1" (or "$10+$1"), "6 players",
    /// "Tournament started/finished yyyy/mm/dd hh:mm:ss" and a line "place: name (country), $won" per player.
    /// The BelteLin and PT3 exports write the site in their first line ("...Summary: Poker Stars, Tournament #n").
    /// </summary>
    internal static string ProcessSummary(string Hand, string SiteName)
    {
      // This changes the culture of the calling thread and leaves it changed. The "MMM" month
      // names and decimal points written by SummaryXml depend on it.
      System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
      HandDetails hd = new HandDetails();
      hd.SiteName = SiteName;
      hd.IsTourney = true;
      hd.IsRealMoney = true;
      hd.TourneyType = "";
      // With no "Tournament #n" the group value is empty, which leads to SKIP_HAND below.
      hd.TourneyNumber = Regex.Match(Hand, @"Tournament #(\d+)").Groups[1].Value;
      SetSummaryGame(Hand, ref hd);
      DateTime start = DateTime.MinValue, end = DateTime.MinValue;
      List<HandLine> lines = new List<HandLine>();
      foreach (string rawLine in Hand.Replace("\r", "").Split('\n'))
      {
        string line = rawLine.Trim();
        Match m;
        if (line.StartsWith("Buy-In: "))
        {
          // 8 is the length of "Buy-In: ". Example: "$10/$1" and "$10+$1" both give buy-in 10 and
          // fee 1. With three parts, only the first and last are used.
          string[] buyin = line.Substring(8).Split('/', '+');
          hd.TourneyBuyin = Amount(buyin[0]);
          if (buyin.Length > 1)
            hd.TourneyEntryFee = Amount(buyin[buyin.Length - 1]);
          if (line.Contains("€") || line.Contains(" EUR"))
            hd.Currency = CurrencyType.Currency_Euro;
          else if (line.Contains("£") || line.Contains(" GBP"))
            hd.Currency = CurrencyType.Currency_GBP;
        }
        else if (line.EndsWith(" players"))
          hd.TourneySize = (int)Amount(line);
        else if (line.StartsWith("Tournament started"))
          start = LastDate(line);
        else if (line.StartsWith("Tournament finished"))
          end = LastDate(line);
        else if ((m = FinishRegex.Match(line)).Success && !m.Groups[3].Value.Contains("still playing"))
        {
          lines.Add(new HandLine(m.Groups[2].Value, "TourneyFinished", int.Parse(m.Groups[1].Value), ""));
          // Only a positive first number after the comma adds a winnings line. A text with no
          // number counts as 0.
          if (Amount(m.Groups[3].Value) > 0)
            lines.Add(new HandLine(m.Groups[2].Value, "TourneyWinnings", Amount(m.Groups[3].Value), ""));
        }
      }
      if (hd.TourneyNumber == "" || lines.Count == 0)
        return "SKIP_HAND";
      // A summary with no finish time uses the start time for both ends of HandDate.
      if (end == DateTime.MinValue)
        end = start;
      return SummaryXml(hd, start, end, lines);
    }

    /// <summary>
    /// Hold'em and no limit unless the text names Omaha or another limit.
    /// </summary>
    internal static void SetSummaryGame(string Game, ref HandDetails hd)
    {
      if (Game.Contains("Omaha"))
        hd.ThePokerGame = Game.Contains("Hi/Lo") ? PokerGame.OmahaHiLo : PokerGame.Omaha;
      // "No Limit" also contains "Limit", so it has to be excluded to keep no limit as the
      // default.
      if (Game.Contains("Pot Limit"))
        hd.ThePokerGameType = PokerGameType.PLHoldem;
      else if (Game.Contains("Limit") && !Game.Contains("No Limit"))
        hd.ThePokerGameType = PokerGameType.LIMHoldem;
    }

    /// <summary>
    /// Writes a tourney summary: IsSummary="true", HandDate "start|end" and one line per finish or prize.
    /// </summary>
    internal static string SummaryXml(HandDetails HD, DateTime Start, DateTime End, List<HandLine> Lines)
    {
      StringBuilder result = new StringBuilder();
      // An XmlWriter over a StringBuilder declares utf-16 encoding in the XML header.
      XmlWriter writer = XmlWriter.Create(result);
      writer.WriteStartDocument();
      writer.WriteStartElement("HandDetails");
      writer.WriteAttributeString("SiteName", HD.SiteName);
      writer.WriteAttributeString("GameNumber", HD.TourneyNumber);
      writer.WriteAttributeString("IsSummary", "true");
      writer.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(HD.ThePokerGame));
      writer.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(HD.ThePokerGameType));
      writer.WriteAttributeString("HandDate", Start.ToString("MMM dd,yyyy HH:mm:ss") + "|" + End.ToString("MMM dd,yyyy HH:mm:ss"));
      writer.WriteAttributeString("RealMoney", HD.IsRealMoney.ToString());
      writer.WriteAttributeString("IsTourney", "True");
      writer.WriteAttributeString("TourneyBuyin", HD.TourneyBuyin.ToString());
      writer.WriteAttributeString("TourneyEntryFee", HD.TourneyEntryFee.ToString());
      writer.WriteAttributeString("TourneyNumber", HD.TourneyNumber);
      writer.WriteAttributeString("TourneyType", HD.TourneyType);
      writer.WriteAttributeString("TourneySize", HD.TourneySize.ToString());
      writer.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(HD.Currency));
      writer.WriteStartElement("DetailLines");
      foreach (HandLine line in Lines)
      {
        writer.WriteStartElement("DetailLine");
        writer.WriteAttributeString("PlayerName", line.PlayerName);
        writer.WriteAttributeString("Action", line.Action);
        writer.WriteAttributeString("Amount", line.Amount.ToString());
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      writer.WriteEndElement();
      writer.WriteEndDocument();
      // Close flushes the writer, so the builder is only complete after this call.
      writer.Close();
      return result.ToString();
    }
  }
}
