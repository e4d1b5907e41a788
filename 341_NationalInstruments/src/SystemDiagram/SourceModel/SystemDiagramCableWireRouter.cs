using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class is used to create and manage the options for the cable wire routing.
    /// Uses the Hightower's router to route the Cable wires in System Designer Diagram.
    /// </summary>
    internal sealed class SystemDiagramCableWireRouter : HightowerRouter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDiagramCableWireRouter"/> class
        /// </summary>
        public SystemDiagramCableWireRouter()
        {
            // We must default reset here because
            // HightowerRouter base class's constructor doesn't call CreateRouterOptions
            // b/c it is potentially a virtual override and would cause problems for inheritance
            ResetToDefaults(Options);
        }

        /// <inheritdoc />
        protected override void CreateRoutingOptions() => Options = new CableHightowerRoutingOptions();

        /// <inheritdoc />
        public override void ResetToDefaults(HighTowerOptions options)
        {
            base.ResetToDefaults(options);

            // Content Margins
            options.WireHorizontalCushion = 3;
            options.WireVerticalCushion = 3;

            // Wire size and Snap
            // Logic copied from service interface diagram
            options.SnapWiresToGrid = false;
            options.SnapTunnelsToGrid = false;

            // Bend Costs
            options.BendCost = 120;

            // Background Worker
            options.UseBackgroundWorker = false;

            // Hightower Behavior
            options.FollowUserDirection = true;

            // Block Margins
            options.BlockHorizontalCushion = (int)options.GridSize.Width * 2;
            options.BlockVerticalCushion = (int)options.GridSize.Height * 2;

            // Time Limits
            options.MaxTimeToRun = 200;
            // Time limits are 200 for a full route, 100 during cleanup and 30 during live edits.
            options.MaxTimeDuringCleanUp = 100;
            options.MaxTimeDuringLive = 30; // MaxTimeduringResizeLimit not used in xsd generated HighTowerOptions class
            options.ValidateDiagramsOnInitialize = false;

            // Whiskers
            options.WhiskerDistanceX = options.GridSize.Width * 2;
            options.WhiskerDistanceY = options.GridSize.Height * 2;
            options.RouteOnlyToSeedPoints = true;
            options.RouteEvenIfDestinationsOverlap = true;

            // Seed points around source and destination are set only on cable options, which
            // CreateRoutingOptions supplies.
            if (options is CableHightowerRoutingOptions cableOptions)
            {
                cableOptions.CreateSourceSeedPointsAroundSource = true;
                cableOptions.CreateDestinationSeedPointsAroundDestination = true;
            }
        }
    }
}
