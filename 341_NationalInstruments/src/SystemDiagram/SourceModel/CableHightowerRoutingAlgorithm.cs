#nullable disable
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Media;
using CommonModelTerminalSide = NationalInstruments.CommonModel.TerminalSide;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Routing Algorithm for CableWireRouter
    /// </summary>
    [Export(typeof(IWireRoutingAlgorithm)), WiringMetadata("CableManhattanRoutingAlgorithm", 1)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class CableHightowerRoutingAlgorithm : HightowerRoutingAlgorithm
    {
        /// <summary>
        /// Core method that finds the main seed point and hint to use for wires to cable terminals
        /// </summary>
        /// <param name="routePoints"> Compilation of hint arrays describing the route </param>
        /// <param name="offset"> offset of the node, null if none</param>
        /// <param name="terminalInfo"> Source or destination terminal info </param>
        /// <param name="source"> pass in true if the argument is the source side of the wire route </param>
        protected override void FindMainSeedPointAndHint(SeedPointInfo routePoints, SMPoint offset, TerminalRoutingInfo terminalInfo, bool source)
        {
            // Use default behavior if routing to/from the same node or if we are generating a hint
            if (AutoRouter.Purpose != WireRoutingPurpose.Render || WiringToSameNode())
            {
                base.FindMainSeedPointAndHint(routePoints, offset, terminalInfo, source);
                return;
            }

            var moveableTerminal = terminalInfo.Terminal as MoveableCablingTerminal;
            // Without a moveable cabling terminal, or with the per-end option turned off, the base
            // single-seed behaviour applies.
            if (!(moveableTerminal != null && ShouldCreateSeedPointsAround(source)))
            {
                // Use default behavior if it's not a parts view wire terminal and not a moveable terminal
                // or if the user has specifically chosen to disable additional seed points
                base.FindMainSeedPointAndHint(routePoints, offset, terminalInfo, source);
                return;
            }
            else if ((moveableTerminal.Node as SystemHardware).InPartsView)
            {
                // In Parts view we want to search around the terminal also
                FindMainSeedPointAndHintForPartsView(routePoints, offset, terminalInfo, source);
                return;
            }

            // In icon view we still route to/from the terminal locations on the icon but we also create
            // seed points in the 4 directions of the node to allow for "pretty" routing around it.
            FindMainSeedPointAndHintForIconView(routePoints, source, moveableTerminal);
        }

        /// <summary>
        /// Returns true if any routing familiy is wiring to the same node
        /// </summary>
        /// <returns></returns>
        private bool WiringToSameNode()
        {
            var startTerminalInfo = AutoRouter.StartTerminalInfo;
            var endTerminalInfo = AutoRouter.EndTerminalInfo;
            // Both terminals must be set. A route with an open end is never treated as same-node.
            return endTerminalInfo.Terminal != null && startTerminalInfo.Terminal != null &&
                   startTerminalInfo.Node == endTerminalInfo.Node;
        }

        /// <summary>
        /// Returns true if the user has not disabled this behavior (default to true).
        /// </summary>
        /// <param name="source">True for source side, false for destination side</param>
        /// <returns></returns>
        private bool ShouldCreateSeedPointsAround(bool source)
        {
            var cableWireRouter = AutoRouter as SystemDiagramCableWireRouter;
            var cableOptions = cableWireRouter?.Options as CableHightowerRoutingOptions;
            // Missing or non-cable options count as enabled, matching the defaults in
            // CableHightowerRoutingOptions.
            return cableOptions == null || (source ? cableOptions.CreateSourceSeedPointsAroundSource :
                cableOptions.CreateDestinationSeedPointsAroundDestination); // Always true by default
        }

        /// <summary>
        /// Core method that finds the main seed point and hint to use for wires to cable terminals in Icon View
        /// </summary>
        /// <param name="routePoints"> Compilation of hint arrays describing the route </param>
        /// <param name="source"> pass in true if the argument is the source side of the wire route </param>
        /// <param name="moveableTerminal"> Cable terminal to route to/from </param>
        private void FindMainSeedPointAndHintForIconView(SeedPointInfo routePoints, bool source,
            MoveableCablingTerminal moveableTerminal)
        {
            SMRect nodeRect = moveableTerminal.Node.Bounds;

            //Determine if any of the other node (connected wire) intersects the cable node
            IEnumerable<Node> otherWires = ((WireableTerminal)moveableTerminal)
                                           .ConnectedWireTerminal.Wire.WireTerminals
                                           .Where(wt => wt.Connected)
                                           .Select(wt => wt.ConnectedWireableTerminal.Wireable as Node)
                                           .Where(node => node != moveableTerminal.Node).Distinct();

            List<SMRect> otherNodesToIgnore = new List<SMRect>();
            foreach (Node node in otherWires)
            {
                // Only nodes that actually intersect the cable node count here; containment or
                // touching does not. Just the overlapping rectangle is kept, so the face points
                // inside it are skipped.
                if (nodeRect.CalculateIntersectionDetail(node.Bounds) == IntersectionDetail.Intersects)
                {
                    // save the part of the node that intersects with the cable node
                    otherNodesToIgnore.Add(SMRect.Intersect(nodeRect, node.Bounds));
                }
            }

            var cableSysHardware = moveableTerminal.Node as SystemHardware;
            var segmentExtensionLen = 100;
            // Create seed points at points near the inside face of the node, in the middle 1/3 of each face create 2 penalties with 1 of them weighted.
            // The other 2/3 of each face has seedpoints without weighting every 10 pixels
            IEnumerable<SMPoint> Terminals = cableSysHardware.Terminals.Where(t => t.Connected).Select(t => t.HotspotDiagramPoint.Point);

            #region Top and Bottom Nodes
            // Worked example for a width of 100: the start is ceil(100 * 0.2 / 10) * 10 = 20. The
            // loop bound below is ceil(80 / 10) * 10 = 80, so i runs 20, 30 … 70 in steps of 10.
            // That keeps the outer fifth at each end of the face free of seed points.
            var outerEdgeOffset = (int)(System.Math.Ceiling((cableSysHardware.Bounds.Width * 0.2 / 10)) * 10);
            // Penalty for the middle third of a face: -(ceil(width / 2) + 100). For a width of 100
            // that is -150, against 100 everywhere else.
            var startingOffset = -(int)(System.Math.Ceiling(cableSysHardware.Bounds.Width / 2f) + segmentExtensionLen);
            var oneThirdWidth = cableSysHardware.Bounds.Width / 3f;
            var twoThirdWidth = (cableSysHardware.Bounds.Width * 2f) / 3f;

            // The bound is recomputed on every pass but depends only on the node width. A node
            // narrower than about 10 yields no top or bottom points at all.
            for (int i = outerEdgeOffset; i < System.Math.Ceiling((cableSysHardware.Bounds.Width - (cableSysHardware.Bounds.Width * 0.2)) / 10) * 10; i += 10)
            {
                #region Top
                int penalty = 100;
                // Strict bounds. With a width of 100 (thirds at 33.3 and 66.7), only i = 40, 50
                // and 60 get the middle-third penalty.
                if (i > oneThirdWidth && i < twoThirdWidth)
                {
                    penalty = startingOffset;
                }

                LineListType topPointHint = source ? LineListType.RightFirst : LineListType.LeftFirst;
                // Add a point on the node edge boundary on the face of the node
                SMPoint topFacePoint = new SMPoint(cableSysHardware.Left + i, cableSysHardware.Top);

                // Skip face points that sit exactly on a connected terminal or inside the overlap
                // with another wired node. Those spots are already occupied, so a seed there would
                // be redundant or blocked.
                if (Terminals.Contains(topFacePoint) == false && otherNodesToIgnore.Any(r => r.Contains(topFacePoint)) == false)
                {
                    AdjustForWhisker(moveableTerminal, CommonModelTerminalSide.Top, ref topFacePoint, ref topPointHint, source, true);
                    topFacePoint = AdjustSeedPointOverlapWithObstacle(topFacePoint, true, false);
                    // The stored hint is the opposite list of the one set by AdjustForWhisker,
                    // because these points are approached from outside the face.
                    routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(topPointHint), Point = topFacePoint, Location = PointLocation.Normal, Penalty = penalty });
                }
                #endregion

                #region Bottom
                SMPoint bottomFacePoint = new SMPoint(cableSysHardware.Left + i, cableSysHardware.Bounds.Bottom);
                LineListType bottomFaceHint = source ? LineListType.RightFirst : LineListType.LeftFirst;

                if (Terminals.Contains(bottomFacePoint) == false && otherNodesToIgnore.Any(r => r.Contains(bottomFacePoint)) == false)
                {
                    AdjustForWhisker(moveableTerminal, CommonModelTerminalSide.Bottom, ref bottomFacePoint,
                        ref bottomFaceHint, source, true);
                    bottomFacePoint = AdjustSeedPointOverlapWithObstacle(bottomFacePoint, true, false);
                    routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(bottomFaceHint), Point = bottomFacePoint, Location = PointLocation.Normal, Penalty = penalty });
                }
                #endregion
            }
            #endregion

            #region Left and Right Nodes
            // Same scheme as the top and bottom faces, applied along the height. For a height of
            // 50: the start is 10, the bound is 40, i runs 10, 20, 30, and only i = 20 falls in
            // the middle third (16.7 to 33.3).
            var outerEdgeVerticalOffset = (int)(System.Math.Ceiling((cableSysHardware.Bounds.Height * 0.2 / 10)) * 10);
            var oneThirdHeight = cableSysHardware.Bounds.Height / 3f;
            var twoThirdHeight = (cableSysHardware.Bounds.Height * 2f) / 3f;
            var startingVerticalOffset = -(int)(System.Math.Ceiling(cableSysHardware.Bounds.Height / 2f) + segmentExtensionLen);

            for (int i = outerEdgeVerticalOffset; i < System.Math.Ceiling((cableSysHardware.Bounds.Height - (cableSysHardware.Bounds.Height * 0.2)) / 10) * 10; i += 10)
            {
                #region Left
                int penalty = 100;
                if (i > oneThirdHeight && i < twoThirdHeight)
                {
                    penalty = startingVerticalOffset;
                }

                LineListType leftPointHint = source ? LineListType.UpFirst : LineListType.DownFirst;
                SMPoint leftFacePoint = new SMPoint(cableSysHardware.Left, cableSysHardware.Top + i);

                if (Terminals.Contains(leftFacePoint) == false && otherNodesToIgnore.Any(r => r.Contains(leftFacePoint)) == false)
                {
                    AdjustForWhisker(moveableTerminal, CommonModelTerminalSide.Left, ref leftFacePoint, ref leftPointHint, source, true);
                    leftFacePoint = AdjustSeedPointOverlapWithObstacle(leftFacePoint, true, false);
                    routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(leftPointHint), Point = leftFacePoint, Location = PointLocation.Normal, Penalty = penalty });
                }
                #endregion

                #region Right
                SMPoint rightFacePoint = new SMPoint(cableSysHardware.Bounds.Right, cableSysHardware.Top + i);
                LineListType rightFaceHint = source ? LineListType.UpFirst : LineListType.DownFirst;

                if (Terminals.Contains(rightFacePoint) == false && otherNodesToIgnore.Any(r => r.Contains(rightFacePoint)) == false)
                {
                    AdjustForWhisker(moveableTerminal, CommonModelTerminalSide.Right, ref rightFacePoint, ref rightFaceHint, source, true);
                    rightFacePoint = AdjustSeedPointOverlapWithObstacle(rightFacePoint, true, false);
                    routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(rightFaceHint), Point = rightFacePoint, Location = PointLocation.Normal, Penalty = penalty });
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Core method that finds the main seed point and hint to use for wires to cable terminals in Parts View
        /// </summary>
        /// <param name="routePoints"> Compilation of hint arrays describing the route </param>
        /// <param name="offset"> offset of the node, null if none</param>
        /// <param name="terminalInfo"> Source or destination terminal info </param>
        /// <param name="source"> pass in true if the argument is the source side of the wire route </param>
        private void FindMainSeedPointAndHintForPartsView(SeedPointInfo routePoints, SMPoint offset, TerminalRoutingInfo terminalInfo, bool source)
        {
            var moveableTerminal = terminalInfo.Terminal as MoveableCablingTerminal;
            LineListType hint = LineListType.None;
            SMPoint seedPoint = new SMPoint();

            // Calculate extended point for cable terminal
            SMPoint hotspot = source ? AutoRouter.StartTerminalInfo.HotSpot : AutoRouter.EndTerminalInfo.HotSpot;
            // The offset is applied after picking the hotspot, so the seed point lives in the
            // offset diagram's coordinates.
            hotspot.X += offset.X; hotspot.Y += offset.Y;
            routePoints.Hotpoint = hotspot;
            seedPoint = hotspot;

            hint = HighTowerHelper.IsWireDirectionHorizontal(source ? AutoRouter.StartDirection :
                AutoRouter.EndDirection) ? (source ? LineListType.RightFirst : LineListType.LeftFirst)
                : (source ? LineListType.UpFirst : LineListType.DownFirst);
            // Grid snapping is requested only when SnapTunnelsToGrid is on and the route crosses
            // between two different diagrams.
            AdjustForTermBoundsAndWhisker(terminalInfo, ref seedPoint, ref hint, offset, source,
                AutoRouter.Options.SnapTunnelsToGrid && AutoRouter.StartDiagramInfo.Diagram != AutoRouter.EndDiagramInfo.Diagram);
            seedPoint = AdjustSeedPointOverlapWithObstacle(seedPoint, terminalInfo, source);
            routePoints.SeedPoints.Add(new SeedPoint() { Hint = hint, Point = seedPoint, Location = PointLocation.Center });
            // A radial end direction may approach from either axis, so the same point is added
            // again with the opposite hint.
            if (!source && AutoRouter.EndDirection == WireRouteDirections.Radial)
            {
                routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(hint), Point = seedPoint, Location = PointLocation.Center });
            }

            // weighted seed point on nearest other edge of component
            seedPoint = new SMPoint();
            hint = LineListType.None;
            var hotY = source ? AutoRouter.StartTerminalInfo.HotSpot.Y : AutoRouter.EndTerminalInfo.HotSpot.Y;
            var xCoord = terminalInfo.Terminal.Side == CommonModelTerminalSide.Left ? moveableTerminal.SystemHardware.Bounds.Right :
                moveableTerminal.SystemHardware.Bounds.Left;
            hotspot = new SMPoint(xCoord, hotY);
            hotspot.X += offset.X; hotspot.Y += offset.Y;
            seedPoint = hotspot;
            hint = HighTowerHelper.IsWireDirectionHorizontal(source ? AutoRouter.StartDirection :
                AutoRouter.EndDirection) ? (source ? LineListType.RightFirst : LineListType.LeftFirst)
                : (source ? LineListType.UpFirst : LineListType.DownFirst);
            // The whisker pushes outward from the opposite face, so the side passed in is flipped
            // from the terminal's own side.
            AdjustForWhisker(moveableTerminal, moveableTerminal.Side == CommonModelTerminalSide.Left ? CommonModelTerminalSide.Right :
                CommonModelTerminalSide.Left, ref seedPoint, ref hint, source, true);
            seedPoint = AdjustSeedPointOverlapWithObstacle(seedPoint, terminalInfo, source);
            routePoints.SeedPoints.Add(new SeedPoint() { Hint = hint, Point = seedPoint, Location = PointLocation.Center });
            if (!source && AutoRouter.EndDirection == WireRouteDirections.Radial)
            {
                routePoints.SeedPoints.Add(new SeedPoint() { Hint = HighTowerHelper.GetOtherList(hint), Point = seedPoint, Location = PointLocation.Center });
            }
        }

        /// <summary>
        /// Icon-view points carry precomputed penalties, so the base calculation is replaced by the
        /// stored value. Lower values are the middle-third points.
        /// </summary>
        protected override int CalculateSeedPointPenalty(SeedPointInfo seedPointInfo, SeedPoint seedPoint)
        {
            return seedPoint.Penalty;
        }

        private void AdjustForWhisker(MoveableCablingTerminal terminal, CommonModelTerminalSide side, ref SMPoint seedPoint,
            ref LineListType hint, bool source, bool snapToGrid)
        {
            var xWhisker = AutoRouter.Options.WhiskerDistanceX;
            var yWhisker = AutoRouter.Options.WhiskerDistanceY;
            var rect = terminal.Node.Bounds;

            float newXPosition;
            switch (side)
            {
                case CommonModelTerminalSide.Right:
                    // Max against the node edge keeps the seed outside the node even if the
                    // incoming point lies inside it. The whisker distance is then added beyond
                    // that edge.
                    newXPosition = System.Math.Max(seedPoint.X, rect.Right);
                    newXPosition += xWhisker;
                    if (snapToGrid)
                    {
                        // Rounding direction follows the push: away from the node (outward) for
                        // the right and bottom faces, inward-flagged for the left and top faces.
                        newXPosition = RoundCoordinateToGrid(newXPosition, false, AutoRouter.Options.GridSize.Width);
                    }
                    // The result is clamped to the calculated diagram bounds, so a whisker near
                    // the diagram edge cannot leave the routing area.
                    seedPoint.X = ConstrainToOutermostObstacle(newXPosition, CalculatedDiagramBoundsLeft, CalculatedDiagramBoundsRight);
                    // FollowUserDirection keeps the caller's hint. Otherwise the hint is forced to
                    // the axis of the face.
                    if (!AutoRouter.Options.FollowUserDirection)
                    {
                        hint = source ? LineListType.RightFirst : LineListType.LeftFirst;
                    }
                    break;
                case CommonModelTerminalSide.Left:
                    newXPosition = System.Math.Min(seedPoint.X, rect.Left);
                    newXPosition -= xWhisker;
                    if (snapToGrid)
                    {
                        newXPosition = RoundCoordinateToGrid(newXPosition, true, AutoRouter.Options.GridSize.Width);
                    }
                    seedPoint.X = ConstrainToOutermostObstacle(newXPosition, CalculatedDiagramBoundsLeft, CalculatedDiagramBoundsRight);
                    if (!AutoRouter.Options.FollowUserDirection)
                    {
                        hint = source ? LineListType.RightFirst : LineListType.LeftFirst;
                    }
                    break;
                case CommonModelTerminalSide.Top:
                    // This holds a Y coordinate despite the variable name. The top face moves
                    // upward by the Y whisker distance.
                    newXPosition = System.Math.Min(seedPoint.Y, rect.Top);
                    newXPosition -= yWhisker;
                    if (snapToGrid)
                    {
                        newXPosition = RoundCoordinateToGrid(newXPosition, true, AutoRouter.Options.GridSize.Height);
                    }
                    seedPoint.Y = ConstrainToOutermostObstacle(newXPosition, CalculatedDiagramBoundsTop, CalculatedDiagramBoundsBottom);
                    if (!AutoRouter.Options.FollowUserDirection)
                    {
                        hint = source ? LineListType.UpFirst : LineListType.DownFirst;
                    }
                    break;
                case CommonModelTerminalSide.Bottom:
                    newXPosition = System.Math.Max(seedPoint.Y, rect.Bottom);
                    newXPosition += yWhisker;
                    if (snapToGrid)
                    {
                        newXPosition = RoundCoordinateToGrid(newXPosition, false, AutoRouter.Options.GridSize.Height);
                    }
                    seedPoint.Y = ConstrainToOutermostObstacle(newXPosition, CalculatedDiagramBoundsTop, CalculatedDiagramBoundsBottom);
                    if (!AutoRouter.Options.FollowUserDirection)
                    {
                        hint = source ? LineListType.UpFirst : LineListType.DownFirst;
                    }
                    break;
                default:
                    // Only the four sides are valid. Any other value asserts and leaves the point
                    // and hint unchanged.
                    Core.Log.Assert(2307914230, false, "Invalid Terminal Side " + side);
                    break;
            }
        }
    }
}
