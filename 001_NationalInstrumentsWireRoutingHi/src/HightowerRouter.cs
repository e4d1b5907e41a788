/*
 * Computes Manhattan bend-point lists for a wire being drawn between a start and an end point,
 * which can lie on the same diagram or on nested diagrams. BeginWiring resets all state for a new
 * gesture. Each InitializeRouter call then resolves diagrams and terminals, picks the purpose
 * (Move, Toggling or the caller's) and decides whether a full reroute is forced. RouteWire then
 * takes one of four paths: it extends the previous result, draws short stubs for nearby points,
 * runs the routing algorithm synchronously, or reuses the previous path and starts a
 * BackgroundWorker search. RoutedBendPoints, LastRoutedBendPoints and BaseBendPointsForExtension
 * carry results from one call to the next, so InitializeRouter must run before each RouteWire.
 */
using System.ComponentModel;
using System.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.WireRouting.HighTowerRouting
{

    /// <summary>
    /// Exported as a non-shared IWireAutoRouter part, so every import gets its own instance and its
    /// own routing state, including its own background worker.
    /// </summary>
    [Export(typeof(IWireAutoRouter))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [WiringMetadataAttribute("PlatformFrameworkManhattanRouter", 0)]
    public class HightowerRouter : IWireAutoRouter
    {
        /// <summary>
        /// Chosen in RouteWire from _diagramChanged. ChangeInDiagram makes RunWorkerThread route
        /// synchronously instead of handing the search to the background worker.
        /// </summary>
        enum WorkerThreadPurpose
        {
            SameDiagram,
            ChangeInDiagram
        }

        /// <summary>
        /// Set when a forced request falls into the near-point shortcut, which never runs the
        /// algorithm. The next far-point RouteWire then turns ForceRoute on and clears this flag.
        /// </summary>
        bool _forceRoutePending;
        /// <summary>
        /// Start direction as passed to InitializeRouter, before the user direction replaces it.
        /// CalculateAdditionalPath uses it to decide whether the first segment may be rerouted.
        /// </summary>
        WireRouteDirections _originalStartDirection;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private bool _userDirectionChanged;
        /// <summary>
        /// True when start and end diagrams differ. It lets TuneAlgorithmToPreviousIteration walk
        /// back over short segments and try grid-aligned end rows.
        /// </summary>
        bool _multipleDiagramRouteToBeFound;
        /// <summary>
        /// Compares the incoming diagrams with those of the previous call, so it is true on the
        /// first call after a diagram switch.
        /// </summary>
        bool _diagramChanged;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
        internal int SessionId;
        /// <summary>
        /// Created together with Worker. The worker thread holds it for the whole search, and
        /// WaitForWorkerToFinish takes it to block until the search ends.
        /// </summary>
        object _lockObject;
        /// <summary>
        /// Set on the calling thread just before RunWorkerAsync and cleared on the worker thread
        /// once the lock is held. It is volatile so the spin in WaitForWorkerToFinish sees the
        /// worker's write.
        /// </summary>
        volatile bool _workerPending;
        /// <summary>
        /// Computed in Initialize. TuneAlgorithmToPreviousIteration reuses the ending segment only
        /// while this is false.
        /// </summary>
        bool _endingWireSegmentChanged;
        /// <summary>
        /// Cache for GetLastRoutedSegmentRects. InitializeRouter clears it.
        /// </summary>
        List<Rect> _lastRoutedSegmentRects;

        /// <summary>
        /// Tuning values. BeginWiring resets them to their defaults, and Initialize and
        /// InitializeRouter adjust some of them for each call.
        /// </summary>
        public HighTowerOptions Options { get; private set; }
        internal HightowerRoutingAlgorithm RoutingAlgorithm { get; private set; }
        /// <summary>
        /// Points given to, or produced by, the routing algorithm. RunAlgorithm can make this field
        /// refer to the caller's list, and the background worker routes into whatever list it holds
        /// when the run starts.
        /// </summary>
        internal List<System.Windows.Point> RoutedBendPoints { get; set; }
        /// <summary>
        /// Result of the previous RouteWire, including the start and end points unless the purpose
        /// was Branching. InitializeRouter compares its last point with the new end point to detect
        /// a Move.
        /// </summary>
        internal List<System.Windows.Point> LastRoutedBendPoints { get; private set; }
        /// <summary>
        /// Copy of RoutedBendPoints taken in InitializeRouter. Extension, tuning and cancellation
        /// all start from this snapshot.
        /// </summary>
        private List<System.Windows.Point> BaseBendPointsForExtension { get; set; }

        public WireInfo StartWire { get; set; }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal WireSegmentInfo StartWireSegment { get; private set; }
        public System.Windows.Point StartPoint { get; set; }
        /// <summary>
        /// Effective start direction. With FollowUserDirection on and the purpose not Branching, it
        /// is the user direction.
        /// </summary>
        internal WireRouteDirections StartDirection { get; private set; }
        internal Terminal StartTerminal { get; private set; }
        public Diagram StartDiagram { get; set; }
        /// <summary>
        /// Start point as passed to InitializeRouter, before the direction shift and diagram
        /// validation. RouteWire uses it for the nearness test and as the first output point.
        /// </summary>
        internal System.Windows.Point NewStartPoint { get; private set; }
        /// <summary>
        /// Offset of the start diagram's origin in root-diagram coordinates, filled by
        /// ValidateDiagram.
        /// </summary>
        internal System.Windows.Point StartDiagramOffset { get; set; }
        /// <summary>
        /// Hotspot of the start terminal, set by InitializeWithTerminalInfo. It stays (0,0) for
        /// terminal types that method does not handle.
        /// </summary>
        internal System.Windows.Point StartTerminalHotPoint { get; private set; }
        internal bool ReUseSourceRoutingLines { get; set; }

        internal WireInfo EndWire { get; private set; }
        internal WireSegmentInfo EndWireSegment { get; private set; }
        public System.Windows.Point EndPoint { get; set; }
        internal WireRouteDirections EndDirection { get; private set; }
        protected internal Terminal EndTerminal { get; private set; }
        public Diagram EndDiagram { get; set; }
        /// <summary>
        /// End point as passed to InitializeRouter, before the shift. It is appended as the last
        /// output point and is the target for detecting a Move.
        /// </summary>
        internal System.Windows.Point NewEndPoint { get; private set; }
        internal System.Windows.Point EndDiagramOffset
        {
            get;
            set;
        }
        internal System.Windows.Point EndTerminalHotPoint { get; private set; }
        /// <summary>
        /// Direction the user is dragging toward. TogglingRequired compares a new value against it.
        /// </summary>
        internal WireRouteDirections UserDirection { get; private set; }

        /// <summary>
        /// Set in Initialize. Move, Toggling and Branching change which path RouteWire takes and
        /// whether the start and end points are added to the result.
        /// </summary>
        public WireRoutingPurpose Purpose { get; private set; }
        /// <summary>
        /// Guards a second obstacle evaluation on the Move path. Initialize clears it whenever the
        /// wire, end diagram, start point or forcing state changes.
        /// </summary>
        internal bool ObstaclesEvaluated { get; set; }
        /// <summary>
        /// When true, RouteWire runs the algorithm synchronously on the calling thread instead of
        /// extrapolating and using the worker.
        /// </summary>
        private bool ForceRoute { get; set; }
        internal bool IsBranchingOperation { get; set; }
        /// <summary>
        /// Counts non-forced far routes and wraps to zero at MaxExtrapolationCount. With the
        /// default of 4 the sequence is 1, 2, 3, 0, 1. A forced route or BeginWiring sets it back
        /// to 0.
        /// </summary>
        internal int ExtrapolatedIteration { get; set; }

        /// <summary>
        /// Created lazily by RunWorkerThread and reused afterward, so its DoWork handler is
        /// attached only once.
        /// </summary>
        internal BackgroundWorker Worker { get; private set; }
        internal Thread BackGroundWorkerThread { get; private set; }

        private DoWorkEventArgs BackGroundWorkerEventArgs { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal DateTime LastRoutedTime { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "newEndPoint", Justification = "TODO")]
        private bool TogglingRequired(System.Windows.Point newEndPoint, WireRouteDirections newUserDirection)
        {
            return (newUserDirection & UserDirection) == WireRouteDirections.None && LastRoutedBendPoints.Count > 0;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Behaviour", Justification = "TODO")]
        public IWiringBehavior WiringBehaviour { get; private set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
        internal object RoutedBendPointsUpdationLock = new object();
        /// <summary>
        /// Equals -1 when idle. A diagram change sets it to 1, and each following same-diagram call
        /// raises it: 1 becomes 2, then 3. At 2 or more, RunWorkerThread connects the previous path
        /// to the new end even when tuning succeeded. Starting a worker or a synchronous
        /// diagram-change route resets it to -1.
        /// </summary>
        int _sameDiagramCountAfterSwitch = -1;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
        public HightowerRouter()
        {
            ObstaclesEvaluated = false;
            this.RoutedBendPoints = new List<System.Windows.Point>();
            this.LastRoutedBendPoints = new List<System.Windows.Point>();
            BaseBendPointsForExtension = new List<System.Windows.Point>();
            Options = new HighTowerOptions();
            ResetToDefaults(Options);
            LastRoutedTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Builds the bend list for the current state set by InitializeRouter. A Move with a
        /// previous result extends that result. Points within four grid cells get stubs and an L.
        /// Far points are routed synchronously when forced, and otherwise by extrapolating the
        /// previous path and starting a background search. The result then becomes
        /// LastRoutedBendPoints.
        /// </summary>
        public IList<System.Windows.Point> RouteWire()
        {
            List<System.Windows.Point> newPoints = new List<System.Windows.Point>();
            ManhattanWiringBehavior manhattan = WiringBehaviour as ManhattanWiringBehavior;

            // Moving only the end point, with at least two points from the last route, so the old
            // path is extended rather than searched again.
            if (LastRoutedBendPoints.Count > 1 && Purpose == WireRoutingPurpose.Move)
            {
                newPoints.AddRange(LastRoutedBendPoints);
                // The algorithm is fetched lazily from the Manhattan behavior, so this path relies
                // on WiringBehaviour being a ManhattanWiringBehavior when no algorithm exists yet.
                if (RoutingAlgorithm == null)
                {
                    RoutingAlgorithm = (HightowerRoutingAlgorithm)manhattan.GetRoutingAlgorithm(this);
                    RoutingAlgorithm.InitializeAlgorithm(this);
                }
                // Obstacles must be evaluated before ExtendPoints, because tuning casts rays
                // through RoutingAlgorithm.Obstacles.
                if (!ObstaclesEvaluated)
                {
                    RoutingAlgorithm.EvaluateObstacles();
                    ObstaclesEvaluated = true;
                }
                ExtendPoints(newPoints, this.EndPoint);
                // The snapshot from InitializeRouter is put back, because Initialize cleared
                // RoutedBendPoints. The next InitializeRouter then snapshots the same points
                // again.
                RoutedBendPoints.AddRange(BaseBendPointsForExtension);
            }
            else
            {
                WorkerThreadPurpose workerPurpose;

                // Near-point test: both offsets must be under four grid cells. With the default 7
                // by 7 grid the limit is 28, so a start at (0,0) and an end at (20,10) take this
                // branch, while an end at (30,0) does not.
                if ((System.Math.Abs(this.NewStartPoint.Y - this.NewEndPoint.Y) < (Options.GridSize.Height * 4)) && (System.Math.Abs(this.NewStartPoint.X - this.NewEndPoint.X) < (Options.GridSize.Width * 4)))
                {
                    this.CalcualtePathsIfStartAndEndPointWithinGridLimits(newPoints, this.NewStartPoint, this.NewEndPoint, StartDirection, EndDirection, this.Options.GridSize.Width, this.Options.GridSize.Height);
                    RoutedBendPoints.AddRange(BaseBendPointsForExtension);
                    // The shortcut never runs the algorithm, so a forced request is remembered for
                    // the next far-point call.
                    _forceRoutePending |= ForceRoute;
                }
                else
                {
                    // Without a Manhattan behavior nothing is routed. newPoints stays empty and,
                    // unless the purpose is Branching, the result is just the start and end
                    // points.
                    if (manhattan != null)
                    {
                        RoutingAlgorithm = (HightowerRoutingAlgorithm)manhattan.GetRoutingAlgorithm(this);
                        // A force deferred by the near-point shortcut is applied now and consumed.
                        if (_forceRoutePending)
                        {
                            ForceRoute = true;
                            _forceRoutePending = false;
                        }
                        if (!ForceRoute)
                        {
                            ExtrapolatedIteration++;
                            if (ExtrapolatedIteration >= Options.MaxExtrapolationCount)
                            {
                                ExtrapolatedIteration = 0;
                            }
                        }
                        else
                        {
                            ExtrapolatedIteration = 0;
                        }
                        // Each far route is tagged with the current session.
                        RoutingAlgorithm.SessionId = SessionId;
                        if (ForceRoute)
                        {
                            RunAlgorithm(newPoints, null);
                        }
                        else
                        {
                            // Obstacles are evaluated up front because RunWorkerThread may tune
                            // the old path, and tuning needs the obstacle rays before any worker
                            // starts.
                            workerPurpose = this._diagramChanged ? WorkerThreadPurpose.ChangeInDiagram : WorkerThreadPurpose.SameDiagram;
                            if (!ObstaclesEvaluated)
                            {
                                RoutingAlgorithm.InitializeAlgorithm(this);
                                RoutingAlgorithm.EvaluateObstacles();
                            }
                            RunWorkerThread(newPoints, workerPurpose);
                        }
                    }
                }
            }
            // The Branching result is stored without the start and end points. Every other purpose
            // gets both ends added and redundant bends normalized before the result is stored.
            LastRoutedBendPoints.Clear();
            if (Purpose != WireRoutingPurpose.Branching)
            {
                newPoints.Insert(0, NewStartPoint);
                newPoints.Insert(newPoints.Count, NewEndPoint);
                HighTowerHelper.NormalizeBends(newPoints);
            }
            LastRoutedBendPoints.AddRange(newPoints);
            LastRoutedTime = DateTime.UtcNow;
            return newPoints;
        }

        /// <summary>
        /// Starts a new wiring gesture. It clears the start and end references, stops any running
        /// search, restores the default options and empties all point lists, so the next
        /// InitializeRouter begins with nothing to reuse.
        /// </summary>
        public void BeginWiring()
        {
            StartWire = null;
            StartTerminal = null;
            StartDiagram = null;
            EndWire = null;
            EndTerminal = null;
            EndWireSegment = null;
            EndDiagram = null;

            // The search must be finished or cancelled before the lists are cleared, because the
            // worker routes into RoutedBendPoints.
            if (Worker != null && Worker.IsBusy)
            {
                StopBackgroundWorker();
            }
            Purpose = WireRoutingPurpose.Unknown;
            ResetToDefaults(Options);

            ExtrapolatedIteration = 0;
            lock (this.RoutedBendPointsUpdationLock)
            {
                if (Options.UseBackgroundWorker)
                {
                    // A new session id lets algorithm work tagged with the previous id be told
                    // apart from this gesture.
                    SessionId++;
                }
                this.RoutedBendPoints.Clear();
            }
            this.LastRoutedBendPoints.Clear();
            this.BaseBendPointsForExtension.Clear();
            this.LastRoutedTime = DateTime.UtcNow;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Options", Justification = "TODO")]
        public virtual void ResetToDefaults(HighTowerOptions Options)
        {
            Options.BlockHorizontalCushion = 3;
            Options.BlockVerticalCushion = 3;
            Options.WireHorizontalCushion = 2;
            Options.WireVerticalCushion = 2;
            Options.OuterBoundsCushion = 25;
            Options.MaxTimeToRun = 200;
            Options.MaxExtrapolationCount = 4;
            Options.GridSize = new System.Windows.Size(7, 7);
            Options.SnapWiresToGrid = false;
            Options.SnapTunnelsToGrid = false;
            Options.AlternateSeedPointPenalty = 0;
            Options.BendCost = 90;
            Options.CrossingCost = 3;
            Options.TranslucentObjectCrossingCost = 15;
            Options.HorizontalBackEdgePenalty = 10.0;
            Options.VerticalBackEdgePenalty = 2.0;
            Options.MaxNumberOfBendsDuringMerge = 3;
            Options.MaxNumberOfBendsDuringBranching = 3;
            Options.LastBendAffinityCushion = System.Math.Min(Options.GridSize.Width * 4, Options.GridSize.Height * 4);
            Options.MaxTunnelEscapePoints = 1;
            Options.MaxNumberOfRoutesToBeFound = 50;
            Options.Optimizations = true;
            Options.UseBackgroundWorker = true;
            Options.FollowUserDirection = true;
            Options.ConsiderJointPointsAsEndSeedPoints = true;
            Options.ConsiderJointPointsAsStartSeedPoints = true;
            Options.ForceFirstSegmentToStartDirection = false;
            Options.ForceLastSegmentToEndDirection = false;
            Options.AlgorithmWorksBackwards = true;
            Options.WaitTillWorkerThreadCompletes = true;
            Options.WhiskerDistanceX = HighTowerHelper.GetWhiskerDistance(Options.GridSize.Width, Options.BlockHorizontalCushion);
            Options.WhiskerDistanceY = HighTowerHelper.GetWhiskerDistance(Options.GridSize.Height, Options.BlockVerticalCushion);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "13#", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "9#", Justification = "TODO")]
        public void InitializeRouter(Wire wire, WireSegment endingWireSegment, System.Windows.Point startPoint, Terminal startTerminal,
            Diagram startDiagram, WireRouteDirections startDirection, System.Windows.Point endPoint, Terminal endTerminal, Diagram endDiagram, WireRouteDirections endDirection,
            IWiringBehavior wiringBehaviour, bool forceRoute, WireRoutingPurpose purpose, WireRouteDirections userDirection, bool isBranchingOperation)
        {
            // The raw points are kept before any shifting. RouteWire uses them for the nearness
            // test and as the end points of the result.
            this.NewStartPoint = startPoint;
            this.NewEndPoint = endPoint;

            // Ending on a terminal always forces a full synchronous route.
            if (endTerminal != null) { forceRoute = true; }
            this.ForceStartAndEndPointsOnDirections(ref startPoint, ref endPoint, startDirection, endDirection);
            // Stops the search before state changes, so a running worker never sees a half-updated
            // router.
            StopBackgroundWorker();

            _lastRoutedSegmentRects = null;
            // Without PreferMiddlePath the end may be approached from any side.
            if (!Options.PreferMiddlePath)
            {
                endDirection = WireRouteDirections.Any;
            }
            // With no previous routed points, or with Optimizations off, nothing can be extended,
            // so the route is forced.
            forceRoute |= RoutedBendPoints.Count == 0 || !Options.Optimizations;

            BaseBendPointsForExtension.Clear();
            _originalStartDirection = startDirection;
            if (Options.FollowUserDirection && purpose != WireRoutingPurpose.Branching)
            {
                startDirection = userDirection;
            }
            // The Move check below runs after the Toggling check, so a Move overrides Toggling
            // when both apply.
            if (TogglingRequired(endPoint, userDirection) && purpose != WireRoutingPurpose.Branching)
            {
                purpose = WireRoutingPurpose.Toggling;
            }
            // A Move means the previous result already ended at this raw end point and the
            // effective start direction is unchanged.
            if (LastRoutedBendPoints.Count > 0 && LastRoutedBendPoints.Last() == NewEndPoint && purpose != WireRoutingPurpose.Branching && startDirection == StartDirection)
            {
                purpose = WireRoutingPurpose.Move;
            }
            // StartDirection still holds the previous call's value here, so any change of start
            // direction forces a full route.
            if (startDirection != StartDirection)
            {
                forceRoute = true;
            }
            // Initialize clears RoutedBendPoints, so whatever the previous search produced,
            // including a background result, is kept here for extension.
            BaseBendPointsForExtension.AddRange(RoutedBendPoints);
            System.Windows.Point offsetEndDiagram = new System.Windows.Point();
            System.Windows.Point offsetStartDiagram = new System.Windows.Point();
            // The offsets start at (0,0). ValidateDiagram may replace each diagram by the
            // terminal's diagram or by the visible diagram under the point.
            this.ValidateDiagram(ref offsetStartDiagram, ref startDiagram, startTerminal, ref startPoint);
            this.ValidateDiagram(ref offsetEndDiagram, ref endDiagram, endTerminal, ref endPoint);
            this.EndDiagramOffset = offsetEndDiagram;
            this.StartDiagramOffset = offsetStartDiagram;

            Initialize(wire, endingWireSegment, startPoint, startDiagram, startDirection, startTerminal, endPoint, endDiagram, endDirection, endTerminal,
                userDirection, purpose, wiringBehaviour, forceRoute);
            IsBranchingOperation = isBranchingOperation;
            // Both seed flags are combined with their own current values, so once false they stay
            // false until ResetToDefaults runs in BeginWiring. Start joint seeds stay on only for
            // a Branching purpose or a branching operation.
            Options.ConsiderJointPointsAsStartSeedPoints = Purpose == WireRoutingPurpose.Branching || (Options.ConsiderJointPointsAsStartSeedPoints && IsBranchingOperation);
            Options.ConsiderJointPointsAsEndSeedPoints &= (EndWire != null);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly",
            MessageId = "EndPoints",
            Justification = "StartPoint and EndPoint are valid.")]
        protected virtual void ForceStartAndEndPointsOnDirections(
            ref System.Windows.Point startPoint, ref System.Windows.Point endPoint,
            WireRouteDirections startDirection, WireRouteDirections endDirection)
        {
            if (Options.ForceFirstSegmentToStartDirection)
            {
                startPoint = HighTowerHelper.MovePoint(startDirection, startPoint, Options.GridSize);
            }
            if (Options.ForceLastSegmentToEndDirection)
            {
                endPoint = HighTowerHelper.MovePoint(endDirection, endPoint, Options.GridSize);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
           "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
           Justification = "TODO")]
        void CheckForConflictsInOptions()
        {
            if (!Options.ForceFirstSegmentToStartDirection &&
                Options.ForceLastSegmentToEndDirection &&
                Options.UseBackgroundWorker)
            {

            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
                                                         "CA1502:AvoidExcessiveComplexity",
                                                         Justification = "TODO")]
        void CalcualtePathsIfStartAndEndPointWithinGridLimits(List<System.Windows.Point> newPoints,
                                                                System.Windows.Point startPoint,
                                                                System.Windows.Point endPoint,
                                                                WireRouteDirections startDirection,
                                                                WireRouteDirections endDirection,
                                                                double xStub, double yStub)
        {

            // The differences are start minus end, so a positive xDiff means the start lies to the
            // right of the end.
            double xDiff = startPoint.X - endPoint.X;
            double yDiff = startPoint.Y - endPoint.Y;
            // Horizontal is checked first, so if either end is purely horizontal the vertical
            // stubs are never considered.
            bool startDirectionHorizontal = HighTowerHelper.IsWireDirectionHorizontal(startDirection) &&
                                                !HighTowerHelper.IsWireDirectionVertical(startDirection);
            bool endDirectionHorizontal = HighTowerHelper.IsWireDirectionHorizontal(endDirection) &&
                                                !HighTowerHelper.IsWireDirectionVertical(endDirection);
            bool startDirectionVertical = HighTowerHelper.IsWireDirectionVertical(startDirection) &&
                                                !HighTowerHelper.IsWireDirectionHorizontal(startDirection);
            bool endDirectionVertical = HighTowerHelper.IsWireDirectionVertical(endDirection) &&
                                                !HighTowerHelper.IsWireDirectionHorizontal(endDirection);

            Point tempStartPoint = startPoint;
            Point tempEndPoint = endPoint;

            if (startDirectionHorizontal || endDirectionHorizontal)
            {
                // When the ends share an X coordinate, the stub sign comes from the shared
                // direction: -1 for West and +1 otherwise. For differing directions the sign is 0,
                // so no stub is added.
                int xSign = (xDiff == 0) ? ((startDirection == endDirection) ? ((startDirection == WireRouteDirections.West) ? -1 : 1) : 0) : System.Math.Sign(xDiff);
                // Example, start at (0,0) facing East and end at (10,0) facing West with xStub 7:
                // xDiff is -10, so the stub becomes -7. The start moves to x=7 and the end to x=3.
                xStub *= xSign;

                tempStartPoint.X = tempStartPoint.X - (startDirectionHorizontal ? xStub : 0);
                tempEndPoint.X = tempEndPoint.X + (endDirectionHorizontal ? ((xDiff == 0) ? -xStub : xStub) : 0);

                double diff = tempStartPoint.X - tempEndPoint.X;
                // The stubs crossed when the gap changes sign. In the example the gap goes from
                // -10 to +4, so each horizontal end moves by xDiff/2 and both stubs end at x=5. If
                // only one end is horizontal, it covers the whole difference.
                if (System.Math.Sign(xDiff) != System.Math.Sign(diff))
                {
                    int count = (startDirectionHorizontal ? 1 : 0) + (endDirectionHorizontal ? 1 : 0);
                    tempStartPoint.X = startPoint.X - (startDirectionHorizontal ? xDiff / count : 0);
                    tempEndPoint.X = endPoint.X + (endDirectionHorizontal ? xDiff / count : 0);
                }
            }
            else if (startDirectionVertical || endDirectionVertical)
            {
                // Mirrors the horizontal case on Y. With equal Y and equal directions, the sign is
                // -1 for North and +1 otherwise.
                int ySign = (yDiff == 0) ? ((startDirection == endDirection) ? ((startDirection == WireRouteDirections.North) ? -1 : 1) : 0) : System.Math.Sign(yDiff);
                yStub *= ySign;

                tempStartPoint.Y = tempStartPoint.Y - (startDirectionVertical ? yStub : 0);
                tempEndPoint.Y = tempEndPoint.Y + (endDirectionVertical ? ((yDiff == 0) ? -yStub : yStub) : 0);

                double diff = tempStartPoint.Y - tempEndPoint.Y;
                if (System.Math.Sign(yDiff) != System.Math.Sign(diff))
                {
                    int count = (startDirectionVertical ? 1 : 0) + (endDirectionVertical ? 1 : 0);
                    tempStartPoint.Y = startPoint.Y - (startDirectionVertical ? yDiff / count : 0);
                    tempEndPoint.Y = endPoint.Y + (endDirectionVertical ? yDiff / count : 0);
                }
            }
            // The original start is added only when a stub moved it. Otherwise DrawL supplies the
            // first point itself.
            if (tempStartPoint != startPoint)
            {
                newPoints.Add(startPoint);
            }
            // The L turns horizontally first when the stored start direction has a horizontal bit.
            this.DrawL(newPoints, tempStartPoint, tempEndPoint, HighTowerHelper.IsWireDirectionHorizontal(StartDirection));

            // The original end is added after the L only when its stub moved it.
            if (endPoint != tempEndPoint)
            {
                newPoints.Add(endPoint);
            }
        }

        /// <summary>
        /// Extends a previous path (the Move case) to a new end point. A single point gets an L, a
        /// straight two-point path is connected directly, and longer paths are first tuned and
        /// normalized. RouteWire calls this only when it has more than one point.
        /// </summary>
        void ExtendPoints(List<System.Windows.Point> newPoints, System.Windows.Point newEndPoint)
        {
            if (newPoints.Count < 2)
            {
                DrawL(newPoints, newPoints[0], newEndPoint, false);
                return;
            }
            else if (newPoints.Count > 2)
            {
                TuneAlgorithmToPreviousIteration(newPoints, newEndPoint);
                HighTowerHelper.NormalizeBends(newPoints);
            }
            // Tuning may already end at the new point, and connecting again would add a redundant
            // leg.
            if (newPoints.Last() != newEndPoint) ConnectToEndPointFromPreviousIterationPath(newPoints, newEndPoint);
        }

        /// <summary>
        /// Returns true when a busy worker had to be stopped. By default it only waits for the
        /// search to finish. Otherwise it cancels the search, waits, and restores RoutedBendPoints
        /// from the snapshot, so a partial result is dropped.
        /// </summary>
        bool StopBackgroundWorker()
        {
            if (Worker != null && Worker.IsBusy)
            {
                if (Options.WaitTillWorkerThreadCompletes) WaitForWorkerToFinish(Worker);
                else
                {
                    Worker.CancelAsync();
                    // The DoWork arguments are also flagged, so code checking Cancel on them sees
                    // the request.
                    if (BackGroundWorkerEventArgs != null)
                        this.BackGroundWorkerEventArgs.Cancel = true;
                    WaitForWorkerToFinish(Worker);
                    this.RoutedBendPoints.Clear();
                    this.RoutedBendPoints.AddRange(BaseBendPointsForExtension);
                }
                return true;
            }
            return false;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
                                                         "CA1502:AvoidExcessiveComplexity",
                                                         Justification = "TODO")]
        void Initialize(Wire wire, WireSegment endingWireSegment, System.Windows.Point startPoint,
            Diagram startDiagram, WireRouteDirections startDirection,
            Terminal startTerminal, System.Windows.Point endPoint, Diagram endDiagram, WireRouteDirections endDirection,
            Terminal endTerminal, WireRouteDirections userDirection, WireRoutingPurpose purpose, IWiringBehavior wiringBehaviour, bool forceRoute)
        {
            Wire newEndWire = null;
            // The end wire comes from the ending segment first. Otherwise it comes from a wireable
            // terminal connected to a wire terminal on a different wire than the one being routed.
            if (endingWireSegment != null) { newEndWire = endingWireSegment.Wire; }
            else if (endTerminal != null)
            {
                var wt = endTerminal as WireableTerminal;
                if (wt != null)
                {
                    var endWireTerminal = wt.ConnectedTerminal as WireTerminal;
                    if (endWireTerminal != null
                        && endWireTerminal.Wire != wire)
                    {
                        newEndWire = endWireTerminal.Wire;
                    }
                }
            }

            WireSegment currentEndWireSegment = EndWireSegment != null ? EndWireSegment.OriginalSegment : null;
            Wire currentEndWire = EndWire != null ? EndWire.OriginalWire : null;

            //if the ending wire segment or Ending Wire has changed route should be recalculated.
            this._endingWireSegmentChanged = endingWireSegment != currentEndWireSegment;
            if (currentEndWire != newEndWire)
            {
                forceRoute = true;
                // The WireInfo wrapper is rebuilt only when the end wire actually changes, and a
                // change always forces a route.
                EndWire = newEndWire == null ? null : new WireInfo(newEndWire);
            }
            // Segment info needs both a segment and an end wire.
            EndWireSegment = endingWireSegment == null || EndWire == null ? null : new WireSegmentInfo(endingWireSegment, EndWire);

            Wire currentStartWire = this.StartWire == null ? null : this.StartWire.OriginalWire;

            // ForceRouteRequired reads StartDiagram and EndDiagram before they are overwritten
            // below, so it compares against the previous call.
            ForceRoute = forceRoute || ForceRouteRequired(endDiagram);
            this.RoutedBendPoints.Clear();
            if (purpose != this.Purpose)
            {
                // The budget changes only when the purpose changes: 200 for Branching and 30
                // otherwise. BeginWiring restores the default of 200.
                Options.MaxTimeToRun = (purpose == WireRoutingPurpose.Branching) ? 200 : 30;
            }
            ReUseSourceRoutingLines = false;
            //Clear the points only if the source wire has changed or the start point has changed.
            if ((wire != currentStartWire || StartPoint != startPoint))
            {
                LastRoutedBendPoints.Clear();
            }
            // A new WireInfo is built on a wire change and also for every branching request.
            if (currentStartWire != wire || purpose == WireRoutingPurpose.Branching)
            {
                StartWire = (wire == null) ? null : new WireInfo(wire);
            }
            this.Purpose = purpose;
            this.WiringBehaviour = wiringBehaviour;
            // Obstacles stay valid only if nothing affecting them changed: no forcing, no
            // branching, the same non-null wire, the same end diagram and start point, and an
            // algorithm whose obstacles exist. StartPoint and EndDiagram are still the previous
            // values at this point.
            this.ObstaclesEvaluated = this.ObstaclesEvaluated && !(ForceRoute || purpose == WireRoutingPurpose.Branching || this.Purpose != purpose || wire == null || wire != currentStartWire || endDiagram != this.EndDiagram || startPoint != StartPoint || RoutingAlgorithm == null || RoutingAlgorithm.Obstacles == null);

            // Read before StartDiagram and EndDiagram are replaced, so it reports a change from
            // the previous call.
            this._diagramChanged = startDiagram != this.StartDiagram || !(endDiagram == this.EndDiagram);

            this.StartDiagram = startDiagram;
            this.StartPoint = startPoint;
            this.StartTerminal = startTerminal;
            this.StartDirection = startDirection;
            // For a wire terminal this can overwrite StartPoint with the joint's root-diagram
            // position.
            InitializeWithTerminalInfo(startTerminal, true);

            this.EndDiagram = endDiagram;
            this.EndPoint = endPoint;
            this.EndTerminal = endTerminal;
            this.EndDirection = endDirection;
            InitializeWithTerminalInfo(endTerminal, false);

            this._userDirectionChanged = userDirection != this.UserDirection;
            UserDirection = userDirection;

            // The grid comes from the wiring behavior on every call. Snapping is only ever
            // switched on here, and ResetToDefaults switches it off again.
            Options.GridSize = WiringBehaviour.SnapToGridSize;
            if (WiringBehaviour.SnapToGridLine)
            {
                Options.SnapWiresToGrid = true;
                Options.SnapTunnelsToGrid = true;
            }
            this._multipleDiagramRouteToBeFound = this.StartDiagram != this.EndDiagram;
        }

        /// <summary>
        /// Forces a route when the previous start and end diagrams are siblings and the new end
        /// diagram is an ancestor of the previous end diagram.
        /// </summary>
        bool ForceRouteRequired(Diagram endDiagram)
        {
            return this.StartDiagram != null && this.EndDiagram != null
                && this.StartDiagram.IsDiagramSiblingOf(this.EndDiagram) && endDiagram.IsAncestorOf(EndDiagram);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        void InitializeWithTerminalInfo(Terminal terminal, bool source)
        {
            if (terminal == null) return;
            Point fullPoint = new Point();

            if (terminal is WireableTerminal)
            {
                fullPoint = ((WireableTerminal)(terminal)).TransformActualHotspot(terminal.Diagram);
            }
            else if (terminal is WireTerminal)
            {
                fullPoint = ((WireTerminal)terminal).Joint.Point;
                Diagram diagram = terminal.Diagram;
                System.Windows.Point offsetDiagramToRoot = diagram.TransformPoint(new System.Windows.Point(), diagram.RootDiagram);
                offsetDiagramToRoot.X += fullPoint.X;
                offsetDiagramToRoot.Y += fullPoint.Y;
                if (source)
                    this.StartPoint = offsetDiagramToRoot;
                else
                    this.EndPoint = offsetDiagramToRoot;
            }

            if (source)
            {
                StartTerminalHotPoint = fullPoint;
            }
            else
            {
                this.EndTerminalHotPoint = fullPoint;
            }
        }

        /// <summary>
        /// Runs the algorithm on the current thread, or on the worker when one is passed.
        /// RoutedBendPoints is made to refer to newPoints, so both names point to one list while
        /// the algorithm runs. With no algorithm nothing happens.
        /// </summary>
        void RunAlgorithm(List<System.Windows.Point> newPoints, BackgroundWorker worker)
        {
            if (this.RoutingAlgorithm != null)
            {
                this.RoutingAlgorithm.InitializeAlgorithm(this);
                this.RoutingAlgorithm.Worker = worker;
                this.RoutedBendPoints = newPoints;
                this.RoutingAlgorithm.RouteWire();
            }
        }

        /// <summary>
        /// Extrapolates from the previous path so RouteWire can return at once, and decides whether
        /// a full search is still needed. A diagram change runs that search synchronously.
        /// Otherwise a background search starts if none is busy, and its result reaches the next
        /// InitializeRouter through RoutedBendPoints.
        /// </summary>
        void RunWorkerThread(List<System.Windows.Point> newPoints, WorkerThreadPurpose workerPurpose)
        {
            if (workerPurpose == WorkerThreadPurpose.SameDiagram && _sameDiagramCountAfterSwitch > 0)
            {
                _sameDiagramCountAfterSwitch++;
            }
            else if (workerPurpose == WorkerThreadPurpose.ChangeInDiagram)
            {
                _sameDiagramCountAfterSwitch = 1;
            }

            // calcPoints keeps the untouched snapshot, because newPoints is altered by tuning
            // below.
            List<System.Windows.Point> calcPoints = new List<System.Windows.Point>();
            calcPoints.AddRange(BaseBendPointsForExtension);
            newPoints.Clear();
            newPoints.AddRange(calcPoints);
            // With no previous points, the L starts from StartPoint.
            Point lastSeedPoint = newPoints.Count > 0 ? newPoints.Last() : StartPoint;
            bool considerCalcPoints = true;
            int newPointsCount = newPoints.Count;
            if (newPoints.Count > 1)
            {
                // considerCalcPoints ends up true when tuning missed the end, when tuning added
                // points, or when two or more same-diagram calls have followed a diagram switch.
                considerCalcPoints = !TuneAlgorithmToPreviousIteration(newPoints, EndPoint);
                HighTowerHelper.NormalizeBends(newPoints);
                considerCalcPoints = considerCalcPoints || (newPoints.Count > newPointsCount) || _sameDiagramCountAfterSwitch >= 2;
                if (considerCalcPoints && newPoints.Last() != EndPoint)
                {
                    ConnectToEndPointFromPreviousIterationPath(newPoints, EndPoint);
                }
            }
            else
            {
                // In this branch considerCalcPoints stays true, so a search follows.
                DrawL(newPoints, lastSeedPoint, EndPoint, HighTowerHelper.IsWireDirectionHorizontal(StartDirection));
            }
            // On a diagram change the guess is replaced by a synchronous search, and the switch
            // counter returns to idle.
            if (considerCalcPoints && workerPurpose == WorkerThreadPurpose.ChangeInDiagram)
            {
                RunAlgorithm(newPoints, null);
                _sameDiagramCountAfterSwitch = -1;
                return;
            }
            HighTowerHelper.NormalizeBends(newPoints);

            // The background search starts only when one is needed and none is running. RouteWire
            // still returns the extrapolated newPoints.
            if (considerCalcPoints && ((Worker == null || !Worker.IsBusy)))
            {
                if (Worker == null)
                {
                    _lockObject = new object();
                    Worker = new BackgroundWorker();
                    Worker.WorkerReportsProgress = false;
                    Worker.WorkerSupportsCancellation = true;
                    Worker.DoWork += new DoWorkEventHandler(BackGroundWorkersDoWork);
                    Worker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
                }
                _sameDiagramCountAfterSwitch = -1;
                // Set before RunWorkerAsync, so WaitForWorkerToFinish cannot slip past the lock
                // before DoWork has taken it.
                _workerPending = true;
                Worker.RunWorkerAsync();
            }
            else
            {
                // A search is busy or not needed. The busy one is asked to cancel.
                // RoutedBendPoints then receives the old snapshot if a search was needed, or the
                // successful extrapolation otherwise.
                if (Worker != null && Worker.IsBusy) { Worker.CancelAsync(); }
                if (considerCalcPoints)
                {
                    this.RoutedBendPoints.AddRange(calcPoints);
                }
                else
                {
                    this.RoutedBendPoints.AddRange(newPoints);
                }
            }
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
                                                         "CA1502:AvoidExcessiveComplexity",
                                                         Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage",
                                                        "CA1806:DoNotIgnoreMethodResults",
                                                        MessageId = "System.Collections.Generic.List`1<System.Windows.Point>",
                                                        Justification = "TODO")]
        bool TuneAlgorithmToPreviousIteration(List<System.Windows.Point> newPoints, System.Windows.Point endPoint)
        {
            // While ending on the same wire segment, a last point aligned with the end on X or Y
            // only needs its tail adjusted. Otherwise a full route is run. Both cases return true.
            if (EndWireSegment != null && !_endingWireSegmentChanged && newPoints.Count > 0)
            {
                System.Windows.Point lastPoint = newPoints.Last();

                if (WireJoint.JointEqual(lastPoint.X, endPoint.X) || WireJoint.JointEqual(lastPoint.Y, endPoint.Y))
                {
                    // If the point before the last is also aligned with the end, the last point is
                    // redundant and is dropped before endPoint is appended.
                    if (newPoints.Count == 0 || (WireJoint.JointEqual(newPoints[newPoints.Count - 2].X, endPoint.X) ||
                                                 WireJoint.JointEqual(newPoints[newPoints.Count - 2].Y, endPoint.Y)))
                    {
                        newPoints.RemoveAt(newPoints.Count - 1);
                    }
                    newPoints.Add(endPoint);
                }
                else
                {
                    RunAlgorithm(newPoints, null);
                }
                return true;
            }

            // minCounter is the first segment index CalculateAdditionalPath probes. It is never
            // below 1, because that method reads the point before each index.
            int minCounter = 1;

            // For a Move, only the last segment is probed. Across diagrams the start walks back
            // over segments no longer than one grid cell on both axes. With a grid of 7, a final
            // step from (50,20) to (53,22) is short, so one more segment is included.
            if (Purpose == WireRoutingPurpose.Move && newPoints.Count > 2)
            {
                minCounter = newPoints.Count - 2;
                while (System.Math.Abs(newPoints[minCounter].X - newPoints[minCounter + 1].X) <= Options.GridSize.Width
                    && System.Math.Abs(newPoints[minCounter].Y - newPoints[minCounter + 1].Y) <= Options.GridSize.Height
                    && minCounter > 1 && this._multipleDiagramRouteToBeFound)
                {
                    minCounter--;
                }
            }
            // testPoints1 gets a horizontal approach and testPoints2 a vertical one. A copy whose
            // direction does not apply stays equal to the previous path.
            List<System.Windows.Point> testPoints1 = new List<System.Windows.Point>(newPoints);
            List<System.Windows.Point> testPoints2 = new List<System.Windows.Point>(newPoints);

            if (HighTowerHelper.IsWireDirectionHorizontal(EndDirection))
            {
                bool leftDirection = ((int)EndDirection & (int)(WireRouteDirections.West)) > 0;
                bool rightDirection = ((int)EndDirection & (int)(WireRouteDirections.East)) > 0;
                // First try a horizontal final leg straight into endPoint.
                bool success = CalculateAdditionalPath(testPoints1, endPoint, minCounter, true);

                if (!success && (leftDirection ^ rightDirection))
                {
                    // With exactly one of West or East, the fallback is a stub 7 units from the
                    // end on the side the direction names, reached by a vertical leg and then
                    // joined to endPoint.
                    System.Windows.Point newStubEndPoint = new System.Windows.Point(((leftDirection) ? endPoint.X + 7 : endPoint.X - 7), endPoint.Y);

                    if (CalculateAdditionalPath(testPoints1, newStubEndPoint, minCounter, false))
                    {
                        testPoints1.Add(endPoint);
                    }
                }
                else
                {
                    // When both West and East are allowed, snapping is on, the diagrams differ and
                    // this is not a Move, grid rows around the end are tried. With a grid height
                    // of 7 and an end at Y=30, the rows are Y=28 and Y=35.
                    if (leftDirection && rightDirection && this.Options.SnapWiresToGrid && this._multipleDiagramRouteToBeFound && Purpose != WireRoutingPurpose.Move)
                    {
                        System.Windows.Point endPointFloor = new System.Windows.Point(endPoint.X, (System.Math.Floor(endPoint.Y / Options.GridSize.Height) * Options.GridSize.Height));
                        System.Windows.Point endPointCeil = new System.Windows.Point(endPoint.X, (System.Math.Ceiling(endPoint.Y / Options.GridSize.Height) * Options.GridSize.Height));

                        List<System.Windows.Point> newPredictionPoints = new List<System.Windows.Point>(testPoints1);
                        List<System.Windows.Point> newPredictionPoints1 = new List<System.Windows.Point>(testPoints1);
                        bool CalculateSecondaryRoute = true;
                        if (endPointFloor != endPoint && CalculateAdditionalPath(newPredictionPoints, endPointFloor, minCounter, true))
                        {
                            newPredictionPoints.Add(endPoint);
                            // A grid-row candidate whose second-to-last leg spans no more than one
                            // grid cell on X keeps the direct result in testPoints1.
                            if (Math.Abs(newPredictionPoints[newPredictionPoints.Count - 3].X - newPredictionPoints[newPredictionPoints.Count - 2].X) <= Options.GridSize.Width)
                            {
                                CalculateSecondaryRoute = false;
                            }
                        }
                        if (endPointCeil != endPoint && CalculateAdditionalPath(newPredictionPoints1, endPointCeil, minCounter, true))
                        {
                            newPredictionPoints1.Add(endPoint);
                            if (Math.Abs(newPredictionPoints1[newPredictionPoints1.Count - 3].X - newPredictionPoints1[newPredictionPoints1.Count - 2].X) <= Options.GridSize.Width)
                            {
                                CalculateSecondaryRoute = false;
                            }
                        }

                        if (CalculateSecondaryRoute)
                        {
                            testPoints1 = this.ChooseBetterPath(newPredictionPoints1, newPredictionPoints, endPoint, minCounter);
                        }
                    }
                }
            }

            // Mirrors the horizontal approach with a vertical final leg, using a stub 7 units
            // above or below and grid columns for the alternatives.
            if (HighTowerHelper.IsWireDirectionVertical(EndDirection))
            {
                bool belowDirection = ((int)EndDirection & (int)(WireRouteDirections.South)) > 0;
                bool aboveDirection = ((int)EndDirection & (int)(WireRouteDirections.North)) > 0;
                bool success = CalculateAdditionalPath(testPoints2, endPoint, minCounter, false);

                if (!success && (belowDirection ^ aboveDirection))
                {
                    System.Windows.Point newStubEndPoint = new System.Windows.Point(endPoint.X, ((belowDirection) ? endPoint.Y - 7 : endPoint.Y + 7));

                    if (CalculateAdditionalPath(testPoints2, newStubEndPoint, minCounter, true))
                    {
                        testPoints2.Add(endPoint);
                    }
                }
                else
                {
                    if (belowDirection && aboveDirection && this.Options.SnapWiresToGrid && this._multipleDiagramRouteToBeFound && Purpose != WireRoutingPurpose.Move)
                    {
                        System.Windows.Point endPointFloor = new System.Windows.Point((System.Math.Floor(endPoint.X / Options.GridSize.Width) * Options.GridSize.Width), endPoint.Y);
                        System.Windows.Point endPointCeil = new System.Windows.Point((System.Math.Ceiling(endPoint.X / Options.GridSize.Width) * Options.GridSize.Width), endPoint.Y);

                        List<System.Windows.Point> newPredictionPoints = new List<System.Windows.Point>(testPoints2);
                        List<System.Windows.Point> newPredictionPoints1 = new List<System.Windows.Point>(testPoints2);
                        bool CalculateSecondaryRoute = true;
                        if (endPointFloor != endPoint && CalculateAdditionalPath(newPredictionPoints, endPointFloor, minCounter, false))
                        {
                            newPredictionPoints.Add(endPoint);
                            if (Math.Abs(newPredictionPoints[newPredictionPoints.Count - 3].Y - newPredictionPoints[newPredictionPoints.Count - 2].Y) <= Options.GridSize.Width)
                            {
                                CalculateSecondaryRoute = false;
                            }
                        }
                        if (endPointCeil != endPoint && CalculateAdditionalPath(newPredictionPoints1, endPointCeil, minCounter, false))
                        {
                            newPredictionPoints1.Add(endPoint);
                            if (Math.Abs(newPredictionPoints1[newPredictionPoints1.Count - 3].Y - newPredictionPoints1[newPredictionPoints1.Count - 2].Y) <= Options.GridSize.Width)
                            {
                                CalculateSecondaryRoute = false;
                            }
                        }

                        if (CalculateSecondaryRoute)
                        {
                            testPoints2 = this.ChooseBetterPath(newPredictionPoints1, newPredictionPoints, endPoint, minCounter);
                        }
                    }
                }
            }
            newPoints.Clear();
            // Index 0 makes ChooseBetterPath score every segment if it has to compare lengths.
            newPoints.AddRange(this.ChooseBetterPath(testPoints1, testPoints2, endPoint, 0));
            return newPoints.Last() == endPoint;
        }


        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        List<System.Windows.Point> ChooseBetterPath(List<System.Windows.Point> newPoints1, List<System.Windows.Point> newPoints2, System.Windows.Point endPoint, int index)
        {
            if ((newPoints1.Last() != endPoint && newPoints2.Last() == endPoint) || (newPoints2.Last() == endPoint && newPoints1.Last() == endPoint && (newPoints1.Count > newPoints2.Count)))
            {
                return newPoints2;
            }
            else if ((newPoints2.Last() != endPoint && newPoints1.Last() == endPoint) || (newPoints2.Last() != endPoint && newPoints1.Last() != endPoint) || (newPoints2.Last() == endPoint && newPoints1.Last() == endPoint && (newPoints1.Count < newPoints2.Count)))
            {
                return newPoints1;
            }
            else
            {
                Double score1 = 0;
                Double score2 = 0;

                // Scores by Manhattan length from segment index, or from 1 when index is 0. For
                // example, lengths 30 and 24 return the second list, and a tie returns the first.
                for (int i = ((index == 0) ? 1 : index); i < newPoints1.Count; i++)
                {
                    score1 = score1 + Math.Abs(newPoints1[i - 1].X - newPoints1[i].X) + Math.Abs(newPoints1[i - 1].Y - newPoints1[i].Y);
                    score2 = score2 + Math.Abs(newPoints2[i - 1].X - newPoints2[i].X) + Math.Abs(newPoints2[i - 1].Y - newPoints2[i].Y);
                }
                if (score1 > score2)
                {
                    return newPoints2;
                }
                else
                {
                    return newPoints1;
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
                                                          "CA1502:AvoidExcessiveComplexity",
                                                          Justification = "TODO")]
        private bool CalculateAdditionalPath(List<System.Windows.Point> newPoints, System.Windows.Point newEndPoint, int counter, bool horizontal)
        {
            // The leg is cast from the end point as adjusted by the algorithm's obstacle check,
            // and is allowed to reach the unadjusted end point.
            System.Windows.Point checkFornewEndPoint = this.RoutingAlgorithm.AdjustSeedPointOverlapWithObstacle(newEndPoint);
            var lastSegment = CreateRoutingLineSegment(checkFornewEndPoint, horizontal, newEndPoint, newEndPoint);

            for (int index = counter; index < newPoints.Count; index++)
            {
                var start = newPoints[index - 1];
                var end = newPoints[index];
                var lineHorizontal = start.Y == end.Y;
                // The first segment is skipped when its orientation disagrees with the start
                // direction, so the leg leaving the start keeps its direction.
                if (index == 1 && lineHorizontal != this.StartDirection.IsWireDirectionHorizontal()) continue;
                // Only segments perpendicular to the new leg can be crossed by it.
                if (horizontal == lineHorizontal) continue;
                HighTowerHelper.OrderLinePoints(lineHorizontal, ref start, ref end);
                // Intersects takes its arguments in a different order depending on whether the
                // start direction is horizontal or vertical.
                if ((this.StartDirection.IsWireDirectionHorizontal()
                    && HighTowerHelper.Intersects(lastSegment.StartPoint, lastSegment.EndPoint, start, end))
                    || (this.StartDirection.IsWireDirectionVertical()
                    && HighTowerHelper.Intersects(start, end, lastSegment.StartPoint, lastSegment.EndPoint)))
                {
                    // The meeting point keeps the segment's coordinate along the segment and takes
                    // the leg's coordinate from the generation point.
                    System.Windows.Point tempPoint = this.StartDirection.IsWireDirectionVertical()
                        ? new Point(lastSegment.GenerationPoint.X, newPoints[index].Y)
                        : new Point(newPoints[index].X, lastSegment.GenerationPoint.Y);
                    // Everything after the meeting segment is discarded, and its end point is
                    // replaced by the meeting point.
                    newPoints.RemoveRange(index + 1, newPoints.Count - index - 1);
                    newPoints[index] = tempPoint;
                    if (newPoints[index] != lastSegment.GenerationPoint)
                    {
                        newPoints.Add(lastSegment.GenerationPoint);
                    }
                    if (lastSegment.GenerationPoint != newEndPoint)
                        newPoints.Add(newEndPoint);
                    break;
                }

                // When the segment itself does not meet the leg, a ray cast through a probe point
                // on the segment, its midpoint by default, is tried instead.
                var actionPoint = new Point((start.X + end.X) / 2, (start.Y + end.Y) / 2);
                // A segment no longer than 8 on each axis is probed from one end instead of its
                // midpoint. The far end is used for West or North starts, and the near end otherwise.
                if (HighTowerHelper.CoordinateDistanceBetweenPointsDoesNotExceedLength(start, end, 8))
                {
                    // The first segment may not be probed from an end when its direction shares no
                    // bit with the original start direction and it has nonzero length.
                    if (index == 1 && ((HighTowerHelper.GetDirection(lineHorizontal, newPoints[0], newPoints[1])
                        & this._originalStartDirection) == 0
                        && newPoints[0] != newPoints[1])) continue;
                    actionPoint = ((this.StartDirection & WireRouteDirections.West) == WireRouteDirections.West || (this.StartDirection & WireRouteDirections.North) == WireRouteDirections.North) ? end : start;
                }
                // The probe ray runs along the segment's orientation and can extend to newEndPoint
                // where no obstacle face stops it.
                var checkSegment = CreateRoutingLineSegment(actionPoint, lineHorizontal, newEndPoint, newEndPoint);
                if ((this.StartDirection.IsWireDirectionHorizontal()
                        && HighTowerHelper.Intersects(lastSegment.StartPoint, lastSegment.EndPoint, checkSegment.StartPoint, checkSegment.EndPoint))
                        || (this.StartDirection.IsWireDirectionVertical()
                        && HighTowerHelper.Intersects(checkSegment.StartPoint, checkSegment.EndPoint, lastSegment.StartPoint, lastSegment.EndPoint)))
                {
                    System.Windows.Point tempPoint = this.StartDirection.IsWireDirectionVertical()
                        ? new Point(lastSegment.GenerationPoint.X, newPoints[index].Y)
                        : new Point(newPoints[index].X, lastSegment.GenerationPoint.Y);
                    var testPoint = CreateRoutingLineSegment(tempPoint, !lineHorizontal, tempPoint, tempPoint);

                    // The connection is rejected unless the probe's coordinate lies between the
                    // ends of a ray cast perpendicular from the meeting point, which means the
                    // connecting leg is clear.
                    if (lineHorizontal && !HighTowerHelper.IsInBetween(checkSegment.GenerationPoint.Y, testPoint.StartPoint.Y, testPoint.EndPoint.Y)) continue;
                    if (!lineHorizontal && !HighTowerHelper.IsInBetween(checkSegment.GenerationPoint.X, testPoint.StartPoint.X, testPoint.EndPoint.X)) continue;

                    newPoints.RemoveRange(index + 1, newPoints.Count - index - 1);
                    newPoints[index] = tempPoint;
                    if (newPoints[index] != lastSegment.GenerationPoint)
                    {
                        newPoints.Add(lastSegment.GenerationPoint);
                    }
                    if (lastSegment.GenerationPoint != newEndPoint)
                        newPoints.Add(newEndPoint);
                    break;
                }
            }
            return newPoints.Last() == newEndPoint;
        }

        /// <summary>
        /// Casts rays both ways from generatingPoint through RoutingAlgorithm.Obstacles, recording
        /// crossings into fresh lists. It needs the algorithm and its evaluated obstacles. The
        /// result is marked as a destination line with generation index -2.
        /// </summary>
        internal RoutingLineSegment CreateRoutingLineSegment(System.Windows.Point generatingPoint, bool horizontal, System.Windows.Point checkStartPoint, System.Windows.Point checkEndPoint)
        {
            List<CrossingCoordinate> backCrossingsList;
            List<CrossingCoordinate> forwardCrossingsList;
            RoutingLineSegment segment;

            segment = new RoutingLineSegment();
            segment.ScoreData.Initialized = false;
            segment.GenerationPoint = generatingPoint;
            segment.GenerationLineIndex = -2;
            segment.SelfList = LineListType.DestinationHorizontal;
            forwardCrossingsList = new List<CrossingCoordinate>();
            segment.ForwardCrossingsList = forwardCrossingsList;
            backCrossingsList = new List<CrossingCoordinate>();
            segment.BackCrossingsList = backCrossingsList;

            int leftFacesCounter = 0;
            int rightFacesCounter = 0;

            if (horizontal)
            {
                segment.StartPoint = (this.RoutingAlgorithm.Obstacles).RayLeft(segment.GenerationPoint, ref leftFacesCounter, backCrossingsList);
                // A face counter of 0 or less means no face was met on that side, so the start may
                // reach out to checkStartPoint.
                if (leftFacesCounter <= 0)
                {
                    segment.StartPoint = new System.Windows.Point(Math.Min(checkStartPoint.X, segment.StartPoint.X), generatingPoint.Y);
                }
                segment.EndPoint = (this.RoutingAlgorithm.Obstacles).RayRight(segment.GenerationPoint, ref rightFacesCounter, forwardCrossingsList);
                // When the forward ray passes the last face, the end may reach out to
                // checkEndPoint.
                if (rightFacesCounter >= this.RoutingAlgorithm.Obstacles.LeftFaces.Count - 1)
                {
                    segment.EndPoint = new System.Windows.Point(Math.Max(checkEndPoint.X, segment.EndPoint.X), generatingPoint.Y);
                }
                segment.SelfList = LineListType.DestinationHorizontal;
            }
            else
            {
                // Vertical rays mirror the horizontal case, using the top-face count for the lower
                // end.
                segment.StartPoint = (this.RoutingAlgorithm.Obstacles).RayUp(segment.GenerationPoint, ref leftFacesCounter, backCrossingsList);
                if (leftFacesCounter <= 0)
                {
                    segment.StartPoint = new System.Windows.Point(generatingPoint.X, Math.Min(checkStartPoint.Y, segment.StartPoint.Y));
                }
                segment.EndPoint = (this.RoutingAlgorithm.Obstacles).RayDown(segment.GenerationPoint, ref rightFacesCounter, forwardCrossingsList);
                if (rightFacesCounter >= this.RoutingAlgorithm.Obstacles.TopFaces.Count - 1)
                {
                    segment.EndPoint = new System.Windows.Point(generatingPoint.X, Math.Max(checkEndPoint.Y, segment.EndPoint.Y));
                }
                segment.SelfList = LineListType.DestinationVertical;
            }
            return segment;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
           "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
           Justification = "TODO")]
        bool IsRandomCall()
        {
            return HighTowerHelper.ElapsedMilliseconds(LastRoutedTime) > 200;
        }

        /// <summary>
        /// Joins an existing path, of at least two points, to a new end point. The old last point
        /// is dropped. If the final segment needs extending, one corner is added. Left, or the
        /// default ray type, extends horizontally. For example, with the second-to-last point at
        /// (0,20) and the end at (50,40), the corner is (50,20). Otherwise an L is drawn from the
        /// second-to-last point, vertical leg first.
        /// </summary>
        private void ConnectToEndPointFromPreviousIterationPath(List<System.Windows.Point> newPoints, System.Windows.Point newEndPoint)
        {
            System.Windows.Point finalSeedPoint = newPoints[newPoints.Count - 1];
            System.Windows.Point secondLastPoint = newPoints[newPoints.Count - 2];
            RayDirection finalSegmentDirection = HighTowerHelper.GetRayType(finalSeedPoint, secondLastPoint);
            bool extensionToFollow =
            HighTowerHelper.NeedsToBeExtended(finalSegmentDirection, finalSeedPoint, newEndPoint) ||
            HighTowerHelper.NeedsToBeExtended(finalSegmentDirection, secondLastPoint, newEndPoint);

            newPoints.RemoveAt(newPoints.Count - 1);
            if (extensionToFollow && finalSegmentDirection != RayDirection.Invalid)
            {
                System.Windows.Point extendedPoint = new System.Windows.Point();
                if (finalSegmentDirection == RayDirection.Left || finalSegmentDirection == default(RayDirection))
                {
                    extendedPoint.Y = secondLastPoint.Y;
                    extendedPoint.X = newEndPoint.X;
                }
                else
                {
                    extendedPoint.Y = newEndPoint.Y;
                    extendedPoint.X = secondLastPoint.X;
                }
                newPoints.Add(extendedPoint);
                newPoints.Add(newEndPoint);
            }
            else
            {
                DrawL(newPoints, secondLastPoint, newEndPoint, false);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance",
                                                          "CA1822:MarkMembersAsStatic",
                                                          Justification = "TODO")]
        void DrawL(List<System.Windows.Point> newPoints, System.Windows.Point startPoint, System.Windows.Point endPoint, bool firstSegmentHorizontal)
        {
            if (newPoints.Count == 0 || newPoints.Last() != startPoint)
            {
                newPoints.Add(startPoint);
            }
            System.Windows.Point stubPoint = firstSegmentHorizontal ? new System.Windows.Point(endPoint.X, startPoint.Y) : new System.Windows.Point(startPoint.X, endPoint.Y);
            if (newPoints.Last() != stubPoint)
            {
                newPoints.Add(stubPoint);
            }
            if (newPoints.Last() != endPoint)
            {
                newPoints.Add(endPoint);
            }
        }

        /// <summary>
        /// Runs on the worker thread and holds _lockObject for the whole search, routing into the
        /// list RoutedBendPoints refers to when the run starts. The pending flag is cleared only
        /// after the lock is taken, so a waiter that sees it false then blocks until the search
        /// ends.
        /// </summary>
        void BackGroundWorkersDoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker senderWorker = sender as BackgroundWorker;
            BackGroundWorkerEventArgs = e;
            BackGroundWorkerThread = Thread.CurrentThread;
            lock (_lockObject)
            {
                _workerPending = false;
                RunAlgorithm(RoutedBendPoints, senderWorker);
            }
        }

        void WaitForWorkerToFinish(BackgroundWorker Worker)
        {
            if (Worker != null)
            {
                // An empty lock blocks until the running search releases it. _lockObject is
                // created together with Worker, so it exists whenever Worker does. A run that has
                // been started but has not yet taken the lock is waited for first.
                SpinWait.SpinUntil(() => !_workerPending);
                lock (_lockObject)
                {
                }
            }
        }

        /// <summary>
        /// Builds one rectangle per segment of the last result, inflated by cushion on every side.
        /// For example, a segment from (0,0) to (20,0) with a cushion of 2 gives the rectangle
        /// (-2,-2,24,4). The list is cached until InitializeRouter clears it, so later calls return
        /// it unchanged whatever cushion they pass.
        /// </summary>
        internal List<Rect> GetLastRoutedSegmentRects(double cushion)
        {
            if (_lastRoutedSegmentRects != null) return _lastRoutedSegmentRects;

            _lastRoutedSegmentRects = new List<Rect>();

            for (int i = 1; i < LastRoutedBendPoints.Count; i++)
            {
                double left = (Math.Min(LastRoutedBendPoints[i - 1].X, LastRoutedBendPoints[i].X)) - cushion;
                double right = (Math.Max(LastRoutedBendPoints[i - 1].X, LastRoutedBendPoints[i].X)) + cushion;
                double top = (Math.Min(LastRoutedBendPoints[i - 1].Y, LastRoutedBendPoints[i].Y)) - cushion;
                double bottom = (Math.Max(LastRoutedBendPoints[i - 1].Y, LastRoutedBendPoints[i].Y)) + cushion;
                _lastRoutedSegmentRects.Add(new Rect(left, top, right - left, bottom - top));
            }
            return _lastRoutedSegmentRects;
        }

        /// <summary>
        /// Resolves the diagram and root-coordinate point for one end. A terminal supplies its own
        /// diagram and its wireable hotspot in root coordinates, reaching it through the connected
        /// terminal for a wire terminal. offsetDiagram becomes the diagram's origin in root
        /// coordinates, and is recomputed when RecalculateDiagram switches to the diagram visible
        /// under the point.
        /// </summary>
        void ValidateDiagram(ref System.Windows.Point offsetDiagram, ref Diagram diagram, Terminal terminal, ref System.Windows.Point point)
        {
            if (terminal != null)
            {
                diagram = terminal.Diagram;
                WireableTerminal wTerminal = terminal as WireableTerminal;
                if (wTerminal == null)
                {
                    wTerminal = (terminal as WireTerminal).ConnectedWireableTerminal;
                }
                point = wTerminal.HotspotDiagramPoint.TransformTo(diagram.RootDiagram).Point;
            }
            Diagram newDiagram = diagram;
            offsetDiagram = diagram.TransformPoint(offsetDiagram, diagram.RootDiagram);

            if (RecalculateDiagram(ref newDiagram, point))
            {
                diagram = newDiagram;
                offsetDiagram = diagram.TransformPoint(new System.Windows.Point(), diagram.RootDiagram);
            }
            if (diagram != diagram.RootDiagram)
            {
                System.Windows.Point newStart = new System.Windows.Point(point.X - offsetDiagram.X, point.Y - offsetDiagram.Y);
                newStart.X += offsetDiagram.X;
                newStart.Y += offsetDiagram.Y;
                point = newStart;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
        Justification = "TODO")]
        bool RecalculateDiagram(ref Diagram diagram, System.Windows.Point point)
        {
            Diagram diag = diagram.RootDiagram.PointToVisibleDiagram(point);

            if (diagram != diag)
            {
                if (diag.IsAncestorOf(diagram))
                {
                    Structure s = diagram.Parent as Structure;
                    Diagram diag1 = s.Diagram;
                    System.Windows.Point rootpoint = diagram.RootDiagram.TransformPoint(point, diag1);
                    if (!s.Bounds.Contains(rootpoint))
                    {
                        diagram = diag;
                        return true;
                    }
                }
                else if (diag.IsDescendantOf(diagram))
                {
                    diagram = diag;
                    return true;
                }
            }
            return false;
        }
    }
}
