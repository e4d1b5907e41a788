using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for SpreadsheetStringToArray nodes
    /// </summary>
    public sealed class SpreadsheetStringToArrayViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the SpreadsheetStringToArrayViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public SpreadsheetStringToArrayViewModel(SourceModel.SpreadsheetStringToArray element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // A fresh ResourceUri is created on each read. The path is resolved against
            // VIModelResources and must match the icon resource's location there.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/SpreadsheetStringToArray"); }
        }
    }
}
