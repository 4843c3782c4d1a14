/*
 * Imports sample hand histories through Hands and checks what the pipeline produces. The inputs
 * are files in the test data folder, inline text passed to MoreRoomImportTests.Import, and a
 * SQLite file built at run time. The checks cover hands, boards, per-street actions, money,
 * positions, preflop and postflop flags, compiled player stats, tourney lists, large-file
 * splitting, stat triggers and rush tables. Data, HandNo and StatsOf find the inputs and pick
 * results out of them. Setup sets a static configuration flag once before any test runs. Temporary
 * files and earlier split outputs are deleted so that each run starts from the same state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using IxreTro;
using NUnit.Framework;

namespace Tests.Pipeline
{
    using Hands = IxreTro.Hands;

    /// <summary>
    /// Several tests write to fixed paths: the temp folder and the Importing work folder under the
    /// test directory. Two tests running at the same time would collide on those files.
    /// </summary>
    [TestFixture]
    public class PipelineTests
    {
        /// <summary>
        /// Builds the path to data/Pipeline/name under the test output directory, so the sample
        /// files must be copied next to the test assembly.
        /// </summary>
        static string Data(string name) { return Path.Combine(TestContext.CurrentContext.TestDirectory, "data", "Pipeline", name); }

        /// <summary>
        /// Searches the imported hands one by one and compares GameNumber as a string. An unknown
        /// number returns null, so the test then fails at its first member access rather than at an
        /// assertion.
        /// </summary>
        static Hand HandNo(Hands H, string number)
        {
            for (int i = 0; i < H.HandCount; i++)
                if (H[i].GameNumber == number) return H[i];
            return null;
        }

        /// <summary>
        /// Single throws unless exactly one identifier carries this player name. Each player must
        /// therefore appear under only one key in the compiled stats.
        /// </summary>
        static CompiledStats StatsOf(Dictionary<CompiledStatsIdentifier, CompiledStats> all, string player)
        {
            return all.Single(kvp => kvp.Key.PlayerName == player).Value;
        }

        /// <summary>
        /// Runs once before the fixture's tests. The flag is static, so it stays set for every test
        /// in the run.
        /// </summary>
        [OneTimeSetUp]
        public void Setup() { Configuration.DisableFTPRushTableListDownload = true; }

        // autoImport takes the old XML parse; 7005 has no winner, 7006 deals the flop twice.
        [Test]
        public void PartyFileImportsHandsPlayersActionsBoardAndWinnings()
        {
            // The second argument is autoImport. Of the six hands in party.txt, four are kept, one
            // is counted as incomplete and one as unparseable.
            Hands H = new Hands(Data("party.txt"), true);

            Assert.AreEqual(4, H.HandCount);
            Assert.AreEqual(1, H.HandsThatWereIncomplete);
            Assert.AreEqual(1, H.HandsThatCouldNotBeParsed);
            // The kept hand numbers come back as strings, while LastImportedHandNumber is numeric.
            CollectionAssert.AreEqual(new[] { "7001", "7002", "7003", "7004" }, H.ImportedHandedNumbers);
            Assert.AreEqual(7004, H.LastImportedHandNumber);
            CollectionAssert.AreEqual(new[] { "Rome" }, H.TableNames);
            Assert.AreEqual(6, H.PlayerNames.Count);

            Hand h = HandNo(H, "7002");
            // This parse leaves TheHandLines empty; the version 2 parse in the next test fills it.
            Assert.AreEqual(0, h.TheHandLines.Count);
            Assert.AreEqual(6, h.NumberOfPlayers);
            Assert.AreEqual("2c7dJh", h.GetFlopCardString);
            Assert.AreEqual("9s", h.GetTurnCardString);
            Assert.AreEqual("3h", h.GetRiverCardString);
            Assert.AreEqual(0m, h.RakeAmount);
            PlayerHand bob = h.Players["Bob"], eve = h.Players["Eve"];
            // Each player has one string per street: preflop, flop, turn, river. The letters
            // follow the actions in order, so Bob called preflop, checked then called the flop,
            // checked the turn and bet the river.
            CollectionAssert.AreEqual(new[] { "C", "XC", "X", "B" }, bob.StreetActions);
            CollectionAssert.AreEqual(new[] { "R", "B", "X", "F" }, eve.StreetActions);
            Assert.AreEqual(SeatPositionType.BigBlind, bob.SeatPosition);
            Assert.AreEqual(SeatPositionType.CO, eve.SeatPosition);
            // Net is the amount won minus the amount put in. Bob won 19.5 and nets 7.5, so he put
            // in 12; Eve nets -7 because she put in 7 and won nothing.
            Assert.AreEqual(19.5m, bob.AmountWon);
            Assert.AreEqual(7.5m, bob.NetAmountWon);
            Assert.AreEqual(-7m, eve.NetAmountWon);
            // Eve, seated in the CO, opened with a raise, and the hand records her as the stealer.
            Assert.IsTrue(h.StealAttempted);
            Assert.AreEqual("Eve", h.StealerName);
            Assert.IsTrue(eve.LastToActOnFlop);
            Assert.IsTrue(h.Players["Alice"].DidFold);
        }

        // Without autoImport the Party hand goes through ProcessHandVersion2 and ParseHandVersion2.
        [Test]
        public void PartyVersion2ParseGivesTheSameHands()
        {
            Hands H = new Hands(Data("party.txt"), false);

            Assert.AreEqual(4, H.HandCount);
            Hand h = HandNo(H, "7003");
            Assert.Greater(h.TheHandLines.Count, 0);
            // Streets a player never reached stay null. Carl checked and then folded on the flop,
            // so turn and river are null.
            CollectionAssert.AreEqual(new[] { "RC", "XF", null, null }, h.Players["Carl"].StreetActions);
            Assert.AreEqual(10.5m, h.Players["Finn"].NetAmountWon);
            Assert.AreEqual("Finn", h.NameOfFirstThreeBetPreflop);
            Assert.IsTrue(h.FlopContinuationBetMade);
        }

        // Party hands written with the euro sign alone, through both parses.
        [Test]
        public void PartyEuroHandsKeepTheirCurrency()
        {
            // Every dollar sign in the file becomes a euro sign, so the currency can only be found
            // from the euro sign itself.
            string euro = File.ReadAllText(Data("party.txt")).Replace("$", "€");
            // The same text goes through both parses: autoImport true and false.
            foreach (bool autoImport in new[] { true, false })
                Assert.AreEqual(CurrencyType.Currency_Euro, HandNo(MoreRoomImportTests.Import(euro, autoImport), "7002").Currency);
        }

        // A tourney's blinds written with two decimals keep their size beside the chip stacks, through both parses.
        [Test]
        public void PartyTourneyBlindsWithDecimalsKeepTheirSize()
        {
            // Three seats and no posting lines; everyone folds to Carl, who wins 30. His expected
            // net of 10 is 30 minus the 20 big blind, so both parses must read the 10.00/20.00
            // blinds from the header at their chip size.
            string hand = "***** Hand History for Game 8001 *****\nNL Texas Hold'em $10 USD Buy-in Trny:51391419 Level:1  Blinds(10.00/20.00) - Monday, January 05, 09:00:00 EST 2009\n"
                + "Table $10 Gtd Hold'em (51391419) Table #1 (Real Money)\nSeat 1 is the button\nTotal number of players : 3/3\n"
                + "Seat 1: Alice ( 1500 )\nSeat 2: Bob ( 1500 )\nSeat 3: Carl ( 1500 )\n** Dealing down cards **\nDealt to Alice [  Ah Kh ]\n"
                + "Alice folds\nBob folds\nCarl does not show cards.\nCarl wins 30 chips\n\n";
            foreach (bool autoImport in new[] { true, false })
            {
                Hand h = HandNo(MoreRoomImportTests.Import(hand, autoImport), "8001");
                // NUnit compares the two arrays element by element, checking both blinds in one
                // assertion.
                Assert.AreEqual(new[] { 10m, 20m }, new[] { h.SmallBlindAmount, h.BigBlindAmount });
                Assert.AreEqual(10m, h.Players["Carl"].NetAmountWon);
            }
        }

        [Test]
        public void CakeFileImportsHands()
        {
            // Imports the Cake sample, which holds two hands; 500001 is checked only for its
            // stealer.
            Hands H = new Hands(Data("cake.txt"), true);

            Assert.AreEqual(2, H.HandCount);
            Hand h = HandNo(H, "500002");
            Assert.AreEqual("Cake Poker", h.SiteName);
            Assert.AreEqual("2c7dJh", h.GetFlopCardString);
            Assert.AreEqual("3h", h.GetRiverCardString);
            CollectionAssert.AreEqual(new[] { "C", "X", "X", "C" }, h.Players["Alice"].StreetActions);
            // DealtCards prints the hole cards joined with no separator.
            Assert.AreEqual("JsJd", h.Players["Carl"].DealtCards.ToString());
            Assert.IsTrue(h.Players["Carl"].SawShowdown);
            Assert.AreEqual(3.5m, h.Players["Carl"].NetAmountWon);
            Assert.AreEqual("Carl", HandNo(H, "500001").StealerName);
        }

        // A tourney buy-in above 500 is kept, and its heads-up fee comes from its own band.
        [Test]
        public void CakeTourneyBuyinAbove500IsKept()
        {
            // Indexing the result with [0] takes the only hand in the text. The header states a
            // $600 buy-in and only two seats are dealt.
            Hand h = MoreRoomImportTests.Import("Hand#500101 - $600 NL Hold'em T12345 -- Table 1 -- 10/20 NLHE -- 2009/01/05 - 09:00:00\n"
                + "Seat 1: Alice (1500 in chips) DEALER\nSeat 2: Bob (1500 in chips)\nAlice: posts small blind 10\nBob: posts big blind 20\n"
                + "Dealt to Alice [Ah Kh]\nAlice: folds\nBob: wins 20\n\n", true)[0];
            // The expected entry fee of 24 is 4% of the 600 buy-in.
            Assert.AreEqual(new[] { 600m, 24m }, new[] { h.TourneyBuyin, h.TourneyEntryFee });
        }

        [Test]
        public void PkrFileImportsHands()
        {
            Hands H = new Hands(Data("pkr.txt"), true);

            Assert.AreEqual(2, H.HandCount);
            Hand h = HandNo(H, "600002");
            Assert.AreEqual("PKR", h.SiteName);
            // The flop, turn and river strings are joined so that all five board cards are checked
            // in one assertion.
            Assert.AreEqual("2c7dJh9s3h", h.GetFlopCardString + h.GetTurnCardString + h.GetRiverCardString);
            CollectionAssert.AreEqual(new[] { "X", "B", "X", "X" }, h.Players["Carl"].StreetActions);
            Assert.AreEqual(2.5m, h.Players["Carl"].NetAmountWon);
            Assert.AreEqual(-2m, h.Players["Alice"].NetAmountWon);
            Assert.AreEqual(3.5m, HandNo(H, "600001").Players["Carl"].NetAmountWon);
        }

        // The blinds come only from the file's <description> header, the chunk before the first game.
        [Test]
        public void MergeFileImportsHandsWithItsHeader()
        {
            // merge.xml holds two games after the header chunk.
            Hands H = new Hands(Data("merge.xml"), true);

            Assert.AreEqual(2, H.HandCount);
            Hand h = HandNo(H, "772");
            Assert.AreEqual("Merge", h.SiteName);
            Assert.AreEqual(1m, h.BigBlindAmount);
            // The table name carries its number in parentheses after the name.
            Assert.AreEqual("Rome (77)", h.TableName);
            CollectionAssert.AreEqual(new[] { "C", "C", "X", "X" }, h.Players["Alice"].StreetActions);
            Assert.AreEqual("JsJd", h.Players["Carl"].DealtCards.ToString());
            Assert.AreEqual(2.5m, h.Players["Carl"].NetAmountWon);
            Assert.AreEqual(3.5m, HandNo(H, "771").Players["Carl"].NetAmountWon);
        }

        // Two sessions in one file: the split moves from games to sessions.
        [Test]
        public void IPokerFileImportsHands()
        {
            // The two hands sit in two separate sessions of the same XML file.
            Hands H = new Hands(Data("ipoker.xml"), true);

            Assert.AreEqual(2, H.HandCount);
            Hand h = HandNo(H, "3002");
            Assert.AreEqual("IPoker", h.SiteName);
            Assert.AreEqual("2c7dJh9s3h", h.GetFlopCardString + h.GetTurnCardString + h.GetRiverCardString);
            CollectionAssert.AreEqual(new[] { "X", "B", "X", "X" }, h.Players["Carl"].StreetActions);
            Assert.AreEqual("JsJd", h.Players["Carl"].DealtCards.ToString());
            Assert.AreEqual(2.5m, h.Players["Carl"].NetAmountWon);
            Assert.AreEqual(3.5m, HandNo(H, "3001").Players["Carl"].NetAmountWon);
        }

        [Test]
        public void IPokerYearFirstSlashDateImports()
        {
            // Every year-first date with dashes becomes one with slashes before import.
            Hands H = MoreRoomImportTests.Import(File.ReadAllText(Data("ipoker.xml")).Replace("2009-01-05", "2009/01/05"), true);

            Assert.AreEqual(2, H.HandCount);
            // Hand 3002 is expected at 09:01 on that day, so the slash date and the time of day
            // are both read.
            Assert.AreEqual(new DateTime(2009, 1, 5, 9, 1, 0), HandNo(H, "3002").StartDate);
        }

        // The second hand starts with the other split marker ("Partouche Poker").
        [Test]
        public void EverleafFileImportsHands()
        {
            Hands H = new Hands(Data("everleaf.txt"), true);

            Assert.AreEqual(2, H.HandCount);
            Hand h = HandNo(H, "9002");
            Assert.AreEqual("Everleaf", h.SiteName);
            Assert.AreEqual("2c7dJh9s3h", h.GetFlopCardString + h.GetTurnCardString + h.GetRiverCardString);
            CollectionAssert.AreEqual(new[] { "C", "C", "X", "X" }, h.Players["Alice"].StreetActions);
            Assert.AreEqual("JsJd", h.Players["Carl"].DealtCards.ToString());
            Assert.AreEqual(2.5m, h.Players["Carl"].NetAmountWon);
            Assert.AreEqual(3.5m, HandNo(H, "9001").Players["Carl"].NetAmountWon);
        }

        // Amounts of a thousand and more are written with a thousands separator.
        [Test]
        public void EverleafBigBlindWithThousandsSeparatorKeepsItsSize()
        {
            string text = File.ReadAllText(Data("everleaf.txt"));
            // Cutting at the first "Partouche" keeps only hand 9001. Each Replace multiplies an
            // amount by 1000 and writes it with a comma, so Carl's net of 3.5 should become 3500
            // and Bob's -3 become -3000.
            text = text.Substring(0, text.IndexOf("Partouche")).Replace("$0.50/$1", "$500/$1,000").Replace("$ 100 USD", "$ 100,000 USD")
                .Replace("$ 0.50 USD", "$ 500 USD").Replace("$ 1 USD", "$ 1,000 USD").Replace("$ 2 USD", "$ 2,000 USD")
                .Replace("$ 3 USD", "$ 3,000 USD").Replace("$ 4 USD", "$ 4,000 USD").Replace("$ 6.50 USD", "$ 6,500 USD");
            // Only hand 9001 remains, so looking it up by number returns it.
            Hand h = HandNo(MoreRoomImportTests.Import(text, true), "9001");

            Assert.AreEqual(-3000m, h.Players["Bob"].NetAmountWon);
            Assert.AreEqual(3500m, h.Players["Carl"].NetAmountWon);
        }

        // Each HandHistory row of a Prima .DAT database is one XML hand; the row's TableName wins.
        [Test]
        public void PrimaDatDatabaseImportsItsRows()
        {
            // A fixed temp path is used. Any leftover file is deleted first because "create table"
            // fails if the table already exists.
            string dat = Path.Combine(Path.GetTempPath(), "pipeline_prima.dat");
            File.Delete(dat);
            // "{0}" fills both the Game id and the minute of the date. Row 1 is stamped 09:01 and
            // row 2 09:02.
            string game = "<Game id=\"{0}\" betlimit=\"No Limit\" game=\"Hold'em\" stakes=\"0.5|1\" date=\"2009-01-05 09:0{0}:00\" realmoney=\"true\" tablename=\"Rome\">\n" +
                "<Seat num=\"1\" alias=\"Alice\" balance=\"100\" />\n<Seat num=\"2\" alias=\"Bob\" balance=\"100\" dealer=\"true\" />\n" +
                "<Action type=\"SmallBlind\" seat=\"2\" value=\"0.5\" />\n<Action type=\"BigBlind\" seat=\"1\" value=\"1\" />\n" +
                "<Action type=\"DealCards\" seat=\"1\" />\n<Card value=\"Ace\" suit=\"Hearts\" />\n<Card value=\"King\" suit=\"Hearts\" />\n" +
                "<Action type=\"Raise\" seat=\"2\" value=\"3\" />\n<Action type=\"Fold\" seat=\"1\" />\n<Action type=\"Win\" />\n<Pot num=\"2\" pot=\"1\" amount=\"4\" />\n</Game>";
            // The using block closes the connection before Hands reads the file.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dat + ";Version=3;"))
            {
                conn.Open();
                new SQLiteCommand("create table HandHistory (handID integer, XMLDump text, TableName text)", conn).ExecuteNonQuery();
                for (int id = 1; id <= 2; id++)
                {
                    // Every row stores "Rome Extended", while the XML inside says "Rome". The
                    // assertion on TableName can therefore tell which of the two was used.
                    SQLiteCommand cmd = new SQLiteCommand("insert into HandHistory values (@id, @xml, 'Rome Extended')", conn);
                    cmd.Parameters.AddWithValue("@id", id);
                    cmd.Parameters.AddWithValue("@xml", string.Format(game, id));
                    cmd.ExecuteNonQuery();
                }
            }

            // The database is read through the constructor that takes a list of strings, here an
            // empty one.
            Hands H = new Hands(dat, new List<string>(), false);
            // The file is deleted only after the constructor returns, so the import has finished
            // reading it by then.
            File.Delete(dat);

            Assert.AreEqual(2, H.HandCount);
            Hand h = HandNo(H, "2");
            Assert.AreEqual("Prima", h.SiteName);
            Assert.AreEqual("Rome Extended", h.TableName);
            Assert.AreEqual(new DateTime(2009, 1, 5, 9, 2, 0), h.StartDate);
            Assert.AreEqual("AhKh", h.Players["Alice"].DealtCards.ToString());
            // Bob, on the dealer seat, posts 0.5 and raises to 3, and Alice folds her big blind of
            // 1. The pot of 4 minus Bob's 3 gives a net of 1.
            Assert.AreEqual(1m, h.Players["Bob"].NetAmountWon);
            // Bob acts only preflop, so the three later streets stay null.
            CollectionAssert.AreEqual(new[] { "R", null, null, null }, h.Players["Bob"].StreetActions);
        }

        // One standardized hand: C limps then 3-bets D's raise, donk-bets the turn into D (the flop
        // bettor) and check-raises D's river bet.
        [Test]
        public void ActionsKeepPreflopPositionDonkCheckRaiseAndSizingState()
        {
            // The indexer gives the file's single hand.
            Hand h = new Hands(Data("actions.xml"), true)[0];
            PlayerHand b = h.Players["B"], c = h.Players["C"], d = h.Players["D"];

            // Hand-level preflop counters are checked together as one int array: raisers, limpers,
            // callers and action status.
            Assert.AreEqual(new[] { 2, 1, 3, 5 }, new[] { h.PreFlopRaisers, h.PreFlopLimpers, h.PreFlopCallers, h.PreFlopActionStatus });
            Assert.AreEqual(new[] { "D", "C", "C" }, new[] { h.NameOfFirstRaiserPreflop, h.NameOfFirstThreeBetPreflop, h.LastPreFlopRaiser });
            CollectionAssert.AreEqual(new[] { "CR", "XC", "B", "XR" }, c.StreetActions);
            // The players' own preflop status values are compared in a fixed order: C, C's first
            // action, D, then B.
            Assert.AreEqual(new[] { 0, 2, 1, 3 }, new[] { c.PreFlopActionStatus, c.PreFlopFirstAction, d.PreFlopActionStatus, b.PreFlopActionStatus });
            Assert.IsTrue(c.LimpPreflop && c.LimpReraised && c.ThreeBetPreflop && c.WasFacingBetAndCall[0]);
            Assert.IsTrue(d.FacedThreeBetPreflop && d.CalledThreeBetPreflop && d.WasFacingBetAndRaise[0]);
            // C's preflop amounts are in big blinds: the limp of 1, then the 3-bet to 12.
            CollectionAssert.AreEqual(new[] { 1.0, 12.0 }, c.PreflopPlayerActionAmountInBBs);

            Assert.IsTrue(c.FlopContinuationBetPossible);
            Assert.IsFalse(c.FlopContinuationBetMade);
            Assert.IsTrue(b.CouldHaveFacedFlopContinuationBetButOpponentCheckedInPosition);
            Assert.IsTrue(d.CouldHaveFacedFlopContinuationBetButOpponentCheckedOutOfPosition);
            Assert.AreEqual(new[] { 1, 2, 3 }, new[] { b.FlopRelativePosition, c.FlopRelativePosition, d.FlopRelativePosition });
            // Street arrays use index 1 for the flop. D's flop bet of 20 into a pot of 39.5 is
            // about 50.6%. The expected value uses the same double expression, so the 1e-9
            // tolerance only absorbs rounding.
            Assert.AreEqual(20 / 39.5 * 100, d.BetSizeAsPercentageOfPot[1], 1e-9);
            Assert.AreEqual(20 / 39.5 * 100, b.FacingBetSizeAsPercentageOfPot[1], 1e-9);
            // D bets the flop after C checks to him, which is not counted as a donk bet. C's turn
            // bet at index 2 is counted as one.
            Assert.IsFalse(d.DidDonkBet[1]);

            Assert.IsTrue(c.DidDonkBet[2] && d.WasDonkBet[2]);
            Assert.IsTrue(d.WasCheckRaised[3]);
            // Index 3 is the river. C's raise of 80 against a pot of 219.5 is about 36.4%.
            Assert.AreEqual(80 / 219.5 * 100, c.RaiseSizeAsPercentageOfPot[3], 1e-9);
            Assert.AreEqual(new[] { 1, 1, 1 }, new[] { c.TotalFlopCalls, c.TotalTurnBets, c.TotalRiverBets });
            // Across the whole hand, C ends up with a net of 116.5.
            Assert.AreEqual(116.5m, c.NetAmountWon);
        }

        [Test]
        public void CompiledStatsCountVpipPfrThreeBetContinuationBetAndSteal()
        {
            // Stats are built from the autoImport parse of party.txt. The second argument is
            // false.
            var all = CompiledPlayerStats.GetAllCompiledStats(new Hands(Data("party.txt"), true), false);
            // Six players give six entries, one per player.
            Assert.AreEqual(6, all.Count);

            CompiledStats finn = StatsOf(all, "Finn"), carl = StatsOf(all, "Carl"), eve = StatsOf(all, "Eve");
            CompiledStats bob = StatsOf(all, "Bob"), alice = StatsOf(all, "Alice");
            // Finn is in all four imported hands.
            Assert.AreEqual(4, finn.TotalHands);
            Assert.AreEqual(new[] { 2, 1, 3, 1 }, new[] { finn.VPIPHands, finn.PFRHands, finn.CouldThreeBet, finn.DidThreeBet });
            Assert.AreEqual(new[] { 1, 1, 1, 1 }, new[] { finn.FlopContinuationBetPossible, finn.FlopContinuationBetMade, finn.FacingFlopContinuationBet, finn.FoldedToFlopContinuationBet });
            Assert.AreEqual(new[] { 2, 1, 1, 1 }, new[] { carl.VPIPHands, carl.PFRHands, carl.FacedThreeBet, carl.CalledThreeBet });
            Assert.AreEqual(new[] { 1, 1 }, new[] { carl.FacingFlopContinuationBet, carl.FoldedToFlopContinuationBet });
            Assert.AreEqual(new[] { 1, 1, 1, 0 }, new[] { eve.FlopContinuationBetMade, eve.TurnContinuationBetPossible, eve.PFRHands, eve.TurnContinuationBetMade });
            Assert.AreEqual(new[] { 1, 1, 0, 1 }, new[] { bob.BBStealAttempted, bob.BBStealDefended, bob.BBStealReraised, bob.CalledFlopContinuationBet });
            Assert.AreEqual(new[] { 1, 0, 1, 0 }, new[] { alice.SBStealAttempted, alice.SBStealDefended, alice.VPIPHands, alice.PFRHands });
        }

        [Test]
        public void CompiledStatsAddUp()
        {
            var all = CompiledPlayerStats.GetAllCompiledStats(new Hands(Data("party.txt"), true), false);
            // Adding two CompiledStats adds their counters field by field. Finn's 4 hands plus
            // Dave's 4 give 8, and VPIP 2+1 gives 3. PFR 1+1 and flop continuation bets 1+1 each
            // give 2.
            CompiledStats sum = StatsOf(all, "Finn") + StatsOf(all, "Dave");

            Assert.AreEqual(8, sum.TotalHands);
            Assert.AreEqual(3, sum.VPIPHands);
            Assert.AreEqual(2, sum.PFRHands);
            Assert.AreEqual(2, sum.FlopContinuationBetMade);
            Assert.AreEqual(StatsOf(all, "Finn").TotalAmountWon + StatsOf(all, "Dave").TotalAmountWon, sum.TotalAmountWon);
        }

        [Test]
        public void SiteTimeAdjustmentMovesHandTimes()
        {
            // The parameterless constructor imports nothing. The adjustment string must be set
            // before ImportHands for it to apply to that import.
            Hands H = new Hands();
            H.SiteTimeAdjustmentString = "2";
            H.ImportHands(Data("party.txt"), true);

            Hand h = HandNo(H, "7001");
            Assert.AreEqual(new DateTime(2009, 1, 5, 11, 0, 0), h.StartDate);
            Assert.AreEqual(2m, h.TimeAdjustment);
            // The adjusted time must also reach each player's GameDate, not only the hand's
            // StartDate.
            Assert.AreEqual(h.StartDate, h.Players["Dave"].GameDate);
        }

        [Test]
        public void TourneyHandAndSummaryFillTheTourneyList()
        {
            // tourney.xml holds both hands and a tourney summary.
            Hands H = new Hands(Data("tourney.xml"), true);

            Assert.AreEqual(2, H.HandCount);
            Assert.IsTrue(H.IsTourneySummary);
            // Tourneys are keyed by their id string, with the leading zeros kept.
            Tourney t = H.TourneyList.TourneyList["00555"];
            Assert.AreEqual(1000, t.Buyin);
            Assert.AreEqual(100, t.Rake);
            Assert.AreEqual(new DateTime(2009, 1, 5, 9, 0, 0), t.FirstHandTimeStamp);
            Assert.AreEqual(new DateTime(2009, 1, 5, 10, 0, 0), t.TourneyPlayers["Ann"].LastHandTimeStamp);
            Assert.AreEqual(1, t.TourneyPlayers["Ann"].StatedFinishPosition);
            Assert.AreEqual(3000, t.TourneyPlayers["Ann"].StatedWinnings);
            Assert.AreEqual(2, t.TourneyPlayers["Ben"].StatedFinishPosition);
            // Cid has no stated finish, so his third place is the one worked out by the import.
            Assert.AreEqual(3, t.TourneyPlayers["Cid"].CalculatedFinishPosition);
            Assert.IsTrue(t.TourneyPlayers["Cid"].CalculatedTourneyEnded);

            // This stored tourney already knows Ann. Merging in the imported one should report
            // only Ben and Cid for insert and should copy the last hand time.
            Tourney stored = new Tourney();
            stored.TourneyPlayers.Add("Ann", new TourneyPlayer { PlayerName = "Ann" });
            List<string> insert, update;
            Assert.IsTrue(stored.UpdateWithTourney(t, out insert, out update));
            CollectionAssert.AreEquivalent(new[] { "Ben", "Cid" }, insert);
            Assert.AreEqual(t.LastHandTimeStamp, stored.LastHandTimeStamp);
        }

        [Test]
        public void SplitLargeFileWritesBlocksEndingAtHandStarts()
        {
            string hands = File.ReadAllText(Data("party.txt"));
            // Split blocks go to a fixed work folder, named from the input file plus an index. Old
            // bigparty_* files are removed so that the names and counts come from this run.
            string dir = Path.Combine(TestContext.CurrentContext.TestDirectory, "Importing", "Work Folder");
            foreach (string f in Directory.GetFiles(dir, "bigparty_*")) File.Delete(f);
            // Whole copies of party.txt are appended until the text reaches 2,100,000 characters,
            // so every copy begins at a hand header.
            string big = Path.Combine(Path.GetTempPath(), "bigparty.txt");
            StringBuilder sb = new StringBuilder();
            while (sb.Length < 2100000) sb.Append(hands);
            File.WriteAllText(big, sb.ToString());

            Hands H = new Hands();
            // The split of this input is expected to produce exactly two blocks.
            Assert.IsTrue(H.SplitLargeFile(big));
            File.Delete(big);

            Assert.AreEqual(2, H.FileSplitCount);
            string second = File.ReadAllText(Path.Combine(dir, "bigparty_1.txt"));
            // The second block must begin at a hand header, so the cut fell between hands.
            StringAssert.StartsWith("***** Hand History for Game", second);
            // The two block sizes add up to the input's length, so nothing was dropped or repeated
            // at the cut.
            Assert.AreEqual(sb.Length, new FileInfo(Path.Combine(dir, "bigparty_0.txt")).Length + second.Length);
        }

        [Test]
        public void StatTriggersReportImportedStatsAgainstTheDefaultFile()
        {
            // Only the default trigger file is expected to be loaded.
            StatTriggersCollection coll = new StatTriggersCollection();
            coll.LoadStatTriggerFiles();
            Assert.AreEqual(1, coll.StatTriggerFiles.Count);

            CompiledStats finn = StatsOf(CompiledPlayerStats.GetAllCompiledStats(new Hands(Data("party.txt"), true), false), "Finn");
            // One row of totals named as GetTriggerData reads them, filled from the CompiledStats
            // property of the same name where there is one.
            List<string> cols = new List<string> { "TotalHands", "VPIPHands", "PFRHands", "CouldThreeBet", "DidThreeBet", "CouldSqueeze", "DidSqueeze" };
            // Each of the two preflop actions gets Faced, Called, Raised and FoldedTo columns,
            // such as FacedThreeBetPreflop.
            foreach (string b in new[] { "ThreeBetPreflop", "FourBetPreflop" })
                cols.AddRange(new[] { "Faced" + b, "Called" + b, "Raised" + b, "FoldedTo" + b });
            // Each street gets six continuation-bet columns, 18 in all. Together with the seven
            // above, the table has 33 columns.
            foreach (string st in new[] { "Flop", "Turn", "River" })
                foreach (string f in new[] { "{0}ContinuationBetPossible", "{0}ContinuationBetMade", "Facing{0}ContinuationBet", "Called{0}ContinuationBet", "Raised{0}ContinuationBet", "FoldedTo{0}ContinuationBet" })
                    cols.Add(string.Format(f, st));
            DataTable general = new DataTable();
            foreach (string c in cols) general.Columns.Add(c, typeof(int));
            // Reflection reads each column's value from Finn's stats. A column with no property of
            // that name gets 0.
            general.Rows.Add(cols.Select(c => typeof(CompiledStats).GetProperty(c)?.GetValue(finn, null) ?? 0).ToArray());

            // The second table passed in is empty.
            string html = coll.StatTriggerFiles[0].GetTriggerData(general, new DataTable());

            // Finn made 1 three-bet out of 3 chances, 33.3%, which the default file reports as a
            // high 3Bet%.
            StringAssert.Contains("High 3Bet%: </b><font color=\"DarkRed\">1 / 3 for 33.3%</font> (avg 5.6%)", html);
            // Without the DidThreeBet column, the same call returns an empty string.
            general.Columns.Remove("DidThreeBet");
            Assert.AreEqual("", coll.StatTriggerFiles[0].GetTriggerData(general, new DataTable()));
        }

        [Test]
        public void RushTablesLoadFromTheDefaultFile()
        {
            // The default file must be written first; GetTableList then looks tables up by name,
            // such as Hermes.
            Assert.IsTrue(FTPRushTables.WriteDefaultFile());
            RushTable hermes = FTPRushTables.GetTableList()["Hermes"];
            Assert.AreEqual(9, hermes.TableSize);
            Assert.AreEqual(PokerGameType.RushNLHoldem, hermes.PokerGameType);
            Assert.AreEqual(PokerGame.Omaha, FTPRushTables.GetTableList()["Vroom"].PokerGame);
        }
    }
}
