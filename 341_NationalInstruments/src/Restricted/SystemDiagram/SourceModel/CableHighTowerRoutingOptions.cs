namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Class for managing high tower router options specific to cable.
    /// </summary>
    internal class CableHighTowerRoutingOptions : HighTowerOptions
    {
        /// <summary>
        /// Gets or sets a value indicating whether a small routing to create seed points around the source.
        /// </summary>
        internal bool CreateSourceSeedPointsAroundSource { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a small routing to create seed points around the destination.
        /// </summary>
        internal bool CreateDestinationSeedPointsAroundDestination { get; set; }

        /// <summary>
        /// Initializes to default values
        /// </summary>
        protected override void InitializeToDefaults()
        {
            // The base defaults are applied first, and then both cable seed-point options are
            // turned on by default.
            base.InitializeToDefaults();
            this.CreateSourceSeedPointsAroundSource = true;
            this.CreateDestinationSeedPointsAroundDestination = true;
        }
    }
}
