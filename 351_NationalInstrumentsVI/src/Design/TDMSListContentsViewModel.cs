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
    /// The <see cref="TDMSListContentsViewModel" /> class is the view model for the <see cref="TDMSListContents"/> model.
    /// </summary>
    public sealed class TDMSListContentsViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TDMSListContentsViewModel"/> class.
        /// </summary>
        public TDMSListContentsViewModel(TdmsListContents element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSListContents");
    }
}
