/*
 * Keeps a clock's FreqInHz property inside its frequency range. The builder attaches one observer
 * to ClockKind content. That observer treats an added value as a change from null, and writes back
 * the maximum or the minimum whenever the stored value lies outside them.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Services;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// Registers custom project item Kind behavior with the Process.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ClockChangedServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ISystemModelPropertyObserver, ClockKind>(new ClockSymbolChangedService());
        }

        private class ClockSymbolChangedService : ISystemModelPropertyObserver
        {
            /// <inheritdoc/>
            public bool OnAdded(ISystemModelContent content, DynamicPropertySymbol addedProperty, object newValue)
            {
                return OnValueChanged(content, addedProperty, null, newValue);
            }

            /// <inheritdoc/>
            public bool OnValueChanged(ISystemModelContent content, DynamicPropertySymbol updatedProperty, object oldValue, object newValue)
            {
                // Only the frequency symbol is acted on, matched by reference; a change to any
                // other property returns false and leaves the content untouched.
                if (ReferenceEquals(updatedProperty, ResourceSymbols.FreqInHz))
                {
                    // The value is read back from the content instead of using newValue, and each
                    // bound falls back to the symbol's provided default when it is unset.
                    var userValue = content.GetValue<double>(ResourceSymbols.FreqInHz);
                    var maxValue = content.GetValueOrProvidedSymbolDefault<double>(ResourceSymbols.MaximumFrequency);
                    // Example: a stored 150 with a maximum of 100 is replaced by 100 and true is
                    // returned, so the minimum is not checked in that case.
                    if (userValue > maxValue)
                    {
                        content.SetValue(ResourceSymbols.FreqInHz, maxValue);
                        return true;
                    }

                    var minValue = content.GetValueOrProvidedSymbolDefault<double>(ResourceSymbols.MinimumFrequency);
                    if (userValue < minValue)
                    {
                        content.SetValue(ResourceSymbols.FreqInHz, minValue);
                        return true;
                    }
                }

                return false;
            }

            /// <inheritdoc/>
            public bool OnCleared(ISystemModelContent content, DynamicPropertySymbol clearedProperty, object oldValue)
            {
                // Clearing is never corrected; false is returned for every cleared property.
                return false;
            }
        }
    }
}
