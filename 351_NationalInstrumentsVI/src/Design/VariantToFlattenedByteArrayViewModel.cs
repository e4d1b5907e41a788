using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model managing the visual representation of the <see cref="VariantToFlattenedByteArray"/> node.
    /// </summary>
    public sealed class VariantToFlattenedByteArrayViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructs a <see cref="VariantToFlattenedByteArrayViewModel"/>.
        /// </summary>
        /// <param name="element">The node element this view model manages.</param>
        public VariantToFlattenedByteArrayViewModel(VariantToFlattenedByteArray element)
            :
            base(element)
        {
        }

        /// <summary>
        /// An icon resource representing what kind of node this is.
        /// </summary>
        protected override ResourceUri ForegroundUri =>
            new ResourceUri(typeof(VIModelResources), @"Design/Resources/VariantToFlattenedByteArray");
    }
}
