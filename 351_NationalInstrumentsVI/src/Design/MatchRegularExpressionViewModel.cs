using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Match Regular Expression node view model.
    /// </summary>
    public class MatchRegularExpressionViewModel : GrowableNodeGlyphsViewModel<MatchRegularExpression>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatchRegularExpressionViewModel"/> class.
        /// </summary>
        /// <param name="element">The <see cref="MatchRegularExpression"/> model element.</param>
        public MatchRegularExpressionViewModel(MatchRegularExpression element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the foreground resource URI.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The image is resolved from the resource assembly that holds MocCommonResource, so
            // the path is relative to that assembly rather than to this view model's own assembly.
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/MatchRegularExpression"); }
        }
    }
}
