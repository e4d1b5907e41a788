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
    /// The <see cref="TDMSDefragmentViewModel" /> class is the view model for the <see cref="TDMSDefragment"/> model.
    /// </summary>
    public sealed class TDMSDefragmentViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TDMSDefragmentViewModel"/> class.
        /// </summary>
        public TDMSDefragmentViewModel(TdmsDefragment element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSDefragment");
    }
}
