using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Model Element in the diagram representing a Read From Measurement File Node
    /// </summary>
    public sealed class ReadFromMeasurementFileViewModel : NodeViewModel
    {
        /// <summary>
        /// Create the view model
        /// </summary>
        /// <param name="element">Element to supply the view model</param>
        public ReadFromMeasurementFileViewModel(ReadFromMeasurementFile element)
            : base(element)
        {
        }

        /// <summary>
        /// The uri for the foreground of the element
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VI.Resources.VIModelResources), @"Resources/ReadFromMeasurementFile");
    }
}
