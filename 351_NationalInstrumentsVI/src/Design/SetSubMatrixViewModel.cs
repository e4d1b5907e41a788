using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A view model that represents a node where the user can interactively set the SubMatrix for the input array.
    /// </summary>
    public class SetSubMatrixViewModel : GrowableNodeGlyphsViewModel<SetSubMatrix>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetSubMatrixViewModel"/> class.
        /// </summary>
        public SetSubMatrixViewModel(SetSubMatrix element) : base(element)
        { }

        /// <summary>
        /// Gets a URI that represents the resource which provides the foreground image.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/SetSubmatrix");
    }
}
