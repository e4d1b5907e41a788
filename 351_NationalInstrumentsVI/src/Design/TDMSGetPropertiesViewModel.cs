using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The <see cref="TDMSGetPropertiesViewModel" /> class is the view model for the <see cref="TDMSGetProperties"/> model.
    /// </summary>
    public sealed class TDMSGetPropertiesViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TDMSGetPropertiesViewModel"/> class.
        /// </summary>
        public TDMSGetPropertiesViewModel(TdmsGetProperties element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSGetProperties");
    }
}
