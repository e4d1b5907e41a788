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
    /// The <see cref="TDMSCloseViewModel" /> class is the view model for the <see cref="TDMSClose"/> model.
    /// </summary>
    public sealed class TDMSCloseViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TDMSCloseViewModel"/> class.
        /// </summary>
        public TDMSCloseViewModel(TdmsClose element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSClose");
    }
}
