/*
 * Base class for hand-history importers that turns one raw hand text into a HandDetails XML
 * string. The constructor stores the text, switches the current thread to en-US culture, and calls
 * the subclass's Import. If Import returns a string, that string is the result. If Import returns
 * null, Convert serialises the state Import filled in (HD, the seat map, details, DetailLines and
 * BountyValue) into XML. ToString returns whichever result was produced, so all the shared fields
 * must be populated inside Import.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Threading;
using System.Globalization;

namespace IxreTro
{
  public abstract class BaseImporter
  {
    #region Class-Level Fields

    protected string Result;
    protected string Hand;
    /// <summary>
    /// Runs from the base constructor; a non-null return is used as the final result and Convert is
    /// skipped, while null asks Convert to build XML from the fields.
    /// </summary>
    protected abstract string Import();
    protected StringBuilder DetailLines = new StringBuilder();
    protected HandDetails HD = new HandDetails();
    /// <summary>
    /// Keyed by seat number; Convert reads only keys 1 to 10 and writes them in ascending seat
    /// order.
    /// </summary>
    protected Dictionary<int, PlayerSeat> playersAtSeats = new Dictionary<int, PlayerSeat>();
    protected Dictionary<string, decimal> playerPutInThisStreet = new Dictionary<string, decimal>();
    protected Dictionary<string, decimal> playerStackSizes = new Dictionary<string, decimal>();
    /// <summary>
    /// Only its Count is read here, and only to guess the table size when HD.MaxTableSeats is zero.
    /// </summary>
    protected Dictionary<string, decimal> playerPutInThisHand = new Dictionary<string, decimal>();
    protected Dictionary<string, decimal> playerWinnings = new Dictionary<string, decimal>();
    protected List<string> sittingOutList = new List<string>();
    protected Dictionary<string, int> seatMap = new Dictionary<string, int>();
    protected List<DetailLine> details = new List<DetailLine>();
    /// <summary>
    /// Written as the TourneyBounty attribute only when greater than zero.
    /// </summary>
    protected decimal BountyValue = 0;

    #endregion Class-Level Fields

    public BaseImporter(string Hand)
    {
      this.Hand = Hand;
      // Set before Import so that decimal ToString calls in Convert use a period separator and the
      // HandDate format gets English month names; the setting stays on the whole current thread
      // afterwards.
      Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
      Result = Import();
      if (Result == null) Result = Convert();
    }
    public override string ToString()
    {
      return Result;
    }
    protected string Convert()
    {
      StringBuilder Result = new StringBuilder();
      XmlWriterSettings Settings = new XmlWriterSettings();
      Settings.Indent = true;
      XmlWriter Writer = XmlWriter.Create(Result, Settings);
      Writer.WriteStartDocument();
      // Currently unknown table size will have value of 0, which will cause default.out parsing problems.
      // So we will set the table size to a number by count # of players dealt in.
      if (HD.MaxTableSeats == 0)
      {
        // For example, 5 entries give 6 seats, 1 or 2 entries give 2, and 7 or more give 10.
        if (playerPutInThisHand.Count <= 2) HD.MaxTableSeats = 2;
        else if (playerPutInThisHand.Count <= 6) HD.MaxTableSeats = 6;
        else HD.MaxTableSeats = 10;
      }
      Writer.WriteStartElement("HandDetails");
      Writer.WriteAttributeString("SiteName", HD.SiteName);
      Writer.WriteAttributeString("GameNumber", HD.GameNumber);
      Writer.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(HD.ThePokerGame));
      Writer.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(HD.ThePokerGameType));
      Writer.WriteAttributeString("BigBlindAmount", HD.BigBlindAmount.ToString());
      Writer.WriteAttributeString("SmallBlindAmount", HD.SmallBlindAmount.ToString());
      Writer.WriteAttributeString("Ante", HD.Ante.ToString());
      Writer.WriteAttributeString("HandDate", HD.HandDate.ToString("MMM dd,yyyy HH:mm:ss"));
      Writer.WriteAttributeString("TableName", HD.TableName);
      Writer.WriteAttributeString("RealMoney", HD.IsRealMoney.ToString());
      Writer.WriteAttributeString("IsTourney", HD.IsTourney.ToString());
      Writer.WriteAttributeString("TourneyBuyin", HD.TourneyBuyin.ToString());
      if (BountyValue > 0) Writer.WriteAttributeString("TourneyBounty", BountyValue.ToString());
      Writer.WriteAttributeString("TourneyEntryFee", HD.TourneyEntryFee.ToString());
      Writer.WriteAttributeString("TourneyNumber", HD.TourneyNumber);
      Writer.WriteAttributeString("TourneyType", HD.TourneyType);
      Writer.WriteAttributeString("TourneyTables", HD.TourneyTables.ToString());
      Writer.WriteAttributeString("TourneySize", HD.TourneySize.ToString());
      Writer.WriteAttributeString("TourneySpeed", HD.TourneySpeed.ToString());
      Writer.WriteAttributeString("ButtonSeat", HD.ButtonSeat.ToString());
      Writer.WriteAttributeString("MaxSeats", HD.MaxTableSeats.ToString());
      Writer.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(HD.Currency));
      Writer.WriteStartElement("DetailLines");
      // Seat lines are written before any action lines, and seats outside 1 to 10 never appear.
      for (int i = 1; i <= 10; i++)
      {
        if (!playersAtSeats.ContainsKey(i)) continue;
        PlayerSeat TheSeat = playersAtSeats[i];
        Writer.WriteStartElement("DetailLine");
        Writer.WriteAttributeString("PlayerName", TheSeat.PlayerName);
        Writer.WriteAttributeString("Action", "Seat");
        Writer.WriteAttributeString("SeatNumber", TheSeat.SeatNumber.ToString());
        Writer.WriteAttributeString("StackSize", TheSeat.StackSize.ToString());
        Writer.WriteEndElement();
      }
      // A null field drops its attribute, and so does a zero Amount, so a zero-amount action has
      // no Amount attribute.
      foreach (DetailLine fc in details)
      {
        Writer.WriteStartElement("DetailLine");
        if (fc.PlayerName != null) Writer.WriteAttributeString("PlayerName", fc.PlayerName);
        if (fc.Action != null) Writer.WriteAttributeString("Action", fc.Action);
        if (fc.Amount != 0) Writer.WriteAttributeString("Amount", fc.Amount.ToString());
        if (fc.Cards != null) Writer.WriteAttributeString("Cards", fc.Cards);
        Writer.WriteEndElement();
      }
      // Written raw without escaping after the structured lines, so DetailLines must already hold
      // well-formed DetailLine elements.
      Writer.WriteRaw(DetailLines.ToString());
      // The first call closes DetailLines and the second closes HandDetails.
      Writer.WriteEndElement();
      Writer.WriteEndElement();
      Writer.WriteEndDocument();
      Writer.Flush();
      Writer.Close();
      // Result here is the local StringBuilder that hides the field; the constructor stores the
      // returned string in the field.
      return Result.ToString();
    }

    /// <summary>
    /// Adds one line of the hand to details.
    /// </summary>
    protected void Add(string name, string action, decimal amount, string cards)
    {
      DetailLine d = new DetailLine();
      d.PlayerName = name;
      d.Action = action;
      d.Amount = amount;
      d.Cards = cards;
      // Lines are appended in call order, and Convert writes them in that same order.
      details.Add(d);
    }

    #region Internal Structures

    /// <summary>
    /// One action line of the hand; a null string field or a zero Amount is left out of the XML.
    /// </summary>
    protected struct DetailLine
    {
      public string PlayerName;
      public string Action;
      public decimal Amount;
      public string Cards;
    }

    protected struct PlayerSeat
    {
      public string PlayerName;
      public int SeatNumber;
      public decimal StackSize;
      public string Position;
    }
    #endregion Internal Structures
  }
}
