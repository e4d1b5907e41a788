using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The View Model of a <see cref="CallChain"/>
    /// </summary>
    public class CallChainViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CallChainViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public CallChainViewModel(CallChain element) 
            : base((Node)element)
        {
        }

        /// <summary>
        /// Gets the foreground URI.
        /// </summary>
        /// <value>The foreground URI.</value>
        protected override ResourceUri ForegroundUri
        {
            // The path resolves against the assembly holding MocCommonResource, so the CallChain
            // glyph must be embedded there under this exact resource path for the node to show its
            // icon.
            get { return new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/CallChain"); }
        }
    }
}
