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
    /// The <see cref="TDMSReadViewModel" /> class is the view model for the <see cref="TDMSRead"/> model.
    /// </summary>
    public sealed class TDMSReadViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TDMSReadViewModel"/> class.
        /// </summary>
        public TDMSReadViewModel(TdmsRead element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSRead");
    }
}
