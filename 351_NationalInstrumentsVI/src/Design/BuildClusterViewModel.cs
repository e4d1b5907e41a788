#region Using directives
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Windows;

#endregion

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the BuildCluster node view model.
    /// </summary>
    public class BuildClusterViewModel : GrowableNodeGlyphsViewModel<BuildCluster>
    {
        /// <summary>
        /// Initializes a new instance of the BuildClusterViewModel class.
        /// </summary>
        /// <param name="element">The Build Cluster node.</param>
        public BuildClusterViewModel(BuildCluster element)
            : base(element)
        {
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected override ResourceUri ForegroundUri =>
            new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/BuildCluster");

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected override ResourceUri BackgroundUri =>
            new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_PrimitiveRectangle_40x10");
    }
}
