-- Test data for the PT3 stand-in: hands of three sites (PokerStars 100, Full Tilt 300, Pacific 900),
-- players (one with an alias, one name on two sites), a tournament with results and hands, and notes.
INSERT INTO player VALUES
 (1, 100, 'Alice', 'alice', 0, true), (2, 100, 'Bob', 'bob', 3, false), (3, 100, 'Bobby', 'bobby', 0, false),
 (4, 300, 'Carol', 'carol', 0, false), (5, 300, 'Dave', 'dave', 0, false),
 (6, 100, 'NitKing', 'nitking', 0, true), (7, 300, 'NitKing', 'nitking', 0, true), (8, 900, 'Ann', 'ann', 0, false);
INSERT INTO holdem_hand_summary VALUES (1, 100), (2, 300), (3, 100), (4, 300), (5, 300), (6, 900);
INSERT INTO holdem_hand_histories VALUES
 (1, E'PokerStars Game #1001: Hold''em No Limit ($0.01/$0.02) - 2010/05/25 11:11:41 ET\r\nTable ''Alpha'' 6-max Seat #1 is the button\r\nSeat 1: Alice ($2 in chips)\r\nSeat 2: Bob ($2 in chips)\r\nBob: posts small blind $0.01\r\nAlice: posts big blind $0.02\r\n*** HOLE CARDS ***\r\nBob: folds\r\nUncalled bet ($0.01) returned to Alice\r\nAlice collected $0.02 from pot\r\n*** SUMMARY ***\r\nTotal pot $0.02 | Rake $0'),
 (2, E'Full Tilt Poker Game #2001: Table Beta - $0.05/$0.10 - No Limit Hold''em - 11:12:00 ET - 2010/05/25\r\nSeat 1: Carol ($10)\r\nSeat 2: Dave ($10)\r\nCarol posts the small blind of $0.05\r\nDave posts the big blind of $0.10\r\n*** HOLE CARDS ***\r\nCarol folds\r\nUncalled bet of $0.05 returned to Dave\r\nDave wins the pot ($0.10)\r\n*** SUMMARY ***\r\nTotal pot $0.10 | Rake $0'),
 (3, E'PokerStars Game #1002: Hold''em No Limit ($0.01/$0.02) - 2010/05/25 11:13:00 ET\r\nTable ''Alpha'' 6-max Seat #2 is the button\r\nSeat 1: Alice ($2.02 in chips)\r\nSeat 2: Bob ($1.99 in chips)\r\nAlice: posts small blind $0.01\r\nBob: posts big blind $0.02\r\n*** HOLE CARDS ***\r\nAlice: folds\r\nUncalled bet ($0.01) returned to Bob\r\nBob collected $0.02 from pot\r\n*** SUMMARY ***\r\nTotal pot $0.02 | Rake $0'),
 (4, E'Full Tilt Poker Game #2002: Table Beta - $0.05/$0.10 - No Limit Hold''em - 11:14:00 ET - 2010/05/25\r\nSeat 1: Carol ($9.95)\r\nSeat 2: Dave ($10.05)\r\nDave posts the small blind of $0.05\r\nCarol posts the big blind of $0.10\r\n*** HOLE CARDS ***\r\nDave folds\r\nUncalled bet of $0.05 returned to Carol\r\nCarol wins the pot ($0.10)\r\n*** SUMMARY ***\r\nTotal pot $0.10 | Rake $0'),
 (5, E'Full Tilt Poker Game #2003: Table Beta - $0.05/$0.10 - No Limit Hold''em - 11:15:00 ET - 2010/05/25\r\nSeat 1: Carol ($10)\r\nSeat 2: Dave ($10)\r\nCarol posts the small blind of $0.05\r\nDave posts the big blind of $0.10\r\n*** HOLE CARDS ***\r\nCarol folds\r\nUncalled bet of $0.05 returned to Dave\r\nDave wins the pot ($0.10)\r\n*** SUMMARY ***\r\nTotal pot $0.10 | Rake $0'),
 (6, E'#Game No : 9876543210\r\n***** Cassava Hand History for Game 9876543210 *****\r\n$0.05/$0.10 Blinds No Limit Holdem - *** 25 05 2010 11:16:00\r\nTable Boston 6 Max (Real Money)\r\nSeat 1 is the button\r\nTotal number of players : 2\r\nSeat 1: Ann ( $10 )\r\nSeat 2: Cy ( $10 )\r\nAnn posts small blind [$0.05]\r\nCy posts big blind [$0.10]\r\n** Dealing down cards **\r\nAnn folds\r\n** Summary **\r\nCy collected [ $0.10 ]');
INSERT INTO tourney_holdem_summary VALUES (1, 300, 123456789);
INSERT INTO tourney_holdem_hand_summary VALUES (10, 300, 1);
INSERT INTO tourney_holdem_hand_histories VALUES
 (10, E'Full Tilt Poker Game #3001: $5 + $0.50 Sit & Go (123456789), Table 1 - 10/20 - No Limit Hold''em - 12:00:00 ET - 2010/05/25\r\nSeat 1: Carol (1,500)\r\nSeat 2: Dave (1,500)\r\nCarol posts the small blind of 10\r\nDave posts the big blind of 20\r\n*** HOLE CARDS ***\r\nCarol folds\r\nDave wins the pot (20)');
INSERT INTO tourney_holdem_results VALUES (1, 4, 300, 1), (1, 5, 300, 2);
INSERT INTO notes VALUES (1, 1, 'player', '2010-05-25 11:20:00', 'Alice limps a lot'),
 (2, 6, 'player', '2010-05-25 11:21:00', 'folds to 3-bets'), (3, 7, 'player', '2010-05-25 11:22:00', 'calls too wide');
