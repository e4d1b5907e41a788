using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Modeling.Wiring.Algorithms
{
    /// <summary>
    /// Provides functionality to reshape a Manhattan wire.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class ManhattanOfflineShapingAlgorithm
    {
        /// <summary>
        /// Starting slot numbers for GetWireSlotOffset: ordinary nodes count from 1, border nodes
        /// from 2.
        /// </summary>
        private const int DefaultWireableSlots = 1;
        private const int BorderWireableSlots = 2;
        /// <summary>
        /// Flags per joint in GetShaperSegments: bit 1 marks a vertical segment, bit 2 a horizontal
        /// one.
        /// </summary>
        private const int ParallelSegmentsBitMask = 1;
        private const int PerpendicularSegmentsBitMask = 2;

        private ManhattanShapingWire _shapingWire;
        private readonly ManhattanWiringBehavior _wiringBehavior;
        private bool _assignWiresToSlots;
        private bool _makeWhiskers;
        private bool _alignParallelSegments;
        private bool _hasMoreHorizontalShapers;
        private bool _avoidSegmentOverlap;
        private bool _nodeOnlyMovement;

        /// <summary>
        /// Shapes the wire.
        /// </summary>
        /// <param name="manhattanWire">The wire to shape.</param>
        /// <param name="removeCycles">Specify whether to remove cyces.</param>
        /// <param name="wiringBehavior">The wiring behavior.</param>
        /// <param name="assignWiresToSlots">Specify whether to assign wires to slots.</param>
        /// <param name="avoidSegmentOverlap">
        /// Specify whether to fall back to the pre-Dll41.0 behavior of potentially overlapping wire segments with node boundaries.
        /// This fallback behavior may give better auto-wire results in certain cases where the exact boundaries of nested nodes cause placement difficulty.
        /// </param>
        /// <returns>Returns all shaping joint changes that occured during the offline shaping algorithm.</returns>
        internal static List<SimplifyShapingJointChange> ShapeWire(ManhattanShapingWire manhattanWire, bool removeCycles, ManhattanWiringBehavior wiringBehavior, bool assignWiresToSlots, bool avoidSegmentOverlap)
        {
            // A new instance per call keeps the per-wire flags from leaking between wires.
            var helper = new ManhattanOfflineShapingAlgorithm(manhattanWire, wiringBehavior, assignWiresToSlots, avoidSegmentOverlap);
            return helper.ShapeWire(removeCycles);
        }

        #region Constructor
        
        // Constructor is private. Hide this for fxcop.
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Silence FxCop.")]
        private ManhattanOfflineShapingAlgorithm(ManhattanShapingWire wire, ManhattanWiringBehavior wiringBehavior, bool assignWiresToSlots, bool avoidSegmentOverlap)
        {
            _shapingWire = wire;
            _wiringBehavior = wiringBehavior;
            _assignWiresToSlots = assignWiresToSlots;

            // Parallel alignment is on only when the wiring behavior allows collapsing overlapping
            // segments.
            _alignParallelSegments = _wiringBehavior.AllowsCollapseOfOverlappingSegments;
            _makeWhiskers = true;

            // Horizontal until ReduceShaperOffsets counts the shapers.
            _hasMoreHorizontalShapers = true;

            _avoidSegmentOverlap = avoidSegmentOverlap;
            _nodeOnlyMovement = false;
        }

        #endregion

        #region Shape Wire

        private List<SimplifyShapingJointChange> ShapeWire(bool removeCycles)
        {
            var jointChanges = new List<SimplifyShapingJointChange>();

            // Round up the point values so we can avoid any floating point errors.
            RoundJointPoints(_shapingWire);

            // Keep track of the joints that were dangling when we first entered this method.
            var existingDanglingJoints = new HashSet<ShapingJoint>(_shapingWire.Joints.Where(j => j.Dangling).Select(j => j));
            // Captured before any joint is added or removed; the same set is passed to every
            // SimplifyWire call below.
            var originalJoins = new HashSet<ShapingJoint>(_shapingWire.Joints.Where(j => j.IsOriginal));

            var totalOffset = new SMPoint();
            // ReduceShaperOffsets turns each joint's collected Offsets into a UnifiedOffset and
            // sets _hasMoreHorizontalShapers, so it must run before the checks below.
            var offsetsReduced = ReduceShaperOffsets();

            // If no shapers are marked to move, don't change the wire.
            if (_shapingWire.Joints.All(j => !j.IsJointMoving()))
            {
                // Null, not an empty list, tells the caller nothing was shaped; the pure
                // translation below returns an empty list instead.
                return null;
            }

            _makeWhiskers = _makeWhiskers || offsetsReduced;
            var originalPoints = _shapingWire.Joints.Select(j => j.Point).ToList();

            // True when every non-terminal joint and every light terminal has no offset, so only
            // heavy terminals move. ExtendHardPullShapers does nothing otherwise.
            _nodeOnlyMovement =
                _shapingWire.Joints.All(
                    s =>
                        s.UnifiedOffset == null ||
                        (s.UnifiedOffset.Point.X == 0 && s.UnifiedOffset.Point.Y == 0) ||
                        ((s.UnifiedOffset.Point.X != 0 || s.UnifiedOffset.Point.Y != 0) && s.Terminating &&
                         s.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy));

            // Check if the whole wire is moving and if so simply offset rather than reshape.
            if (IsWireOffset(_shapingWire.Joints, ref totalOffset))
            {
                // Every joint moves by the shared offset; shape and connectivity are kept and no
                // joint changes are reported.
                _shapingWire.OffsetJoints(totalOffset.X, totalOffset.Y);
                return jointChanges;
            }

            #region Prepare whisker shapers

            if (_makeWhiskers)
            {
                // Runs first because it may replace joints and carry their IsOriginal flag onto
                // the replacements, which the query below filters on.
                PrepareShearingShapers(_shapingWire.Joints, jointChanges);
            }

            //Move all shapers that are connected to terminals in order to create whiskers.
            var shearingTerminals = _makeWhiskers
                ? _shapingWire.Joints
                      .Where(s => s.IsOriginal && MoveTerminalJoints(s, null, true))
                      .Select(s => s.Terminal).ToList()
                : new List<ShapingTerminal>();

            // Alignment edits UnifiedOffset values, so it must run before ShapeJoints applies
            // them.
            if (_alignParallelSegments)
            {
                AlignOverlappedParallelSegments(_shapingWire);
            }

            #endregion

            // From here on joint points are at their targets; the steps below only repair
            // geometry.
            ShapeJoints(_shapingWire);

            // We need to cache off the moving joints to determine the proper slot
            // for this wire. We cannot wait to determine the moving joints later
            // because a joint can collapse with another joint.
            List<ManhattanShapingJoint> movingJoints = new List<ManhattanShapingJoint>(_shapingWire.Joints.Where(j => j.IsJointMoving()));

            // Fix diagonal lines caused by offsets. Also fix horizontal/vertical lines that were left behind because joints
            // were removed to link with other joints.
            // WALK UP FROM HERE FOR EXPLANATION: ORDER IS IMPORTANT.
            var diagonalSegments = FindDiagonalSegmentsAndFixes(_shapingWire);

            // Figure out which joints need compressing. One example where joints need compressing is when two nodes are next
            // to each other horizontally and two wires are attempting to route between those nodes. In that case, there
            // is a terminal joint with only one child joint and the child joint is still whiskered out. The offsetted child joints
            // and the terminal joints should be compressed so that the most natural wire results.
            var collapsedJoints = _shapingWire.FixDirections();

            // Create the diagonal concave joints to maintain the main skeleton of the structure.
            foreach (var diagonalSegment in diagonalSegments)
            {
                // A zero offset keeps this joint from counting as a moving neighbour in
                // AssignWireSlots.
                var newJoint = WiringHelpers.FindOrMakeJoint(_shapingWire, diagonalSegment.Item2);
                _shapingWire.Joints.First(s => s == newJoint).UnifiedOffset = new ManhattanShaperOffset(new SMPoint(0, 0), ManhattanShaperOrigin.Segment);

                // FixDirections may have merged either end into another joint, so
                // GetValidJointIfCollapsed follows the mapping to the survivor. The new joint is
                // re-resolved after the first Connect for the same reason.
                var firstJoint = ShapingJoint.GetValidJointIfCollapsed(diagonalSegment.Item1.FirstJoint, collapsedJoints);
                if (!firstJoint.AdjacentJoints.Contains(newJoint))
                {
                    firstJoint.Connect(newJoint, collapsedJoints);
                }

                var secondJoint = ShapingJoint.GetValidJointIfCollapsed(diagonalSegment.Item1.SecondJoint, collapsedJoints);
                newJoint = ShapingJoint.GetValidJointIfCollapsed(newJoint, collapsedJoints) as ManhattanShapingJoint;
                if (!secondJoint.AdjacentJoints.Contains(newJoint))
                {
                    secondJoint.Connect(newJoint, collapsedJoints);
                }
            }

            // Need to call again since it is used in CollapseUnconnectedOverlappingJoints
            collapsedJoints = _shapingWire.FixDirections();

            // Move the terminal joints out on the shear segments.
            shearingTerminals.ForEach(
                t => MoveTerminalJoints(_shapingWire.Joints.FirstOrDefault(s => s.Terminal == t), t, false));

            // When shape of the wire changes we need to collapse the joints back together.
            CollapseUnconnectedOverlappingJoints(collapsedJoints);

            // Assign wires to slots if requested.
            if (_assignWiresToSlots)
            {
                // Overlaps are merged before slot assignment; the moving joints handed over were
                // cached before those merges.
                var changes = _wiringBehavior.SimplifyWire(
                    _shapingWire, originalJoins, WireOverlapHandling.Collapse, WireDanglingEndHandling.None);
                jointChanges.AddRange(changes);
                AssignWireSlots(movingJoints, jointChanges);
            }

            // Collapse unnecessary centerpoints.
            _shapingWire.FixDirections();

            #region Remove the bends that cause cycles

            // The wire is exiting a node and immediately re-entering it, so we cannot remove the cycles if they are. 
            // The only option left is to find a new route for the wire.

            var minX = float.MaxValue;
            // The bounding box is taken before simplification and cycle removal, so the rebuild
            // below still knows the wire's extent if those steps reduce it to one joint.
            var maxX = float.MinValue;
            var minY = float.MaxValue;
            var maxY = float.MinValue;
            foreach (var joint in _shapingWire.Joints)
            {
                minX = Math.Min(minX, joint.Point.X);
                minY = Math.Min(minY, joint.Point.Y);
                maxX = Math.Max(maxX, joint.Point.X);
                maxY = Math.Max(maxY, joint.Point.Y);
            }

            // In some very rare scenarios I cannot even find, the offline shaping algo scrunches the wire down 
            // to sinlge a joint. In this case, we want to re-create back the wire and move it a bit, as indicated by the repro from PF79119.
            if (_shapingWire.Joints.Count() > 1)
            {
                // Only joints that became dangling during this call are handed over; joints
                // dangling on entry are left alone.
                var danglingJoints = ((ShapingWire)_shapingWire).Joints.Where(j => j.Dangling && !existingDanglingJoints.Contains(j)).ToList();
                var changes = _wiringBehavior.SimplifyWire(
                    _shapingWire, originalJoins, danglingJoints, WireOverlapHandling.Collapse, WireDanglingEndHandling.None);
                jointChanges.AddRange(changes);

                // Remove the cycles only if it is requested.
                if (removeCycles)
                {
                    // Get all of the joints that were created by the shaping algorithm.
                    var createdJoints =
                        _shapingWire.Joints.Where(j => !originalPoints.Contains(j.Point))
                            .Cast<IWireJointAlgorithmInfo>()
                            .ToList();

                    _wiringBehavior.RemoveCycles(_shapingWire, WireDanglingEndHandling.None, createdJoints, true);
                }

                // Cleanup any joints that did not get connected to the wire.
                CleanupJoints(existingDanglingJoints);

                // This second pass merges whatever CleanupJoints just connected.
                jointChanges.AddRange(_wiringBehavior.SimplifyWire(
                   _shapingWire, originalJoins, danglingJoints, WireOverlapHandling.Collapse, WireDanglingEndHandling.None));
            }
            // Also runs when the block above cut the wire down to one joint. A two-joint wire is
            // rebuilt from the remaining joint, or from a new joint at the box's top-left when
            // none remains.
            if (_shapingWire.Joints.Count() < 2)
            {
                var anyJoint = _shapingWire.Joints.FirstOrDefault() ?? _shapingWire.MakeJoint(new SMPoint(minX, minY));
                var newPoint = anyJoint.Point;
                var height = maxY - minY;
                var width = maxX - minX;

                // The new segment is at least 20 long and runs along the box's longer side.
                // Example: a box 60 wide and 10 tall gives a horizontal segment of 60. A wire
                // collapsed to one point gives a vertical segment of 20, since ties go vertical.
                var offset = Math.Max(20, Math.Max(height, width));
                var secondPoint = width > height
                    ? new SMPoint(newPoint.X + offset, newPoint.Y)
                    : new SMPoint(newPoint.X, newPoint.Y + offset);

                _shapingWire.MakeJoint(secondPoint, anyJoint);
            }

            #endregion

            return jointChanges;
        }

        #region CollapseUnconnectedOverlappingJoints

        /// <summary>
        /// Some joints will be overlapping, but not connected and should be connected.
        /// </summary>
        /// <param name="collapsedJoints">The joints that are collapsed.</param>
        private void CollapseUnconnectedOverlappingJoints(IList<Mapping<ShapingJoint>> collapsedJoints)
        {
            // Terminal joints are never merged here. Points are compared exactly, which relies on
            // RoundJointPoints.
            var joints = _shapingWire.Joints.Where(j => !j.Terminating).ToArray();
            var handledJoints = new HashSet<ShapingJoint>();

            foreach (var joint in joints.Where(j => !handledJoints.Contains(j)))
            {
                handledJoints.Add(joint);
                // The outer joint is marked handled before the inner scan, so each pair is linked
                // once.
                foreach (var j in joints.Where(j => !handledJoints.Contains(j) && (j.Point == joint.Point && !j.IsAdjacent(joint))))
                {
                    // Both ends are resolved through collapsedJoints, since earlier merges may
                    // have replaced them.
                    var joint1 = ShapingJoint.GetValidJointIfCollapsed(joint, collapsedJoints);
                    var joint2 = ShapingJoint.GetValidJointIfCollapsed(j, collapsedJoints);
                    joint2.Connect(joint1, collapsedJoints);
                }
            }
        }

        #endregion

        #region CleanupJoints

        /// <summary>
        /// The CleanupJoints function is used to
        /// remove all of the unconnected joints and connect up the hanging joints.
        /// Algorithm: CleanupJoints()
        /// </summary>
        private bool CleanupJoints(HashSet<ShapingJoint> existingDanglingJoints)
        {
            var movedJoints = false;

            // Delete all of the unconnected joints.
            var unconnectedJoints = _shapingWire.Joints.ToList().Where(j => !j.AdjacentJoints.Any()).ToList();
            // Joints without neighbours: non-terminal ones are deleted, terminal ones are
            // reattached below.
            foreach (var joint in unconnectedJoints)
            {
                if (!joint.Terminating)
                {
                    _shapingWire.DeleteJoint(joint);
                    continue;
                }

                // If the joint is terminating, link it up with some other joint.
                // Need to check for the terminal joint case where the wire was scrunched down to a single joint.
                var distanceToJoint = float.MaxValue;
                ShapingJoint closestJoint = null;
                var connectOtherTerminalJoint = true;
                // A wire consisting of this one joint leaves it unconnected, and the assert passes
                // because no link is expected.
                if (_shapingWire.Joints.Count() > 1)
                {
                    foreach (var mergingJoint in _shapingWire.Joints.Where(j => j != joint))
                    {
                        // The first joint sharing an X or a Y in enumeration order is joined
                        // directly, even if it is not the nearest.
                        if (joint.Point.X == mergingJoint.X ||
                            joint.Point.Y == mergingJoint.Y)
                        {
                            connectOtherTerminalJoint = false;
                            joint.Connect(mergingJoint, new List<Mapping<ShapingJoint>>());
                            break;
                        }

                        var distance = WiringHelpers.GetManhattanDistance(mergingJoint.Point, joint.Point);
                        if (distance < distanceToJoint)
                        {
                            distanceToJoint = distance;
                            closestJoint = mergingJoint;
                        }
                    }
                }
                else
                {
                    connectOtherTerminalJoint = false;
                }

                Log.Assert(1598177635u, closestJoint != null || !connectOtherTerminalJoint, "Not all joints are connected!");
                if ((closestJoint != null) && connectOtherTerminalJoint)
                {
                    // Create a joint with the X/Y from the closet joint or terminal joint.
                    var pivotX = Math.Abs(joint.X - closestJoint.X) < Math.Abs(joint.Y - closestJoint.Y) ? closestJoint.X : joint.X;
                    var pivotY = Math.Abs(joint.X - closestJoint.X) < Math.Abs(joint.Y - closestJoint.Y) ? joint.Y : closestJoint.Y;

                    var pivotMergeJoint = WiringHelpers.FindOrMakeJoint(_shapingWire, new SMPoint(pivotX, pivotY));

                    pivotMergeJoint.Connect(closestJoint, new List<Mapping<ShapingJoint>>()).Connect(joint, new List<Mapping<ShapingJoint>>());
                    movedJoints = true;
                }
            }

            // Delete all of the old joints
            while (_shapingWire.Joints.Any(j => j.Dangling && !existingDanglingJoints.Contains(j)))
            {
                foreach (var joint in
                    _shapingWire.Joints.Where(j => j.Dangling && !existingDanglingJoints.Contains(j)).ToList())
                {
                    _shapingWire.DeleteJoint(joint);
                }
            }

            return movedJoints;
        }

        #endregion

        #region RoundJointPoints

        /// <summary>
        /// Rounds up all of the joint values so that we can avoid any floating point math errors
        /// when attempting to use equality between floats.
        /// </summary>
        private static void RoundJointPoints(ShapingWire wire)
        {
            const int decimalPoints = 2; // Rounding to two decimal places. If we rounded to
            // the nearest whole number, grid snapping might not work for larger diagrams.

            foreach (var joint in wire.Joints)
            {
                // Going through decimal rounds the decimal value, and AwayFromZero turns 10.125
                // into 10.13 where banker's rounding would give 10.12. The cast back to float
                // means exact equality later holds only between points rounded this way.
                var x = (float)Math.Round((decimal)joint.Point.X, decimalPoints, MidpointRounding.AwayFromZero);
                var y = (float)Math.Round((decimal)joint.Point.Y, decimalPoints, MidpointRounding.AwayFromZero);

                // Only joints whose value changed are reassigned.
                if (x != joint.Point.X || y != joint.Point.Y)
                {
                    joint.Point = new SMPoint(x, y);
                }
            }
        }

        #endregion

        #region AssignWireSlots

        private void AssignWireSlots(IEnumerable<ManhattanShapingJoint> allShapers, List<SimplifyShapingJointChange> jointChanges)
        {
            // Slot numbers per terminal. GetWireSlotOffset fills this cache, and later calls reuse
            // it unless they force a direction.
            var wireSlotDictionary = new Dictionary<ShapingTerminal, float>();

            // Assigns a slot to each terminal on the wire with wireable end points of the structure.

            var terminals = _shapingWire.Terminals.ToList();
            // owners starts as every distinct node the wire touches and is reduced below to nodes
            // with no moving terminal. Those remain obstacles for NormalizeWireSlot and for wall
            // building; allOwners is a separate copy.
            var owners =
                terminals.Select(terminal => GetNode(terminal, _shapingWire))
                    .Distinct()
                    .ToList();
            var allOwners = owners.ToList();

            var directOwners = new HashSet<ShapingWireable>();
            var heavyTerminals = new List<ShapingTerminal>();
            var lightTerminals = new List<ShapingTerminal>();
            var skippedTerminals = new List<ShapingTerminal>();
            foreach (var terminal in terminals)
            {
                // A terminal counts as moving if its joint is one of the cached moving joints or
                // any neighbour has a nonzero offset. Otherwise it is skipped and its node stays
                // in owners.
                var shaper = allShapers.FirstOrDefault(j => j == terminal.Joint);
                var hasShaper = shaper != null;
                if (!hasShaper)
                {
                    hasShaper =
                        ((ManhattanShapingJoint)terminal.Joint).ManhattanAdjacentJoints.Any(
                            adj => adj.UnifiedOffset != null && (adj.UnifiedOffset.Point.X != 0 || adj.UnifiedOffset.Point.Y != 0));
                }

                if (!hasShaper)
                {
                    skippedTerminals.Add(terminal);
                    continue;
                }

                // Heavy only when the terminal's own joint moves with a heavy offset; a terminal
                // counted only through a moving neighbour is light.
                if (shaper != null && shaper.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy)
                {
                    heavyTerminals.Add(terminal);
                    directOwners.Add(GetNode(terminal, _shapingWire));
                }
                else
                {
                    lightTerminals.Add(terminal);
                }

                owners.RemoveAll(o => o == GetNode(terminal, _shapingWire));
            }

            // Make sure we always favor heavy terminals over light terminals.
            if (heavyTerminals.Any() && skippedTerminals.Count() == 1)
            {
                lightTerminals.Add(skippedTerminals.First());
                owners.RemoveAll(o => o == GetNode(skippedTerminals.First(), _shapingWire));
            }

            var terminalDifference = heavyTerminals.Count() - lightTerminals.Count();
            // Near-balanced sets are shaped together as heavy. Example: 1 heavy and 1 light
            // (difference 0), or 2 heavy and 1 light (difference 1), become all heavy; 1 heavy and
            // 2 light stay split.
            if (heavyTerminals.Any() && (terminalDifference == 1 || terminalDifference == 0))
            {
                // This preserves the behavior from pre-13.0 release.
                heavyTerminals.AddRange(lightTerminals);
                lightTerminals.Clear();
            }

            // Do not auto-assign the slots on the direct parent node. Deal with this after doing all others.
            foreach (var directOwner in directOwners)
            {
                // Light terminals on a node that already has a heavy terminal join the heavy
                // group, so every end on that node is shaped in the same pass.
                foreach (var terminal in lightTerminals.ToList().Where(t => GetNode(t, _shapingWire) == directOwner))
                {
                    lightTerminals.Remove(terminal);
                    heavyTerminals.Add(terminal);
                }
            }

            #region Assign slots

            var skipTerminals = new HashSet<ShapingTerminal>();
            var retryJoints = new List<ShapingJoint>();
            var forcedMoveDirections = new Dictionary<TerminalSide, HashSet<float>>();
            forcedMoveDirections[TerminalSide.Left] = new HashSet<float>();
            forcedMoveDirections[TerminalSide.Right] = new HashSet<float>();
            forcedMoveDirections[TerminalSide.Top] = new HashSet<float>();
            forcedMoveDirections[TerminalSide.Bottom] = new HashSet<float>();

            // Light pass: extrapolateEdges is false, so the margin is a fixed 5 units and no retry
            // lists are kept.
            lightTerminals
                .ForEach(
                    t =>
                        AddSmartBends((ManhattanShapingJoint)t.Joint, wireSlotDictionary, jointChanges, owners, allOwners, false, skipTerminals, terminals, null, null, forcedMoveDirections, false));
            // The skip set and forced walls are per pass; clearing them lets the heavy pass
            // reshape terminals the light pass already handled.
            skipTerminals.Clear();
            forcedMoveDirections[TerminalSide.Left].Clear();
            forcedMoveDirections[TerminalSide.Right].Clear();
            forcedMoveDirections[TerminalSide.Top].Clear();
            forcedMoveDirections[TerminalSide.Bottom].Clear();

            // allOwners is rebuilt during the heavy pass, since AddSmartBends adds each node it
            // visits.
            allOwners.Clear();

            var tryAgainTerminals = new HashSet<ShapingJoint>();

            // Heavy pass with slot-based margins; terminals that could not be placed collect in
            // tryAgainTerminals.
            heavyTerminals
                .ForEach(
                    t =>
                        AddSmartBends((ManhattanShapingJoint) t.Joint, wireSlotDictionary, jointChanges,owners, allOwners, true, skipTerminals, terminals, retryJoints, tryAgainTerminals, forcedMoveDirections, false));

            // Final retry with useRetryJoints set. retryTerminals is null here, so AddSmartBends
            // cannot add to the set being enumerated.
            tryAgainTerminals
                .ForEach(j => AddSmartBends((ManhattanShapingJoint) j, wireSlotDictionary, jointChanges,owners, allOwners, true, skipTerminals, terminals, retryJoints, null, forcedMoveDirections, true));

            #endregion
        }

        #endregion

        /// <summary>
        /// Adds a bend on the terminal joint.
        /// </summary>
        /// <returns>
        /// Returns false if the operation should be retried.
        /// Returns true if the operation did not need to be retried.
        /// </returns>
        private bool AddSmartBends(ManhattanShapingJoint terminalJoint, IDictionary<ShapingTerminal, float> wireSlotDictionary, List<SimplifyShapingJointChange> jointChanges, IList<ShapingWireable> owners, IList<ShapingWireable> allOwners, bool extrapolateEdges, HashSet<ShapingTerminal> skipTerminals, List<ShapingTerminal> terminals, List<ShapingJoint> retryJoints, HashSet<ShapingJoint> retryTerminals, Dictionary<TerminalSide, HashSet<float>> forcedMoveDirections, bool useRetryJoints)
        {
            var wire = (ManhattanShapingWire)terminalJoint.Wire;
            var node = GetNode(terminalJoint.Terminal, terminalJoint.Wire) as ShapingNode;
            // GetNode returns the border node itself when its structure is on another diagram.
            // Such owners, and any owner that is not a ShapingNode, are queued for retry and
            // reported as needing one.
            if (node == null)
            {
                // If we don't have a physical ShapingNode, then mark it as one to retry.
                retryTerminals?.Add(terminalJoint);

                return false;
            }

            // The node is recorded as an obstacle before the skip check, so a terminal skipped
            // here still blocks later terminals.
            if (!allOwners.Contains(node))
            {
                allOwners.Add(node);
            }

            // Do not shape if this is not applicable.
            if (skipTerminals.Contains(terminalJoint.Terminal))
            {
                return true;
            }

            // Get the bounds of the owner.
            var nodeBoundsInfo = _wiringBehavior.GetNodeBoundsInfo(node);
            var originalNodeBounds = nodeBoundsInfo.Bounds;
            var nodeBounds = nodeBoundsInfo.Bounds;
            var nodeBoundsOverall = nodeBoundsInfo.OverallBounds;

            if (node.Diagram != wire.Diagram)
            {
                // Adorners are not in the same diagram, we have to adjust them to be in the same diagram space.
                var offset = ShapingDiagram.GetOffsetBetweenDiagrams(wire.Diagram, node.Diagram);

                // Both bound copies are shifted by the offset between the two diagrams.
                originalNodeBounds.X = nodeBounds.X = originalNodeBounds.X - offset.X;
                originalNodeBounds.Y = nodeBounds.Y = originalNodeBounds.Y - offset.Y;
            }

            // In the light pass the margin is 5; in the heavy pass it is the slot number times 5,
            // so slot 3 gives 15. NormalizeWireSlot can turn this into 0 when a static node lies
            // in the margin on the terminal's side, or into 1 when there is no owner.
            var wireSlotOffset = extrapolateEdges ? GetWireSlotOffset(wireSlotDictionary, wire, terminalJoint, false, true) * 5 : 5;
            wireSlotOffset = NormalizeWireSlot(wire, wireSlotOffset, terminalJoint.Terminal, owners);
            nodeBounds = nodeBounds.Inflated(wireSlotOffset, wireSlotOffset);
            nodeBoundsOverall = nodeBoundsOverall.Inflated(wireSlotOffset, wireSlotOffset);
            // The margin travels with nodeBoundsInfo to the wall builders.
            nodeBoundsInfo.BoundsMargin = new SMSize(wireSlotOffset, wireSlotOffset);

            var terminalHasHeavyWhisker = terminalJoint.IsOriginal && terminalJoint.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy;

            var jointsToMove = new List<ShapingJoint>();
            var jointsToConnect = new List<ShapingJoint>();
            // Fills jointsToMove (seeded with the terminal joint) and jointsToConnect, and reports
            // whether any part of the wire blocks the node.
            var joinsMoving = GetJointsToMove(terminalJoint, jointsToMove, jointsToConnect, originalNodeBounds, ref nodeBounds, ref nodeBoundsOverall, retryJoints, useRetryJoints, nodeBoundsInfo, terminalHasHeavyWhisker);
            // An already shaped terminal among the joints to move means this slot is taken in
            // place, so the wire is only reconnected.
            var singleInPlaceSlot = jointsToMove.Where(j => j.Terminating).Any(j => skipTerminals.Contains(j.Terminal));

            var collapsedJointsMapping = new List<Mapping<ShapingJoint>>();
            var allOwnerBounds = new List<SMRect>();
            allOwners.Where(o => o != node).ForEach(o => allOwnerBounds.Add(GetNodeBounds(o, _wiringBehavior)));

            // With _avoidSegmentOverlap the margin-inflated bounds are used; otherwise the plain
            // node bounds.
            var segmentsFromNode = GetSegmentsOverlappingNode(node, _avoidSegmentOverlap ? nodeBounds : originalNodeBounds, jointsToMove, jointsToConnect);
            // Segments with both ends inside other nodes' bounds need no work. If every crossing
            // segment is of that kind and nothing must move, the wire keeps its shape.
            var overlappedSegments = segmentsFromNode.Where(segment =>
                allOwnerBounds.Any(b1 => b1.Contains(segment.FirstJoint.Point)) &&
                allOwnerBounds.Any(b2 => b2.Contains(segment.SecondJoint.Point)));


            // No changes to the wire were made. 
            if ((!joinsMoving || singleInPlaceSlot) && overlappedSegments.Count() == segmentsFromNode.Count())
            {
                // Only the joints that should stay attached are reconnected, and any merges are
                // reported as Duplicate changes.
                ConnectJoints(terminalJoint, jointsToConnect, collapsedJointsMapping);
                collapsedJointsMapping.ForEach(j => jointChanges.Add(new SimplifyShapingJointChange(SimplifyJointChangeReason.Duplicate, j.From, j.To)));

                // A terminal that found nothing to move is retried later, unless its slot is
                // already taken in place.
                if (!singleInPlaceSlot && retryTerminals != null)
                {
                    retryTerminals.Add(terminalJoint);
                }

                return singleInPlaceSlot;
            }

            // Marks the terminal as handled for the rest of this pass before any wall is built.
            skipTerminals.Add(terminalJoint.Terminal);

            // One wall per side, all sharing the same bounds, the same collapse mapping and the
            // other nodes' bounds.
            var topWallInfo = new ManhattanShapingBoundaryWallInfo(wire, TerminalSide.Top, nodeBounds, nodeBoundsOverall, nodeBoundsInfo, terminalJoint, collapsedJointsMapping, allOwnerBounds);
            var leftWallInfo = new ManhattanShapingBoundaryWallInfo(wire, TerminalSide.Left, nodeBounds, nodeBoundsOverall, nodeBoundsInfo, terminalJoint, collapsedJointsMapping, allOwnerBounds);
            var bottomWallInfo = new ManhattanShapingBoundaryWallInfo(wire, TerminalSide.Bottom, nodeBounds, nodeBoundsOverall, nodeBoundsInfo, terminalJoint, collapsedJointsMapping, allOwnerBounds);
            var rightWallInfo = new ManhattanShapingBoundaryWallInfo(wire, TerminalSide.Right, nodeBounds, nodeBoundsOverall, nodeBoundsInfo, terminalJoint, collapsedJointsMapping, allOwnerBounds);

            // Moves the terminal's neighbours into walls and deletes interior joints. The
            // terminating joints it places are returned and retried.
            var adjacentJoints = GetAdjacentJointSet(terminalJoint, jointsToMove, nodeBounds, topWallInfo, leftWallInfo, bottomWallInfo, rightWallInfo, jointChanges, retryJoints, useRetryJoints);

            var wallInfos = new List<ManhattanShapingBoundaryWallInfo> { topWallInfo, leftWallInfo, bottomWallInfo, rightWallInfo };

            if (retryTerminals != null)
            {
                retryTerminals.AddRange(adjacentJoints);
            }

            // Static nodes other than this one, margin rectangles included, are passed to the
            // walls as obstacles.
            var ownerBounds = GetAllBounds(owners.Where(o => o != node)).ToList();

            wallInfos.ForEach(w => w.OwnerBounds = ownerBounds);

            // Process the wires that passes through this node, but does not originate from this terminal.
            // This is the wire that we would be cutting off at the joint where we create our whisker.
            ProcessSegmentsToMove(segmentsFromNode, nodeBounds, topWallInfo, leftWallInfo, bottomWallInfo, rightWallInfo);

            // Process the joints that should disappear. That is, joints that no longer need to be there because
            // the set of joints for the adjacent joint of a terminating joint has already been computed.
            var foundTerminalJointInWall = GetTerminalJointsToMove(terminalJoint, jointsToMove, topWallInfo, leftWallInfo, bottomWallInfo, rightWallInfo, originalNodeBounds);

            var forceBuildWall = TerminalSide.Invalid;

            // There is a terminal joint that we want to move. Pull in a wall near that joint, if possible.
            if (foundTerminalJointInWall)
            {
                // A vertical side is only chosen when neither the top nor the bottom wall already
                // holds joints; the same holds for horizontal with left and right.
                var vertical = TerminalSide.Invalid;

                if (!topWallInfo.Joints.Any() && !bottomWallInfo.Joints.Any())
                {
                    // A wall forced earlier in this pass at the same coordinate wins, so
                    // neighbouring terminals bend the same way.
                    if (leftWallInfo.Joints.Any(j => forcedMoveDirections[TerminalSide.Top].Contains(j.Y)) || rightWallInfo.Joints.Any(j => forcedMoveDirections[TerminalSide.Top].Contains(j.Y)))
                    {
                        vertical = TerminalSide.Top;
                    }
                    else if (leftWallInfo.Joints.Any(j => forcedMoveDirections[TerminalSide.Bottom].Contains(j.Y)) || rightWallInfo.Joints.Any(j => forcedMoveDirections[TerminalSide.Bottom].Contains(j.Y)))
                    {
                        vertical = TerminalSide.Bottom;
                    }
                    else
                    {
                        vertical = leftWallInfo.GetBetterMajoritySide(rightWallInfo);

                        // None are a clear majority, but some exist, so pick the closest one.
                        if (vertical == TerminalSide.Invalid)
                        {
                            // Nearest edge, with Hotspot measured from the node's top and margins
                            // included. Example: Hotspot.Y 8, no top margin, height 40 and bottom
                            // margin 10 compare 8 with 42, so Top.
                            var hotspot = terminalJoint.Terminal.Hotspot;

                            var topDistance = hotspot.Y +
                                              (nodeBoundsInfo.HasTopMargin
                                                  ? nodeBoundsInfo.TopMarginBounds.Height
                                                  : 0);
                            var bottomDistance = originalNodeBounds.Height +
                                                 (nodeBoundsInfo.HasBottomMargin
                                                     ? nodeBoundsInfo.BottomMarginBounds.Height
                                                     : 0) - hotspot.Y;

                            vertical = topDistance < bottomDistance ? TerminalSide.Top : TerminalSide.Bottom;
                        }
                    }
                }

                var horizontal = TerminalSide.Invalid;
                if (!leftWallInfo.Joints.Any() && !rightWallInfo.Joints.Any())
                {
                    if (topWallInfo.Joints.Any(j => forcedMoveDirections[TerminalSide.Left].Contains(j.X)) || bottomWallInfo.Joints.Any(j => forcedMoveDirections[TerminalSide.Left].Contains(j.X)))
                    {
                        horizontal = TerminalSide.Left;
                    }
                    else if (topWallInfo.Joints.Any(j => forcedMoveDirections[TerminalSide.Right].Contains(j.X)) || bottomWallInfo.Joints.Any(j => forcedMoveDirections[TerminalSide.Right].Contains(j.X)))
                    {
                        horizontal = TerminalSide.Right;
                    }
                    else
                    {
                        horizontal = topWallInfo.GetBetterMajoritySide(bottomWallInfo);

                        // None are a clear majority, but some exist, so pick the closest one.
                        if (horizontal == TerminalSide.Invalid)
                        {
                            var hotspot = terminalJoint.Terminal.Hotspot;

                            var leftDistance = hotspot.X +
                                               (nodeBoundsInfo.HasLeftMargin ? nodeBoundsInfo.LeftMarginBounds.Width : 0);
                            var rightDistance = originalNodeBounds.Width +
                                                (nodeBoundsInfo.HasRightMargin ? nodeBoundsInfo.RightMarginBounds.Width : 0) - hotspot.X;

                            horizontal = leftDistance < rightDistance ? TerminalSide.Left : TerminalSide.Right;
                        }
                    }
                }

                // When both sides are available, the axis with more heavy terminal shapers wins;
                // ties favour horizontal.
                if (_hasMoreHorizontalShapers)
                {
                    forceBuildWall = horizontal != TerminalSide.Invalid
                        ? horizontal
                        : vertical;
                }
                else
                {
                    forceBuildWall = vertical != TerminalSide.Invalid
                        ? vertical
                        : horizontal;
                }
            }

            // As computed above, we may be forced to move a joint into a wall of the opposite side
            // that we created to push others into. Figure out which wall must be made from the terminal joint.
            switch (forceBuildWall)
            {
                // The choice flips to the opposite side when an earlier terminal of this pass
                // forced that opposite wall at this terminal's coordinate. Example: Right is
                // chosen, but Left was forced at this terminal's X, so Left.
                case TerminalSide.Right :
                    forceBuildWall = forcedMoveDirections[TerminalSide.Left].Contains(terminalJoint.X) ? TerminalSide.Left : forceBuildWall;
                    break;
                case TerminalSide.Left :
                    forceBuildWall = forcedMoveDirections[TerminalSide.Right].Contains(terminalJoint.X) ? TerminalSide.Right : forceBuildWall;
                    break;
                case TerminalSide.Top :
                    forceBuildWall = forcedMoveDirections[TerminalSide.Bottom].Contains(terminalJoint.Y) ? TerminalSide.Bottom : forceBuildWall;
                    break;
                case TerminalSide.Bottom :
                    forceBuildWall = forcedMoveDirections[TerminalSide.Top].Contains(terminalJoint.Y) ? TerminalSide.Top : forceBuildWall;
                    break;
            }

            // Any forced wall switches to slot-based margins, even in the light pass.
            if (!extrapolateEdges && forceBuildWall != TerminalSide.Invalid)
            {
                extrapolateEdges = true;
            }

            wallInfos.ForEach(w => w.ExtrapolateEdges = extrapolateEdges);

            var terminalOnHorizontalSide = terminalJoint.Terminal.Side == TerminalSide.Left || terminalJoint.Terminal.Side == TerminalSide.Right;
            var wallOnHorizontalSide = forceBuildWall == TerminalSide.Top || forceBuildWall == TerminalSide.Bottom;
            var wallOnTopOrLeft = forceBuildWall == TerminalSide.Top || forceBuildWall == TerminalSide.Left;

            // Recalculate the wire slot offset size as needed.
            if (extrapolateEdges && forceBuildWall != TerminalSide.Invalid && terminalOnHorizontalSide == wallOnHorizontalSide)
            {
                nodeBoundsInfo = _wiringBehavior.GetNodeBoundsInfo(node);
                nodeBounds = nodeBoundsInfo.Bounds;
                nodeBoundsOverall = nodeBoundsInfo.OverallBounds;

                wireSlotOffset = GetWireSlotOffset(
                    wireSlotDictionary,
                    wire,
                    terminalJoint,
                    true,
                    wallOnTopOrLeft) * 5;
                wireSlotOffset = NormalizeWireSlot(wire, wireSlotOffset, terminalJoint.Terminal, owners);
                nodeBounds = nodeBounds.Inflated(wireSlotOffset, wireSlotOffset);
                nodeBoundsOverall = nodeBoundsOverall.Inflated(wireSlotOffset, wireSlotOffset);
                nodeBoundsInfo.BoundsMargin = new SMSize(wireSlotOffset, wireSlotOffset);

                wallInfos.ForEach(w => w.UpdateNodeBounds(nodeBounds, nodeBoundsOverall, nodeBoundsInfo));
            }

            if (_avoidSegmentOverlap)
            {
                wallInfos.ForEach(w => w.MakeSafeJointForTerminalJoint());
            }

            // Only the forced wall is marked; ForceBuild is false on the other three.
            wallInfos.ForEach(w => w.ForceBuild = forceBuildWall == w.Side);

            // Sort the wall info by priority.
            wallInfos.Sort();

            // Neighbour links use the fixed variables, so sorting the list does not change which
            // walls are neighbours.
            topWallInfo.UpdateNeighborWalls(leftWallInfo, rightWallInfo, bottomWallInfo);
            leftWallInfo.UpdateNeighborWalls(topWallInfo, bottomWallInfo, rightWallInfo);
            bottomWallInfo.UpdateNeighborWalls(leftWallInfo, rightWallInfo, topWallInfo);
            rightWallInfo.UpdateNeighborWalls(topWallInfo, bottomWallInfo, leftWallInfo);

            // Build up the walls from the joints to make.
            wallInfos.ForEach(w => w.MakeWall());

            // With every wall empty, the first connection is skipped.
            var skipFirstConnection =
                !topWallInfo.Joints.Any() && !leftWallInfo.Joints.Any() && !rightWallInfo.Joints.Any() &&
                !bottomWallInfo.Joints.Any();

            // Connect up the wall joints to each other.
            wallInfos.ForEach(w => w.ConnectJointsToWall(skipFirstConnection));

            // Connect up the wall joints to the neighbor walls.
            wallInfos.ForEach(w => w.ConnectToNeighborWalls(retryJoints, useRetryJoints));

            // Every joint that we might have added above in collapsedJoints may need to have its pull direction recalculated.
            collapsedJointsMapping.ForEach(j => jointChanges.Add(new SimplifyShapingJointChange(SimplifyJointChangeReason.Duplicate, j.From, j.To)));

            // Records the coordinate of the wall just forced, keyed by its side, for the checks
            // above on later terminals of this pass.
            switch (forceBuildWall)
            {
                case TerminalSide.Right:
                    forcedMoveDirections[forceBuildWall].Add(rightWallInfo.ConstantCoordinate);
                    break;
                case TerminalSide.Left:
                    forcedMoveDirections[forceBuildWall].Add(leftWallInfo.ConstantCoordinate);
                    break;
                case TerminalSide.Top:
                    forcedMoveDirections[forceBuildWall].Add(topWallInfo.ConstantCoordinate);
                    break;
                case TerminalSide.Bottom:
                    forcedMoveDirections[forceBuildWall].Add(bottomWallInfo.ConstantCoordinate);
                    break;
            }

            // Reconnection runs after the walls exist, so joints to connect can attach to wall
            // joints reachable from the terminal.
            ConnectJoints(terminalJoint, jointsToConnect, collapsedJointsMapping);

            if (retryTerminals != null)
            {
                // Retry the terminal joints that lie on a wall but were not placed into one.
                var terminalJointsHandled = wallInfos.SelectMany(w => w.Joints.Where(j => j.Terminating)).ToList();
                // Other terminal joints lying on a wall but not placed in one are retried; the
                // current terminal is removed from the retry set since it is done.
                foreach (var terminalJointHandled in wire.Joints.Where(j => j.Terminating && j != terminalJoint && !terminalJointsHandled.Contains(j) && wallInfos.Any(w => w.LiesOn(j))))
                {
                    retryTerminals.Add(terminalJointHandled);
                }

                if (retryTerminals.Contains(terminalJoint))
                {
                    retryTerminals.Remove(terminalJoint);
                }
            }

            // true: this terminal needs no retry.
            return true;
        }

        private static void ProcessSegmentsToMove(IList<ShapingSegment> segmentsToMove, SMRect nodeBounds, ManhattanShapingBoundaryWallInfo topWallInfo, ManhattanShapingBoundaryWallInfo leftWallInfo, ManhattanShapingBoundaryWallInfo bottomWallInfo, ManhattanShapingBoundaryWallInfo rightWallInfo)
        {
            var jointsToDelete = new List<ShapingJoint>();

            foreach (var segment in segmentsToMove)
            {
                var first = segment.FirstJoint;
                var second = segment.SecondJoint;
                // Only segments still on a wire and still linked are handled; earlier cuts can
                // leave stale entries.
                if (first.Wire != null && second.Wire != null && first.IsAdjacent(second))
                {
                    // Endpoints go into walls only when one lies outside the bounds or is a
                    // terminal joint; a segment between two inner joints is only cut.
                    if (!nodeBounds.Contains(first.Point) ||
                        !nodeBounds.Contains(second.Point) ||
                         first.Terminating || second.Terminating)
                    {
                        AddJointToWall(first, segment.Orientation == SpatialOrientation.Horizontal, nodeBounds,
                            topWallInfo,
                            leftWallInfo, bottomWallInfo, rightWallInfo);

                        AddJointToWall(second, segment.Orientation == SpatialOrientation.Horizontal, nodeBounds,
                            topWallInfo,
                            leftWallInfo, bottomWallInfo, rightWallInfo);
                    }

                    // The segment is cut whether or not its ends went into walls.
                    segment.FirstJoint.Disconnect(segment.SecondJoint);
                }
            }

            // Don't delete the joints that are in the path of the walls we're about to build.
            jointsToDelete.RemoveWhere(j => topWallInfo.Joints.Contains(j) ||
                                    bottomWallInfo.Joints.Contains(j) ||
                                    leftWallInfo.Joints.Contains(j) ||
                                    rightWallInfo.Joints.Contains(j));

            jointsToDelete.Distinct().ForEach(j => j.Wire.DeleteJoint(j));
        }

        /// <summary>
        /// Gets the segments that overlap the node, but are not connected to the node.
        /// These segments will be pushed out of the node while shaping.
        /// </summary>
        private IList<ShapingSegment> GetSegmentsOverlappingNode(ShapingNode node, SMRect nodeBounds, IList<ShapingJoint> jointsToMove, IList<ShapingJoint> jointsToConnect)
        {
            var overlappingSegments = new List<ShapingSegment>();
            var segments = GetWireSegments(_shapingWire);

            // These segments will be moved out of the Node's original bounds.
            foreach (var segment in segments)
            {
                // Segments touching a joint already moving or queued for connection are left to
                // those steps.
                if (jointsToMove.Contains(segment.FirstJoint) || jointsToMove.Contains(segment.SecondJoint) || jointsToConnect.Contains(segment.FirstJoint) || jointsToConnect.Contains(segment.SecondJoint))
                {
                    // We expect these segments to be taken care of later.
                    // Do not deal with the if the segment is moving already.
                    continue;
                }
                
                if (!RectIntersectsLine(nodeBounds, segment.FirstJoint.Point, segment.SecondJoint.Point))
                {
                    // Keep going since this segment does not overlap the node.
                    continue;
                }

                // Skip segments that extend out the bounds.
                if (ExtendingOutOfRect(nodeBounds, segment))
                {
                    continue;
                }

                // Do not move segments parallel to the terminal as this will expose a wire left floating inappropriate.
                if (IsSegmentParallelToTerminal(node, nodeBounds, segment.FirstJoint.Terminal, segment.Orientation == SpatialOrientation.Horizontal)
                    || IsSegmentParallelToTerminal(node, nodeBounds, segment.SecondJoint.Terminal, segment.Orientation == SpatialOrientation.Horizontal))
                {
                    continue;
                }

                overlappingSegments.Add(segment);
            }

            return overlappingSegments;
        }

        private static bool ExtendingOutOfRect(SMRect nodeBounds, ShapingSegment segment)
        {
            // Exact comparison. A horizontal segment starting at the rectangle's right edge, or
            // ending at its left edge, only touches it. Example: rect x 0..50 and segment x 50..80
            // touch only at the right edge, so the segment is skipped.
            if (segment.Orientation == SpatialOrientation.Horizontal)
            {
                return nodeBounds.Right == segment.Left || nodeBounds.Left == segment.Right;
            }

            return nodeBounds.Bottom == segment.Top || nodeBounds.Top == segment.Bottom;
        }

        private bool IsSegmentParallelToTerminal(ShapingNode parentNode, SMRect parentNodeBounds, ShapingTerminal wireTerminal, bool isHorizontal)
        {
            // A terminal whose joint already has a neighbour inside the node's bounds is never
            // protected.
            if (wireTerminal == null || wireTerminal.Joint.AdjacentJoints.Any(adj => parentNodeBounds.Contains(adj.Point)))
            {
                return false;
            }

            var nodeOwner = GetNode(wireTerminal, _shapingWire) as ShapingNode;
            var nodeOwnerBounds = nodeOwner == null ? new SMRect() : _wiringBehavior.GetNodeBoundsInfo(nodeOwner).Bounds;
            var terminalOnHorizontalSide = wireTerminal.Side == TerminalSide.Left || wireTerminal.Side == TerminalSide.Right;
            // Protected when the segment runs along the terminal's exit axis and the terminal
            // belongs to this node or to a node overlapping it.
            return isHorizontal == terminalOnHorizontalSide && (nodeOwner == parentNode || (nodeOwner != null && nodeOwnerBounds.Intersects(parentNodeBounds)));
        }

        private IList<ShapingSegment> GetWireSegments(ManhattanShapingWire wire)
        {
            var segmentSet = new HashSet<ShapingSegment>();

            // Each segment is found from both ends; the ordering below gives both visits the same
            // first and second joint.
            foreach (ManhattanShapingJoint joint in wire.Joints)
            {
                foreach (var adjacentJoint in joint.AdjacentJoints)
                {
                    // Order the joints so that the left-most (or, when aligned, the top-most) joint comes first.
                    var invert = joint.X < adjacentJoint.X || (joint.X == adjacentJoint.X && joint.Y <= adjacentJoint.Y);
                    ShapingJoint firstJoint = (invert) ? joint : adjacentJoint;
                    ShapingJoint secondJoint = (!invert) ? joint : adjacentJoint;
                    segmentSet.Add(new ShapingSegment(firstJoint, secondJoint));
                }
            }

            return segmentSet.ToList();
        }

        private static bool RectIntersectsLine(SMRect rect, SMPoint p1, SMPoint p2)
        {
            // Edges count as inside. The test is true when an axis-aligned segment crosses the
            // near edge, crosses the far edge, or lies within. Example: rect x 10..50, y 0..40 and
            // a horizontal segment at y 20 from x 0 to 15 crosses the left edge; one from x 60 to
            // 80 does not.
            var fixedCoordinate = (p1.X == p2.X) ? p1.X : p1.Y;
            var horizontalSegment = p1.Y == p2.Y;

            if (horizontalSegment && fixedCoordinate >= rect.Top && fixedCoordinate <= rect.Bottom)
            {
                var leftCoordinate = Math.Min(p1.X, p2.X);
                var rightCoordinate = Math.Max(p1.X, p2.X);

                if (leftCoordinate <= rect.Left && rightCoordinate >= rect.Left ||
                    leftCoordinate <= rect.Right && rightCoordinate >= rect.Right ||
                    leftCoordinate >= rect.Left && rightCoordinate <= rect.Right)
                {
                    return true;
                }
            }
            else if (!horizontalSegment && fixedCoordinate >= rect.Left && fixedCoordinate <= rect.Right)
            {
                var topCoordinate = Math.Min(p1.Y, p2.Y);
                var bottomCoordinate = Math.Max(p1.Y, p2.Y);

                if (topCoordinate <= rect.Top && bottomCoordinate >= rect.Top ||
                    topCoordinate <= rect.Bottom && bottomCoordinate >= rect.Bottom ||
                    topCoordinate >= rect.Top && bottomCoordinate <= rect.Bottom)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the joints to move around the terminal.
        /// </summary>
        /// <returns>true if at least one terminal joint in count was found, false otherwise.</returns>
        private static bool GetTerminalJointsToMove(ManhattanShapingJoint terminalJoint, IEnumerable<ShapingJoint> jointsToMove, ManhattanShapingBoundaryWallInfo topWallInfo, ManhattanShapingBoundaryWallInfo leftWallInfo, ManhattanShapingBoundaryWallInfo bottomWallInfo, ManhattanShapingBoundaryWallInfo rightWallInfo, SMRect originalNodeBounds)
        {
            bool foundTerminalJointInWall = false;

            foreach (var jointToMove in jointsToMove.Where(j => j.Terminating))
            {
                // We want wires to be overlapping terminals if the side with the
                // terminal does not have any joints on the other side of the node.
                TerminalSide wall = GetMoveableJointWall(originalNodeBounds, jointToMove);

                // Returns true once a terminal joint lands in a wall whose opposite wall already
                // holds joints, the case the caller resolves by forcing a wall.
                switch (wall)
                {
                    case TerminalSide.Bottom:
                        bottomWallInfo.Joints.Add(jointToMove);
                        foundTerminalJointInWall = foundTerminalJointInWall || topWallInfo.Joints.Any();
                        break;
                    case TerminalSide.Top:
                        topWallInfo.Joints.Add(jointToMove);
                        foundTerminalJointInWall = foundTerminalJointInWall || bottomWallInfo.Joints.Any();
                        break;
                    case TerminalSide.Right:
                        rightWallInfo.Joints.Add(jointToMove);
                        foundTerminalJointInWall = foundTerminalJointInWall || leftWallInfo.Joints.Any();
                        break;
                    // The default case covers Left and Invalid.
                    default:
                        leftWallInfo.Joints.Add(jointToMove);
                        foundTerminalJointInWall = foundTerminalJointInWall || rightWallInfo.Joints.Any();
                        break;
                }
            }

            // The shear flag goes on the wall of the terminal being shaped, Left for an Invalid
            // side.
            switch (terminalJoint.Terminal.Side)
            {
                case TerminalSide.Right:
                    rightWallInfo.HasTerminalShear = true;
                    break;
                case TerminalSide.Top:
                    topWallInfo.HasTerminalShear = true;
                    break;
                case TerminalSide.Bottom:
                    bottomWallInfo.HasTerminalShear = true;
                    break;
                default:
                    leftWallInfo.HasTerminalShear = true;
                    break;
            }


            return foundTerminalJointInWall;
        }

        /// <summary>
        /// Gets the currentWall of the given joint.
        /// We want wires to be overlapping terminals if the side with the
        /// terminal does not have any joints on the other side of the node.
        /// </summary>
        private static TerminalSide GetMoveableJointWall(SMRect originalNodeBounds, ShapingJoint jointToMove)
        {
            TerminalSide currentWall = jointToMove.Terminal.Side;

            // Inside the bounds, or beyond its own side, the joint stays with its terminal's side.
            if (WiringHelpers.Encloses(originalNodeBounds, jointToMove.Point))
            {
                return currentWall;
            }

            switch (currentWall)
            {
                case TerminalSide.Bottom:
                    if (originalNodeBounds.Bottom <= jointToMove.Point.Y)
                    {
                        return currentWall;
                    }
                    break;
                case TerminalSide.Top:
                    if (originalNodeBounds.Top >= jointToMove.Point.Y)
                    {
                        return currentWall;
                    }
                    break;
                case TerminalSide.Right:
                    if (originalNodeBounds.Right <= jointToMove.Point.X)
                    {
                        return currentWall;
                    }
                    break;
                default:
                    // Left Terminal
                    if (originalNodeBounds.Left >= jointToMove.Point.X)
                    {
                        return currentWall;
                    }
                    break;
            }

            // Calculate which wall the joint lies furthest beyond.
            var distancesSet = new List<Tuple<float, TerminalSide>>()
            {
                new Tuple<float, TerminalSide>(jointToMove.Point.Y - originalNodeBounds.Bottom, TerminalSide.Bottom),
                new Tuple<float, TerminalSide>(-(jointToMove.Point.Y - originalNodeBounds.Top), TerminalSide.Top),
                new Tuple<float, TerminalSide>(jointToMove.Point.X - originalNodeBounds.Right, TerminalSide.Right),
                new Tuple<float, TerminalSide>(-(jointToMove.Point.X - originalNodeBounds.Left), TerminalSide.Left)
            };

            // The largest distance wins. Example: bounds x 0..100, y 0..50 and a left-terminal
            // joint at (120, 20), not left of x 0, give bottom −30, top −20, right 20, left −120,
            // so Right.
            distancesSet.Sort((a, b) => a.Item1.CompareTo(b.Item1));

            return distancesSet.Last().Item2;
        }

        /// <summary>
        /// Gets the bounds of all of the nodes in the given collection.
        /// </summary>
        /// <param name="elements">The collection of nodes to acquire bounds from.</param>
        /// <returns>The bounds of all of the nodes in the collection.</returns>
        private IEnumerable<SMRect> GetAllBounds(IEnumerable<ShapingWireable> elements)
        {
            // Lazy; each enumeration calls GetNodeBoundsInfo again, so callers materialise it
            // once.
            foreach (var element in elements)
            {
                var node = element as ShapingNode;
                if (node != null && _wiringBehavior != null)
                {
                    // The wiring behavior knows how to return the most accurate bounds for a ShapingNode.
                    var nodeBoundsInfo = _wiringBehavior.GetNodeBoundsInfo(node);
                    yield return nodeBoundsInfo.Bounds;

                    if (nodeBoundsInfo.HasLeftMargin)
                    {
                        yield return nodeBoundsInfo.LeftMarginBounds;
                    }

                    if (nodeBoundsInfo.HasRightMargin)
                    {
                        yield return nodeBoundsInfo.RightMarginBounds;
                    }

                    if (nodeBoundsInfo.HasTopMargin)
                    {
                        yield return nodeBoundsInfo.TopMarginBounds;
                    }

                    if (nodeBoundsInfo.HasBottomMargin)
                    {
                        yield return nodeBoundsInfo.BottomMarginBounds;
                    }
                }
                else
                {
                    // Fall back to just the element bounds.
                    yield return GetNodeBounds(element, _wiringBehavior);
                }
            }
        }

        /// <summary>
        /// Gets the adjacent joints of the terminal joint.
        /// Note: This function assumes that adjacent and parallel lines will not overlap. All of the code that
        /// relies on this function will likely break and fall apart if that constraint is gone. It should be easy
        /// enough to replace the return value of this function so that it is not a simple flat IList though.
        /// </summary>
        /// <param name="terminalJoint">The terminal joint.</param>
        /// <param name="jointsToMove">The joints to move.</param>
        /// <param name="nodeBounds">The node bounds.</param>
        /// <param name="topWallInfo">The buildable top wall info.</param>
        /// <param name="leftWallInfo">The buildable left wall info.</param>
        /// <param name="bottomWallInfo">The buildable bottom wall info.</param>
        /// <param name="rightWallInfo">The buildable right wall info.</param>
        /// <returns>The adjacent joints that are not stationary.</returns>
        private static IEnumerable<ShapingJoint> GetAdjacentJointSet(ShapingJoint terminalJoint, IEnumerable<ShapingJoint> jointsToMove, SMRect nodeBounds, ManhattanShapingBoundaryWallInfo topWallInfo, ManhattanShapingBoundaryWallInfo leftWallInfo, ManhattanShapingBoundaryWallInfo bottomWallInfo, ManhattanShapingBoundaryWallInfo rightWallInfo, List<SimplifyShapingJointChange> jointChanges, List<ShapingJoint> retryJoints, bool useRetryJoints)
        {
            var danglingJoints = new List<ShapingJoint>();

            // Process those joints that should move. That is, joints that must be placed inside the currentWall because
            // they are adjacent to a joint that is going to be placed or are themselves not able to stay put.
            foreach (var jointToMove in jointsToMove)
            {
                // Neighbours that are themselves moving, or are dangling, are not pushed into
                // walls.
                foreach (var adjacentJoint in jointToMove.AdjacentJoints.Where(adjacentJoint => !jointsToMove.Contains(adjacentJoint) && !adjacentJoint.Dangling))
                {
                    // Equal Y means a horizontal segment, which is what AddJointToWall's flag
                    // expects.
                    var jointsAreVerticallyAdjacent = jointToMove.Y == adjacentJoint.Y;
                    var itBelongsInWall = AddJointToWall(adjacentJoint, jointsAreVerticallyAdjacent, nodeBounds, topWallInfo, leftWallInfo, bottomWallInfo, rightWallInfo);
                    // Terminal joints placed in a wall are returned for retry.
                    if (itBelongsInWall && adjacentJoint.Terminating)
                    {
                        danglingJoints.Add(adjacentJoint);
                    }

                    // Retry joints are gathered only outside the retry pass, so that pass does not
                    // extend its own list.
                    if (!useRetryJoints && retryJoints != null && itBelongsInWall)
                    {
                        // We'll want to test these joints again later once we move some other joints out of the way.
                        retryJoints.Add(adjacentJoint as ManhattanShapingJoint);
                    }
                }

                // At this point remove all of the joints that we know should no longer exist.
                foreach (var adjacentJoint in jointToMove.AdjacentJoints)
                {
                    // Only dangling neighbours enclosed in the bounds stay linked; every other
                    // link of a moving joint is cut.
                    if (jointsToMove.Contains(adjacentJoint) || !adjacentJoint.Dangling || !WiringHelpers.Encloses(nodeBounds, adjacentJoint.Point))
                    {
                        jointToMove.Disconnect(adjacentJoint);
                    }
                }

                // Non-terminal moving joints are deleted, with a Clip change mapping each one to
                // the terminal joint.
                if (!jointToMove.Terminating)
                {
                    // This is an internal joint, and will be deleted now.

                    // this will move the wire with this joint IF the joint were to be deleted.
                    jointChanges.Add(new SimplifyShapingJointChange(SimplifyJointChangeReason.Clip, jointToMove, terminalJoint));
                    jointToMove.Disconnect();
                    jointToMove.Wire.DeleteJoint(jointToMove);
                }
            }

            // Remove the joints that have been deleted from the walls.
            leftWallInfo.Joints.RemoveWhere(j => j.Wire == null);
            rightWallInfo.Joints.RemoveWhere(j => j.Wire == null);
            topWallInfo.Joints.RemoveWhere(j => j.Wire == null);
            bottomWallInfo.Joints.RemoveWhere(j => j.Wire == null);
            return danglingJoints;
        }

        /// <summary>
        /// Add the given joint to a given wall.
        /// </summary>
        private static bool AddJointToWall(ShapingJoint joint, bool isHorizontalSegment, SMRect nodeBounds, ManhattanShapingBoundaryWallInfo topWallInfo, ManhattanShapingBoundaryWallInfo leftWallInfo, ManhattanShapingBoundaryWallInfo bottomWallInfo, ManhattanShapingBoundaryWallInfo rightWallInfo)
        {
            // Distances are whole 5-unit steps, truncated toward zero. A joint qualifies for a
            // wall when its step count toward that wall is 0 or less, meaning it lies outside that
            // edge or less than 5 units inside it. Example: with Top 100, Y 104 gives 0 and
            // qualifies for top, while Y 105 gives 1 and does not.
            var distanceAboveTop = (int)((joint.Y - nodeBounds.Top) / 5);
            var distanceBelowBottom = (int)((joint.Y - nodeBounds.Bottom) / 5);
            var distanceLeftOfLeft = (int)((joint.X - nodeBounds.Left) / 5);
            var distanceRightOfRight = (int)((joint.X - nodeBounds.Right) / 5);

            bool movedInToWall;

            // Horizontal segments try top/bottom first, since such a segment is moved vertically;
            // vertical ones try left/right first. The first wall that accepts wins.
            if (isHorizontalSegment)
            {
                movedInToWall = CheckAndAddJoint(topWallInfo, distanceAboveTop, joint);
                movedInToWall = movedInToWall || CheckAndAddJoint(bottomWallInfo, -distanceBelowBottom, joint);
                movedInToWall = movedInToWall || CheckAndAddJoint(leftWallInfo, distanceLeftOfLeft, joint);
                movedInToWall = movedInToWall || CheckAndAddJoint(rightWallInfo, -distanceRightOfRight, joint);
            }
            else
            {
                movedInToWall = CheckAndAddJoint(leftWallInfo, distanceLeftOfLeft, joint);
                movedInToWall = movedInToWall || CheckAndAddJoint(rightWallInfo, -distanceRightOfRight, joint);
                movedInToWall = movedInToWall || CheckAndAddJoint(topWallInfo, distanceAboveTop, joint);
                movedInToWall = movedInToWall || CheckAndAddJoint(bottomWallInfo, -distanceBelowBottom, joint);
            }

            // A joint 5 or more units inside on every side goes to the wall with the fewest steps,
            // and -1 makes CheckAndAddJoint accept it. Example: bounds x 0..100, y 0..50 and joint
            // (15, 30) give left 3, right 17, top 6, bottom 4, so left.
            if (!movedInToWall &&
                distanceLeftOfLeft > 0 && distanceRightOfRight < 0 &&
                distanceAboveTop > 0 && distanceBelowBottom < 0)
            {
                // In this case, the joint isn't directly to the left, right, top, or
                // bottom, but is inside of the rectangle. Pick the one that is closest
                // and strip it to that side.
                var wallDistances = new List<Tuple<float, ManhattanShapingBoundaryWallInfo>>()
                                    {
                                       new Tuple<float, ManhattanShapingBoundaryWallInfo>(Math.Abs(distanceLeftOfLeft), leftWallInfo),
                                       new Tuple<float, ManhattanShapingBoundaryWallInfo>(Math.Abs(distanceRightOfRight), rightWallInfo),
                                       new Tuple<float, ManhattanShapingBoundaryWallInfo>(Math.Abs(distanceAboveTop), topWallInfo),
                                       new Tuple<float, ManhattanShapingBoundaryWallInfo>(Math.Abs(distanceBelowBottom), bottomWallInfo)
                                    };
                wallDistances.Sort((a, b) => a.Item1.CompareTo(b.Item1));

                movedInToWall = CheckAndAddJoint(wallDistances.First().Item2, -1, joint);
            }

            return movedInToWall;
        }

        private static bool CheckAndAddJoint(ManhattanShapingBoundaryWallInfo wallInfo, float diffToWall, ShapingJoint joint)
        {
            // A joint already in the wall is not added again and reports false.
            if (diffToWall <= 0 && !wallInfo.Joints.Contains(joint))
            {
                wallInfo.Joints.Add(joint);
                return true;
            }

            return false;
        }

        private static void ConnectJoints(ManhattanShapingJoint terminalJoint, IEnumerable<ShapingJoint> jointsToConnect,
                                          IList<Mapping<ShapingJoint>> collapsedJoints)
        {
            // Reachability is computed once, so joints linked in this loop do not become targets
            // for later ones.
            var reachableJoints = new HashSet<ShapingJoint>();
            GetReachableJoints(terminalJoint, reachableJoints);

            foreach (var joint in jointsToConnect.Where(j => !reachableJoints.Contains(j)).ToList())
            {
                // Nearest by Manhattan distance; the terminal joint is the default and wins ties.
                var closestJoint = FindClosestJoint(reachableJoints, joint, terminalJoint);
                HandleDiagonalConnect(closestJoint, joint as ManhattanShapingJoint, collapsedJoints);
            }
        }

        private static ManhattanShapingJoint FindClosestJoint(IEnumerable<ShapingJoint> wireJoints, ShapingJoint joint, ShapingJoint defaultJoint)
        {
            var closestJoint = defaultJoint;
            var distance = Math.Abs(joint.Point.X - closestJoint.Point.X) +
                           Math.Abs(joint.Point.Y - closestJoint.Point.Y);

            foreach (var x in wireJoints)
            {
                var newDistance = Math.Abs(joint.Point.X - x.Point.X) +
                                  Math.Abs(joint.Point.Y - x.Point.Y);

                if (newDistance < distance)
                {
                    distance = newDistance;
                    closestJoint = x as ManhattanShapingJoint;
                }
            }

            return closestJoint as ManhattanShapingJoint;
        }

        private static void HandleDiagonalConnect(ManhattanShapingJoint joint1, ManhattanShapingJoint joint2, IList<Mapping<ShapingJoint>> collapsedJoints)
        {
            if (joint1.X != joint2.X && joint1.Y != joint2.Y)
            {
                // The corner makes joint1 leave on the axis it does not already use; with a left
                // or right neighbour it leaves vertically. Example: joint1 (0, 0) with a right
                // neighbour and joint2 (30, 20) give corner (0, 20).
                var newPoint = (joint1.ManhattanAdjacentJoints.LeftJoint != null ||
                                joint1.ManhattanAdjacentJoints.RightJoint != null)
                                   ? new SMPoint(joint1.X, joint2.Y)
                                   : new SMPoint(joint2.X, joint1.Y);

                var cornerJoint = WiringHelpers.FindOrMakeJoint(joint1.Wire as ManhattanShapingWire, newPoint);

                WiringHelpers.CheckAndConnect(WiringHelpers.CheckAndConnect(cornerJoint, joint2, collapsedJoints), joint1, collapsedJoints);
            }
            else
            {
                WiringHelpers.CheckAndConnect(joint1, joint2, collapsedJoints);
            }
        }

        private static void GetReachableJoints(ShapingJoint joint, HashSet<ShapingJoint> visitedJoints)
        {
            // Recursive depth-first walk; the visited set stops cycles.
            if (!visitedJoints.Contains(joint))
            {
                visitedJoints.Add(joint);
                joint.AdjacentJoints.ForEach(j => GetReachableJoints(j, visitedJoints));
            }
        }

        /// <summary>
        /// Gets the joints to move.  All joints that are not to be moved, but are connected to the terminal are said to require connection (jointsToConnect).
        /// </summary>
        private bool GetJointsToMove(ShapingJoint terminalJoint, IList<ShapingJoint> jointsToMove, IList<ShapingJoint> jointsToConnect, SMRect originalNodeBounds, ref SMRect nodeBounds, ref SMRect nodeBoundsOverall,
           List<ShapingJoint> retryJoints, bool useRetryJoints, ManhattanWiringBehaviorShapingNodeBoundsInfo nodeBoundsInfo, bool isHeavyShaper)
        {
            var fixJoints = new List<ShapingJoint>();
            var fixJointsToConnect = new List<ShapingJoint>();

            var movingEdge = terminalJoint.Terminal.Side;
            var connectedToLeftOrTop = (movingEdge == TerminalSide.Left || movingEdge == TerminalSide.Top);

            var wiresMoving = false;

            // Make sure we don't connect back to the node we are moving.
            var jointsConsidered = new List<ShapingJoint> { terminalJoint };
            jointsToMove.Add(terminalJoint);

            // Sometimes we stop making joints before we can connect all of the slot joints.
            // This check helps us know when to just give up.
            var numTerminalsOnConnectedWire = terminalJoint.Wire.Terminals.Count();

            //optimization: calling anynonzero margins is quite expensive when called repeatedly
            var hasMargins = nodeBoundsInfo.HasBottomMargin || nodeBoundsInfo.HasLeftMargin || nodeBoundsInfo.HasRightMargin || nodeBoundsInfo.HasTopMargin;
            // jointsConsidered grows inside the loop, so this is a breadth-first walk over joints
            // in the node's row or column band.
            for (int i = 0; i < jointsConsidered.Count; i++)
            {
                var jointToConsider = jointsConsidered[i];

                var jointNeedsMoving = FindIfJointNeedsMoving(terminalJoint, jointsToMove, jointsToConnect,
                    originalNodeBounds, ref nodeBounds,
                    jointToConsider, connectedToLeftOrTop, movingEdge, jointsConsidered, isHeavyShaper);

                // Once every other terminal is queued for connection, the search stops and reports
                // that nothing moves. Example: a wire with 3 terminals stops when 2 are queued.
                if (numTerminalsOnConnectedWire == jointsToConnect.Count() + 1)
                {
                    wiresMoving = false;
                    break;
                }

                wiresMoving = wiresMoving || jointNeedsMoving;

                //keep going to calculate possible margin moves if we aren't exiting the loop already
                //hasmargins is an optimization to avoid this expensive call unless we need it.
                if (hasMargins && !jointNeedsMoving)
                {
                    // Second check against the margin-inclusive overall bounds into separate
                    // lists. A null jointsConsidered keeps it from widening the walk.
                    FindIfJointNeedsMoving(
                        terminalJoint, fixJoints, fixJointsToConnect, originalNodeBounds, ref nodeBoundsOverall,
                        jointToConsider, connectedToLeftOrTop, movingEdge, null, isHeavyShaper);
                }

                // On the last index, retry joints are appended. Distinct keeps first occurrences,
                // so the loop ends once nothing new is added.
                if (useRetryJoints && i == jointsConsidered.Count - 1)
                {
                    jointsConsidered.AddRange(retryJoints);
                    jointsConsidered = jointsConsidered.Distinct().ToList();
                }
            }

            // Joints found only against the margins are adopted only if a margin crossing is
            // confirmed, which also marks the wire as moving.
            fixJoints.RemoveWhere(jointsToMove.Contains);
            if (fixJoints.Any() && HandlePotentialJointsToMove(jointsToMove, fixJoints, nodeBoundsInfo))
            {
                wiresMoving = true;
                fixJointsToConnect.RemoveWhere(jointsToConnect.Contains);
                jointsToConnect.AddRange(fixJointsToConnect);
            }

            return wiresMoving;
        }

        private bool HandlePotentialJointsToMove(IList<ShapingJoint> jointsToMove, IList<ShapingJoint> potentialJointsToMove, ManhattanWiringBehaviorShapingNodeBoundsInfo nodeBoundsInfo)
        {
            if (nodeBoundsInfo == null || (!nodeBoundsInfo.HasLeftMargin && !nodeBoundsInfo.HasRightMargin && !nodeBoundsInfo.HasTopMargin && !nodeBoundsInfo.HasBottomMargin))
            {
                return false;
            }

            bool foundJoints = false;
            // Count is re-read each iteration, so neighbours appended below are examined too,
            // following the chain outward.
            for (int i = 0; i < potentialJointsToMove.Count; i++)
            {
                ShapingJoint joint = potentialJointsToMove[i];
                foreach (var adjacentJoint in joint.AdjacentJoints.Where(j => !jointsToMove.Contains(j)))
                {
                    if (AlgorithmHelpers.DoesIntersect(joint.Point, adjacentJoint.Point, nodeBoundsInfo.LeftMarginBounds, false) ||
                        AlgorithmHelpers.DoesIntersect(joint.Point, adjacentJoint.Point, nodeBoundsInfo.RightMarginBounds, false) ||
                        AlgorithmHelpers.DoesIntersect(joint.Point, adjacentJoint.Point, nodeBoundsInfo.TopMarginBounds, true) ||
                        AlgorithmHelpers.DoesIntersect(joint.Point, adjacentJoint.Point, nodeBoundsInfo.BottomMarginBounds, true)
                        )
                    {
                        jointsToMove.Add(joint);
                        potentialJointsToMove.Add(adjacentJoint);
                        foundJoints = true;
                    }
                }
            }

            return foundJoints;
        }

        /// <summary>
        /// Determines if a joint needs moving when performing a smart bend
        /// </summary>
        /// <param name="jointsToMove">The joints to eventually move outside the bounds</param>
        /// <param name="jointsConnected">The joints that are connected to the terminal joint</param>
        /// <param name="jointsConsidered">The joints that are adjacent possibly to the joint to move</param>
        /// <param name="connectedToLeftOrTop">indicates whether the terminal joint is on the left or top side</param>
        /// <param name="originalNodeBounds">where the nodes bounds are before making a normal Manhattan Whisker</param>
        /// <param name="nodeBounds">where the nodes bounds are accounting for some additional distance from the node</param>
        private bool FindIfJointNeedsMoving(ShapingJoint terminalJoint, IList<ShapingJoint> jointsToMove, IList<ShapingJoint> jointsConnected,
            SMRect originalNodeBounds, ref SMRect nodeBounds, ShapingJoint joint,
            bool connectedToLeftOrTop, TerminalSide connectedSide, List<ShapingJoint> jointsConsidered, bool isHeavyShaper)
        {
            var wire = terminalJoint.Wire;
            var needsToMove = false;
            var numTerminalsOnConnectedWire = terminalJoint.Wire.Terminals.Count();
            // Lazy filter: joints added to jointsToMove during this loop are skipped when reached
            // later.
            var safeAdjacentJoins = joint.AdjacentJoints.Where(j => !jointsToMove.Contains(j) && !j.Dangling);
            foreach (var adjacentJoint in safeAdjacentJoins)
            {
                var jointToConsider = adjacentJoint;
                if (jointsConsidered != null && !jointsConsidered.Contains(jointToConsider))
                {
                    // Only neighbours within the node's column (X strictly between left and right)
                    // or its row are added to the walk.
                    if ((jointToConsider.X > nodeBounds.Left && jointToConsider.X < nodeBounds.Right) || jointToConsider.Y > nodeBounds.Top && jointToConsider.Y < nodeBounds.Bottom)
                    {
                        jointsConsidered.Add(jointToConsider);
                    }
                }

                // Is the next joint inside of the node?
                bool insideNode = WiringHelpers.Encloses(nodeBounds, adjacentJoint.Point);

                // Is this segment blocking a wall we will build?
                var fixedCoordinate = (joint.X == adjacentJoint.X) ? joint.X : joint.Y;
                // For a vertical segment the fixed coordinate is X, checked against Left..Right,
                // with Top as hoist and Bottom as escape. A horizontal segment uses Y against
                // Top..Bottom, with Left and Right.
                var lowerBound = (joint.X == adjacentJoint.X) ? nodeBounds.Left : nodeBounds.Top;
                var upperBound = (joint.X == adjacentJoint.X) ? nodeBounds.Right : nodeBounds.Bottom;
                if (!insideNode && fixedCoordinate > lowerBound && fixedCoordinate < upperBound)
                {
                    // For a terminal joint whose segment leaves along its exit axis, only the
                    // neighbour's coordinate counts, so the terminal's own stub never triggers a
                    // move.
                    var min = (joint.X == adjacentJoint.X) ? adjacentJoint.Y : adjacentJoint.X;
                    var max = (joint.X == adjacentJoint.X) ? adjacentJoint.Y : adjacentJoint.X;

                    if (!joint.Terminating || IsSegmentOrthogonalToTerminal(joint.Terminal, joint, adjacentJoint))
                    {
                        // Only update the min-max coordinates if the segment isn't the terminating piece of a node.
                        min = (joint.X == adjacentJoint.X) ? Math.Min(joint.Y, adjacentJoint.Y) : Math.Min(joint.X, adjacentJoint.X);
                        max = (joint.X == adjacentJoint.X) ? Math.Max(joint.Y, adjacentJoint.Y) : Math.Max(joint.X, adjacentJoint.X);
                    }

                    var hoistCoordinate = (joint.X == adjacentJoint.X) ? nodeBounds.Top : nodeBounds.Left;
                    var escapeCoordinate = (joint.X == adjacentJoint.X) ? nodeBounds.Bottom : nodeBounds.Right;

                    // For right or bottom terminals, any part of the segment before the escape
                    // edge blocks; for left or top terminals, any part past the hoist edge blocks.
                    // Example: right terminal, bounds x 0..100, y 0..50, vertical segment at x 60
                    // from y −30 to 20. Its min −30 < 50, so it needs moving.
                    if ((!connectedToLeftOrTop && min < escapeCoordinate) ||
                        (connectedToLeftOrTop && max > hoistCoordinate))
                    {
                        needsToMove = true;
                        if ((connectedToLeftOrTop ? max - escapeCoordinate : hoistCoordinate - min) > 0f)
                        {
                            insideNode = true;
                            switch (connectedSide)
                            {
                                case TerminalSide.Right:
                                    nodeBounds = new SMRect(new SMPoint(Math.Min(nodeBounds.Left, min), nodeBounds.Top),
                                        nodeBounds.BottomRight());
                                    break;
                                case TerminalSide.Left:
                                    nodeBounds = new SMRect(nodeBounds.TopLeft(), 
										new SMPoint(Math.Max(max, nodeBounds.Right),nodeBounds.Bottom));
                                    break;
                                case TerminalSide.Top:
                                    nodeBounds = new SMRect(nodeBounds.TopLeft(), 
										new SMPoint(nodeBounds.Right, Math.Max(max, nodeBounds.Bottom)));
                                    break;
                                case TerminalSide.Bottom:
                                    nodeBounds = new SMRect(new SMPoint(nodeBounds.Left, Math.Min(nodeBounds.Top, min)),
                                        nodeBounds.BottomRight());
                                    break;
                            }
                        }
                    }
                }

                if (!insideNode)
                {
                    //for a heavy shaper, we can't have the node be in our path, so no need to evaluate the rest
                    if ((joint == terminalJoint && isHeavyShaper) || !jointsToMove.Contains(joint))
                    {
                        // The segment also blocks when its fixed coordinate is strictly inside the
                        // bounds and it straddles an edge. The terminal's own segment along its
                        // exit axis is exempt, and dangling joints never count.
                        var pointA = new SMPoint(Math.Min(joint.X, adjacentJoint.X), Math.Min(joint.Y, adjacentJoint.Y));
                        var pointB = new SMPoint(Math.Max(joint.X, adjacentJoint.X), Math.Max(joint.Y, adjacentJoint.Y));

                        if (pointA.Y == pointB.Y)
                        {
                            insideNode = (!(connectedSide == TerminalSide.Top || connectedSide == TerminalSide.Bottom)
                                          && joint == terminalJoint)
                                             ? false
                                             : ((pointA.Y > nodeBounds.Top && pointB.Y < nodeBounds.Bottom) &&
                                                ((pointA.X < nodeBounds.Right && pointB.X > nodeBounds.Right) ||
                                                 (pointA.X < nodeBounds.Left && pointB.X > nodeBounds.Left)));
                        }
                        else
                        {
                            insideNode = (!(connectedSide == TerminalSide.Left || connectedSide == TerminalSide.Right)
                                          && joint == terminalJoint)
                                             ? false
                                             : ((pointA.X > nodeBounds.Left && pointB.X < nodeBounds.Right) &&
                                                ((pointA.Y < nodeBounds.Bottom && pointB.Y > nodeBounds.Bottom) ||
                                                 (pointA.Y < nodeBounds.Top && pointB.Y > nodeBounds.Top)));
                        }

                        insideNode = insideNode && !joint.Dangling;

                        // When such a crossing is found, the joint on this side, not the
                        // neighbour, is the one queued to move.
                        if (insideNode && joint != terminalJoint)
                        {
                            jointToConsider = joint;
                        }
                    }
                }

                bool forceAdd = false;

                if (insideNode)
                {
                    // The terminal shaper should always connect to another anchor 
                    // point or the opposite terminal shaper.
                    if (jointToConsider.Terminating && jointToConsider.Terminal.Wireable != terminalJoint.Terminal.Wireable)
                    {
                        // Terminals of other nodes are connected to rather than moved, unless the
                        // two face each other. Facing terminals are still connected when the other
                        // end is a border node or the other node straddles this node's side.
                        bool connectToTermOrAnchor = !AreOppositeTerminalJoints(terminalJoint, jointToConsider);

                        if (!connectToTermOrAnchor)
                        {
                            var node = GetNode(jointToConsider.Terminal, wire);
                            connectToTermOrAnchor = node is ShapingBorderNode;

                            if (!connectToTermOrAnchor)
                            {
                                var structure = node as ShapingNode;
                                if (structure != null)
                                {
                                    var bounds = _wiringBehavior.GetNodeBounds(structure);
                                    connectToTermOrAnchor = !IsSideFree(connectedSide, originalNodeBounds, bounds);

                                    // When that side is free, a heavy shaper moves the other
                                    // terminal joint as well.
                                    forceAdd = !connectToTermOrAnchor && isHeavyShaper;
                                }
                            }
                        }

                        if (connectToTermOrAnchor)
                        {
                            jointsConnected.Add(jointToConsider);

                            // Every other terminal of the wire is queued for connection, so there
                            // is nothing left to search.
                            if (numTerminalsOnConnectedWire == jointsConnected.Count() + 1)
                            {
                                break;
                            }

                            continue;
                        }
                    }

                    // The next joint is not anchored point. Pull in the joint and repeat the algorithm.
                    var jointInOriginalNodeBounds = WiringHelpers.Encloses(originalNodeBounds, jointToConsider.Point);

                    // A non-terminal joint inside the original bounds is left in place when its
                    // other neighbours are all terminal joints inside those bounds.
                    if (!jointToConsider.Terminating && jointInOriginalNodeBounds)
                    {
                        // If the only joints further along are terminating joints inside the node, it is safe to skip them.
                        if (!jointToConsider.AdjacentJoints.Any(j => !j.Terminating || !WiringHelpers.Encloses(originalNodeBounds, j.Point)))
                        {
                            continue;
                        }
                    }

                    // Terminal joints are only queued to move when forced.
                    if ((!jointToConsider.Terminating || forceAdd) && !jointsToMove.Contains(jointToConsider))
                    {
                        jointsToMove.Add(jointToConsider);
                        needsToMove = true;
                    }
                }
            }
            return needsToMove;
        }

        /// <summary>
        /// Determines if the line between the two joints is orthogonal to the terminal.
        /// </summary>
        private bool IsSegmentOrthogonalToTerminal(ShapingTerminal terminal, ShapingJoint joint, ShapingJoint adjacentJoint)
        {
            if (terminal == null)
            {
                return false;
            }

            // JointEqual tolerance. True when a horizontal segment leaves a top/bottom terminal or
            // a vertical one leaves a left/right terminal; a null terminal gives false.
            var horizontalJointAlignment = WireJoint.JointEqual(joint.Y, adjacentJoint.Y);
            var terminalSide = terminal.Side;

            return (horizontalJointAlignment &&
                    (terminalSide == TerminalSide.Top || terminalSide == TerminalSide.Bottom)) ||
                   (!horizontalJointAlignment &&
                    (terminalSide == TerminalSide.Left || terminalSide == TerminalSide.Right));
        }

        private bool IsSideFree(TerminalSide side, SMRect nodeBounds, SMRect otherNodeBounds)
        {
            // A side is blocked only when the other rectangle straddles that edge and overlaps the
            // node on the other axis. Example: left edge at x 100 and another node at x 80..120
            // overlapping in Y is blocked; one at x 100..150 leaves it free. Invalid sides are
            // never free.
            switch (side)
            {
                case TerminalSide.Left:
                    return nodeBounds.Left >= otherNodeBounds.Right ||
                           nodeBounds.Left <= otherNodeBounds.Left ||
                           nodeBounds.Bottom <= otherNodeBounds.Top ||
                           nodeBounds.Top >= otherNodeBounds.Bottom;

                case TerminalSide.Top:
                    return nodeBounds.Top >= otherNodeBounds.Bottom ||
                           nodeBounds.Top <= otherNodeBounds.Top ||
                           nodeBounds.Right <= otherNodeBounds.Left ||
                           nodeBounds.Left >= otherNodeBounds.Right;

                case TerminalSide.Right:
                    return nodeBounds.Right >= otherNodeBounds.Right ||
                           nodeBounds.Right <= otherNodeBounds.Left ||
                           nodeBounds.Bottom <= otherNodeBounds.Top ||
                           nodeBounds.Top >= otherNodeBounds.Bottom;

                case TerminalSide.Bottom:
                    return nodeBounds.Bottom >= otherNodeBounds.Bottom ||
                           nodeBounds.Bottom <= otherNodeBounds.Top ||
                           nodeBounds.Right <= otherNodeBounds.Left ||
                           nodeBounds.Left >= otherNodeBounds.Right;

                default:
                    return false;
            }
        }

        private bool AreOppositeTerminalJoints(ShapingJoint joint1, ShapingJoint joint2)
        {
            var terminalSide1 = joint1.Terminal.Side;
            var joint1P = joint1.Point;
            var terminalSide2 = joint2.Terminal.Side;
            var joint2P = joint2.Point;

            // True when either joint lies at least 10 units behind the other's exit direction.
            // Example: a left terminal at x 100 and the other joint at x 115 differ by 15 ≥ 10, so
            // true.
            if (terminalSide1 == TerminalSide.Left && (joint2P.X - joint1P.X) >= 10)
                return true;
            if (terminalSide1 == TerminalSide.Top && (joint2P.Y - joint1P.Y) >= 10)
                return true;
            if (terminalSide1 == TerminalSide.Right && (joint1P.X - joint2P.X) >= 10)
                return true;
            if (terminalSide1 == TerminalSide.Bottom && (joint1P.Y - joint2P.Y) >= 10)
                return true;
            if (terminalSide2 == TerminalSide.Left && (joint1P.X - joint2P.X) >= 10)
                return true;
            if (terminalSide2 == TerminalSide.Top && (joint1P.Y - joint2P.Y) >= 10)
                return true;
            if (terminalSide2 == TerminalSide.Right && (joint2P.X - joint1P.X) >= 10)
                return true;
            if (terminalSide2 == TerminalSide.Bottom && (joint2P.Y - joint1P.Y) >= 10)
                return true;

            return false;
        }

        private static float NormalizeWireSlot(ShapingWire wire, float wireSlotOffset, ShapingTerminal connectedTerminal, IEnumerable<ShapingWireable> owners)
        {
            var owner = GetNode(connectedTerminal, wire);
            // A terminal without an owner gets 1, not 0.
            if (owner == null)
            {
                return 1;
            }
            
            var originalBounds = GetNodeBounds(owner, wire.GetWiringBehavior() as ManhattanWiringBehavior);

            // The all-round inflation applies only to Invalid sides; otherwise it is replaced by a
            // strip toward the terminal's side.
            var inflatedRect = originalBounds.Inflated(wireSlotOffset, wireSlotOffset);
            switch (connectedTerminal.Side)
            {
                case TerminalSide.Right:
                    inflatedRect = new SMRect(originalBounds.X, originalBounds.Y, originalBounds.Width + wireSlotOffset, originalBounds.Height);
                    break;
                case TerminalSide.Left:
                    inflatedRect = new SMRect(originalBounds.X - wireSlotOffset, originalBounds.Y, originalBounds.Width + wireSlotOffset, originalBounds.Height);
                    break;
                case TerminalSide.Top:
                    inflatedRect = new SMRect(originalBounds.X, originalBounds.Y - wireSlotOffset, originalBounds.Width, originalBounds.Height + wireSlotOffset);
                    break;
                case TerminalSide.Bottom:
                    inflatedRect = new SMRect(originalBounds.X, originalBounds.Y, originalBounds.Width, originalBounds.Height + wireSlotOffset);
                    break;
            }

            // Any other static owner touching the strip drops the margin to 0. Example: a right
            // terminal on a node x 0..100 with offset 10 reaches x 110, so an owner starting at x
            // 105 gives 0.
            if (owners.Where(o => o != owner).Any(
                owner1 =>
                GetNodeBounds(owner1, wire.GetWiringBehavior() as ManhattanWiringBehavior).Intersects(
                    inflatedRect)))
            {
                return 0;
            }

            return wireSlotOffset;
        }

        private static float GetWireSlotOffset(IDictionary<ShapingTerminal, float> wireSlotDictionary, ShapingWire wire, ShapingJoint terminalJoint, bool forceSlotDirection, bool assignSlotsTopDown)
        {
            // Returns a slot number, not a distance; callers multiply it by 5.
            if (!terminalJoint.Terminating)
            {
                return 1;
            }

            var terminalOwner = terminalJoint.Terminal.Wireable;
            var border = terminalOwner as ShapingBorderNode;
            if (border != null)
            {
                terminalOwner = border.Structure;
                if (border.Structure.Diagram != wire.Diagram)
                {
                    // A border whose structure is on another diagram always gets slot 1.
                    return 1;
                }
            }

            float wireSlot;
            // A cached slot is reused unless a direction is forced.
            if (!forceSlotDirection && wireSlotDictionary.TryGetValue(terminalJoint.Terminal, out wireSlot))
            {
                return wireSlot;
            }

            var originalTerminalSide = terminalJoint.Terminal.Side;
            // Numbering starts at 2 for border nodes and at 1 otherwise.
            int totalWireSlotsInDirection = (border) != null ? BorderWireableSlots : DefaultWireableSlots;
            var horizontalWiring = originalTerminalSide == TerminalSide.Left || originalTerminalSide == TerminalSide.Right;

            var terminalsForSide = terminalOwner.Terminals.Where(t => t.Side == originalTerminalSide);

            // Without forcing, the order defaults to top-down; when forcing, the caller's
            // direction is used.
            assignSlotsTopDown = !forceSlotDirection || assignSlotsTopDown;

            // If we're not forcing the wire slot direction AND we already have terminals connected to this
            // wire, then order the slots based upon the their Y positions on the wire. Otherwise we don't
            // really know any better, so just fall back to the default behavior, which is to order them top-down or left-right.
            if (!forceSlotDirection)
            {
                var anotherTerminatingJoint =
                    terminalJoint.Wire.Joints.FirstOrDefault(j => j.Terminating && j != terminalJoint);
                if (anotherTerminatingJoint != null)
                {
                    // Example: a left-side terminal at Y 200 with another terminal of the wire at
                    // Y 50 gives top-down order.
                    assignSlotsTopDown = horizontalWiring
                        ? terminalJoint.Point.Y > anotherTerminatingJoint.Point.Y
                        : terminalJoint.Point.X > anotherTerminatingJoint.Point.X;
                }
            }

            var orderedTerminalsForSide = assignSlotsTopDown
                ? horizontalWiring
                    ? terminalsForSide.OrderBy(t => t.Hotspot.Y)
                    : terminalsForSide.OrderBy(t => t.Hotspot.X)
                : horizontalWiring
                    ? terminalsForSide.OrderByDescending(t => t.Hotspot.Y)
                    : terminalsForSide.OrderByDescending(t => t.Hotspot.X);

            var assignedWires = new HashSet<ShapingWire>();
            // Each distinct connected wire earlier in the order takes one slot. Terminals not
            // connected in the source model, or on a wire already counted, are passed over.
            // Example: right-side terminals on wires A, B and this wire, in that order, give A 1,
            // B 2 and this wire 3, which is 15 units.
            foreach (var terminal in orderedTerminalsForSide)
            {
                var connectedWire = terminal.Connected
                    ? terminal.Joint?.Wire
                    : null;

                if (!terminal.ConnectedInSourceModel || assignedWires.Contains(connectedWire))
                {
                    continue;
                }

                // A terminal keeps the smallest slot any call has given it.
                wireSlotDictionary[terminal] = (wireSlotDictionary.TryGetValue(terminal, out wireSlot))
                    ? Math.Min(wireSlot, totalWireSlotsInDirection)
                    : totalWireSlotsInDirection;

                if (terminal.Joint != null && terminal.Joint.Wire == wire)
                {
                    break;
                }

                totalWireSlotsInDirection++;
                assignedWires.Add(connectedWire);
            }
            // If this wire's terminal is not found on the side, the result is one past the last
            // slot handed out.
            return totalWireSlotsInDirection;
        }

        /// <summary>
        /// Finds the joints that need to be separated into vertical and horizontal segments.
        /// </summary>
        private static List<Tuple<ShapingSegment, SMPoint>> FindDiagonalSegmentsAndFixes(ManhattanShapingWire wire)
        {
            var diagonalSegmentList = new List<Tuple<ShapingSegment, SMPoint>>();
            foreach (var shaper in wire.Joints.Where(j => j.IsJointMoving()))
            {
                // Search each joint in the shaper list to see if it is a diagonal.
                var isShaperLimited = shaper.IsLimited;
                foreach (ManhattanShapingJoint adjacentShaper in shaper.ManhattanAdjacentJoints)
                {
                    // Invalid direction means the two joints share neither X nor Y after
                    // ShapeJoints.
                    if (shaper.FindRelativeDirection(adjacentShaper) == AdjacentJointDirection.Invalid)
                    {
                        var adjacentJointPoints = adjacentShaper.Point;
                        var adjacentShaperPointX = adjacentShaper.UnifiedOffset.Point.X;
                        // isHorizonal is true when both joints had the same X before their
                        // offsets, meaning the link was vertical before shaping. Both joints have
                        // already moved, so subtracting the offsets recovers the old X.
                        var isHorizonal = (shaper.X - shaper.UnifiedOffset.Point.X) == (adjacentJointPoints.X - adjacentShaperPointX);

                        SMPoint concavePoint;
                        bool attemptHorizontalBend = isHorizonal && !HasNeighborWithGivenOrientation(adjacentShaper, SpatialOrientation.Horizontal);
                        bool attemptVerticalBend = !isHorizonal && HasNeighborWithGivenOrientation(adjacentShaper, SpatialOrientation.Vertical);
                    

                        // Example: shaper (10, 0) and neighbour (40, 30) give corner (40, 0) when
                        // this branch is taken, horizontal from the shaper and then vertical into
                        // the neighbour; otherwise the corner is (10, 30).
                        if ( attemptHorizontalBend || attemptVerticalBend)
                        {
                            // Make sure that the horizontal lines are horizontal and vertical lines are vertical if they were
                            // horizontal and vertical before the shaping algorithm.
                            concavePoint = new SMPoint(adjacentJointPoints.X, shaper.Y);
                        }
                        else
                        {
                            // If that is not the case, then the concave is made based on whether or not there is a another horizontal
                            // or vertical line already in *that* direction.
                            concavePoint = new SMPoint(shaper.X, adjacentJointPoints.Y);
                        }

                        var adjacentJointIsLimited = adjacentShaper.IsLimited;
                        // When only one end is limited, the axis with the larger offset decides,
                        // and the corner takes the limited joint's coordinate on that axis. When
                        // both offsets point the same way, or one is zero, the limited joint is
                        // the one that moved less.
                        if (isShaperLimited != adjacentJointIsLimited)
                        {
                            // Check the values for the shaper.
                            var absX1 = Math.Max(Math.Abs(shaper.UnifiedOffset.Point.X), Math.Abs(adjacentShaper.UnifiedOffset.Point.X));
                            var absY2 = Math.Max(Math.Abs(shaper.UnifiedOffset.Point.Y), Math.Abs(adjacentShaper.UnifiedOffset.Point.Y));
                            var horizontalComparison = absX1 > absY2;

                            var offsetValue1 = horizontalComparison
                                                   ? shaper.UnifiedOffset.Point.X
                                                   : shaper.UnifiedOffset.Point.Y;
                            var offsetValue2 = horizontalComparison
                                                   ? adjacentShaper.UnifiedOffset.Point.X
                                                   : adjacentShaper.UnifiedOffset.Point.Y;

                            // Check to see if the shapers move in the same direction. In the case where they do we want to find the
                            // one that can stretch the furthest rather than picking the one with the largest offset.
                            var shaperIsLimited = isShaperLimited;
                            if (Math.Sign(offsetValue1) == Math.Sign(offsetValue2) || offsetValue1 == 0 || offsetValue2 == 0)
                            {
                                shaperIsLimited = Math.Abs(offsetValue1) < Math.Abs(offsetValue2);
                            }

                            // Figure out which joint moves further in the same direction.
                            var jointX1 = (shaperIsLimited) ? shaper.X : adjacentJointPoints.X;
                            var jointX2 = (shaperIsLimited) ? adjacentJointPoints.X : shaper.X;
                            var jointY1 = (shaperIsLimited) ? shaper.Y : adjacentJointPoints.Y;
                            var jointY2 = (shaperIsLimited) ? adjacentJointPoints.Y : shaper.Y;

                            // Create a second bend point based on new direction.
                            concavePoint = horizontalComparison ? new SMPoint(jointX1, jointY2) : new SMPoint(jointX2, jointY1);
                        }

                        // Remove the old connection.
                        shaper.Disconnect(adjacentShaper);

                        // Create the point and save the segment.
                        var diagonalSegment = new ShapingSegment(shaper, adjacentShaper);
                        // The link is cut now and rebuilt through the corner by ShapeWire after
                        // FixDirections.
                        diagonalSegmentList.Add(new Tuple<ShapingSegment, SMPoint>(diagonalSegment, concavePoint));
                    }
                }
            }
            return diagonalSegmentList;
        }

        private static bool HasNeighborWithGivenOrientation(ManhattanShapingJoint joint, SpatialOrientation orientation)
        {
            return (orientation == SpatialOrientation.Horizontal && (joint.ManhattanAdjacentJoints.LeftJoint != null || joint.ManhattanAdjacentJoints.RightJoint != null))
                       || (orientation == SpatialOrientation.Vertical && (joint.ManhattanAdjacentJoints.TopJoint != null || joint.ManhattanAdjacentJoints.BottomJoint != null));
        }

        /// <summary>
        /// Take the offsets for a given shaper that must move the join, and actually move the shaper.
        /// Algorithm: ShapeJoints()
        /// </summary>
        /// <param name="wire">The physical wire to be shaped.</param>
        private static void ShapeJoints(ManhattanShapingWire wire)
        {
            foreach (var shaper in wire.Joints)
            {
                // Skip joints that no longer belong to a wire.
                if (shaper.Wire == null)
                {
                    continue;
                }

                // Move the joints with the proper translation vector.
                var offset = shaper.Point;
                // Every joint on a wire must have a UnifiedOffset here. Points move in place and
                // offsets are not cleared.
                offset.X += shaper.UnifiedOffset.Point.X;
                offset.Y += shaper.UnifiedOffset.Point.Y;

                shaper.Point = offset;
            }
        }

        /// <summary>
        /// Potentially reduces the offset of a shaper if certain joints that are heavily whiskered are found.
        /// Terminall joints that only belong to one segment of a wire that is moving
        /// will be whiskered very roughly as a means of approximating the best shape for the wire.
        /// </summary>
        /// <returns>True if a terminating shaper with a light offset was found.</returns>
        private bool ReduceShaperOffsets()
        {
            // Check to see if there are any terminals that can be reduced back down.
            var foundHalfTerminal = false;
            var numberOfLeftRightShapers = 0;
            var numberOfUpDownShapers = 0;

            IEnumerable<ManhattanShapingJoint> sortedShapers = _shapingWire.Joints;
            for (var index = sortedShapers.Count() - 1; index >= 0; index--)
            {
                var shaper = sortedShapers.ElementAt(index);
                // IsLimitable is reset to Terminating on each call, so only terminal joints start
                // out limitable; alignment and pull steps widen it later.
                shaper.IsLimitable = shaper.Terminating;

                // Look for the terminal transitions that have unique offsets, not shared with other terminal joins
                // that are brought together by a single shaper.
                // For example, lets say we have the following terminal joints being shaped with the following offsets
                // J1 [x = -10]
                // J2 [x = -10, y = 10]
                // J3 [y = -10]
                //
                // The combined shapers should have an offset like so:
                // J* [x = -5, y = 0]
                //
                // The exception to this is if we have one terminal joint that we don't want to compromise, usually due
                // to it being limited movement like the result of joints added due to overlaps or joints added to drag joints
                // around moving nodes. In this case, we want all the adjcent joints to be fully offset like so:
                // J* (limitable) [x = 0, y = 0]
                // J1 [x = -10, y = 0]
                // J2 [x = -10, y = 10]
                // J3 [x = 0, y = -10]

                var whiskerShapers = shaper.Offsets.Where(s => s.Weight == ManhattanShaperWeight.Heavy);
                // A heavy offset overrides averaging: the first heavy offset that is not zero on
                // both axes becomes the unified offset. If all heavy offsets are zero,
                // UnifiedOffset keeps its previous value.
                if (whiskerShapers.Any())
                {
                    // If one of the offsets is larger than the other, we should just use the larger one. This takes care
                    // of when a terminal joint is aligned with a non-terminal joint and the terminal is heavily whiskered.
                    var whiskeredShapers = whiskerShapers.FirstOrDefault(o => !WireJoint.JointEqual(o.Point.X, 0) || !WireJoint.JointEqual(o.Point.Y, 0));
                    if (whiskeredShapers != null)
                    {
                        shaper.UnifiedOffset = whiskeredShapers;
                    }
                }
                else
                {
                    float averageX;
                    float averageY;
                    AverageXY(shaper, out averageX, out averageY);
                    // A zero average leaves UnifiedOffset unchanged rather than writing a zero
                    // offset.
                    if (!WireJoint.JointEqual(averageX, 0) || !WireJoint.JointEqual(averageY, 0))
                    {
                        shaper.UnifiedOffset = new ManhattanShaperOffset(new SMPoint(averageX, averageY), ManhattanShaperOrigin.Segment);
                    }
                }

                // Get rid of offsets that we no longer need.
                shaper.Offsets.Clear();

                // Check to see if there are any terminals that are hanging off to the side.
                if (shaper.UnifiedOffset != null && shaper.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy)
                {
                    // Determine if the terminal is on the left/right being wired on a left/right or top/bottom port
                    var terminalSide = shaper.Terminal.SourceModeTerminal.Side;
                    // Counts heavy terminal shapers by side; Invalid sides count for neither.
                    if (terminalSide == TerminalSide.Left || terminalSide == TerminalSide.Right)
                    {
                        numberOfLeftRightShapers++;
                    }
                    else if (terminalSide != TerminalSide.Invalid)
                    {
                        numberOfUpDownShapers++;
                    }
                }

                if (!foundHalfTerminal && shaper.Terminating && shaper.UnifiedOffset != null
                    && shaper.UnifiedOffset.Weight == ManhattanShaperWeight.Light)
                {
                    // Check for a shaper that has a terminal on it and is the only one between it and another terminal.
                    foundHalfTerminal = true;
                }
            }
            // Ties count as horizontal, so 2 left/right and 2 top/bottom heavy shapers give true.
            // This decides which axis is aligned first and which forced wall is preferred.
            _hasMoreHorizontalShapers = numberOfLeftRightShapers >= numberOfUpDownShapers;

            // The offset calculation tells us which direction to move the joint points.
            return foundHalfTerminal;
        }

        /// <summary>
        /// Averages the horizontal and vertical coordinates of a given shaper and its offsets to determine
        /// the weighted average between all of them.
        /// </summary>
        private static void AverageXY(ManhattanShapingJoint shaper, out float averageX, out float averageY)
        {
            // Per-axis buckets. Index 0 holds X offsets whose origin segment is not horizontal
            // (for Y: not vertical). Index 1 holds positive and index 2 negative offsets that come
            // from a segment running along that same axis. Zero components are never counted.
            var countX = new int[3];
            var sumX = new float[3];

            var countY = new int[3];
            var sumY = new float[3];

            foreach (var offset in shaper.Offsets)
            {
                // Inspect the x and y offsets independently of one another.
                if (offset.Point.X != 0)
                {
                    if (offset.OriginSegmentOrientation != SpatialOrientation.Horizontal)
                    {
                        countX[0]++;
                        sumX[0] += offset.Point.X;
                    }

                    int arrayIndex = 0;
                    if (offset.OriginSegmentOrientation == SpatialOrientation.Horizontal)
                    {
                        arrayIndex = offset.Point.X > 0 ? 1 : 2;
                    }

                    countX[arrayIndex]++;
                    sumX[arrayIndex] += offset.Point.X;
                }

                if (offset.Point.Y != 0)
                {
                    if (offset.OriginSegmentOrientation != SpatialOrientation.Vertical)
                    {
                        countY[0]++;
                        sumY[0] += offset.Point.Y;
                    }

                    int arrayIndex = 0;
                    if (offset.OriginSegmentOrientation == SpatialOrientation.Vertical)
                    {
                        arrayIndex = offset.Point.Y > 0 ? 1 : 2;
                    }

                    countY[arrayIndex]++;
                    sumY[arrayIndex] += offset.Point.Y;
                }
            }
            // Bucket 0 wins whenever it has entries. Otherwise the bucket-1 or bucket-2 mean is
            // used only if the other of the two is empty. Opposing pulls from both, or no pulls at
            // all, give 0. Example: X offsets +10 and +6 from horizontal segments give 8, while
            // +10 and −10 give 0.
            var arrayDelagateX = countX[0] != 0 ? 0 : -1;
            if (countX[0] == 0 && countX[1] != countX[2])
            {
                if (countX[1] == 0 || countX[2] == 0)
                {
                    arrayDelagateX = countX[1] != 0 ? 1 : 2;
                }
            }

            // -1 marks that no bucket is usable, which yields 0 instead of dividing by a zero
            // count.
            averageX = arrayDelagateX != -1 ? sumX[arrayDelagateX] / countX[arrayDelagateX] : 0;

            // Same rule for Y, with vertical segments taking the place of horizontal ones.
            var arrayDelagateY = countY[0] != 0 ? 0 : -1;
            if (countY[0] == 0 && countY[1] != countY[2])
            {
                if (countY[1] == 0 || countY[2] == 0)
                {
                    arrayDelagateY = countY[1] != 0 ? 1 : 2;
                }
            }
            averageY = arrayDelagateY != -1 ? sumY[arrayDelagateY] / countY[arrayDelagateY] : 0;
        }

        /// <summary>
        /// Determines whether the whole wire is moved by the same offset.
        /// </summary>
        /// <param name="currentShapers">The shapers to inspect.</param>
        /// <param name="offset">The offset shared by all terminal shapers.</param>
        /// <returns>True if the wire only needs to be offset rather than reshaped.</returns>
        private bool IsWireOffset(IEnumerable<ManhattanShapingJoint> currentShapers, ref SMPoint offset)
        {
            // If all the terminal joins are offset by the same amount, this means the wire is intact, and only
            // needs reshaping. Also check to make sure that nothing else that changes the wire occurs.
            var terminalShapers = currentShapers.Where(s => s.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy && s.Terminating);
            // A pure translation needs every terminal joint to carry a heavy offset. A wire with
            // no heavy terminal shaper, or with any terminal left light, is reshaped instead.
            // UnifiedOffset must be set on every joint.
            if (!terminalShapers.Any() ||
                 terminalShapers.Count() != _shapingWire.TerminalJoints.Count() ||
                 _shapingWire.Joints.Any(j => j.Dangling && currentShapers.All(s => s != j)))
            {
                return false;
            }

            // Example: two terminals both offset by (10, 0) give offset (10, 0) and true, while
            // (10, 0) and (10, 5) give false. JointEqual lets tiny float differences still count
            // as equal.
            offset = terminalShapers.First().UnifiedOffset.Point;
            return !terminalShapers.Any(
                s =>
                !WireJoint.JointEqual(terminalShapers.First().UnifiedOffset.Point.X, s.UnifiedOffset.Point.X) ||
                !WireJoint.JointEqual(terminalShapers.First().UnifiedOffset.Point.Y, s.UnifiedOffset.Point.Y));
        }

        /// <summary>
        /// Prepares the shapers to be extruded out to make whiskers. Generates the whisker points to be shifted towards.
        /// </summary>
        private void PrepareShearingShapers(IEnumerable<ManhattanShapingJoint> shapers, List<SimplifyShapingJointChange> jointChanges)
        {
            var duplicatedJoints = new List<Mapping<ShapingJoint>>();

            var count = shapers.Count();
            for (var n = 0; n < count; n++)
            {
                var shaper = shapers.ElementAt(n);

                // Do not apply the offsets to a shapers that do not actually apply.
                if (shaper.UnifiedOffset == null || (shaper.UnifiedOffset.Point.X == 0 && shaper.UnifiedOffset.Point.Y == 0))
                {
                    continue;
                }

                // Get the whisker offset amounts
                var whiskerOffset = GetWhiskerOffset(shaper);

                // Determine if this shaper is a terminal joint
                var terminalSide = shaper.Terminal != null ? shaper.Terminal.SourceModeTerminal.Side : TerminalSide.Invalid;

                // Determine the whisker directions
                int directionX = 0;
                int directionY = 0;
                // Exit direction per side. Top is −1 and Bottom +1 on Y, so Y grows downward; an
                // Invalid side leaves both at 0.
                switch (terminalSide)
                {
                    case TerminalSide.Right:
                        directionX = 1;
                        break;
                    case TerminalSide.Left:
                        directionX = -1;
                        break;
                    case TerminalSide.Top:
                        directionY = -1;
                        break;
                    case TerminalSide.Bottom:
                        directionY = 1;
                        break;
                }

                // Limit the movement of this shaper and reduce the joint offsets by 5 in the proper direction.
                foreach (var adjacentJoint in shaper.ManhattanAdjacentJoints.Where(j => !j.Terminating))
                {
                    // If there is an unofset here then there is no reason to copy it
                    if (adjacentJoint.UnifiedOffset != null && (adjacentJoint.UnifiedOffset.Point.X != 0 || adjacentJoint.UnifiedOffset.Point.Y != 0))
                    {
                        continue;
                    }

                    // The direction of the joint from shaper
                    var diffX = adjacentJoint.X - shaper.X;
                    var diffY = adjacentJoint.Y - shaper.Y;

                    var overlappingDirectionX = directionX != 0
                        && Math.Sign(diffX) == Math.Sign(directionX)
                        && Math.Sign(shaper.UnifiedOffset.Point.X) == Math.Sign(directionX)
                        && Math.Abs(shaper.UnifiedOffset.Point.X) >= Math.Abs(diffX);

                    var overlappingDirectionY = directionY != 0
                        && Math.Sign(diffY) == Math.Sign(directionY)
                        && Math.Sign(shaper.UnifiedOffset.Point.Y) == Math.Sign(directionY)
                        && Math.Abs(shaper.UnifiedOffset.Point.Y) >= Math.Abs(diffY);

                    var additionalMovementOnX = overlappingDirectionX ? ((shaper.NewJointPoint.X - adjacentJoint.X) + (directionX * whiskerOffset)) : 0;
                    var additionalMovementOnY = overlappingDirectionY ? ((shaper.NewJointPoint.Y - adjacentJoint.Y) + (directionY * whiskerOffset)) : 0;

                    // We have to back track on the whiskers if some mix of displacement and direction
                    // has cause the shapers to point in opposite direction.

                    if (shaper.UnifiedOffset.Point.Y == 0 && additionalMovementOnY != 0)
                    {
                        // Copy this offset onto the adjacent joint.
                        var offset = new ManhattanShaperOffset(new SMPoint(shaper.UnifiedOffset.Point.X, additionalMovementOnY), ManhattanShaperOrigin.Segment);
                        var neighborShaper = shapers.First(s => s == adjacentJoint);
                        neighborShaper.UnifiedOffset = offset;
                        neighborShaper.IsLimitable = shaper.IsLimitable;
                    }

                    if (shaper.UnifiedOffset.Point.X == 0 && additionalMovementOnX != 0)
                    {
                        // Copy this offset onto the adjacent joint.
                        var offset = new ManhattanShaperOffset(new SMPoint(additionalMovementOnX, shaper.UnifiedOffset.Point.Y), ManhattanShaperOrigin.Segment);
                        var neighborShaper = shapers.First(s => s == adjacentJoint);
                        neighborShaper.UnifiedOffset = offset;
                        neighborShaper.IsLimitable = shaper.IsLimitable;
                    }
                }
            }

            // Add the joints that are limited to any adjacent non-terminal joints.
            foreach (var shaper in shapers.Where(
                                                            s => s.Terminating && s.UnifiedOffset.Weight == ManhattanShaperWeight.Light && (s.UnifiedOffset.Point.X != 0 || s.UnifiedOffset.Point.Y != 0)).ToList())
            {
                var whiskerOffset = GetWhiskerOffset(shaper);

                // Determine if this shaper is a terminal joint
                var terminalSide = shaper.Terminal.SourceModeTerminal.Side;

                // Determine the whisker directions
                int directionX = 0;
                int directionY = 0;
                // Same side-to-direction mapping as in the first loop.
                switch (terminalSide)
                {
                    case TerminalSide.Right:
                        directionX = 1;
                        break;
                    case TerminalSide.Left:
                        directionX = -1;
                        break;
                    case TerminalSide.Top:
                        directionY = -1;
                        break;
                    case TerminalSide.Bottom:
                        directionY = 1;
                        break;
                }

                // Determine if this shaper really needs a whisker.
                if (directionX == 0 && directionY == 0)
                {
                    continue;
                }

                var leftJoint = shaper.ManhattanAdjacentJoints.LeftJoint;
                var rightJoint = shaper.ManhattanAdjacentJoints.RightJoint;
                var topJoint = shaper.ManhattanAdjacentJoints.TopJoint;
                var bottomJoint = shaper.ManhattanAdjacentJoints.BottomJoint;


                // The shaper is cut from all its neighbours; they are re-linked below to newJoint2
                // at the shaper's old point.
                shaper.Disconnect();

                // A middle joint is needed only when the terminal also moves across its exit axis.
                // It then carries a whisker of whiskerOffset along the exit axis.
                var offset1 = new SMPoint(directionX != 0 && shaper.UnifiedOffset.Point.Y != 0 ? directionX * whiskerOffset : 0,
                                              directionY != 0 && shaper.UnifiedOffset.Point.X != 0 ? directionY * whiskerOffset : 0);
                var offset2 = new SMPoint(shaper.UnifiedOffset.Point.X + offset1.X,
                    shaper.UnifiedOffset.Point.Y + offset1.Y);

                var originalJointPoint = shaper.Point;

                // The shaper is moved back one unit and given a one-unit offset in the exit
                // direction, so after ShapeJoints it lands on its old point again.
                shaper.UnifiedOffset.Point = new SMPoint(directionX, directionY);
                shaper.Point = new SMPoint(originalJointPoint.X - (directionX), originalJointPoint.Y - (directionY));

                // Create 1 or 2 colinear joints and connect all the joints to the colinear joint that
                // was connected to the point being shaped: [adj-joint]--joint1--joint2--[shaper]
                var newJoint = shaper;
                var wire = shaper.Wire as ManhattanShapingWire;
                if (offset1.X != 0 || offset1.Y != 0)
                {
                    // At half a unit, FindOrMakeJoint creates a joint distinct from the shaper
                    // (one unit back) and from the old point.
                    var joint1Point = new SMPoint((originalJointPoint.X - directionX / 2f), (originalJointPoint.Y - directionY / 2f));
                    newJoint = WiringHelpers.FindOrMakeJoint(wire, joint1Point, shaper);
                }

                var newJoint2 = WiringHelpers.FindOrMakeJoint(wire, originalJointPoint, newJoint);

                if (leftJoint != null && newJoint2 != leftJoint)
                {
                    newJoint2.Connect(leftJoint, duplicatedJoints);
                }

                if (rightJoint != null && newJoint2 != rightJoint)
                {
                    newJoint2.Connect(rightJoint, duplicatedJoints);
                }

                if (topJoint != null && newJoint2 != topJoint)
                {
                    newJoint2.Connect(topJoint, duplicatedJoints);
                }

                if (bottomJoint != null && newJoint2 != bottomJoint)
                {
                    newJoint2.Connect(bottomJoint, duplicatedJoints);
                }

                // Set the offsets of the joints.
                newJoint2.UnifiedOffset = new ManhattanShaperOffset(offset2, ManhattanShaperOrigin.Segment);

                if (offset1.X != 0 || offset1.Y != 0)
                {
                    // Example for a right terminal (direction (1, 0)) with offset (0, 20) and
                    // whisker length w. The middle joint starts at X − 0.5 with offset 0.5 + w and
                    // ends w right of the terminal. newJoint2 gets (w, 20) and ends below that,
                    // while the shaper stays put.
                    var newOffset = new SMPoint(directionX / 2f + offset1.X, directionY / 2f + offset1.Y);
                    newJoint.UnifiedOffset = new ManhattanShaperOffset(newOffset, ManhattanShaperOrigin.Segment);
                    // Equal min and max limits pin the middle joint to the terminal's row (a
                    // column for top/bottom terminals); the other axis is unlimited.
                    newJoint.MinLimits = new SMPoint(
                        directionY != 0 ? newJoint.X : float.MinValue,
                        directionX != 0 ? newJoint.Y : float.MinValue);
                    newJoint.MaxLimits = new SMPoint(
                        directionY != 0 ? newJoint.X : float.MaxValue,
                        directionX != 0 ? newJoint.Y : float.MaxValue);
                }
            }

            // Joints merged while re-linking are reported as Duplicate changes.
            duplicatedJoints.ForEach(j => jointChanges.Add(new SimplifyShapingJointChange(SimplifyJointChangeReason.Duplicate, j.From, j.To)));

            // Transfer the flags of shapers that were removed onto the joints that replaced them.
            foreach (var shaper in shapers.ToList())
            {
                // The shaper may have been removed from the wire above,
                // but still has references in the algorithm.
                if (shaper.Wire == null)
                {
                    // Flags of replaced shapers carry over by OR to the joints that replaced them,
                    // and only if the replacement is still in the shaper set.
                    var replacementPair = duplicatedJoints.FirstOrDefault(r => r.From == shaper);
                    if (replacementPair != null)
                    {
                        var replacementShaper = shapers.FirstOrDefault(s => s == replacementPair.To);
                        if (replacementShaper != null)
                        {
                            replacementShaper.IsOriginal |= shaper.IsOriginal;
                            replacementShaper.IsLimited |= shaper.IsLimited;
                            replacementShaper.IsLimitable |= shaper.IsLimitable;
                        }
                    }
                }
            }
        }

        private float GetWhiskerOffset(ShapingJoint joint)
        {
            var terminal = joint?.Terminal ?? null;
            // Whisker length is 5 plus the terminal's offset from its side.
            return 5 + AlgorithmHelpers.GetTerminalOffsetFromSide(terminal);
        }

        private static bool MoveTerminalJoints(ManhattanShapingJoint shaper, ShapingTerminal terminal, bool moveShaper)
        {
            terminal = terminal ?? shaper.Terminal;

            // With moveShaper only heavy terminal joints get a side; otherwise the terminal's own
            // side is used. An Invalid side returns false and changes nothing.
            var terminalSide = moveShaper ? terminal != null ? GetTerminalSide(shaper) : TerminalSide.Invalid : terminal.SourceModeTerminal.Side;
            var terminalOffsetFromSide = AlgorithmHelpers.GetTerminalOffsetFromSide(terminal);

            float offsetX = 0;
            float offsetY = 0;
            switch (terminalSide)
            {
                case TerminalSide.Right:
                    // The whisker length is the same in both passes, with signs following the exit
                    // direction.
                    offsetX = 5 + terminalOffsetFromSide;
                    break;
                case TerminalSide.Left:
                    offsetX = -5 - terminalOffsetFromSide;
                    break;
                case TerminalSide.Top:
                    offsetY = -5 - terminalOffsetFromSide;
                    break;
                case TerminalSide.Bottom:
                    offsetY = 5 + terminalOffsetFromSide;
                    break;
                default:
                    return false;
            }

            if (moveShaper)
            {
                // A copy of the pre-whisker offset is kept for GetShaperPoint and PullSegments.
                // Example: a left terminal with offset X −10 and whisker length w ends with X −10
                // − w, while OriginalMoveOffset keeps −10.
                shaper.OriginalMoveOffset = new ManhattanShaperOffset(shaper.UnifiedOffset.Point, shaper.UnifiedOffset.Origin);
                shaper.UnifiedOffset.Point = new SMPoint(shaper.UnifiedOffset.Point.X + offsetX, shaper.UnifiedOffset.Point.Y + offsetY);

                shaper.MovedToMakeWhiskersOnX = offsetX != 0;
                shaper.MovedToMakeWhiskersOnY = offsetY != 0;
            }
            else if (terminal != null)
            {
                // Cache wire and point
                var currentPoint = shaper.Point;

                // Move the terminal point outwards to make whiskers
                shaper.Point = new SMPoint(currentPoint.X - offsetX, currentPoint.Y - offsetY);

                // Create a new iso-terminal joint and insert it in between anchor point and real points
                var newTerminalJoint = shaper.Wire.CreateJoint() as ManhattanShapingJoint;
                // The terminal joint has just been moved back by the whisker length; the new joint
                // takes its place at the tip and inherits all of its neighbours.
                newTerminalJoint.Point = currentPoint;

                // Connect all neighbor joints to the new joint
                List<Mapping<ShapingJoint>> jointsDuplicated = new List<Mapping<ShapingJoint>>();
                if (shaper.ManhattanAdjacentJoints.LeftJoint != null)
                {
                    var adjacent = shaper.ManhattanAdjacentJoints.LeftJoint;
                    shaper.Disconnect(adjacent);
                    newTerminalJoint.Connect(adjacent, jointsDuplicated);
                    // Connect may merge the new joint into one already at that point, so the
                    // survivor is followed after each link.
                    newTerminalJoint = ShapingJoint.GetValidJointIfCollapsed(newTerminalJoint, jointsDuplicated) as ManhattanShapingJoint;
                }

                if (shaper.ManhattanAdjacentJoints.RightJoint != null)
                {
                    var adjacent = shaper.ManhattanAdjacentJoints.RightJoint;
                    shaper.Disconnect(adjacent);
                    newTerminalJoint.Connect(adjacent, jointsDuplicated);
                    newTerminalJoint = ShapingJoint.GetValidJointIfCollapsed(newTerminalJoint, jointsDuplicated) as ManhattanShapingJoint;
                }

                if (shaper.ManhattanAdjacentJoints.TopJoint != null)
                {
                    var adjacent = shaper.ManhattanAdjacentJoints.TopJoint;
                    shaper.Disconnect(adjacent);
                    newTerminalJoint.Connect(adjacent, jointsDuplicated);
                    newTerminalJoint = ShapingJoint.GetValidJointIfCollapsed(newTerminalJoint, jointsDuplicated) as ManhattanShapingJoint;
                }

                if (shaper.ManhattanAdjacentJoints.BottomJoint != null)
                {
                    var adjacent = shaper.ManhattanAdjacentJoints.BottomJoint;
                    shaper.Disconnect(adjacent);
                    newTerminalJoint.Connect(adjacent, jointsDuplicated);
                    newTerminalJoint = ShapingJoint.GetValidJointIfCollapsed(newTerminalJoint, jointsDuplicated) as ManhattanShapingJoint;
                }

                // The terminal joint itself may have been merged as well.
                shaper = ShapingJoint.GetValidJointIfCollapsed(shaper, jointsDuplicated) as ManhattanShapingJoint;

                if (!shaper.IsAdjacent(newTerminalJoint))
                {
                    shaper.Connect(newTerminalJoint, jointsDuplicated);
                }
            }

            return true;
        }

        private static TerminalSide GetTerminalSide(ManhattanShapingJoint shaper)
        {
            // Only terminating joints with heavy offsets get a side.
            if (shaper != null && shaper.Terminating && shaper.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy)
            {
                return shaper.Terminal.SourceModeTerminal.Side;
            }

            return TerminalSide.Invalid;
        }

        #endregion

        #region FixOverlappingSegmentsAlgorithm

        private void AlignOverlappedParallelSegments(ManhattanShapingWire wire)
        {
            var overlappingVerSegments = new List<Tuple<ManhattanShapingJoint, ManhattanShapingJoint>>();
            var overlappingHorSegments = new List<Tuple<ManhattanShapingJoint, ManhattanShapingJoint>>();

            var overlappingVerSegmentXs = new HashSet<float>();
            var overlappingHorSegmentYs = new HashSet<float>();

            // Original joints are passed to the segment info and to the limit step.
            var terminals = wire.Joints.Where(s => s.IsOriginal).ToList();

            // Pull offsets are added first so the segment lists below include pulled joints.
            ExtendHardPullShapers(wire.Joints);
            GetShaperSegments(wire.Joints.Where(j => j.IsJointMoving()), overlappingVerSegments, overlappingVerSegmentXs, overlappingHorSegments, overlappingHorSegmentYs);

            var shaperSegmentInfo = new ManhattanShapingSegmentInfo(
                wire,
                terminals,
                overlappingHorSegments.Any(),
                overlappingVerSegments.Any());

            // Handle the wire overlaps and size differences, then try to process overlapping joints.
            if (overlappingHorSegments.Any() || overlappingVerSegments.Any())
            {
                // The axis with more heavy terminal shapers is aligned first.
                if (_hasMoreHorizontalShapers)
                {
                    AlignHorizontalSegments(wire.Joints, overlappingHorSegments, shaperSegmentInfo);
                    AlignVerticalSegments(wire.Joints, overlappingVerSegments, shaperSegmentInfo);
                }
                else
                {
                    AlignVerticalSegments(wire.Joints, overlappingVerSegments, shaperSegmentInfo);
                    AlignHorizontalSegments(wire.Joints, overlappingHorSegments, shaperSegmentInfo);
                }
            }

            // Limits are applied even when nothing overlapped.
            LimitShaperMovements(wire.Joints.Where(j => j.IsJointMoving()), terminals, shaperSegmentInfo);
        }

        private static void AlignHorizontalSegments(IEnumerable<ManhattanShapingJoint> shapers, IList<Tuple<ManhattanShapingJoint, ManhattanShapingJoint>> shaperHorizontalSegments, ManhattanShapingSegmentInfo segmentInfo)
        {
            if (!shaperHorizontalSegments.Any())
            {
                return;
            }

            var allHorizontalSegments = segmentInfo.HorizontalSegments.OrderBy(s => s.Top).ThenBy(s => s.Left);
            // Segments moving down (or staying) come first in ascending Y, then those moving up in
            // descending Y; X breaks ties.
            var wireIncreasingPoint = shaperHorizontalSegments.OrderBy(s => s.Item1.NewJointPoint.Y >= s.Item1.Point.Y ? 1 : 2)
                .ThenBy(s => s.Item1.NewJointPoint.Y >= s.Item1.Point.Y ? s.Item1.Y : -s.Item1.Y)
                .ThenBy(s => s.Item1.X);
            foreach (var shaper in wireIncreasingPoint)
            {
                var minShaper = shaper.Item1.NewJointPoint.X < shaper.Item2.NewJointPoint.X ? shaper.Item1 : shaper.Item2;
                var maxShaper = shaper.Item1.NewJointPoint.X < shaper.Item2.NewJointPoint.X ? shaper.Item2 : shaper.Item1;
                var isPoint = minShaper == maxShaper;

                // yMax holds the upper (smaller) Y and yMin the lower. The range spans minShaper's
                // old and new Y, widened by 5 on each side unless the pair is a single joint.
                // Example: Y 100 moving to 130 gives yMax 95 and yMin 135.
                var yMax = Math.Min(minShaper.Y, minShaper.NewJointPoint.Y) - (isPoint ? 0 : 5);
                var yMin = Math.Max(minShaper.Y, minShaper.NewJointPoint.Y) + (isPoint ? 0 : 5);

                // The X span uses pre-whisker targets; xMax holds the smaller X and xMin the
                // larger.
                var minShaperPoint = GetShaperPoint(minShaper);
                var maxShaperPoint = GetShaperPoint(maxShaper);
                var xMax = Math.Min(minShaperPoint.X, maxShaperPoint.X);
                var xMin = Math.Max(minShaperPoint.X, maxShaperPoint.X);
                var forceLimitable = shaper.Item1.IsLimitable || shaper.Item2.IsLimitable;

                var isMoveDown = minShaper.NewJointPoint.Y > minShaper.Y;
                var isMinAWhisker = minShaper.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy
                                     && minShaper.Terminating && (minShaper.Terminal.Side == TerminalSide.Left || minShaper.Terminal.Side == TerminalSide.Right);
                var isMaxAWhisker = maxShaper.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy
                                     && maxShaper.Terminating && (maxShaper.Terminal.Side == TerminalSide.Left || maxShaper.Terminal.Side == TerminalSide.Right);

                SMPoint trapezoidA, trapezoidB, trapezoidC, trapezoidD;
                // The area swept from current to target position, with the fixed coordinates
                // rounded outward to the grid.
                InitializeShaperRangeTrapezoid(minShaper, maxShaper, true, isMoveDown, out trapezoidA, out trapezoidB, out trapezoidC, out trapezoidD);

                bool loop;

                int loopCount = 0;
                // Segments are visited in the direction of travel, which lets the break tests
                // below end the scan once past the range.
                var segmentsToIterate = isMoveDown ? allHorizontalSegments : allHorizontalSegments.Reverse();
                do
                {
                    loop = false;
                    var deferredSegments = new List<ShapingSegment>();
                    foreach (var horizontalSegment in segmentsToIterate)
                    {
                        // Disregard segments that overlap when they are perfectly aligned on top of one another.
                        if (minShaper == horizontalSegment.LeftJoint && maxShaper == horizontalSegment.RightJoint
                            || minShaper == horizontalSegment.RightJoint && maxShaper == horizontalSegment.LeftJoint)
                        {
                            continue;
                        }

                        var horizontalItem1 = shapers.FirstOrDefault(s => s == horizontalSegment.LeftJoint);
                        var horizontalItem2 = shapers.FirstOrDefault(s => s == horizontalSegment.RightJoint);

                        var minSegmentTop = horizontalItem1 != null
                                               ? Math.Min(horizontalItem1.NewJointPoint.Y, horizontalSegment.Top)
                                               : horizontalSegment.Top;
                        var minSegmentBottom = horizontalItem1 != null
                                                  ? Math.Max(horizontalItem1.NewJointPoint.Y, horizontalSegment.Bottom)
                                                  : horizontalSegment.Bottom;

                        // Skip segments base on their orientation relative to the shaper range.
                        if (isMoveDown && minSegmentTop < yMax)
                        {
                            continue;
                        }

                        if (!isMoveDown && minSegmentBottom > yMin)
                        {
                            continue;
                        }

                        if (isMoveDown && minSegmentTop >= yMin)
                        {
                            // The scan stops at the first segment beyond the far end of the range.
                            break;
                        }

                        if (!isMoveDown && minSegmentBottom <= yMax)
                        {
                            break;
                        }

                        // Disregard segment if it isn't part of the range and doesn't share a Y-value.
                        if (minSegmentTop != minSegmentBottom &&
                             (minSegmentTop < yMax || minSegmentBottom > yMin))
                        {
                            continue;
                        }

                        SMPoint trapezoidSegmentA, trapezoidSegmentB;
                        InitializeSegment(horizontalSegment.FirstJoint.Point, horizontalSegment.SecondJoint.Point, true, isMoveDown,
                            out trapezoidSegmentA, out trapezoidSegmentB);

                        // Overlap with either the segment itself or its extended super-segment
                        // range.
                        var ioverlap = AlgorithmHelpers.DoesIntersect(trapezoidA, trapezoidB, trapezoidC, trapezoidD, trapezoidSegmentA, trapezoidSegmentB);
                        var segmentRange = segmentInfo.GetSuperSegmentInfo(horizontalSegment, true);
                        var overlapsSegmentRange = ioverlap || AlgorithmHelpers.DoesIntersect(
                            trapezoidA, trapezoidB, trapezoidC, trapezoidD,
                            new SMPoint(segmentRange.Item1, horizontalSegment.Top),
                            new SMPoint(segmentRange.Item2, horizontalSegment.Top));
                        ioverlap = overlapsSegmentRange;

                        // For the overlap case, grab the segment range, which is an extended version
                        // of the segment bounds with its super segments already determined.
                        var minX = ioverlap ? Math.Min(horizontalSegment.Left, segmentRange.Item1) : horizontalSegment.Left;
                        var maxX = ioverlap ? Math.Max(horizontalSegment.Right, segmentRange.Item2) : horizontalSegment.Right;

                        // Determine if the pull shapers are still candidates to be included.
                        var minSegmentRef = horizontalItem1;
                        var maxSegmentRef = horizontalItem2;
                        var isMinALimitalbleOrThinPullShaper = minSegmentRef != null && minSegmentRef.IsPullShaperOnY;
                        var isMaxALimitalbleOrThinPullShaper = maxSegmentRef != null && maxSegmentRef.IsPullShaperOnY;

                        // In the case where we have segment overlap and no whiskers, check if we try to pause
                        // the hard-pull shaper positions rather than driving the segment positions.
                        if (ioverlap && !isPoint && !isMinALimitalbleOrThinPullShaper && !isMaxALimitalbleOrThinPullShaper && PausePullShaperSegment(minShaper, maxShaper, true, horizontalSegment.Top))
                        {
                            break;
                        }

                        // There are three things to check for.
                        // 1. Are we considering changing the position of one of the terminating shapers themselves?
                        // 2. Are we considering changing one of the adjacent segments to those?
                        // 3. Are we considering changing a segments that are far from the current segment?
                        // There is no reason to deal with any of those cases in general.

                        var overlapsPullShaperIdenticalSegment = horizontalSegment.LeftJoint == minShaper || horizontalSegment.LeftJoint == maxShaper;
                        // & on bools behaves like && here. Terminal segment ends are left alone
                        // when the pair is limitable, unless they are one of the pair's own
                        // joints.
                        if (horizontalSegment.LeftJoint.Terminating & forceLimitable & !overlapsPullShaperIdenticalSegment)
                            continue;

                        var overlapsMaxShaperSegment = horizontalSegment.RightJoint == minShaper || horizontalSegment.RightJoint == maxShaper;
                        if (horizontalSegment.RightJoint.Terminating & forceLimitable & !overlapsMaxShaperSegment)
                            continue;

                        // Potential fix for when a VI dot not have its terminal snapped on the node:
                        if (!isPoint && ioverlap && (isMinAWhisker || isMaxAWhisker))
                        {
                            if (isMinAWhisker && minX <= minShaper.Point.X || isMaxAWhisker && maxX >= maxShaper.Point.X)
                            {
                                var segmentsFromMinShaper = segmentInfo.GetTerminalJointsFromThisJoint(horizontalSegment.FirstJoint, true);
                                var segmentsFromMaxShaper = segmentInfo.GetTerminalJointsFromThisJoint(horizontalSegment.FirstJoint, true);

                                if (segmentsFromMinShaper != null && segmentsFromMinShaper.Any() || segmentsFromMaxShaper != null && segmentsFromMaxShaper.Any())
                                {
                                    continue;
                                }
                            }
                        }

                        // If the segment does not overlap, then check to see if there is an orthogonal connection.
                        var orthogonallyConnected = false;
                        if (!ioverlap)
                        {
                            orthogonallyConnected = segmentInfo.IsOrthogonallyConnected(minShaper, horizontalSegment, true)
                                                   || segmentInfo.IsOrthogonallyConnected(maxShaper, horizontalSegment, true);

                            ioverlap = orthogonallyConnected;
                        }

                        if (ioverlap && !orthogonallyConnected)
                        {
                            // If the segment range does not cover the shaper range, defer this segment for now
                            // and continue to the next.
                            if (xMax > maxX || xMin < minX)
                            {
                                deferredSegments.Add(horizontalSegment);
                                loop = true;
                                loopCount++;

                                ioverlap = false;
                            }
                        }

                        // A single-joint range only aligns to segments it is orthogonally
                        // connected to; when not already overlapping, the segment's Y must also
                        // lie in its range.
                        if (isPoint)
                        {
                            var pointConnected = segmentInfo.IsOrthogonallyConnected(minShaper, horizontalSegment, true);
                            ioverlap = (ioverlap && pointConnected) || (!ioverlap && pointConnected && yMax <= horizontalSegment.Top && yMin >= horizontalSegment.Top);
                        }

                        if (ioverlap)
                        {
                            if (horizontalSegment.LeftJoint == minShaper && horizontalSegment.RightJoint == maxShaper)
                            {
                                // The segment should not apply an alignment to any of the already aligned shapers.
                                continue;
                            }

                            // If we're restricted to moving limitable shapers, do not bend segments that belong
                            // to terminating segments.
                            bool leftIsTerminatingPart;
                            var rightIsTerminatingPart = false;
                            if (forceLimitable &&
                                (segmentInfo.IsPartOfTerminatingVerticalSegment(horizontalSegment.LeftJoint, out leftIsTerminatingPart) ||
                                 segmentInfo.IsPartOfTerminatingVerticalSegment(horizontalSegment.RightJoint, out rightIsTerminatingPart)) &&
                                (overlapsSegmentRange || !(leftIsTerminatingPart || rightIsTerminatingPart)))
                            {
                                continue;
                            }

                            if (!horizontalSegment.LeftJoint.Terminating && !horizontalSegment.RightJoint.Terminating
                                || (minSegmentRef != null || maxSegmentRef != null) &&
                                   (!horizontalSegment.LeftJoint.Terminating || minSegmentRef == null ||
                                    minSegmentRef.UnifiedOffset.Weight != ManhattanShaperWeight.Light) &&
                                   (!horizontalSegment.RightJoint.Terminating || maxSegmentRef == null ||
                                   maxSegmentRef.UnifiedOffset.Weight != ManhattanShaperWeight.Light))
                            {
                                // The target Y comes from whichever pair joint moves less.
                                // Example: offsets +20 and +35 from Y 100 give targets 120 and
                                // 135, so 120.
                                var newValue = Math.Abs(minShaper.UnifiedOffset.Point.Y) <
                                               Math.Abs(maxShaper.UnifiedOffset.Point.Y)
                                                   ? minShaper.NewJointPoint.Y
                                                   : maxShaper.NewJointPoint.Y;
                                AssignHorizontalShaper(
                                    shapers,
                                    horizontalSegment.LeftJoint as ManhattanShapingJoint,
                                    horizontalSegment.RightJoint as ManhattanShapingJoint,
                                    ref minSegmentRef,
                                    ref maxSegmentRef,
                                    newValue,
                                    forceLimitable);
                                // The X span grows to include the segment joints just aligned.
                                if (minSegmentRef != null)
                                {
                                    xMax = Math.Min(xMax, minSegmentRef.NewJointPoint.X);
                                    xMin = Math.Max(xMin, minSegmentRef.NewJointPoint.X);
                                }

                                if (maxSegmentRef != null)
                                {
                                    xMax = Math.Min(xMax, maxSegmentRef.NewJointPoint.X);
                                    xMin = Math.Max(xMin, maxSegmentRef.NewJointPoint.X);
                                }

                                // If the shaper is really a whisker, then alignment is only in the y direction.
                                if (isPoint && horizontalSegment.Left != horizontalSegment.Right)
                                {
                                    // From here on the pair behaves like a segment, with the
                                    // 5-unit margin added.
                                    isPoint = false;

                                    yMax -= 5;
                                    yMin += 5;
                                    if (isMinAWhisker && minShaper != minSegmentRef)
                                    {
                                        isMinAWhisker = false;
                                    }

                                    if (isMaxAWhisker && maxShaper != maxSegmentRef)
                                    {
                                        isMaxAWhisker = false;
                                    }
                                }

                                // The swept area is widened along X to cover the aligned segment.
                                AlgorithmHelpers.UpdateMinMaxX(ref trapezoidA, ref trapezoidB, trapezoidSegmentA, trapezoidSegmentB);
                                AlgorithmHelpers.UpdateMinMaxX(ref trapezoidC, ref trapezoidD, trapezoidSegmentA, trapezoidSegmentB);
                            }
                        }
                    }

                    // loopCount counts deferred segments, not rounds. One deferral allows one
                    // rescan of the deferred list; a second stops it.
                    loop = loop && loopCount < 2;

                    if (loop)
                    {
                        segmentsToIterate = deferredSegments;
                    }
                }
                while (loop);
            }
        }

        private static void AlignVerticalSegments(IEnumerable<ManhattanShapingJoint> shapers, IList<Tuple<ManhattanShapingJoint, ManhattanShapingJoint>> shaperVerticalSegments, ManhattanShapingSegmentInfo segmentInfo)
        {
            if (!shaperVerticalSegments.Any())
            {
                return;
            }

            var allVerticalSegments = segmentInfo.VerticalSegments.OrderBy(j => j.Left).ThenBy(j => j.Top);
            // Mirror of AlignHorizontalSegments with X and Y swapped.
            var wireIncreaseingPoint = shaperVerticalSegments.OrderBy(s => s.Item1.NewJointPoint.X >= s.Item1.Point.X ? 1 : 2)
                .ThenBy(s => s.Item1.NewJointPoint.X >= s.Item1.Point.X ? s.Item1.X : -s.Item1.X)
                .ThenBy(s => s.Item1.Y);
            foreach (var shaper in wireIncreaseingPoint)
            {
                var minShaper = shaper.Item1.NewJointPoint.Y < shaper.Item2.NewJointPoint.Y ? shaper.Item1 : shaper.Item2;
                var maxShaper = shaper.Item1.NewJointPoint.Y < shaper.Item2.NewJointPoint.Y ? shaper.Item2 : shaper.Item1;
                var isPoint = minShaper == maxShaper;

                // xMax holds the smaller X and xMin the larger, with the same 5-unit margin.
                var xMax = Math.Min(minShaper.X, minShaper.NewJointPoint.X) - (isPoint ? 0 : 5);
                var xMin = Math.Max(minShaper.X, minShaper.NewJointPoint.X) + (isPoint ? 0 : 5);

                var minShaperPoint = GetShaperPoint(minShaper);
                var maxShaperPoint = GetShaperPoint(maxShaper);
                var yMax = Math.Min(minShaperPoint.Y, maxShaperPoint.Y);
                var yMin = Math.Max(minShaperPoint.Y, maxShaperPoint.Y);
                var forceLimitable = shaper.Item1.IsLimitable || shaper.Item2.IsLimitable;

                // isMoveLeft is true when the new X is greater than the old one, and segments are
                // then visited in ascending X.
                var isMoveLeft = minShaper.NewJointPoint.X > minShaper.X;
                var isMinAWhisker = minShaper.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy
                                     && minShaper.Terminating && (minShaper.Terminal.Side == TerminalSide.Top || minShaper.Terminal.Side == TerminalSide.Bottom);
                var isMaxAWhisker = maxShaper.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy
                                     && maxShaper.Terminating && (maxShaper.Terminal.Side == TerminalSide.Top || maxShaper.Terminal.Side == TerminalSide.Bottom);

                SMPoint trapezoidA, trapezoidB, trapezoidC, trapezoidD;
                InitializeShaperRangeTrapezoid(minShaper, maxShaper, false, isMoveLeft, out trapezoidA, out trapezoidB, out trapezoidC, out trapezoidD);

                bool loop;
                int loopCount = 0;
                var segmentsToIterate = isMoveLeft ? allVerticalSegments : allVerticalSegments.Reverse();
                do
                {
                    loop = false;
                    var deferredSegments = new List<ShapingSegment>();
                    foreach (var verticalSegment in segmentsToIterate)
                    {
                        // Disregard segments that overlap when they are perfectly aligned on top of one another.
                        if (minShaper == verticalSegment.TopJoint && maxShaper == verticalSegment.BottomJoint ||
                            minShaper == verticalSegment.BottomJoint && maxShaper == verticalSegment.TopJoint)
                        {
                            continue;
                        }

                        var verticalItem1 = shapers.FirstOrDefault(s => s == verticalSegment.TopJoint);
                        var verticalItem2 = shapers.FirstOrDefault(s => s == verticalSegment.BottomJoint);

                        var minSegmentLeft = verticalItem1 != null
                                                 ? Math.Min(verticalItem1.NewJointPoint.X, verticalSegment.Left)
                                                 : verticalSegment.Left;
                        var minSegmentRight = verticalItem1 != null
                                                  ? Math.Max(verticalItem1.NewJointPoint.X, verticalSegment.Right)
                                                  : verticalSegment.Right;

                        // Skip segments based on their orientation relative to the shaper range.
                        if (isMoveLeft && minSegmentLeft < xMax)
                        {
                            continue;
                        }

                        if (!isMoveLeft && minSegmentRight > xMin)
                        {
                            continue;
                        }

                        if (isMoveLeft && minSegmentLeft >= xMin)
                        {
                            break;
                        }

                        if (!isMoveLeft && minSegmentRight <= xMax)
                        {
                            break;
                        }

                        // Disregard segment if it isn't part of the range and doesn't share a X-value.
                        if (minSegmentLeft != minSegmentRight &&
                             (minSegmentLeft < xMax || minSegmentRight > xMin))
                        {
                            continue;
                        }

                        SMPoint trapezoidSegmentA, trapezoidSegmentB;
                        InitializeSegment(verticalSegment.FirstJoint.Point, verticalSegment.SecondJoint.Point, false, isMoveLeft,
                            out trapezoidSegmentA, out trapezoidSegmentB);

                        var ioverlap = AlgorithmHelpers.DoesIntersect(trapezoidA, trapezoidB, trapezoidC, trapezoidD, trapezoidSegmentA, trapezoidSegmentB);
                        var segmentRange = segmentInfo.GetSuperSegmentInfo(verticalSegment, false);
                        var overlapsSegmentRange = ioverlap || AlgorithmHelpers.DoesIntersect(trapezoidA, trapezoidB, trapezoidC, trapezoidD,
                            new SMPoint(verticalSegment.Left, segmentRange.Item1),
                            new SMPoint(verticalSegment.Left, segmentRange.Item2));
                        ioverlap = overlapsSegmentRange;

                        // For the overlap case, grab the segment range, which is an extended version of the segment bounds
                        // with its super segments already determined.
                        var minY = ioverlap ? Math.Min(verticalSegment.Top, segmentRange.Item1) : verticalSegment.Top;
                        var maxY = ioverlap ? Math.Max(verticalSegment.Bottom, segmentRange.Item2) : verticalSegment.Bottom;

                        // Determine if the pull shapers are still candidates to be included.
                        var minSegmentRef = verticalItem1;
                        var maxSegmentRef = verticalItem2;
                        var isMinALimitalbleOrThinPullShaper = minSegmentRef != null && minSegmentRef.IsPullShaperOnX;
                        var isMaxALimitalbleOrThinPullShaper = maxSegmentRef != null && maxSegmentRef.IsPullShaperOnX;

                        // In the case where we have segment overlap and no whiskers, check if we try to pause
                        // the hard-pull shaper positions rather than driving the segment positions.
                        if (ioverlap && !isPoint && !isMinALimitalbleOrThinPullShaper && !isMaxALimitalbleOrThinPullShaper && PausePullShaperSegment(minShaper, maxShaper, false, verticalSegment.Left))
                        {
                            break;
                        }

                        // There are three things to check for.
                        // 1. Are we considering changing the position of one of the terminating shapers themselves?
                        // 2. Are we considering changing one of the adjacent segments to those?
                        // 3. Are we considering changing a segments that are far from the current segment?
                        // There is no reason to deal with any of those cases in general.

                        var overlapsPullShaperIdenticalSegment = verticalSegment.TopJoint == minShaper || verticalSegment.TopJoint == maxShaper;
                        if (verticalSegment.TopJoint.Terminating & forceLimitable & !overlapsPullShaperIdenticalSegment)
                            continue;

                        var overlapsMaxShaperSegment = verticalSegment.BottomJoint == minShaper || verticalSegment.BottomJoint == maxShaper;
                        if (verticalSegment.BottomJoint.Terminating & forceLimitable & !overlapsMaxShaperSegment)
                            continue;

                        // Potential fix for when a VI dot not have its terminal snapped on the node:
                        if (!isPoint && ioverlap && (isMinAWhisker || isMaxAWhisker))
                        {
                            if (isMinAWhisker && minY <= minShaper.Point.Y || isMaxAWhisker && maxY >= maxShaper.Point.Y)
                            {
                                var segmentsFromMinShaper = segmentInfo.GetTerminalJointsFromThisJoint(verticalSegment.FirstJoint, false);
                                var segmentsFromMaxShaper = segmentInfo.GetTerminalJointsFromThisJoint(verticalSegment.FirstJoint, false);

                                if (segmentsFromMinShaper != null && segmentsFromMinShaper.Any() || segmentsFromMaxShaper != null && segmentsFromMaxShaper.Any())
                                {
                                    continue;
                                }
                            }
                        }

                        // If the segment does not overlap, then check to see if there is an orthogonal connection.
                        var orthogonallyConnected = false;
                        if (!ioverlap)
                        {
                            orthogonallyConnected = segmentInfo.IsOrthogonallyConnected(minShaper, verticalSegment, false)
                                                   || segmentInfo.IsOrthogonallyConnected(maxShaper, verticalSegment, false);

                            ioverlap = orthogonallyConnected;
                        }

                        if (ioverlap && !orthogonallyConnected)
                        {
                            // If the segment range does not cover the shaper range, defer this segment for now
                            // and continue to the next.
                            if (yMax > maxY || yMin < minY)
                            {
                                deferredSegments.Add(verticalSegment);
                                loop = true;
                                loopCount++;

                                ioverlap = false;
                            }
                        }

                        if (isPoint)
                        {
                            var pointConnected = segmentInfo.IsOrthogonallyConnected(minShaper, verticalSegment, false);
                            ioverlap = (ioverlap && pointConnected) || (!ioverlap && pointConnected && xMax <= verticalSegment.Left && xMin >= verticalSegment.Left);
                        }

                        if (ioverlap)
                        {
                            if (verticalSegment.TopJoint == minShaper && verticalSegment.BottomJoint == maxShaper)
                            {
                                // The segment should not apply an alignment to any of the already aligned shapers.
                                continue;
                            }

                            // If we're restricted to moving limitable shapers, do not bend segments that belong
                            // to terminating segments.
                            bool topIsTerminatingPart;
                            var bottomIsTerminatingPart = false;
                            if (forceLimitable &&
                                (segmentInfo.IsPartOfTerminatingHorizontalSegment(verticalSegment.TopJoint, out topIsTerminatingPart) ||
                                 segmentInfo.IsPartOfTerminatingHorizontalSegment(verticalSegment.BottomJoint, out bottomIsTerminatingPart)) &&
                                (overlapsSegmentRange || !(topIsTerminatingPart || bottomIsTerminatingPart)))
                            {
                                continue;
                            }

                            if (!verticalSegment.TopJoint.Terminating && !verticalSegment.BottomJoint.Terminating
                                || (verticalItem1 != null || verticalItem2 != null) &&
                                   (!verticalSegment.TopJoint.Terminating || verticalItem1 == null ||
                                    verticalItem1.UnifiedOffset.Weight != ManhattanShaperWeight.Light) &&
                                   (!verticalSegment.BottomJoint.Terminating || verticalItem2 == null ||
                                   verticalItem2.UnifiedOffset.Weight != ManhattanShaperWeight.Light))
                            {
                                var newValue = Math.Abs(minShaper.UnifiedOffset.Point.X) <
                                               Math.Abs(maxShaper.UnifiedOffset.Point.X)
                                                   ? minShaper.NewJointPoint.X
                                                   : maxShaper.NewJointPoint.X;
                                AssignVerticalShaper(
                                    shapers,
                                    verticalSegment.TopJoint as ManhattanShapingJoint,
                                    verticalSegment.BottomJoint as ManhattanShapingJoint,
                                    ref verticalItem1,
                                    ref verticalItem2,
                                    newValue,
                                    forceLimitable);
                                if (verticalItem1 != null)
                                {
                                    yMax = Math.Min(yMax, verticalItem1.NewJointPoint.Y);
                                    yMin = Math.Max(yMin, verticalItem1.NewJointPoint.Y);
                                }

                                if (verticalItem2 != null)
                                {
                                    yMax = Math.Min(yMax, verticalItem2.NewJointPoint.Y);
                                    yMin = Math.Max(yMin, verticalItem2.NewJointPoint.Y);
                                }

                                // If the shaper is really a whisker, then alignment is only in the x direction.
                                if (isPoint && verticalSegment.Top != verticalSegment.Bottom)
                                {
                                    isPoint = false;

                                    xMax -= 5;
                                    xMin += 5;
                                    if (isMinAWhisker && minShaper != verticalItem1)
                                    {
                                        isMinAWhisker = false;
                                    }

                                    if (isMaxAWhisker && maxShaper != verticalItem2)
                                    {
                                        isMaxAWhisker = false;
                                    }
                                }

                                AlgorithmHelpers.UpdateMinMaxY(ref trapezoidA, ref trapezoidB, trapezoidSegmentA, trapezoidSegmentB);
                                AlgorithmHelpers.UpdateMinMaxY(ref trapezoidC, ref trapezoidD, trapezoidSegmentA, trapezoidSegmentB);
                            }
                        }
                    }

                    // Same deferral limit as the horizontal pass.
                    loop = loop && loopCount < 2;

                    if (loop)
                    {
                        segmentsToIterate = deferredSegments;
                    }
                }
                while (loop);
            }
        }

        private static bool PausePullShaperSegment(ManhattanShapingJoint minShaper, ManhattanShapingJoint maxShaper, bool isHorizontal, float newValue)
        {
            if (minShaper == maxShaper)
            {
                return false;
            }

            // If either shape is whiskered at this point, we need to wait until we align the pull
            // shaper pairs anyway, so defer for now.
            if (minShaper.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy
                || maxShaper.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy)
            {
                return false;
            }

            // For a horizontal segment newValue is a Y, passed as isVerticalMovement because such
            // a segment moves along Y.
            PausePullShaper(minShaper, isHorizontal, newValue);
            PausePullShaper(maxShaper, isHorizontal, newValue);

            // Returns true only if one of the pair is limitable; the caller then stops scanning
            // segments for this pair.
            var someValueIsLimited = minShaper.IsLimitable || maxShaper.IsLimitable;
            return someValueIsLimited;
        }

        private static bool IsPullShaper(ManhattanShapingJoint shaper, bool isVerticalMovement)
        {
            return ((isVerticalMovement && shaper.IsPullShaperOnY) || (!isVerticalMovement && shaper.IsPullShaperOnX));
        }

        private static void PausePullShaper(ManhattanShapingJoint shaper, bool isVerticalMovement, float newValue)
        {
            // Do not adjust the shapers for pull shaper positions if they aren't candidates.
            if (!shaper.IsLimitable)
            {
                return;
            }

            if (!IsPullShaper(shaper, isVerticalMovement))
            {
                return;
            }

            // First update this pull shaper
            var remainingDelta = UpdatePausedPullShaper(shaper, isVerticalMovement, isVerticalMovement ? shaper.NewJointPoint.Y - newValue : shaper.NewJointPoint.X - newValue);

            // Then make the candidates after this shaper "wait" for it until it's ready to move again.
            int myIndex = shaper.CandidatePullShapers.IndexOf(shaper);
            if (myIndex == -1)
            {
                return;
            }

            // The remaining delta passes down the chain in walk order, each later shaper stopping
            // by up to the same amount.
            for (int n = myIndex + 1; n < shaper.CandidatePullShapers.Count(); n++)
            {
                remainingDelta = UpdatePausedPullShaper(shaper.CandidatePullShapers[n], isVerticalMovement, remainingDelta);
            }
        }

        private static float UpdatePausedPullShaper(ManhattanShapingJoint shaper, bool isVerticalMovement, float delta)
        {
            // A joint that is not a pull shaper on this axis passes the delta on unchanged.
            if (!IsPullShaper(shaper, isVerticalMovement))
            {
                return delta;
            }

            var currentOffset = isVerticalMovement ? shaper.UnifiedOffset.Point.Y : shaper.UnifiedOffset.Point.X;
            // Opposite signs clamp the delta to the full offset, so the joint returns to its start
            // instead of overshooting backwards. Example: offset +20 with delta 10 leaves offset
            // 10. Offset −10 with delta +5 makes the delta −10 and the offset 0.
            if (Math.Sign(delta) != Math.Sign(currentOffset) && Math.Sign(delta) != 0 && Math.Sign(currentOffset) != 0)
            {
                delta = currentOffset;
            }

            var potentialDest = currentOffset - delta;
            shaper.UnifiedOffset.Point = isVerticalMovement ? new SMPoint(shaper.UnifiedOffset.Point.X, potentialDest) : new SMPoint(potentialDest, shaper.UnifiedOffset.Point.Y);
            
            // The flag is cleared so each joint is paused only once per axis.
            if (isVerticalMovement)
            {
                shaper.IsPullShaperOnY = false;
            }
            else
            {
                shaper.IsPullShaperOnX = false;
            }
            return delta;
        }

        private static void InitializeShaperRangeTrapezoid(ManhattanShapingJoint firstShaper, ManhattanShapingJoint secondShaper, bool horizontalSegmentShaping, bool minToMax, out SMPoint outerTrapezoidStartA, out SMPoint outerTrapezoidStartB, out SMPoint outerTrapezoidEndA, out SMPoint outerTrapezoidEndB)
        {
            // The start edge uses the joints' current points and the end edge their pre-whisker
            // targets. Opposite grid rounding on the two edges widens the area to whole grid
            // lines.
            InitializeSegment(firstShaper.Point, secondShaper.Point, horizontalSegmentShaping, minToMax, out outerTrapezoidStartA, out outerTrapezoidStartB);
            InitializeSegment(GetShaperPoint(firstShaper), GetShaperPoint(secondShaper), horizontalSegmentShaping, !minToMax, out outerTrapezoidEndA, out outerTrapezoidEndB);
        }

        private static SMPoint GetShaperPoint(ManhattanShapingJoint shaper)
        {
            // Example: offset X was 10 before a whisker of w; UnifiedOffset X is now 10 + w, and
            // this uses 10.
            var offsetX = shaper.MovedToMakeWhiskersOnX ? shaper.OriginalMoveOffset.Point.X : shaper.UnifiedOffset.Point.X;
            var offsetY = shaper.MovedToMakeWhiskersOnY ? shaper.OriginalMoveOffset.Point.Y : shaper.UnifiedOffset.Point.Y;
            return new SMPoint(shaper.X + offsetX, shaper.Y + offsetY);
        }

        private static void InitializeSegment(SMPoint point1, SMPoint point2, bool horizontalSegmentShaping, bool floorValue, out SMPoint segmentPoint1, out SMPoint segmentPoint2)
        {
            var fixedCoordinate = (horizontalSegmentShaping ? point1.Y : point1.X);

            var firstCoordinate = (horizontalSegmentShaping ? point1.X : point1.Y);
            var secondCoordinate = (horizontalSegmentShaping ? point2.X : point2.Y);

            // coordinateX1 is the smaller coordinate along the segment, whichever axis that is.
            var coordinateX1 = Math.Min(firstCoordinate, secondCoordinate);
            var coordinateX2 = Math.Max(firstCoordinate, secondCoordinate);
            fixedCoordinate = floorValue ? AlgorithmHelpers.FloorToGrid(fixedCoordinate) : AlgorithmHelpers.GetCeilingGridValue(fixedCoordinate);

            segmentPoint1 = horizontalSegmentShaping ? new SMPoint(coordinateX1, fixedCoordinate) : new SMPoint(fixedCoordinate, coordinateX1);
            segmentPoint2 = horizontalSegmentShaping ? new SMPoint(coordinateX2, fixedCoordinate) : new SMPoint(fixedCoordinate, coordinateX2);
        }

        private static void AssignHorizontalShaper(IEnumerable<ManhattanShapingJoint> shapers, ManhattanShapingJoint joint, ManhattanShapingJoint adjacentJoint, ref ManhattanShapingJoint shaper, ref ManhattanShapingJoint adjacentShaper, float newValue, bool forceLimitable)
        {
            // A joint without a shaper gets a vertical-only Alignment offset to newValue, unless
            // it is a terminal joint, which is left alone and keeps a null ref. A light shaper is
            // retargeted: offset Y 5 with target Y 105 and newValue 110 gives offset 10. Heavy
            // shapers are never retargeted.
            if (shaper == null)
            {
                // Unless we try to move the same point twice in the same direction, the joint should accept
                // a limitable shaper.
                if (!joint.Terminating)
                {
                    joint.UnifiedOffset = new ManhattanShaperOffset(new SMPoint(0, newValue - joint.Y), ManhattanShaperOrigin.Alignment);
                    joint.IsLimitable = forceLimitable;
                    shaper = joint;
                }
            }
            else if (!WireJoint.JointEqual(newValue, shaper.NewJointPoint.Y) && shaper.UnifiedOffset.Weight == ManhattanShaperWeight.Light)
            {
                // If the shaper is heavyweight and we're changing its values, the whisker
                // the values can only be changed if the offset has already been reduced to light.
                shaper.UnifiedOffset.Point = new SMPoint(shaper.UnifiedOffset.Point.X, (shaper.UnifiedOffset.Point.Y + newValue) - shaper.NewJointPoint.Y);
                shaper.IsLimitable = shaper.IsLimitable || forceLimitable;
                // Clearing the flag makes GetShaperPoint use the retargeted offset rather than the
                // pre-whisker one.
                shaper.MovedToMakeWhiskersOnY = false;
            }

            if (adjacentShaper == null)
            {
                if (!adjacentJoint.Terminating)
                {
                    adjacentJoint.UnifiedOffset = new ManhattanShaperOffset(new SMPoint(0, newValue - adjacentJoint.Y), ManhattanShaperOrigin.Alignment);
                    adjacentJoint.IsLimitable = forceLimitable;
                    adjacentShaper = adjacentJoint;
                }
            }
            else if (!WireJoint.JointEqual(newValue, adjacentShaper.NewJointPoint.Y) && adjacentShaper.UnifiedOffset.Weight == ManhattanShaperWeight.Light)
            {
                // If the shaper is heavyweight and we're changing its values, the whisker
                // the values can only be changed if the offset has already been reduced to light.
                adjacentShaper.UnifiedOffset.Point = new SMPoint(adjacentShaper.UnifiedOffset.Point.X, (adjacentShaper.UnifiedOffset.Point.Y + newValue) - adjacentShaper.NewJointPoint.Y);
                adjacentShaper.IsLimitable = adjacentShaper.IsLimitable || forceLimitable;
                adjacentShaper.MovedToMakeWhiskersOnY = false;
            }
        }

        private static void AssignVerticalShaper(IEnumerable<ManhattanShapingJoint> shapers, ManhattanShapingJoint joint, ManhattanShapingJoint adjacentJoint, ref ManhattanShapingJoint shaper, ref ManhattanShapingJoint adjacentShaper, float newValue, bool forceLimitable)
        {
            // Mirror of AssignHorizontalShaper on X.
            if (shaper == null)
            {
                // Unless we try to move the same point twice in the same direction, the joint should accept
                // a limitable shaper.
                if (!joint.Terminating)
                {
                    joint.UnifiedOffset = new ManhattanShaperOffset(new SMPoint(newValue - joint.X, 0), ManhattanShaperOrigin.Alignment);
                    joint.IsLimitable = forceLimitable;
                    shaper = joint;
                }
            }
            else if (!WireJoint.JointEqual(newValue, shaper.NewJointPoint.X) && shaper.UnifiedOffset.Weight == ManhattanShaperWeight.Light)
            {
                // The joints can only change if the offset has already been reduced to light.
                shaper.UnifiedOffset.Point = new SMPoint((shaper.UnifiedOffset.Point.X + newValue) - shaper.NewJointPoint.X, shaper.UnifiedOffset.Point.Y);
                shaper.IsLimitable = shaper.IsLimitable || forceLimitable;
                // Same as the horizontal case on X.
                shaper.MovedToMakeWhiskersOnX = false;
            }

            if (adjacentShaper == null)
            {
                if (!adjacentJoint.Terminating)
                {
                    adjacentJoint.UnifiedOffset = new ManhattanShaperOffset(new SMPoint(newValue - adjacentJoint.X, 0), ManhattanShaperOrigin.Alignment);
                    adjacentJoint.IsLimitable = forceLimitable;
                    adjacentShaper = adjacentJoint;
                }
            }
            else if (!WireJoint.JointEqual(newValue, adjacentShaper.NewJointPoint.X) && adjacentShaper.UnifiedOffset.Weight == ManhattanShaperWeight.Light)
            {
                // The joints can only change if the offset has already been reduced to light.
                adjacentShaper.UnifiedOffset.Point = new SMPoint((adjacentShaper.UnifiedOffset.Point.X + newValue) - adjacentShaper.NewJointPoint.X, adjacentShaper.UnifiedOffset.Point.Y);
                adjacentShaper.IsLimitable = adjacentShaper.IsLimitable || forceLimitable;
                adjacentShaper.MovedToMakeWhiskersOnX = false;
            }
        }

        /// <summary>
        /// When only nodes are moving, pulls the chains of joints behind the heavy terminal shapers along with them.
        /// </summary>
        private void ExtendHardPullShapers(IEnumerable<ManhattanShapingJoint> shapers)
        {
            // Pulls apply only when the heavy terminal shapers are the only moving joints.
            if (!_nodeOnlyMovement)
            {
                return;
            }

            //look through the shapers for the hard shapers and align the rest of the chain
            //this is asymmetric pull up/down move down/up, so we need to consider multiple scenarios
            foreach (var hardShaper in shapers.Where(s => s.UnifiedOffset.Weight == ManhattanShaperWeight.Heavy && s.Terminating).ToList())
            {
                // Left/right terminals pull first along X and then along Y; top/bottom terminals
                // do the reverse.
                switch (hardShaper.Terminal.SourceModeTerminal.Side)
                {
                    case TerminalSide.Left:
                    case TerminalSide.Right:
                        //work towards a vi, so look only at horizontal segments
                        PullSegments(hardShaper, shapers, true, false);
                        PullSegments(hardShaper, shapers, true, true);
                        break;
                    case TerminalSide.Top:
                    case TerminalSide.Bottom:
                        PullSegments(hardShaper, shapers, false, false);
                        PullSegments(hardShaper, shapers, false, true);
                        break;
                }
            }
        }

        private void PullSegments(
            ManhattanShapingJoint shaper, IEnumerable<ManhattanShapingJoint> shapers, bool isHorizontal, bool isOrthogonalPull)
        {
            //orthogonal pulls want to move the joint closer to the goal segments
            //parallel pulls are attempting to move the joint as close to perpendicular as they can
            var pullHorizontalSegment = isOrthogonalPull ? !isHorizontal : isHorizontal;

            //find the segement to pull and fill in the rest
            var adjacentJoint = NextJoint(shaper, isHorizontal);
            // Delta is taken along the pull axis. Example: a left terminal with offset (−20, 10)
            // walks with delta −20 along X in the parallel pull and with 10 along Y in the
            // orthogonal pull.
            var delta = pullHorizontalSegment ? shaper.UnifiedOffset.Point.X : shaper.UnifiedOffset.Point.Y;

            //the hard shapers dont move, so its possible we missed their original movement
            if (delta == 0 && shaper.OriginalMoveOffset != null)
            {
                delta = pullHorizontalSegment ? shaper.OriginalMoveOffset.Point.X : shaper.OriginalMoveOffset.Point.Y;
            }
            if (delta == 0)
            {
                return;
            }

            // The window runs along the pull axis from the shaper to shaper + delta, and only the
            // end in the pull direction is bounded. Example: X 100 with delta +30 gives
            // maxSegmentX 130 and no lower X bound.
            var minSegmentX = pullHorizontalSegment && delta < 0
                ? Math.Min(shaper.Point.X, shaper.Point.X + delta)
                : float.MinValue;
            var maxSegmentX = pullHorizontalSegment && delta > 0
                ? Math.Max(shaper.Point.X, shaper.Point.X + delta)
                : float.MaxValue;
            var minSegmentY = !pullHorizontalSegment && delta < 0
                ? Math.Min(shaper.Point.Y, shaper.Point.Y + delta)
                : float.MinValue;
            var maxSegmentY = !pullHorizontalSegment && delta > 0
                ? Math.Max(shaper.Point.Y, shaper.Point.Y + delta)
                : float.MaxValue;

            // The part of the delta that still has to be propagated along the chain of joints.
            var currentPerpendicularSegmentDelta = delta;

            // The last joint that was visited while walking the chain.
            var currentShaper = shaper;

            // Joints whose offsets are committed, and joints that only get committed once the chain
            // advances further along the pull direction.
            var adjacentJointSequence = new List<Tuple<ManhattanShapingJoint, float>>();
            var operationCache = new List<Tuple<ManhattanShapingJoint, float>>();

            // The walk alternates between horizontal and vertical segments.
            var pullPerpendicularSegment = isHorizontal;
            // Set when the walk ends at a joint it should not pass; the committed deltas are then
            // trimmed to that joint's coordinate.
            bool truncateOperation = false;

            // The last non-zero distance walked along the pull direction.
            var cummulativeDelta = 0f;

            // The walk alternates axes, which is what keeps it from stepping back: a joint reached
            // along a horizontal segment is left along its vertical one. NextJoint prefers left
            // over right and top over bottom.
            while (adjacentJoint != null)
            {
                var distance = pullHorizontalSegment
                    ? adjacentJoint.Point.X - currentShaper.Point.X
                    : adjacentJoint.Point.Y - currentShaper.Point.Y;
                if (distance != 0 && Math.Sign(distance) == Math.Sign(delta))
                {
                    // The chain advanced along the pull direction, so commit the pending joints.
                    adjacentJointSequence.AddRange(operationCache);
                    operationCache.Clear();

                    // A step longer than the remaining delta, or a joint outside the window, ends
                    // the walk and trims the committed deltas to that joint.
                    if (Math.Abs(distance) > Math.Abs(currentPerpendicularSegmentDelta) ||
                        adjacentJoint.Point.X < minSegmentX ||
                        adjacentJoint.Point.Y < minSegmentY ||
                        adjacentJoint.Point.X > maxSegmentX ||
                        adjacentJoint.Point.Y > maxSegmentY)
                    {
                        truncateOperation = true;
                        currentShaper = adjacentJoint;
                        break;
                    }

                    // Only steps along the pull axis use up delta. Example: delta 30 after a
                    // 10-unit step along X leaves 20.
                    if (pullHorizontalSegment == pullPerpendicularSegment)
                    {
                        currentPerpendicularSegmentDelta = Math.Sign(delta) * Math.Abs(Math.Abs(currentPerpendicularSegmentDelta) - Math.Abs(distance));
                    }
                }

                // Stop at joints with more than two connections and at terminals.
                if (adjacentJoint.AdjacentJoints.Count() > 2 || adjacentJoint.Terminating)
                {
                    // At a branch or a terminal, the walk simply ends if the last step was along
                    // the pull axis or went backwards. Otherwise the committed deltas are trimmed
                    // to this joint. A zero-length step falls back to the last non-zero one.
                    var lastDistance = distance == 0 ? cummulativeDelta : distance;
                    if (pullHorizontalSegment == pullPerpendicularSegment || (lastDistance != 0 && Math.Sign(lastDistance) != Math.Sign(delta)))
                    {
                        break;
                    }

                    truncateOperation = true;
                    currentShaper = adjacentJoint;
                    break;
                }

                // Keep the pulled segment on the grid.
                var coordinate = pullHorizontalSegment ? adjacentJoint.Point.X : adjacentJoint.Point.Y;
                // Grid snapping only ever shortens the move. Positive deltas floor and negative
                // ones ceil, never past the current coordinate, so a joint may end with delta 0.
                var pullSegmentValue = coordinate + currentPerpendicularSegmentDelta;
                if (!AlgorithmHelpers.IsAlignedToGrid(pullSegmentValue))
                {
                    pullSegmentValue = Math.Sign(currentPerpendicularSegmentDelta) > 0
                        ? Math.Max(AlgorithmHelpers.FloorToGrid(pullSegmentValue), coordinate)
                        : Math.Min(AlgorithmHelpers.GetCeilingGridValue(pullSegmentValue), coordinate);
                    currentPerpendicularSegmentDelta = pullSegmentValue - coordinate;
                }

                // Cached, not committed: these entries only apply if a later step advances along
                // the pull direction, so joints after the last forward step are dropped.
                operationCache.Add(new Tuple<ManhattanShapingJoint, float>(adjacentJoint, currentPerpendicularSegmentDelta));

                pullPerpendicularSegment = !pullPerpendicularSegment;
                currentShaper = adjacentJoint;

                if (distance != 0)
                {
                    cummulativeDelta = distance;
                }

                adjacentJoint = NextJoint(adjacentJoint, pullPerpendicularSegment);
            }

            if (truncateOperation)
            {
                // Reduce the deltas of the committed joints so that they do not move past the joint where the walk stopped.
                var maxSegmentValue = pullHorizontalSegment ? currentShaper.Point.X : currentShaper.Point.Y;

                // The delta is negative, invert the max segment value
                if (delta < 0)
                {
                    // Negating the values for a negative delta lets one comparison serve both
                    // directions.
                    maxSegmentValue = -maxSegmentValue;
                }

                for (int n = adjacentJointSequence.Count - 1; n >= 0; n--)
                {
                    var segmentShaper = adjacentJointSequence[n].Item1;
                    var segmentDelta = adjacentJointSequence[n].Item2;

                    var deltaSegmentValueEncountered =
                        pullHorizontalSegment ? segmentShaper.Point.X : segmentShaper.Point.Y;
                    var targetShaperValueEncountered = deltaSegmentValueEncountered + segmentDelta;

                    // The delta is negative, invert the movement values.
                    if (delta < 0)
                    {
                        deltaSegmentValueEncountered = -deltaSegmentValueEncountered;
                        targetShaperValueEncountered = -targetShaperValueEncountered;
                    }

                    // Walking back, the loop stops at the first joint that starts past the stop
                    // coordinate or whose target does not reach it. Example: delta +30, stop joint
                    // at X 120, committed joint at X 100 with delta 30. Its target is 130, the
                    // difference is 10, so its delta becomes 20 and it lands on 120.
                    if (deltaSegmentValueEncountered > maxSegmentValue || targetShaperValueEncountered <= maxSegmentValue)
                    {
                        break;
                    }

                    var difference = (targetShaperValueEncountered - maxSegmentValue);
                    if (difference != 0)
                    {
                        // The delta is negative, negate the difference back.
                        if (delta < 0)
                        {
                            difference = -difference;
                        }

                        adjacentJointSequence[n] = new Tuple<ManhattanShapingJoint, float>(segmentShaper, segmentDelta - difference);
                    }
                }
            }

            // Apply the computed offsets to the joints of the sequence.
            var sequenceShapers = new List<ManhattanShapingJoint>();
            foreach (var cachedValue in adjacentJointSequence)
            {
                var toModify = cachedValue.Item1;
                var modifiedDelta = cachedValue.Item2;
                var modification = pullHorizontalSegment ? new SMPoint(modifiedDelta, 0) : new SMPoint(0, modifiedDelta);
                var toModifyActualValue = shapers.First(s => s == toModify);

                // Do not push harder on segments that become whiskers.
                var madeChange = false;
                // A joint with no offset gets an Alignment offset and becomes limitable. A joint
                // moving only on the other axis gets this axis filled in. A joint already moving
                // on this axis is left as it is.
                if (toModifyActualValue.UnifiedOffset == null ||
                    toModifyActualValue.UnifiedOffset.Point.X == 0 && toModifyActualValue.UnifiedOffset.Point.Y == 0)
                {
                    toModifyActualValue.UnifiedOffset = new ManhattanShaperOffset(modification, ManhattanShaperOrigin.Alignment);
                    toModifyActualValue.IsLimitable = true;
                    madeChange = true;
                }
                else if ((pullHorizontalSegment && toModifyActualValue.UnifiedOffset.Point.X == 0) ||
                         (!pullHorizontalSegment && toModifyActualValue.UnifiedOffset.Point.Y == 0))
                {
                    var point = pullHorizontalSegment
                                   ? new SMPoint(modifiedDelta, toModifyActualValue.UnifiedOffset.Point.Y)
                                   : new SMPoint(toModifyActualValue.UnifiedOffset.Point.X, modifiedDelta);
                    toModifyActualValue.UnifiedOffset.Point = point;
                    madeChange = true;
                }

                if (madeChange)
                {
                    // The pull flags are what PausePullShaper and the align methods test later.
                    toModifyActualValue.IsPullShaperOnX = toModifyActualValue.IsPullShaperOnX || pullHorizontalSegment;
                    toModifyActualValue.IsPullShaperOnY = toModifyActualValue.IsPullShaperOnY || !pullHorizontalSegment;
                }
                sequenceShapers.Add(toModifyActualValue);
            }

            // Go back through and make these shapers know about their parallel partners.
            foreach (var sequenceShaper in sequenceShapers)
            {
                // All joints of this walk share one list in walk order, which PausePullShaper
                // indexes into. A later walk overwrites the list on joints it also visits.
                sequenceShaper.CandidatePullShapers = sequenceShapers;
            }
        }

        private static ManhattanShapingJoint NextJoint(ManhattanShapingJoint joint, bool isHorizontal)
        {
            // Left wins over right and top over bottom, so on a joint with both the walk can only
            // take the left or top one.
            return isHorizontal
                ? joint.ManhattanAdjacentJoints.LeftJoint ?? joint.ManhattanAdjacentJoints.RightJoint
                : joint.ManhattanAdjacentJoints.TopJoint ?? joint.ManhattanAdjacentJoints.BottomJoint;
        }

        private static ShapingWireable GetNode(ShapingTerminal terminal, ShapingWire wire)
        {
            var owner = terminal.Wireable;
            var border = owner as ShapingBorderNode;
            if (border != null)
            {
                // All wires leaving a border node are going to be on the same diagram as the border node.
                // The physical wire should only have a border node in the case when it is entering and exiting
                // a named wire layout. Thus the node we attach to is not the border node, but its parent.
                owner = border.Structure;
                if (border.Structure.Diagram != wire.Diagram)
                {
                    return border;
                }
            }

            return owner;
        }

        private static SMRect GetNodeBounds(ShapingWireable element, ManhattanWiringBehavior wiringBehavior)
        {
            // Border nodes use their own bounds; any other element that is not a ShapingNode
            // yields an empty rectangle.
            var boundingBox = element as ShapingBorderNode;
            if (boundingBox != null)
            {
                return boundingBox.Bounds;
            }

            var node = element as ShapingNode;
            if (wiringBehavior != null)
            {
                // The wiring behavior knows how to return the most accurate bounds for a node.
                return (node == null) ? new SMRect() : wiringBehavior.GetNodeBounds(node);
            }

            return (node == null) ? new SMRect() : node.Bounds;
        }

        private static ManhattanWiringBehaviorShapingNodeBoundsInfo GetNodeBoundsInfo(ShapingNode node, ManhattanWiringBehavior wiringBehavior)
        {
            if (node == null || wiringBehavior == null)
            {
                return null;
            }

            return wiringBehavior.GetNodeBoundsInfo(node);
        }

        private static SMRect TransformRect(SMRect rect, ShapingDiagram fromDiagram, ShapingDiagram toDiagram)
        {
            if (fromDiagram != toDiagram)
            {
                // Only the top-left corner is transformed; width and height are kept.
                var point = new DiagramPoint(fromDiagram.SourceModelDiagram, rect.TopLeft()).TransformTo(toDiagram.SourceModelDiagram);
                rect = new SMRect(point.Point.X, point.Point.Y, rect.Width, rect.Height);
            }

            return rect;
        }

        private void LimitShaperMovements(IEnumerable<ManhattanShapingJoint> shapers, List<ManhattanShapingJoint> originalShapers, ManhattanShapingSegmentInfo segmentInfo)
        {
            var shapersByX = new Dictionary<float, ManhattanOfflineShaperLimits>();
            var shapersByY = new Dictionary<float, ManhattanOfflineShaperLimits>();

            var noStayZones = new List<ManhattanShaperNoStayZone>();
            // For non-original terminal joints only, the owner node becomes a no-stay zone in the
            // wire's diagram coordinates.
            foreach (var adjacentShaper in _shapingWire.TerminalJoints.Where(t => !(t as ManhattanShapingJoint).IsOriginal))
            {
                var side = adjacentShaper.Terminal.SourceModeTerminal.Side;

                var wireable = GetNode(adjacentShaper.Terminal, _shapingWire);
                var nodeBounds = GetNodeBoundsInfo(wireable as ShapingNode, _wiringBehavior);
                var bounds = TransformRect(nodeBounds != null ? nodeBounds.Bounds : GetNodeBounds(wireable, _wiringBehavior), wireable.Diagram, _shapingWire.Diagram);

                // The disallowed side is opposite the terminal's side; an Invalid side stays
                // Invalid.
                var disallowedSide = TerminalSide.Invalid;
                switch (side)
                {
                    case TerminalSide.Left:
                        disallowedSide = TerminalSide.Right;
                        break;
                    case TerminalSide.Right:
                        disallowedSide = TerminalSide.Left;
                        break;
                    case TerminalSide.Top:
                        disallowedSide = TerminalSide.Bottom;
                        break;
                    case TerminalSide.Bottom:
                        disallowedSide = TerminalSide.Top;
                        break;
                }

                noStayZones.Add(new ManhattanShaperNoStayZone() { Rect = bounds, DisallowedSide = disallowedSide });
            }


            // For each shaper, go through and limit each shaper's movement so that it does not exceed the bounds of other shapers.
            foreach (var shaper in shapers)
            {
                // Queue the vertical shaper.
                ManhattanOfflineShaperLimits shaperHorizontalLimits;
                // Limits are grouped per exact target column and row, so joints share a group only
                // when their target coordinates are equal floats.
                shapersByX.TryGetValue(shaper.NewJointPoint.X, out shaperHorizontalLimits);
                if (shaperHorizontalLimits == null)
                {
                    shaperHorizontalLimits = new ManhattanOfflineShaperLimits(segmentInfo, originalShapers, noStayZones, shaper.NewJointPoint.X, true);
                    shapersByX[shaper.NewJointPoint.X] = shaperHorizontalLimits;
                }

                ManhattanOfflineShaperLimits shaperVerticalLimits = null;
                shapersByY.TryGetValue(shaper.NewJointPoint.Y, out shaperVerticalLimits);
                if (shaperVerticalLimits == null)
                {
                    shaperVerticalLimits = new ManhattanOfflineShaperLimits(segmentInfo, originalShapers, noStayZones, shaper.NewJointPoint.Y, false);
                    shapersByY[shaper.NewJointPoint.Y] = shaperVerticalLimits;
                }

                // Limit the movement of a particular shaper in both directions.
                shaperHorizontalLimits.AddShaper(shaper);
                shaperVerticalLimits.AddShaper(shaper);
            }

            // Align the items on the axis shapers on the same columns/rows and limit their movement.
            shapersByX.ForEach(s => s.Value.LimitShapers());
            shapersByY.ForEach(s => s.Value.LimitShapers());

            // Now that we know where everything can actually move to compensate for the segment overlaps,
            // we need to go back through the shapers and generate their limited values.
            foreach (var shaper in shapers)
            {
                // Each target is clamped into [MinLimits, MaxLimits], and the offset is rewritten
                // from the clamped point. Example: target X 130 with MaxLimits.X 120 gives offset
                // 120 − X.
                var modifiedX = Math.Min(shaper.MaxLimits.X, Math.Max(shaper.NewJointPoint.X, shaper.MinLimits.X));
                var modifiedY = Math.Min(shaper.MaxLimits.Y, Math.Max(shaper.NewJointPoint.Y, shaper.MinLimits.Y));

                shaper.UnifiedOffset.Point = new SMPoint(modifiedX - shaper.X, modifiedY - shaper.Y);
            }

            var overlappingVerSegments = new List<Tuple<ManhattanShapingJoint, ManhattanShapingJoint>>();
            var overlappingHorSegments = new List<Tuple<ManhattanShapingJoint, ManhattanShapingJoint>>();

            var overlappingVerSegmentXs = new HashSet<float>();
            var overlappingHorSegmentYs = new HashSet<float>();

            // Segments are collected again from the clamped offsets.
            GetShaperSegments(shapers, overlappingVerSegments, overlappingVerSegmentXs, overlappingHorSegments, overlappingHorSegmentYs);

            // Move the shaper segments out of the no-stay zones.
            var computeSortedNoStayZonesAscending = noStayZones.OrderBy(z => z.Rect.Left);
            var computeSortedNoStayZonesDescending = noStayZones.OrderByDescending(z => z.Rect.Right);
            var computeSortedNoStayZonesMinYAsc = noStayZones.OrderBy(z => z.Rect.Top);
            var computeSortedNoStayZonesMaxYDesc = noStayZones.OrderByDescending(z => z.Rect.Bottom);
            // Horizontal segments use zones sorted by top and bottom; vertical ones use zones
            // sorted by left and right.
            overlappingHorSegments.ForEach(s => RepositionShaperSegment(computeSortedNoStayZonesMinYAsc, computeSortedNoStayZonesMaxYDesc, s, true));
            overlappingVerSegments.ForEach(s => RepositionShaperSegment(computeSortedNoStayZonesAscending, computeSortedNoStayZonesDescending, s, false));
        }

        private static void RepositionShaperSegment(IEnumerable<ManhattanShaperNoStayZone> sortedNoStayZonesAscending, IEnumerable<ManhattanShaperNoStayZone> sortedNoStayZonesDescending, Tuple<ManhattanShapingJoint, ManhattanShapingJoint> shaperSegment, bool isHorizontal)
        {
            //is the segment movable? if yes, which direction?
            if (shaperSegment.Item1.Terminating && shaperSegment.Item2.Terminating)
            {
                return;
            }

            // isMovingUp is true for offsets ≤ 0 on the moving axis, so a zero offset counts as
            // moving up (or left).
            bool isMovingUp = !((isHorizontal ? shaperSegment.Item1.UnifiedOffset.Point.Y : shaperSegment.Item1.UnifiedOffset.Point.X) > 0);
            var originalCoordinate = (isHorizontal ? shaperSegment.Item1.Y : shaperSegment.Item1.X);
            var segmentCoordinate = (isHorizontal
                                         ? shaperSegment.Item1.NewJointPoint.Y
                                         : shaperSegment.Item1.NewJointPoint.X);
            var segmentLeft = (isHorizontal
                                   ? Math.Min(
                                       shaperSegment.Item1.NewJointPoint.X, shaperSegment.Item2.NewJointPoint.X)
                                   : Math.Min(
                                       shaperSegment.Item1.NewJointPoint.Y,
                                       shaperSegment.Item2.NewJointPoint.Y));
            var segmentRight = (isHorizontal
                                    ? Math.Max(
                                        shaperSegment.Item1.NewJointPoint.X, shaperSegment.Item2.NewJointPoint.X)
                                    : Math.Max(
                                        shaperSegment.Item1.NewJointPoint.Y,
                                        shaperSegment.Item2.NewJointPoint.Y));
            var segmentBoundaryCoordinate = (isHorizontal
                                                 ? shaperSegment.Item1.Point.Y
                                                 : shaperSegment.Item1.Point.X);

            var newSegmentCoordinate = segmentCoordinate;
            foreach (var noStayZone in (isMovingUp ? sortedNoStayZonesAscending : sortedNoStayZonesDescending))
            {
                var noStayZoneMin = (isHorizontal ? noStayZone.Rect.Top : noStayZone.Rect.Left);
                var noStayZoneMax = (isHorizontal ? noStayZone.Rect.Bottom : noStayZone.Rect.Right);
                var noStayZoneLeft = (isHorizontal ? noStayZone.Rect.Left : noStayZone.Rect.Top);
                var noStayZoneRight = (isHorizontal ? noStayZone.Rect.Right : noStayZone.Rect.Bottom);
                // A zone counts when the segment's target coordinate is strictly inside it and its
                // span overlaps the zone.
                if (noStayZoneMin < newSegmentCoordinate && newSegmentCoordinate < noStayZoneMax &&
                     segmentLeft < noStayZoneRight && segmentRight > noStayZoneLeft)
                {
                    // Compute the new segment coordinate just outside the no-stay zone, on the side the segment moves towards.
                    var newCoordinateCandidate = isMovingUp ? Math.Max(noStayZoneMax + 5, newSegmentCoordinate) : Math.Min(noStayZoneMin - 5, newSegmentCoordinate);

                    // If we can't move up or down, there is no point in adjusting the new min/max coordinate
                    if ((!isMovingUp && newCoordinateCandidate >= segmentBoundaryCoordinate) || (isMovingUp && newCoordinateCandidate <= segmentBoundaryCoordinate))
                    {
                        newSegmentCoordinate = newCoordinateCandidate;
                    }
                }
            }

            // Do not allow moving the shapers if there is nothing to move.
            if (newSegmentCoordinate == segmentCoordinate)
            {
                return;
            }

            // Do not move original joints that have light offsets.
            if (shaperSegment.Item1.IsOriginal && shaperSegment.Item1.UnifiedOffset.Weight == ManhattanShaperWeight.Light)
            {
                return;
            }

            if (shaperSegment.Item2.IsOriginal && shaperSegment.Item2.UnifiedOffset.Weight == ManhattanShaperWeight.Light)
            {
                return;
            }

            // Otherwise, move the shaper segment out of the way of the not-stay zone.
            var newOffset = newSegmentCoordinate - originalCoordinate;
            // Terminal ends never move here; the ends that do move are marked IsLimited.
            if (!shaperSegment.Item1.Terminating)
            {
                shaperSegment.Item1.UnifiedOffset.Point = (isHorizontal)
                                                                ? new SMPoint(
                                                                    shaperSegment.Item1.UnifiedOffset.Point.X, newOffset)
                                                                : new SMPoint(
                                                                    newOffset, shaperSegment.Item1.UnifiedOffset.Point.Y);
                shaperSegment.Item1.IsLimited = true;
            }

            if (!shaperSegment.Item2.Terminating)
            {
                shaperSegment.Item2.UnifiedOffset.Point = (isHorizontal)
                                                                ? new SMPoint(
                                                                    shaperSegment.Item2.UnifiedOffset.Point.X, newOffset)
                                                                : new SMPoint(
                                                                    newOffset, shaperSegment.Item2.UnifiedOffset.Point.Y);
                shaperSegment.Item2.IsLimited = true;
            }
        }

        /// <summary>
        /// Gets the shaper segments.
        /// </summary>
        private static void GetShaperSegments(IEnumerable<ManhattanShapingJoint> shapers, ICollection<Tuple<ManhattanShapingJoint, ManhattanShapingJoint>> shaperVerticalSegments, HashSet<float> xPositionsOfVerticalShaperSegments, List<Tuple<ManhattanShapingJoint, ManhattanShapingJoint>> shaperHorizontalSegments, HashSet<float> yPositionsOfHorizontalShaperSegments)
        {
            // We want to find the segments that overlap each other so we can do two things:
            //  (1) Identify more possible move locations
            //  (2) Fix any wire overlap concerns

            var shapersWithParallelSegments = new int[shapers.Count()];
            // Every pair of shapers is tested.
            for (var k = 0; k < shapers.Count(); k++)
            {
                var shaper = shapers.ElementAt(k);

                // Skip original terminating shapers with light offsets.
                if (shaper.IsOriginal && shaper.Terminating && shaper.UnifiedOffset.Weight == ManhattanShaperWeight.Light)
                {
                    // Skipped joints get no fallback segment either.
                    continue;
                }

                for (var m = k + 1; m < shapers.Count(); m++)
                {
                    var adjacentShaper = shapers.ElementAt(m);

                    // Skip original terminating shapers with light offsets.
                    if (adjacentShaper.IsOriginal && adjacentShaper.Terminating && adjacentShaper.UnifiedOffset.Weight == ManhattanShaperWeight.Light)
                    {
                        continue;
                    }

                    // If they are adjacent, check the proper segment lists.
                    if (shaper != adjacentShaper && shaper.IsAdjacent(adjacentShaper))
                    {
                        Tuple<ManhattanShapingJoint, ManhattanShapingJoint> segment =
                            new Tuple<ManhattanShapingJoint, ManhattanShapingJoint>(shaper, adjacentShaper);

                        SpatialOrientation orientation = GetOrientation(shaper, adjacentShaper);

                        var xOffset = shaper.UnifiedOffset.Point.X;
                        if (xOffset != 0)
                        {
                            var adjacentXOffset = adjacentShaper.UnifiedOffset.Point.X;
                            // A vertical segment needs both ends moving in X.
                            if (adjacentXOffset != 0 && orientation == SpatialOrientation.Vertical)
                            {
                                shaperVerticalSegments.Add(segment);
                                xPositionsOfVerticalShaperSegments.Add(shaper.X);

                                // ParallelSegmentsBitMask marks membership in a vertical segment,
                                // PerpendicularSegmentsBitMask in a horizontal one.
                                shapersWithParallelSegments[k] = shapersWithParallelSegments[k] | ParallelSegmentsBitMask;
                                shapersWithParallelSegments[m] = shapersWithParallelSegments[m] | ParallelSegmentsBitMask;
                            }
                        }

                        var yOffset = shaper.UnifiedOffset.Point.Y;
                        if (yOffset != 0)
                        {
                            var adjacentYOffset = adjacentShaper.UnifiedOffset.Point.Y;
                            // None (coincident joints) counts as horizontal.
                            if (adjacentYOffset != 0 && (orientation == SpatialOrientation.Horizontal || orientation == SpatialOrientation.None))
                            {
                                shaperHorizontalSegments.Add(segment);
                                yPositionsOfHorizontalShaperSegments.Add(shaper.Y);

                                shapersWithParallelSegments[k] = shapersWithParallelSegments[k] | PerpendicularSegmentsBitMask;
                                shapersWithParallelSegments[m] = shapersWithParallelSegments[m] | PerpendicularSegmentsBitMask;
                            }
                        }
                    }
                }

                // If no parallel vertical segment was created because there's only one point, create a fake parallel joint.
                if (shaper.UnifiedOffset.Point.X != 0 && (shapersWithParallelSegments[k] & ParallelSegmentsBitMask) == 0)
                {
                    // A joint moving on an axis without a partner becomes a one-joint segment
                    // (itself twice), which the align methods treat as a point.
                    var segment = new Tuple<ManhattanShapingJoint, ManhattanShapingJoint>(shaper, shaper);
                    shaperVerticalSegments.Add(segment);
                    xPositionsOfVerticalShaperSegments.Add(shaper.X);
                }

                // If no parallel horizontal segment was created because there's only one point, create a fake parallel joint.
                if (shaper.UnifiedOffset.Point.Y != 0 && (shapersWithParallelSegments[k] & PerpendicularSegmentsBitMask) == 0)
                {
                    var segment = new Tuple<ManhattanShapingJoint, ManhattanShapingJoint>(shaper, shaper);
                    shaperHorizontalSegments.Add(segment);
                    yPositionsOfHorizontalShaperSegments.Add(shaper.Y);
                }
            }
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// Gets the orientation of the joint compared to the next joint.
        /// </summary>
        private static SpatialOrientation GetOrientation(ManhattanShapingJoint shaper, ManhattanShapingJoint nextShaper)
        {
            // Uses JointEqual tolerance. The same point gives None, and a match on neither axis
            // gives Diagonal.
            var yAligned = WireJoint.JointEqual(shaper.Y, nextShaper.Y);
            var xAligned = WireJoint.JointEqual(shaper.X, nextShaper.X);
            if (yAligned != xAligned)
            {
                return (!yAligned) ? SpatialOrientation.Vertical : SpatialOrientation.Horizontal;
            }

            return !yAligned ? SpatialOrientation.Diagonal : SpatialOrientation.None;
        }

        #endregion
    }
}
