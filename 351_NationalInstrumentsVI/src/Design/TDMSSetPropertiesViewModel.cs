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
    /// The <see cref="TDMSSetPropertiesViewModel" /> class is the view model for the <see cref="TDMSSetProperties"/> model.
    /// </summary>
    public sealed class TDMSSetPropertiesViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TDMSSetPropertiesViewModel"/> class.
        /// </summary>
        public TDMSSetPropertiesViewModel(TdmsSetProperties element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSSetProperties");
    }
}
