using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Creates view model for single-node appearing with primitive-style on it.
    /// </summary>
    public class ConcatenateStringsViewModel : GrowableNodeGlyphsViewModel<ConcatenateStrings>
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ConcatenateStringsViewModel"/>.
        /// </summary>
        /// <param name="element"><see cref="ConcatenateStrings"/> for which to create a view model.</param>
        public ConcatenateStringsViewModel(ConcatenateStrings element) : base(element)
        {

        }

        /// <summary>
        /// Gets the <see cref="ResourceUri"/> of the image to display in this view model.
        /// Specifies the resource for the causing colored light at the center of the
        /// node's block diagram glyph.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ConcatenateStrings");

        /// <summary>
        /// Gets the <see cref="ResourceUri"/> of the image to display in this view model.
        /// Specifies the resource for the causing colored light at the background of the
        /// node's block diagram glyph.
        /// </summary>
        protected override ResourceUri BackgroundUri => new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_PrimitiveRectangle_40x10");
    }
}
