using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A view model that represents a node where the user can interactively set the matrix elements for the input array.
    /// </summary>
    public class SetMatrixElementsViewModel : GrowableNodeGlyphsViewModel<SetMatrixElements>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetMatrixElementsViewModel"/> class.
        /// </summary>
        public SetMatrixElementsViewModel(SetMatrixElements element):base(element)
        {}

        /// <summary>
        /// Gets a URI that represents the resource which provides the foreground image.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/SetMatrixElements");
    }
}
