using NationalInstruments.Core;
using NationalInstruments.VI.Resources;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a <see cref="VILibrary"/>.
    /// </summary>
    public sealed class VILibraryViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VILibraryViewModel"/> class.
        /// </summary>
        /// <param name="element">The <see cref="VILibrary"/> used to create this viewModel.</param>
        public VILibraryViewModel(VILibrary element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri => new(typeof (VIModelResources), "Design/Resources/VILibrary");
    }
}
