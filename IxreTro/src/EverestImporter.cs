/*
 * Turns one Everest hand history into a HandDetails XML string. Text carrying the "EverestPoker
 * Game #" marker goes to GenericImporter; otherwise ProcessHand parses the tag-per-line format in
 * one pass. That pass keeps street flags and per-street and whole-hand contributions, starting
 * stacks and winnings in local dictionaries keyed by seat or player name, and appends one
 * DetailLine per action to a buffer. SEAT lines must come before any line that looks a seat up,
 * and COMMUNITY lines move the street state forward, resetting per-street amounts through
 * ZeroOutPlayerPutIn. After the loop it fills in blinds, estimates tourney size and payouts,
 * checks for errors and wraps the buffered lines in an XmlWriter header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IxreTro
{
  /// <summary>
  /// Every member is static and ProcessHand keeps its state in locals, so calls share nothing
  /// except the thread culture that ProcessHand sets.
  /// </summary>
  public class EverestImporter
  {
    /// <summary>
    /// SiteName holds the same text that ProcessHand writes into HandDetails.SiteName and passes to
    /// GenericImporter.
    /// </summary>
    public static string SiteName { get { return "Everest"; } }
    public static int SiteID { get { return 10; } }
    public static string SiteShortName { get { return "EVT"; } }

    /*
     *	Helpers
     */
    public static string HandSplitText
    {
      get { return "<HAND time=||EverestPoker Game #"; }
    }

    //Get Gamenumber that is found in the hand
    public static string GetGameNumber(string Hand, string Filename)
    {
      // PT-export text takes the number between "Game #" and ": ". Otherwise the search starts at
      // the first "<HAND" and reads the first id attribute after it. Text with neither marker
      // makes IndexOf return -1, so Substring throws ArgumentOutOfRangeException.
      if (Hand.Contains("EverestPoker Game #"))
        return CommonFunctions.GetBetween(Hand, "Game #", ": ", false);
      else
        return CommonFunctions.GetBetween(Hand.Substring(Hand.IndexOf("<HAND")), "\" id=\"", "\"", false);
    }

    /// <summary>
    /// Returns the XML document, "INVALID_GAME" for an unknown game or a play-money cash session,
    /// "Parsing Error" when blinds, game number or button are missing, "" when fewer than two seats
    /// were read, or whatever GenericImporter returns. Parse failures and unknown seat positions
    /// surface as exceptions, except inside the SEAT and tourney-result blocks.
    /// </summary>
    public static string ProcessHand(string Hand, string Filename)
    {
      // decimal.Parse and decimal.ToString below follow the current culture, so en-US makes "."
      // the decimal separator in both reading and writing. The setting stays on the calling thread
      // after the method returns.
      System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

      if (Hand.Contains("EverestPoker Game #"))
      {
        // The PT-export layout is handled entirely by the shared importer, with "EverestPoker Game
        // #" as its hand marker.
        return GenericImporter.ProcessPTExportHand(Hand, Filename, "Everest", "EverestPoker Game #");
      }
      else
      {
        StringBuilder sbDetailLines = new StringBuilder();

        //Variables used throughout importing
        bool isTourneyWinner = false;
        // dictTourneyFinishes maps player name to finishing place from PRIZE/PLACE lines. Add
        // throws on a repeated name, outside the try blocks there.
        bool isTourneyPrize = false;
        Dictionary<string, int> dictTourneyFinishes = new Dictionary<string, int>();
        HandDetails handDetails = new HandDetails();
        handDetails.SiteName = "Everest";
        // Exactly one street flag is true at a time. Only COMMUNITY lines advance them: preflop,
        // then flop, turn, river.
        bool isPreflop = true, isFlop = false, isTurn = false, isRiver = false;
        // Each holds the largest per-street total any player has reached on that street. BET lines
        // use it to tell a call from a raise.
        decimal biggestBetPreflop = 0, biggestBetFlop = 0, biggestBetTurn = 0, biggestBetRiver = 0;
        // Sum of all seat stacks after scaling; used only to estimate tourney size.
        decimal totalBuyins = 0;
        List<string> playersWhoShowed = new List<string>();
        Dictionary<int, PlayerSeat> players = new Dictionary<int, PlayerSeat>();
        // playerputInThisStreet is reset to zero at every new street. totalPutIn accumulates
        // across the hand and also includes antes and dead blinds. Both are keyed by the name from
        // the SEAT line.
        Dictionary<string, decimal> playerputInThisStreet = new Dictionary<string, decimal>();
        Dictionary<string, decimal> totalPutIn = new Dictionary<string, decimal>();
        Dictionary<string, decimal> playerStackStart = new Dictionary<string, decimal>();

        // Stack, ante, blind, bet, push and win amounts are stored in hundredths, so they are
        // divided by this value: balance="150000" becomes 1500. The blinds attribute on the HAND
        // line is parsed without this division.
        decimal chipFormatOffset = 100;

        Dictionary<string, decimal> playersWhoWonAmount = new Dictionary<string, decimal>();

        // HoleCards accumulates across HOLE lines until it holds a full hand: 4 characters for
        // Hold'em, 8 for the longer case.
        string HoleCards = "";

        string newHand = "\n";
        // "$" or no currency leaves the HandDetails default. "£" maps to GBP and any other symbol
        // to Euro. The symbol is then replaced everywhere by "$", so the stakes parsing below only
        // has to strip "$".
        string currency = FindCurrency(Hand);
        if (currency != "$" && currency != "")
        {
          if (currency == "£")
            handDetails.Currency = CurrencyType.Currency_GBP;
          else
            handDetails.Currency = CurrencyType.Currency_Euro;

          Hand = Hand.Replace(currency, "$");
        }

        //Split hand up into single lines.  Put each in an array
        string[] handLines = Hand.Split(new string[] { newHand }, StringSplitOptions.RemoveEmptyEntries);

        // isSmallBlind makes the first BLIND line the small blind and sawBigBlind makes the second
        // the big blind, whatever their type attribute says. isHoleCardsPending delays the
        // DealingDownCards line until the first fold or bet after hole cards.
        bool isSmallBlind = true; bool sawBigBlind = false; bool isHoleCardsPending = false;
        for (int curLineNum = 0; curLineNum < handLines.Length; curLineNum++)
        {
          string curLine = handLines[curLineNum];
          string nextLine = "";
          if (curLineNum + 1 < handLines.Length)
            nextLine = handLines[curLineNum + 1];

          if (curLine.Contains("<SESSION time=\""))
          {
            //<SESSION time="1452296292" money="&quot;1&quot;" type="tournament" game="hold-em" limit="no-limit" pots="10" version="45" tableName="HM Raw Graph Tourney #434019416" matrix="false" id="hm_test_suite" flags="0">
            handDetails.IsRealMoney = !curLine.Contains("money=\"\"");
            // The "omaha" prefix match accepts any game attribute starting with that word. Any
            // other game stops the whole hand with INVALID_GAME.
            if (curLine.Contains("game=\"hold-em\""))
              handDetails.ThePokerGame = PokerGame.TexasHoldem;
            else if (curLine.Contains("game=\"omaha"))
              handDetails.ThePokerGame = PokerGame.Omaha;
            else
              return "INVALID_GAME";

            // These substrings are searched anywhere in the SESSION line, and anything that is
            // neither no-limit nor pot-limit becomes limit.
            if (curLine.Contains("no-limit"))
              handDetails.ThePokerGameType = PokerGameType.NLHoldem;
            else if (curLine.Contains("pot-limit"))
              handDetails.ThePokerGameType = PokerGameType.PLHoldem;
            else
              handDetails.ThePokerGameType = PokerGameType.LIMHoldem;

            handDetails.TableName = CommonFunctions.FixTableName(CommonFunctions.GetBetween(curLine, "tableName=\"", "\"", false));
            // The HAND line overwrites this with the time it carries, so Now remains only when no
            // HAND line follows.
            handDetails.HandDate = DateTime.Now;
            // Tourney sessions always count as real money, so the play-money rejection below never
            // applies to them. Buyin and fee start at 0 so the defaults after the loop take over.
            if (curLine.Contains("type=\"tournament") || curLine.Contains("type=\"dynamic"))
            {
              handDetails.IsRealMoney = true;
              handDetails.IsTourney = true;
              handDetails.TourneyBuyin = 0;
              handDetails.TourneyEntryFee = 0;
              // The tourney number is the first id attribute on the SESSION line.
              handDetails.TourneyNumber = CommonFunctions.GetBetween(curLine, "id=\"", "\"", false);
              handDetails.TourneyTables = 1;
              handDetails.TourneySpeed = 2;
            }

            // Play-money cash sessions are rejected before any hand line is read.
            if (!handDetails.IsRealMoney)
            {
              return "INVALID_GAME";
            }
          }
          else if (curLine.Contains("<HAND time=\""))
          {
            // Commas become decimal points, "$." becomes "0." and remaining "$" signs are dropped,
            // so "$.25/$.50" becomes "0.25/0.50".
            string Stakes = CommonFunctions.GetBetween(curLine, "blinds=\"", "\"", false).Replace(",", ".").Replace("$.", "0.").Replace("$", "");
            // Tourney blinds have their dots removed, so "1,000/2,000" turns into "1.000/2.000"
            // and then "1000/2000".
            if (handDetails.IsTourney)
              Stakes = Stakes.Replace(".", "");

            // The text must contain a "/" with a number on both sides; otherwise indexing or
            // parsing throws.
            handDetails.SmallBlindAmount = decimal.Parse(Stakes.Split('/')[0].Replace(" ", ""));
            handDetails.BigBlindAmount = decimal.Parse(Stakes.Split('/')[1].Replace(" ", ""));
            // The game number is the first id attribute on the HAND line. An empty result makes
            // the hand a parsing error after the loop.
            handDetails.GameNumber = CommonFunctions.GetBetween(curLine, "id=\"", "\"", false);
            // The time attribute is a count of seconds, converted by
            // GetStartDateFromEverestString.
            handDetails.HandDate = GetStartDateFromEverestString(CommonFunctions.GetBetween(curLine, "time=\"", "\"", false));
          }
          else if (curLine.Contains("<DEALER position=\""))
          {
            // Positions in the file are zero-based and seats are one-based: position="0" is seat
            // 1. A hand with no DEALER line keeps ButtonSeat at 0 and is flagged as an error.
            handDetails.ButtonSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
          }
          else if (curLine.Contains("<SEAT position"))
          {
            // Any failure here is swallowed. The Seat DetailLine is appended before the dictionary
            // adds, so a repeated seat or name still leaves its Seat line, but the player is not
            // added to every dictionary after the failing add.
            try
            {
              string playerName = CommonFunctions.GetBetween(curLine, "name=\"", "\"", false);
              int playerSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
              decimal playerStack = decimal.Parse(CommonFunctions.GetBetween(curLine, "balance=\"", "\"", false)) / chipFormatOffset;
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Seat\" SeatNumber=\"" + playerSeat + "\" StackSize=\"" + playerStack.ToString() + "\"/>\n");

              PlayerSeat ps = new PlayerSeat();
              ps.PlayerName = playerName; ps.StackSize = playerStack; ps.SeatNumber = playerSeat;

              // Later action lines find the player by seat through this dictionary, so a seat
              // missing here makes their lookup throw KeyNotFoundException.
              players.Add(playerSeat, ps);
              playerputInThisStreet.Add(playerName, 0);
              totalPutIn.Add(playerName, 0);
              playerStackStart.Add(playerName, playerStack);
              // totalBuyins is the sum of all scaled stacks, e.g. nine stacks of 1500 give 13500.
              totalBuyins += playerStack;
            }
            catch (Exception)
            {

            }
          }
          else if (curLine.Contains("<ANTE position="))
          {
            //<ANTE position="2" amount="100" flags="0"  />
            int playerSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
            // Antes count only toward the hand total, not toward the street total, so they never
            // affect call/raise classification.
            string playerName = players[playerSeat].PlayerName;
            decimal playerAmount = decimal.Parse(CommonFunctions.GetBetween(curLine, "amount=\"", "\"", false)) / chipFormatOffset;

            sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"PostedAnte\" Amount=\"" + playerAmount.ToString() + "\"/>\n");

            totalPutIn[playerName] = totalPutIn[playerName] + playerAmount;
            // Ante records the largest single ante posted, not the sum.
            if (playerAmount > handDetails.Ante)
              handDetails.Ante = playerAmount;
          }
          else if (curLine.Contains("<BLIND position="))
          {
            //<BLIND position="8" amount="100" type="BB" penalty="0" />
            int playerSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
            string playerName = players[playerSeat].PlayerName;
            decimal playerAmount = decimal.Parse(CommonFunctions.GetBetween(curLine, "amount=\"", "\"", false)) / chipFormatOffset;
            // The biggest preflop bet starts from the largest blind, so a big blind of 2 makes a 2
            // bet a call.
            if (playerAmount > biggestBetPreflop)
              biggestBetPreflop = playerAmount;

            // The first BLIND line counts as the small blind, the second as the big blind, and any
            // later ones as extra posted blinds. All of them count toward both the street and hand
            // totals.
            if (isSmallBlind)
            {
              isSmallBlind = false;

              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"PostedSB\" Amount=\"" + playerAmount.ToString() + "\"/>\n");
              playerputInThisStreet[playerName] = playerputInThisStreet[playerName] + playerAmount;
              totalPutIn[playerName] = totalPutIn[playerName] + playerAmount;
            }
            else
            {
              if (sawBigBlind)
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"PostedBlind\" Amount=\"" + playerAmount.ToString() + "\"/>\n");
              }
              else
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"PostedBB\" Amount=\"" + playerAmount.ToString() + "\"/>\n");
                sawBigBlind = true;
              }

              playerputInThisStreet[playerName] = playerputInThisStreet[playerName] + playerAmount;
              totalPutIn[playerName] = totalPutIn[playerName] + playerAmount;
            }

            //<BLIND position="2" amount="250" type="SB" penalty="0" />
            decimal playerPenalty = decimal.Parse(CommonFunctions.GetBetween(curLine, "penalty=\"", "\"", false)) / chipFormatOffset;
            // A penalty is written as a dead blind and added only to the hand total, so it does
            // not raise the amount a player has toward calling.
            if (playerPenalty > 0)
            {
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"PostedDead\" Amount=\"" + playerPenalty.ToString() + "\"/>\n");
              totalPutIn[playerName] = totalPutIn[playerName] + playerPenalty;
            }
          }
          else if (curLine.Contains("<FOLD position="))
          {
            // The first fold or bet after hole cards marks the start of the hand's action with a
            // single DealingDownCards line.
            if (isHoleCardsPending)
            {
              isHoleCardsPending = false;
              sbDetailLines.Append("<DetailLine Action=\"DealingDownCards\" />\n");
            }

            int playerSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
            string playerName = players[playerSeat].PlayerName;
            sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Folds\" />\n");

            // A fold that carries cards becomes a Shows line, and recording the name stops a later
            // SHOW or MUCK line from repeating it.
            if (curLine.Contains("</FOLD>"))
            {
              // Card text is normalised the same way throughout: spaces and commas go and "10"
              // becomes "T", so "10h, Js" becomes "ThJs".
              string HoleCardsForFold = CommonFunctions.GetBetween(curLine, ">", "<", false).Replace(" ", "").Replace(",", "").Replace("10", "T"); ;
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Shows\" Cards=\"" + HoleCardsForFold + "\"/>\n");
              playersWhoShowed.Add(playerName);
            }
          }
          else if (curLine.Contains("<BET position="))
          {
            //<BET position="3" amount="580" />
            if (isHoleCardsPending)
            {
              isHoleCardsPending = false;
              sbDetailLines.Append("<DetailLine Action=\"DealingDownCards\" />\n");
            }
            int playerSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
            string playerName = players[playerSeat].PlayerName;
            decimal playerAmount = decimal.Parse(CommonFunctions.GetBetween(curLine, "amount=\"", "\"", false)) / chipFormatOffset;
            // callSize is the biggest per-street total so far on the current street. The last
            // branch also covers the river.
            decimal callSize = 0;
            if (isPreflop)
              callSize = biggestBetPreflop;
            else if (isFlop)
              callSize = biggestBetFlop;
            else if (isTurn)
              callSize = biggestBetTurn;
            else
              callSize = biggestBetRiver;

            // The amount is the increment this action adds, and the street total after adding it
            // decides the label. For example, with a big blind of 1, a small blind of 0.5 adding
            // 0.5 reaches 1 and Calls, while another player adding 2.5 reaches 2.5 > 1 and Raises.
            playerputInThisStreet[playerName] = playerputInThisStreet[playerName] + playerAmount;
            // A zero amount is a check, a non-zero amount on a street with no bet yet is a bet,
            // and only the street total (not the increment) is compared for a raise. The
            // DetailLine carries the increment.
            if (playerAmount == 0)
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Checks\" />\n");
            else if (callSize == 0)
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Bets\" Amount=\"" + playerAmount.ToString() + "\"/>\n");
            else if (playerputInThisStreet[playerName] > callSize)
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Raises\" Amount=\"" + playerAmount.ToString() + "\"/>\n");
            else
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Calls\" Amount=\"" + playerAmount.ToString() + "\"/>\n");

            // Only the current street's maximum moves, so a raise to 2.5 preflop makes 2.5 the
            // price for later preflop actions.
            if (isPreflop && playerputInThisStreet[playerName] > biggestBetPreflop)
              biggestBetPreflop = playerputInThisStreet[playerName];
            else if (isFlop && playerputInThisStreet[playerName] > biggestBetFlop)
              biggestBetFlop = playerputInThisStreet[playerName];
            else if (isTurn && playerputInThisStreet[playerName] > biggestBetTurn)
              biggestBetTurn = playerputInThisStreet[playerName];
            else if (isRiver && playerputInThisStreet[playerName] > biggestBetRiver)
              biggestBetRiver = playerputInThisStreet[playerName];

            // The hand total collects every increment for the finish calculation after the loop.
            totalPutIn[playerName] = totalPutIn[playerName] + playerAmount;
          }
          else if (curLine.Contains("<COMMUNITY>"))
          {
            //<COMMUNITY>Tc8dQd</COMMUNITY>
            if (isPreflop)
            {
              // Leaving preflop clears every street total, so flop bets are judged from zero.
              isPreflop = false;
              isFlop = true;

              ZeroOutPlayerPutIn(playerputInThisStreet);

              string communityCards = CommonFunctions.GetBetween(curLine, ">", "<", false).Replace(" ", "").Replace(",", "").Replace("10", "T"); ;
              // Ten characters are five cards dealt at once, split 6/2/2 into flop, turn and river
              // lines. The street state still moves only to the flop.
              if (communityCards.Length == 10)
              {
                sbDetailLines.Append("<DetailLine Action=\"DealingFlop\" Cards=\"" + communityCards.Substring(0, 6) + "\" />\n");
                sbDetailLines.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + communityCards.Substring(6, 2) + "\" />\n");
                sbDetailLines.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + communityCards.Substring(8, 2) + "\" />\n");
              }
              else
                sbDetailLines.Append("<DetailLine Action=\"DealingFlop\" Cards=\"" + communityCards + "\" />\n");
            }
            else if (isFlop)
            {
              isFlop = false; isTurn = true;

              ZeroOutPlayerPutIn(playerputInThisStreet);

              string communityCards = CommonFunctions.GetBetween(curLine, ">", "<", false).Replace(" ", "").Replace(",", "").Replace("10", "T"); ;
              // Four characters on the flop line are turn and river together, split 2/2.
              if (communityCards.Length == 4)
              {
                sbDetailLines.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + communityCards.Substring(0, 2) + "\" />\n");
                sbDetailLines.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + communityCards.Substring(2, 2) + "\" />\n");
              }
              else
                sbDetailLines.Append("<DetailLine Action=\"DealingTurn\" Cards=\"" + communityCards + "\" />\n");
            }
            else if (isTurn)
            {
              // The river is the last board line handled; COMMUNITY lines after the river match no
              // branch.
              isTurn = false; isRiver = true;

              ZeroOutPlayerPutIn(playerputInThisStreet);

              string communityCards = CommonFunctions.GetBetween(curLine, ">", "<", false).Replace(" ", "").Replace(",", "").Replace("10", "T"); ;
              sbDetailLines.Append("<DetailLine Action=\"DealingRiver\" Cards=\"" + communityCards + "\" />\n");
            }
          }
          else if (curLine.Contains("<HOLE position="))
          {
            //<HOLE position="4">KdKc</HOLE>
            isHoleCardsPending = true;
            int playerSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
            string playerName = players[playerSeat].PlayerName;

            string holeCards = CommonFunctions.GetBetween(curLine, ">", "<", false).Replace(" ", "").Replace(",", "").Replace("10", "T"); ;
            // "--" marks hidden cards and is skipped, so only visible hole cards build up
            // HoleCards.
            if (holeCards != "--")
            {
              HoleCards += holeCards;
              // The HeroCards line is written once the accumulated text reaches 4 characters in
              // Hold'em or 8 in any game. It is tagged with the player from the HOLE line that
              // completed it.
              if (HoleCards.Length == 4 && handDetails.ThePokerGame == PokerGame.TexasHoldem)
                sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"HeroCards\" Cards=\"" + HoleCards + "\" />\n");
              else if (HoleCards.Length == 8)
                sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"HeroCards\" Cards=\"" + HoleCards + "\" />\n");
            }
          }
          else if (curLine.Contains("<PUSH position="))
          {
            //<PUSH position="3" amount="200"/>
            int playerSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
            string playerName = players[playerSeat].PlayerName;
            decimal playerAmount = decimal.Parse(CommonFunctions.GetBetween(curLine, "amount=\"", "\"", false)) / chipFormatOffset;
            // A push becomes a Returned line only; it does not change totalPutIn or the street
            // totals.
            sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Returned\" Amount=\"" + playerAmount.ToString() + "\"/>\n");
          }
          else if (curLine.Contains("<SWEEP rake="))
          {
            //<SWEEP rake="59" />
            continue;
          }
          else if (curLine.Contains("<SHOW position="))
          {
            //<SHOW position="5">Td7d</SHOW>
            int playerSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
            string playerName = players[playerSeat].PlayerName;

            // A player already recorded as showing, e.g. through a fold with cards, gets no second
            // card line.
            if (!playersWhoShowed.Contains(playerName))
            {
              string holeCards = CommonFunctions.GetBetween(curLine, ">", "<", false).Replace(" ", "").Replace(",", "").Replace("10", "T");
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Shows\" Cards=\"" + holeCards + "\"/>\n");
              playersWhoShowed.Add(playerName);
            }
          }
          else if (curLine.Contains("<MUCK position="))
          {
            //<MUCK position="1">ThKs</MUCK>
            int playerSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
            string playerName = players[playerSeat].PlayerName;

            // Mucked cards share the same showed list as shown cards, so a player gets at most one
            // card line.
            if (!playersWhoShowed.Contains(playerName))
            {
              string holeCards = CommonFunctions.GetBetween(curLine, ">", "<", false).Replace(" ", "").Replace(",", "").Replace("10", "T");
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Mucks\" Cards=\"" + holeCards + "\"/>\n");
              playersWhoShowed.Add(playerName);
            }
          }
          else if (curLine.Contains("<XSHOW position="))
          {
            // XSHOW, XBLIND and closing HAND lines carry nothing used and are skipped.
            continue;
          }
          else if (curLine.Contains("<XBLIND position="))
          {
            continue;
          }
          else if (curLine.Contains("<WIN position="))
          {
            //<WIN position="8" amount="120" type="NORMAL">73757332 1 Straight, A high Ts</WIN>
            int playerSeat = int.Parse(CommonFunctions.GetBetween(curLine, "position=\"", "\"", false)) + 1;
            string playerName = players[playerSeat].PlayerName;
            decimal playerAmount = decimal.Parse(CommonFunctions.GetBetween(curLine, "amount=\"", "\"", false)) / chipFormatOffset;
            sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName + "\" Action=\"Wins\" Amount=\"" + playerAmount.ToString() + "\"/>\n");

            // Winnings are summed per player, so winning a main pot of 1.2 and a side pot of 0.8
            // records 2.0 for the finish calculation, while each win still gets its own Wins line.
            if (!playersWhoWonAmount.ContainsKey(playerName))
              playersWhoWonAmount.Add(playerName, 0);

            playersWhoWonAmount[playerName] = playersWhoWonAmount[playerName] + playerAmount;
          }
          else if (curLine.Contains("</HAND>"))
          {
            continue;
          }
          else if (curLine.Contains("<PRIZE "))  //First Tourney Format
          {
            // PRIZE lines give name, place and prize. TryParse leaves 0 on bad text, which then
            // suppresses the matching DetailLine.
            string playerName = "";
            int playerRank = 0;
            decimal playerPrize = 0;
            try
            {
              playerName = CommonFunctions.GetBetween(curLine, "name=\"", "\"", false);
              int.TryParse(CommonFunctions.GetBetween(curLine, "place=\"", "\"", false), out playerRank);
              decimal.TryParse(CommonFunctions.GetBetween(curLine, "prize=\"", "\"", false).Replace("$", ""), out playerPrize);
            }
            catch { }

            if (playerName != "" && playerRank > 0)
            {
              isTourneyWinner = true;
              // Names on result lines are escaped for &, " and < because DetailLines are inserted
              // into the document raw.
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyFinished\" Amount=\"" + playerRank + "\"/>\n");
              dictTourneyFinishes.Add(playerName, playerRank);
            }

            // A positive prize means the site supplied the winnings, so the payout estimate after
            // the loop is skipped.
            if (playerName != "" && playerPrize > 0)
            {
              isTourneyPrize = true;
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyWinnings\" Amount=\"" + playerPrize + "\"/>\n");
            }
          }
          else if (curLine.Contains("<PLACE "))  //Second Tourney Format
          {
            // PLACE lines carry only name and place. They set isTourneyWinner but never
            // isTourneyPrize, so their winnings are estimated after the loop.
            string playerName = "";
            int playerRank = 0;
            try
            {
              playerName = CommonFunctions.GetBetween(curLine, "name=\"", "\"", false);
              int.TryParse(CommonFunctions.GetBetween(curLine, "place=\"", "\"", false), out playerRank);
            }
            catch { }

            if (playerName != "" && playerRank > 0)
            {
              isTourneyWinner = true;
              sbDetailLines.Append("<DetailLine PlayerName=\"" + playerName.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") + "\" Action=\"TourneyFinished\" Amount=\"" + playerRank + "\"/>\n");
              dictTourneyFinishes.Add(playerName, playerRank);
            }
          }
        }

        //Fill in missing blind amounts
        if (handDetails.SmallBlindAmount == 0)
          handDetails.SmallBlindAmount = handDetails.BigBlindAmount / (decimal)2;

        // Each blind is derived from the other when only one was found: a big blind of 2 with no
        // small blind gives 1, and a small blind of 1 alone gives 2. If both are zero the hand is
        // flagged as an error.
        if (handDetails.BigBlindAmount == 0)
          handDetails.BigBlindAmount = handDetails.SmallBlindAmount * (decimal)2;

        if (handDetails.BigBlindAmount == 0 || handDetails.GameNumber == "")
          handDetails.IsError = true;

        // A missing DEALER line leaves the button at 0, which also flags the hand.
        if (handDetails.ButtonSeat == 0)
          handDetails.IsError = true;

        // Size, table count and default buyin are only worked out for sessions marked as tourneys.
        if (handDetails.IsTourney)
        {
          //Estimate tourney size from the total starting chips
          if (Convert.ToInt16(totalBuyins / 1500) > handDetails.TourneySize)
          {
            // Convert.ToInt16 rounds the quotient to the nearest integer, ties to even. For
            // example 13500 / 1500 is 9 and 9 * 1500 equals 13500, so 9 is kept. 10000 / 1500
            // rounds to 7, but 7 * 1500 is not 10000, so the size becomes 10000 / 1000 = 10. 6000
            // gives 4, which is then replaced by 6. The size is only ever raised here.
            handDetails.TourneySize = Convert.ToInt16(totalBuyins / 1500);
            if (handDetails.TourneySize * 1500 != totalBuyins)
              handDetails.TourneySize = Convert.ToInt16(totalBuyins / 1000);

            if (handDetails.TourneySize == 4)
              handDetails.TourneySize = 6;
          }

          // More than 18 players means 3 tables and 11 to 18 means 2. Otherwise the 1 set on the
          // SESSION line stays.
          if (handDetails.TourneySize > 18)
            handDetails.TourneyTables = 3;
          else if (handDetails.TourneySize > 10)
            handDetails.TourneyTables = 2;

          // With no buyin read, the shared default total is split into buyin and fee, so buyin
          // plus fee equals DefaultTourneyTotalBuyin.
          if (handDetails.TourneyBuyin == 0)
          {
            handDetails.TourneyBuyin = CommonFunctions.DefaultTourneyTotalBuyin - CommonFunctions.DefaultTourneyRake;
            handDetails.TourneyEntryFee = CommonFunctions.DefaultTourneyRake;
          }
        }

        // Runs whenever no PRIZE or PLACE line gave a rank, cash games included. Finishes are
        // derived by CommonFunctions.GetCalculatedFinishes from starting stacks, hand totals and
        // winnings.
        if (!isTourneyWinner)
        {
          //Determine finishers of tourneys by hand chip stack calcs
          Dictionary<string, int> calculatedFinishes = CommonFunctions.GetCalculatedFinishes(playerStackStart,
              totalPutIn, playersWhoWonAmount);

          if (calculatedFinishes.Count > 0)
          {
            foreach (var curFinish in calculatedFinishes)
            {
              sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyFinished\" Amount=\"" + curFinish.Value + "\"/>\n");

              // Winnings are multiples of the buyin chosen by field size. For 9 players, places
              // 1-3 get 4.5, 2.7 and 1.8 times the buyin (with buyin 10: 45, 27, 18; the
              // multipliers sum to 9.0). For 10 players they get 5, 3 and 2 (sum 10). For 6
              // players places 1-2 get 4.2 and 1.8 (sum 6). Heads-up the winner gets 2 times the
              // buyin.
              if (handDetails.TourneyTables == 1 && curFinish.Value < 4 && handDetails.TourneySize == 9)
              {
                if (curFinish.Value == 1)
                {
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * (decimal)4.5).ToString() + "\"/>\n");
                }
                else if (curFinish.Value == 2)
                {
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * (decimal)2.7).ToString() + "\"/>\n");
                }
                else if (curFinish.Value == 3)
                {
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * (decimal)1.8).ToString() + "\"/>\n");
                }
                else
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
              }

              // The 10, 6 and 2-player checks continue the if/else chain of the 9-player
              // check above it. A finish that matches none of them gets a zero winnings line from
              // the final else.
              else if (handDetails.TourneyTables == 1 && curFinish.Value < 4 && handDetails.TourneySize == 10)
              {
                if (curFinish.Value == 1)
                {
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * 5).ToString() + "\"/>\n");
                }
                else if (curFinish.Value == 2)
                {
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * 3).ToString() + "\"/>\n");
                }
                else if (curFinish.Value == 3)
                {
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * 2).ToString() + "\"/>\n");
                }
                else
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
              }
              else if (handDetails.TourneyTables == 1 && curFinish.Value < 3 && handDetails.TourneySize == 6)
              {
                if (curFinish.Value == 1)
                {
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * (decimal)4.2).ToString() + "\"/>\n");
                }
                else if (curFinish.Value == 2)
                {
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * (decimal)1.8).ToString() + "\"/>\n");
                }
                else
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
              }
              else if (handDetails.TourneySize == 2)
              {
                // Heads-up only the winner gets a winnings line; second place gets none.
                if (curFinish.Value == 1)
                {
                  sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                      "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * 2).ToString() + "\"/>\n");
                }
              }
              else
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curFinish.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");

            }
          }
        }
        else if (!isTourneyPrize)
        {
          //Go through user entered tourney winnings and calc based upon buyin/places
          foreach (var curWinner in dictTourneyFinishes)
          {
            // Used when ranks came from PRIZE/PLACE lines but no prize amount did. Here the
            // 9-player check stands alone and the 10, 6 and 2-player checks form a separate chain
            // with no final zero-winnings branch, so finishes outside those cases get no winnings
            // line.
            if (handDetails.TourneyTables == 1 && curWinner.Value < 4 && handDetails.TourneySize == 9)
            {
              if (curWinner.Value == 1)
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * (decimal)4.5).ToString() + "\"/>\n");
              }
              else if (curWinner.Value == 2)
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * (decimal)2.7).ToString() + "\"/>\n");
              }
              else if (curWinner.Value == 3)
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * (decimal)1.8).ToString() + "\"/>\n");
              }
              else
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
            }

            if (handDetails.TourneyTables == 1 && curWinner.Value < 4 && handDetails.TourneySize == 10)
            {
              if (curWinner.Value == 1)
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * 5).ToString() + "\"/>\n");
              }
              else if (curWinner.Value == 2)
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * 3).ToString() + "\"/>\n");
              }
              else if (curWinner.Value == 3)
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * 2).ToString() + "\"/>\n");
              }
              else
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
            }
            else if (handDetails.TourneyTables == 1 && curWinner.Value < 3 && handDetails.TourneySize == 6)
            {
              if (curWinner.Value == 1)
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * (decimal)4.2).ToString() + "\"/>\n");
              }
              else if (curWinner.Value == 2)
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * (decimal)1.8).ToString() + "\"/>\n");
              }
              else
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"0\"/>\n");
            }
            else if (handDetails.TourneySize == 2)
            {
              if (curWinner.Value == 1)
              {
                sbDetailLines.Append("<DetailLine PlayerName=\"" + curWinner.Key.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;") +
                    "\" Action=\"TourneyWinnings\" Amount=\"" + (handDetails.TourneyBuyin * 2).ToString() + "\"/>\n");
              }
            }
          }
        }

        // Errors are reported before the player count is checked, so a broken hand with one seat
        // still returns "Parsing Error".
        if (handDetails.IsError)
        {
          //Blind structure not found. Needs to be corrected by user.
          return "Parsing Error";
        }
        else if (players.Count < 2)
          return "";

        //Max seats are scaled based on number of players found in the hand
        if (totalPutIn.Count <= 2)
          handDetails.MaxTableSeats = 2;
        else if (totalPutIn.Count <= 6)
          handDetails.MaxTableSeats = 6;
        else
          handDetails.MaxTableSeats = 10;

        //Write the Details XML Header
        StringBuilder sbDetails = new StringBuilder();
        // XmlWriter escapes the attribute values, but the DetailLines go in through WriteRaw
        // unchanged, so each buffered line must already be well-formed XML.
        System.Xml.XmlWriter xw = System.Xml.XmlWriter.Create(sbDetails);
        xw.WriteStartDocument();
        xw.WriteStartElement("HandDetails");
        xw.WriteAttributeString("SiteName", handDetails.SiteName);
        xw.WriteAttributeString("GameNumber", handDetails.GameNumber);
        xw.WriteAttributeString("PokerGame", CommonFunctions.GetPokerGameString(handDetails.ThePokerGame));
        xw.WriteAttributeString("PokerGameType", CommonFunctions.GetPokerGameTypeString(handDetails.ThePokerGameType));
        xw.WriteAttributeString("BigBlindAmount", handDetails.BigBlindAmount.ToString());
        xw.WriteAttributeString("SmallBlindAmount", handDetails.SmallBlindAmount.ToString());
        xw.WriteAttributeString("Ante", handDetails.Ante.ToString());
        // With the en-US culture set above, the month appears as a three-letter English
        // abbreviation.
        xw.WriteAttributeString("HandDate", handDetails.HandDate.ToString("MMM dd,yyyy HH:mm:ss"));
        xw.WriteAttributeString("TableName", handDetails.TableName);
        xw.WriteAttributeString("RealMoney", handDetails.IsRealMoney.ToString());
        xw.WriteAttributeString("IsTourney", handDetails.IsTourney.ToString());
        xw.WriteAttributeString("TourneyBuyin", handDetails.TourneyBuyin.ToString());
        xw.WriteAttributeString("TourneyEntryFee", handDetails.TourneyEntryFee.ToString());
        xw.WriteAttributeString("TourneyNumber", handDetails.TourneyNumber);
        xw.WriteAttributeString("TourneyType", handDetails.TourneyType);
        xw.WriteAttributeString("TourneyTables", handDetails.TourneyTables.ToString());
        xw.WriteAttributeString("TourneySize", handDetails.TourneySize.ToString());
        xw.WriteAttributeString("TourneySpeed", handDetails.TourneySpeed.ToString());
        xw.WriteAttributeString("ButtonSeat", handDetails.ButtonSeat.ToString());
        xw.WriteAttributeString("Currency", CommonFunctions.GetCurrencyString(handDetails.Currency));
        xw.WriteAttributeString("MaxSeats", handDetails.MaxTableSeats.ToString());
        // The raw DetailLines block is written while HandDetails is still open, so it becomes that
        // element's content before WriteEndElement closes it.
        xw.WriteRaw("\n<DetailLines>\n");
        xw.WriteRaw(sbDetailLines.ToString());
        xw.WriteRaw("</DetailLines>");
        xw.WriteEndElement();
        xw.WriteEndDocument();
        xw.Flush();
        xw.Close();
        return sbDetails.ToString();
      }
    }

    /// <summary>
    /// Lowercases every second character of a 1, 2 or 3 card string, e.g. "AHKD" becomes "AhKd".
    /// Any other length is returned as is.
    /// </summary>
    private static string GetLowerCaseSuit(string Cards)
    {
      if (Cards.Length == 6)
      {
        Cards = Cards.Substring(0, 1) + Cards.Substring(1, 1).ToLower() + Cards.Substring(2, 1) + Cards.Substring(3, 1).ToLower() + Cards.Substring(4, 1) + Cards.Substring(5, 1).ToLower();
      }
      else if (Cards.Length == 4)
        Cards = Cards.Substring(0, 1) + Cards.Substring(1, 1).ToLower() + Cards.Substring(2, 1) + Cards.Substring(3, 1).ToLower();
      else if (Cards.Length == 2)
        Cards = Cards.Substring(0, 1) + Cards.Substring(1, 1).ToLower();

      return Cards;
    }

    /// <summary>
    /// Expects space-separated day, month abbreviation, year, time and a fifth token. Seconds are
    /// read from the time but dropped, and only a fifth token of "PM" shifts hours, so 3 PM gives
    /// 15 and 12 PM stays 12.
    /// </summary>
    private static DateTime ParsePTExportDate(string DateString)
    {
      //9 JUL 2010 16:37:52 ET
      string[] DateStringArray = DateString.Split(' ');

      int Day = int.Parse(DateStringArray[0]);
      // An unknown month name yields 0, which makes the DateTime constructor throw
      // ArgumentOutOfRangeException.
      int Month = GetMonthInteger(DateStringArray[1].ToUpper());
      int Year = int.Parse(DateStringArray[2]);
      int Hours = int.Parse(DateStringArray[3].Split(':')[0]);
      int Minutes = int.Parse(DateStringArray[3].Split(':')[1]);

      //Convert from PM to Military based time
      if (DateStringArray[4] == "PM" && Hours != 12)
        Hours += 12;

      return new DateTime(Year, Month, Day, Hours, Minutes, 0);
    }

    /// <summary>
    /// Treats the text as seconds after midnight, 1 January 1970, with no time zone applied. For
    /// example, "90" gives 00:01:30 on that day. Values beyond int range make int.Parse throw.
    /// </summary>
    private static DateTime GetStartDateFromEverestString(string DateString)
    {
      DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
      return dt.AddSeconds(int.Parse(DateString));
    }

    /// <summary>
    /// Matches upper-case three-letter month names only; callers upper-case first.
    /// </summary>
    private static int GetMonthInteger(string MonthName)
    {
      if (MonthName == "JAN")
        return 1;
      else if (MonthName == "FEB")
        return 2;
      else if (MonthName == "MAR")
        return 3;
      else if (MonthName == "APR")
        return 4;
      else if (MonthName == "MAY")
        return 5;
      else if (MonthName == "JUN")
        return 6;
      else if (MonthName == "JUL")
        return 7;
      else if (MonthName == "AUG")
        return 8;
      else if (MonthName == "SEP")
        return 9;
      else if (MonthName == "OCT")
        return 10;
      else if (MonthName == "NOV")
        return 11;
      else if (MonthName == "DEC")
        return 12;
      return 0;
    }

    /// <summary>
    /// Walks seats upward from the one after Seat, wrapping past 10 once, and returns the first
    /// occupied seat. For example, seat 3 with players at 5 returns 5, and seat 9 with a player
    /// only at 2 wraps and returns 2. A second pass past 10 throws "Seat Not Found".
    /// </summary>
    private static int GetNextAvailableSeat(int Seat, Dictionary<int, PlayerSeat> PlayersAtSeats)
    {
      int curSeat = Seat;
      bool goneAroundTable = false;
      do
      {
        curSeat++;
        if (curSeat > 10 && !goneAroundTable)
        {
          curSeat = 1;
          goneAroundTable = true;
        }
        else if (curSeat > 10 && goneAroundTable)
          throw (new Exception("Seat Not Found"));
        else if (PlayersAtSeats.ContainsKey(curSeat))
          return curSeat;
      }
      while (curSeat <= 10);

      return 0;
    }

    //Zero out put in values before this betting street
    private static void ZeroOutPlayerPutIn(Dictionary<string, decimal> playerPutInThisStreet)
    {
      // The keys are copied first so that writing values does not happen inside an enumeration of
      // the same dictionary.
      List<string> playerKeys = new List<string>();
      foreach (var kp in playerPutInThisStreet)
        playerKeys.Add(kp.Key);

      for (int curPlayerIndex = 0; curPlayerIndex < playerKeys.Count; curPlayerIndex++)
      {
        playerPutInThisStreet[playerKeys[curPlayerIndex]] = 0;
      }
    }

    /// <summary>
    /// Finds the currency symbol in the first blinds or stakes attribute. The symbol is taken from
    /// after the last amount, or from before the first amount if nothing follows it. "" means no
    /// such attribute or no symbol.
    /// </summary>
    public static string FindCurrency(string Hand)
    {
      string currency = "";
      int AmountStartIndex = 0;
      // 9 is the length of both ` blinds="` and ` stakes="`, so the index lands on the attribute's
      // first character.
      if (Hand.Contains(" blinds=\""))
        AmountStartIndex = Hand.IndexOf(" blinds=\"") + 9;
      else if (Hand.Contains(" stakes=\""))
        AmountStartIndex = Hand.IndexOf(" stakes=\"") + 9;

      if (AmountStartIndex > 0)
      {
        //Search Backwards
        int AmountEndIndex = Hand.IndexOf("\"", AmountStartIndex);
        // Scans backwards from the closing quote until a digit, "." or "," appears, so "1/2€"
        // yields "€" and "$1/$2" yields nothing here.
        int curIndex = AmountEndIndex - 1;
        while (curIndex >= AmountStartIndex)
        {
          char curChar = Hand[curIndex];
          if (Char.IsDigit(curChar) || curChar == '.' || curChar == ',')
          {
            break;
          }
          currency = curChar.ToString() + currency;
          curIndex--;
        }

        if (currency != "")
          return currency;

        // A leading symbol is read forwards up to the first digit, "." or ",", so "$1/$2" yields
        // "$".
        string blindsString = Hand.Substring(AmountStartIndex);
        int curIndex2 = 0;
        while (curIndex2 < blindsString.Length)
        {
          char curChar = blindsString[curIndex2];
          if (Char.IsDigit(curChar) || curChar == '.' || curChar == ',')
          {
            break;
          }
          currency += curChar.ToString();
          curIndex2++;
        }
      }

      return currency;
    }
  }
}
