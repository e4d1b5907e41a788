using System.Windows.Controls;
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
    /// Implements the view model for the <see cref="ConcatenateStrings"/> class.
    /// </summary>
    public class ConcatenateStringsViewModel : GrowableNodeGlyphsViewModel<ConcatenateStrings>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConcatenateStringsViewModel"/> class.
        /// </summary>
        /// <param name="element">The element being viewed.</param>
        public ConcatenateStringsViewModel(ConcatenateStrings element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the foreground URI.
        /// </summary>
        /// <value>The foreground URI.</value>
        protected override ResourceUri ForegroundUri
        {
            // The ConcatenateStrings glyph is looked up in the assembly that holds
            // MocCommonResource, and the growable base class uses it as the foreground image for
            // the node.
            get { return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ConcatenateStrings"); }
        }
    }
}
