/*
 * Gives a GetMatrixElements node its diagram view model, keeping the inherited growable glyph
 * behavior and adding only its own foreground icon.
 */
namespace NationalInstruments.VI.Design
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.VI.SourceModel;
    using NationalInstruments.VI.Resources;

    public class GetMatrixElementsViewModel : GrowableNodeGlyphsViewModel<GetMatrixElements>
    {
        public GetMatrixElementsViewModel(GetMatrixElements element) : base(element)
        {
        }

        /// <summary>
        /// A new ResourceUri is built on each read and is layered over the shared grow-node
        /// background.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(
            typeof(VIModelResources),
            "Design/Resources/GetMatrixElements");
    }
}
