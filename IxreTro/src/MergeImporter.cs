/*
 * Converts one XML hand history into the base importer's hand model: fields on HD, per-player
 * dictionaries such as playersAtSeats and playerPutInThisHand, and an ordered details list of
 * DetailLine actions. ProcessHand creates a fresh instance for each hand and returns its
 * ToString(). Import does the parsing and returns a status string, with null for a hand that
 * passed every check. A <description> header is parsed by StoreHeader into the static LastHeader,
 * and later hands with the same game and tourney flag read their limit type and blinds from it, so
 * the order in which chunks are processed matters. During the round loop, IncreaseBet, CallBet and
 * ZeroOutPlayerPutIn keep the street's largest bet and each player's street and hand totals in
 * step. Tournament hands end with CheckTourneyFinishes, which derives field size, placings and
 * payouts from those totals.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

namespace IxreTro
{
    /// <summary>
    /// Static members marked new hide the base class's members of the same name. Callers get these
    /// values only when they name MergeImporter itself; they are not looked up through an instance
    /// or a base-typed reference.
    /// </summary>
    public class MergeImporter : BaseImporter
    {

        /// <summary>
        /// Copied into HD.SiteName for every imported hand.
        /// </summary>
        public static new String SiteName
        {
            get
            {
                return "Merge";
            }
        }

        /// <summary>
        /// Hides the base value for code that refers to this class by name.
        /// </summary>
        public static new Int32 SiteID
        {
            get
            {
                return 19;
            }
        }

        /// <summary>
        /// Short code that hides the base member of the same name.
        /// </summary>
        public static new String SiteShortName
        {
            get
            {
                return "MER";
            }
        }

        /// <summary>
        /// Prefix that opens each hand's XML. GetGameNumber reads its id from just after this text,
        /// and Import treats a chunk where this prefix is followed directly by '&lt;' as a header
        /// with no hand.
        /// </summary>
        public static String HandSplitText
        {
            get
            {
                return "<game id=";
            }
        }

        /// <summary>
        /// Settings read from a &lt;description&gt; element by StoreHeader. Fields left unset keep
        /// their defaults: false, zero, and each enum's default value.
        /// </summary>
        private struct FileHeader
        {
            public PokerGame ThePokerGame;
            public PokerGameType ThePokerGameType;
            public Boolean IsTourney;
            public Decimal BigBlindAmount;
            public Decimal SmallBlindAmount;
        }

        /// <summary>
        /// Shared by every instance, so the header parsed while importing one chunk governs the
        /// following hands until the next header replaces it. Import copies its limit type and
        /// blinds only when its game and tourney flag equal the current hand's. Access to it is not
        /// synchronised.
        /// </summary>
        private static FileHeader LastHeader = new FileHeader();

        /// <summary>
        /// The id is the text between the quote after the opening game tag and the next quote, so a
        /// hand starting with &lt;game id="12-34" yields "12-34". Import later removes the hyphen
        /// for HD.GameNumber.
        /// </summary>
        public static String GetGameNumber(String Hand, String Filename)
        {
            return CommonFunctions.GetBetween(Hand, "<game id=\"", "\"", false);
        }

        /// <summary>
        /// A new instance for each hand keeps bet totals, flags and lists from leaking between
        /// hands; only the static LastHeader survives from one call to the next.
        /// </summary>
        public static String ProcessHand(String Hand, String Filename)
        {
            MergeImporter mrg = new MergeImporter(Hand);
            return mrg.ToString();
        }

        /// <summary>
        /// Tournament only: each player's balance plus any ante or blind they posted, summed over
        /// the table. CheckTourneyFinishes divides it to estimate the field size, so an amount that
        /// is not added back changes the estimate.
        /// </summary>
        Decimal TotalStackSize = 0;
        /// <summary>
        /// Highest one-based seat seen. CheckTourneyFinishes falls back to it to choose 2, 6 or 10
        /// seats.
        /// </summary>
        Int32 MaxSeatNumber = 0;
        /// <summary>
        /// Largest bet size recorded this street. IncreaseBet raises it and ZeroOutPlayerPutIn
        /// resets it. ALL_IN events outside the blinds round compare their amount with it to choose
        /// between Bets, Raises and Calls.
        /// </summary>
        Decimal LastBetValue = 0;
        /// <summary>
        /// Highest amount called this street. CallBet never sets it above LastBetValue, and it is
        /// reset together with LastBetValue at each new street.
        /// </summary>
        Decimal LastCalledBet = 0;
        /// <summary>
        /// Set by an END_OF_GAME round, or by any winner entry that is not an uncalled return. A
        /// hand that ends without it is skipped.
        /// </summary>
        Boolean CompletedHand = false;
        /// <summary>
        /// Set when the raw table name contains "Double Up". CheckTourneyFinishes then pays every
        /// player who has no finishing position.
        /// </summary>
        Boolean DoubleOrNothing = false;
        /// <summary>
        /// Marks that the first preflop raise, or the first preflop all-in treated as a bet or
        /// raise, has been seen. That first one is sized differently from later ones.
        /// </summary>
        Boolean RaisedPreflop = false;
        /// <summary>
        /// Players who posted a small, big, initial or returned blind this hand. The first preflop
        /// RAISE subtracts the street total only for these players.
        /// </summary>
        List<String> FullPFRPositions = new List<String>();
        /// <summary>
        /// Fixed cutoff, parsed with the same format as starttime. For hands dated after it, blind,
        /// bet and raise amounts are reduced by what the player already has in the street, which
        /// turns a running street total into the increment. Older hands use the amount as given.
        /// </summary>
        static DateTime Oct14Update = DateTime.ParseExact("20101014190000", "yyyyMMddHHmmss", new System.Globalization.DateTimeFormatInfo());

        /// <summary>
        /// The hand text goes to the base constructor; Import later reads and rewrites the Hand
        /// member.
        /// </summary>
        public MergeImporter(String Hand)
            : base(Hand)
        {
        }

        /// <summary>
        /// Returns a status. "SKIP_HAND" covers header-only, structurally incomplete or unfinished
        /// hands, and "INVALID_GAME" covers missing attributes, play money or an unrecognised game
        /// code. "Parsing Error" follows a disconnect event, an empty string with HD.IsError set
        /// means no big blind or game number was found, and null covers every other hand. The steps
        /// run in a fixed order: header handling, XML checks, game type, table and tourney data,
        /// seats, rounds, then tourney finishes.
        /// </summary>
        protected override String Import()
        {
            //remove ampersands as these break XML imports
            Hand = Hand.Replace("&", "");

            // Holds a <description> element found in this chunk; inside Import this local hides
            // the struct type of the same name. It is still non-empty at the end only when the
            // header trailed the hand, and in that case it is stored after parsing.
            String FileHeader = "";

            
            #region StoreGameHeader

            // Here the split prefix is followed straight by another element, so the chunk carries
            // a header and no hand. Replace strips every occurrence of the prefix and the rest is
            // stored as the header. The emptied Hand then makes Import return SKIP_HAND.
            if (Hand.StartsWith("<game id=<"))
            {
                //obviously this is a multi-hand text.
                FileHeader = Hand.Replace("<game id=", "");
                // An empty Hand is what triggers the SKIP_HAND return below.
                Hand = "";
                if (FileHeader != "")
                {
                    StoreHeader(FileHeader);
                }
                FileHeader = "";
            }
            else
            {
                // A header at the start of the chunk describes the hand that follows it. It is
                // removed and stored before parsing, so this hand uses the new LastHeader values.
                if (Hand.StartsWith("<description"))
                {

                    //If this is the header for the hand we need

                    FileHeader = CommonFunctions.GetBetween(Hand, "<description ", "/>", false);

                    // GetBetween leaves out the delimiters, so the element is rebuilt before
                    // removal. What remains must be the lone <game> element, because
                    // XmlDocument.Load accepts only one root element.
                    if (FileHeader != "")
                    {
                        FileHeader = "<description " + FileHeader + "/>";
                        Hand = Hand.Replace(FileHeader, "");
                    }


                    // Stored now, before the game type is known, so the comparison against
                    // LastHeader later in Import sees this header.
                    if (FileHeader != "")
                    {
                        StoreHeader(FileHeader);
                    }
                    // Cleared so the store at the end of Import does not run again for this
                    // header.
                    FileHeader = "";


                }
                else
                {

                    //Otherwise it is attached to the end of this hand.
                    FileHeader = CommonFunctions.GetBetween(Hand, "<description ", "/>", false);

                    // A trailing header is cut from the hand but stored only after this hand is
                    // parsed, so it applies to later hands and not to this one. Any return before
                    // the end of Import leaves it unstored.
                    if (FileHeader != "")
                    {
                        FileHeader = "<description " + FileHeader + "/>";
                        Hand = Hand.Replace(FileHeader, "");
                    }

                }
            }
            
            //Store it for later

            //Parse it after the Tourney Info

            if (Hand == "") return "SKIP_HAND";


            #endregion


            //using an XMLDocument to read in the data this way cuts down dramatically
            //on parsing times compared to previous method (regex)
            XmlDocument handHistory = new XmlDocument();
            // With no resolver, XmlDocument does not fetch external DTDs or entities named in the
            // text.
            handHistory.XmlResolver = null;
            // Malformed text makes Load throw an XmlException, which Import does not catch.
            handHistory.Load(new StringReader(Hand));
            // Named sitename but holds the root element. The absolute XPath paths below select
            // from the whole document, whichever node they start from.
            XmlElement sitename = handHistory.DocumentElement;

            // Item(0) gives null when nothing matches, and the checks below turn that into
            // SKIP_HAND. Rounds come back in document order, which is the order in which streets
            // are processed.
            XmlNode gameNode = sitename.SelectNodes("/game").Item(0);
            XmlNode dealerNode = sitename.SelectNodes("/game/players/@dealer").Item(0);
            XmlNodeList playerNodes = sitename.SelectNodes("/game/players/player");
            XmlNodeList roundNodes = sitename.SelectNodes("/game/round");

            // Missing structure skips the hand quietly, while missing game attributes below mark
            // it invalid.
            if (gameNode == null) return "SKIP_HAND";

            if (dealerNode == null) return "SKIP_HAND";

            if (playerNodes.Count == 0) return "SKIP_HAND";

            if (roundNodes.Count == 0) return "SKIP_HAND";

            // Each of these attributes is read later without a null check, so all of them must
            // exist.
            if (gameNode.Attributes["id"] == null) return "INVALID_GAME";

            if (gameNode.Attributes["starttime"] == null) return "INVALID_GAME";

            if (gameNode.Attributes["numholecards"] == null) return "INVALID_GAME";

            if (gameNode.Attributes["gametype"] == null) return "INVALID_GAME";

            if (gameNode.Attributes["realmoney"] == null) return "INVALID_GAME";

            if (gameNode.Attributes["data"] == null) return "INVALID_GAME";

            // Only the exact lowercase value "true" passes, so play-money hands are invalid.
            if (gameNode.Attributes["realmoney"].Value != "true") return "INVALID_GAME";

            // The game type and the optional multigametype go into a set, so equal codes are tried
            // once. The loop takes the first code that matches a case and ignores any remaining
            // ones.
            Boolean GameOkay = false;
            HashSet<String> GameTypes = new HashSet<String>();
            GameTypes.Add(gameNode.Attributes["gametype"].Value);
            if (gameNode.Attributes["multigametype"] != null)
            {
                GameTypes.Add(gameNode.Attributes["multigametype"].Value);
            }
            
            // Each recognised code fixes the tourney flag, the game and the limit type. An
            // unrecognised code leaves GameOkay false and the loop moves on.
            foreach (String GameType in GameTypes)
            {
                switch (GameType)
                {
                    case "2": //Pot Limit Hold'em
                        HD.IsTourney = false;
                        HD.ThePokerGame = PokerGame.TexasHoldem;
                        HD.ThePokerGameType = PokerGameType.NLHoldem;
                        GameOkay = true;
                        break;
                    case "9": //Pot Limit Omaha
                        HD.IsTourney = false;
                        HD.ThePokerGame = PokerGame.Omaha;
                        HD.ThePokerGameType = PokerGameType.PLHoldem;
                        GameOkay = true;
                        break;
                    case "23": //Tourney Pot Limit
                        HD.IsTourney = true;
                        HD.ThePokerGame = PokerGame.TexasHoldem;
                        HD.ThePokerGameType = PokerGameType.NLHoldem;
                        GameOkay = true;
                        break;
                    case "25": //Tourney Pot Limit Omaha
                        HD.IsTourney = true;
                        HD.ThePokerGame = PokerGame.Omaha;
                        HD.ThePokerGameType = PokerGameType.PLHoldem;
                        GameOkay = true;
                        break;
                    case "35": //Pot Limit Omaha Hi-Lo
                        HD.IsTourney = false;
                        HD.ThePokerGame = PokerGame.OmahaHiLo;
                        HD.ThePokerGameType = PokerGameType.PLHoldem;
                        GameOkay = true;
                        break;
                    case "37": //Tourney Pot Limit Omaha Hi Lo
                        HD.IsTourney = true;
                        HD.ThePokerGame = PokerGame.OmahaHiLo;
                        HD.ThePokerGameType = PokerGameType.PLHoldem;
                        GameOkay = true;
                        break;
                }
                // The break inside the switch only leaves the switch, so this one ends the loop
                // after the first match.
                if (GameOkay) break;
            }

            // No code matched, so none of the HD game fields was set here.
            if (!GameOkay) return "INVALID_GAME";

            // When its game and tourney flag agree with this hand, the last stored header
            // overrides the limit type and seeds both blinds. Blind events can still raise the
            // blinds, since each keeps the larger value: a header of 0.5/1 and a posted big blind
            // of 2 leave BigBlindAmount at 2.
            if (LastHeader.ThePokerGame == HD.ThePokerGame && LastHeader.IsTourney == HD.IsTourney)
            {
                HD.ThePokerGameType = LastHeader.ThePokerGameType;
                HD.SmallBlindAmount = LastHeader.SmallBlindAmount;
                HD.BigBlindAmount = LastHeader.BigBlindAmount;
            }

            

            HD.SiteName = MergeImporter.SiteName;
            // Hyphens are removed, so an id of "12-34" becomes "1234".
            HD.GameNumber = gameNode.Attributes["id"].Value.Replace("-","");
            HD.IsRealMoney = true;
            // Throws FormatException unless starttime is exactly 14 digits in year, month, day,
            // hour, minute, second layout.
            HD.HandDate = GetStartDateFromSerial(gameNode.Attributes["starttime"].Value);
            // The dealer attribute is zero-based; adding one matches the one-based seats used for
            // players.
            HD.ButtonSeat = Int32.Parse(dealerNode.Value) + 1;
            // The data attribute is split on '|'. Field 1 is the table name, and field 2 is an id
            // whose text before the first hyphen is appended in brackets when the name does not
            // already contain it. For data "a|Table X|77-3" the name becomes "Table X (77)". Fewer
            // than three fields throws IndexOutOfRangeException.
            String[] TableSplit = gameNode.Attributes["data"].Value.Split('|');
            String TableName = TableSplit[1];
            if (!TableName.Contains(TableSplit[2].Split('-')[0]))
            {
                TableName = TableName + " (" + TableSplit[2].Split('-')[0] + ")";
            }
            
            
            // The speed, seat and fallback buy-in checks below read this fixed name, while the
            // dollar parsing and the room lookup read the raw TableSplit[1].
            HD.TableName = CommonFunctions.FixTableName(TableName);


            // Tournament-only block: speed, buy-in, entry fee, bounty, seat count and tourney
            // number all come from the table name and the data fields.
            if (HD.IsTourney)
            {
                // Super Turbo is tested first because its name also contains "Turbo". Speed 3
                // later makes CheckTourneyFinishes assume 1000 chips per player instead of 1500.
                if (HD.TableName.Contains("Super Turbo"))
                {
                    HD.TourneySpeed = 3;
                }
                else
                {
                    if (HD.TableName.Contains("Turbo"))
                    {
                        HD.TourneySpeed = 1;
                    }
                    else
                    {
                        HD.TourneySpeed = 2;
                    }
                }

                //You have to be pretty special to read this line of code.
                //Basically, it is taking off the first money amount that appears on a hand that
                //isn't printed for public viewing.
                //However, guaranteed tournaments show as: Guaranteed $15000 - $300
                //So we need to step away from this so that the next lines are a bit easier to endure.

                if (!HD.TableName.Contains("Freeroll"))
                {

                    // Works on the raw name rather than the fixed one, so the dollar amounts are
                    // read as the site wrote them.
                    String TS = TableSplit[1];
                    if (TS.Contains("$"))
                    {
                        if (TS.Contains("Guaranteed"))
                        {
                            // When the dollar comes first, cuts from the first '$' through the end
                            // of "Guaranteed" (10 characters). For "$15000 Guaranteed - $300" the
                            // '$' is at 0 and "Guaranteed" at 7, so 17 characters go and " - $300"
                            // is left.
                            if (TS.IndexOf('$') < TS.IndexOf("Guaranteed"))
                            {
                                TS = TS.Remove(TS.IndexOf('$'), (TS.IndexOf("Guaranteed") - TS.IndexOf('$') + 10));
                            }
                        }
                        // A dollar may remain after the cut. If none does, the buy-in stays 0 and
                        // the fallbacks below apply.
                        if (TS.Contains("$"))
                        {
                            // GetBuyInInfo returns total buy-in, bounty and entry fee, in that
                            // order. A zero first entry means the text had no readable amount.
                            Decimal[] BuyInData = this.GetBuyInInfo(TS);
                            HD.TourneyBuyin = BuyInData[0];
                            BountyValue = BuyInData[1];
                            HD.TourneyEntryFee = BuyInData[2];
                        }
                    }
                }
                // Checked on the raw name, so CheckTourneyFinishes can apply the double-up payout.
                if (TableSplit[1].Contains("Double Up"))
                {
                    this.DoubleOrNothing = true;
                }

                // Fallback when no dollar amount was parsed: first the named formats, then a
                // lookup of fixed totals by room name, then a default. The fee split below runs
                // only in this branch, since GetBuyInInfo already returned its own fee.
                if (HD.TourneyBuyin == 0)
                {
                    // Splitting with an empty separator array splits on white space, so the first
                    // word of the fixed name, with its leading '$' removed, is parsed. A
                    // non-numeric first word makes decimal.Parse throw.
                    if (HD.TableName.Contains("All-In or Fold"))
                    {
                        HD.TourneyBuyin = decimal.Parse(HD.TableName.Split(new char[0])[0].TrimStart(new char[] { '$' }));
                    }
                    else
                    {
                        if (HD.TableName.Contains("Bounty"))
                        {
                            HD.TourneyBuyin = decimal.Parse(HD.TableName.Split(new char[0])[0].TrimStart(new char[] { '$' }));
                        }
                        else
                        {
                            if (HD.TableName.Contains("Double Up"))
                            {
                                HD.TourneyBuyin = decimal.Parse(HD.TableName.Split(new char[0])[0].TrimStart(new char[] { '$' }));  
                            }
                            else
                            {
                                if (HD.TableName.Contains("Freeroll"))
                                {
                                    // 0.01 keeps a freeroll apart from the zero that means
                                    // unknown. The fee ladder below gives it a zero fee, so it
                                    // stays at 0.01.
                                    HD.TourneyBuyin = new Decimal(0.01);
                                }
                                else
                                {

                                    // Only speed 1 counts as turbo here, so a Super Turbo room
                                    // uses the non-turbo price.
                                    Boolean IsTurbo = HD.TourneySpeed == 1;
                                    // The lookup key is the raw name without " Room" and without
                                    // anything from the first " - ", so "Otter Room - Turbo"
                                    // becomes "Otter".
                                    String SearchString = TableSplit[1].Replace(" Room","");
                                    if (SearchString.Contains(" - ")) {
                                        SearchString = SearchString.Substring(0, SearchString.IndexOf(" - "));
                                    }
                                    
                                    
                                    

                                    // Each case sets a total that still includes the entry fee,
                                    // which the ladder below splits off. A name with no case
                                    // leaves the buy-in at 0, and the default is then used.
                                    switch (SearchString)
                                    {
                                        case "Fast":
                                            HD.TourneyBuyin = new Decimal(0.6);
                                            break;
                                        case "Dollar":
                                            HD.TourneyBuyin = new Decimal(1.1);
                                            break;
                                        case "Dragonfly":
                                            HD.TourneyBuyin = new Decimal(2.16);
                                            break;
                                        case "Bandicoot":
                                        case "Dolphin":
                                        case "Goldfish":
                                        case "Gopher":
                                        case "Hyena":
                                        case "Meerkat":
                                        case "Mongoose":
                                        case "Mouse":
                                        case "Rabbit":
                                        case "Squirrel":
                                        case "Warthog":
                                            HD.TourneyBuyin = new Decimal(2.2);
                                            break;
                                        case "Rattlesnake":
                                            HD.TourneyBuyin = (IsTurbo) ? new Decimal(6) : new Decimal(5.25);
                                            break;
                                        case "Bilby":
                                        case "Mink":
                                        case "Shrew":
                                        case "Zebra":
                                            HD.TourneyBuyin = (IsTurbo) ? new Decimal(7.25) : new Decimal(5.25);
                                            break;
                                        case "Beaver":
                                        case "Capybara":
                                        case "Cassowary":
                                        case "Crocodile":
                                        case "Echidna":
                                        case "Leopard":
                                        case "Otter":
                                        case "Platypus":
                                        case "Racoon":
                                        case "Wolverine":
                                            HD.TourneyBuyin = new Decimal(5.5);
                                            break;
                                        case "Cobra":
                                        case "Emu":
                                        case "Rhino":
                                        case "Toucan":
                                        case "Turkey":
                                            HD.TourneyBuyin = (IsTurbo) ? new Decimal(11.5) : new Decimal(10.5);
                                            break;
                                        case "Fox":
                                            // Fox and Bear depend on the limit type, which may
                                            // have come from LastHeader rather than from the game
                                            // code.
                                            HD.TourneyBuyin = (HD.ThePokerGameType == PokerGameType.LIMHoldem) ? ((IsTurbo) ? new Decimal(11.5) : new Decimal(11)) : ((IsTurbo) ? new Decimal(11.5) : new Decimal(10.5));
                                            break;
                                        case "Alpaca":
                                        case "Anteater":
                                        case "Badger":
                                        case "Eagle":
                                        case "Ferret":
                                        case "Monkey":
                                        case "Wallaby":
                                        case "Wildebeest":
                                            HD.TourneyBuyin = new Decimal(11);
                                            break;
                                        case "Boar":
                                        case "Cougar":
                                        case "Gorilla":
                                        case "Iguana":
                                        case "Kookaburra":
                                        case "Puma":
                                        case "Wombat":
                                            // Integer results convert implicitly to decimal, so
                                            // these cases need no Decimal constructor.
                                            HD.TourneyBuyin = (IsTurbo) ? 23 : 21;
                                            break;
                                        case "Armadillo":
                                        case "Bobcat":
                                        case "Caiman":
                                        case "Orangutan":
                                        case "Lizard":
                                        case "Ox":
                                            HD.TourneyBuyin = 22;
                                            break;
                                        case "Axolotyl":
                                        case "Condor":
                                            HD.TourneyBuyin = (IsTurbo) ? new Decimal(34.5) : new Decimal(31.5);
                                            break;
                                        case "Grizzly":
                                            HD.TourneyBuyin = 33;
                                            break;
                                        case "Bison":
                                        case "Dingo":
                                        case "Hippo":
                                        case "Piranha":
                                        case "Tiger":
                                            HD.TourneyBuyin = (IsTurbo) ? new Decimal(57.5) : new Decimal(52.5);
                                            break;
                                        case "Elk":
                                        case "Jaguar":
                                        case "Komodo":
                                            HD.TourneyBuyin = 55;
                                            break;
                                        case "Alligator":
                                        case "Anaconda":
                                        case "Bunyip":
                                        case "Elephant":
                                        case "Panda":
                                        case "Walrus":
                                            HD.TourneyBuyin = (IsTurbo) ? new Decimal(114.5) : new Decimal(104.5);
                                            break;
                                        case "Dragon":
                                        case "Razorback":
                                            HD.TourneyBuyin = 109;
                                            break;
                                        case "Bear":
                                            HD.TourneyBuyin = (HD.ThePokerGameType == PokerGameType.LIMHoldem) ? 55 : ((IsTurbo) ? 229 : 209);
                                            break;
                                        case "Buffalo":
                                            // Buffalo depends on the game: Texas hold'em takes the
                                            // turbo or regular price, and any other game takes 11.
                                            HD.TourneyBuyin = (HD.ThePokerGame == PokerGame.TexasHoldem) ? ((IsTurbo) ? 342 : 312) : 11;
                                            break;
                                        case "Panther":
                                            HD.TourneyBuyin = (IsTurbo) ? 570 : 520;
                                            break;
                                        case "Lion":
                                            HD.TourneyBuyin = (IsTurbo) ? 1130 : 1030;
                                            break;
                                        case "Great White Shark":
                                            HD.TourneyBuyin = (IsTurbo) ? 2240 : 2040;
                                            break;
                                        case "T-Rex":
                                            HD.TourneyBuyin = (IsTurbo) ? 5580 : 5080;
                                            break;
                                        case "Hummingbird":
                                            HD.TourneyBuyin = new Decimal(5.3);
                                            break;
                                        case "Swift":
                                            HD.TourneyBuyin = new Decimal(10.5);
                                            break;
                                        case "Hare":
                                            HD.TourneyBuyin = new Decimal(20.9);
                                            break;
                                        case "Greyhound":
                                            HD.TourneyBuyin = new Decimal(36.5);
                                            break;
                                        case "Coyote":
                                            HD.TourneyBuyin = 52;
                                            break;
                                        case "Gazelle":
                                            HD.TourneyBuyin = new Decimal(103.7);
                                            break;
                                        case "Sailfish":
                                            HD.TourneyBuyin = 216;
                                            break;
                                        case "Marlin":
                                            HD.TourneyBuyin = 360;
                                            break;
                                        case "Killer Whale":
                                            HD.TourneyBuyin = 512;
                                            break;
                                    }
                                    
                                }
                            }
                        }
                    }
                    
                    
                    // A zero here means no route found an amount, so the shared defaults supply a
                    // net buy-in and a fee.
                    if (HD.TourneyBuyin == 0)
                    {
                        //Could reach here because of a continuation
                        HD.TourneyBuyin = CommonFunctions.DefaultTourneyTotalBuyin - CommonFunctions.DefaultTourneyRake;
                        HD.TourneyEntryFee = CommonFunctions.DefaultTourneyRake;
                    }
                    else
                    {
                        // Each known total maps to a fixed fee, compared by decimal value so that
                        // 6 and 6.0 match. A total with no match pays one eleventh: 5.5 gives 0.5
                        // and 33 gives 3.
                        if (HD.TourneyBuyin == 0.01M)
                        {
                            HD.TourneyEntryFee = 0;
                        }
                        else
                        {
                            // A Fast room total of 0.6 takes a fee of 0.1, leaving a net buy-in of
                            // 0.5.
                            if (HD.TourneyBuyin == new Decimal(0.6))
                            {
                                HD.TourneyEntryFee = 0.1M;
                            }
                            else
                            {
                                if (HD.TourneyBuyin == new Decimal(2.16))
                                {
                                    HD.TourneyEntryFee = 0.16M;
                                }
                                else
                                {
                                    // A turbo Rattlesnake total of 6 takes a 0.25 fee, leaving
                                    // 5.75.
                                    if (HD.TourneyBuyin == new Decimal(5.25) || HD.TourneyBuyin == new Decimal(6) || HD.TourneyBuyin == new Decimal(7.25))
                                    {
                                        HD.TourneyEntryFee = 0.25M;
                                    }
                                    else
                                    {
                                        if (HD.TourneyBuyin == new Decimal(5.3))
                                        {
                                            HD.TourneyEntryFee = 0.3M;
                                        }
                                        else
                                        {
                                            // A total of 10.5 takes 0.5, leaving 10.
                                            if (HD.TourneyBuyin == new Decimal(10.5) || HD.TourneyBuyin == new Decimal(11.5))
                                            {
                                                HD.TourneyEntryFee = 0.5M;
                                            }
                                            else if (HD.TourneyBuyin == new Decimal(20.9))
                                            {
                                                HD.TourneyEntryFee = 0.9M;
                                            }
                                            else
                                            {
                                                // A turbo total of 23 takes 1, leaving 22.
                                                if (HD.TourneyBuyin == new Decimal(21) || HD.TourneyBuyin == new Decimal(23))
                                                {
                                                    HD.TourneyEntryFee = 1;
                                                }
                                                else
                                                {
                                                    if (HD.TourneyBuyin == new Decimal(31.5) || HD.TourneyBuyin == new Decimal(34.5) || HD.TourneyBuyin == new Decimal(36.5))
                                                    {
                                                        HD.TourneyEntryFee = 1.5M;
                                                    }
                                                    else
                                                    {
                                                        if (HD.TourneyBuyin == new Decimal(52))
                                                        {
                                                            HD.TourneyEntryFee = 2;
                                                        }
                                                        else
                                                        {
                                                            if (HD.TourneyBuyin == new Decimal(52.5) || HD.TourneyBuyin == new Decimal(57.5))
                                                            {
                                                                HD.TourneyEntryFee = 2.5M;
                                                            }
                                                            else
                                                            {
                                                                if (HD.TourneyBuyin == new Decimal(103.7))
                                                                {
                                                                    HD.TourneyEntryFee = 3.7M;
                                                                }
                                                                else
                                                                {
                                                                    if (HD.TourneyBuyin == new Decimal(104.5) || HD.TourneyBuyin == new Decimal(114.5))
                                                                    {
                                                                        HD.TourneyEntryFee = 4.5M;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (HD.TourneyBuyin == new Decimal(216))
                                                                        {
                                                                            HD.TourneyEntryFee = 7;
                                                                        }
                                                                        else
                                                                        {
                                                                            // A total of 229 takes 9, leaving 220.
                                                                            if (HD.TourneyBuyin == new Decimal(209) || HD.TourneyBuyin == new Decimal(229))
                                                                            {
                                                                                HD.TourneyEntryFee = 9;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (HD.TourneyBuyin == new Decimal(360))
                                                                                {
                                                                                    HD.TourneyEntryFee = 10;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (HD.TourneyBuyin == new Decimal(312) || HD.TourneyBuyin == new Decimal(332) || HD.TourneyBuyin == new Decimal(342) || HD.TourneyBuyin == new Decimal(512))
                                                                                    {
                                                                                        HD.TourneyEntryFee = 12;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (HD.TourneyBuyin == new Decimal(520) || HD.TourneyBuyin == new Decimal(570))
                                                                                        {
                                                                                            HD.TourneyEntryFee = 20;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (HD.TourneyBuyin == new Decimal(1030) || HD.TourneyBuyin == new Decimal(1130))
                                                                                            {
                                                                                                HD.TourneyEntryFee = 30;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (HD.TourneyBuyin == new Decimal(2040) || HD.TourneyBuyin == new Decimal(2240))
                                                                                                {
                                                                                                    HD.TourneyEntryFee = 40;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (HD.TourneyBuyin == new Decimal(5080) || HD.TourneyBuyin == new Decimal(5580))
                                                                                                    {
                                                                                                        HD.TourneyEntryFee = 80;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // Used for totals without a listed fee, such as 1.1,
                                                                                                        // 2.2, 11, 22 or 55. One eleventh is taken, so 22
                                                                                                        // gives 2 and leaves 20.
                                                                                                        HD.TourneyEntryFee = HD.TourneyBuyin / 11;
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The stored buy-in becomes net of the fee: 10.5 becomes 10 after a 0.5
                        // fee.
                        HD.TourneyBuyin -= HD.TourneyEntryFee;
                    }
                    
                }

                // Initial seat count from the fixed name. CheckTourneyFinishes replaces it using
                // stack totals and seat numbers.
                if (HD.TableName.Contains("Heads Up"))
                {
                    HD.MaxTableSeats = 2;
                }
                else
                {
                    if (HD.TableName.Contains("6 Handed"))
                    {
                        HD.MaxTableSeats = 6;
                    }
                    else
                    {
                        HD.MaxTableSeats = 10;
                    }
                }
                // Starts at one table; CheckTourneyFinishes raises the count when the estimated
                // field passes 10 or 20.
                HD.TourneyTables = 1;

                // The tourney number is the whole third data field without hyphens, so "77-3"
                // becomes "773".
                HD.TourneyNumber = TableSplit[2].Replace("-", "");
                
            }
            else
            {
                // Cash tables start at two seats and grow in the player loop according to the
                // highest seat number.
                HD.MaxTableSeats = 2;
            }

            // Seats are stored one-based. The balance has '$' removed and is parsed with the
            // current culture. A repeated seat makes Dictionary.Add throw, and the nickname, seat,
            // balance and dealtin attributes must all exist.
            foreach (XmlNode playerNode in playerNodes)
            {
                PlayerSeat FoundSeat = new PlayerSeat();
                FoundSeat.PlayerName = playerNode.Attributes["nickname"].Value;
                FoundSeat.SeatNumber = Int32.Parse(playerNode.Attributes["seat"].Value) + 1;
                FoundSeat.StackSize = Decimal.Parse(playerNode.Attributes["balance"].Value.Replace("$", ""));

                if (FoundSeat.SeatNumber > MaxSeatNumber)
                {
                    MaxSeatNumber = FoundSeat.SeatNumber;
                }

                playersAtSeats.Add(FoundSeat.SeatNumber, FoundSeat);

                // Only the first player with a given nickname gets stack, street, hand and seat
                // entries; a later duplicate is kept only in playersAtSeats.
                if (!playerStackSizes.ContainsKey(FoundSeat.PlayerName))
                {
                    playerStackSizes.Add(FoundSeat.PlayerName, FoundSeat.StackSize);
                    playerPutInThisStreet.Add(FoundSeat.PlayerName, 0);
                    playerPutInThisHand.Add(FoundSeat.PlayerName, 0);
                    seatMap[FoundSeat.PlayerName] = FoundSeat.SeatNumber;
                    // Players who were not dealt in are listed as sitting out.
                    if (playerNode.Attributes["dealtin"].Value == "false") sittingOutList.Add(FoundSeat.PlayerName);
                }

                if (HD.IsTourney)
                {
                    // Tournament stacks are summed here; blind and ante events add the posted
                    // chips later.
                    TotalStackSize = TotalStackSize + FoundSeat.StackSize;
                }
                else
                {
                    // Cash seat count: any seat above 6 means 10 seats, and a seat from 3 to 6
                    // means 6 unless 10 was already set. Seats 1 and 4 give 6; seats 2 and 8 give
                    // 10.
                    if (FoundSeat.SeatNumber > 6)
                    {
                        HD.MaxTableSeats = 10;
                    }
                    else
                    {
                        if ((FoundSeat.SeatNumber > 2) && (HD.MaxTableSeats < 6))
                        {
                            HD.MaxTableSeats = 6;
                        }

                    }
                }


            }

            // Each round's events are handled first, then shown and mucked cards, then winners, so
            // those lines follow the round's actions in details.
            foreach (XmlNode roundNode in roundNodes)
            {

                String roundID = roundNode.Attributes["id"].Value;
                // These relative paths select only direct children of the current round.
                XmlNodeList eventNodes = roundNode.SelectNodes("event");
                XmlNodeList winnerNodes = roundNode.SelectNodes("winner");

                XmlNodeList cardsNodesHOLE = roundNode.SelectNodes("cards[@type='HOLE']");
                XmlNodeList cardsNodesSHOWN = roundNode.SelectNodes("cards[@type='SHOWN']");
                XmlNodeList cardsNodesMUCKED = roundNode.SelectNodes("cards[@type='MUCKED']");
                XmlNodeList cardsNodesCOMMUNITY = roundNode.SelectNodes("cards[@type='COMMUNITY']");

                // Rounds other than these, such as BLINDS, add no street line, but their events
                // are still processed. Neither BLINDS nor PREFLOP clears the street totals, so
                // blinds stay counted in the preflop street, and the post-cutoff subtraction
                // relies on that.
                switch (roundID)
                {
                    case "PREFLOP":
                        DetailLine StartStreet = new DetailLine();
                        StartStreet.Action = "DealingDownCards";
                        details.Add(StartStreet);

                        // Each HOLE cards element becomes a HeroCards line with commas removed.
                        // The player attribute is a zero-based seat.
                        foreach (XmlNode heroCards in cardsNodesHOLE)
                        {
                            DetailLine HeroCard = new DetailLine();
                            HeroCard.Action = "HeroCards";
                            HeroCard.Cards = heroCards.Attributes["cards"].Value.Replace(",", "");
                            HeroCard.PlayerName = playersAtSeats[Int32.Parse(heroCards.Attributes["player"].Value) + 1].PlayerName;
                            details.Add(HeroCard);
                        }

                        break;
                    case "POSTFLOP":
                        // Street totals and bet levels are reset before the new street's lines are
                        // added; hand totals carry on.
                        ZeroOutPlayerPutIn();
                        foreach (XmlNode flopCards in cardsNodesCOMMUNITY)
                        {
                            DetailLine Flop = new DetailLine();
                            Flop.Action = "DealingFlop";
                            Flop.Cards = flopCards.Attributes["cards"].Value.Replace(",", "");
                            details.Add(Flop);
                        }
                        break;
                    case "POSTTURN":
                        ZeroOutPlayerPutIn();
                        foreach (XmlNode turnCards in cardsNodesCOMMUNITY)
                        {
                            DetailLine Turn = new DetailLine();
                            Turn.Action = "DealingTurn";
                            // Substring(9) keeps the text after the first three cards, so a value
                            // such as "Ah,Kd,2c,7s" yields "7s".
                            Turn.Cards = turnCards.Attributes["cards"].Value.Substring(9);
                            details.Add(Turn);
                        }
                        break;
                    case "POSTRIVER":
                        ZeroOutPlayerPutIn();
                        foreach (XmlNode riverCards in cardsNodesCOMMUNITY)
                        {
                            DetailLine River = new DetailLine();
                            River.Action = "DealingRiver";
                            // Substring(12) skips four cards, so "Ah,Kd,2c,7s,9h" yields "9h".
                            River.Cards = riverCards.Attributes["cards"].Value.Substring(12);
                            details.Add(River);
                        }
                        break;
                    case "END_OF_GAME":
                        // This round marks the hand as finished even when no pot winner is listed.
                        CompletedHand = true;
                        break;
                }

                // Each event builds at most one DetailLine; one whose Action is still null after
                // the switch is dropped.
                foreach (XmlNode eventNode in eventNodes)
                {
                    String action = eventNode.Attributes["type"].Value;

                    if (action == "CHAT") continue;

                    // The amount is optional and counts as zero when missing. Parsing uses the
                    // current culture.
                    Decimal betSize = 0;

                    if (eventNode.Attributes["amount"] != null)
                    {
                        betSize = Decimal.Parse(eventNode.Attributes["amount"].Value);
                    }

                    DetailLine detailLine = new DetailLine();

                    // Events without a player keep a null PlayerName, which also keeps them out of
                    // the totals below.
                    if (eventNode.Attributes["player"] != null)
                    {
                        detailLine.PlayerName = playersAtSeats[Int32.Parse(eventNode.Attributes["player"].Value) + 1].PlayerName;
                    }

                    switch (action)
                    {
                        // Antes raise HD.Ante to the largest seen. In tournaments the ante is
                        // added back to the seat's stack, the name's stack and TotalStackSize, so
                        // stacks count the chips held before posting. The ante enters only the
                        // hand total, never the street total.
                        case "ANTE":
                            detailLine.Action = "PostedAnte";
                            detailLine.Amount = betSize;
                            if (betSize > HD.Ante)
                            {
                                HD.Ante = betSize;
                            }
                            if (HD.IsTourney)
                            {
                                PlayerSeat SetSeat = playersAtSeats[Int32.Parse(eventNode.Attributes["player"].Value) + 1];
                                SetSeat.StackSize = SetSeat.StackSize + betSize;
                                TotalStackSize = TotalStackSize + betSize;
                                playersAtSeats[Int32.Parse(eventNode.Attributes["player"].Value) + 1] = SetSeat;
                                playerStackSizes[detailLine.PlayerName] = playerStackSizes[detailLine.PlayerName] + betSize;
                            }
                            break;
                        case "SMALL_BLIND":
                            // After the cutoff the amount is reduced by what this player already
                            // has in the street; for a first post in the street nothing is
                            // subtracted.
                            if (HD.HandDate > Oct14Update)
                            {
                                betSize = betSize - playerPutInThisStreet[detailLine.PlayerName];
                            }
                            detailLine.Action = "PostedSB";
                            detailLine.Amount = betSize; 
                            // The largest small blind posted becomes the hand's small blind.
                            if (betSize > HD.SmallBlindAmount)
                            {
                                HD.SmallBlindAmount = betSize;
                            }
                            // Same tournament add-back as for antes.
                            if (HD.IsTourney)
                            {
                                PlayerSeat SetSeat = playersAtSeats[Int32.Parse(eventNode.Attributes["player"].Value) + 1];
                                SetSeat.StackSize = SetSeat.StackSize + betSize;
                                TotalStackSize = TotalStackSize + betSize;
                                playersAtSeats[Int32.Parse(eventNode.Attributes["player"].Value) + 1] = SetSeat;
                                playerStackSizes[detailLine.PlayerName] = playerStackSizes[detailLine.PlayerName] + betSize;
                            }
                            // Blinds count as bets, so LastBetValue reaches the big blind before
                            // any preflop action. The poster joins FullPFRPositions.
                            IncreaseBet(detailLine.Amount, detailLine.PlayerName);
                            FullPFRPositions.Add(detailLine.PlayerName);
                            break;
                        // Mirrors the small blind case but feeds HD.BigBlindAmount. A hand whose
                        // BigBlindAmount stays zero after the header, the events and the all-in
                        // estimates ends with the error return.
                        case "BIG_BLIND":
                            if (HD.HandDate > Oct14Update)
                            {
                                betSize = betSize - playerPutInThisStreet[detailLine.PlayerName];
                            }
                            detailLine.Action = "PostedBB";
                            detailLine.Amount = betSize;
                            if (betSize > HD.BigBlindAmount)
                            {
                                HD.BigBlindAmount = betSize;
                            }
                            if (HD.IsTourney)
                            {
                                PlayerSeat SetSeat = playersAtSeats[Int32.Parse(eventNode.Attributes["player"].Value) + 1];
                                SetSeat.StackSize = SetSeat.StackSize + betSize;
                                TotalStackSize = TotalStackSize + betSize;
                                playersAtSeats[Int32.Parse(eventNode.Attributes["player"].Value) + 1] = SetSeat;
                                playerStackSizes[detailLine.PlayerName] = playerStackSizes[detailLine.PlayerName] + betSize;
                            }
                            IncreaseBet(detailLine.Amount, detailLine.PlayerName);
                            FullPFRPositions.Add(detailLine.PlayerName);
                            break;
                        // Other blind posts change neither the hand's blind sizes nor tournament
                        // stacks. They still count as a bet and add the player to
                        // FullPFRPositions.
                        case "INITIAL_BLIND":
                            if (HD.HandDate > Oct14Update)
                            {
                                betSize = betSize - playerPutInThisStreet[detailLine.PlayerName];
                            }
                            detailLine.Action = "PostedBlind";
                            detailLine.Amount = betSize;
                            IncreaseBet(detailLine.Amount, detailLine.PlayerName);
                            FullPFRPositions.Add(detailLine.PlayerName);
                            break;
                        // Splits the post into a dead part equal to the small blind and a live
                        // remainder. With a small blind of 1 and an amount of 3, a PostedDead line
                        // of 1 is added first and the later PostedBlind line holds 2. If the
                        // amount is not above the small blind, the event's own line keeps a null
                        // Action and is dropped.
                        case "RETURN_BLIND":
                            if (HD.HandDate > Oct14Update)
                            {
                                betSize = betSize - playerPutInThisStreet[detailLine.PlayerName];
                            }
                            if (betSize > HD.SmallBlindAmount)
                            {
                                detailLine.Action = "PostedBlind";
                                detailLine.Amount = betSize - HD.SmallBlindAmount;
                            }

                            DetailLine DeadBlind = new DetailLine();
                            DeadBlind.PlayerName = detailLine.PlayerName;
                            DeadBlind.Action = "PostedDead";
                            DeadBlind.Amount = HD.SmallBlindAmount;
                            // The dead part goes into the hand total here, because the shared
                            // update after the switch only sees the live line.
                            playerPutInThisHand[DeadBlind.PlayerName] = playerPutInThisHand[DeadBlind.PlayerName] + DeadBlind.Amount;
                            details.Add(DeadBlind);

                            // IncreaseBet receives the live remainder, or zero when there is none.
                            IncreaseBet(detailLine.Amount, detailLine.PlayerName);
                            FullPFRPositions.Add(detailLine.PlayerName);

                            break;
                        case "FOLD":
                            detailLine.Action = "Folds";
                            break;
                        // Call amounts are used as given, with no cutoff subtraction.
                        case "CALL":
                            detailLine.Action = "Calls";
                            detailLine.Amount = betSize;
                            CallBet(detailLine.Amount, detailLine.PlayerName);
                            break;
                        case "CHECK":
                            detailLine.Action = "Checks";
                            break;
                        case "BET":
                            if (HD.HandDate > Oct14Update)
                            {
                                betSize = betSize - playerPutInThisStreet[detailLine.PlayerName];
                            }
                            detailLine.Action = "Bets";
                            detailLine.Amount = betSize;
                            IncreaseBet(detailLine.Amount, detailLine.PlayerName);
                            break;
                        // The first preflop raise is reduced only when the raiser posted a blind;
                        // after the cutoff, later preflop raises and every postflop raise are
                        // always reduced. A big blind of 2 who raises with an amount of 6 is
                        // recorded as raising 4.
                        case "RAISE":
                            if ((roundID != "PREFLOP") || (RaisedPreflop))
                            {
                                if (HD.HandDate > Oct14Update)
                                {
                                    betSize = betSize - playerPutInThisStreet[detailLine.PlayerName];
                                }
                            }
                            else
                            {
                                RaisedPreflop = true;
                                if ((HD.HandDate > Oct14Update) && (FullPFRPositions.Contains(detailLine.PlayerName)))
                                {
                                    betSize = betSize - playerPutInThisStreet[detailLine.PlayerName];
                                }
                            }
                            detailLine.Action = "Raises";
                            detailLine.Amount = betSize;
                            IncreaseBet(detailLine.Amount, detailLine.PlayerName);
                            break;
                        // A zero amount produces no line. In the BLINDS round the all-in is taken
                        // as a blind. Elsewhere it becomes a bet, raise or call by comparing the
                        // amount with LastBetValue.
                        case "ALL_IN":
                            detailLine.Amount = betSize;
                            if (betSize == 0)
                            {
                                detailLine.Action = null;
                            }
                            else
                            {
                                if (roundID == "BLINDS")
                                {
                                    Boolean IsBB = false;
                                    Boolean IsSB = false;
                                    Decimal SBSize = 0;
                                    Decimal BBSize = 0;
                                    // Scans the whole round, including events after this one, and
                                    // stops at the first SMALL_BLIND or BIG_BLIND. An unreadable
                                    // amount leaves the size at zero.
                                    foreach (XmlNode AINode in eventNodes)
                                    {
                                        if (AINode.Attributes["type"].Value == "SMALL_BLIND")
                                        {
                                            IsSB = true;
                                            try
                                            {
                                                SBSize = Decimal.Parse(AINode.Attributes["amount"].Value);
                                            }
                                            catch { }
                                            break;
                                        }
                                        if (AINode.Attributes["type"].Value == "BIG_BLIND")
                                        {
                                            IsBB = true;
                                            try
                                            {
                                                BBSize = Decimal.Parse(AINode.Attributes["amount"].Value);
                                            }
                                            catch { }
                                            break;
                                        }

                                    }

                                    // A small blind found first makes this all-in the big blind,
                                    // and a big blind found first makes it the small blind. The
                                    // missing blind is estimated from the other when it is still
                                    // zero, so a small blind of 0.5 gives a big blind of 1.
                                    if ((IsSB) && (IsBB))
                                    {
                                        detailLine.Action = "PostedAnte";
                                    }
                                    else if (IsSB)
                                    {
                                        detailLine.Action = "PostedBB";
                                        if (HD.BigBlindAmount == 0)
                                        {
                                            HD.BigBlindAmount = SBSize * 2;
                                        }
                                    }
                                    else if (IsBB)
                                    {
                                        detailLine.Action = "PostedSB";
                                        if (HD.SmallBlindAmount == 0)
                                        {
                                            HD.SmallBlindAmount = BBSize / 2;
                                        }
                                    }
                                    else
                                    {
                                        // With no blind event in the round, this break leaves the
                                        // switch with Action unset, so no line is written.
                                        break;
                                    }

                                    // Sized, added back and counted as a bet in the same way as an
                                    // ordinary posted blind, but the poster is not added to
                                    // FullPFRPositions.
                                    if (HD.HandDate > Oct14Update)
                                    {
                                        betSize = betSize - playerPutInThisStreet[detailLine.PlayerName];
                                    }
                                    detailLine.Amount = betSize;
                                    if (HD.IsTourney)
                                    {
                                        PlayerSeat SetSeat = playersAtSeats[Int32.Parse(eventNode.Attributes["player"].Value) + 1];
                                        SetSeat.StackSize = SetSeat.StackSize + betSize;
                                        TotalStackSize = TotalStackSize + betSize;
                                        playersAtSeats[Int32.Parse(eventNode.Attributes["player"].Value) + 1] = SetSeat;
                                        playerStackSizes[detailLine.PlayerName] = playerStackSizes[detailLine.PlayerName] + betSize;
                                    }
                                    IncreaseBet(detailLine.Amount, detailLine.PlayerName);

                                }
                                else
                                {
                                    // With no bet yet this street, the all-in is a bet. The first
                                    // preflop one sets RaisedPreflop and skips the cutoff
                                    // subtraction; in other cases the street total is subtracted
                                    // after the cutoff.
                                    if (LastBetValue == 0)
                                    {
                                        if ((roundID == "PREFLOP") && (!RaisedPreflop))
                                        {
                                            RaisedPreflop = true;
                                        }
                                        else
                                        {
                                            if (HD.HandDate > Oct14Update)
                                            {
                                                betSize = betSize - playerPutInThisStreet[detailLine.PlayerName];
                                            }
                                        }
                                        detailLine.Action = "Bets";
                                        IncreaseBet(betSize, detailLine.PlayerName);
                                    }
                                    else if (betSize > LastBetValue)
                                    {
                                        // An amount above the current level is a raise, judged on
                                        // the amount before subtraction. With a bet level of 20
                                        // and 10 already in from this player, a postflop all-in of
                                        // 25 is a raise recorded as 15 after the cutoff.
                                        if ((roundID == "PREFLOP") && (!RaisedPreflop))
                                        {
                                            RaisedPreflop = true;
                                        }
                                        else
                                        {
                                            if (HD.HandDate > Oct14Update)
                                            {
                                                betSize = betSize - playerPutInThisStreet[detailLine.PlayerName];
                                            }
                                        }
                                        detailLine.Action = "Raises";
                                        IncreaseBet(betSize, detailLine.PlayerName);
                                    }
                                    else
                                    {
                                        // Anything not above the current level is recorded as a
                                        // call of the full amount.
                                        detailLine.Action = "Calls";
                                        CallBet(betSize, detailLine.PlayerName);
                                    }
                                }
                            }
                            break;
                        case "DISCONNECTED":
                        case "RECONNECTED":
                            // A disconnect or reconnect event ends the hand with this status
                            // before any tournament or header step runs.
                            return "Parsing Error";
                    }

                    // Shared total update: actions with a player and a non-zero amount add to the
                    // hand total, and to the street total unless they are antes or dead posts.
                    // This runs after IncreaseBet and CallBet, so those helpers see totals that
                    // exclude the current action.
                    if (detailLine.Action != null)
                    {
                        if ((detailLine.Amount != 0) && (detailLine.PlayerName != null))
                        {
                            if ((detailLine.Action != "PostedAnte") && (detailLine.Action != "PostedDead"))
                            {
                                playerPutInThisStreet[detailLine.PlayerName] = playerPutInThisStreet[detailLine.PlayerName] + detailLine.Amount;
                            }
                            playerPutInThisHand[detailLine.PlayerName] = playerPutInThisHand[detailLine.PlayerName] + detailLine.Amount;
                        }
                        details.Add(detailLine);
                    }

                }

                // Shown and mucked cards both produce Shows lines, with commas removed and the
                // zero-based seat mapped to a name.
                foreach (XmlNode cardsNode in cardsNodesSHOWN)
                {
                    DetailLine PlayerCards = new DetailLine();
                    PlayerCards.Action = "Shows";
                    PlayerCards.Cards = cardsNode.Attributes["cards"].Value.Replace(",", "");
                    PlayerCards.PlayerName = playersAtSeats[Int32.Parse(cardsNode.Attributes["player"].Value) + 1].PlayerName;
                    details.Add(PlayerCards);
                }

                foreach (XmlNode cardsNode in cardsNodesMUCKED)
                {
                    DetailLine PlayerCards = new DetailLine();
                    PlayerCards.Action = "Shows";
                    PlayerCards.Cards = cardsNode.Attributes["cards"].Value.Replace(",", "");
                    PlayerCards.PlayerName = playersAtSeats[Int32.Parse(cardsNode.Attributes["player"].Value) + 1].PlayerName;
                    details.Add(PlayerCards);
                }

                foreach (XmlNode winnerNode in winnerNodes)
                {
                    // Every winner must have an uncalled attribute. An uncalled amount is written
                    // as Returned and taken back out of the street and hand totals, which
                    // CheckTourneyFinishes later uses.
                    if (winnerNode.Attributes["uncalled"].Value == "true")
                    {
                        DetailLine uncalledBet = new DetailLine();
                        uncalledBet.Amount = Decimal.Parse(winnerNode.Attributes["amount"].Value);
                        uncalledBet.Action = "Returned";
                        uncalledBet.PlayerName = playersAtSeats[Int32.Parse(winnerNode.Attributes["player"].Value) + 1].PlayerName;
                        details.Add(uncalledBet);
                        playerPutInThisStreet[uncalledBet.PlayerName] = playerPutInThisStreet[uncalledBet.PlayerName] - uncalledBet.Amount;
                        playerPutInThisHand[uncalledBet.PlayerName] = playerPutInThisHand[uncalledBet.PlayerName] - uncalledBet.Amount;
                    }
                    else
                    {
                        // Real wins are summed per player in playerWinnings, which also decides
                        // who shares bounty money, and they mark the hand complete.
                        DetailLine winnerAmount = new DetailLine();
                        winnerAmount.Amount = Decimal.Parse(winnerNode.Attributes["amount"].Value);
                        winnerAmount.Action = "Wins";
                        winnerAmount.PlayerName = playersAtSeats[Int32.Parse(winnerNode.Attributes["player"].Value) + 1].PlayerName;
                        details.Add(winnerAmount);

                        if (!playerWinnings.ContainsKey(winnerAmount.PlayerName))
                        {
                            playerWinnings.Add(winnerAmount.PlayerName, 0);
                        }

                        playerWinnings[winnerAmount.PlayerName] = playerWinnings[winnerAmount.PlayerName] + winnerAmount.Amount;
                        CompletedHand = true;
                    }
                }
            }

            //End of Round Loop

            if (HD.IsTourney)
            {
                // Runs after every round, so placings use final stacks, hand totals and winnings.
                CheckTourneyFinishes();
            }

            // The bounty split off by GetBuyInInfo is added back only after payouts, so placement
            // prizes use the buy-in without the bounty.
            HD.TourneyBuyin = HD.TourneyBuyin + BountyValue;

            // A header that trailed this hand is stored only now, so it governs the following
            // hands.
            if (FileHeader != "")
            {
                StoreHeader(FileHeader);
            }

            // Checked after the header store, so a trailing header is kept even when the hand is
            // skipped.
            if (!CompletedHand)
            {
                return "SKIP_HAND";
            }

            

            // No big blind from the header, the events or the estimates, or an empty game number,
            // marks the hand as an error.
            if ((HD.BigBlindAmount == 0 ) 
                || (HD.GameNumber == ""))
            {
                HD.IsError = true;
                return "";
            }

            // null is returned for a hand that passed every check above.
            return null;
        }

        /// <summary>
        /// Reads the type and stakes attributes of a &lt;description&gt; element and replaces
        /// LastHeader as a whole, so values from an older header never survive. Both attributes
        /// must exist. The text is lowercased first, so the keyword tests ignore case.
        /// </summary>
        private void StoreHeader(String FileHeader)
        {
            XmlDocument handHistory = new XmlDocument();
            handHistory.XmlResolver = null;
            handHistory.Load(new StringReader(FileHeader));
            XmlNode sitename = handHistory.DocumentElement.SelectNodes("/description").Item(0);
            String TourneyInfo = sitename.Attributes["type"].Value.ToLower();
            String HeaderInfo = sitename.Attributes["stakes"].Value.ToLower();

            //Store the values in the globals for the next file header.
            LastHeader = new FileHeader();
            if (TourneyInfo.Contains("tournament")) LastHeader.IsTourney = true; else LastHeader.IsTourney = false;
            // "holdem" takes precedence over the others, and "omaha h/l8" is tested before "omaha"
            // because it contains it. A type with none of these keeps the default game.
            if (TourneyInfo.Contains("holdem")) LastHeader.ThePokerGame = PokerGame.TexasHoldem; else if (TourneyInfo.Contains("omaha h/l8")) LastHeader.ThePokerGame = PokerGame.OmahaHiLo; else if (TourneyInfo.Contains("omaha")) LastHeader.ThePokerGame = PokerGame.Omaha;
            // The limit type comes from the start of the stakes text; anything else keeps the enum
            // default.
            if (HeaderInfo.StartsWith("limit")) LastHeader.ThePokerGameType = PokerGameType.LIMHoldem; else if (HeaderInfo.StartsWith("pot")) LastHeader.ThePokerGameType = PokerGameType.PLHoldem; else if (HeaderInfo.StartsWith("no")) LastHeader.ThePokerGameType = PokerGameType.NLHoldem;
            // Blinds come from the last space-separated word. Stakes with no space make
            // LastIndexOf return -1, and Substring then throws.
            String LastSection = HeaderInfo.Substring(HeaderInfo.LastIndexOf(' '));
            if (LastSection.Contains("/"))
            {
                // Brackets, spaces and '$' are removed and the rest is split on '/', so "no limit
                // ($0.25/$0.50)" gives 0.25 and 0.50. TryParse leaves zero for a part it cannot
                // read.
                String[] Blinds = LastSection.Trim(new char[] {'(',')',' '}).Replace("$","").Split('/');
                Decimal.TryParse(Blinds[0],out LastHeader.SmallBlindAmount);
                Decimal.TryParse(Blinds[1],out LastHeader.BigBlindAmount);
                
                // Limit stakes are scaled. Small blinds of 0.25, 2.5 and 25 become 0.1, 1 and 10,
                // any other small blind is halved, and the big blind is always halved, so "limit
                // ($2.50/$5)" ends as 1 and 2.5.
                if (LastHeader.ThePokerGameType == PokerGameType.LIMHoldem)
                {
                    //shift mr/stakes values to PT/HM equivalents, and demote big blind to match equivalent PT/HM values.
                    if (LastHeader.SmallBlindAmount == 0.25M) LastHeader.SmallBlindAmount = 0.1M;
                    else if (LastHeader.SmallBlindAmount == 2.5M) LastHeader.SmallBlindAmount = 1M;
                    else if (LastHeader.SmallBlindAmount == 25M) LastHeader.SmallBlindAmount = 10M;
                    else LastHeader.SmallBlindAmount = LastHeader.SmallBlindAmount / 2;
                    LastHeader.BigBlindAmount = LastHeader.BigBlindAmount / 2;
                }

            }
        }
        

        /// <summary>
        /// Uses a new DateTimeFormatInfo, which is culture-invariant, and expects exactly fourteen
        /// digits; any other text throws FormatException. The result has an unspecified
        /// DateTimeKind.
        /// </summary>
        DateTime GetStartDateFromSerial(String dateString)
        {
            return DateTime.ParseExact(dateString, "yyyyMMddHHmmss", new System.Globalization.DateTimeFormatInfo());
        }

        /// <summary>
        /// Resets every street total to zero and clears both bet levels at the start of the flop,
        /// turn and river; hand totals are untouched. Keys are copied to a list first, so the
        /// dictionary is not written while it is being enumerated.
        /// </summary>
        private void ZeroOutPlayerPutIn()
        {

            List<String> playerNames = new List<String>();

            foreach (KeyValuePair<String, Decimal> kvp in playerPutInThisStreet)
            {
                playerNames.Add(kvp.Key);
            }

            for (Int32 i = 0; i < playerNames.Count; i++)
            {
                playerPutInThisStreet[playerNames[i]] = 0;
            }

            LastBetValue = 0;
            LastCalledBet = 0;

        }

        /// <summary>
        /// Registers a bet or raise. CallBet runs first with the uncapped amount. The amount is
        /// then capped at stack minus hand total plus street total, and LastBetValue rises to it if
        /// it is larger. With a stack of 100, 95 already in the hand and none in the street, a bet
        /// of 20 counts as 5.
        /// </summary>
        private void IncreaseBet(Decimal betValue, String playerName)
        {
            CallBet(betValue, playerName);
            if ((betValue + playerPutInThisHand[playerName]) > playerStackSizes[playerName]) betValue = playerStackSizes[playerName] - playerPutInThisHand[playerName] + playerPutInThisStreet[playerName];
            if (betValue > LastBetValue) LastBetValue = betValue;
        }

        /// <summary>
        /// Caps the amount in the same way as IncreaseBet, then raises LastCalledBet but never
        /// beyond LastBetValue. With a bet level of 10, a call of 6 sets it to 6 and a call of 12
        /// sets it to 10.
        /// </summary>
        private void CallBet(Decimal calledValue, String playerName)
        {
            if ((calledValue + playerPutInThisHand[playerName]) > playerStackSizes[playerName]) calledValue = playerStackSizes[playerName] - playerPutInThisHand[playerName] + playerPutInThisStreet[playerName];
            if (calledValue > LastCalledBet)
            {
                if (calledValue < LastBetValue)
                {
                    LastCalledBet = calledValue;
                }
                else
                {
                    LastCalledBet = LastBetValue;
                }
            }
        }


        /// <summary>
        /// Estimates the field from total chips, fixes the seat and table counts, then writes a
        /// placement line and any prize line for each finishing player. For bounty events it also
        /// splits the bounty money among the pot winners. Its output depends on playerStackSizes,
        /// playerPutInThisHand and playerWinnings as the round loop left them.
        /// </summary>
        private void CheckTourneyFinishes()
        {
            // Convert.ToInt32 rounds a decimal to the nearest whole number, with ties going to the
            // even one: 2250 / 1500 = 1.5 gives 2, and 3750 / 1500 = 2.5 also gives 2. The field
            // size only grows here. Super Turbo divides by 1000 instead, so 13500 chips give 9
            // players at 1500 but 14 at 1000.
            if (System.Convert.ToInt32(TotalStackSize / 1500) > HD.TourneySize)
            {
                if (HD.TourneySpeed == 3)
                {
                    HD.TourneySize = System.Convert.ToInt32(TotalStackSize / 1000);
                }
                else
                {
                    HD.TourneySize = System.Convert.ToInt32(TotalStackSize / 1500);
                }
                // More than 20 players means 3 tables and more than 10 means 2; otherwise the
                // earlier count stays.
                if (HD.TourneySize > 20)
                {
                    HD.TourneyTables = 3;
                }
                else
                {
                    if (HD.TourneySize > 10)
                    {
                        HD.TourneyTables = 2;

                    }
                }
            }

            if (TotalStackSize > 9000)
            {
                HD.MaxTableSeats = 10;
            }


            // Exactly 3000 or 9000 chips fix a heads-up or six-player single table. Any other
            // total takes the seat count from the highest seat number: 2 or less gives 2, up to 6
            // gives 6, and anything higher gives 10.
            if (TotalStackSize == 3000)
            {
                HD.MaxTableSeats = 2;
                HD.TourneySize = 2;
                HD.TourneyTables = 1;
            }
            else
            {
                if (TotalStackSize == 9000)
                {
                    HD.MaxTableSeats = 6;
                    HD.TourneySize = 6;
                    HD.TourneyTables = 1;
                }
                else
                {
                    if (MaxSeatNumber <= 2)
                        HD.MaxTableSeats = 2;
                    else if (MaxSeatNumber <= 6)
                        HD.MaxTableSeats = 6;
                    else HD.MaxTableSeats = 10;
                }
            }

            // Maps names to finishing positions using the three per-player dictionaries; an empty
            // result skips all payouts.
            Dictionary<String, Int32> PlayerFinishingPositions = CommonFunctions.GetCalculatedFinishes(playerStackSizes, playerPutInThisHand, playerWinnings);

            //Give out the placings for the tournament finishes.
            if (PlayerFinishingPositions.Count > 0)
            {
                // Double-up case: when some finishing position equals half the field plus one,
                // such as 6 in a field of 10, every player with no position is written as
                // finishing first and winning twice the buy-in. These lines go straight into
                // DetailLines as text rather than through details.
                if ((DoubleOrNothing) && (PlayerFinishingPositions.ContainsValue((HD.TourneySize/2)+1)))
                {
                    //Special exception tournament.
                    foreach (KeyValuePair<String, Decimal> PlayerName in playerStackSizes)
                    {
                        if (!PlayerFinishingPositions.ContainsKey(PlayerName.Key))
                        {
                            this.DetailLines.Append("<DetailLine PlayerName=\"" + PlayerName.Key + "\" Action=\"TourneyFinished\" Amount=\"1\"/>\n");
                            this.DetailLines.Append("<DetailLine PlayerName=\"" + PlayerName.Key + "\" Action=\"TourneyWinnings\" Amount=\"" + (HD.TourneyBuyin*2).ToString() + "\"/>\n");
                        }
                    }  
                }
                // Every finisher gets a TourneyFinished line; a prize line follows only when the
                // rules below give a non-zero amount.
                foreach (KeyValuePair<String, Int32> FinishingPosition in PlayerFinishingPositions)
                {

                    //Standardise assignment.
                    DetailLine TourneyFinishedLine = new DetailLine();
                    DetailLine TourneyWinningsLine = new DetailLine();
                    TourneyFinishedLine.PlayerName = FinishingPosition.Key;
                    TourneyFinishedLine.Action = "TourneyFinished";
                    TourneyFinishedLine.Amount = FinishingPosition.Value;
                    details.Add(TourneyFinishedLine);


                    // The payout tiers apply only to a single table of exactly 10 or 6 players, or
                    // to a heads-up field of 2. With a net buy-in of 10, second place in a field
                    // of 10 gets 30.
                    if ((HD.TourneyTables == 1) && (FinishingPosition.Value < 4) && (HD.TourneySize == 10))
                    {
                        //Single table tournament, the first player wins 5 x the buyin, 2nd 3x and third 2x the buyin.
                        if (FinishingPosition.Value == 1)
                        {
                            TourneyWinningsLine.Amount = HD.TourneyBuyin * 5;
                        }
                        else if (FinishingPosition.Value == 2)
                        {
                            TourneyWinningsLine.Amount = HD.TourneyBuyin * 3;
                        }
                        else if (FinishingPosition.Value == 3)
                        {
                            TourneyWinningsLine.Amount = HD.TourneyBuyin * 2;
                        }
                        else
                        {
                            TourneyWinningsLine.Amount = 0;
                        }
                    }
                    else
                    {
                        if ((HD.TourneyTables == 1) && (FinishingPosition.Value < 3) && (HD.TourneySize == 6))
                        {
                            //Only 6 Players, 4.2x First place, 1.8x Second Place
                            if (FinishingPosition.Value == 1)
                            {
                                TourneyWinningsLine.Amount = HD.TourneyBuyin * (Decimal)4.2;
                            }
                            else if (FinishingPosition.Value == 2)
                            {
                                TourneyWinningsLine.Amount = HD.TourneyBuyin * (Decimal)1.8;
                            }
                            else
                            {
                                TourneyWinningsLine.Amount = 0;
                            }
                        }
                        else
                        {
                            if (HD.TourneySize == 2)
                            {
                                //Hu.  Winner gets 2x the buyin.
                                if (FinishingPosition.Value == 1)
                                {
                                    TourneyWinningsLine.Amount = HD.TourneyBuyin * 2;
                                }
                            }
                        }
                    }

                    // Zero prizes are not written.
                    if (TourneyWinningsLine.Amount != 0)
                    {
                        TourneyWinningsLine.PlayerName = FinishingPosition.Key;
                        TourneyWinningsLine.Action = "TourneyWinnings";
                        details.Add(TourneyWinningsLine);

                    }
                }

                //Second Tournament Loop for Bounty Winnings

                if (BountyValue > 0)
                {
                    // The bounty money equals the bounty times the number of finishers, shared
                    // evenly among this hand's pot winners and floored to cents. With a bounty of
                    // 5, one finisher and three winners, each gets 1.66 and 2 cents remain.
                    Decimal TotalBountyPayout = BountyValue * PlayerFinishingPositions.Count;
                    Decimal BountyPayoutRounded = Decimal.Floor((TotalBountyPayout * 100) / playerWinnings.Count) / 100;
                    Dictionary<String, Decimal> BountyWinnings = new Dictionary<string, decimal>();
                    foreach (String BountyCollector in playerWinnings.Keys)
                    {
                        BountyWinnings.Add(BountyCollector, BountyPayoutRounded);
                    }

                    // Leftover cents: the total in cents minus the floored shares.
                    Int32 Remainder = Decimal.ToInt32((TotalBountyPayout * 100) - (BountyPayoutRounded * 100) * playerWinnings.Count);
                    if (Remainder > 0)
                    {

                        //Pay it out to the first people in order from the button (who won on the final table).

                        Int32 ButtonContinuous = HD.ButtonSeat;

                        // Gives one cent to each winner found while walking clockwise from the
                        // seat after the button, so in the example the first two winners after the
                        // button end with 1.67. Seats wrap from 10 to 1 whatever the table size.
                        while (Remainder > 0)
                        {
                            ButtonContinuous++;
                            if (ButtonContinuous > 10) ButtonContinuous = 1;
                            
                            if (playersAtSeats.ContainsKey(ButtonContinuous))
                            {
                                foreach (String BountyCollector in playerWinnings.Keys)
                                {
                                    if (BountyCollector == playersAtSeats[ButtonContinuous].PlayerName)
                                    {
                                        Remainder--;
                                        BountyWinnings[BountyCollector] = BountyWinnings[BountyCollector] + 0.01M;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Bounty shares are written as extra TourneyWinnings lines, separate from any
                    // placement prize.
                    foreach (KeyValuePair<String, Decimal> BountyPayout in BountyWinnings)
                    {
                        DetailLine BountyCollectorLine = new DetailLine();
                        BountyCollectorLine.PlayerName = BountyPayout.Key;
                        BountyCollectorLine.Action = "TourneyWinnings";
                        BountyCollectorLine.Amount = BountyPayout.Value;
                        details.Add(BountyCollectorLine);
                    }
                }

            }
        }

        /// <summary>
        /// Reads the first dollar amount, up to the next space, and splits it into buy-in, bounty
        /// and entry fee, returned in that order. An unreadable or zero amount returns three zeros,
        /// which sends Import to its fallbacks.
        /// </summary>
        private Decimal[] GetBuyInInfo(String TableName)
        {
            Decimal TotalBuyin = 0;
            Decimal Bounty = 0;
            Decimal EntryFee = 0;

            try
            {
                // Any parse failure is swallowed, leaving the total at zero.
                TotalBuyin = Decimal.Parse(CommonFunctions.GetBetween(TableName, "$", " ", false));
            }
            catch { }

            if (TotalBuyin == 0)
            {
                return new Decimal[3] { TotalBuyin, Bounty, EntryFee };
            }

            // Bounty events: the fee is a tenth of the total, and the bounty is 10 for 30, 25 for
            // 75 and half the total otherwise. Only the bounty is taken off, so a total of 30
            // returns 20, 10 and 3.
            if (TableName.Contains("Bounty"))
            {
                EntryFee = TotalBuyin / 10;
            
                if (TotalBuyin == 30)
                {
                    Bounty = 10;
                }
                else if (TotalBuyin == 75)
                {
                    Bounty = 25;
                }
                else
                {
                    Bounty = TotalBuyin / 2;
                }
                TotalBuyin = TotalBuyin - Bounty;

            }
            else if (TableName.Contains("Turbo - "))
            {
                // Turbo events take a fee of 7 from 82 and one eleventh otherwise, and the fee is
                // taken off, so 55 returns 50, 0 and 5.
                if (TotalBuyin == 82)
                {
                    EntryFee = 7;
                }
                else
                {
                    EntryFee = TotalBuyin / 11;
                }
                TotalBuyin = TotalBuyin - EntryFee;
            }
            else
            {
                // Other events keep the full total as the buy-in. Heads-up takes a fee of 9 for
                // 200 and 5% otherwise, and everything else takes 8%, so 100 returns 100, 0 and 8.
                if (TableName.Contains("Heads Up"))
                {
                    if (TotalBuyin == 200)
                    {
                        EntryFee = 9;
                    }
                    else
                    {
                        EntryFee = TotalBuyin * (Decimal)0.05;
                    }
                }
                else
                {
                    EntryFee = TotalBuyin * (Decimal)0.08;
                }                
            }

            return new Decimal[3] { TotalBuyin, Bounty, EntryFee };
            
        }

    }
}
