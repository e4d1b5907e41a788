using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the main point of design time interaction for <see cref="ScanStringForTokens"/>.
    /// </summary>
    public class ScanStringForTokensViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScanStringForTokensViewModel"/> class.
        /// </summary>
        /// <param name="element">Source model element this class represents.</param>
        public ScanStringForTokensViewModel(ScanStringForTokens element) : base(element)
        {
        }

        /// <summary>
        /// Gets the URI that identifies the unique <see cref="ResourceUri"/>.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Unlike the reshape node's path, this one starts with a slash; the icon is still
                // looked up in the assembly that holds MocCommonResource.
                return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ScanStringForTokens");
            }
        }
    }
}
