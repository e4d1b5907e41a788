/*
 * Exported through MEF as an IFilterModelProvider, this provider ties the Butterworth filter value
 * to ButterworthFilterModel. Support comes from the inherited C Series check: base support, at
 * least one filter response in the datasheet, and an input model that is not an edge counter
 * input.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>
    /// Specifies the hardware/driver level behaviors for a DAQmx-defined Butterworth filtering.
    /// </summary>
    [Export(typeof(IFilterModelProvider))]
    internal sealed class ButterworthFilterModelProvider : CSeriesDigitalLowpassFilterModelProvider
    {
        /// <inheritdoc />
        protected override IEnumerable<Filter> SupportedFilterTypes
        {
            // Butterworth is the only filter in this freshly built list.
            get { return new List<Filter> { Filter.Butterworth }; }
        }

        /// <inheritdoc />
        public override FilterModel CreateModel(IElementCreateInfo info)
        {
            // The factory constructs the model and calls Initialize(info) before returning it.
            return ButterworthFilterModel.Create(info);
        }
    }
}
