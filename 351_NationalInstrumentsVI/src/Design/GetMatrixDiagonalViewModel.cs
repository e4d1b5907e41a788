/*
 * Gives a GetMatrixDiagonal node its diagram view model, keeping the inherited growable glyph
 * behavior and adding only its own foreground icon.
 */
namespace NationalInstruments.VI.Design
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.VI.SourceModel;
    using NationalInstruments.VI.Resources;

    public class GetMatrixDiagonalViewModel : GrowableNodeGlyphsViewModel<GetMatrixDiagonal>
    {
        public GetMatrixDiagonalViewModel(GetMatrixDiagonal element) : base(element)
        {
        }

        /// <summary>
        /// The base IconData draws this image on top of the stock grow-node background.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(
            typeof(VIModelResources),
            "Design/Resources/GetMatrixDiagonal");
    }
}
