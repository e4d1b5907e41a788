using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Implements the viewmodel for the <see cref="DecimateArray"/> class.
    /// </summary>
    public class DecimateArrayViewModel : GrowableNodeGlyphsViewModel<DecimateArray>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DecimateArrayViewModel"/> class.
        /// </summary>
        /// <param name="element">The element being viewed.</param>
        public DecimateArrayViewModel(DecimateArray element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the foreground URI.
        /// </summary>
        /// <value>The foreground URI.</value>
        protected override ResourceUri ForegroundUri
        {
            // The DecimateArray glyph is looked up in the assembly that holds MocCommonResource,
            // and the growable base class uses it as the node's foreground image.
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/DecimateArray"); }
        }
    }
}
