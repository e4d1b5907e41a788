#nullable disable
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Cable specific routing options
    /// </summary>
    internal sealed class CableHightowerRoutingOptions : NationalInstruments.SourceModel.HighTowerOptions
    {
        #region Properties

        /// <summary>
        /// If true we will create seed points around the source terminal in addition to seed point on the terminal face
        /// </summary>
        internal bool CreateSourceSeedPointsAroundSource { get; set; }

        /// <summary>
        /// If true we will create seed points around the destination terminal in addition to seed point on the terminal face
        /// </summary>
        internal bool CreateDestinationSeedPointsAroundDestination { get; set; }

        #endregion Properties

        /// <summary>
        /// Set all the default values of all the options to the fields value.
        /// </summary>
        protected override void InitializeToDefaults()
        {
            // The base defaults are set first, then the cable options are enabled.
            base.InitializeToDefaults();
            // Both ends create the surrounding seed points unless a caller turns them off. The
            // algorithm also treats missing options as enabled.
            CreateSourceSeedPointsAroundSource = true;
            CreateDestinationSeedPointsAroundDestination = true;
        }
    }
}
