using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Implements the view model for the <see cref="BuildCluster"/> class.
    /// </summary>
    public class BuildClusterViewModel : GrowableNodeGlyphsViewModel<BuildCluster>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BuildClusterViewModel"/> class.
        /// </summary>
        /// <param name="element">The element being viewed.</param>
        public BuildClusterViewModel(BuildCluster element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the foreground URI.
        /// </summary>
        /// <value>The foreground URI.</value>
        protected override ResourceUri ForegroundUri
        {
            // A new resource URI is built on each read, pointing at the BuildCluster glyph in the
            // assembly that holds MocCommonResource; the growable base class uses it to draw the
            // node's icon.
            get { return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/BuildCluster"); }
        }
    }
}
