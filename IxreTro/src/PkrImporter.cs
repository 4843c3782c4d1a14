/*
 * Parses one PKR hand history into the base importer's hand data and detail lines, returning a
 * marker string such as "SKIP_HAND" or "INVALID_GAME" when the hand cannot be imported. Import
 * normalises the text, then sends each line through a three-state parser: header lines (seats,
 * blinds, game type, button) until "Dealing Cards", then betting and showdown lines until the
 * end-of-hand marker, after which only "Table #" lines are read again. Bets, calls and raises
 * update per-street and per-hand contribution tables plus two running maxima, and these are used
 * to emit "Returned" lines for uncalled bets at each new street and at the end. Tournament hands
 * then get finishing places and default tournament settings.
 */
using System;
using System.Collections.Generic;

namespace IxreTro
{
	public class PkrImporter : BaseImporter
	{
		#region Public Static Variables

		public static string SiteName
		{
			get { return "PKR"; }
		}

		public static int SiteID
		{
			get { return 20; }
		}

		public static string SiteShortName
		{
			get { return "PKR"; }
		}

		public static string HandSplitText
		{
			get { return "Starting Hand #"; }
		}

		public static string GetGameNumber(string Hand, string Filename)
		{
			// Stored in a static field so the tournament-number lookup in ParseFirstState can read
			// the file name later; call this before ProcessHand for the same file, and since the
			// field is shared, hands from different files must not be processed concurrently.
			IxreTro.PkrImporter.filename = Filename;
			return CommonFunctions.GetBetween(Hand, HandSplitText, "\n", false);
		}
		
		public static string ProcessHand(string Hand, string Filename)
		{
			// The result string comes from the base class's ToString on the new importer.
			IxreTro.PkrImporter Importer = new PkrImporter(Hand);
			return Importer.ToString();
		}

		#endregion

		#region Private Variables

		/// <summary>
		/// Sum of all seat stacks in a tournament hand, used in Import to estimate the field size
		/// when none is known.
		/// </summary>
		private decimal TotalStackSize = 0;
		/// <summary>
		/// Highest seat number seen on any "Seat " line, used to pick the table size.
		/// </summary>
		private int MaxSeatNumber = 0;

		/// <summary>
		/// Highest street total anyone has bet on the current street, capped at that player's
		/// stack. Reset to 0 with LastCalledBet at each new street.
		/// </summary>
		private decimal LastBetValue = 0;
		/// <summary>
		/// Highest street total that has been matched by a later call, never above LastBetValue;
		/// the gap between the two is the uncalled amount returned.
		/// </summary>
		private decimal LastCalledBet = 0;
		/// <summary>
		/// Parser state: 1 reads header lines, 2 reads actions after "Dealing Cards", 3 is set at
		/// the end-of-hand line and ignores everything except "Table #" lines.
		/// </summary>
		private int currentState = 1;

		#endregion

		#region Constructors

		public PkrImporter(string Hand)
			: base(Hand)
		{
		}

		#endregion

		#region Import Functions

		protected override string Import()
		{
			// Carriage returns are stripped first so the "\n" splitting and the end-of-hand number
			// extraction in HandIsIncomplete see clean line ends.
			this.Hand = this.Hand.Replace("\r", "");

			if (HandIsIncomplete())
				return "SKIP_HAND";

			this.Hand = this.Hand.Replace("***NO TABLE***", "");

			string[] linebreak = new string[] { "\n" };
			// Euro amounts are turned into "$" so every amount parser only has to trim or replace
			// "$".
			this.Hand = this.Hand.Replace("€", "$");

			// Split hand into lines
			string[] HandLines = this.Hand.Split(linebreak, StringSplitOptions.RemoveEmptyEntries);

			for (int LineNumber = 0; LineNumber < HandLines.Length; LineNumber++)
			{
				string Line = ParseLine(HandLines[LineNumber], LineNumber);
				// A non-null result from a line (for example "INVALID_GAME") aborts the import and
				// is returned as is.
				if (Line != null)
					return Line;
			}

			// Handles an uncalled bet left on the last street; the flop, turn and river lines
			// handle earlier streets.
			FixUncalledBets();

			HD.SiteName = SiteName;

			// Cash games seen with no seat above 2 are treated as heads-up; otherwise any size
			// still under 6 becomes 10. Tournaments are overwritten again by CheckTourneyFinishes.
			if (!HD.IsTourney && MaxSeatNumber <= 2)
				HD.MaxTableSeats = 2;
			else if (HD.MaxTableSeats < 6)
				HD.MaxTableSeats = 10;

			if (HD.IsTourney)
			{
				// Runs after FixUncalledBets so returned chips are already counted in
				// playerWinnings when finishes are calculated.
				CheckTourneyFinishes();

				if (HD.TourneyTables == 0)
					HD.TourneyTables = 1;

				if (HD.TourneySpeed == 0)
					HD.TourneySpeed = 2;

				if (HD.TourneyBuyin == 0)
				{
					HD.TourneyBuyin = CommonFunctions.DefaultTourneyTotalBuyin - CommonFunctions.DefaultTourneyRake;
					HD.TourneyEntryFee = CommonFunctions.DefaultTourneyRake;
				}

				if (HD.TourneySize == 0)
				{
					// Convert.ToInt32 rounds the decimal to the nearest integer. Example: a stack
					// total of 48000 gives 12, which exceeds 0, so TourneySize becomes 12 and,
					// being over 10 but not over 20, TourneyTables becomes 2.
					if (System.Convert.ToInt32(TotalStackSize / 4000) > HD.TourneySize)
					{
						HD.TourneySize = System.Convert.ToInt32(TotalStackSize / 4000);

						if (HD.TourneySize > 20)
							HD.TourneyTables = 3;
						else if (HD.TourneySize > 10)
							HD.TourneyTables = 2;
					}
				}
			}

			HD.TableName = CommonFunctions.FixTableName(HD.TableName);

			return null;
		}

		private bool HandIsIncomplete()
		{
			// The hand counts as complete only when the number after "Starting Hand #" equals the
			// number after the end marker, and it is not empty.
			string gamenbegin = CommonFunctions.GetBetween(this.Hand, "Starting Hand #", "\n", false),
				   gamenend = CommonFunctions.GetBetween(this.Hand, "End Of Hand #", "", false);

			// The end marker appears in two capitalisations, so the second spelling is tried when
			// the first finds nothing.
			if (gamenend == "")
				gamenend = CommonFunctions.GetBetween(this.Hand, "End of Hand #", "", false);
				
			// Only the rest of the end-marker line is kept, so the comparison with the start
			// number ignores any following text.
			if (gamenend.Contains("\n"))
				gamenend = gamenend.Substring(0, gamenend.IndexOf("\n")).Trim();


			if (gamenbegin == gamenend && gamenbegin != "")
				return false;

			return true;
		}

		private string ParseLine(string Line, int LineNumber)
		{
			// In state 3 a new "Table #" line is routed back to the header parser; every other
			// line after the end marker returns null and is skipped.
			if (currentState == 1 || (currentState == 3 && Line.StartsWith("Table #")))
				return ParseFirstState(Line, LineNumber);
			if (currentState == 2)
				return ParseSecondState(Line, LineNumber);

			return null;
		}

		private string ParseFirstState(string Line, int LineNumber)
		{
			if (Line.StartsWith("Seat "))
			{
				PlayerSeat Seat = new PlayerSeat();

				// A seat line reads "Seat N:" then the player name up to " - ", then the stack.
				// Appending "(" to the line guarantees the stack has an end marker even when no
				// parenthesised note follows it.
				Seat.SeatNumber = int.Parse(CommonFunctions.GetBetween(Line, "Seat ", ":", false));
				Seat.PlayerName	= CommonFunctions.GetBetween(Line, ":", " - ", false);

				// A bounty note attached to the name is cut off so the name matches the one used
				// on action lines.
				if (Seat.PlayerName.Contains(" (bounty value"))
					Seat.PlayerName = Seat.PlayerName.Substring(0, Seat.PlayerName.IndexOf(" (bounty value"));

				string StackStr = CommonFunctions.GetBetween(Line + "(", " - ", "(", false);
				Seat.StackSize	= decimal.Parse(StackStr.Trim(new char[] { '$', ' ' }));

				if (Seat.SeatNumber > MaxSeatNumber)
					MaxSeatNumber = Seat.SeatNumber;

				playersAtSeats.Add(Seat.SeatNumber, Seat);

				// Only the first seat line for a name creates its stack, street, hand and seat
				// entries; a repeated name keeps the first stack.
				if (!playerStackSizes.ContainsKey(Seat.PlayerName))
				{
					playerStackSizes.Add(Seat.PlayerName, Seat.StackSize);
					playerPutInThisStreet.Add(Seat.PlayerName, 0);
					playerPutInThisHand.Add(Seat.PlayerName, 0);
					seatMap[Seat.PlayerName] = Seat.SeatNumber;

					if (Line.EndsWith("(away from table)"))
						sittingOutList.Add(Seat.PlayerName);
				}

				if (HD.IsTourney)
				{
					TotalStackSize += Seat.StackSize;
				}
				else
				{
					// For cash games the table size grows with the highest seat seen: a seat above
					// 6 means 10 seats, a seat of 3 to 6 means at least 6.
					if (Seat.SeatNumber > 6)
						HD.MaxTableSeats = 10;
					else if (Seat.SeatNumber > 2 && HD.MaxTableSeats < 6)
						HD.MaxTableSeats = 6;
				}
			}
			else if (Line.StartsWith("Table #"))
			{
				if (Line.Contains("STT"))
				{
					if (string.IsNullOrEmpty(HD.TourneyNumber))
						HD.TourneyNumber = CommonFunctions.GetBetween(Line, "STT #", "", true).Trim();
				}
				else if (Line.Contains("Tournament"))
				{
					if (string.IsNullOrEmpty(HD.TourneyNumber))
						HD.TourneyNumber = CommonFunctions.GetBetween(Line, "Tournament #", "@Table", true).Trim();

					// Falls back to ending the number at the next space when the "@Table" form
					// gives nothing; the space appended to the line ensures an end marker exists.
					if (string.IsNullOrEmpty(HD.TourneyNumber))
						HD.TourneyNumber = CommonFunctions.GetBetween(Line + " ", "Tournament #", " ", true).Trim();
				}
				else if (string.IsNullOrEmpty(HD.TableName))
				{
					if (HD.TableName != "")
					{
						string TableNameStart = CommonFunctions.GetBetween(Line, " - ", "", false);
						if (TableNameStart == "")
							TableNameStart = Line.Substring(7);

						HD.TableName = TableNameStart;
					}
				}
			}
			else if (Line.StartsWith("Starting Hand #"))
			{
				// 15 is the length of "Starting Hand #", so the rest of the line is the game
				// number.
				HD.GameNumber = Line.Substring(15);
			}
			else if (Line.StartsWith("Start time of hand: "))
			{
				// 20 is the length of "Start time of hand: "; the remainder is parsed with
				// DateTime.Parse, which throws on text it cannot read.
				string DateStr = Line.Substring(20);
				HD.HandDate = DateTime.Parse(DateStr);
			}
			else if (Line.StartsWith("Game Type: "))
			{
				string GameType = Line.Substring(11);

				if (GameType == "HOLD'EM")
					HD.ThePokerGame = PokerGame.TexasHoldem;
				else if (GameType == "OMAHA")
					HD.ThePokerGame = PokerGame.Omaha;
				else if (GameType == "OMAHA HI/LO")
					HD.ThePokerGame = PokerGame.OmahaHiLo;
				else
					return "INVALID_GAME";
			}
			else if (Line.StartsWith("Limit Type: "))
			{
				string LimitType = Line.Substring(12);

				if (LimitType == "NO LIMIT")
					HD.ThePokerGameType = PokerGameType.NLHoldem;
				else if (LimitType == "POT LIMIT")
					HD.ThePokerGameType = PokerGameType.PLHoldem;
				else if (LimitType == "LIMIT")
					HD.ThePokerGameType = PokerGameType.LIMHoldem;
				else
					return "INVALID_GAME";
			}
			else if (Line.StartsWith("Table Type: "))
			{
				string TableType = Line.Substring(12);

				if (TableType == "RING")
					HD.IsTourney = false;
				else if (TableType == "TOURNAMENT")
				{
					HD.IsTourney = true;

					// The tournament number is searched first in the static file name, then in the
					// whole hand text, each step only if nothing was found yet.
					if (HD.TourneyNumber == "")
					{
						if (filename.Contains("Tournament #"))
							HD.TourneyNumber = CommonFunctions.GetBetween(filename, "Tournament #", " ", false).Trim();
						else if (filename.Contains("STT #"))
							HD.TourneyNumber = CommonFunctions.GetBetween(filename + ".", "STT #", ".", false).Trim();

						if (HD.TourneyNumber == "" && this.Hand.Contains("Tournament #"))
							HD.TourneyNumber = CommonFunctions.GetBetween(this.Hand, "Tournament #", " ", false).Trim();

						if (HD.TourneyNumber == "" && this.Hand.Contains("STT #"))
							HD.TourneyNumber = CommonFunctions.GetBetween(this.Hand, "STT #", "\n", false).Trim();
					}
				}
			}
			else if (Line.StartsWith("Money Type: "))
			{
				string MoneyType = Line.Substring(12);

				if (MoneyType == "REAL MONEY")
					HD.IsRealMoney = true;
				else if (MoneyType == "TOURNAMENT CHIPS")
					HD.IsRealMoney = true;
				else if (MoneyType != "$")
					return "INVALID_GAME";
			}
			else if (Line.StartsWith("Blinds are now "))
			{
				// "Blinds are now " is 15 characters; the rest is split on '/' into small and big
				// blind, for example "$1/$2" gives 1 and 2.
				string LevelStr	= Line.Substring(15);
				string[] blinds = LevelStr.Split('/');

				HD.SmallBlindAmount = decimal.Parse(blinds[0].Trim(new char[] { '$', ' ' }));
				HD.BigBlindAmount 	= decimal.Parse(blinds[1].Trim(new char[] { '$', ' ' }));

				// A zero blind is raised to 1 here and in the "Level" branch below, so a blind is
				// never stored as 0.
				if (HD.SmallBlindAmount == 0)
					HD.SmallBlindAmount = 1;
				if (HD.BigBlindAmount == 0)
					HD.BigBlindAmount = 1;
			}
			else if (Line.StartsWith("Level ") && Line.Contains(":Blinds - "))
			{
				// Level lines give the blinds after "Blinds - " separated by a comma, for example
				// "50,100" gives 50 and 100.
				string BlindsStr = Line.Substring(Line.IndexOf("Blinds - ") + 9);
				string[] blinds = BlindsStr.Split(',');

				HD.SmallBlindAmount = decimal.Parse(blinds[0].Trim(new char[] { '$', ' ' }));
				HD.BigBlindAmount = decimal.Parse(blinds[1].Trim(new char[] { '$', ' ' }));

				if (HD.SmallBlindAmount == 0)
					HD.SmallBlindAmount = 1;
				if (HD.BigBlindAmount == 0)
					HD.BigBlindAmount = 1;
			}
			else if (Line.StartsWith("Button is at seat "))
			{
				HD.ButtonSeat = int.Parse(Line.Substring(18));
			}
			else if (Line.StartsWith("Moving Button to seat "))
			{
				HD.ButtonSeat = int.Parse(Line.Substring(22));
			}
			else if (Line == "Dealing Cards")
			{
				// "Dealing Cards" ends the header; tournament data is derived now because the
				// table name, date and tourney flag are known by this point.
				currentState = 2;
				GetTourneyData();
			}
			else if (Line == "Level up!")
			{
			}
			else
			{
				// Any other header line is split at its first space into a player name and an
				// action; lines whose first word ends with ':' or whose action ends with '.' are
				// skipped as notices.
				int FirstSpace = Line.IndexOf(' ');
				string PlayerName = Line.Substring(0, FirstSpace);
				string Action = Line.Substring(FirstSpace + 1);

				if (PlayerName.EndsWith(":"))
					return null;
				else if (Action.EndsWith("."))
					return null;
				else
					return ParseBlindsAction(PlayerName, Action, LineNumber);
			}

			return null;
		}

		private string ParseBlindsAction(string Player, string Line, int LineNumber)
		{
			if (Line.StartsWith("posts small blind"))
			{
				DetailLine details = new DetailLine();
				details.PlayerName 		= Player;
				// The amount sits in parentheses; an "(all-in)" tag is removed first so the
				// parentheses found are those of the amount.
				decimal amountposted	= decimal.Parse(CommonFunctions.GetBetween(Line.Replace(" (all-in)", ""), "(", ")", false).Trim(new char[] { '$', ' ' }));

				details.Action			= "PostedSB";
				details.Amount			= amountposted;

				// IncreaseBet must run before the street total is updated, because it adds the
				// player's current street total itself.
				IncreaseBet(details.Amount, details.PlayerName);

				decimal dLineAmount 	= playerPutInThisStreet[details.PlayerName] + details.Amount;

				playerPutInThisStreet[details.PlayerName] = dLineAmount;

				dLineAmount = playerPutInThisHand[details.PlayerName] + details.Amount;

				playerPutInThisHand[details.PlayerName] = dLineAmount;

				this.details.Add(details);
			}
			else if (Line.StartsWith("posts big blind"))
			{
				DetailLine details = new DetailLine();
				details.PlayerName 		= Player;				
				decimal amountposted	= decimal.Parse(CommonFunctions.GetBetween(Line.Replace(" (all-in)", ""), "(", ")", false).Trim(new char[] { '$', ' ' }));

				details.Action			= "PostedBB";
				details.Amount			= amountposted;
					
				IncreaseBet(details.Amount, details.PlayerName);
				
				decimal dLineAmount 	= playerPutInThisStreet[details.PlayerName] + details.Amount;
													
				playerPutInThisStreet[details.PlayerName] = dLineAmount;
					
				dLineAmount 			= playerPutInThisHand[details.PlayerName] + details.Amount;
													
				playerPutInThisHand[details.PlayerName] = dLineAmount;
			
				this.details.Add(details);
			}
			else if (Line.StartsWith("posts ante of"))
			{
				DetailLine details = new DetailLine();
				details.PlayerName 	= Player;
				// An ante is added only to the hand total, not the street total, so it does not
				// change what a player needs to call; HD.Ante keeps the largest ante seen.
				details.Amount		= decimal.Parse(CommonFunctions.GetBetween(Line.Replace(" (all-in)", ""), "posts ante of ", "", false).Replace("$", ""));
				details.Action		= "PostedAnte";

				decimal dLineAmount 	= playerPutInThisHand[details.PlayerName] + details.Amount;

				playerPutInThisHand[details.PlayerName] = dLineAmount;

				this.details.Add(details);

				if (details.Amount > HD.Ante)
					HD.Ante = details.Amount;

				return null;
			}
			else if (Line.StartsWith("posts "))
			{
				DetailLine details = new DetailLine();
				details.PlayerName 	= Player;
				// " dead" is appended so the amount always has an end marker. Example: "posts
				// $0.50 dead" becomes PostedDead for 0.50 and counts only toward the hand; "posts
				// $1" becomes PostedBlind and also counts as a call on the street.
				details.Amount		= decimal.Parse(CommonFunctions.GetBetween(Line.Replace(" (all-in)", "") + " dead", "posts ", " dead", false).Replace("$", ""));

				if (details.Amount > 0)
				{
					if (Line.EndsWith("dead"))
						details.Action = "PostedDead";
					else
					{
						details.Action = "PostedBlind";

						CallBet(details.Amount, details.PlayerName);

						decimal dStreetAmount 	= playerPutInThisStreet[details.PlayerName] + details.Amount;
					
						playerPutInThisStreet[details.PlayerName] = dStreetAmount;
					}

					decimal dLineAmount 	= playerPutInThisHand[details.PlayerName] + details.Amount;

					playerPutInThisHand[details.PlayerName] = dLineAmount;


					this.details.Add(details);

					return null;
				}
			}
			return null;
		}

		private string ParseSecondState(string Line, int LineNumber)
		{
			if (Line.StartsWith("Seat "))
			{
				// Seat lines after dealing are skipped; seats and stacks were already taken in the
				// header state.
				return null;
			}
			else if (Line == "Dealing Cards")
			{
				return null;
			}
			else if (Line == "No Rake Taken")
			{
				// Ignored for now
				return null;
			}
			else if (Line.StartsWith("End Of Hand #") || Line.StartsWith("End of Hand #"))
			{
				currentState = 3;
				return null;
			}
			else if (Line.StartsWith("Dealing ["))
			{
				DetailLine details = new DetailLine();
				details.Action		= "HeroCards";
				// "][" is removed so several bracket groups merge into one card string, then
				// spaces are dropped before suits are normalised.
				details.Cards		= CommonFunctions.GetBetween(Line.Replace("][", ""), "[", "]", false).Replace(" ", "");
				details.Cards		= FixCards(details.Cards);
				details.PlayerName 	= CommonFunctions.GetBetween(Line, "to", "", false);
				this.details.Add(details);
			}
			else if (Line.StartsWith("Dealing Flop"))
			{
				// Before each new street any uncalled bet from the previous street is returned,
				// then street totals and bet maxima are cleared; the order matters because
				// FixUncalledBets reads those values.
				FixUncalledBets();
				ZeroOutPlayerPutIn();
				DetailLine details = new DetailLine();
				details.Action 		= "DealingFlop";
				details.Cards 		= CommonFunctions.GetBetween(Line.Replace("][", ""), "[", "]", false).Replace(" ", "");
				details.Cards 		= FixCards(details.Cards);
				this.details.Add(details);
			} 
			else if (Line.StartsWith("Dealing Turn"))
			{
				FixUncalledBets();
				ZeroOutPlayerPutIn();
				DetailLine details = new DetailLine();
				details.Action 		= "DealingTurn";
				details.Cards 		= CommonFunctions.GetBetween(Line.Replace("][", ""), "[", "]", false).Replace(" ", "");
				details.Cards 		= FixCards(details.Cards);
				this.details.Add(details);
			} 
			else if (Line.StartsWith("Dealing River"))
			{
				FixUncalledBets();
				ZeroOutPlayerPutIn();
				DetailLine details = new DetailLine();
				details.Action 		= "DealingRiver";
				details.Cards 		= CommonFunctions.GetBetween(Line.Replace("][", ""), "[", "]", false).Replace(" ", "");
				details.Cards 		= FixCards(details.Cards);
				this.details.Add(details);
			} 
			else if (Line.StartsWith("Taking Rake of"))
			{
				HD.RakeAmount = decimal.Parse(CommonFunctions.GetBetween(Line, "Taking Rake of ", " ", false).Replace("$", ""));
			}
			else if (Line.StartsWith("Returning "))
			{
				DetailLine details = new DetailLine();
				details.Amount		= decimal.Parse(CommonFunctions.GetBetween(Line, "Returning ", " ", false).Replace("$", ""));
				details.Action		= "Returned";
				details.PlayerName 	= CommonFunctions.GetBetween(Line, " to ", " ", false);
				this.details.Add(details);

				// Returned chips come off both contribution totals and are counted as winnings, so
				// finish calculation sees the player's true net.
				playerPutInThisStreet[details.PlayerName] 	= playerPutInThisStreet[details.PlayerName] - details.Amount;
				playerPutInThisHand[details.PlayerName]		= playerPutInThisHand[details.PlayerName] - details.Amount;

				if (!playerWinnings.ContainsKey(details.PlayerName))
					playerWinnings.Add(details.PlayerName, 0);

				playerWinnings[details.PlayerName] 			= playerWinnings[details.PlayerName] + details.Amount;
			}
			else
			{
				int FirstSpace			= Line.IndexOf(' ');
				string PlayerName 		= Line.Substring(0, FirstSpace);
				string Action 			= Line.Substring(FirstSpace + 1);

				if (PlayerName.EndsWith(":"))
					return null;
				else if (Action.EndsWith("."))
					return null;
				else
					return ParseAction(PlayerName, Action, LineNumber);
			}

			return null;
		}
		
		private string ParseAction(string Player, string Line, int LineNumber)
		{
			if (Line == "folds")
			{
				DetailLine details = new DetailLine();
				details.PlayerName 	= Player;
				details.Action		= "Folds";
				this.details.Add(details);
			}
			else if (Line == "checks")
			{
				DetailLine details = new DetailLine();
				details.PlayerName 	= Player;
				details.Action		= "Checks";
				this.details.Add(details);
			}
			else if (Line == "doesn't show")
			{
			}
			else if (Line.StartsWith("calls "))
			{
				DetailLine details = new DetailLine();
				details.PlayerName 	= Player;
				// The log gives the player's street total, so the amount already put in this
				// street is subtracted. Example: a player who posted a 2 big blind and "raises to
				// $6" is recorded with 4, and the same holds for calls and bets.
				details.Amount		= decimal.Parse(CommonFunctions.GetBetween(Line + " ", "calls ", " ", false).Replace("$", "")) - playerPutInThisStreet[Player];
				details.Action		= "Calls";
				
				// A call is passed to CallBet before the street total is updated, since CallBet
				// adds the current street total itself.
				CallBet(details.Amount, details.PlayerName);
				
				decimal dLineAmount 	= playerPutInThisStreet[details.PlayerName] + details.Amount;

				playerPutInThisStreet[details.PlayerName] = dLineAmount;

				dLineAmount 			= playerPutInThisHand[details.PlayerName] + details.Amount;

				playerPutInThisHand[details.PlayerName] = dLineAmount;

				this.details.Add(details);
			}
			else if (Line.StartsWith("bets "))
			{
				DetailLine details = new DetailLine();
				details.PlayerName 	= Player;
				details.Amount		= decimal.Parse(CommonFunctions.GetBetween(Line + " ", "bets ", " ", false).Replace("$", "")) - playerPutInThisStreet[Player];
				details.Action		= "Bets";
								
				IncreaseBet(details.Amount, details.PlayerName);
				
				decimal dLineAmount 	= playerPutInThisStreet[details.PlayerName] + details.Amount;

				playerPutInThisStreet[details.PlayerName] = dLineAmount;

				dLineAmount 			= playerPutInThisHand[details.PlayerName] + details.Amount;

				playerPutInThisHand[details.PlayerName] = dLineAmount;

				this.details.Add(details);
			}
			else if (Line.StartsWith("raises to "))
			{
				DetailLine details = new DetailLine();
				details.PlayerName 	= Player;
				details.Amount		= decimal.Parse(CommonFunctions.GetBetween(Line + " ", "raises to ", " ", false).Replace("$", "")) - playerPutInThisStreet[Player];
				details.Action		= "Raises";
				
				IncreaseBet(details.Amount, details.PlayerName);

				decimal dLineAmount 	= playerPutInThisStreet[details.PlayerName] + details.Amount;

				playerPutInThisStreet[details.PlayerName] = dLineAmount;

				dLineAmount 			= playerPutInThisHand[details.PlayerName] + details.Amount;

				playerPutInThisHand[details.PlayerName] = dLineAmount;

				this.details.Add(details);
			}
			else if (Line.StartsWith("folds and shows "))
			{
				DetailLine details = new DetailLine();
				details.PlayerName 	= Player;
				details.Action		= "Folds";
				this.details.Add(details);

				DetailLine showdetails = new DetailLine();
				showdetails.Action		= "Shows";
				showdetails.Cards		= CommonFunctions.GetBetween(Line.Replace("][", ""), "[", "]", false).Replace(" ", "");
				showdetails.Cards		= FixCards(showdetails.Cards);
				showdetails.PlayerName	= Player;

				// Cards shown as "XX" are hidden and are not recorded; the fold line itself is
				// always recorded.
				if (!showdetails.Cards.Contains("XX"))
					this.details.Add(showdetails);
			}
			else if (Line.StartsWith("shows "))
			{
				DetailLine details = new DetailLine();
				details.Action		= "Shows";

				details.Cards		= CommonFunctions.GetBetween(Line.Replace("][", ""), "[", "]", false).Replace(" ", "");
				details.Cards		= FixCards(details.Cards);
				details.PlayerName	= Player;

				if (!details.Cards.Contains("XX"))
					this.details.Add(details);
			}
			else if (Line.Contains(" bounty prize"))
			{
				DetailLine details = new DetailLine();
				details.Amount				= decimal.Parse(CommonFunctions.GetBetween(Line, "wins ", " bounty prize", false).Replace("$", ""));
				details.Action				= "TourneyWinnings";
				details.PlayerName 			= Player;
				this.details.Add(details);
			}
			else if (Line.StartsWith("wins "))
			{
				DetailLine details = new DetailLine();
				details.Amount				= decimal.Parse(CommonFunctions.GetBetween(Line + " ", "wins ", " ", false).Replace("$", ""));
				details.Action				= "Wins";
				details.PlayerName 			= Player;
				this.details.Add(details);

				if (!playerWinnings.ContainsKey(details.PlayerName))
					playerWinnings.Add(details.PlayerName, 0);

				playerWinnings[details.PlayerName] 			= playerWinnings[details.PlayerName] + details.Amount;
			}
			else if (Line.StartsWith("ties, and wins "))
			{
				DetailLine details = new DetailLine();
				details.Amount				= decimal.Parse(CommonFunctions.GetBetween(Line + " ", "ties, and wins ", " ", false).Replace("$", ""));
				details.Action				= "Wins";
				details.PlayerName 			= Player;
				this.details.Add(details);

				if (!playerWinnings.ContainsKey(details.PlayerName))
					playerWinnings.Add(details.PlayerName, 0);

				playerWinnings[details.PlayerName] 			= playerWinnings[details.PlayerName] + details.Amount;
			}
			else if (Line.StartsWith("ties side pot #"))
			{
				DetailLine details = new DetailLine();
				// For tied side pots the amount is read after "wins " further along the line.
				details.Amount				= decimal.Parse(CommonFunctions.GetBetween(Line + " ", "wins ", " ", false).Replace("$", ""));
				details.Action				= "Wins";
				details.PlayerName 			= Player;
				this.details.Add(details);

				if (!playerWinnings.ContainsKey(details.PlayerName))
					playerWinnings.Add(details.PlayerName, 0);

				playerWinnings[details.PlayerName] 			= playerWinnings[details.PlayerName] + details.Amount;
			}

			return null;
		}

		private void GetTourneyData()
		{
			if (!HD.IsTourney || HD.TableName == null)
				return;

			// For STT table names the number is whatever follows the first five characters; for
			// other names it runs from "#" to the next space.
			if (HD.TableName.StartsWith("STT"))
			{
				HD.TourneyTables	= 1;
				
				if (HD.TourneyNumber == "")
					HD.TourneyNumber 		= HD.TableName.Substring(5);
			}
			else
			{
				if (HD.TourneyNumber == "")
					HD.TourneyNumber 	= CommonFunctions.GetBetween(HD.TableName, "#", " ", false);
			}

			// If no number was found anywhere, the hand's date and hour formatted as "MMddyyyyHH"
			// is used so the tournament still has a number.
			if (HD.TourneyNumber == "")
				HD.TourneyNumber = HD.HandDate.ToString("MMddyyyyHH");
		}
	

		private void ZeroOutPlayerPutIn()
		{
			// The names are copied first because setting a dictionary value while enumerating the
			// same dictionary throws an InvalidOperationException.
			List<string> tempNames = new List<string>();

			foreach (KeyValuePair<string, decimal> thisPlayer in playerPutInThisStreet)
			{
					tempNames.Add(thisPlayer.Key);
			}

			for (int n = 0; n < tempNames.Count; n++)
			{
				playerPutInThisStreet[tempNames[n]] = 0;
			}

			LastBetValue = 0;
			LastCalledBet = 0;
		}

		private void IncreaseBet(decimal betValue, string playerName)
		{
			// Calling first means a raise counts as matching the previous bet. Example: after A
			// bets 100, B raises to 300: CallBet sets LastCalledBet to 100, then LastBetValue
			// becomes 300.
			CallBet(betValue, playerName);

			// Like CallBet, the new street total is capped at what the player has left: stack
			// minus hand total. Example: A bets 100 into an empty street, CallBet sets
			// LastCalledBet to the old LastBetValue of 0, then LastBetValue becomes 100.
			if ((betValue + playerPutInThisHand[playerName]) > playerStackSizes[playerName])
				betValue = playerStackSizes[playerName] - playerPutInThisHand[playerName];
			else
				betValue += playerPutInThisStreet[playerName];

			if (betValue > LastBetValue)
				LastBetValue = betValue;
		}

		private void CallBet(decimal calledValue, string playerName)
		{	
			// Example: with LastBetValue 100, a player with stack 40 calls 40 all-in: 40 plus hand
			// total 0 is not above 40, so the value is 40 plus street total 0; it is below 100, so
			// LastCalledBet becomes 40.
			if ((calledValue + playerPutInThisHand[playerName]) > playerStackSizes[playerName])
				calledValue = playerStackSizes[playerName] - playerPutInThisHand[playerName];
			else
				calledValue += playerPutInThisStreet[playerName];

			if (calledValue > LastCalledBet)
			{
				if (calledValue < LastBetValue)
					LastCalledBet = calledValue;
				else
					LastCalledBet = LastBetValue;
			}
		}

		private void FixUncalledBets()
		{
			// Continuing that example, at the next street 100 exceeds 40, so the first player
			// whose street total reaches 100 gets 60 back as a "Returned" line and as winnings.
			if (LastBetValue > LastCalledBet)
			{
				foreach (KeyValuePair<string, decimal> thisPlayer in playerPutInThisStreet)
				{
					if (thisPlayer.Value >= LastBetValue)
					{
						DetailLine details = new DetailLine();
						details.Action		= "Returned";
						details.PlayerName 	= thisPlayer.Key;
						details.Amount		= LastBetValue - LastCalledBet;
						this.details.Add(details);

						playerPutInThisStreet[details.PlayerName] 	= playerPutInThisStreet[details.PlayerName] - details.Amount;
						playerPutInThisHand[details.PlayerName]		= playerPutInThisHand[details.PlayerName] - details.Amount;

						if (!playerWinnings.ContainsKey(details.PlayerName))
							playerWinnings.Add(details.PlayerName, 0);

						playerWinnings[details.PlayerName] 			= playerWinnings[details.PlayerName] + details.Amount;
											
						// Only one player can hold the top bet, and leaving the loop right after
						// changing playerPutInThisStreet also avoids enumerating a dictionary that
						// was just modified.
						break;
					}
				}
			}
		}

		private void CheckTourneyFinishes()
		{
			// Table size here comes only from the highest seat seen: up to 2, up to 6, otherwise
			// 10.
			if (MaxSeatNumber <= 2)
				HD.MaxTableSeats = 2;
			else if (MaxSeatNumber <= 6)
				HD.MaxTableSeats = 6;
			else
				HD.MaxTableSeats = 10;

			// Places come from stacks, hand contributions and winnings together, so it relies on
			// all returns and wins having been added beforehand; each place becomes a
			// "TourneyFinished" line with the place as its amount.
			Dictionary<string, int> Finishes = CommonFunctions.GetCalculatedFinishes(playerStackSizes, playerPutInThisHand, playerWinnings);

			if (Finishes.Count > 0)
			{
				foreach (KeyValuePair<string, int> Tourney in Finishes)
				{
					DetailLine details = new DetailLine();
					details.PlayerName	= Tourney.Key;
					details.Action		= "TourneyFinished";
					details.Amount		= Tourney.Value;
					this.details.Add(details);
				}
			}
		}

		private string FixCards(string OldCards)
		{
			if (OldCards.Length == 0)
				return OldCards;

			string ReturnString = "";

			// Upper-casing and then lowering only the suit letters gives rank letters in upper
			// case and suits in lower case. Example: "ahkd" becomes "AHKD" and then "AhKd"; no
			// rank letter is C, D, H or S, so ranks are never changed.
			OldCards = OldCards.ToUpper();

			for (int i = 0; i < OldCards.Length; i++)
			{
				char c = OldCards[i];

				if (c == 'C') ReturnString += 'c';
				else if (c == 'D') ReturnString += 'd';
				else if (c == 'H') ReturnString += 'h';
				else if (c == 'S') ReturnString += 's';
				else ReturnString += c;
			}

			return ReturnString;
		}

		#endregion

		/// <summary>
		/// Shared by every instance and by the static helpers; it holds the file name passed to the
		/// latest GetGameNumber call.
		/// </summary>
		public static string filename = "";
	}
}
