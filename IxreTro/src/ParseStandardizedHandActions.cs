using System;
using System.Collections.Generic;

namespace IxreTro
{
    public partial class ParseStandardizedHand
    {
        // The last player to bet or raise on each street; on the flop the previous street's
        // aggressor is the last preflop raiser.
        private string[] StreetAggressor = new string[4];
        /// <summary>
        /// The order matches the street index used by PlayerActs, so index 0 is preflop and index 3
        /// is the river. Street substitutes these names into reflected member names, so each must
        /// match the spelling used in those member names.
        /// </summary>
        private static readonly string[] StreetNames = { "Preflop", "Flop", "Turn", "River" };

        /// <summary>
        /// These wrappers pass the one-letter codes that are stored in StreetActions: F fold, X
        /// check, C call, B bet, R raise.
        /// </summary>
        private void PlayerFolded(string PlayerName) { PlayerActs(PlayerName, 'F', 0); }
        private void PlayerChecked(string PlayerName) { PlayerActs(PlayerName, 'X', 0); }
        private void PlayerCalled(string PlayerName, decimal Amount) { PlayerActs(PlayerName, 'C', Amount); }
        private void PlayerRaised(string PlayerName, decimal Amount) { PlayerActs(PlayerName, 'R', Amount); }

        /// <summary>
        /// Preflop the blinds are already in, so a bet there counts as a raise.
        /// </summary>
        private void PlayerBets(string PlayerName, decimal Amount)
        {
            PlayerActs(PlayerName, GetGamePositionType() == GamePositionType.PreFlop ? 'R' : 'B', Amount);
        }

        /// <summary>
        /// Records one action (F, X, C, B or R; Amount is the money it adds) and all the state that
        /// follows from it, reading the street state as it stood before the action.
        /// </summary>
        private void PlayerActs(string PlayerName, char Act, decimal Amount)
        {
            // An exception anywhere below, such as an unknown player name or a reflected member
            // that does not exist, ends the update. Every change written before that point stays
            // in place.
            try
            {
                PlayerHand P = TheHand.Players[PlayerName];
                int s = (int)GetGamePositionType();
                // This is the player's action string on this street before the current action. ""
                // means this is his first action on the street.
                string before = P.StreetActions[s] ?? "";
                // pot and maxIn cover the whole hand up to, but not including, this action. They
                // are not limited to the current street.
                decimal pot = 0, maxIn = 0, bb = TheHand.BigBlindAmount;
                // Every player's B and R codes on this street count. One means the player faces a
                // single bet, and more than one means he faces a raise.
                int aggCount = 0; // bets and raises made on this street so far
                foreach (PlayerHand O in TheHand.Players.Player)
                {
                    pot += O.AmountWagered;
                    maxIn = Math.Max(maxIn, O.AmountWagered);
                    foreach (char c in O.StreetActions[s] ?? "")
                        if (c == 'B' || c == 'R') aggCount++;
                }
                // Preflop, the posted blind counts as money already in. For example, a big blind
                // of 2 has toCall 4 when StreetMax(0) is 6.
                decimal inOnStreet = P.BetAmount[s] + P.CallAmount[s] + (s == 0 ? P.BlindAmountPosted : 0);
                decimal toCall = StreetMax(s) - inOnStreet;
                P.PlayedHand = true;

                if (before == "")
                {
                    // The street maximum is seeded at the first action of each player: with the
                    // big blind preflop, and with the largest hand total on later streets.
                    if (MaxAmountInOnStreet[s] == 0)
                        MaxAmountInOnStreet[s] = s == 0 ? bb : maxIn;
                    // Preflop, "unopened" comes from the hand-level status. On later streets it
                    // means that nobody has bet or raised yet.
                    P.StreetUnopened[s] = s == 0 ? TheHand.PreFlopActionStatus == (int)Database.PreFlopActionType.Unopened : aggCount == 0;
                    if (s == 0)
                    {
                        // Blinds hold 1 and 2; the others number on in the order they first act.
                        if (P.RelativePosition == 0)
                            P.RelativePosition = RelativePosition = Math.Max(RelativePosition, 2) + 1;
                        P.PreFlopActionStatus = TheHand.PreFlopActionStatus;
                        if (P.EffectiveStackSize == 0)
                            P.EffectiveStackSize = GetEffectiveStackPreflop(P);
                    }
                    else
                    {
                        // Each player's first action on a street takes the next
                        // PostFlopRelativePosition value, so positions follow the order of acting.
                        Street(P, "{0}RelativePosition", s, ++PostFlopRelativePosition);
                        // On later streets only the flop recomputes the effective stack. The turn
                        // and river keep the flop value.
                        if (s == 1)
                            P.EffectiveStackSize = GetEffectiveStack(P);
                    }
                }

                // These flags were set by earlier players on this street and are read before this
                // action can change them.
                if (NextPlayerFacingBetAndRaiseOnStreet) P.WasFacingBetAndRaise[s] = true;
                if (NextPlayerFacingBetAndCallOnStreet) P.WasFacingBetAndCall[s] = true;
                // A single bet on the street means the player faces a bet. The size is the
                // fraction stored by the bettor: 0.5 is stored as 50.
                if (toCall > 0 && aggCount == 1) P.FacingBetSizeAsPercentageOfPot[s] = BetAsSizeOfPot[s] * 100;
                if (toCall > 0 && aggCount > 1) P.FacingRaiseSizeAsPercentageOfPot[s] = RaiseAsSizeOfPot[s] * 100;

                if (s == 0)
                {
                    TheHand.PlayerActedPreFlop = true;
                    // This is the index into "FXCR": F 0, X 1, C 2, R 3. Preflop, PlayerBets
                    // passes R, so a bet does not arrive here as B by that path.
                    P.PreFlopFirstAction = "FXCR".IndexOf(Act);
                    // The player answers a 3-bet after opening, or a 4-bet after 3-betting.
                    if (before.EndsWith("R"))
                    {
                        // PreFlopRaisers still holds the count from before this action. For
                        // example, 2 means someone has re-raised the first raiser.
                        if (P.PlayerName == TheHand.NameOfFirstRaiserPreflop && TheHand.PreFlopRaisers >= 2 && !P.FacedThreeBetPreflop)
                        {
                            P.FacedThreeBetPreflop = true;
                            P.FoldedToThreeBetPreflop = Act == 'F';
                            P.CalledThreeBetPreflop = Act == 'C';
                            P.RaisedThreeBetPreflop = Act == 'R';
                        }
                        else if (P.PlayerName == TheHand.NameOfFirstThreeBetPreflop && TheHand.PreFlopRaisers >= 3 && !P.FacedFourBetPreflop)
                        {
                            P.FacedFourBetPreflop = true;
                            P.FoldedToFourBetPreflop = Act == 'F';
                            P.CalledFourBetPreflop = Act == 'C';
                            P.RaisedFourBetPreflop = Act == 'R';
                        }
                    }
                    if (Act == 'C' || Act == 'R')
                        P.VPIP = true;
                    if (Act == 'C' && TheHand.PreFlopRaisers == 0)
                    {
                        // A call with no raise yet counts as a limp. Only a player's first action
                        // marks him as a limper.
                        TheHand.PreFlopLimpers++;
                        if (before == "") P.LimpPreflop = true;
                        if (TheHand.NameOfFirstLimperPreflop == "") TheHand.NameOfFirstLimperPreflop = P.PlayerName;
                    }
                    else if (Act == 'C')
                        TheHand.PreFlopCallers++;
                    else if (Act == 'R')
                    {
                        P.PFR = true;
                        // This player had already raised earlier in the preflop round.
                        if (before.Contains("R")) P.TwoPreflopRaises = true;
                        if (P.LimpPreflop) P.LimpReraised = true;
                        TheHand.PreFlopRaisers++;
                        // The counter is incremented first, so 1 here means this action is the
                        // first raise and 2 means it is the first re-raise.
                        if (TheHand.PreFlopRaisers == 1)
                            TheHand.NameOfFirstRaiserPreflop = P.PlayerName;
                        else if (TheHand.PreFlopRaisers == 2)
                        {
                            TheHand.NameOfFirstThreeBetPreflop = P.PlayerName;
                            P.ThreeBetPreflop = true;
                        }
                        TheHand.LastPreFlopRaiser = P.PlayerName;
                    }
                }
                else
                {
                    // Donk bet: betting into the previous street's aggressor before he has acted.
                    string aggressor = StreetAggressor[s - 1];
                    // Any action by the aggressor on this street sets the flag, not only a bet.
                    // After that, no bet on the street counts as a donk bet.
                    if (aggressor == P.PlayerName)
                        PreviousStreetAggressorActed[s] = true;
                    else if (Act == 'B' && aggressor != null && !PreviousStreetAggressorActed[s] && !TheHand.Players[aggressor].DidFold)
                    {
                        P.DidDonkBet[s] = true;
                        WasDonkBet[s] = true;
                        TheHand.Players[aggressor].WasDonkBet[s] = true;
                    }

                    // Continuation bets: the last preflop raiser betting first on the flop, and
                    // again on each later street after a continuation bet on the one before.
                    if (P.PlayerName == TheHand.LastPreFlopRaiser)
                    {
                        // With s == 1 the test short-circuits, so no preflop continuation-bet
                        // member is looked up. On later streets, a chance exists only if he
                        // continuation-bet on the street before and nobody has bet yet.
                        if (before == "" && aggCount == 0 && (s == 1 || (bool)Street(P, "{0}ContinuationBetMade", s - 1)))
                        {
                            Street(P, "{0}ContinuationBetPossible", s, true);
                            if (Act == 'B')
                            {
                                Street(P, "{0}ContinuationBetMade", s, true);
                                Street(TheHand, "{0}ContinuationBetMade", s, true);
                            }
                            else if (Act == 'X')
                                foreach (PlayerHand O in TheHand.Players.Player)
                                    if (O != P && O.PlayedHand && !O.DidFold && (bool)Street(O, "Saw{0}", s))
                                        Street(O, (O.StreetActions[s] ?? "") != "" ? "CouldHaveFaced{0}ContinuationBetButOpponentCheckedInPosition"
                                            : "CouldHaveFaced{0}ContinuationBetButOpponentCheckedOutOfPosition", s, true);
                        }
                    }
                    else if ((bool)Street(TheHand, "{0}ContinuationBetMade", s) && !(bool)Street(TheHand, "{0}ContinuationBetRaised", s)
                        && !(bool)Street(P, "Facing{0}ContinuationBet", s))
                    {
                        // Each player is marked once, at his first action after the continuation
                        // bet. Nobody is marked after someone has raised it.
                        Street(P, "Facing{0}ContinuationBet", s, true);
                        if (Act == 'F') Street(P, "FoldedTo{0}ContinuationBet", s, true);
                        else if (Act == 'C') Street(P, "Called{0}ContinuationBet", s, true);
                        else if (Act == 'R')
                        {
                            Street(P, "Raised{0}ContinuationBet", s, true);
                            Street(TheHand, "{0}ContinuationBetRaised", s, true);
                        }
                    }

                    // A raise by a player who checked earlier on this street marks every player
                    // who bet on this street as check-raised.
                    if (Act == 'R' && before.Contains("X"))
                        foreach (PlayerHand O in TheHand.Players.Player)
                            if (O != P && (O.StreetActions[s] ?? "").Contains("B"))
                                O.WasCheckRaised[s] = true;
                }

                if (Act == 'B' || Act == 'R')
                {
                    // A bet is measured against the pot before it: pot 10 and a bet of 5 give 50.
                    // A raise measures the part above the call against the pot after the call: pot
                    // 15, toCall 5 and Amount 20 give 15 / 20, which is 75.
                    if (aggCount == 0)
                        P.BetSizeAsPercentageOfPot[s] = (BetAsSizeOfPot[s] = (double)Amount / (double)pot) * 100;
                    else
                        P.RaiseSizeAsPercentageOfPot[s] = (RaiseAsSizeOfPot[s] = (double)(Amount - toCall) / (double)(pot + toCall)) * 100;
                    if (aggCount > 0) NextPlayerFacingBetAndRaiseOnStreet = true;
                    P.BetAmount[s] += Amount;
                    // The reflected counters must be int properties, because the getter result is
                    // unboxed with (int).
                    Street(P, "Total{0}Bets", s, (int)Street(P, "Total{0}Bets", s) + 1);
                    StreetAggressor[s] = P.PlayerName;
                    TheHand.BettingInitiated = true;
                    // CallingBet is this player's total on the street after the bet, including the
                    // blind preflop.
                    TheHand.CallingBet = inOnStreet + Amount;
                }
                else if (Act == 'C')
                {
                    if (aggCount > 0) NextPlayerFacingBetAndCallOnStreet = true;
                    P.CallAmount[s] += Amount;
                    Street(P, "Total{0}Calls", s, (int)Street(P, "Total{0}Calls", s) + 1);
                }
                else if (Act == 'F')
                    P.DidFold = true;
                else
                    P.CheckedThisRound = true;

                // All totals are updated after every test above, so those tests saw the state
                // before this action.
                P.AmountWagered += Amount;
                TheHand.TotalAmountWagered[s] += Amount;
                TheHand.CurrentPotSize += Amount;
                // This is appended last because `before` was read from this entry at the start.
                P.StreetActions[s] = before + Act;

                // With a big blind of 0 the per-action lists are skipped instead of dividing by
                // zero.
                if (bb > 0)
                {
                    ((List<double>)Street(P, "{0}PotSizesPerActionInBBs", s)).Add((double)(pot / bb));
                    ((List<double>)Street(P, "{0}BetOrRaisedFacingPlayerPerActionInBBs", s)).Add((double)(toCall / bb));
                    ((List<double>)Street(P, "{0}PlayerActionAmountInBBs", s)).Add((double)(Amount / bb));
                }
            }
            catch { }
        }

        // The per-street members are named with the street in them (FlopContinuationBetMade,
        // TotalTurnBets, ...); Name holds {0} where the street name goes.
        private static object Street(object Target, string Name, int StreetIndex)
        {
            // GetProperty returns null when no public property has that name, and the call then
            // throws NullReferenceException. Inside PlayerActs that exception is swallowed by the
            // empty catch.
            return Target.GetType().GetProperty(string.Format(Name, StreetNames[StreetIndex])).GetValue(Target, null);
        }

        private static void Street(object Target, string Name, int StreetIndex, object Value)
        {
            // SetValue throws when the boxed value's type does not match the property type.
            Target.GetType().GetProperty(string.Format(Name, StreetNames[StreetIndex])).SetValue(Target, Value, null);
        }
    }
}
