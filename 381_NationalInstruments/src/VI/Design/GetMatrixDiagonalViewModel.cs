using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A view model for the GetMatrixDiagonal primitive.
    /// </summary>
    public class GetMatrixDiagonalViewModel : GrowableNodeGlyphsViewModel<GetMatrixDiagonal>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetMatrixDiagonalViewModel"/> class.
        /// </summary>
        /// <param name="element">The view element.</param>
        public GetMatrixDiagonalViewModel(GetMatrixDiagonal element) : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            // The foreground glyph is loaded from the VI model resources, and the growable base
            // class draws it over the node.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/GetMatrixDiagonal"); }
        }
    }
}
