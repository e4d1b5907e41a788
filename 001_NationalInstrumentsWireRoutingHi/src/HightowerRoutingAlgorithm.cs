/*
 * Computes an orthogonal bend-point path for one wire by growing horizontal and vertical line
 * segments from source and destination seed points until a source line crosses a destination line.
 * InitializeAlgorithm binds the router and resets the escape queues and the four segment lists.
 * RouteWire then evaluates obstacles, picks and clamps the seed points, repairs their directions
 * and runs the search in CalculateEscapePointsAndRoute. The search pops escape points alternately
 * from the source and destination priority queues, casts a perpendicular line through each, queues
 * new escape points on it and scores every intersection with the opposite side's lines. The best
 * pair is traced back through GenerationLineIndex links into bend points, or an L-shaped default
 * is used, and the result is copied into the router under its lock; obstacles, calculated bounds
 * and segment lists are shared instance state, so these steps must run in this order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// General service implementation of IWireRoutingAlgorithm
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IWireRoutingAlgorithm))]
    [WiringMetadata("PlatformFrameworkManhattanRoutingAlgorithm", 0)]
    public class HightowerRoutingAlgorithm : IWireRoutingAlgorithm
    {
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal BackgroundWorker Worker { get; set; }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        string Name { get; set; }

        /// <summary>
        /// Compared with AutoRouter.SessionId when results are published at the end of
        /// CalculateEscapePointsAndRoute; when the two differ, the bend points computed by this run
        /// are not copied into the router.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
        internal int SessionId;
        /// <summary>
        /// Counts intersections examined by NewLineFormsBetterRoute during one search. It is reset
        /// before the destination initial lines are tested, and the escape loop stops once it
        /// reaches Options.MaxNumberOfRoutesToBeFound.
        /// </summary>
        int _numberOfRoutesFound;
        /// <summary>
        /// Chooses which queue the next escape point is popped from; IterateThroughEscapePointQueue
        /// sets it to true before its loop and flips it after each pop, so pops alternate source,
        /// destination, source and so on.
        /// </summary>
        private bool _selectSourceEscapePoint = true;
        /// <summary>
        /// Working list filled by SetRouterFromIntersectingLines or SetRouterForDefaultRoute; it is
        /// copied into AutoRouter.RoutedBendPoints only inside the locked region, where the
        /// router's list is cleared and refilled in one step.
        /// </summary>
        List<Point> _routedBendPoints = new List<Point>();

        /// <summary>
        /// The obstacles acquired during this algorithm's run
        /// </summary>
        public Obstacles Obstacles { get; private set; }

        /// <summary>
        /// The referenced auto router that was used to originally
        /// configure the routing
        /// </summary>
        public HightowerRouter AutoRouter { get; private set; }

        /// <summary>
        /// The result of this algorithm's evaluation
        /// </summary>
        internal List<RoutingLineSegment>[] RoutingLineSegments { get; set; }

        /// <summary>
        /// The set of Escape Points attached from the start of the wire being routed.
        /// </summary>
        internal PriorityEscapeQ SourceEscapeQ { get; private set; }

        /// <summary>
        /// The set of Escape Points attached at the end of the wire being routed.
        /// </summary>
        internal PriorityEscapeQ DestinationEscapeQ { get; private set; }

        /// <summary>
        /// Running extremes of everything inserted as an obstacle, in root-diagram coordinates.
        /// EvaluateObstaclesfromStartToEndDiagram seeds them with sentinels and widens them,
        /// InsertDiagramBounds turns them into the outer boundary, and FindMainSeedPointAndHint
        /// later reads them as the range for rounding a moved wire's seed point.
        /// </summary>
        private double CalculatedDiagramBoundsLeft { get; set; }

        private double CalculatedDiagramBoundsTop { get; set; }

        private double CalculatedDiagramBoundsRight { get; set; }

        private double CalculatedDiagramBoundsBottom { get; set; }

        /// <summary>
        /// Both seed-point sets are rebuilt at the start of every RouteWire; SeedPoints[0] of each
        /// is the main seed point that later steps read and repair.
        /// </summary>
        internal SeedPointInfo SourceSeedPointInfo { get; set; }

        internal SeedPointInfo DestinationSeedPointInfo { get; set; }

        /// <summary>
        /// Creates an instance of HightowerRoutingAlgorithm
        /// </summary>
        public HightowerRoutingAlgorithm()
        {
            Name = "DiagramSDKRoutingAlgorithm";
        }

        /// <summary>
        /// Initializes the IWireRoutingAlgorithm instance.
        /// Assumption:  call happens well before all of the Route* methods are called.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void InitializeAlgorithm(IWireAutoRouter autoRouter)
        {
            // The cast throws InvalidCastException for any other IWireAutoRouter implementation,
            // so this algorithm works only with a HightowerRouter.
            HightowerRouter hightowerAutoRouter = (HightowerRouter)autoRouter;
            AutoRouter = hightowerAutoRouter;
            // The four lists are indexed by casting a LineListType to int. Escape points and
            // GenerationLineIndex store positions within these lists, so during a run lines must
            // only be appended, never removed or reordered, or the back-tracing in
            // SetRouterFromIntersectingLines would follow the wrong line.
            if (RoutingLineSegments == null)
                RoutingLineSegments = new List<RoutingLineSegment>[4];
            int startIndex = 0;
            // Reuse keeps the previous SourceEscapeQ and the lists at indices 0 and 1 and
            // recreates only indices 2 and 3. It needs both the router's flag and a queue left
            // over from an earlier call on this same instance.
            if (AutoRouter.ReUseSourceRoutingLines && SourceEscapeQ != null)
            {
                startIndex = 2;
            }
            else
            {
                // Without reuse the router's flag is cleared as well, so it matches the rebuilt
                // source state.
                SourceEscapeQ = new PriorityEscapeQ();
                AutoRouter.ReUseSourceRoutingLines = false;
            }
            for (int i = startIndex; i < 4; i++)
            {
                RoutingLineSegments[i] = new List<RoutingLineSegment>();
            }
            // The destination queue is recreated on every call, with or without reuse.
            DestinationEscapeQ = new PriorityEscapeQ();
        }

        /// <summary>
        /// Builds or refreshes the obstacle set. A newly created Obstacles object forces a full
        /// scan of the diagrams on the start-to-end path; once the router's ObstaclesEvaluated flag
        /// is set, later calls only recompute the outer bounds from the existing faces and filter
        /// the faces.
        /// </summary>
        internal void EvaluateObstacles()
        {
            if (Obstacles == null)
            {
                Obstacles = new Obstacles(AutoRouter);
                // A newly created Obstacles is empty, so the shared flag is cleared even when
                // another run had set it.
                AutoRouter.ObstaclesEvaluated = false;
            }

            if (!AutoRouter.ObstaclesEvaluated)
            {
                EvaluateObstaclesfromStartToEndDiagram();
                AutoRouter.ObstaclesEvaluated = true;
            }
            else
            {
                // In this branch ObstaclesEvaluated is true, so InsertDiagramBounds takes its
                // face-based path and FilterFaces receives false.
                InsertDiagramBounds(AutoRouter.StartWire.Diagram);
                Obstacles.FilterFaces(!AutoRouter.ObstaclesEvaluated);
            }
        }// EvaluateObstacles

        /// <summary>
        /// Sets the outer boundary enclosing the routing area. On a first evaluation it widens the
        /// accumulated bounds to include both wire end points, adds the cushion and inserts the
        /// rectangle as an obstacle under the root diagram's identifier; on a repeat it moves the
        /// existing boundary walls instead. Either way the final rectangle goes to
        /// SourceEscapeQ.ReCalculatePriority so queued source points are reprioritised against it.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "diagram", Justification = "TODO")]
        private void InsertDiagramBounds(Diagram diagram)
        {
            Diagram rootDiagram = AutoRouter.StartDiagram.RootDiagram;
            Rect bounds;

            // The MaxValue and MinValue sentinels make the first Min or Max here take the point's
            // own value when nothing was inserted. Example: no obstacles, start (10,20), end
            // (50,5) give left 10, right 50, top 5, bottom 20 before the cushion.
            if (!AutoRouter.ObstaclesEvaluated)
            {
                CalculatedDiagramBoundsLeft = Math.Min(CalculatedDiagramBoundsLeft, AutoRouter.StartPoint.X);
                CalculatedDiagramBoundsRight = Math.Max(CalculatedDiagramBoundsRight, AutoRouter.StartPoint.X);
                CalculatedDiagramBoundsBottom = Math.Max(CalculatedDiagramBoundsBottom, AutoRouter.StartPoint.Y);
                CalculatedDiagramBoundsTop = Math.Min(CalculatedDiagramBoundsTop, AutoRouter.StartPoint.Y);
                CalculatedDiagramBoundsLeft = Math.Min(CalculatedDiagramBoundsLeft, AutoRouter.EndPoint.X);
                CalculatedDiagramBoundsRight = Math.Max(CalculatedDiagramBoundsRight, AutoRouter.EndPoint.X);
                CalculatedDiagramBoundsBottom = Math.Max(CalculatedDiagramBoundsBottom, AutoRouter.EndPoint.Y);
                CalculatedDiagramBoundsTop = Math.Min(CalculatedDiagramBoundsTop, AutoRouter.EndPoint.Y);

                GrowOutermostBounds(rootDiagram);
                bounds = new Rect(
                    CalculatedDiagramBoundsLeft,
                    CalculatedDiagramBoundsTop,
                    CalculatedDiagramBoundsRight - CalculatedDiagramBoundsLeft, // do not pass width here
                    CalculatedDiagramBoundsBottom - CalculatedDiagramBoundsTop); // do not pass height here
                Obstacles.Insert(bounds, rootDiagram.Identifier);
            }
            else
            {
                // On a repeat run the bounds are rebuilt from the sorted face lists: the first
                // left or top face and the last right or bottom face give the extremes. Each
                // end-point line widens the value set by the start-point line just above it,
                // so both end points and the faces take part in the result.
                CalculatedDiagramBoundsLeft = Math.Min(Obstacles.LeftFaces.First().X, AutoRouter.StartPoint.X);
                CalculatedDiagramBoundsRight = Math.Max(Obstacles.RightFaces.Last().X, AutoRouter.StartPoint.X);
                CalculatedDiagramBoundsBottom = Math.Max(Obstacles.BottomFaces.Last().Y, AutoRouter.StartPoint.Y);
                CalculatedDiagramBoundsTop = Math.Min(Obstacles.TopFaces.First().Y, AutoRouter.StartPoint.Y);
                CalculatedDiagramBoundsLeft = Math.Min(CalculatedDiagramBoundsLeft, AutoRouter.EndPoint.X);
                CalculatedDiagramBoundsRight = Math.Max(CalculatedDiagramBoundsRight, AutoRouter.EndPoint.X);
                CalculatedDiagramBoundsBottom = Math.Max(CalculatedDiagramBoundsBottom, AutoRouter.EndPoint.Y);
                CalculatedDiagramBoundsTop = Math.Min(CalculatedDiagramBoundsTop, AutoRouter.EndPoint.Y);

                GrowOutermostBounds(rootDiagram);
                // The boundary walls sit at the ends of the face lists: RightFaces[0] is the left
                // wall, the last LeftFaces entry the right wall, BottomFaces[0] the top wall and
                // the last TopFaces entry the bottom wall. Each receives its new constant
                // coordinate followed by its span along the other axis;
                // EnsureSeedPointsWithinBounds reads these same four positions.
                Obstacles.LeftFaces[Obstacles.LeftFaces.Count - 1].UpdateFaceWithCoordinates(CalculatedDiagramBoundsRight, CalculatedDiagramBoundsTop, CalculatedDiagramBoundsBottom);
                Obstacles.RightFaces[0].UpdateFaceWithCoordinates(CalculatedDiagramBoundsLeft, CalculatedDiagramBoundsTop, CalculatedDiagramBoundsBottom);
                Obstacles.TopFaces[Obstacles.TopFaces.Count - 1].UpdateFaceWithCoordinates(CalculatedDiagramBoundsBottom, CalculatedDiagramBoundsLeft, CalculatedDiagramBoundsRight);
                Obstacles.BottomFaces[0].UpdateFaceWithCoordinates(CalculatedDiagramBoundsTop, CalculatedDiagramBoundsLeft, CalculatedDiagramBoundsRight);
            }
            // The rectangle is rebuilt after either branch so the queue sees the cushioned bounds
            // from whichever path ran.
            Rect r = new Rect(CalculatedDiagramBoundsLeft,
                CalculatedDiagramBoundsTop,
                CalculatedDiagramBoundsRight - CalculatedDiagramBoundsLeft, // do not pass width here
                CalculatedDiagramBoundsBottom - CalculatedDiagramBoundsTop); // do not pass height here
            SourceEscapeQ.ReCalculatePriority(AutoRouter, r);
        }// InsertDiagramBounds

        /// <summary>
        /// Adds Options.OuterBoundsCushion on every side, but only when the start or end diagram is
        /// the root diagram; when neither end lies on the root the bounds stay tight. Example: left
        /// 40, right 200 and a cushion of 20 give 20 and 220.
        /// </summary>
        private void GrowOutermostBounds(Diagram rootDiagram)
        {
            if (AutoRouter.StartDiagram == rootDiagram || AutoRouter.EndDiagram == rootDiagram)
            {
                CalculatedDiagramBoundsLeft -= AutoRouter.Options.OuterBoundsCushion;
                CalculatedDiagramBoundsTop -= AutoRouter.Options.OuterBoundsCushion;
                CalculatedDiagramBoundsRight += AutoRouter.Options.OuterBoundsCushion;
                CalculatedDiagramBoundsBottom += AutoRouter.Options.OuterBoundsCushion;
            }
        }// GrowOutermostBounds

        /// <summary>
        /// Walks each diagram on the path from the start diagram to the end diagram, inserts its
        /// nodes, border nodes, tunnel openings and wires as obstacles translated into root
        /// coordinates, and accumulates the calculated bounds. Structures the path enters or leaves
        /// are inserted only as their borders so the route can pass into them. It finishes by
        /// inserting the outer bounds and calling BackupFaces.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        internal virtual void EvaluateObstaclesfromStartToEndDiagram()
        {
            Obstacles.Clear();
            // Left and top start at MaxValue and right and bottom at MinValue, the most negative
            // double, so the first real coordinate replaces each.
            CalculatedDiagramBoundsLeft = double.MaxValue;
            CalculatedDiagramBoundsRight = double.MinValue;
            CalculatedDiagramBoundsTop = double.MaxValue;
            CalculatedDiagramBoundsBottom = double.MinValue;
            List<Diagram> pathOfDiagrams = AutoRouter.StartDiagram.GetPathToDiagram(AutoRouter.EndDiagram);
            Diagram rootDiagram = AutoRouter.StartDiagram.RootDiagram;
            Structure prevStructure = null;
            for (int i = 0; i < pathOfDiagrams.Count; i++)
            {
                Diagram d = pathOfDiagrams[i]; // d denotes current diagram being processed
                // postStructure is the structure owning the previous diagram on the path; when the
                // path climbs out of a nested diagram, that structure is a node of d and must not
                // be inserted as a solid block.
                Structure postStructure = prevStructure;
                // prevStructure is the structure that owns d itself, or null when d is not a
                // NestedDiagram.
                prevStructure = (d as NestedDiagram != null) ? ((NestedDiagram)d).Structure : null;
                Structure structureWithNextDiagramAsNested = null;
                // When the next diagram is not an ancestor of d the path does not climb here, so
                // the next diagram is taken as nested and its owning structure recorded; the
                // property access throws NullReferenceException if it is not a NestedDiagram.
                if (i < pathOfDiagrams.Count() - 1 && !pathOfDiagrams[i + 1].IsAncestorOf(d))
                {
                    structureWithNextDiagramAsNested = (pathOfDiagrams[i + 1] as NestedDiagram).Structure; // the structure that contains the next diagram as nested
                }
                // The origin of d transformed into root-diagram coordinates; every obstacle from d
                // is shifted by it so all faces share one coordinate space.
                Point offset = d.TransformPoint(new Point(), rootDiagram);
                Point relativeOffset;

                // Border node positions are taken relative to the owning structure, so their
                // offset is d's root offset less d's own position, as computed by
                // GetAdjustedOffsetforStructure.
                if (prevStructure != null)
                {
                    relativeOffset = GetAdjustedOffsetforStructure(offset, prevStructure, d);
                    foreach (BorderNode bn in prevStructure.BorderNodes)
                    {
                        Obstacles.Insert(bn, relativeOffset);
                        CalculateDiagramBounds(bn, relativeOffset);
                    }
                }

                // Tunnel openings of the nested diagram are inserted with the unadjusted root
                // offset.
                if (d as NestedDiagram != null)
                {
                    Obstacles.InsertTunnelOpenings((d as NestedDiagram), offset);
                }

                foreach (Node n in d.Nodes)
                {
                    // Ordinary nodes become solid obstacles; structures go through the Structure
                    // overload of Insert, and the returned rectangle widens the calculated bounds.
                    if (n != structureWithNextDiagramAsNested && n != postStructure)
                    {
                        Rect currentBounds;
                        Structure structOwner = n as Structure;
                        if (structOwner == null)
                        {
                            currentBounds = Obstacles.Insert(n, offset);
                        }
                        else
                        {
                            currentBounds = Obstacles.Insert(structOwner, offset);
                        }
                        CalculateDiagramBounds(currentBounds, false);
                    }
                    else
                    {
                        // Here n is the structure being entered or the one just left, so the cast
                        // holds. Its border is inserted with the adjacent path diagram as the
                        // nested one: the previous diagram for the structure just left, the next
                        // diagram for the structure about to be entered.
                        Structure structOwner = (Structure)n;
                        Diagram nestedDiagram = n != structureWithNextDiagramAsNested ? pathOfDiagrams[i - 1] : pathOfDiagrams[i + 1];
                        InsertStructureObstacles(structOwner, nestedDiagram, offset);
                        CalculateDiagramBounds(n, offset);
                    }
                }

                // Runs when d and the next diagram share one owning structure that is not the one
                // just left. The base InsertSequentialStructureBounds adds nothing, so only the
                // bounds update below has effect unless a derived class overrides it.
                if (prevStructure != null && prevStructure == structureWithNextDiagramAsNested && prevStructure != postStructure)
                {
                    InsertSequentialStructureBounds(prevStructure, pathOfDiagrams, i, offset);
                    // CalculateDiagramBounds adds the structure's own position back, so the
                    // structure lands at d's root offset less d's position. Example: offset X 150,
                    // d at X 20, structure at X 100: r.X is 30 and the structure's left edge is
                    // counted at 130.
                    Point r = new Point(offset.X - d.Bounds.X - prevStructure.Bounds.X, offset.Y - d.Bounds.Y - prevStructure.Bounds.Y);
                    CalculateDiagramBounds(prevStructure, r);
                }

                // Bounds include every wire on the diagram, even the start and end wires that
                // InsertWireObstacles leaves out in whole or in part.
                foreach (Wire w in d.Wires)
                {
                    CalculateDiagramBounds(w, offset);
                    InsertWireObstacles(w, offset);
                }
            }

            // Picks the structure whose interior encloses the route when an end diagram is not the
            // root: the start diagram's owner if the start diagram is an ancestor of the next one,
            // else the end diagram's owner if it is an ancestor of the one before it, else the
            // owner of a single non-root diagram.
            Structure ownerAStructure = null;
            if (pathOfDiagrams.Count > 1 && pathOfDiagrams[0].IsAncestorOf(pathOfDiagrams[1]) && pathOfDiagrams[0] != rootDiagram)
            {
                ownerAStructure = (Structure)pathOfDiagrams[0].Parent;
            }
            else if (pathOfDiagrams.Count > 1 && pathOfDiagrams[pathOfDiagrams.Count - 1].IsAncestorOf(pathOfDiagrams[pathOfDiagrams.Count - 2]) && pathOfDiagrams[pathOfDiagrams.Count - 1] != rootDiagram)
            {
                ownerAStructure = (Structure)pathOfDiagrams[pathOfDiagrams.Count - 1].Parent;
            }
            else if (pathOfDiagrams.Count == 1 && pathOfDiagrams[0] != rootDiagram)
            {
                ownerAStructure = (Structure)pathOfDiagrams[0].Parent;
            }
            if (ownerAStructure != null)
            {
                // The interior is inserted as an opaque enclosing obstacle, and the bounds are
                // reset with force set, so they become that interior widened only by the start and
                // end points, dropping the values accumulated above.
                Rect innerRect = GetInnerStructureBounds(ownerAStructure, rootDiagram);
                Obstacles.Insert(innerRect, 1, 1, TunnelableWeight.Opaque, true);
                CalculateDiagramBounds(innerRect, true);
            }

            // ObstaclesEvaluated is still false when EvaluateObstacles calls this method, so
            // InsertDiagramBounds takes its first-evaluation path and inserts the boundary
            // rectangle.
            InsertDiagramBounds(AutoRouter.StartWire.Diagram);
            // BackupFaces runs only after the boundary rectangle is in the face lists.
            Obstacles.BackupFaces();
        }// EvaluateObstaclesfromStartToEndDiagram

        /// <summary>
        /// Collects the rectangles making up the structure's outline through EvaluateStructBounds,
        /// which a derived class may override to return several, and inserts them as border
        /// obstacles of the structure's outer border thickness, tagged with its identifier and
        /// shifted by the root offset.
        /// </summary>
        protected virtual void InsertStructureObstacles(Structure ownerStructure, Diagram structureDiagram, Point offset)
        {
            var outerBounds = new List<Rect>();
            EvaluateStructBounds(ownerStructure, outerBounds, structureDiagram);
            Obstacles.InsertStructureBorderObstacles(outerBounds, ownerStructure.OuterBorderThickness, offset, ownerStructure.Identifier);
        }

        /// <summary>
        /// The start wire is never inserted, the end wire only by the second call with isEndWire
        /// true, and every other wire by both calls with isEndWire false. isEndWire is also true
        /// for the start wire, which is what keeps the first call from inserting it.
        /// </summary>
        protected virtual void InsertWireObstacles(Wire wire, Point offset)
        {
            bool isStartWire = wire.Identifier == AutoRouter.StartWire.Identifier;
            bool isEndWire = isStartWire || (AutoRouter.EndWire != null && wire.Identifier == AutoRouter.EndWire.Identifier);
            if (!isEndWire)
            {
                Obstacles.Insert(wire, offset, true, false, isEndWire);
            }
            if (!isStartWire)
            {
                Obstacles.Insert(wire, offset, false, true, isEndWire);
            }
        }

        /// <summary>
        /// Returns the structure's interior in root coordinates. Example: bounds (100,50,200,100),
        /// a border of 5 on every side and a diagram offset of (10,10) give (115,65,190,90).
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        Rect GetInnerStructureBounds(Structure owner, Diagram rootDiagram)
        {
            Point offset = owner.Diagram.TransformPoint(new Point(), rootDiagram);
            Rect innerBounds = owner.Bounds;
            Thickness borderThickness = owner.OuterBorderThickness;
            // Left and top border thickness shifts the origin. Both borders on each axis reduce
            // the size, so the inner rectangle stays within the inner walls.
            innerBounds.X += offset.X + borderThickness.Left;
            innerBounds.Y += offset.Y + borderThickness.Top;
            innerBounds.Width -= borderThickness.Left + borderThickness.Right;
            innerBounds.Height -= borderThickness.Top + borderThickness.Bottom;
            return innerBounds;
        }

        /// <summary>
        /// Subtracts the diagram's own position from its root offset. Example: offset (150,80) and
        /// diagram bounds at (20,10) give (130,70).
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Offsetfor", Justification = "TODO")]
        public virtual Point GetAdjustedOffsetforStructure(Point offset, Structure owner, Diagram diagram)
        {
            return new Point(
                offset.X - diagram.Bounds.X,
                offset.Y - diagram.Bounds.Y);
        }

        /// <summary>
        /// Called when the current and next diagrams on the path share one owning structure other
        /// than the one just left; the base version inserts nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "i", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public virtual void InsertSequentialStructureBounds(Structure owner, List<Diagram> pathOfDiagrams, int i, Point offset)
        {
        }

        /// <summary>
        /// The base outline is the structure's bounds rectangle alone, in the coordinates of the
        /// diagram holding it; InsertStructureObstacles passes the root offset along with it.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Structure", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public virtual void EvaluateStructBounds(Structure structure, List<Rect> bounds, Diagram diagram)
        {
            bounds.Add(structure.Bounds);
        }

        /// <summary>
        /// The node and border-node overloads forward their bounds to the rectangle overload, which
        /// shifts them by the offset and widens without forcing.
        /// </summary>
        private void CalculateDiagramBounds(Node node, Point offset)
        {
            CalculateDiagramBounds(node.Bounds, offset);
        }// CalculateDiagramBounds

        private void CalculateDiagramBounds(BorderNode node, Point offset)
        {
            CalculateDiagramBounds(node.Bounds, offset);
        }// CalculateDiagramBounds

        private void CalculateDiagramBounds(Rect r, Point offset)
        {
            r.X += offset.X;
            r.Y += offset.Y;
            CalculateDiagramBounds(r, false);
        }// CalculateDiagramBounds

        /// <summary>
        /// Widens the bounds by the wire's bounding box shifted by the offset.
        /// </summary>
        private void CalculateDiagramBounds(Wire wire, Point offset)
        {
            CalculatedDiagramBoundsLeft = Math.Min(CalculatedDiagramBoundsLeft, offset.X + wire.Bounds.Left);
            CalculatedDiagramBoundsRight = Math.Max(CalculatedDiagramBoundsRight, offset.X + wire.Bounds.Right);
            CalculatedDiagramBoundsTop = Math.Min(CalculatedDiagramBoundsTop, offset.Y + wire.Bounds.Top);
            CalculatedDiagramBoundsBottom = Math.Max(CalculatedDiagramBoundsBottom, offset.Y + wire.Bounds.Bottom);
        }// CalculateDiagramBounds

        /// <summary>
        /// With force false the bounds grow to include r. With force true the accumulated values
        /// are discarded and replaced by r united with the box spanned by the start and end points.
        /// Example: r (0,0,300,200), start (-20,50), end (100,250) give left -20, right 300, top 0,
        /// bottom 250.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "r", Justification = "TODO")]
        public void CalculateDiagramBounds(Rect r, bool force)
        {
            if (force)
            {
                double leftBound = Math.Min(AutoRouter.StartPoint.X, AutoRouter.EndPoint.X);
                double rightBound = Math.Max(AutoRouter.StartPoint.X, AutoRouter.EndPoint.X);
                double _topBound = Math.Min(AutoRouter.StartPoint.Y, AutoRouter.EndPoint.Y);
                double bottomBound = Math.Max(AutoRouter.StartPoint.Y, AutoRouter.EndPoint.Y);

                CalculatedDiagramBoundsLeft = Math.Min(r.X, leftBound);
                CalculatedDiagramBoundsRight = Math.Max(r.Right, rightBound);
                CalculatedDiagramBoundsTop = Math.Min(r.Top, _topBound);
                CalculatedDiagramBoundsBottom = Math.Max(r.Bottom, bottomBound);
            }
            else
            {
                CalculatedDiagramBoundsLeft = Math.Min(r.Left, CalculatedDiagramBoundsLeft);
                CalculatedDiagramBoundsRight = Math.Max(r.Right, CalculatedDiagramBoundsRight);
                CalculatedDiagramBoundsTop = Math.Min(r.Top, CalculatedDiagramBoundsTop);
                CalculatedDiagramBoundsBottom = Math.Max(r.Bottom, CalculatedDiagramBoundsBottom);
            }
        }// CalculateDiagramBounds

        /// <summary>
        /// Implements the IWireRoutingAlgorithm.RouteWire
        /// </summary>
        public void RouteWire()
        {
            // Fresh seed-point sets each run, so seed points from an earlier call on the same
            // instance never carry over.
            SourceSeedPointInfo = new SeedPointInfo();
            DestinationSeedPointInfo = new SeedPointInfo();

            // Obstacles must exist first: seed points are moved off obstacle faces and clamped
            // against the boundary walls, and both steps read the face lists.
            EvaluateObstacles();

            // Fills both seed-point sets; each ends with at least one seed point, which the next
            // two steps read at index 0.
            FindSeedPointAndHintDirections(AutoRouter.StartDiagramOffset, AutoRouter.EndDiagramOffset);
            EnsureSeedPointsWithinBounds();
            // Guarantees that neither main seed point keeps InvalidDirection before initial lines
            // are built from the hints.
            EnsureValidityOfMainSeedPointDirection();
            // The escape loop compares this value with HighTowerHelper.ElapsedMilliseconds
            // measured from the start of that loop.
            int time = AutoRouter.Options.MaxTimeToRun;
            CalculateEscapePointsAndRoute(time);
        }//RouteWire

        /// <summary>
        /// Moves the four boundary walls outward so every source and destination seed point lies
        /// within them; walls already enclosing all seed points keep their coordinates. Example: a
        /// right wall at 500 and a seed point at x 530 move the right wall to 530 and stretch the
        /// top and bottom walls to reach x 530.
        /// </summary>
        private void EnsureSeedPointsWithinBounds()
        {
            // The wall positions come from the same list ends that InsertDiagramBounds writes.
            double left = Obstacles.RightFaces[0].ConstantCoordinate;
            double top = Obstacles.BottomFaces[0].ConstantCoordinate;
            double right = Obstacles.LeftFaces[Obstacles.LeftFaces.Count - 1].ConstantCoordinate;
            double bottom = Obstacles.TopFaces[Obstacles.TopFaces.Count - 1].ConstantCoordinate;
            foreach (SeedPoint routePoint in SourceSeedPointInfo.SeedPoints)
            {
                left = Math.Min(left, routePoint.Point.X);
                top = Math.Min(top, routePoint.Point.Y);
                right = Math.Max(right, routePoint.Point.X);
                bottom = Math.Max(bottom, routePoint.Point.Y);
            }
            foreach (SeedPoint routePoint in DestinationSeedPointInfo.SeedPoints)
            {
                left = Math.Min(left, routePoint.Point.X);
                top = Math.Min(top, routePoint.Point.Y);
                right = Math.Max(right, routePoint.Point.X);
                bottom = Math.Max(bottom, routePoint.Point.Y);
            }
            Obstacles.LeftFaces[Obstacles.LeftFaces.Count - 1].UpdateFaceWithCoordinates(right, top, bottom);
            Obstacles.RightFaces[0].UpdateFaceWithCoordinates(left, top, bottom);
            Obstacles.TopFaces[Obstacles.TopFaces.Count - 1].UpdateFaceWithCoordinates(bottom, left, right);
            Obstacles.BottomFaces[0].UpdateFaceWithCoordinates(top, left, right);
        }// EnsureSeedPointsWithinBounds

        private void EnsureValidityOfMainSeedPointDirection()
        {
            SeedPoint sourceMainRoutePoint = SourceSeedPointInfo.SeedPoints[0];
            SeedPoint destMainRoutePoint = DestinationSeedPointInfo.SeedPoints[0];
            bool invalidSourceDirection = sourceMainRoutePoint.Hint == LineListType.InvalidDirection;
            bool invalidDestinationDirection = destMainRoutePoint.Hint == LineListType.InvalidDirection;
            // With both hints invalid, the source gets a horizontal hint and the destination a
            // vertical one. Only a hint's orientation is read when initial lines are built,
            // through IsHorizontalList, so giving the source DestinationHorizontal still yields a
            // SourceHorizontal line. With one side invalid, that side takes GetOtherList of the
            // valid side's hint.
            if (invalidSourceDirection && invalidDestinationDirection)
            {
                sourceMainRoutePoint.Hint = LineListType.DestinationHorizontal;
                destMainRoutePoint.Hint = LineListType.DestinationVertical;
            }
            else if (invalidDestinationDirection)
            {
                SeedPoint routePoint = SourceSeedPointInfo.SeedPoints[0];
                destMainRoutePoint.Hint = HighTowerHelper.GetOtherList(routePoint.Hint);
            }
            else if (invalidSourceDirection)
            {
                sourceMainRoutePoint.Hint = HighTowerHelper.GetOtherList(DestinationSeedPointInfo.SeedPoints[0].Hint);
            }
            // The updated copies are stored back at index 0 of each seed list.
            SourceSeedPointInfo.SeedPoints[0] = sourceMainRoutePoint;
            DestinationSeedPointInfo.SeedPoints[0] = destMainRoutePoint;
        }// EnsureValidityOfMainSeedPoint

        /// <summary>
        /// Builds one initial line through each source seed point, then one through each
        /// destination seed point, tests the destination lines for intersections, runs the escape
        /// loop and turns the best pair of lines into bend points. Worker cancellation is checked
        /// between phases, and a cancelled run returns before touching the router's bend points.
        /// </summary>
        private void CalculateEscapePointsAndRoute(int time)
        {
            RoutingLineSegment sourceLineSegment = null,
                destinationLineSegment = null;
            LineListType sourceLineSegmentList = LineListType.InvalidDirection,
                destinationLineSegmentList = LineListType.InvalidDirection;
            // otherRoutePoints and routePointsGoal name the same destination set. Source escape
            // points carry the destination set as their goals and destination escape points carry
            // the source set.
            SeedPointInfo routePoints = SourceSeedPointInfo,
                routePointsGoal = DestinationSeedPointInfo,
                otherRoutePoints = routePointsGoal;

            var newLineSegments = new List<RoutingLineSegment>();
            List<LineListType> newLineSegmentListTypes = new List<LineListType>();
            // The index passed for each new line is the count of its list before the Add below, so
            // it equals the position the line gets, and escape points created on the line store
            // that index. The main seed point costs nothing, every alternate one
            // Options.AlternateSeedPointPenalty.
            for (int i = 0; i < routePoints.SeedPoints.Count; i++)
            {
                newLineSegmentListTypes.Add(HighTowerHelper.IsHorizontalList(routePoints.SeedPoints[i].Hint) ?
                    LineListType.SourceHorizontal :
                        LineListType.SourceVertical);
                var newLS = new RoutingLineSegment();
                newLineSegments.Add(newLS);
                CreateInitialLineSegmentAndEscapePoints(
                    routePoints.SeedPoints[i],
                    newLineSegmentListTypes[i],
                    routePointsGoal,
                    (i == 0) ? 0 : AutoRouter.Options.AlternateSeedPointPenalty,
                    newLS,
                    RoutingLineSegments[(int)newLineSegmentListTypes[i]].Count(),
                    true);
                RoutingLineSegments[(int)newLineSegmentListTypes[i]].Add(newLineSegments[i]);
            }
            // Destination initial lines are built only after every source initial line has been
            // added.
            var otherNewLineSegments = new List<RoutingLineSegment>();
            List<LineListType> otherNewLineSegmentListTypes = new List<LineListType>();
            for (int i = 0; i < otherRoutePoints.SeedPoints.Count; i++)
            {
                otherNewLineSegmentListTypes.Add(HighTowerHelper.IsHorizontalList(otherRoutePoints.SeedPoints[i].Hint) ?
                    LineListType.DestinationHorizontal :
                        LineListType.DestinationVertical);
                var newLS = new RoutingLineSegment();
                otherNewLineSegments.Add(newLS);
                CreateInitialLineSegmentAndEscapePoints(
                   otherRoutePoints.SeedPoints[i],
                   otherNewLineSegmentListTypes[i],
                   routePoints,
                   (i == 0) ? 0 : AutoRouter.Options.AlternateSeedPointPenalty,
                   newLS,
                   RoutingLineSegments[(int)otherNewLineSegmentListTypes[i]].Count(),
                    false);
                RoutingLineSegments[(int)otherNewLineSegmentListTypes[i]].Add(otherNewLineSegments[i]);
            }
            // All source initial lines already exist, so testing each destination initial line
            // against the opposite lists covers every initial pair; source initial lines need no
            // separate test.
            _numberOfRoutesFound = 0;
            bool routeFound = false;
            // previousScore is only meaningful once routeFound is true; NewLineFormsBetterRoute
            // resets it to double.MinValue while no route exists.
            double previousScore = 0;
            for (int i = 0; i < otherRoutePoints.SeedPoints.Count; i++)
            {
                RoutingLineSegment newLineSegment = otherNewLineSegments[i]; //Remaining properties are populated in the function
                LineListType newLineSegmentListType = otherNewLineSegmentListTypes[i];
                routeFound = NewLineFormsBetterRoute(newLineSegment,
                    newLineSegmentListType,
                    routeFound,
                    ref previousScore,
                    ref sourceLineSegment,
                    ref sourceLineSegmentList,
                    ref destinationLineSegment,
                    ref destinationLineSegmentList, false) || routeFound;
            }

            // The cancellation check applies only when running on the router's background worker
            // thread; on any other thread the run continues.
            if (Thread.CurrentThread == AutoRouter.BackGroundWorkerThread && AutoRouter.Worker.CancellationPending == true)
                return;
            // The escape loop keeps improving on the best pair found by the initial lines; it
            // receives routeFound and previousScore so a weaker later pair does not replace it.
            bool intersectionRouteFound = IterateThroughEscapePointQueue(ref sourceLineSegment, ref sourceLineSegmentList,
                ref destinationLineSegment, ref destinationLineSegmentList, time, routeFound, previousScore);
            if (Thread.CurrentThread == AutoRouter.BackGroundWorkerThread && AutoRouter.Worker.CancellationPending == true)
                return;

            // A found route is traced back through the two chosen lines; otherwise a default with
            // a single corner is used.
            if (intersectionRouteFound)
            {
                SetRouterFromIntersectingLines(routePoints.HotPoint,
                    sourceLineSegment,
                    sourceLineSegmentList,
                    routePointsGoal.HotPoint,
                    destinationLineSegment,
                    destinationLineSegmentList,
                    _routedBendPoints);
            }
            else
            {
                SetRouterForDefaultRoute(_routedBendPoints);
            }

            // Monitor.Enter with a ref flag records whether the lock was taken, and Exit runs only
            // in that case, so an exception during Enter never releases a lock that is not held.
            bool _lockWasTaken = false;
            var temp = AutoRouter.RoutedBendPointsUpdationLock;
            try
            {
                System.Threading.Monitor.Enter(temp, ref _lockWasTaken);
                // When the router's SessionId differs from this instance's, the router's list is
                // left as it was.
                if (AutoRouter.SessionId == SessionId)
                {
                    AutoRouter.RoutedBendPoints.Clear();
                    AutoRouter.RoutedBendPoints.AddRange(_routedBendPoints);
                }
            }
            finally
            {
                if (_lockWasTaken) System.Threading.Monitor.Exit(temp);
            }
        }//  CalculateEscapePointsAndRoute

        /// <summary>
        /// Produces three points with one corner. When the end direction is horizontal the corner
        /// is at (end X, start Y), otherwise at (start X, end Y). Example: start (0,0), end
        /// (100,40), horizontal end direction: (0,0), (100,0), (100,40).
        /// </summary>
        private void SetRouterForDefaultRoute(List<Point> newJointPoints)
        {
            newJointPoints.Clear();
            newJointPoints.Add(AutoRouter.StartPoint);
            if (HighTowerHelper.IsWireDirectionHorizontal(AutoRouter.EndDirection))
            {
                newJointPoints.Add(new Point(AutoRouter.EndPoint.X, AutoRouter.StartPoint.Y));
            }
            else
            {
                newJointPoints.Add(new Point(AutoRouter.StartPoint.X, AutoRouter.EndPoint.Y));
            }
            newJointPoints.Add(AutoRouter.EndPoint);
        }

        /// <summary>
        /// Converts the chosen pair of lines into ordered bend points: the source chain from its
        /// seed line to the chosen source line, the crossing point, then the destination chain back
        /// to its seed line, followed by start and end fix-ups and NormalizeBends.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sourceHotPoint", Justification = "TODO")]
        void SetRouterFromIntersectingLines(Point sourceHotPoint, RoutingLineSegment sourceLineSegment, LineListType sourceLineSegmentList,
            Point destinationHotPoint, RoutingLineSegment destinationLineSegment, LineListType destinationLineSegmentList, List<Point> bendPoints)
        {
            RoutingLineSegment lineSegment;
            LineListType currentLineSegmentList;
            Point intersectionPoint = new Point();

            bendPoints.Clear();
            // The crossing takes its Y from the horizontal line and its X from the vertical one.
            // Example: a horizontal source line generated at (40,70) and a vertical destination
            // line generated at (120,10) cross at (120,70).
            if (HighTowerHelper.IsHorizontalList(sourceLineSegmentList))
            {
                intersectionPoint.Y = sourceLineSegment.GenerationPoint.Y;
                intersectionPoint.X = destinationLineSegment.GenerationPoint.X;
            }
            else
            {
                intersectionPoint.X = sourceLineSegment.GenerationPoint.X;
                intersectionPoint.Y = destinationLineSegment.GenerationPoint.Y;
            }

            lineSegment = sourceLineSegment;
            currentLineSegmentList = sourceLineSegmentList;
            // Each line's GenerationLineIndex points into the other list, so the walk alternates
            // lists through GetOtherList and stops at the initial line, whose index is -1. Points
            // go in at the front, so the list runs from the seed outward; a point equal to the
            // current first one is skipped.
            while (lineSegment.GenerationLineIndex >= 0)
            {
                if (bendPoints.Count == 0 || bendPoints.First() != lineSegment.GenerationPoint)
                    bendPoints.Insert(0, lineSegment.GenerationPoint);
                lineSegment = RoutingLineSegments[(int)HighTowerHelper.GetOtherList(currentLineSegmentList)][lineSegment.GenerationLineIndex];
                currentLineSegmentList = HighTowerHelper.GetOtherList(currentLineSegmentList);
            }
            // The loop stops before handling the initial line, so its generation point, the seed
            // point, is added here.
            if (bendPoints.Count == 0 || bendPoints.First() != lineSegment.GenerationPoint)
                bendPoints.Insert(0, lineSegment.GenerationPoint);

            // Only new wires get the start point forced in; for other purposes the path begins at
            // the source seed point.
            if (AutoRouter.Purpose == WireRoutingPurpose.NewWire)
            {
                EnsureStartPoints(bendPoints);
            }
            // The crossing follows the source chain unless it equals the last point already
            // present.
            if (bendPoints.Count == 0 || bendPoints.Last() != intersectionPoint)
                bendPoints.Add(intersectionPoint);

            // The destination walk appends, since it runs from the chosen line back toward the
            // destination seed.
            lineSegment = destinationLineSegment;
            currentLineSegmentList = destinationLineSegmentList;
            while (lineSegment.GenerationLineIndex >= 0)
            {
                if (bendPoints.Last() != lineSegment.GenerationPoint)
                    bendPoints.Add(lineSegment.GenerationPoint);
                lineSegment = RoutingLineSegments[(int)HighTowerHelper.GetOtherList(currentLineSegmentList)][lineSegment.GenerationLineIndex];
                currentLineSegmentList = HighTowerHelper.GetOtherList(currentLineSegmentList);
            }
            if (bendPoints.Last() != lineSegment.GenerationPoint)
                bendPoints.Add(lineSegment.GenerationPoint);

            // lineSegment is now the destination's initial line and currentLineSegmentList its
            // list, which EnsureEndPoints uses to place the final corner.
            EnsureEndPoints(destinationHotPoint, bendPoints, lineSegment, currentLineSegmentList);
            HighTowerHelper.NormalizeBends(bendPoints);
        }//SetRouterFromIntersectingLines

        /// <summary>
        /// When joint seeds are allowed and the path stops short of the end point, the path traced
        /// along the end wire from the last bend to the end point is appended;
        /// AddAdditionalEndPoints then closes any remaining gap with a corner.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "destinationHotPoint", Justification = "TODO")]
        void EnsureEndPoints(Point destinationHotPoint, List<Point> bendPoints, RoutingLineSegment iteratorLineSegment,
            LineListType iteratorLineSegmentList)
        {
            if (AutoRouter.Options.ConsiderJointPointsAsEndSeedPoints && bendPoints.Any() && bendPoints.Last() != AutoRouter.EndPoint)
            {
                bendPoints.AddRange(HighTowerHelper.TracePathBetweenPoints(AutoRouter.EndWire, bendPoints.Last(), AutoRouter.EndPoint));
            }
            AddAdditionalEndPoints(AutoRouter.EndPoint, bendPoints, iteratorLineSegment, iteratorLineSegmentList, false);
        }//EnsureEndPoints

        /// <summary>
        /// Makes the path begin at AutoRouter.StartPoint. An empty list just gets the start point.
        /// With joint seeds allowed, points traced along the start wire are inserted in front;
        /// otherwise the first bend is moved so the new first leg stays axis-aligned.
        /// </summary>
        void EnsureStartPoints(List<Point> bendPoints)
        {
            if (bendPoints.Count == 0)
            {
                bendPoints.Add(AutoRouter.StartPoint);
            }
            else if (bendPoints.First() != AutoRouter.StartPoint)
            {
                if (AutoRouter.Options.ConsiderJointPointsAsStartSeedPoints)
                    bendPoints.InsertRange(0, HighTowerHelper.TracePathBetweenPoints(AutoRouter.StartWire, AutoRouter.StartPoint, bendPoints.First()));
                else
                {
                    // Example: bends (50,20),(90,20) and start (10,5). The first two share Y under
                    // WireJoint.JointEqual, so the first becomes (10,20) and the list becomes
                    // (10,5),(10,20),(90,20): a vertical leg then a horizontal one. With a single
                    // bend the start is inserted in front of it unchanged.
                    if (bendPoints.Count > 1)
                    {
                        Point temporary = bendPoints[0];
                        bool firstEqual = WireJoint.JointEqual(temporary.Y, bendPoints[1].Y);
                        temporary = bendPoints[0];

                        if (firstEqual)
                            temporary.X = AutoRouter.StartPoint.X;
                        else
                            temporary.Y = AutoRouter.StartPoint.Y;
                        bendPoints[0] = temporary;
                    }
                    bendPoints.Insert(0, AutoRouter.StartPoint);
                }
            }
        }//EnsureStartPoints

        /// <summary>
        /// Main search loop. Each pass pops the best escape point from one queue, casts a
        /// perpendicular line from it with AddNewLine, queues escape points at the line's ends,
        /// around the faces that bounded the generating line and near its middle, then scores its
        /// intersections with the opposite side. Returns whether any route was found, including one
        /// passed in.
        /// </summary>
        private bool IterateThroughEscapePointQueue(ref RoutingLineSegment sourceLine, ref LineListType sourceLineList,
            ref RoutingLineSegment destinationLine, ref LineListType destinationLineList, int time, bool routeFound, double previousScore)
        {
            EscapePoint expandedPoint;
            Point adjustSnap = new Point();
            RoutingLineSegment newLineSegment = new RoutingLineSegment();
            LineListType newLineSegmentListType = LineListType.InvalidDirection;
            int newLineSegmentIndex;
            // The time limit is measured from this moment, not from the start of RouteWire.
            DateTime clockStart = DateTime.UtcNow;
            _selectSourceEscapePoint = true;

            // The loop ends when either queue is empty, the time limit passes, enough
            // intersections have been counted, or the worker asks to cancel while this runs on its
            // thread. An empty destination queue stops the search even while source points remain.
            while ((SourceEscapeQ.Count() > 0) && (DestinationEscapeQ.Count() > 0) && //to ensure that the stack hasnt gone empty
                HighTowerHelper.ElapsedMilliseconds(clockStart) < time && //time limit hasnt been exceeded
                ((Thread.CurrentThread != AutoRouter.BackGroundWorkerThread || AutoRouter.Worker.CancellationPending == false)
                    && _numberOfRoutesFound < AutoRouter.Options.MaxNumberOfRoutesToBeFound) //has sufficient routes been found
                ) //the calling thread is not cancelling the background operation
            {
                newLineSegment = new RoutingLineSegment();
                expandedPoint = _selectSourceEscapePoint ?
                                    SourceEscapeQ.Pop() :
                                    DestinationEscapeQ.Pop(); //this essentially pops the element with the maximum priority and then swaps priorities from source to destination and vice-versa
                _selectSourceEscapePoint = !_selectSourceEscapePoint;
                // AddNewLine returns -1 when the location already generated a line in the target
                // list, when a ray finds no bounding face, or when the line has zero length; such
                // a pop just consumes the escape point.
                newLineSegmentIndex = AddNewLine(expandedPoint, newLineSegment, expandedPoint.Location,
                    expandedPoint.GeneratingLineIndex, expandedPoint.LineListTypeToBeGenerated, Obstacles, ref newLineSegmentListType, RoutingLineSegments);

                if (newLineSegmentIndex >= 0)
                {
                    bool withinSegmentLimits = false;
                    // The start end is adjusted with floor false and the back crossings, the end
                    // end with floor true and the forward crossings; a point pushed outside the
                    // segment is not queued.
                    Point escapePointLocation = AdjustEscapePoint(newLineSegment, newLineSegment.StartPoint, false, true, ref withinSegmentLimits);
                    int numberOfCrossings = newLineSegment.NumCrossings(escapePointLocation);
                    if (withinSegmentLimits)
                        InsertEscapePoint(escapePointLocation, newLineSegmentIndex, numberOfCrossings,
                            expandedPoint, false, 0.0);
                    // The end point is adjusted the same way and queued when it stays within
                    // the segment.
                    escapePointLocation = AdjustEscapePoint(newLineSegment, newLineSegment.EndPoint, true, false, ref withinSegmentLimits);
                    numberOfCrossings = newLineSegment.NumCrossings(escapePointLocation);
                    if (withinSegmentLimits)
                        InsertEscapePoint(escapePointLocation, newLineSegmentIndex, numberOfCrossings,
                            expandedPoint, false, 0.0);
                    // ensure escape points for front/back of obstacles
                    RoutingLineSegment b = RoutingLineSegments[(int)expandedPoint.LineListTypeToBeGenerated][expandedPoint.GeneratingLineIndex];
                    if (HighTowerHelper.IsHorizontalList(expandedPoint.LineListTypeToBeGenerated))
                    {
                        VerticalFace f = Obstacles.RightFaces[b.StartPointObstacle];
                        InsertEscapePointVerticalFace(expandedPoint, newLineSegment, newLineSegmentIndex, f);
                        f = Obstacles.LeftFaces[b.EndPointObstacle];
                        InsertEscapePointVerticalFace(expandedPoint, newLineSegment, newLineSegmentIndex, f);
                    }
                    else
                    {
                        HorizontalFace f = Obstacles.BottomFaces[b.StartPointObstacle];
                        InsertEscapePointHorizontalFace(expandedPoint, newLineSegment, newLineSegmentIndex, f);
                        f = Obstacles.TopFaces[b.EndPointObstacle];
                        InsertEscapePointHorizontalFace(expandedPoint, newLineSegment, newLineSegmentIndex, f);
                    }
                    // The snap point sits in the middle of the new line, rounded up. Example: a
                    // horizontal line from x 10 to x 25 at y 40 gives (18,40) before
                    // SnapLineToGrid. It is queued without a segment-limit check.
                    adjustSnap.Y = HighTowerHelper.IsHorizontalList(newLineSegment.SelfList)
                                                ? newLineSegment.StartPoint.Y
                                                : Math.Ceiling(((newLineSegment.StartPoint.Y + newLineSegment.EndPoint.Y) / 2.0));
                    adjustSnap.X = HighTowerHelper.IsHorizontalList(newLineSegment.SelfList)
                                                ? Math.Ceiling(((newLineSegment.StartPoint.X + newLineSegment.EndPoint.X) / 2.0))
                                                : newLineSegment.StartPoint.X;
                    adjustSnap = SnapLineToGrid(newLineSegment, adjustSnap);
                    numberOfCrossings = newLineSegment.NumCrossings(adjustSnap);
                    InsertEscapePoint(adjustSnap, newLineSegmentIndex, numberOfCrossings,
                        expandedPoint, true, 0);
                    // Find intersection with existing lines
                    routeFound = NewLineFormsBetterRoute(newLineSegment, newLineSegmentListType, routeFound, ref previousScore,
                        ref sourceLine, ref sourceLineList, ref destinationLine, ref destinationLineList, false) || routeFound;
                }
            }//while

            return routeFound;
        }// IterateThroughEscapePointQueue

        /// <summary>
        /// Queues escape points on a vertical new line next to a vertical face. A face top below
        /// the line's start yields a point one unit above it, floored; a face bottom above the
        /// line's end yields one unit below, rounded up; points pushed off the line are dropped.
        /// TunnelEntryOnly faces also get grid-spaced points across their overlap with the line.
        /// </summary>
        private void InsertEscapePointVerticalFace(EscapePoint escapePoint, RoutingLineSegment newLineSegment, int newLineSegmentIndex, VerticalFace verticalFace)
        {
            double tunnelVerticalStart, tunnelVerticalEnd;
            bool isWithinSegmentBounds;
            if (verticalFace.Tunnelable == TunnelableWeight.TunnelEntryOnly)
            {
                tunnelVerticalStart = Math.Max(verticalFace.YTop, newLineSegment.StartPoint.Y);
                tunnelVerticalEnd = Math.Min(verticalFace.YBottom, newLineSegment.EndPoint.Y);
                InsertTunnelOpeningsInVerticalObstacles(escapePoint, newLineSegment, newLineSegmentIndex, tunnelVerticalStart, tunnelVerticalEnd,
                    newLineSegment.GenerationPoint.Y);
                if (HighTowerHelper.IsTunnelablePosition(AutoRouter.EndPoint.Y, AutoRouter.Options.GridSize.Height))
                    InsertTunnelOpeningsInVerticalObstacles(escapePoint, newLineSegment, newLineSegmentIndex, tunnelVerticalStart, tunnelVerticalEnd,
                        AutoRouter.EndPoint.Y);
            }
            // AdjustEscapePoint overwrites this flag on every call, so each check reads the result
            // of its own adjustment.
            isWithinSegmentBounds = false;
            if (verticalFace.YTop > newLineSegment.StartPoint.Y)
            {
                Point newTopPoint = newLineSegment.StartPoint;
                newTopPoint.Y = verticalFace.YTop - 1;
                newTopPoint = AdjustEscapePoint(newLineSegment, newTopPoint, true, true, ref isWithinSegmentBounds);
                if (isWithinSegmentBounds)
                {
                    int crossings = newLineSegment.NumCrossings(newTopPoint);
                    InsertEscapePoint(newTopPoint, newLineSegmentIndex, crossings, escapePoint, true, 0.0);
                }
            }
            if (verticalFace.YBottom < newLineSegment.EndPoint.Y)
            {
                Point newBottomPoint = newLineSegment.EndPoint;
                newBottomPoint.Y = verticalFace.YBottom + 1;
                newBottomPoint = AdjustEscapePoint(newLineSegment, newBottomPoint, false, false, ref isWithinSegmentBounds);
                if (isWithinSegmentBounds)
                {
                    int crossings = newLineSegment.NumCrossings(newBottomPoint);
                    InsertEscapePoint(newBottomPoint, newLineSegmentIndex, crossings, escapePoint, true, 0.0);
                }
            }
        }// InsertEscapePointVerticalFace

        /// <summary>
        /// Rounds the point to the grid along the segment, then, with PreventWireOverlap, shifts it
        /// clear of wires the segment crosses; withinSegmentLimits reflects the last of these
        /// steps. floor picks the rounding direction and useBackCrossings the crossings list.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "4#", Justification = "TODO")]
        protected Point AdjustEscapePoint(RoutingLineSegment newLineSegment, Point point, bool floor, bool useBackCrossings, ref bool withinSegmentLimits)
        {
            point = HighTowerHelper.RoundToGrid(point, newLineSegment, floor, AutoRouter, out withinSegmentLimits);
            if (AutoRouter.Options.PreventWireOverlap)
            {
                point = GetNewPointIfOverlappingWithTranslucentObstacle(point, newLineSegment, useBackCrossings, floor, out withinSegmentLimits);
            }
            return point;
        }// AdjustEscapePoint

        /// <summary>
        /// Finds where the point's coordinate along the segment falls among the recorded crossings
        /// and moves it out of any crossing band padded by the wire cushion. Horizontal segments
        /// use X and the horizontal cushion, vertical ones Y and the vertical cushion.
        /// </summary>
        Point GetNewPointIfOverlappingWithTranslucentObstacle(Point point, RoutingLineSegment newLineSegment, bool useBackCrossigs, bool floor, out bool withinSegmentLimits)
        {
            Point returnPoint = point;
            List<CrossingCoordinate> crossingsList = useBackCrossigs ? newLineSegment.BackCrossingsList : newLineSegment.ForwardCrossingsList;
            if (crossingsList.Count > 0)
            {
                bool horizontalSegment = HighTowerHelper.IsHorizontalList(newLineSegment.SelfList);
                int wireObstacleCushion = horizontalSegment ? AutoRouter.Options.WireHorizontalCushion : AutoRouter.Options.WireVerticalCushion;
                double coordinate = horizontalSegment ? point.X : point.Y;
                // A new wire's thickness is taken as twice the cushion; it sizes the invented
                // neighbour used beyond either end of the crossings list.
                var wireThickness = wireObstacleCushion * 2;
                var gridSize = AutoRouter.Options.GridSize;
                IComparer<CrossingCoordinate> comparer = useBackCrossigs ? (IComparer<CrossingCoordinate>)new BackCrossingsComparer() : (IComparer<CrossingCoordinate>)new ForwardCrossingsComparer();
                int index = crossingsList.BinarySearch(new CrossingCoordinate(coordinate), comparer);
                // A negative BinarySearch result is the bitwise complement of the insertion point,
                // so ~index gives the position of the first crossing ordered after the coordinate
                // by the chosen comparer, or Count when none is.
                if (index < 0) index = ~index;
                returnPoint = MovePointIfThereIsACrossing(index, point, crossingsList, wireObstacleCushion, wireThickness, coordinate, floor, useBackCrossigs, horizontalSegment);
            }
            // The coordinate along the segment is checked against the segment ends.
            withinSegmentLimits = HighTowerHelper.IsHorizontalList(newLineSegment.SelfList)
                ? HighTowerHelper.IsInBetween(returnPoint.X, newLineSegment.StartPoint.X, newLineSegment.EndPoint.X)
                : HighTowerHelper.IsInBetween(returnPoint.Y, newLineSegment.StartPoint.Y, newLineSegment.EndPoint.Y);
            return returnPoint;
        }// GetNewPointIfOverlappingWithTranslucentObstacle

        /// <summary>
        /// The ceil search moves the point toward larger coordinates and the floor search toward
        /// smaller ones until the padded wire fits between two crossings.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "useBackCrossings", Justification = "TODO")]
        Point MovePointIfThereIsACrossing(int index, Point point, List<CrossingCoordinate> crossingsList, int wireObstacleCushion, int wireThickness, double coordinate, bool floor, bool useBackCrossings, bool hoizontalSegment)
        {
            Point returnPoint = point;
            if (!floor)
            {
                returnPoint = CeilPointIfThereIsACrossing(index, crossingsList, wireObstacleCushion, wireThickness, coordinate, hoizontalSegment, returnPoint);
            }
            else
            {
                returnPoint = FloorPointIfThereIsACrossing(index, crossingsList, wireObstacleCushion, wireThickness, coordinate, hoizontalSegment, returnPoint);
            }
            return returnPoint;
        }// MovePointIfThereIsACrossing

        /// <summary>
        /// Moves the coordinate down until the band from coordinate minus cushion to coordinate
        /// plus cushion fits between the previous crossing's end and the current crossing's start.
        /// A coordinate clear of the first crossing, or clear of the last one when it lies past
        /// them all, is returned unchanged.
        /// </summary>
        private Point FloorPointIfThereIsACrossing(int index, List<CrossingCoordinate> crossingsList, int wireObstacleCushion, int wireThickness, double coordinate, bool hoizontalSegment, Point returnPoint)
        {
            CrossingCoordinate current, prev;
            if (index == 0)
            {
                current = crossingsList[index];
                bool isWithinPreviousObstacle = IsPointOverlappingCurrentObstacle(coordinate, current, wireObstacleCushion);
                if (!isWithinPreviousObstacle) { return returnPoint; }
            }
            if (index == crossingsList.Count)
            {
                current = crossingsList[index - 1];
                bool isWithinLastObstacle = IsPointOverlappingCurrentObstacle(coordinate, current, wireObstacleCushion);
                if (!isWithinLastObstacle) { return returnPoint; }
                index--; //in that case index is out of bounds and we need to cap the index back
            }
            // Example: cushion 3, crossings (20,30) and (40,50), coordinate 42, index 1. The band
            // 39 to 45 passes 40, so the coordinate becomes 37; the band 34 to 40 now fits between
            // 30 and 40, and the point moves to 37. If the walk drops below index 0 without a fit,
            // the original point is returned.
            while (index >= 0)
            {
                current = crossingsList[index];
                if (index == 0)
                {
                    // The first crossing has no real predecessor, so one is built from the first
                    // crossing's start less a wire thickness and a cushion.
                    prev = new CrossingCoordinate(current.StartCoordinate - wireThickness - wireObstacleCushion); //this is an invented obstacle
                }
                else
                {
                    prev = crossingsList[index - 1];
                }
                if (EndOfNewWire(coordinate, wireObstacleCushion) <= current.StartCoordinate && StartOfNewWire(coordinate, wireObstacleCushion) >= prev.EndCoordinate)
                {
                    returnPoint = MovePointToCoordinate(coordinate, hoizontalSegment, returnPoint);
                    break;
                }
                if (EndOfNewWire(coordinate, wireObstacleCushion) > current.StartCoordinate)
                {
                    coordinate = current.StartCoordinate - wireObstacleCushion;
                }
                else
                {
                    index--;
                    coordinate = prev.StartCoordinate - wireObstacleCushion;
                }
            }
            return returnPoint;
        }// FloorPointIfThereIsACrossing

        /// <summary>
        /// Mirror of the floor search: moves the coordinate up until the padded band lies between
        /// the current crossing's end and the next crossing's start. Past the last crossing, an
        /// overlapping point goes straight to that crossing's end plus the cushion.
        /// </summary>
        private Point CeilPointIfThereIsACrossing(int index, List<CrossingCoordinate> crossingsList, int wireObstacleCushion, int wireThickness, double coordinate, bool hoizontalSegment, Point returnPoint)
        {
            CrossingCoordinate current, next;
            if (index == 0)
            {
                current = crossingsList[index];
                bool isWithinStartingObstacle = IsPointOverlappingCurrentObstacle(coordinate, current, wireObstacleCushion);
                if (!isWithinStartingObstacle) { return returnPoint; }
            }
            if (index == crossingsList.Count)
            {
                current = crossingsList[index - 1];
                bool isWithinLastObstacle = IsPointOverlappingCurrentObstacle(coordinate, current, wireObstacleCushion);
                if (isWithinLastObstacle)
                {
                    returnPoint = MovePointToCoordinate(current.EndCoordinate + wireObstacleCushion, hoizontalSegment, returnPoint);
                }
                return returnPoint;
            }
            if (index != 0) index--;
            //If we are finding ceil, we need to find the ceil of the (StartOfNewWire) and not the floor.
            //We need the floor just to identify the obstacle, but ceil to move the point.
            while (index < crossingsList.Count)
            {
                // Example: cushion 3, crossings (20,30) and (40,50), coordinate 28, index 0 after
                // the step back. The band 25 to 31 overlaps 30, so the coordinate becomes 33; the
                // band 30 to 36 now fits below 40, and the point moves to 33. If the walk passes
                // the last crossing without a fit, the point is unchanged.
                current = crossingsList[index];
                if (index == crossingsList.Count - 1)
                {
                    // The last crossing has no real successor, so one is built from its end plus a
                    // wire thickness.
                    next = new CrossingCoordinate(current.EndCoordinate + wireThickness); //this is an invented obstacle
                }
                else
                {
                    next = crossingsList[index + 1];
                }
                if (StartOfNewWire(coordinate, wireObstacleCushion) >= current.EndCoordinate)
                {
                    if (index == crossingsList.Count || EndOfNewWire(coordinate, wireObstacleCushion) <= next.StartCoordinate)
                    {
                        returnPoint = MovePointToCoordinate(coordinate, hoizontalSegment, returnPoint);
                        break;
                    }
                }
                if (StartOfNewWire(coordinate, wireObstacleCushion) < current.EndCoordinate)
                {
                    coordinate = current.EndCoordinate + wireObstacleCushion;
                }
                else
                {
                    // Reached when the band is already past the current crossing but overlaps the
                    // next one, so the walk jumps past the next crossing's end.
                    index++;
                    coordinate = next.EndCoordinate + wireObstacleCushion;
                }
            }
            return returnPoint;
        }// CeilPointIfThereIsACrossing

        /// <summary>
        /// changeXCoordinate is true for horizontal segments, where the coordinate along the
        /// segment is X.
        /// </summary>
        static Point MovePointToCoordinate(double coordinate, bool changeXCoordinate, Point point)
        {
            if (changeXCoordinate)
            {
                point.X = coordinate;
            }
            else
            {
                point.Y = coordinate;
            }
            return point;
        }// MovePointToCoordinate

        /// <summary>
        /// The band and the crossing overlap only when they share interior; touching ends do not
        /// count. Example: cushion 3 and coordinate 17 give 14 to 20, which does not overlap a
        /// crossing from 20 to 30.
        /// </summary>
        bool IsPointOverlappingCurrentObstacle(double coordinate, CrossingCoordinate current, double wireObstacleCushion)
        {
            if (EndOfNewWire(coordinate, wireObstacleCushion) > current.StartCoordinate && StartOfNewWire(coordinate, wireObstacleCushion) < current.EndCoordinate)
            {
                return true;
            }
            return false;
        }//  IsPointOverlappingCurrentObstacle

        /// <summary>
        /// The padded wire occupies coordinate plus or minus the cushion; these two methods give
        /// its lower and upper ends.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        double StartOfNewWire(double coordinate, double wireObstacleCushion)
        {
            return coordinate - wireObstacleCushion;
        }//  StartOfNewWire

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        double EndOfNewWire(double coordinate, double wireObstacleCushion)
        {
            return coordinate + wireObstacleCushion;
        }//  EndOfNewWire

        /// <summary>
        /// Queues grid-spaced escape points on the line where it passes a tunnel-entry face,
        /// strictly between top and bottom, at most MaxTunnelEscapePoints each way. The first run
        /// goes toward smaller Y from the snapped start, the second toward larger Y from one step
        /// past it. Example: snapped start 50, step 10, range 20 to 90, limit 3: 50, 40, 30, then
        /// 60, 70, 80.
        /// </summary>
        void InsertTunnelOpeningsInVerticalObstacles(EscapePoint escapePoint, RoutingLineSegment newLineSegment, int newLineSegmentIndex, double top,
            double bottom, double startPoint)
        {
            double yGridSize = AutoRouter.Options.GridSize.Height;
            // escapePointLocation holds the step between successive points, one grid height.
            double escapePointLocation = yGridSize;
            int breakCounter = AutoRouter.Options.MaxTunnelEscapePoints;
            double adjustedStartPoint = HighTowerHelper.SnapToTunnelablePosition(startPoint, yGridSize);
            Point newEscapePoint = newLineSegment.StartPoint;
            while (breakCounter > 0 && (adjustedStartPoint > top && adjustedStartPoint < bottom))
            {
                newEscapePoint.Y = adjustedStartPoint;
                int crossings = newLineSegment.NumCrossings(newEscapePoint);
                InsertEscapePoint(newEscapePoint, newLineSegmentIndex, crossings, escapePoint, true, 0);
                adjustedStartPoint -= escapePointLocation;
                breakCounter--;
            }
            adjustedStartPoint = HighTowerHelper.SnapToTunnelablePosition(startPoint, yGridSize) + escapePointLocation;
            breakCounter = AutoRouter.Options.MaxTunnelEscapePoints;
            while (breakCounter > 0 && (adjustedStartPoint > top && adjustedStartPoint < bottom))
            {
                newEscapePoint.Y = adjustedStartPoint;
                int crossings = newLineSegment.NumCrossings(newEscapePoint);
                InsertEscapePoint(newEscapePoint, newLineSegmentIndex, crossings, escapePoint, true, 0);
                adjustedStartPoint += escapePointLocation;
                breakCounter--;
            }
        }//InsertTunnelOpeningsInVerticalObstacles

        /// <summary>
        /// Mirror of InsertEscapePointVerticalFace for a horizontal line next to a horizontal face:
        /// points one unit left of XLeft and one unit right of XRight, plus tunnel points along X
        /// for TunnelEntryOnly faces.
        /// </summary>
        private void InsertEscapePointHorizontalFace(EscapePoint escapePoint, RoutingLineSegment newLineSegment, int newLineSegmentIndex, HorizontalFace horizontalFace)
        {
            double tunnelHorizontalStart, tunnelHorizontalEnd;
            bool isWithinSegmentBounds;
            if (horizontalFace.Tunnelable == TunnelableWeight.TunnelEntryOnly)
            {
                tunnelHorizontalStart = Math.Max(horizontalFace.XLeft, newLineSegment.StartPoint.X);
                tunnelHorizontalEnd = Math.Min(horizontalFace.XRight, newLineSegment.EndPoint.X);
                InsertTunnelOpeningsInHorizontalObstacles(escapePoint, newLineSegment, newLineSegmentIndex, tunnelHorizontalStart, tunnelHorizontalEnd,
                    newLineSegment.GenerationPoint.X);
                if (HighTowerHelper.IsTunnelablePosition(AutoRouter.EndPoint.X, AutoRouter.Options.GridSize.Width))
                    InsertTunnelOpeningsInHorizontalObstacles(escapePoint, newLineSegment, newLineSegmentIndex, tunnelHorizontalStart, tunnelHorizontalEnd,
                        AutoRouter.EndPoint.X);
            }
            isWithinSegmentBounds = false;
            if (horizontalFace.XLeft > newLineSegment.StartPoint.X)
            {
                Point newLeftPoint = newLineSegment.StartPoint;
                newLeftPoint.X = horizontalFace.XLeft - 1;
                newLeftPoint = AdjustEscapePoint(newLineSegment, newLeftPoint, true, true, ref isWithinSegmentBounds);
                if (isWithinSegmentBounds)
                {
                    int crossings = newLineSegment.NumCrossings(newLeftPoint);
                    InsertEscapePoint(newLeftPoint, newLineSegmentIndex, crossings, escapePoint, true, 0.0);
                }
            }
            if (horizontalFace.XRight < newLineSegment.EndPoint.X)
            {
                Point newRightPoint = newLineSegment.EndPoint;
                newRightPoint.X = horizontalFace.XRight + 1;
                newRightPoint = AdjustEscapePoint(newLineSegment, newRightPoint, false, false, ref isWithinSegmentBounds);
                if (isWithinSegmentBounds)
                {
                    int crossings = newLineSegment.NumCrossings(newRightPoint);
                    InsertEscapePoint(newRightPoint, newLineSegmentIndex, crossings, escapePoint, true, 0.0);
                }
            }
        }// InsertEscapePointHorizontalFace

        /// <summary>
        /// Mirror of InsertTunnelOpeningsInVerticalObstacles along X, with the grid width as step.
        /// </summary>
        void InsertTunnelOpeningsInHorizontalObstacles(EscapePoint escapePoint, RoutingLineSegment newLineSegment, int newLineSegmentIndex, double left,
            double right, double startPoint)
        {
            double xGridSize = AutoRouter.Options.GridSize.Width;
            double escapePointLocation = xGridSize;
            int breakCounter = AutoRouter.Options.MaxTunnelEscapePoints;
            double adjustedStartPoint = HighTowerHelper.SnapToTunnelablePosition(startPoint, xGridSize);
            Point newEscapePoint = newLineSegment.StartPoint;
            while (breakCounter > 0 && (adjustedStartPoint > left && adjustedStartPoint < right))
            {
                newEscapePoint.X = adjustedStartPoint;
                int crossings = newLineSegment.NumCrossings(newEscapePoint);
                InsertEscapePoint(newEscapePoint, newLineSegmentIndex, crossings, escapePoint, true, 0);
                adjustedStartPoint -= escapePointLocation;
                breakCounter--;
            }
            adjustedStartPoint = HighTowerHelper.SnapToTunnelablePosition(startPoint, xGridSize) + escapePointLocation;
            breakCounter = AutoRouter.Options.MaxTunnelEscapePoints;
            while (breakCounter > 0 && (adjustedStartPoint > left && adjustedStartPoint < right))
            {
                newEscapePoint.X = adjustedStartPoint;
                int crossings = newLineSegment.NumCrossings(newEscapePoint);
                InsertEscapePoint(newEscapePoint, newLineSegmentIndex, crossings, escapePoint, true, 0);
                adjustedStartPoint += escapePointLocation;
                breakCounter--;
            }
        }//InsertTunnelOpeningsInHorizontalObstacles

        /// <summary>
        /// Queues an escape point one bend further along the path from previousPoint. A point at
        /// the previous location is refused and null returned, so an escape point never re-queues
        /// itself. The new point generates in the other list, accumulates distance, bends and
        /// crossings, keeps the penalty and goals, and goes to the source or destination queue
        /// according to that list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "adjustPoint", Justification = "TODO")]
        private EscapePoint InsertEscapePoint(Point point, int sourceLineIndex, int numberOfCrossings, EscapePoint previousPoint,
            bool adjustPoint, double weight)
        {
            if (point == previousPoint.Location)
            {
                return null;
            }

            // Example: previous point at (0,0) with path length 30, 2 bends and 1 crossing; a new
            // point at (0,40) with 2 crossings gets path length 30 plus DistanceScore of the two
            // points, 3 bends and 3 crossings.
            EscapePoint newEscapePoint = new EscapePoint(
                point,
                previousPoint.Goals,
                HighTowerHelper.GetOtherList(previousPoint.LineListTypeToBeGenerated),
                sourceLineIndex,
                (Scorer.DistanceScore(point, previousPoint.Location) + previousPoint.PathLength),
                previousPoint.BendsCount + 1,
                previousPoint.CrossingCount + numberOfCrossings,
                previousPoint.Penalty,
                weight,
                AutoRouter);

            //No need to adjust as this is already expected to be adjusted to the maximum scoring location

            if (HighTowerHelper.IsSourceList(newEscapePoint.LineListTypeToBeGenerated))
            {
                SourceEscapeQ.EnQueue(newEscapePoint);
            }
            else
            {
                DestinationEscapeQ.EnQueue(newEscapePoint);
            }
            return newEscapePoint;
        }//InsertEscapePoint

        /// <summary>
        /// Scores every intersection of the new line with the lines of the opposite list given by
        /// IntersectList. A better score records the opposite line in its role and, after the loop,
        /// the new line in its own role, so source and destination are replaced together. With
        /// AlgorithmWorksBackwards set, a top-level call then tries shortcuts along both chosen
        /// chains through recursive calls that do not recurse further.
        /// </summary>
        private bool NewLineFormsBetterRoute(RoutingLineSegment newLineSegment, LineListType newLineListType,
            bool isRoutePresent, ref double previousScore, ref RoutingLineSegment sourceLineSegment,
            ref LineListType sourceLineList, ref RoutingLineSegment destinationLineSegment, ref LineListType destinationLineList, bool isRecursiveCall)
        {
            bool newWirePathFound = false;
            LineListType oppositeList = HighTowerHelper.IntersectList(newLineListType);
            List<RoutingLineSegment> oppositeLineList = RoutingLineSegments[(int)oppositeList];
            foreach (RoutingLineSegment oppositeLineSegment in oppositeLineList)
            {
                if (newLineSegment.DoesIntersect(oppositeLineSegment)) //ensure that we find a new route from this escape point
                {
                    // Without an existing route the best score so far has no meaning, so it drops
                    // to MinValue and the first intersection wins.
                    if (!isRoutePresent)
                        previousScore = double.MinValue;
                    double score = Scorer.CalculateScoreOfLine(AutoRouter, RoutingLineSegments, newLineSegment, newLineListType,
                        oppositeLineSegment, oppositeList);
                    if (score > previousScore)
                    {
                        if (HighTowerHelper.IsSourceList(newLineListType))
                        {
                            destinationLineSegment = oppositeLineSegment;
                            destinationLineList = oppositeList;
                        }
                        else
                        {
                            sourceLineSegment = oppositeLineSegment;
                            sourceLineList = oppositeList;
                        }
                        isRoutePresent = true;
                        previousScore = score;
                        newWirePathFound = true;
                    }
                    // The counter rises for every intersection, better or not, and the scan ends
                    // once it exceeds the maximum; the escape loop's own test stops at equality.
                    if (++_numberOfRoutesFound > AutoRouter.Options.MaxNumberOfRoutesToBeFound)
                        break;
                }
            }//foreach
            if (newWirePathFound)
            {
                if (HighTowerHelper.IsSourceList(newLineListType))
                {
                    sourceLineSegment = newLineSegment;
                    sourceLineList = newLineListType;
                }
                else
                {
                    destinationLineSegment = newLineSegment;
                    destinationLineList = newLineListType;
                }
                // Recursive calls from the backward walk only update the best pair.
                if (isRecursiveCall)
                    return newWirePathFound;
                if (AutoRouter.Options.AlgorithmWorksBackwards)
                {
                    RoutingLineSegment line1 = sourceLineSegment, line2 = destinationLineSegment;
                    LineListType listType1 = sourceLineList, listType2 = destinationLineList;
                    // For each chosen line in turn, a RouteIterator walks its chain toward its end
                    // point. At each step a fresh line is generated from the other line at its
                    // intersection with the current one and scored; the fresh line becomes the
                    // other line for the next step. The walk stops when AddNewLine refuses a line.
                    for (int i = 0; i < 2; i++)
                    {
                        RoutingLineSegment line = (i == 0) ? line1 : line2;
                        LineListType currentListType = (i == 0) ? listType1 : listType2;
                        RoutingLineSegment otherLine = (i == 0) ? line2 : line1;
                        LineListType otherListType = (i == 0) ? listType2 : listType1;

                        RouteIterator iterator = new RouteIterator(line, ref currentListType, RoutingLineSegments);
                        do
                        {
                            Point intersection = HighTowerHelper.GetIntersectionPoint(otherLine, otherListType, line);
                            var routeList = RoutingLineSegments[(int)otherListType];
                            // The other line's index is looked up by its generation point because
                            // only the line object is at hand.
                            int generationLineIndex = HighTowerHelper.FindLineWithGenerationPoint(routeList, otherLine.GenerationPoint, otherListType);
                            RoutingLineSegment ls = new RoutingLineSegment();
                            LineListType newListType = LineListType.InvalidDirection;
                            int newRoutingLineSegmentIndex = AddNewLine(null, ls, intersection, generationLineIndex, otherListType,
                                Obstacles, ref newListType, RoutingLineSegments);
                            if (newRoutingLineSegmentIndex < 0)
                                break;
                            NewLineFormsBetterRoute(ls, newListType, isRoutePresent, ref previousScore,
                                ref sourceLineSegment, ref sourceLineList, ref destinationLineSegment, ref destinationLineList, true);
                            otherLine = ls;
                            otherListType = newListType;
                        } while (iterator.MoveTowardsEndPoint(ref line, ref currentListType));
                    }
                }
            }
            return newWirePathFound;
        }// NewLineFormsBetterRoute

        /// <summary>
        /// Casts a line through generatingPoint into the list other than listType, bounded by the
        /// nearest faces both ways, and appends it. Returns its index, or -1 when that list already
        /// holds a line with the same generation point, when either ray found no face, or when the
        /// line has zero length. The caller's segment object is filled in place even when a later
        /// check refuses it.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "lineList", Justification = "TODO")]
        private int AddNewLine(EscapePoint escapePoint, RoutingLineSegment lineSegment, Point generatingPoint,
            int generatingLineIndex, LineListType listType,
            Obstacles obstacles, ref LineListType newLineSegmentListType, List<RoutingLineSegment>[] lineList)
        {
            listType = HighTowerHelper.GetOtherList(listType);
            List<RoutingLineSegment> linesOfListType = RoutingLineSegments[(int)listType];
            int newRoutingSegmentIndex = HighTowerHelper.FindLineWithGenerationPoint(linesOfListType, generatingPoint, listType);
            if (newRoutingSegmentIndex >= 0)
                return -1;
            lineSegment.ScoreData.Initialized = false;
            lineSegment.GenerationPoint = generatingPoint;
            lineSegment.GenerationLineIndex = generatingLineIndex;
            newLineSegmentListType = listType;

            lineSegment.SelfList = newLineSegmentListType;
            List<CrossingCoordinate> forwardCrossingsList = lineSegment.ForwardCrossingsList = new List<CrossingCoordinate>();
            List<CrossingCoordinate> backCrossingsList = lineSegment.BackCrossingsList = new List<CrossingCoordinate>();
            int startObstacle = 0, endObstacle = 0;
            bool lineStartDefined = false, lineEndDefined = false;
            if (HighTowerHelper.IsHorizontalList(listType))
            {
                lineSegment.StartPoint = obstacles.RayLeft(generatingPoint, ref startObstacle, backCrossingsList);
                lineSegment.EndPoint = obstacles.RayRight(generatingPoint, ref endObstacle, forwardCrossingsList);
                // A start index below zero, or an end index equal to the face list's count, means
                // the ray left the face lists without hitting a face.
                lineStartDefined = startObstacle >= 0;
                lineEndDefined = endObstacle < obstacles.LeftFaces.Count;
            }
            else
            {
                lineSegment.StartPoint = obstacles.RayUp(generatingPoint, ref startObstacle, backCrossingsList);
                lineSegment.EndPoint = obstacles.RayDown(generatingPoint, ref endObstacle, forwardCrossingsList);
                lineStartDefined = startObstacle >= 0;
                lineEndDefined = endObstacle < obstacles.TopFaces.Count;
            }
            // Refused lines are not appended, so positions already stored in escape points and
            // GenerationLineIndex values stay valid.
            if (!lineStartDefined || !lineEndDefined)
            {
                return -1;
            }
            lineSegment.StartPointObstacle = startObstacle;
            lineSegment.EndPointObstacle = endObstacle;

            // A zero-length line cannot carry escape points; its crossing lists are emptied before
            // it is refused.
            if (lineSegment.StartPoint.X == lineSegment.EndPoint.X && lineSegment.StartPoint.Y == lineSegment.EndPoint.Y)
            {
                lineSegment.BackCrossingsList.Clear();
                lineSegment.ForwardCrossingsList.Clear();
                return -1;
            }

            newRoutingSegmentIndex = RoutingLineSegments[(int)listType].Count;
            RoutingLineSegments[(int)listType].Add(lineSegment);

            if (escapePoint != null)
                lineSegment.Weight = escapePoint.Weight;
            // We return the key of the line to be stored in the escape point. 
            return newRoutingSegmentIndex;
        }// AddNewLine

        /// <summary>
        /// Builds the initial line through a seed point, with GenerationLineIndex -1 marking it as
        /// the root where the back-tracing walks stop. Unlike AddNewLine it refuses neither
        /// duplicates nor rays without a face, and its caller appends the line. It then queues the
        /// initial escape points.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "generatingPoint", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private void CreateInitialLineSegmentAndEscapePoints(SeedPoint seedPoint, LineListType direction,
            SeedPointInfo goals, int penalty, RoutingLineSegment line, int lineIndex, bool source)
        {
            line.ScoreData.Initialized = false;
            line.GenerationPoint = seedPoint.Point;
            line.GenerationLineIndex = -1;
            line.GeneratingPointLocation = seedPoint.Location;
            line.SelfList = direction;
            List<CrossingCoordinate> backCrossingsList = new List<CrossingCoordinate>(), forwardCrossingsList = new List<CrossingCoordinate>();
            // The rays receive the segment's current obstacle indexes as starting values by ref
            // and write back the faces they stop at.
            int startObstacle = line.StartPointObstacle, endObstacle = line.EndPointObstacle;
            if (!HighTowerHelper.IsHorizontalList(direction))
            {
                line.StartPoint = this.Obstacles.RayUp(seedPoint.Point, ref startObstacle, backCrossingsList);
                line.EndPoint = this.Obstacles.RayDown(seedPoint.Point, ref endObstacle, forwardCrossingsList);
            }
            else
            {
                line.StartPoint = this.Obstacles.RayLeft(seedPoint.Point, ref startObstacle, backCrossingsList);
                line.EndPoint = this.Obstacles.RayRight(seedPoint.Point, ref endObstacle, forwardCrossingsList);
            }
            line.BackCrossingsList = backCrossingsList;
            line.ForwardCrossingsList = forwardCrossingsList;
            line.StartPointObstacle = startObstacle;
            line.EndPointObstacle = endObstacle;
            GenerateEscapePointsOnInitialLine(seedPoint, direction, goals, penalty, line, lineIndex, source);
        }// CreateInitialLineSegmentAndEscapePoints

        /// <summary>
        /// Queues the first escape points on an initial line: at the seed point, at both ends, at
        /// the line's middle, at the spot level with the midpoint between router start and end, and
        /// halfway toward each end when that half spans more than four grid cells. Most are dropped
        /// when pushed off the line; the middle point is queued unconditionally.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "generatingPoint", Justification = "TODO")]
        public virtual void GenerateEscapePointsOnInitialLine(SeedPoint seedPoint, LineListType direction, SeedPointInfo goals,
            int penalty, RoutingLineSegment line, int lineIndex, bool source)
        {
            bool insideBoundary = false;
            Point newPoint = HighTowerHelper.RoundToGrid(line.GenerationPoint, line, true, AutoRouter, out insideBoundary);
            newPoint = AdjustToHaveMinimumStub(line, newPoint, ref insideBoundary, source);
            EscapePoint aEscapePoint = null;
            // The seed point's own escape point is skipped when the purpose is moving a wire.
            if (insideBoundary && AutoRouter.Purpose != WireRoutingPurpose.WireMove)
            {
                aEscapePoint = InsertInitialEscapePoint(newPoint, goals, lineIndex, direction, seedPoint.Point, 0, penalty, 0);
            }
            // The end farther from the seed point, measured by the larger of its X and Y
            // distances, is queued first; ends equal to the seed point are skipped. Example: a
            // seed at x 50 on a line from 0 to 70 is 50 from the start and 20 from the end, so the
            // start goes first.
            if (Math.Max(Math.Abs(line.StartPoint.X - line.GenerationPoint.X), Math.Abs(line.GenerationPoint.Y - line.StartPoint.Y)) >
                Math.Max(Math.Abs(line.EndPoint.X - line.GenerationPoint.X), Math.Abs(line.GenerationPoint.Y - line.EndPoint.Y)))
            {
                newPoint = AdjustEscapePoint(line, line.StartPoint, false, true, ref insideBoundary);
                newPoint = AdjustToHaveMinimumStub(line, newPoint, ref insideBoundary, source);
                if (insideBoundary && !(line.StartPoint.X == seedPoint.Point.X && line.StartPoint.Y == seedPoint.Point.Y))
                {
                    int newNumberOfCrossings = line.NumCrossings(line.StartPoint);
                    InsertInitialEscapePoint(newPoint, goals, lineIndex, direction, seedPoint.Point,
                        newNumberOfCrossings, penalty, 0);
                }
                newPoint = AdjustEscapePoint(line, line.EndPoint, true, false, ref insideBoundary);
                newPoint = AdjustToHaveMinimumStub(line, newPoint, ref insideBoundary, source);
                if (insideBoundary && !(line.EndPoint.X == seedPoint.Point.X && line.EndPoint.Y == seedPoint.Point.Y))
                {
                    int newNumberOfCrossings = line.NumCrossings(line.EndPoint);
                    InsertInitialEscapePoint(newPoint, goals, lineIndex, direction, seedPoint.Point,
                        newNumberOfCrossings, penalty, 0);
                }
            }
            else
            {
                newPoint = AdjustEscapePoint(line, line.EndPoint, true, false, ref insideBoundary);
                newPoint = AdjustToHaveMinimumStub(line, newPoint, ref insideBoundary, source);
                if (insideBoundary && !(line.EndPoint.X == seedPoint.Point.X && line.EndPoint.Y == seedPoint.Point.Y))
                {
                    int newNumberOfCrossings = line.NumCrossings(line.EndPoint);
                    InsertInitialEscapePoint(newPoint, goals, lineIndex, direction, seedPoint.Point,
                        newNumberOfCrossings, penalty, 0);
                }
                newPoint = AdjustEscapePoint(line, line.StartPoint, false, true, ref insideBoundary);
                newPoint = AdjustToHaveMinimumStub(line, newPoint, ref insideBoundary, source);
                if (insideBoundary && !(line.StartPoint.X == seedPoint.Point.X && line.StartPoint.Y == seedPoint.Point.Y))
                {
                    int newNumberOfCrossings = line.NumCrossings(line.StartPoint);
                    InsertInitialEscapePoint(newPoint, goals, lineIndex, direction, seedPoint.Point,
                        newNumberOfCrossings, penalty, 0);
                }
            }
            // The remaining points need a line with length; a degenerate initial line gets no more
            // escape points.
            if (!(line.StartPoint.X == line.EndPoint.X && line.StartPoint.Y == line.EndPoint.Y))
            {
                Point midPoint = new Point();
                midPoint.Y = (line.StartPoint.Y + line.EndPoint.Y) / 2;
                midPoint.X = (line.StartPoint.X + line.EndPoint.X) / 2;
                midPoint = SnapLineToGrid(line, midPoint);
                int numberOfCrossings = line.NumCrossings(midPoint);
                // Weight -1 is given to every point from here on, while the seed and end points
                // get 0.
                int weight = -1;
                InsertInitialEscapePoint(midPoint, goals, lineIndex, direction, seedPoint.Point, numberOfCrossings, penalty, weight);

                // Halfway between router start and end on each axis, snapped when that span
                // exceeds two grid cells; its X or Y, depending on the line's orientation, picks
                // the spot on the line.
                double xCoordinate = SnapPointToGrid(AutoRouter.StartPoint.X, AutoRouter.EndPoint.X, (AutoRouter.StartPoint.X + AutoRouter.EndPoint.X) / 2,
                    AutoRouter.Options.GridSize.Width);
                double yCoordinate = SnapPointToGrid(AutoRouter.StartPoint.Y, AutoRouter.EndPoint.Y, (AutoRouter.StartPoint.Y + AutoRouter.EndPoint.Y) / 2,
                    AutoRouter.Options.GridSize.Height);
                Point pt = new Point(xCoordinate, yCoordinate);
                if (HighTowerHelper.IsHorizontalList(direction))
                {
                    Point middlePoint = new Point(pt.X, midPoint.Y);
                    middlePoint = AdjustEscapePoint(line, middlePoint, line.GenerationPoint.X > middlePoint.X, line.GenerationPoint.X < middlePoint.X, ref insideBoundary);
                    // Queued only when that halfway coordinate lies within the line's span.
                    if (HighTowerHelper.IsInBetween(pt.X, line.StartPoint.X, line.EndPoint.X))
                    {
                        numberOfCrossings = line.NumCrossings(middlePoint);
                        InsertInitialEscapePoint(middlePoint, goals, lineIndex, direction, seedPoint.Point, numberOfCrossings, penalty, weight);
                    }
                    // Example with SnapWiresToGrid on and grid width 10: line start at x 0 and
                    // seed at x 50. The half is 50, over 40, so its middle 25 is snapped, ties
                    // going up, to 30, giving a point at (30, seed Y).
                    if (Math.Abs(line.GenerationPoint.X - line.StartPoint.X) > AutoRouter.Options.GridSize.Width * 4)
                    {
                        xCoordinate = SnapPointToGrid(line.StartPoint.X, line.GenerationPoint.X, (line.StartPoint.X + line.GenerationPoint.X) / 2, AutoRouter.Options.GridSize.Width);
                        Point newLeftPoint = new Point(xCoordinate, line.GenerationPoint.Y);
                        newLeftPoint = AdjustEscapePoint(line, newLeftPoint, line.GenerationPoint.X > newLeftPoint.X, line.GenerationPoint.X < middlePoint.X, ref insideBoundary);
                        if (insideBoundary) { InsertInitialEscapePoint(newLeftPoint, goals, lineIndex, direction, seedPoint.Point, line.NumCrossings(newLeftPoint), penalty, weight); }
                    }
                    if (Math.Abs(line.GenerationPoint.X - line.EndPoint.X) > AutoRouter.Options.GridSize.Width * 4)
                    {
                        xCoordinate = SnapPointToGrid(line.GenerationPoint.X, line.EndPoint.X, (line.GenerationPoint.X + line.EndPoint.X) / 2, AutoRouter.Options.GridSize.Width);
                        Point newRightPoint = new Point(xCoordinate, line.GenerationPoint.Y);
                        newRightPoint = AdjustEscapePoint(line, newRightPoint, line.GenerationPoint.X > newRightPoint.X, line.GenerationPoint.X < middlePoint.X, ref insideBoundary);
                        if (insideBoundary) { InsertInitialEscapePoint(newRightPoint, goals, lineIndex, direction, seedPoint.Point, line.NumCrossings(newRightPoint), penalty, weight); }
                    }
                }
                else
                {
                    Point middlePoint = new Point(midPoint.X, pt.Y);
                    middlePoint = AdjustEscapePoint(line, middlePoint, line.GenerationPoint.Y > middlePoint.Y, line.GenerationPoint.Y < middlePoint.Y, ref insideBoundary);
                    if (HighTowerHelper.IsInBetween(pt.Y, line.StartPoint.Y, line.EndPoint.Y))
                    {
                        numberOfCrossings = line.NumCrossings(middlePoint);
                        InsertInitialEscapePoint(middlePoint, goals, lineIndex, direction, seedPoint.Point, numberOfCrossings, penalty, weight);
                    }
                    if (Math.Abs(line.GenerationPoint.Y - line.StartPoint.Y) > AutoRouter.Options.GridSize.Height * 4)
                    {
                        yCoordinate = SnapPointToGrid(line.StartPoint.Y, line.GenerationPoint.Y, (line.StartPoint.Y + line.GenerationPoint.Y) / 2, AutoRouter.Options.GridSize.Height);
                        Point newTopPoint = new Point(line.GenerationPoint.X, yCoordinate);
                        newTopPoint = AdjustEscapePoint(line, newTopPoint, line.GenerationPoint.Y > newTopPoint.Y, line.GenerationPoint.Y < middlePoint.Y, ref insideBoundary);
                        if (insideBoundary) { InsertInitialEscapePoint(newTopPoint, goals, lineIndex, direction, seedPoint.Point, line.NumCrossings(newTopPoint), penalty, weight); }
                    }
                    if (Math.Abs(line.GenerationPoint.Y - line.EndPoint.Y) > AutoRouter.Options.GridSize.Height * 4)
                    {
                        yCoordinate = SnapPointToGrid(line.GenerationPoint.Y, line.EndPoint.Y, (line.GenerationPoint.Y + line.EndPoint.Y) / 2, AutoRouter.Options.GridSize.Height);
                        Point newBottomPoint = new Point(line.GenerationPoint.X, yCoordinate);
                        newBottomPoint = AdjustEscapePoint(line, newBottomPoint, line.GenerationPoint.Y > newBottomPoint.Y, line.GenerationPoint.Y < middlePoint.Y, ref insideBoundary);
                        if (insideBoundary) { InsertInitialEscapePoint(newBottomPoint, goals, lineIndex, direction, seedPoint.Point, line.NumCrossings(newBottomPoint), penalty, weight); }
                    }
                }
            }
        }//GenerateEscapePointsOnInitialLine

        /// <summary>
        /// Ensures a stub longer than one grid width leaving an East or West end: a point not
        /// already beyond that distance moves one grid width further out. It applies to the source
        /// when not branching with one seed point, and to the destination with no end wire and one
        /// seed point. Example: start X 100, grid 8, East, point X 104 becomes 112.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#", Justification = "TODO")]
        protected Point AdjustToHaveMinimumStub(RoutingLineSegment segment, Point point, ref bool withinSegmentLimits, bool source)
        {
            Size gridSize = AutoRouter.Options.GridSize;
            if (source && !AutoRouter.IsBranchingOperation && SourceSeedPointInfo.SeedPoints.Count == 1)
            {
                switch (AutoRouter.StartDirection)
                {
                    case WireRouteDirections.East:
                        point.X = (point.X > AutoRouter.StartPoint.X + gridSize.Width) ? point.X : point.X + gridSize.Width;
                        break;
                    case WireRouteDirections.West:
                        point.X = (point.X < AutoRouter.StartPoint.X - gridSize.Width) ? point.X : point.X - gridSize.Width;
                        break;
                }
            }
            else if (!source && AutoRouter.EndWire == null && DestinationSeedPointInfo.SeedPoints.Count == 1)
            {
                switch (AutoRouter.EndDirection)
                {
                    case WireRouteDirections.East:
                        point.X = (point.X > AutoRouter.EndPoint.X + gridSize.Width) ? point.X : point.X + gridSize.Width;
                        break;
                    case WireRouteDirections.West:
                        point.X = (point.X < AutoRouter.EndPoint.X - gridSize.Width) ? point.X : point.X - gridSize.Width;
                        break;
                }
            }
            // The limit test compares only X with the X values of the segment's ends.
            withinSegmentLimits = HighTowerHelper.IsInBetween(point.X, segment.StartPoint.X, segment.EndPoint.X);
            return point;
        }// AdjustToHaveMinimumStub

        /// <summary>
        /// Snaps p to the nearest multiple of gridSize, ties going up, but only with
        /// SnapWiresToGrid on and p1 and p2 more than two grid cells apart. Example with grid 10:
        /// 34 becomes 30 and 35 becomes 40; with p1 0 and p2 15 nothing changes.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        protected double SnapPointToGrid(double p1, double p2, double p, double gridSize)
        {
            if (AutoRouter.Options.SnapWiresToGrid && Math.Abs(p1 - p2) > gridSize * 2)
            {
                double lowerBound = Math.Floor(p / gridSize) * gridSize;
                double higherBound = Math.Ceiling(p / gridSize) * gridSize;
                p = (Math.Abs(lowerBound - p) < Math.Abs(higherBound - p)) ? lowerBound : higherBound;
            }
            return p;
        }// SnapPointToGrid

        /// <summary>
        /// Snaps the coordinate along the line, taking as span the half of the line that holds the
        /// point: start to generation point when the point is before it, generation point to end
        /// otherwise. A half of two grid cells or less leaves the point unsnapped.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "midPoint", Justification = "TODO")]
        protected Point SnapLineToGrid(RoutingLineSegment line, Point midPoint)
        {
            double leftBound, rightBound;
            double bottomBound, topBound;
            if (HighTowerHelper.IsHorizontalList(line.SelfList))
            {
                leftBound = (midPoint.X < line.GenerationPoint.X) ? line.StartPoint.X : line.GenerationPoint.X;
                rightBound = (midPoint.X < line.GenerationPoint.X) ? line.GenerationPoint.X : line.EndPoint.X;
                midPoint.X = SnapPointToGrid(leftBound, rightBound, midPoint.X, AutoRouter.Options.GridSize.Width);
            }
            else
            {
                bottomBound = (midPoint.Y < line.GenerationPoint.Y) ? line.StartPoint.Y : line.GenerationPoint.Y;
                topBound = (midPoint.Y < line.GenerationPoint.Y) ? line.GenerationPoint.Y : line.EndPoint.Y;
                midPoint.Y = SnapPointToGrid(bottomBound, topBound, midPoint.Y, AutoRouter.Options.GridSize.Height);
            }
            return midPoint;
        }// SnapLineToGrid

        /// <summary>
        /// Returns false only when neither direction combines horizontal and vertical and it is not
        /// the case of a horizontal start with a vertical end; a direction holding both always
        /// yields true.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private bool SourceDestinationDirectionMismatch()
        {
            bool hHasHorizontal = HighTowerHelper.IsWireDirectionHorizontal(AutoRouter.StartDirection),
                 hHasVertical = HighTowerHelper.IsWireDirectionVertical(AutoRouter.StartDirection),
                 eHasHorizontal = HighTowerHelper.IsWireDirectionHorizontal(AutoRouter.EndDirection),
                 eHasVertical = HighTowerHelper.IsWireDirectionVertical(AutoRouter.EndDirection);
            if ((!hHasHorizontal || !hHasVertical) &&
                (!eHasHorizontal || !eHasVertical))
            {
                return hHasHorizontal && eHasVertical;
            }
            return true;
        }// SourceDestinationDirectionMismatch

        //Adding goals as another parameter
        protected virtual EscapePoint InsertInitialEscapePoint(Point point, SeedPointInfo goals, int sourceLineIndex, LineListType sourceLineList,
            Point initialPoint, int numberOfCrossings, int penalty, int weight)
        {
            // An initial escape point has zero bends and a path length equal to its distance from
            // the seed point; sourceLineList is the list of the line it lies on and decides its
            // queue.
            EscapePoint aEscapePoint = new EscapePoint(point, goals, sourceLineList, sourceLineIndex, Scorer.DistanceScore(point,
                initialPoint), 0, numberOfCrossings, penalty, weight, AutoRouter);
            if (HighTowerHelper.IsSourceList(aEscapePoint.LineListTypeToBeGenerated))
            {
                SourceEscapeQ.EnQueue(aEscapePoint);
            }
            else
            {
                DestinationEscapeQ.EnQueue(aEscapePoint);
            }
            return aEscapePoint;
        }//InsertInitialEscapePoint

        /// <summary>
        /// Closes the path to hotPoint with at most one corner. The corner is hotPoint with its Y,
        /// for a horizontal last line, or its X, for a vertical one, replaced by the line's
        /// generation coordinate. Example: horizontal last line generated at y 60, hotPoint
        /// (200,90): adds (200,60) then (200,90). A point equal to the last one is skipped.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "source", Justification = "TODO")]
        static void AddAdditionalEndPoints(Point hotPoint, List<Point> bendPoints, RoutingLineSegment lineSegment,
            LineListType lineSegmentListType, bool source)
        {
            if (!bendPoints.Any() || bendPoints.Last() != hotPoint)
            {
                Point middlePoint = hotPoint;
                if (HighTowerHelper.IsHorizontalList(lineSegmentListType))
                {
                    middlePoint.Y = lineSegment.GenerationPoint.Y;
                }
                else
                {
                    middlePoint.X = lineSegment.GenerationPoint.X;
                }

                if (bendPoints.Count == 0 || bendPoints.Last() != middlePoint)
                    bendPoints.Add(middlePoint);
                if (bendPoints.Last() != hotPoint)
                    bendPoints.Add(hotPoint);
            }
        }//AddAdditionalEndPoints

        /// <summary>
        /// Adds joint points as extra seed points: one with a vertical hint when the direction has
        /// a vertical part, one with a horizontal hint when it has a horizontal part, both for a
        /// combined direction. Source hints serve destination seeds as well, since only their
        /// orientation is read when lines are built.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        void CalculateSeedPointsOnWireJoints(IEnumerable<JointInfo> jointsEnumerable, SeedPointInfo seedPoints, WireRouteDirections directions)
        {
            var joints = jointsEnumerable.ToList();
            foreach (var joint in joints)
            {
                bool jointHorizontalAsDirection = HighTowerHelper.IsWireDirectionHorizontal(directions);
                bool jointVerticalAsDirection = HighTowerHelper.IsWireDirectionVertical(directions);
                Point testJointPoint = joint.Point;

                if (jointVerticalAsDirection)
                {
                    SeedPoint testJointPointWithPosition = new SeedPoint
                    {
                        Hint = LineListType.SourceVertical,
                        Point = testJointPoint,
                        Location = PointLocation.OnWireJoint
                    };
                    seedPoints.SeedPoints.Add(testJointPointWithPosition);
                }
                if (jointHorizontalAsDirection)
                {
                    SeedPoint testJointPointWithPosition = new SeedPoint
                    {
                        Hint = LineListType.SourceHorizontal,
                        Point = testJointPoint,
                        Location = PointLocation.OnWireJoint
                    };
                    seedPoints.SeedPoints.Add(testJointPointWithPosition);
                }
            }
        }// CalculateSeedPointsOnWireJoints

        /// <summary>
        /// Builds a one-grid-cell rectangle at each end, placed on the side facing the other end,
        /// for filtering joints, then finds both main seed points and optionally adds joint seed
        /// points. Example: grid 8 by 8, start (0,0), end (40,40) give endRect (32,32,8,8) and
        /// startRect (0,0,8,8).
        /// </summary>
        private void FindSeedPointAndHintDirections(Point startOffset, Point endOffset)
        {
            double xCoordinate, yCoordinate;
            Size diagramSize = AutoRouter.Options.GridSize;
            xCoordinate = Math.Min(AutoRouter.StartPoint.X, AutoRouter.EndPoint.X);
            xCoordinate = Math.Max(AutoRouter.StartPoint.X, AutoRouter.EndPoint.X);

            xCoordinate = AutoRouter.EndPoint.X;
            yCoordinate = AutoRouter.EndPoint.Y;
            if (AutoRouter.StartPoint.X < AutoRouter.EndPoint.X)
            {
                xCoordinate -= diagramSize.Width;
            }
            if (AutoRouter.StartPoint.Y < AutoRouter.EndPoint.Y)
            {
                yCoordinate -= diagramSize.Height;
            }
            Rect endRect = new Rect(xCoordinate, yCoordinate, diagramSize.Width, diagramSize.Height);

            xCoordinate = AutoRouter.StartPoint.X;
            yCoordinate = AutoRouter.StartPoint.Y;
            if (AutoRouter.StartPoint.X > AutoRouter.EndPoint.X)
            {
                xCoordinate -= diagramSize.Width;
            }
            if (AutoRouter.StartPoint.Y > AutoRouter.EndPoint.Y)
            {
                yCoordinate -= diagramSize.Height;
            }

            Rect startRect = new Rect(xCoordinate, yCoordinate, diagramSize.Width, diagramSize.Height);
            // The destination's main seed point is found before the source's; each call fills only
            // its own set.
            FindMainSeedPointAndHint(DestinationSeedPointInfo, endOffset, AutoRouter.EndTerminal, false);
            FindMainSeedPointAndHint(SourceSeedPointInfo, startOffset, AutoRouter.StartTerminal, true);

            // AutoRouter.EndWire is dereferenced here, so this option requires an end wire.
            if (AutoRouter.Options.ConsiderJointPointsAsEndSeedPoints == true)
            {
                var diagram = AutoRouter.EndWire.Diagram;
                var rootDiagram = diagram.RootDiagram;
                var endJoints = AutoRouter.EndWire.Joints.Where(j => HighTowerHelper.IsAValidEndJoint(j, endRect, AutoRouter));
                CalculateSeedPointsOnWireJoints(endJoints, DestinationSeedPointInfo, AutoRouter.EndDirection);
                // After joints are added the set is sorted with the end point as reference, which
                // can change the seed at index 0 that later steps treat as main.
                DestinationSeedPointInfo.Sort(AutoRouter.EndPoint);
            }
            if (AutoRouter.Options.ConsiderJointPointsAsStartSeedPoints == true)
            {
                var startJoints = AutoRouter.StartWire.Joints.Where(j => HighTowerHelper.IsAValidStartJoint(j, startRect, endRect, AutoRouter));
                CalculateSeedPointsOnWireJoints(startJoints, SourceSeedPointInfo, AutoRouter.StartDirection);
                SourceSeedPointInfo.Sort(AutoRouter.StartPoint);
            }
        }// FindSeedPointAndHintDirections

        /// <summary>
        /// Finds one side's main seed point and hint. With a terminal, and for the source only when
        /// the start point is the terminal's hot point, the seed is the hot point moved out by the
        /// whisker and off obstacles. Otherwise it is the raw end point moved off obstacles, with
        /// one seed per orientation in the direction, rounded copies for a moved wire between
        /// diagrams, and a horizontal fallback.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private void FindMainSeedPointAndHint(SeedPointInfo routePoints, Point offset, Terminal terminal, bool source)
        {
            Point mainSeedPoint = new Point();
            Point hotPoint;
            WireRouteDirections dir;
            LineListType hint = LineListType.InvalidDirection;

            if (terminal != null
                && (!source || IsStartPointTerminalPoint(offset)))
            {
                // The hot point is shifted by the offset into root coordinates and kept as
                // HotPoint before the whisker moves the seed.
                hotPoint = source ? AutoRouter.StartTerminalHotPoint : AutoRouter.EndTerminalHotPoint;
                hotPoint.X = offset.X + hotPoint.X;
                hotPoint.Y = offset.Y + hotPoint.Y;
                routePoints.HotPoint = hotPoint;
                mainSeedPoint = hotPoint;
                dir = source ? AutoRouter.StartDirection : AutoRouter.EndDirection;
                hint = HighTowerHelper.IsWireDirectionHorizontal(dir) ? (source ? LineListType.SourceHorizontal :
                        LineListType.DestinationHorizontal) : (source ? LineListType.SourceVertical :
                        LineListType.DestinationVertical);
                AdjustForTermBoundsAndWhisker(terminal, ref mainSeedPoint, ref hint, offset, source);
                mainSeedPoint = AdjustSeedPointOverlapWithObstacle(mainSeedPoint, terminal);
                routePoints.SeedPoints.Add(new SeedPoint
                {
                    Hint = hint,
                    Point = mainSeedPoint,
                    Location = PointLocation.OnTerminal
                });
                // A destination whose direction equals all four flags combined gets a second seed
                // at the same point with the other list's hint; a direction with only some of the
                // flags does not qualify.
                if (!source && AutoRouter.EndDirection == (WireRouteDirections.South | WireRouteDirections.North | WireRouteDirections.East | WireRouteDirections.West))
                {
                    routePoints.SeedPoints.Add(new SeedPoint
                    {
                        Hint = HighTowerHelper.GetOtherList(hint),
                        Point = mainSeedPoint,
                        Location = PointLocation.OnTerminal
                    });
                }
            }
            else
            {
                mainSeedPoint = source ? AutoRouter.StartPoint : AutoRouter.EndPoint;
                mainSeedPoint = AdjustSeedPointOverlapWithObstacle(mainSeedPoint);
                dir = source ? AutoRouter.StartDirection : AutoRouter.EndDirection;
                if (HighTowerHelper.IsWireDirectionHorizontal(dir))
                {
                    hint = source ? LineListType.SourceHorizontal : LineListType.DestinationHorizontal;
                    routePoints.HotPoint = mainSeedPoint;
                    routePoints.SeedPoints.Add(new SeedPoint
                    {
                        Hint = hint,
                        Point = mainSeedPoint,
                        Location = PointLocation.OutSide
                    });

                    // Moving a wire between different diagrams adds the grid floor and grid
                    // ceiling of the seed as extra seeds when they fall on a line spanning the
                    // calculated bounds and differ from the seed. The bounds are filled here
                    // because RouteWire evaluates obstacles before finding seed points.
                    if (!source && AutoRouter.Purpose == WireRoutingPurpose.WireMove && AutoRouter.StartDiagram != AutoRouter.EndDiagram)
                    {
                        RoutingLineSegment lineSegment = AutoRouter.CreateRoutingLineSegment(
                            routePoints.SeedPoints[0].Point,
                            false,
                            new Point(CalculatedDiagramBoundsLeft, CalculatedDiagramBoundsTop),
                            new Point(CalculatedDiagramBoundsRight, CalculatedDiagramBoundsBottom));
                        bool insideBoundary = true;
                        Point floor = HighTowerHelper.RoundToGrid(mainSeedPoint, lineSegment, true, AutoRouter, out insideBoundary);
                        if (insideBoundary && floor != mainSeedPoint)
                        {
                            routePoints.SeedPoints.Add(new SeedPoint
                            {
                                Hint = hint,
                                Point = floor,
                                Location = PointLocation.OutSide
                            });
                        }
                        Point ceil = HighTowerHelper.RoundToGrid(mainSeedPoint, lineSegment, false, AutoRouter, out insideBoundary);
                        if (insideBoundary && ceil != mainSeedPoint)
                        {
                            routePoints.SeedPoints.Add(new SeedPoint
                            {
                                Hint = hint,
                                Point = ceil,
                                Location = PointLocation.OutSide
                            });
                        }
                    }
                }
                // Not an else: a direction with both parts adds a seed for each orientation, and
                // HotPoint is set again to the same point.
                if (HighTowerHelper.IsWireDirectionVertical(dir))
                {
                    hint = source ? LineListType.SourceVertical : LineListType.DestinationVertical;
                    routePoints.HotPoint = mainSeedPoint;
                    routePoints.SeedPoints.Add(new SeedPoint
                    {
                        Hint = hint,
                        Point = mainSeedPoint,
                        Location = PointLocation.OutSide
                    });

                    if (!source && AutoRouter.Purpose == WireRoutingPurpose.WireMove && AutoRouter.StartDiagram != AutoRouter.EndDiagram)
                    {
                        RoutingLineSegment lineSegment = AutoRouter.CreateRoutingLineSegment(
                                            (routePoints.SeedPoints[0].Point),
                                            true,
                                            new Point(CalculatedDiagramBoundsLeft, CalculatedDiagramBoundsTop),
                                            new Point(CalculatedDiagramBoundsRight, CalculatedDiagramBoundsBottom));
                        bool insideBoundary = true;
                        Point floor = HighTowerHelper.RoundToGrid(mainSeedPoint, lineSegment, true, AutoRouter, out insideBoundary);
                        if (insideBoundary && floor != mainSeedPoint)
                        {
                            routePoints.SeedPoints.Add(new SeedPoint
                            {
                                Hint = hint,
                                Point = floor,
                                Location = PointLocation.OutSide
                            });
                        }
                        Point ceil = HighTowerHelper.RoundToGrid(mainSeedPoint, lineSegment, false, AutoRouter, out insideBoundary);
                        if (insideBoundary && ceil != mainSeedPoint)
                        {
                            routePoints.SeedPoints.Add(new SeedPoint
                            {
                                Hint = hint,
                                Point = ceil,
                                Location = PointLocation.OutSide
                            });
                        }
                    }
                }
                // Reached with no seeds only when the direction is neither horizontal nor
                // vertical.
                if (routePoints.SeedPoints.Count == 0)
                {
                    hint = source ? LineListType.SourceHorizontal : LineListType.DestinationHorizontal;
                    routePoints.HotPoint = mainSeedPoint;
                    routePoints.SeedPoints.Add(new SeedPoint
                    {
                        Hint = hint,
                        Point = mainSeedPoint,
                        Location = PointLocation.OutSide
                    });
                }
            }
        }//FindMainSeedPointAndHint

        /// <summary>
        /// Compares the start point with the start terminal's hot point in root coordinates, using
        /// WireJoint.JointEqual on each axis.
        /// </summary>
        bool IsStartPointTerminalPoint(Point offset)
        {
            Point terminalHotPoint = AutoRouter.StartTerminalHotPoint;
            Point currentPoint = AutoRouter.StartPoint;
            terminalHotPoint.X += offset.X;
            terminalHotPoint.Y += offset.Y;
            return WireJoint.JointEqual(currentPoint.X, terminalHotPoint.X) && WireJoint.JointEqual(currentPoint.Y, terminalHotPoint.Y);
        }

        /// <summary>
        /// Tries the face lists Left, Right, Top and Bottom in that order, with isAfterOrBelow true
        /// for Left and Top, and returns the first result that differs from the input; each try
        /// starts from the original point, and a point clear of all four is returned as given.
        /// </summary>
        public virtual Point AdjustSeedPointOverlapWithObstacle(Point mainSeedPoint)
        {
            int moves = 0;
            Point previousMainSeedPoint = mainSeedPoint;
            var lists = new List<FaceList>();
            lists.Add(FaceList.Left);
            lists.Add(FaceList.Right);
            lists.Add(FaceList.Top);
            lists.Add(FaceList.Bottom);

            for (int i = 0; i < 4; i++)
            {
                bool isAfterOrBelow = true;
                if (i == 1 || i == 3)
                    isAfterOrBelow = false;
                Point newSeedPoint = Obstacles.AdjustPointIfOverlapWithObstacle(previousMainSeedPoint, lists[i], isAfterOrBelow, false);
                if (newSeedPoint != previousMainSeedPoint)
                {
                    moves++;
                    mainSeedPoint = newSeedPoint;
                    break;
                }
            }
            return mainSeedPoint;
        }

        /// <summary>
        /// Moves the seed off an obstacle using only the face list matching the terminal's side,
        /// after resolving a WireTerminal to its connected wireable terminal. Right and Bottom
        /// sides search with isAfterOrBelow false; a side not listed uses Left with true.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        protected virtual Point AdjustSeedPointOverlapWithObstacle(Point mainSeedPoint, Terminal terminal)
        {
            WireableTerminal wireableTerminal = null;
            if (terminal is WireableTerminal)
            {
                wireableTerminal = (WireableTerminal)terminal;
            }
            else if (terminal is WireTerminal)
            {
                WireTerminal wireTerminal = terminal as WireTerminal;
                wireableTerminal = wireTerminal.ConnectedWireableTerminal;
            }
            FaceList specificList = FaceList.Left;
            bool isAfterOrBelow = true;
            switch (wireableTerminal.Side)
            {
                case TerminalSide.Left:
                    specificList = FaceList.Left;
                    break;
                case TerminalSide.Right:
                    specificList = FaceList.Right;
                    isAfterOrBelow = false;
                    break;
                case TerminalSide.Top:
                    specificList = FaceList.Top;
                    break;
                case TerminalSide.Bottom:
                    specificList = FaceList.Bottom;
                    isAfterOrBelow = false;
                    break;
            }
            mainSeedPoint = Obstacles.AdjustPointIfOverlapWithObstacle(mainSeedPoint, specificList, isAfterOrBelow, false);
            return mainSeedPoint;
        }

        /// <summary>
        /// Places the seed a whisker distance outside the terminal's owner: right of its right
        /// edge, left of its left edge, above its top or below its bottom, by WhiskerDistanceX or
        /// WhiskerDistanceY. Example: right side, owner right edge 120, whisker 10: seed X becomes
        /// 130 with Y unchanged. With FollowUserDirection false the hint is set to the side's
        /// orientation.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void AdjustForTermBoundsAndWhisker(Terminal terminal, ref Point seedPoint, ref LineListType hint, Point offset, bool source)
        {
            WireableTerminal wireableTerminal = null;
            double distanceFromNodeForWhiskerX = AutoRouter.Options.WhiskerDistanceX;
            double distanceFromNodeForWhiskerY = AutoRouter.Options.WhiskerDistanceY;
            if (terminal is WireableTerminal)
            {
                wireableTerminal = (WireableTerminal)terminal;
            }
            else if (terminal is WireTerminal)
            {
                WireTerminal wireTerminal = terminal as WireTerminal;
                wireableTerminal = wireTerminal.ConnectedWireableTerminal;
            }
            Rect termBounds;
            // Bounds of an ordinary node are taken relative to its diagram and shifted by the
            // offset passed in.
            Node parentNode = wireableTerminal.Parent as Node;
            if (parentNode != null)
            { // normal case
                termBounds = parentNode.Bounds;
                termBounds.X += offset.X;
                termBounds.Y += offset.Y;
            }
            else
            {
                // special case for borderterminals inside structures
                BorderNode parentBorderNode = wireableTerminal.Parent as BorderNode;
                // A border node's bounds are relative to its structure, so the structure's
                // position transformed into root coordinates is added instead of the offset.
                Structure ownerAbstractStructure = parentBorderNode.Parent as Structure;
                Point loc = ownerAbstractStructure.Diagram.TransformPoint(new Point(ownerAbstractStructure.Bounds.X, ownerAbstractStructure.Bounds.Y), ownerAbstractStructure.Diagram.RootDiagram);
                termBounds = parentBorderNode.Bounds;
                termBounds.X += loc.X;
                termBounds.Y += loc.Y;
            }
            switch (wireableTerminal.Side)
            {
                case TerminalSide.Right:
                    seedPoint.X = termBounds.Right + distanceFromNodeForWhiskerX;
                    if (AutoRouter.Options.FollowUserDirection == false)
                    {
                        hint = source ? LineListType.SourceHorizontal : LineListType.DestinationHorizontal;
                        return;
                    }
                    break;
                case TerminalSide.Left:
                    seedPoint.X = termBounds.Left - distanceFromNodeForWhiskerX;
                    if (AutoRouter.Options.FollowUserDirection == false)
                    {
                        hint = source ? LineListType.SourceHorizontal : LineListType.DestinationHorizontal;
                        return;
                    }
                    break;
                case TerminalSide.Top:
                    seedPoint.Y = termBounds.Top - distanceFromNodeForWhiskerY;
                    if (AutoRouter.Options.FollowUserDirection == false)
                    {
                        hint = source ? LineListType.SourceVertical : LineListType.DestinationVertical;
                        return;
                    }
                    break;
                case TerminalSide.Bottom:
                    seedPoint.Y = termBounds.Bottom + distanceFromNodeForWhiskerY;
                    if (AutoRouter.Options.FollowUserDirection == false)
                    {
                        hint = source ? LineListType.SourceVertical : LineListType.DestinationVertical;
                    }
                    break;
            }
        }//AdjustForTermBoundsAndWhisker
    }
}
