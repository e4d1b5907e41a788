using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// A HighTower router that sets the desired options for a system designer diagram.
    /// </summary>
    public class SystemDiagramCableWireRouter : HightowerRouter
    {
        /// <summary>
        /// Initializes a new instance of the SystemDiagramCableWireRouter class.
        /// </summary>
        public SystemDiagramCableWireRouter()
        {
            // Runs after the base constructor has created Options through CreateRoutingOptions, so
            // the cable options type gets these defaults.
            ResetToDefaults(Options);
        }

        /// <summary>
        /// Creates the routing options.
        /// </summary>
        protected override void CreateRoutingOptions()
        {
            Options = new CableHighTowerRoutingOptions();
        }

        /// <summary>
        /// Reset the default options.
        /// </summary>
        public override void ResetToDefaults(HighTowerOptions options)
        {
            base.ResetToDefaults(options);

            options.WireHorizontalCushion = 3;
            options.WireVerticalCushion = 3;
            options.SnapWiresToGrid = false;
            options.SnapTunnelsToGrid = false;
            options.BendCost = 120;
            options.UseBackgroundWorker = false;
            options.FollowUserDirection = true;
            // Block cushions and whisker distances are two grid cells; with a 10 by 10 grid they
            // become 20.
            options.BlockHorizontalCushion = (int)options.GridSize.Width * 2;
            options.BlockVerticalCushion = (int)options.GridSize.Height * 2;
            // Time limits are kept short and no background worker is used, so routing finishes on
            // the calling thread during live edits.
            options.MaxTimeToRun = 200;
            options.MaxTimeDuringCleanUp = 100;
            options.MaxTimeDuringLive = 30;
            options.ValidateDiagramsOnInitialize = false;
            options.WhiskerDistanceX = options.GridSize.Width * 2;
            options.WhiskerDistanceY = options.GridSize.Height * 2;
            
            // All wires from one port leave from the same seed point rather than spreading out.
            options.RouteOnlyToSeedPoints = true; //set to true so 1 to many ports start all connections from the same place
            options.RouteEvenIfDestinationsOverlap = true; //allow destinations to start next to each other

            // Seed placement around ports applies only when the options are the cable type; other
            // option objects get just the shared settings.
            var cableOptions = options as CableHighTowerRoutingOptions;
            if (cableOptions != null)
            {
                cableOptions.CreateSourceSeedPointsAroundSource = true;
                cableOptions.CreateDestinationSeedPointsAroundDestination = true;
            }
        }
    }
}
