/*
 * Exported through MEF as an IFilterModelProvider, this provider ties the Brickwall filter value
 * to BrickwallFilterModel. Support is decided by the inherited C Series check: base support, a
 * datasheet with at least one filter response, and an input model that is not an edge counter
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
    /// Specifies the hardware/driver level behaviors for a DAQmx-defined Brickwall filtering.
    /// </summary>
    [Export(typeof(IFilterModelProvider))]
    internal sealed class BrickwallFilterModelProvider : CSeriesDigitalLowpassFilterModelProvider
    {
        /// <inheritdoc />
        protected override IEnumerable<Filter> SupportedFilterTypes
        {
            // A new one-element list is built on each read, so Brickwall is the only filter this
            // provider answers for.
            get { return new List<Filter> { Filter.Brickwall }; }
        }

        /// <inheritdoc />
        public override FilterModel CreateModel(IElementCreateInfo info)
        {
            // Delegates to the XML factory method, which constructs the model and runs
            // Initialize(info) on it.
            return BrickwallFilterModel.Create(info);
        }
    }
}
