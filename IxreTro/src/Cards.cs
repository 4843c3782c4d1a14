/*
 * Holds a small hand of Card objects, normally two or four hole cards, in insertion order. The
 * string constructor splits text such as "AhKd" or "Ah,Kd,Qs,Jc" into cards, and AddCard and the
 * indexer's setter grow or change the list afterwards. ToShortString reduces the hand to a code
 * such as "AKs" or "AKQJss". HandGroup and GetHoleCardValueInt both work from that code, so they
 * receive "" for any hand it cannot describe. IsSuited, IsPaired and ToOrderedString look only at
 * the first two cards.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace IxreTro
{
	public class Cards
	{

		private List<Card> cards = new List<Card>();

		/// <summary>
		/// False for an empty hand; otherwise it compares only the suits of cards 0 and 1, whatever
		/// the hand size.
		/// </summary>
		public bool IsSuited {
			get {
				return (cards.Count != 0) && (cards[0].SuitType() == cards[1].SuitType());
			}
		}

		/// <summary>
		/// Same shape as IsSuited but compares ranks, so a four-card hand is judged by its first
		/// two cards only.
		/// </summary>
		public bool IsPaired {
			get {
				return (cards.Count != 0) && (cards[0].CardType() == cards[1].CardType());
			}
		}

		/// <summary>
		/// Reading past the end returns a new invalid card instead of throwing, e.g. index 2 on a
		/// two-card hand. Writing at exactly CardCount appends, and writing at any lower index
		/// replaces.
		/// </summary>
		public Card this[int index] {
			get {
				if (index + 1 > cards.Count) {
					return new Card(CardTypeEnum.CardInValid, 
						SuitTypeEnum.InValid);
				}
				else {
					return cards[index];
				}
			}
			set {
				if (index == cards.Count) {
					AddCard(value);
				}
				else {
					cards[index] = value;
				}
			}
		}

		public int CardCount {
			get {
				return cards.Count;
			}
		}

		/// <summary>
		/// Accepts two or four cards, either packed ("AhKd", "AhKdQsJc") or with one separator
		/// character between cards (length 5 or 11). Packed input is first rewritten with commas so
		/// every card sits at offset 0, 3, 6 or 9, e.g. "AhKd" becomes "Ah,Kd" and yields Ah then
		/// Kd.
		/// </summary>
		public Cards(string HoleCardString)
		{
			if ((HoleCardString.Length == 4)) {
				HoleCardString = HoleCardString.Substring(0, 2) + "," + 
					HoleCardString.Substring(2, 2);
			}
            else if ((HoleCardString.Length == 8))
            {
                HoleCardString = HoleCardString.Substring(0, 2) + "," + 
					HoleCardString.Substring(2, 2) + "," + 
					HoleCardString.Substring(4, 2) + "," + 
					HoleCardString.Substring(6, 2);
            }
			cards.Add(new Card(HoleCardString.Substring(0, 2)));
			cards.Add(new Card(HoleCardString.Substring(3, 2)));
			// Only the 11-character form carries a third and fourth card; any other length still
			// produces just two cards.
			if ((HoleCardString.Length == 11))
			{
				cards.Add(new Card(HoleCardString.Substring(6, 2)));
				cards.Add(new Card(HoleCardString.Substring(9, 2)));
			}
		}

		public Cards()
		{
		}

		/// <summary>
		/// Classifies two-card hands by their ToShortString code into named groups. Pair codes have
		/// no suffix, so the case is "KK" and not "KKo". Codes that are not listed fall to the
		/// default, including every four-card code and the "" of an empty or invalid hand.
		/// </summary>
		public string HandGroup {
			get {
				switch (ToShortString()) {
					case "AA":
						return "Pocket Aces";
					case "KK":
					case "QQ":
					case "JJ":
						return "Big Pairs";
					case "TT":
					case "99":
					case "88":
					case "77":
						return "Medium Pairs";
					case "66":
					case "55":
					case "44":
					case "33":
					case "22":
						return "Low Pairs";
					case "AKs":
					case "AQs":
					case "AKo":
					case "AQo":
						return "Big Ace Hands";
                    case "KQs":
                    case "QJs":
                    case "JTs":
                    case "T9s":
                    case "98s":
                    case "87s":
                    case "76s":
                    case "65s":
                    case "54s":
                        return "Suited Connectors";
                    case "KJs":
                    case "QTs":
                    case "J9s":
                    case "T8s":
                    case "97s":
                    case "86s":
                    case "75s":
                    case "64s":
                        return "Suited One Gappers";
                    case "KTs":
                    case "Q9s":
                    case "J8s":
                    case "T7s":
                    case "96s":
                    case "85s":
                    case "74s":
                    case "63s":
                        return "Suited Two Gappers";
                    case "AJs":
                    case "ATs":
                    case "A9s":
                    case "A8s":
                    case "A7s":
                    case "A6s":
                    case "A5s":
                    case "A4s":
                    case "A3s":
                    case "A2s":
                        return "Suited Aces";
                    case "KQo":
                    case "QJo":
                    case "JTo":
                    case "T9o":
                    case "98o":
                    case "87o":
                    case "76o":
                    case "65o":
                    case "54o":
                        return "Non Suited Connectors";
                    case "KJo":
                    case "QTo":
                    case "J9o":
                    case "T8o":
                    case "97o":
                    case "86o":
                    case "75o":
                    case "64o":
                        return "Non Suited One Gappers";
                    case "KTo":
                    case "Q9o":
                    case "J8o":
                    case "T7o":
                    case "96o":
                    case "85o":
                    case "74o":
                    case "63o":
                        return "Non Suited Two Gappers";
                    case "AJo":
                    case "ATo":
                    case "A9o":
                    case "A8o":
                    case "A7o":
                    case "A6o":
                    case "A5o":
                    case "A4o":
                    case "A3o":
                    case "A2o":
                        return "Non Suited Aces";
                    default:
                        // IsSuited checks only the first two cards, so an empty hand gives false
                        // and ends in "Other Non Suited Hands".
                        if (IsSuited) {
                            return "Other Suited Hands";
                        }
                        break;
				}
				return "Other Non Suited Hands";
			}
		}

		/// <summary>
		/// Builds poker shorthand. Two cards give two rank letters, highest first, plus "s" or "o";
		/// four cards give four rank characters, highest first, plus a suit-pattern suffix. Any
		/// other card count or any invalid rank returns "". Exceptions are swallowed, and whatever
		/// was built so far is returned.
		/// </summary>
		public string ToShortString()
		{

			string result = "";
			try
			{
				if ((cards.Count == 0)) {
					return "";
				}
				else if (cards.Count == 2) {
					if (cards[0].CardType() == CardTypeEnum.CardInValid | 
						cards[1].CardType() == CardTypeEnum.CardInValid) {
						return "";
					}
					// The ace counts high, so Kd Ah gives "AK". On equal values the else branch
					// runs, which does not matter because both letters are the same.
					if (cards[0].GetCardValue(true) > 
						cards[1].GetCardValue(true)) {
						result = cards[0].ToString().Substring(0, 1) + 
							cards[1].ToString().Substring(0, 1);
					} else {
						result = cards[1].ToString().Substring(0, 1) + 
							cards[0].ToString().Substring(0, 1);
					}
					// Same suit gives "s"; different suits with different ranks give "o"; a pair
					// gets no suffix. For example, Kd Ah gives "AKo", 8h 7h gives "87s" and Qs Qd
					// gives "QQ".
					if (cards[0].SuitType() == cards[1].SuitType()) {
						result = result + "s";
					}
					else if (!(cards[0].GetCardValue(true) == 
						cards[1].GetCardValue(true))) {
						result = result + "o";
					}
				}
                else if ((cards.Count == 4))
                {
                    if (cards[0].CardType() == CardTypeEnum.CardInValid | 
						cards[1].CardType() == CardTypeEnum.CardInValid | 
						cards[2].CardType() == CardTypeEnum.CardInValid | 
						cards[3].CardType() == CardTypeEnum.CardInValid) {
						return "";
					}
                    // Sorted ascending and then read back from index 3 down, so the highest rank
                    // comes first. CommonFunctions.GetCardStringFromInt turns each value into
                    // text.
                    List<int> cardvalues = new List<int>();
                    cardvalues.Add(cards[0].GetCardValue(true));
                    cardvalues.Add(cards[1].GetCardValue(true));
                    cardvalues.Add(cards[2].GetCardValue(true));
                    cardvalues.Add(cards[3].GetCardValue(true));
                    cardvalues.Sort();
                    result = CommonFunctions
						.GetCardStringFromInt(cardvalues[3]) + 
						CommonFunctions.GetCardStringFromInt(cardvalues[2]) + 
						CommonFunctions.GetCardStringFromInt(cardvalues[1]) + 
						CommonFunctions.GetCardStringFromInt(cardvalues[0]);
                    // Counts cards per suit letter, e.g. Ah Kh Qs Jd gives h:2, s:1, d:1. Keys are
                    // added before counting because incrementing through the indexer needs the key
                    // to exist. The first card needs no ContainsKey check since the dictionary
                    // starts empty.
                    Dictionary<string, int> d = new Dictionary<string, int>();
                    d.Add(cards[0].GetSuitLetter(), 0);
                    if (!d.ContainsKey(cards[1].GetSuitLetter()))
					{
						d.Add(cards[1].GetSuitLetter(), 0);
					}
                    if (!d.ContainsKey(cards[2].GetSuitLetter()))
					{
						d.Add(cards[2].GetSuitLetter(), 0);
					}
                    if (!d.ContainsKey(cards[3].GetSuitLetter()))
					{
						d.Add(cards[3].GetSuitLetter(), 0);
					}
                    d[cards[0].GetSuitLetter()] = d[cards[0].GetSuitLetter()] + 1;
                    d[cards[1].GetSuitLetter()] = d[cards[1].GetSuitLetter()] + 1;
                    d[cards[2].GetSuitLetter()] = d[cards[2].GetSuitLetter()] + 1;
                    d[cards[3].GetSuitLetter()] = d[cards[3].GetSuitLetter()] +1;
                    // Set when any ace shares its suit with at least one other card. With Ah Kh Qs
                    // Jd the ace's suit count is 2, so it becomes true.
                    bool ace_in_several_suites = false;
					if (cards[0].GetCardValue(true) == 14 && d[cards[0].GetSuitLetter()] > 1){
						ace_in_several_suites = true;
					}
					if (cards[1].GetCardValue(true) == 14 && d[cards[1].GetSuitLetter()] > 1){
						ace_in_several_suites = true;
					}
					if (cards[2].GetCardValue(true) == 14 && d[cards[2].GetSuitLetter()] > 1){
						ace_in_several_suites = true;
					}
					if (cards[3].GetCardValue(true) == 14 && d[cards[3].GetSuitLetter()] > 1){
						ace_in_several_suites = true;
					}
					// Exactly two suits with two cards each counts as suited; a 3-1 split also has
					// two keys but fails the value check. Four distinct suits count as offsuited,
					// and three suits count as neither.
					bool hands_suited = true;
					bool hands_offsuited = false;
					if (d.Count == 2){
						foreach (KeyValuePair<string, int> k in d){
							if (k.Value != 2){
								hands_suited = false;
							}
						}
						
					} else {
						hands_suited = false;
						if (d.Count == 4){
							hands_offsuited = true;
						}
					}
					// Suffix priority is "ss", then "as", then "o". Ah Kh Qs Js gives "AKQJss", Ah
					// Kh Qs Jd gives "AKQJas", Ah Kd Qs Jc gives "AKQJo", and Kh Qh Js Td gets no
					// suffix.
					if (hands_suited){
						result = result + "ss";
					} else if(ace_in_several_suites) {
						result = result + "as";
					} else if(hands_offsuited) {
						result = result + "o";
                    }
				}
			}
			catch
			{
			}
			return result;
		}

        /// <summary>
        /// Passes the ToShortString code to CommonFunctions.GetHoleCardValueInt, so hands that code
        /// cannot describe reach it as "".
        /// </summary>
        public int GetHoleCardValueInt()
        {
            string shortstring = this.ToShortString();
            return CommonFunctions.GetHoleCardValueInt(shortstring);
        }

		/// <summary>
		/// Concatenates each card's two-character form with no separator, e.g. "AhKd", which is the
		/// packed layout the string constructor accepts. The local StringBuilder shadows the field,
		/// hence this.cards in the loop.
		/// </summary>
		public override string ToString()
		{
			StringBuilder cards = new StringBuilder();
			for (int i = 0; i <= (this.cards.Count - 1); i++) {
				cards.Append(this.cards[i].ToString());
			}
			return cards.ToString();
		}

        /// <summary>
        /// Uses only cards 0 and 1, ranked ace-high and joined by a space, e.g. Kd Ah gives "Ah
        /// Kd". A one-card hand throws on cards[1], and the empty catch turns that into "".
        /// </summary>
        public string ToOrderedString()
        {
            //returns cards ordered, higher cardtype first
            string returnvalue = "";
            try {
                if ((cards.Count == 0)) {
                    return "";
                }
                if (cards[0].GetCardValue(true) > cards[1].GetCardValue(true)) {
                    returnvalue = cards[0].ToString() + " " + cards[1].ToString();
                } else {
                    returnvalue = cards[1].ToString() + " " + cards[0].ToString();
                }
            }
            catch {
            }
            return returnvalue;
        }

		/// <summary>
		/// Appends without checking for duplicates or hand size and always returns true. The other
		/// overloads build a Card and go through this one.
		/// </summary>
		public bool AddCard(Card NewCard)
		{
			cards.Add(NewCard);
			return true;
		}

		/// <summary>
		/// A string that cannot be parsed is still added, as a card with an InValid rank or suit.
		/// </summary>
		public bool AddCard(string CardString)
		{
			Card NewCard = new Card(CardString);
			AddCard(NewCard);
			return true;
		}

		public bool AddCard(CardTypeEnum CardType, SuitTypeEnum SuitType)
		{
			Card NewCard = new Card(CardType, SuitType);
			AddCard(NewCard);
			return true;
		}
	}
}
