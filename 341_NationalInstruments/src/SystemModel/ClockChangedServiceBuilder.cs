/*
 * Registers a property observer for ClockKind content that keeps the stored clock frequency within
 * its configured bounds. When FrequencyInHz is added or changed, the observer compares it with the
 * maximum and minimum frequency, using the symbol defaults when no value is set. It then writes
 * the clamped value back and returns true only when it made a change.
 */
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ClockChangedServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper
                .RegisterService<ISystemModelPropertyObserver, ClockKind>(
                    new ClockSymbolChangedService());
        }

        private class ClockSymbolChangedService : ISystemModelPropertyObserver
        {
            public bool OnAdded(ISystemModelContent content, DynamicPropertySymbol addedProperty, object newValue) =>
                OnValueChanged(content, addedProperty, null, newValue);

            public bool OnValueChanged(ISystemModelContent content, DynamicPropertySymbol updatedProperty, object oldValue, object newValue)
            {
                // Only frequency updates are checked; changing the minimum or maximum alone leaves
                // the current frequency as it is.
                if (updatedProperty == ResourceSymbols.FrequencyInHz)
                {
                    // The stored value is read back instead of using newValue, so the check always
                    // works on what the content currently holds.
                    var currentValue = content.GetValue<double>(ResourceSymbols.FrequencyInHz);
                    var maxFrequency = content.GetValueOrProvidedSymbolDefault<double>(ResourceSymbols.MaximumFrequency);
                    // The maximum is checked first, so it takes precedence: with min 10, max 5 and
                    // a value of 8, the frequency becomes 5.
                    if (currentValue > maxFrequency)
                    {
                        content.SetValue<double>(ResourceSymbols.FrequencyInHz, maxFrequency);
                        return true;
                    }

                    var minFrequency = content.GetValueOrProvidedSymbolDefault<double>(ResourceSymbols.MinimumFrequency);
                    // When the bounds are inverted, the minimum is not applied: with min 10, max 5
                    // and a value of 3, the value stays at 3.
                    if (currentValue < minFrequency && minFrequency <= maxFrequency)
                    {
                        content.SetValue<double>(ResourceSymbols.FrequencyInHz, minFrequency);
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Clearing a property never triggers a frequency adjustment.
            /// </summary>
            public bool OnCleared(ISystemModelContent content, DynamicPropertySymbol clearedProperty, object oldValue) =>
                false;
        }
    }
}
