/*
 * Represents one playing card as a rank and a suit. It can be built from a 0–51 index, from a
 * two-character string such as "Th", or from the two enums directly. ToString, GetSuitLetter and
 * GetCardValue turn the stored pair back into text or a number, and GetCardInt and GetCardIntBase1
 * fold it back into an index as suit times 13 plus rank. Strings it cannot parse produce the
 * InValid members of both enums rather than an exception.
 */
namespace IxreTro
{
	public class Card
	{

		private CardTypeEnum cardType;

		private SuitTypeEnum suitType;

		/// <summary>
		/// Joins a rank character and a lowercase suit letter, e.g. ten of hearts gives "Th", the
		/// same form the string constructor reads. Values with no case, such as the InValid
		/// members, add nothing, so an invalid card prints as "".
		/// </summary>
		public override string ToString()
		{
			try
			{
				string result = "";
				switch (cardType) {
                    case CardTypeEnum.CardAce:
                        result = "A";
                        break;
                    case CardTypeEnum.CardTwo:
                        result = "2";
                        break;
                    case CardTypeEnum.CardThree:
                        result = "3";
                        break;
                    case CardTypeEnum.CardFour:
                        result = "4";
                        break;
                    case CardTypeEnum.CardFive:
                        result = "5";
                        break;
                    case CardTypeEnum.CardSix:
                        result = "6";
                        break;
                    case CardTypeEnum.CardSeven:
                        result = "7";
                        break;
                    case CardTypeEnum.CardEight:
                        result = "8";
                        break;
                    case CardTypeEnum.CardNine:
                        result = "9";
                        break;
                    case CardTypeEnum.CardTen:
                        result = "T";
                        break;
                    case CardTypeEnum.CardJack:
                        result = "J";
                        break;
                    case CardTypeEnum.CardQueen:
                        result = "Q";
                        break;
                    case CardTypeEnum.CardKing:
                        result = "K";
                        break;
                }
				switch (suitType) {
                    case SuitTypeEnum.Diamonds:
                        result += "d";
                        break;
                    case SuitTypeEnum.Clubs:
                        result += "c";
                        break;
                    case SuitTypeEnum.Hearts:
                        result += "h";
                        break;
                    case SuitTypeEnum.Spades:
                        result += "s";
                        break;
                }
				return result;
			}
			catch
			{
				return "";
			}
		}

		public SuitTypeEnum SuitType()
		{
			return suitType;
		}

		public CardTypeEnum CardType()
		{
			return cardType;
		}

		/// <summary>
		/// Splits a 0–51 index into blocks of 13: 0–12 is Diamonds, 13–25 Clubs and 26–38 Hearts.
		/// Every other value, negatives included, is Spades.
		/// </summary>
		public Card(int CardInt)
		{
			if (CardInt > -1 & CardInt < 13)
			{
				suitType = SuitTypeEnum.Diamonds;
			}
			else if ((12 < CardInt && CardInt < 26))
			{
				suitType = SuitTypeEnum.Clubs;
			}
			else if ((25 < CardInt && CardInt < 39))
			{
				suitType = SuitTypeEnum.Hearts;
			}
			else
			{
				suitType = SuitTypeEnum.Spades;
			}
			// The rank is the position within the block, e.g. 27 gives Hearts and position 1. It
			// is cast straight to CardTypeEnum, so the numeric values of that enum decide which
			// rank a position means.
			cardType = (CardTypeEnum)(CardInt % 13);
		}

		/// <summary>
		/// Reads the first character as the rank and the second as the suit, case-sensitively, and
		/// ignores anything after them. Both helpers' success flags are discarded, so bad input
		/// simply leaves InValid members.
		/// </summary>
		public Card(string CardString)
		{
			GetCardTypeFromString(CardString, out this.cardType);
			GetSuitTypeFromString(CardString, out this.suitType);
		}

		public Card(CardTypeEnum CardType, SuitTypeEnum SuitType)
		{
			cardType = CardType;
			suitType = SuitType;
		}

		/// <summary>
		/// Returns false only when Substring throws because the string is null or shorter than two
		/// characters. An unknown letter such as "x" still returns true, with InValid.
		/// </summary>
		private bool GetSuitTypeFromString(string CardString, out SuitTypeEnum SuitType)
		{
			try
			{
				string text = CardString.Substring(1, 1);
				switch (text)
				{
					case "d":
						SuitType = SuitTypeEnum.Diamonds;
						break;
					case "c":
						SuitType = SuitTypeEnum.Clubs;
						break;
					case "h":
						SuitType = SuitTypeEnum.Hearts;
						break;
					case "s":
						SuitType = SuitTypeEnum.Spades;
						break;
					default:
						SuitType = SuitTypeEnum.InValid;
						break;
				}
				return true;
			}
			catch
			{
				SuitType = SuitTypeEnum.InValid;
				return false;
			}
		}

		/// <summary>
		/// Same pattern for the rank: "T" means ten, while lowercase letters or "1" map to
		/// CardInValid. False comes back only when the string is null or empty.
		/// </summary>
		private bool GetCardTypeFromString(string CardString, out CardTypeEnum CardType)
		{
			try
			{
				string text = CardString.Substring(0, 1);
				CardTypeEnum cardTypeEnum = text switch {
                    "A" => CardTypeEnum.CardAce,
                    "2" => CardTypeEnum.CardTwo,
                    "3" => CardTypeEnum.CardThree,
                    "4" => CardTypeEnum.CardFour,
                    "5" => CardTypeEnum.CardFive,
                    "6" => CardTypeEnum.CardSix,
                    "7" => CardTypeEnum.CardSeven,
                    "8" => CardTypeEnum.CardEight,
                    "9" => CardTypeEnum.CardNine,
                    "T" => CardTypeEnum.CardTen,
                    "J" => CardTypeEnum.CardJack,
                    "Q" => CardTypeEnum.CardQueen,
                    "K" => CardTypeEnum.CardKing,
                    _ => CardTypeEnum.CardInValid,
                };
				CardType = cardTypeEnum;
				return true;
			}
			catch
			{
				CardType = CardTypeEnum.CardInValid;
				return false;
			}
		}

		/// <summary>
		/// Folds the card back into a 0-based index as suit times 13 plus rank, using the numeric
		/// values of both enums.
		/// </summary>
		public int GetCardInt()
		{
			return (int)suitType * 13 + (int)cardType;
		}

		/// <summary>
		/// One-based variant: adding 1 keeps 0 free for cards whose suit is InValid. Only the suit
		/// is checked; the rank is not.
		/// </summary>
		public int GetCardIntBase1()
		{
			if (suitType == SuitTypeEnum.InValid)
			{
				return 0;
			}
			return (int)suitType * 13 + (int)cardType + 1;
		}

		/// <summary>
		/// Lowercase suit letter, or "" for an InValid suit. This matches the suit half of
		/// ToString's output.
		/// </summary>
		public string GetSuitLetter()
		{
			if (suitType == SuitTypeEnum.Clubs)
			{
				return "c";
			}
			if (suitType == SuitTypeEnum.Diamonds)
			{
				return "d";
			}
			if (suitType == SuitTypeEnum.Hearts)
			{
				return "h";
			}
			if (suitType == SuitTypeEnum.Spades)
			{
				return "s";
			}
			return "";
		}

		/// <summary>
		/// Numeric rank 2 to 13 for Two to King. The ace counts 14 when AceAsHighCard is true and 1
		/// otherwise. An invalid rank gives 0, which sorts below every real card.
		/// </summary>
		public int GetCardValue(bool AceAsHighCard)
		{
			int result = cardType switch {
                CardTypeEnum.CardAce => AceAsHighCard ? 14 : 1,
                CardTypeEnum.CardTwo => 2,
                CardTypeEnum.CardThree => 3,
                CardTypeEnum.CardFour => 4,
                CardTypeEnum.CardFive => 5,
                CardTypeEnum.CardSix => 6,
                CardTypeEnum.CardSeven => 7,
                CardTypeEnum.CardEight => 8,
                CardTypeEnum.CardNine => 9,
                CardTypeEnum.CardTen => 10,
                CardTypeEnum.CardJack => 11,
                CardTypeEnum.CardQueen => 12,
                CardTypeEnum.CardKing => 13,
                _ => 0,
            };
			return result;
		}
	}
}
