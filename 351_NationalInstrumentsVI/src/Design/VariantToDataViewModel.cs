using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model managing the visual representation of the <see cref="VariantToData"/> node.
    /// </summary>
    public sealed class VariantToDataViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructs a <see cref="VariantToDataViewModel"/>.
        /// </summary>
        /// <param name="element">The node element this view model manages.</param>
        public VariantToDataViewModel(VariantToData element)
            :
            base(element)
        {
        }

        /// <summary>
        /// Gets the icon resource representing what kind of node this is.
        /// </summary>
        protected override ResourceUri ForegroundUri =>
            new ResourceUri(typeof(VIModelResources), @"Design/Resources/VariantToData");
    }
}
