/*
 * Tunes the Hightower wire router for this diagram style. It sets fixed cushions and flags at
 * creation and after each reset, and makes adjustments each time a wire is routed.
 * InitializeRouter first reads the start terminal's side to set TopBottomWiring and
 * PreferMiddlePath. It then replaces the caller's end direction with one computed from that flag
 * and the two points, hands everything to the base router, and rewrites a few options afterwards.
 * TopBottomWiring is instance state that these steps share with
 * ForceStartAndEndPointsOnDirections, so it reflects the latest InitializeRouter call.
 */
using System;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.WireRouting;
using NationalInstruments.WireRouting.HighTowerRouting;

namespace NationalInstruments.X3.Model.Wiring
{
    public class X3HighTowerRouter : HightowerRouter, IWireAutoRouter
    {
        /// <summary>
        /// True when the start terminal is on the top or bottom side. It selects the vertical
        /// branch in the end-direction and end-point logic.
        /// </summary>
        internal bool TopBottomWiring;
        /// <summary>
        /// Distance the free end of a wire is moved when there is no end terminal.
        /// </summary>
        private int _visualPlugOffset = 25;

        public X3HighTowerRouter()
        {
            ModifyOptionsDuringCreation();
        }

        private void ModifyOptionsDuringCreation()
        {
            Options.BlockHorizontalCushion = 3;
            Options.BlockVerticalCushion = 3;
            Options.WireHorizontalCushion = 4;
            Options.WireVerticalCushion = 4;
            Options.OuterBoundsCushion = 30;
            Options.PreferMiddlePath = true;
            // With Optimizations off, ModifyOptionsDuringEachPreviewCall updates TopBottomWiring
            // on every route.
            Options.Optimizations = false;
            Options.UseBackgroundWorker = false;
            Options.FollowUserDirection = false;
            Options.ForceFirstSegmentToStartDirection = true;
            Options.ForceLastSegmentToEndDirection = true;
            Options.ProvideSpaceForUnconnectedTerminals = false;
            Options.ConsiderJointPointsAsEndSeedPoints = false;
            Options.ConsiderJointPointsAsStartSeedPoints = false;
            // Uses GridSize and BlockVerticalCushion, so it is computed after the cushion is set.
            Options.WhiskerDistanceY = GetWhiskerDistacnce(Options.GridSize.Height, Options.BlockVerticalCushion);
        }

        public void InitializeRouter(Wire wire, WireSegment endingWireSegment, Point startPoint,
                                     Terminal startTerminal,
                                     Diagram startDiagram, WireRouteDirections startDirection,
                                     Point endPoint, Terminal endTerminal, Diagram endDiagram,
                                     WireRouteDirections endDirection, IWiringBehavior wiringBehaviour,
                                     bool forceRoute,
                                     WireRoutingPurpose purpose, WireRouteDirections userDirection,
                                     bool isBranchingOperation)
        {
            ModifyOptionsDuringEachPreviewCall(startTerminal, endTerminal);
            // The endDirection passed in is discarded. This must run after the call above because
            // it reads TopBottomWiring.
            endDirection = GetEndDirection(startTerminal, startPoint, endPoint);
            base.InitializeRouter(wire, endingWireSegment, startPoint, startTerminal, startDiagram, startDirection,
                                  endPoint,
                                  endTerminal, endDiagram, endDirection, wiringBehaviour, forceRoute, purpose,
                                  userDirection,
                                  isBranchingOperation);
            // Written again after the base call, so these values stay in effect for the rest of
            // the route.
            Options.ConsiderJointPointsAsStartSeedPoints = false;
            Options.ConsiderJointPointsAsEndSeedPoints = false;
            Options.WhiskerDistanceY = GetWhiskerDistacnce(Options.GridSize.Height, Options.BlockVerticalCushion);
        }

        private double GetWhiskerDistacnce(double gridSize, int cushion)
        {
            // Rounds the cushion up to whole grid cells and doubles it. For example, cushion 3
            // with grid height 5 gives ceiling(0.6) = 1, so 1*5*2 = 10. The int cushion is divided
            // by a double, so the division is not truncated.
            return Math.Ceiling(cushion/gridSize)*gridSize*2;
        }

        private void ModifyOptionsDuringEachPreviewCall(Terminal startTerminal, Terminal endTerminal)
        {
            if (Options.Optimizations == false)
            {
                // Expects a WireableTerminal as the start terminal. With any other terminal,
                // terminal is null and the next line throws.
                WireableTerminal terminal = (startTerminal as WireableTerminal);
                TopBottomWiring = (terminal.Side == TerminalSide.Top || terminal.Side == TerminalSide.Bottom);
                Options.PreferMiddlePath = !(TopBottomWiring);
            }
        }

        public override void ResetToDefaults(HighTowerOptions Options)
        {
            // The base resets the options passed in, and then the creation settings are written
            // again to this router's Options.
            base.ResetToDefaults(Options);
            ModifyOptionsDuringCreation();
        }

        private WireRouteDirections GetEndDirection(Terminal startTerminal, Point startPoint, Point endPoint)
        {
            WireRouteDirections direction = WireRouteDirections.None;
            direction = GetEndDirectionBasedOnStartTerminal(startTerminal as WireableTerminal);

            // Keeps the side-based default, with two exceptions. Top/bottom wiring whose end Y is
            // greater than its start Y gets South|North and turns PreferMiddlePath back on. Side
            // wiring whose end X is less than its start X gets East|West. For example, a
            // right-side terminal routed from (100,50) to (40,80) gives East|West, while one
            // routed to (200,80) stays North.
            if (TopBottomWiring)
            {
                if (startPoint.Y < endPoint.Y)
                {
                    direction = WireRouteDirections.South | WireRouteDirections.North;
                    Options.PreferMiddlePath = true;
                    return direction;
                }
            }
            else
            {
                if (startPoint.X > endPoint.X)
                {
                    direction = WireRouteDirections.East | WireRouteDirections.West;
                    return direction;
                }
            }
            return direction;
        }

        private WireRouteDirections GetEndDirectionBasedOnStartTerminal(WireableTerminal wireableTerminal)
        {
            WireRouteDirections direction = WireRouteDirections.None;
            // A side not listed here leaves the result as None.
            switch (wireableTerminal.Side)
            {
                case TerminalSide.Left:
                    direction = WireRouteDirections.South;
                    break;
                case TerminalSide.Right:
                    direction = WireRouteDirections.North;
                    break;
                case TerminalSide.Top:
                    direction = WireRouteDirections.East;
                    break;
                case TerminalSide.Bottom:
                    direction = WireRouteDirections.West;
                    break;
            }
            return direction;
        }

        private WireRouteDirections GetOppositeDirection(WireRouteDirections startDirection)
        {
            WireRouteDirections oppositeDirection = WireRouteDirections.None;
            // Single directions map to their opposite, and the two combined pairs swap. Any other
            // value gives None.
            switch (startDirection)
            {
                case WireRouteDirections.East:
                    oppositeDirection = WireRouteDirections.West;
                    break;
                case WireRouteDirections.West:
                    oppositeDirection = WireRouteDirections.East;
                    break;
                case WireRouteDirections.South:
                    oppositeDirection = WireRouteDirections.North;
                    break;
                case WireRouteDirections.North:
                    oppositeDirection = WireRouteDirections.South;
                    break;
                case (WireRouteDirections.South | WireRouteDirections.North):
                    oppositeDirection = WireRouteDirections.East | WireRouteDirections.West;
                    break;
                case (WireRouteDirections.East | WireRouteDirections.West):
                    oppositeDirection = WireRouteDirections.South | WireRouteDirections.North;
                    break;
            }
            return oppositeDirection;
        }

        protected override void ForceStartAndEndPointsOnDirections(ref Point startPoint, ref Point endPoint,
                                                                   WireRouteDirections startDirection,
                                                                   WireRouteDirections endDirection)
        {
            // With no end terminal, the free end moves by the offset before the base lines the
            // points up with the directions. Y is increased for top/bottom wiring, and X is
            // decreased otherwise.
            if (this.EndTerminal == null)
            {
                if (TopBottomWiring)
                {
                    endPoint.Y += _visualPlugOffset;
                }
                else
                {
                    endPoint.X -= _visualPlugOffset;
                }
            }
            base.ForceStartAndEndPointsOnDirections(ref startPoint, ref endPoint, startDirection, endDirection);
        }
    }
}
