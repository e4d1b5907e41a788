/*
 * Exported provider that reports whether a counter input or digital input datasheet supports a
 * digital filter, and creates the DigitalFilterModel for an element.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IDigitalFilterModelProvider))]
    internal class DigitalFilterModelProvider : IDigitalFilterModelProvider
    {
        public bool IsSupported(IDatasheet datasheet)
        {
            // Counter input is tested before digital input, so a datasheet implementing both
            // interfaces is answered by its counter flag. Any other datasheet gives false.
            if (datasheet is ICounterInputDatasheet counterInputDatasheet)
            {
                return counterInputDatasheet.SupportsDigitalFilter;
            }
            else if (datasheet is IDigitalInputDatasheet digitalInputDatasheet)
            {
                return digitalInputDatasheet.SupportsDigitalFilter;
            }
            return false;
        }

        public DigitalFilterModel CreateModel(IElementCreateInfo info)
        {
            return DigitalFilterModel.Create(info);
        }
    }
}
