using System;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// HighTowerOptions stores all the magic numbers used by the Autorouter. It is very advisable that a user
    /// should use the default options unless sure about the effects of tweaking these.
    /// </summary>
    public class HighTowerOptions
    {
        /// <summary>
        /// Horizontal cushion for Terminals. SideBySide is horizontal if converted to actual coordinates.
        /// </summary>
        public int BlockHorizontalCushion { get; set; }

        /// <summary>
        /// Vertical cushion for Terminals. StackVertical is vertical if converted to actual coordinates.
        /// </summary>
        public int BlockVerticalCushion { get; set; }

        /// <summary>
        /// Horizontal cushion for Wires. Most of the Wires are horizontal.
        /// </summary>
        public int WireHorizontalCushion { get; set; }

        /// <summary>
        /// Vertical cushion for Wires.
        /// </summary>
        public int WireVerticalCushion { get; set; }

        /// <summary>
        /// Gets or sets the penalty for switching seed points. For example, suppose that there are two vertical seed points that represent the same point.
        /// If a route exists through either of these, a penalty is associated with switching from one seed point to the other, thereby affecting the route that is selected.
        /// </summary>
        public int AlternateSeedPointPenalty { get; set; }

        /// <summary>
        /// Cost of taking a turn during a route.
        /// </summary>
        public int BendCost { get; set; }

        /// <summary>
        /// Cost of a route r crossing another route r1 somewhere along the way.
        /// </summary>
        public int CrossingCost { get; set; }

        /// <summary>
        /// Translucent Crossing cost as compared to a Block.
        /// </summary>
        internal int TranslucentObjectCrossingCost { get; set; }

        /// <summary>
        /// Maximum upper bound for time to run - any single routing call cannot be longer
        /// than the maximum time to run.
        /// </summary>
        public int MaxTimeToRun { get; set; }

        /// <summary>
        /// Maximum time to run during clean up.
        /// </summary>
        public int MaxTimeDuringCleanUp { get; set; }

        /// <summary>
        /// Maximum time to run for high precision routing.
        /// </summary>
        public int MaxTimeForHighPrecisionRouting { get; set; }

        /// <summary>
        /// Maximum time to run during live routing.
        /// </summary>
        public int MaxTimeDuringLive { get; set; }

        /// <summary>
        /// Maximum straight line extrapolation distance. Will be overridden by the TunnelSize.
        /// </summary>
        public int MaxExtrapolationCount { get; set; }

        /// <summary>
        /// Grid size for snapping points.
        /// </summary>
        public SMSize GridSize { get; set; }

        /// <summary>
        /// This parameter determines if the Tunnel sizes actually depend on the GridSize or always default to 2.
        /// </summary>
        public bool SnapTunnelsToGrid { get; set; }

        /// <summary>
        /// This parameter determines if the actual end points can differ from the initial seed points of a stair
        /// by a factor as high a GridSize. Highertower by design only generates seed points on the grid and this
        /// parameter is used to enable generating them off the grid.
        /// </summary>
        public bool SnapWiresToGrid { get; set; }

        /// <summary>
        /// Matched Decorator horizontal starts/ destinations
        /// </summary>
        internal float HorizontalBackEdgePenalty { get; set; }

        /// <summary>
        /// Matched Decorator vertical starts/ destinations
        /// </summary>
        internal float VerticalBackEdgePenalty { get; set; }

        /// <summary>
        /// Force the router to prefer middle paths during routing stairs to avoid paths been
        /// too near one object as compared to other. This was a problem in earlier iteration as the paths would be
        /// chosen from an endpoint which often led to paths passing near one end, because the seedpoints stair triggered
        /// too early due to cushion checks prior to them.
        /// </summary>
        public bool PreferMiddlePath { get; set; }

        /// <summary>
        /// Should Wires follow user direction while routing or be determined dynamically.
        /// </summary>
        public bool FollowUserDirection { get; set; }

        /// <summary>
        /// Goes hand in hand with PreferMiddlePath. Often times desired paths are shortest ones.
        /// </summary>
        public bool Optimizations { get; set; }

        /// <summary>
        /// Consider non end point joints as start points to force wires to branch down different tunnels with similar ends since faster.
        /// Default true.
        /// </summary>
        public bool ConsiderJointPointsAsStartSeedPoints { get; set; }

        /// <summary>
        /// During autorouting should a wire consider a joint on a non terminal wire as an end seed point. For cases when we have
        /// a lot of similar destinations, this prunes off additional tunnels to be checked. Consider true by default for that
        /// reason. For small number of destinations should not be a necessity.
        /// </summary>
        public bool ConsiderJointPointsAsEndSeedPoints { get; set; }

        /// <summary>
        /// Don't consider non merge candidates as seed points. This is used when wire swivel setting is set to
        /// FixedDirection and all multiple destinations must leave in the direction of the wire being drawn at ballpark.
        /// If this is set to false, it would have been clean, but we don't get an end-to-end wire since destinations
        /// would have beed far apart. In fact without this constraint, both the options with 
        /// followusserdirection=true and false produce valid results.
        /// </summary>
        public bool ForceFirstSegmentToStartDirection { get; set; }

        /// <summary>
        /// Forces path to the endpoint leave in the required direction. Useful for cases of fixing directions of wires as needed in the autorouter.
        /// Eg. IDE, when we are trying to fix wires printing in the wrong direction.
        /// </summary>
        public bool ForceLastSegmentToEndDirection { get; set; }

        /// <summary>
        /// Maximum number of stairs that the router will attempt to compute. Could have differing routers.
        /// </summary>
        public int MaxNumberOfRoutesToBeFound { get; set; }

        /// <summary>
        /// Run the algorithm on a separate worker thread for live autorouting. this upper bounds the compute time.
        /// </summary>
        public bool UseBackgroundWorker { get; set; }

        /// <summary>
        /// Lightweight sorter for preventing wire overlap. Slows down the process unfortunately. Slackening of wire definition,
        /// with touching end points allowed. If this fails, we would have to resort to LinearHighTower.
        /// </summary>
        public bool PreventWireOverlap { get; set; }

        /// <summary>
        /// Should algorithm work backwards to avoid routing defects.
        /// </summary>
        internal bool AlgorithmWorksBackwards { get; set; }

        /// <summary>
        /// Maximum number of bends during merge.
        /// </summary>
        internal int MaxNumberOfBendsDuringMerge { get; set; }

        /// <summary>
        /// Maximum number of bends during branching.
        /// </summary>
        internal int MaxNumberOfBendsDuringBranching { get; set; }

        /// <summary>
        /// Last bend affinity cushion.
        /// </summary>
        internal float LastBendAffinityCushion { get; set; }

        /// <summary>
        /// Maximum tunnel escape points. Tunnels exist top and bottom of BackstagePortions.
        /// </summary>
        internal int MaxTunnelEscapePoints { get; set; }

        /// <summary>
        /// Whn using background worker puts high precision routing on the user thread. Useful for batch autorouting. Not recommended for
        /// interactive autorouting.
        /// </summary>
        internal bool WaitTillWorkerThreadCompletes { get; set; }

        /// <summary>
        /// Pad distance for terminals not connected to any other wires. In situations when multiple
        /// terminals are close to each other, route paths are far away.
        /// </summary>
        public bool ProvideSpaceForUnconnectedTerminals { get; set; }

        /// <summary>
        /// Whisker lengths that end point protrude out of nodes
        /// </summary>
        public float WhiskerDistanceX { get; set; }

        /// <summary>
        /// Whisker lengths that end point protrude out of nodes
        /// </summary>
        public float WhiskerDistanceY { get; set; }

        /// <summary>
        /// Verify that the diagram being loaded for autorouting is non obtuse.
        /// </summary>
        public bool ValidateDiagramsOnInitialize { get; set; }

        /// <summary>
        /// Enable wire tunneling through objects as a final resort.
        /// </summary>
        public bool AllowTunneling { get; set; }

        /// <summary>
        /// EXPERIMENTAL ONLY LABVIEW FEATURE. Route every start end point pair for destinations which can be
        /// selected by the user.
        /// </summary>
        public bool RouteOnlyToSeedPoints { get; set; }

        /// <summary>
        /// Route from one start node to multiple destination when all
        /// destination nodes are not separated from each other by a
        /// value greater than maxlength.
        /// </summary>
        public bool RouteEvenIfDestinationsOverlap { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HighTowerOptions"/> class.
        /// </summary>
        public HighTowerOptions()
        {
            // Called from the constructor, so an override runs before any derived constructor body
            // has set its own fields.
            InitializeToDefaults();
        }

        /// <summary>
        /// Puts the options back to their default (standard) values.
        /// </summary>
        public void ResetToDefaults()
        {
            InitializeToDefaults();
        }

        /// <summary>
        /// Initializes the options object to the default (standard) options used when no options are
        /// explicitly specified.
        /// </summary>
        protected virtual void InitializeToDefaults()
        {
            // Cushions are in diagram units; blocks get one more unit of clearance than wires.
            this.BlockHorizontalCushion = 3;
            this.BlockVerticalCushion = 3;
            this.WireHorizontalCushion = 2;
            this.WireVerticalCushion = 2;
            // Time limits here are milliseconds, compared against ElapsedMilliseconds in the
            // helper.
            this.MaxTimeToRun = 200;
            this.MaxExtrapolationCount = 4;
            // GridSize must be set before LastBendAffinityCushion, which is derived from it.
            this.GridSize = new SMSize(5, 5);
            this.SnapWiresToGrid = false;
            this.SnapTunnelsToGrid = false;
            this.AlternateSeedPointPenalty = 0;
            // A bend costs about twice a crossing (90 vs 46), so the router will cross one wire
            // rather than add a turn.
            this.BendCost = 90;
            this.CrossingCost = 46;
            this.TranslucentObjectCrossingCost = 15;
            // Horizontal back edges are penalized five times more than vertical ones (10 vs 2).
            this.HorizontalBackEdgePenalty = 10f;
            this.VerticalBackEdgePenalty = 2f;
            this.MaxNumberOfBendsDuringMerge = 3;
            this.MaxNumberOfBendsDuringBranching = 3;
            // Four grid cells on the smaller axis; with the 5 by 5 grid this is 20. Changing
            // GridSize later does not update it.
            this.LastBendAffinityCushion = Math.Min(this.GridSize.Width * 4, this.GridSize.Height * 4);
            this.MaxTunnelEscapePoints = 1;
            this.MaxNumberOfRoutesToBeFound = 50;

            // These switches alter path choice rather than cost; defaults favour shortest paths
            // over middle ones.
            this.Optimizations = true;
            this.PreferMiddlePath = false;
            this.UseBackgroundWorker = true;
            this.FollowUserDirection = true;
            this.ConsiderJointPointsAsStartSeedPoints = true;
            this.ConsiderJointPointsAsEndSeedPoints = true;
            this.ForceFirstSegmentToStartDirection = false;
            this.ForceLastSegmentToEndDirection = false;
            this.WaitTillWorkerThreadCompletes = false;
            this.PreventWireOverlap = true;
            this.ProvideSpaceForUnconnectedTerminals = true;
            this.MaxTimeDuringCleanUp = 200;
            this.MaxTimeForHighPrecisionRouting = 200;
            // Live routing gets a much shorter budget (30) than batch or clean-up routing (200) to
            // stay interactive.
            this.MaxTimeDuringLive = 30;
            this.ValidateDiagramsOnInitialize = true;
        }
    }
}
