using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Implements the view model for the <see cref="BuildIndexAndBundleClusterArray"/> class.
    /// </summary>
    public class BuildIndexAndBundleClusterArrayViewModel : GrowableNodeGlyphsViewModel<BuildIndexAndBundleClusterArray>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BuildIndexAndBundleClusterArrayViewModel"/> class.
        /// </summary>
        /// <param name="element">The element being viewed.</param>
        public BuildIndexAndBundleClusterArrayViewModel(BuildIndexAndBundleClusterArray element)
            : base(element)
        {
        }
        /// <summary>
        /// Gets the foreground URI.
        /// </summary>
        /// <value>The foreground URI.</value>
        protected override ResourceUri ForegroundUri
        {
            // A new resource URI is built on each read, pointing at the
            // BuildIndexAndBundleClusterArray glyph among the resources of the assembly that holds
            // MocCommonResource; the growable base class draws it as the node's foreground icon.
            get { return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/BuildIndexAndBundleClusterArray"); }
        }
    }
}
