using System.Xml;
using IxreTro;
using NUnit.Framework;

namespace Tests.Importers
{
    [TestFixture]
    public class BossImporterTests
    {
        /// <summary>
        /// The text ends with a closing SESSION tag after HISTORY, and ProcessHand still has to
        /// accept it.
        /// </summary>
        internal const string Hand = @"<HISTORY ID=""4000005"" SESSION=""77"" TABLE=""Oslo"" GAMETYPE=""GAMETYPE_HOLDEM_NOLIMIT"" GAMEKIND=""GAMEKIND_CASH"" CURRENCY=""EUR"" STAKES=""0.25/0.50"" DATE=""2009-03-02 20:15:00"" DEALER=""3"" RAKE=""0.60"">
  <PLAYER NAME=""anna"" SEAT=""1"" AMOUNT=""50.00""/>
  <PLAYER NAME=""bob"" SEAT=""3"" AMOUNT=""48.75""/>
  <PLAYER NAME=""carl"" SEAT=""5"" AMOUNT=""6.00""/>
  <ACTION TYPE=""HAND_BLINDS"" PLAYER=""carl"" KIND=""HAND_SBLIND"" VALUE=""0.25""/>
  <ACTION TYPE=""HAND_BLINDS"" PLAYER=""anna"" KIND=""HAND_BBLIND"" VALUE=""0.50""/>
  <ACTION TYPE=""HAND_DEAL"" PLAYER=""anna""><CARD LINK=""Ah""/><CARD LINK=""Kd""/></ACTION>
  <ACTION TYPE=""HAND_DEAL"" PLAYER=""bob""><CARD LINK=""xx""/><CARD LINK=""xx""/></ACTION>
  <ACTION TYPE=""ACTION_CALL"" PLAYER=""bob"" VALUE=""0.50""/>
  <ACTION TYPE=""ACTION_ALLIN"" PLAYER=""carl"" VALUE=""5.75""/>
  <ACTION TYPE=""ACTION_CALL"" PLAYER=""anna"" VALUE=""5.50""/>
  <ACTION TYPE=""ACTION_FOLD"" PLAYER=""bob""/>
  <ACTION TYPE=""HAND_BOARD"" KIND=""BOARD_FLOP""><CARD LINK=""9h""/><CARD LINK=""4c""/><CARD LINK=""2d""/></ACTION>
  <ACTION TYPE=""HAND_BOARD"" KIND=""BOARD_TURN""><CARD LINK=""Js""/></ACTION>
  <ACTION TYPE=""HAND_BOARD"" KIND=""BOARD_RIVER""><CARD LINK=""Kc""/></ACTION>
  <SHOWDOWN>
    <RESULT PLAYER=""anna"" WIN=""11.90""><CARD LINK=""Ah""/><CARD LINK=""Kd""/></RESULT>
    <RESULT PLAYER=""carl"" WIN=""0""><CARD LINK=""Qs""/><CARD LINK=""Qh""/></RESULT>
  </SHOWDOWN>
</HISTORY>
</SESSION>
";

        [Test]
        public void ProcessHandWritesTheStandardizedHand()
        {
            Assert.AreEqual("4000005", BossImporter.GetGameNumber(Hand, "f.xml"));
            XmlElement D;
            var Lines = StandardizedHandLines.Read(BossImporter.ProcessHand(Hand, "f.xml"), out D);
            // STAKES "0.25/0.50" is split into the small and big blind, and the currency comes
            // from the CURRENCY attribute.
            Assert.AreEqual("Boss|4000005|NLHoldem|0.50|0.25|Mar 02,2009 20:15:00|Oslo|EUR|3",
                string.Join("|", D.GetAttribute("SiteName"), D.GetAttribute("GameNumber"), D.GetAttribute("PokerGameType"),
                D.GetAttribute("BigBlindAmount"), D.GetAttribute("SmallBlindAmount"), D.GetAttribute("HandDate"), D.GetAttribute("TableName"),
                D.GetAttribute("Currency"), D.GetAttribute("ButtonSeat")));
            // Bob's "xx" cards give no line, so anna, the only player with dealt cards shown, is
            // the hero. ACTION_ALLIN becomes Raises 5.75. Shows and Wins follow the RESULT order,
            // and carl's WIN="0" gives no Wins line.
            CollectionAssert.AreEqual(new[] { "Seat anna 1 50.00", "Seat bob 3 48.75", "Seat carl 5 6.00", "PostedSB carl 0.25", "PostedBB anna 0.50",
                "HeroCards anna AhKd", "Calls bob 0.50", "Raises carl 5.75", "Calls anna 5.50", "Folds bob", "DealingFlop 9h4c2d", "DealingTurn Js",
                "DealingRiver Kc", "Shows anna AhKd", "Wins anna 11.90", "Shows carl QsQh" }, Lines);
        }
    }
}
