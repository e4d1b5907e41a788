using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Controls;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class that derives from NodeViewModel for GetControlValue
    /// </summary>
    public sealed class GetControlValueViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetControlValueViewModel"/> class.
        /// </summary>
        /// <param name="element">Reference to the model.</param>
        public GetControlValueViewModel(GetControlValue element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The resource is resolved relative to this view model's own assembly.
                return new ResourceUri(this, "Design/Resources/GetControlValue");
            }
        }
    }
}
