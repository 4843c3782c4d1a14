using System;
using System.Xml;

namespace IxreTro
{
    /// <summary>
    /// Reads Boss XML hands: a HISTORY element (ID, TABLE, GAMETYPE, GAMEKIND, STAKES, DATE, DEALER, CURRENCY, RAKE)
    /// holding PLAYER seats, ACTION elements in order (VALUE is what the action puts in, CARD LINK the cards)
    /// and a SHOWDOWN of RESULT elements with each player's WIN.
    /// </summary>
    public class BossImporter : StreetTallyImporter
    {
        public static string SiteName
        {
            get { return "Boss"; }
        }

        public static string HandSplitText
        {
            get { return "<HISTORY ID="; }
        }

        public static string GetGameNumber(string Hand, string Filename)
        {
            return CommonFunctions.GetBetween(Hand, "<HISTORY ID=\"", "\"", false);
        }

        public static string ProcessHand(string Hand, string Filename)
        {
            return new BossImporter(Hand).ToString();
        }

        public BossImporter(string Hand)
            : base(Hand)
        {
        }

        protected override string Import()
        {
            // The hand ends at its closing tag; whatever follows belongs to the file around it.
            int End = Hand.IndexOf("</HISTORY>");
            // Without the closing tag the hand is incomplete and is skipped.
            if (End < 0)
                return "SKIP_HAND";
            XmlDocument Doc = new XmlDocument();
            // End + 10 keeps the ten characters of "</HISTORY>". Text after it is dropped so
            // LoadXml sees a single root. Malformed XML throws XmlException.
            Doc.LoadXml(Hand.Substring(0, End + 10));
            XmlElement History = Doc.DocumentElement;

            // "GAMETYPE_HOLDEM_NOLIMIT"
            string[] Type = History.GetAttribute("GAMETYPE").Split('_');
            // Exactly three parts are needed: "GAMETYPE", the game and the limit.
            if (Type.Length != 3)
                return "INVALID_GAME";
            if (Type[1] == "HOLDEM") HD.ThePokerGame = PokerGame.TexasHoldem;
            else if (Type[1] == "OMAHA") HD.ThePokerGame = PokerGame.Omaha;
            else if (Type[1] == "OMAHAHILO") HD.ThePokerGame = PokerGame.OmahaHiLo;
            else return "INVALID_GAME";
            if (Type[2] == "NOLIMIT") HD.ThePokerGameType = PokerGameType.NLHoldem;
            else if (Type[2] == "POTLIMIT") HD.ThePokerGameType = PokerGameType.PLHoldem;
            else if (Type[2] == "LIMIT") HD.ThePokerGameType = PokerGameType.LIMHoldem;
            else return "INVALID_GAME";

            HD.SiteName = SiteName;
            HD.GameNumber = History.GetAttribute("ID");
            HD.TableName = CommonFunctions.FixTableName(History.GetAttribute("TABLE"));
            // Parsed with the thread culture, which the base constructor has already set to en-US.
            HD.HandDate = DateTime.Parse(History.GetAttribute("DATE"));
            HD.ButtonSeat = int.Parse(History.GetAttribute("DEALER"));
            HD.Currency = CommonFunctions.GetCurrencyFromString(History.GetAttribute("CURRENCY"));
            HD.IsRealMoney = true;
            // STAKES must contain a '/', or the [1] index throws.
            HD.SmallBlindAmount = Amount(History.GetAttribute("STAKES").Split('/')[0]);
            HD.BigBlindAmount = Amount(History.GetAttribute("STAKES").Split('/')[1]);
            HD.RakeAmount = Amount(History.GetAttribute("RAKE"));
            if (History.GetAttribute("GAMEKIND") == "GAMEKIND_TOURNAMENT")
            {
                // TOURNAMENT="98765" BUYIN="10+1"
                HD.IsTourney = true;
                HD.TourneyNumber = History.GetAttribute("TOURNAMENT");
                string[] Buyin = History.GetAttribute("BUYIN").Split('+');
                HD.TourneyBuyin = Amount(Buyin[0]);
                if (Buyin.Length > 1) HD.TourneyEntryFee = Amount(Buyin[1]);
            }

            // "*" takes the child elements in document order, so details follow the hand. A
            // missing attribute reads as "".
            foreach (XmlElement Node in History.SelectNodes("*"))
            {
                // In a blinds action any KIND other than HAND_SBLIND is the big blind. On a board
                // any KIND other than flop or turn deals the river.
                string Player = Node.GetAttribute("PLAYER"), Kind = Node.GetAttribute("KIND"), Action = Node.GetAttribute("TYPE");
                decimal Value = Amount(Node.GetAttribute("VALUE"));
                if (Node.Name == "PLAYER")
                    AddSeat(int.Parse(Node.GetAttribute("SEAT")), Node.GetAttribute("NAME"), Amount(Node.GetAttribute("AMOUNT")));
                else if (Node.Name == "SHOWDOWN")
                {
                    // Runs before any Shows or Wins line is added for the showdown.
                    ReturnUncalled();
                    foreach (XmlElement Result in Node.SelectNodes("RESULT"))
                    {
                        // Shows is added only when the RESULT has CARD children, and Wins only for
                        // a positive WIN.
                        if (Cards(Result) != "")
                            Add(Result.GetAttribute("PLAYER"), "Shows", 0, Cards(Result));
                        if (Amount(Result.GetAttribute("WIN")) > 0)
                            Add(Result.GetAttribute("PLAYER"), "Wins", Amount(Result.GetAttribute("WIN")), null);
                    }
                }
                else if (Action == "HAND_BLINDS")
                    Put(Player, Kind == "HAND_SBLIND" ? "PostedSB" : "PostedBB", Value);
                else if (Action == "HAND_ANTE")
                {
                    Put(Player, "PostedAnte", Value);
                    if (Value > HD.Ante) HD.Ante = Value;
                }
                else if (Action == "HAND_DEAL")
                {
                    // Every player is dealt; only the hero's cards are not hidden ("xx").
                    if (Cards(Node) != "" && !Cards(Node).ToLower().Contains("x"))
                        Add(Player, "HeroCards", 0, Cards(Node));
                }
                else if (Action == "HAND_BOARD")
                    NewStreet(Kind == "BOARD_FLOP" ? "DealingFlop" : Kind == "BOARD_TURN" ? "DealingTurn" : "DealingRiver", Cards(Node));
                else if (Action == "ACTION_FOLD")
                    Add(Player, "Folds", 0, null);
                else if (Action == "ACTION_CHECK")
                    Add(Player, "Checks", 0, null);
                else if (Action == "ACTION_CALL")
                    Put(Player, "Calls", Value);
                else if (Action == "ACTION_BET")
                    Put(Player, "Bets", Value);
                else if (Action == "ACTION_RAISE")
                    Put(Player, "Raises", Value);
                else if (Action == "ACTION_ALLIN")
                    AllIn(Player, Value);
            }
            return null;
        }

        /// <summary>
        /// The CARD LINK values of an element run together: "Ah", "10d" give "AhTd".
        /// </summary>
        private static string Cards(XmlElement Node)
        {
            string Text = "";
            foreach (XmlElement Card in Node.SelectNodes("CARD"))
                Text += Card.GetAttribute("LINK");
            return Text.Replace("10", "T");
        }
    }
}
