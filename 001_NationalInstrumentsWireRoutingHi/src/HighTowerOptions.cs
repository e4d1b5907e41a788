using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.WireRouting.HighTowerRouting;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
	/// <summary>
	/// This class holds the different parameters the highTower algorithm can be set up with. It has an initialize to defaults method that sets the default parameters.
	/// One can choose to use this, or an instance can be initialized that can be altered.
	/// </summary>
	public class HighTowerOptions
	{
		#region Public Properties
		/// <summary>
		/// Ignored if GridSnapping is false.
		/// </summary>
		public int BlockHorizontalCushion { get; set; }

        /// <summary>
        /// Ignored if GridSnapping is false.
        /// </summary>
		public int BlockVerticalCushion { get; set; }

        /// <summary>
        /// The wires will be snapped from the closest horizontal points, so there would be an X offset of atleast 2 in this case.
        /// </summary>
		public int WireHorizontalCushion { get; set; }
		
        /// <summary>
        /// This highly affects the spots from which wires can come. Any wire trying to reach a blocking with a higher vertical cushion without matching the x coordinate will fail.
        /// </summary>
        public int WireVerticalCushion { get; set; }
		
        /// <summary>
        /// These are the maximum offsets from the original block positions the route would pick up. Of course the start and end point would still stay the same.
        /// </summary>
        public int OuterBoundsCushion { get; set; }

        /// <summary>
        /// This is the penalty added to seed points that are not the original end points. This can be quite small, ideally no more than the bend cost.
        /// </summary>
        public int AlternateSeedPointPenalty { get; set; }

        /// <summary>
        /// This is the bend cost. Search add bend means one penalty.
        ///</summary>
        public int BendCost { get; set; }

        /// <summary>
        /// Crossing cost to be added to the search add cost. Crossing an opaque object...
        ///</summary>
        public int CrossingCost { get; set; }

        /// <summary>
        /// This is whether the link start points to the link endpoints at both ends.
        ///This is used both in the A* heuristic, as well as in the search cost view that we use to decide where to extrapolate.
        /// </summary>
        public bool ConsiderJointPointsAsEndSeedPoints { get; set; }

        /// <summary>
        /// Max Time to run is the max amount of time the code will allow to run for. If it times out, we will deem this to be an case where route couldnt be found and go with the 'magic'
        /// </summary>
        public int MaxTimeToRun { get; set; }

        /// <summary>
        /// This is the solution space extrapolation count, that basically reduce the solution space to make the A* faster. If there are too many bends,
        /// they cannot be shrunk anymore. Intermediate wires are also not kept in account for. Hence, if we think we cannot find a route, we extrapolate a little, until we hit the
        /// max count for extrapolations. Default is 4.
        /// </summary>
        public int MaxExtrapolationCount { get; set; }

        /// <summary>
        /// Distances along X and Y for whisker probes; InitializeToDefaults leaves both at zero.
        /// </summary>
        public double WhiskerDistanceX { get; set; }

        public double WhiskerDistanceY { get; set; }

        /// <summary>
        /// Grid size.
        ///</summary>
        public Size GridSize { get; set; }

        /// <summary>
        /// Snap tunnels to grid.
        ///</summary>
        public bool SnapTunnelsToGrid { get; set; }

        /// <summary>
        /// Snap wires to grid.
        ///</summary>
        public bool SnapWiresToGrid { get; set; }

        /// <summary>
        /// This prefers horizontal wires in the middle of grid we see.
        ///</summary>
        public bool PreferMiddlePath { get; set; }

        /// <summary>
        /// This is not the full feature. FollowUserDirection means that this algo would try to only return routes that have atleast
        /// one more bends than the ones the user wants. By defualt it should be true.
        ///</summary>
        public bool FollowUserDirection { get; set; }

        /// <summary>
        /// Whether want to use A* + extrapolation optimizations for route to be found faster. Should be default true.
        ///</summary>
        public bool Optimizations { get; set; }

        /// <summary>
        /// This is whether this algo honors the start user drag directions. That is basically a solution space reduction.
        /// </summary>
        public bool ForceFirstSegmentToStartDirection {get; set;}

        /// <summary>
        /// This is what happens when the user drags the end point around. Good to mark as false until we figure out what it will end up showing. Currently the algo is slower
        /// when it has to come from the end. If we reversed our code, we should consider this as an important factor.
        /// </summary>
        public bool ForceLastSegmentToEndDirection { get; set; }

        /// <summary>
        /// Whether we see intermediate wire bends as valid seeds or start points for extrapolation routes as well.
        /// </summary>
        public bool ConsiderJointPointsAsStartSeedPoints { get; set; }

        /// <summary>
        /// MaxNumberOfRoutesToBeFound is the maximum number of wires that the algo can return as potentials. Now, this basically allows 50 at least to come out and remove the suboptimal ones. This ensures we '
        /// do not compromise on bends for better path quality, but give a choice to get the most optimum route based on the heuristic set up. Can go as low as 15 without issues.
        ///</summary>
        public int MaxNumberOfRoutesToBeFound { get; set; }

        /// <summary>
        /// This defines whether the execution is done on a background thread to not block the UI.
        /// </summary>
        public bool UseBackgroundWorker { get; set; }

        /// <summary>
        /// This determines whether we attempt to avoid wires overlapping wires should they exist already.
        /// </summary>
        public bool PreventWireOverlap { get; set; }

        /// <summary>
        /// This determines whether we leave space for terminals that are not connected.
        /// </summary>
        public bool ProvideSpaceForUnconnectedTerminals { get; set; }

        /// <summary>
        /// Internal tuning values below are not reachable by external callers and only take the
        /// defaults set in InitializeToDefaults unless changed inside the assembly.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal int TranslucentObjectCrossingCost { get; set; }

        internal double HorizontalBackEdgePenalty { get; set; }

        internal double VerticalBackEdgePenalty { get; set; }

        internal int MaxNumberOfBendsDuringMerge { get; set; }

        internal int MaxNumberOfBendsDuringBranching { get; set; }

        internal double LastBendAffinityCushion { get; set; }

        internal int MaxTunnelEscapePoints { get; set; }

        /// <summary>
        /// Defaults to false because InitializeToDefaults never assigns it.
        /// </summary>
        internal bool AlgorithmWorksBackwards { get; set; }

        internal bool WaitTillWorkerThreadCompletes { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        ///This is the constructor to create HighTower options with default values
        /// </summary>
        public HighTowerOptions()
        {
            // Every new instance starts with the full default set, so callers only need to
            // override the values they care about.
            this.InitializeToDefaults();
        }
        #endregion

        #region Private Method
        private void InitializeToDefaults()
        {
            // Cushions are in diagram units; block cushions are 3 and wire cushions 2, so blocks
            // keep a wider clearance than wires.
            BlockHorizontalCushion = 3;
            BlockVerticalCushion = 3;
            WireHorizontalCushion = 2;
            WireVerticalCushion = 2;

            //Experimental
            OuterBoundsCushion = 25;

            // Run-time limit before the search gives up on finding a route.
            MaxTimeToRun = 200;
            MaxExtrapolationCount = 4;

            // Grid is 7 by 7, though both snapping flags default to false, so the grid mainly
            // feeds derived values such as LastBendAffinityCushion.
            GridSize = new Size(7, 7);
            SnapWiresToGrid = false;
            SnapTunnelsToGrid = false;
            AlternateSeedPointPenalty = 0;
            // A bend costs 90 against 3 for a crossing, so the search will accept many crossings
            // to save one bend.
            BendCost = 90;
            CrossingCost = 3;
            TranslucentObjectCrossingCost = 15;
            // Going back horizontally is penalised five times more than going back vertically (10
            // against 2).
            HorizontalBackEdgePenalty = 10;
            VerticalBackEdgePenalty = 2;
            MaxNumberOfBendsDuringMerge = 3;
            MaxNumberOfBendsDuringBranching = 3;
            // Derived from the grid: with a 7 by 7 grid this is Math.Min(28, 28) = 28. It is
            // computed once here, so changing GridSize later does not update it.
            LastBendAffinityCushion = Math.Min(GridSize.Width * 4, GridSize.Height * 4);
            MaxTunnelEscapePoints = 1;

            //Experimental. Just so that we go back and see if the results get better.
            MaxNumberOfRoutesToBeFound = 50;
            // Optimizations, the background worker and following the user direction are all
            // enabled by default.
            Optimizations = true;
            UseBackgroundWorker = true;
            FollowUserDirection = true;
            ConsiderJointPointsAsEndSeedPoints = true;
            // Joint points are also used as start seed points by default.
            ConsiderJointPointsAsStartSeedPoints = true;
            ForceFirstSegmentToStartDirection = false;
            ForceLastSegmentToEndDirection = false;
            // With the background worker on and this false, the caller does not block waiting for
            // the worker thread by default.
            WaitTillWorkerThreadCompletes = false;
            PreventWireOverlap = true;
            ProvideSpaceForUnconnectedTerminals = true;
        }
        #endregion
    }
}
