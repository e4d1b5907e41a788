/*
 * Places the start and end seed points for the cable wire router. HighTower then searches for a
 * route between those points. In icon view, for a movable cabling terminal, it replaces the base
 * seeding with its own seed points. In parts view, it seeds at the terminal hotspot and at the
 * opposite face of the hardware. Otherwise, it seeds at whisker-spaced points around all four
 * faces of the hardware, each carrying its own penalty. Every seed point is pushed outward by
 * AdjustForWhisker and then moved off obstacles. CalculateSeedPointPenalty returns the stored
 * penalty unchanged, so the values chosen here decide which face seeds are favoured.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Algorithm for HighTower routing between cables.
    /// </summary>
    [Export(typeof(IWireRoutingAlgorithm))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [WiringMetadata("CableManhattanRoutingAlgorithm", 1)]
    public class CableHighTowerRoutingAlgorithm : HightowerRoutingAlgorithm
    {
        /// <summary>
        /// Default penalty for face seed points. It is also added to half the face length to build
        /// the negative penalty for seeds in the middle third of a face.
        /// </summary>
        private const int WhiskerPenaltyDelta = 100;

        /// <summary>
        /// The base algorithm handles every route that is not for icon view, every terminal that is
        /// not a MoveableCablingTerminal, and every end whose options turn off around-the-hardware
        /// seeding.
        /// </summary>
        protected override void FindMainSeedPointAndHint(SeedPointInfo routePoints, SMPoint offset, TerminalRoutingInfo terminalInfo, bool source)
        {
            if (AutoRouter.Purpose != WireRoutingPurpose.IconView)
            {
                base.FindMainSeedPointAndHint(routePoints, offset, terminalInfo, source);
                return;
            }
            MoveableCablingTerminal moveableTerminal = terminalInfo.Terminal as MoveableCablingTerminal;
            if (moveableTerminal == null || !ShouldCreateSeedPointsAround(source))
            {
                base.FindMainSeedPointAndHint(routePoints, offset, terminalInfo, source);
                return;
            }
            // InPartsView on the owning SystemHardware picks between the two custom seeding
            // layouts.
            if ((moveableTerminal.Node as SystemHardware).InPartsView)
            {
                FindMainSeedPointAndHintForPartsView(routePoints, offset, terminalInfo, source);
            }
            else
            {
                FindMainSeedPointAndHintForIconView(routePoints, source, moveableTerminal);
            }
        }

        /// <summary>
        /// When the router or its options are not the cable-specific types, seeding around the
        /// hardware stays on. Otherwise, the source end and the destination end each read their own
        /// option flag.
        /// </summary>
        private bool ShouldCreateSeedPointsAround(bool source)
        {
            if (AutoRouter is SystemDiagramCableWireRouter cableRouter && cableRouter.Options is CableHighTowerRoutingOptions cableOptions)
            {
                if (!source)
                {
                    return cableOptions.CreateDestinationSeedPointsAroundDestination;
                }
                else
                {
                    return cableOptions.CreateSourceSeedPointsAroundSource;
                }
            }
            return true;
        }

        private void FindMainSeedPointAndHintForIconView(SeedPointInfo routePoints, bool source, MoveableCablingTerminal moveableTerminal)
        {
            // Create seed points along the faces of the hardware, skipping points that overlap connected items.
            var bounds = moveableTerminal.Node.Bounds;
            // Collects the other nodes at the far ends of this terminal's wire, each listed once.
            // The terminal's own node is excluded.
            var connectedToNodes = moveableTerminal.ConnectedWireTerminal.Wire.WireTerminals.Where(wt => wt.Connected).Select(wt => wt.ConnectedWireableTerminal.Wireable as Node).Where(node => node != moveableTerminal.Node).Distinct();
            List<SMRect> interferingNodes = new List<SMRect>();
            foreach (var node in connectedToNodes)
            {
                if (bounds.CalculateIntersectionDetail(node.Bounds) == IntersectionDetail.Intersects)
                {
                    // Only the overlapping part of each connected node is stored. Face candidates
                    // that fall inside it are skipped, so no seed lands on top of a connected
                    // item.
                    interferingNodes.Add(SMRect.Intersect(bounds, node.Bounds));
                }
            }
            var hardware = (moveableTerminal.Node as SystemHardware);
            //Get all connected points so they are skipped as seed points
            var connectedPoints = hardware.WireableTerminals.Where(t => t.Connected).Select(t => t.HotspotDiagramPoint.Point);
            //First we go across the top and bottom faces of the hardware
            int topFaceStartX = (int)Math.Ceiling(hardware.Bounds.Width * .2 / 10.0) * 10;
            int topFaceInc = 0;
            float topFaceWithHintLeft = hardware.Bounds.Width / 3.0f;
            float topFaceWithHintRight = (hardware.Bounds.Width * 2.0f / 3.0f);
            // For width 100, this gives -(50 + 100) = -150. It applies to x = 40, 50 and 60, which
            // lie strictly between 33.3 and 66.7. The other samples keep the penalty of 100.
            int topFacePenaltyHeavy = -(int)(Math.Ceiling(hardware.Bounds.Width / 2.0) + WhiskerPenaltyDelta);
            int topFaceEndX = (int)(Math.Ceiling((hardware.Bounds.Width - hardware.Bounds.Width * .2) / 10.0) * 10);
            int topFaceIncrement = 10;
            for (topFaceInc = topFaceStartX; topFaceInc < topFaceEndX; topFaceInc += topFaceIncrement)
            {
                int penalty = WhiskerPenaltyDelta;
                if (topFaceInc > topFaceWithHintLeft && topFaceInc < topFaceWithHintRight)
                {
                    penalty = topFacePenaltyHeavy;
                }
                // Top and bottom seeds start with a vertical hint for the source or destination
                // list. AdjustForWhisker may replace it before the hint goes through GetOtherList.
                var hint = source ? LineListType.TsVertLTR : LineListType.TdVertLTR;
                
                SMPoint topFacePoint = new SMPoint(hardware.Left + topFaceInc, hardware.Top);
                // A candidate is dropped when it coincides exactly with a connected terminal's
                // hotspot or lies inside an overlap with a connected node.
                if (!connectedPoints.Contains(topFacePoint) && !interferingNodes.Any(r => r.Contains(topFacePoint)))
                {
                    AdjustForWhisker(moveableTerminal, TerminalSide.Top, ref topFacePoint, ref hint, source, snapToGrid: true);
                    // The adjusted point returned here replaces the whisker-adjusted value of
                    // topFacePoint.
                    topFacePoint = AdjustSeedPointOverlapWithObstacle(topFacePoint, canMoveTop: true , canMoveBottom: false);
                    routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(hint), Point = topFacePoint, Location = PointLocation.Node, Penalty = penalty });
                }

                // The bottom face reuses the same x offset and penalty as the top face at each
                // step, so the two faces get mirrored seeds.
                SMPoint bottomFacePoint = new SMPoint(hardware.Left + topFaceInc, hardware.Bounds.Bottom);
                var hint1 = source ? LineListType.TsVertLTR : LineListType.TdVertLTR;
                if (!connectedPoints.Contains(bottomFacePoint) && !interferingNodes.Any(r => r.Contains(bottomFacePoint)))
                {
                    AdjustForWhisker(moveableTerminal, TerminalSide.Bottom, ref bottomFacePoint, ref hint1, source, snapToGrid: true);
                    bottomFacePoint = AdjustSeedPointOverlapWithObstacle(bottomFacePoint, canMoveTop: true, canMoveBottom: false);
                    routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(hint1), Point = bottomFacePoint, Location = PointLocation.Node, Penalty = penalty });
                }
            }
            // Same sampling as the top and bottom faces, applied along the height for the left and
            // right faces. For height 50, the start is ceil(1)*10 = 10, the end is ceil(4)*10 =
            // 40, and y = 10, 20 and 30 are visited. Only y = 20 falls between 16.7 and 33.3, so
            // it receives -(25 + 100) = -125.
            int startY = (int)Math.Ceiling(hardware.Bounds.Height * .2 / 10.0) * 10;
            int yInc = 0;
            float height23 = hardware.Bounds.Height / 3.0f;
            float height13 = (hardware.Bounds.Height * 2.0f / 3.0f);
            int penaltyHeight = -(int)(Math.Ceiling(hardware.Bounds.Height / 2.0) + WhiskerPenaltyDelta);
            int end = (int)(Math.Ceiling((hardware.Bounds.Height - hardware.Bounds.Height * .2) / 10.0) * 10);
            for (yInc = startY; yInc < end; yInc += 10)
            {
                int penalty = WhiskerPenaltyDelta;
                if (yInc > height23 && yInc < height13)
                {
                    penalty = penaltyHeight;
                }
                // Left and right seeds start with a horizontal hint instead of the vertical one
                // used on the top and bottom faces.
                var hint = source ? LineListType.TsHorizLTR : LineListType.TdHorizLTR;
                
                SMPoint leftFacePoint = new SMPoint(hardware.Left, hardware.Top + yInc);
                if (!connectedPoints.Contains(leftFacePoint) && !interferingNodes.Any(r => r.Contains(leftFacePoint)))
                {
                    AdjustForWhisker(moveableTerminal, TerminalSide.Left, ref leftFacePoint, ref hint, source, snapToGrid: true);
                    leftFacePoint = AdjustSeedPointOverlapWithObstacle(leftFacePoint, canMoveTop: true, canMoveBottom: false);
                    routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(hint), Point = leftFacePoint, Location = PointLocation.Node, Penalty = penalty });
                }

                SMPoint rightFacePoint = new SMPoint(hardware.Bounds.Right, hardware.Top + yInc);
                var hint1 = source ? LineListType.TsHorizLTR : LineListType.TdHorizLTR;
                
                if (!connectedPoints.Contains(rightFacePoint) && !interferingNodes.Any(r => r.Contains(rightFacePoint)))
                {
                    AdjustForWhisker(moveableTerminal, TerminalSide.Right, ref rightFacePoint, ref hint1, source, snapToGrid: true);
                    rightFacePoint = AdjustSeedPointOverlapWithObstacle(rightFacePoint, canMoveTop: true, canMoveBottom: false);
                    routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(hint1), Point = rightFacePoint, Location = PointLocation.Node, Penalty = penalty });
                }
            }
        }

        /// <summary>
        /// Creates up to four terminal seeds: one at the hotspot and one at the opposite face of
        /// the hardware. Each is duplicated with the other hint list when this is the destination
        /// end and the end direction is IconViewBottomLogicalHardware.
        /// </summary>
        private void FindMainSeedPointAndHintForPartsView(SeedPointInfo routePoints, SMPoint offset, TerminalRoutingInfo terminalInfo, bool source)
        {
            var moveableTerminal = terminalInfo.Terminal as MoveableCablingTerminal;
            SMPoint seedPoint = new SMPoint();
            LineListType hint = LineListType.Invalid;

            // First create a seed point for the hot spot.
            SMPoint hotSpot = source ? AutoRouter.StartTerminalInfo.HotSpot : AutoRouter.EndTerminalInfo.HotSpot;
            hotSpot.X = offset.X + hotSpot.X;
            hotSpot.Y = offset.Y + hotSpot.Y;
            routePoints.Hotpoint = hotSpot;
            seedPoint = hotSpot;
            // The hint runs perpendicular to the wire direction: a horizontal wire direction gets
            // a vertical list, and any other direction gets a horizontal list.
            hint = HighTowerHelper.IsWireDirectionHorizontal(source ? AutoRouter.StartDirection : AutoRouter.EndDirection) ?
                (source ? LineListType.TsVertLTR : LineListType.TdVertLTR) : (source ? LineListType.TsHorizLTR : LineListType.TdHorizLTR);
            // Grid snapping applies here only when SnapTunnelsToGrid is set and the route spans
            // two different diagrams.
            AdjustForTermBoundsAndWhisker(terminalInfo, ref seedPoint, ref hint, offset, source, AutoRouter.Options.SnapTunnelsToGrid && AutoRouter.StartDiagramInfo.Diagram != AutoRouter.EndDiagramInfo.Diagram);
            seedPoint = AdjustSeedPointOverlapWithObstacle(seedPoint, terminalInfo, source);
            routePoints.SeedPoints.Add(new SeedPoint() { Hint = hint, Point = seedPoint, Location = PointLocation.Terminal });
            if (!source && AutoRouter.EndDirection == WireRouteDirections.IconViewBottomLogicalHardware)
            {
                routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(hint), Point = seedPoint, Location = PointLocation.Terminal });
            }
            
            // Then create a seed point at the side wire terminal it's connected to.
            seedPoint = new SMPoint();
            hint = LineListType.Invalid;
            var wireableTerminal = terminalInfo.Terminal as WireableTerminal;
            float yCoord = source ? AutoRouter.StartTerminalInfo.HotSpot.Y : AutoRouter.EndTerminalInfo.HotSpot.Y;
            // The second seed keeps the hotspot's y but sits on the hardware face opposite the
            // terminal's side. A left-side terminal seeds at Bounds.Right, and any other side
            // seeds at Bounds.Left. The offset is then added.
            float xCoord = wireableTerminal.Side == TerminalSide.Left ?
                moveableTerminal.SystemHardware.Bounds.Right : moveableTerminal.SystemHardware.Bounds.Left;
            hotSpot = new SMPoint(xCoord, yCoord);
            hotSpot.X = offset.X + hotSpot.X;
            hotSpot.Y = offset.Y + hotSpot.Y;
            seedPoint = hotSpot;

            hint = HighTowerHelper.IsWireDirectionHorizontal(source ? AutoRouter.StartDirection : AutoRouter.EndDirection) ?
                (source ? LineListType.TsVertLTR : LineListType.TdVertLTR) : (source ? LineListType.TsHorizLTR : LineListType.TdHorizLTR);
            // The whisker is applied toward the opposite side, so the seed is pushed away from the
            // face it was placed on.
            AdjustForWhisker(moveableTerminal, moveableTerminal.Side == TerminalSide.Left ? TerminalSide.Right : TerminalSide.Left, ref seedPoint, ref hint, source, snapToGrid: true);
            seedPoint = AdjustSeedPointOverlapWithObstacle(seedPoint, terminalInfo, source);
            routePoints.SeedPoints.Add(new SeedPoint() { Hint = hint, Point = seedPoint, Location = PointLocation.Terminal });
            if (!source && AutoRouter.EndDirection == WireRouteDirections.IconViewBottomLogicalHardware)
            {
                routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(hint), Point = seedPoint, Location = PointLocation.Terminal });
            }
        }

        /// <summary>
        /// Calculate the seed point penalty for an individual seed point.  In this implementation the penalty is already calculated.
        /// </summary>
        protected override int CalculateSeedPointPenalty(SeedPointInfo seedPointInfo, SeedPoint seedPoint)
        {
            // Icon-view face seeds already hold their final penalty, so no distance-based penalty
            // is computed.
            return seedPoint.Penalty;
        }

        /// <summary>
        /// Move seed point off the hardware to the side.
        /// </summary>
        private void AdjustForWhisker(MoveableCablingTerminal terminal, TerminalSide side, ref SMPoint seedPoint,
            ref LineListType hint, bool source, bool snapToGrid)
        {
            // Each case takes the farther of the seed coordinate and the node edge. It then steps
            // one whisker distance further out, optionally snaps to the grid, and clamps the
            // result to the calculated diagram bounds.
            float whiskerDistanceX = AutoRouter.Options.WhiskerDistanceX;
            float whiskerDistanceY = AutoRouter.Options.WhiskerDistanceY;
            SMRect bounds = terminal.Node.Bounds;

            switch (side)
            {//Move the seedpoint perpendicular to the terminal from bounds.
                case TerminalSide.Right: //Point is to the right of the node, so need to move it right.
                    // Worked example: bounds.Right = 200, seed x = 195, whisker 10. Max gives 200,
                    // plus 10 gives 210, which is then rounded to the grid width and clamped.
                    float outerRight = Math.Max(seedPoint.X, bounds.Right);
                    outerRight += whiskerDistanceX;
                    if (snapToGrid)
                    {
                        outerRight = RoundCoordinateToGrid(outerRight, false, AutoRouter.Options.GridSize.Width);
                    }
                    seedPoint.X = ConstrainToOutermostObstacle(outerRight, CalculatedDiagramBoundsLeft, CalculatedDiagramBoundsRight, 1);
                    // Unless the router follows the user's direction, the hint is reset by side.
                    // Left and right whiskers get a vertical list, and top and bottom whiskers get
                    // a horizontal list.
                    if (!AutoRouter.Options.FollowUserDirection)
                    {
                        hint = source ? LineListType.TsVertLTR : LineListType.TdVertLTR;
                    }
                    break;

                case TerminalSide.Left: //Point is to the left of the node, so do everything flipped.
                    float outLeft = Math.Min(seedPoint.X, bounds.Left);
                    outLeft -= whiskerDistanceX;
                    if (snapToGrid)
                    {
                        outLeft = RoundCoordinateToGrid(outLeft, true, AutoRouter.Options.GridSize.Width);
                    }
                    seedPoint.X = ConstrainToOutermostObstacle(outLeft, CalculatedDiagramBoundsLeft, CalculatedDiagramBoundsRight, 1);
                    if (!AutoRouter.Options.FollowUserDirection)
                    {
                        hint = source ? LineListType.TsVertLTR : LineListType.TdVertLTR;
                    }
                    break;

                case TerminalSide.Top:
                    // Top and left use Min and subtract the whisker, because "outward" means
                    // decreasing coordinates on those sides.
                    float outTop = Math.Min(seedPoint.Y, bounds.Top);
                    outTop -= whiskerDistanceY;
                    if (snapToGrid)
                    {
                        outTop = RoundCoordinateToGrid(outTop, true, AutoRouter.Options.GridSize.Height);
                    }
                    seedPoint.Y = ConstrainToOutermostObstacle(outTop, CalculatedDiagramBoundsTop, CalculatedDiagramBoundsBottom, 1);
                    if (!AutoRouter.Options.FollowUserDirection)
                    {
                        hint = source ? LineListType.TsHorizLTR : LineListType.TdHorizLTR;
                    }
                    break;

                case TerminalSide.Bottom:
                    float outBottom = Math.Max(seedPoint.Y, bounds.Bottom);
                    outBottom += whiskerDistanceY;
                    if (snapToGrid)
                    {
                        outBottom = RoundCoordinateToGrid(outBottom, false, AutoRouter.Options.GridSize.Height);
                    }
                    seedPoint.Y = ConstrainToOutermostObstacle(outBottom, CalculatedDiagramBoundsTop, CalculatedDiagramBoundsBottom, 1);
                    if (!AutoRouter.Options.FollowUserDirection)
                    {
                        hint = source ? LineListType.TsHorizLTR : LineListType.TdHorizLTR;
                    }
                    break;

                default:
                    // Any other side value is asserted as invalid, and the seed point and hint are
                    // left unchanged.
                    Log.Assert((uint)WorkflowCircuitModelLogCodes.WcdInvalidTerminalSide, false, "Invalid Terminal Side " + side);
                    break;
            }
        }
    }
}
