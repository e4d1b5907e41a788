using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A view model that represents a node where the user can interactively set the matrix diagonal for the input array.
    /// </summary>
    public class SetMatrixDiagonalViewModel : GrowableNodeGlyphsViewModel<SetMatrixDiagonal>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetMatrixDiagonalViewModel"/> class.
        /// </summary>
        public SetMatrixDiagonalViewModel(SetMatrixDiagonal element) : base(element)
        { }

        /// <summary>
        /// Gets a URI that represents the resource which provides the foreground image.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/SetMatrixDiagonal");
    }
}
