/*
 * Holds a device's trigger capabilities as get-only values set once by the internal constructor
 * and read through ITriggerCapabilities. The monitor and standalone driver strategies pass an
 * ITriggerCapabilities, taken from the device capabilities, into WaveformInformation when they
 * build each fetched waveform.
 */
using NationalInstruments.InstrumentFramework.Scope;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// A container for the trigger capabilities defined by the <see cref="ITriggerCapabilities"/> interface
    /// </summary>
    internal sealed class TriggerCapabilities : ITriggerCapabilities
    {
        /// <summary>
        /// Stores each reference as given with no null checks, so the dictionary of sources per
        /// trigger type and the lists stay shared with whoever built them.
        /// </summary>
        internal TriggerCapabilities(
            IReadOnlyDictionary<TriggerType, IList<string>> sourcesForTriggerTypes,
            IList<TriggerCoupling> triggerCouplingsForInputChannel,
            IList<string> digitalTriggerSourcesSupportingRIS,
            ExternalTriggerCapabilities externalTriggerCapabilities,
            bool triggerDelayAddsPostTriggerSamples,
            bool usesRTSI
        )
        {
            SourcesForTriggerTypes = sourcesForTriggerTypes;
            TriggerCouplingsForInputChannel = triggerCouplingsForInputChannel;
            DigitalTriggerSourcesSupportingRIS = digitalTriggerSourcesSupportingRIS;
            ExternalTriggerCapabilities = externalTriggerCapabilities;
            TriggerDelayAddsPostTriggerSamples = triggerDelayAddsPostTriggerSamples;
            UsesRTSI = usesRTSI;
        }

        public IReadOnlyDictionary<TriggerType, IList<string>> SourcesForTriggerTypes { get; }
        public IList<TriggerCoupling> TriggerCouplingsForInputChannel { get; }
        public IList<string> DigitalTriggerSourcesSupportingRIS { get; }
        public ExternalTriggerCapabilities ExternalTriggerCapabilities { get; }
        public bool TriggerDelayAddsPostTriggerSamples { get; }
        public bool UsesRTSI { get; }
    }
}
