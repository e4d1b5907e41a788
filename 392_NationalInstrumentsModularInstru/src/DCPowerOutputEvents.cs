using System;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Wrapped NI-DCPower configuration functions.
    /// Should not be used except through the ZalvaRen.Config object.
    /// </summary>
    public sealed class DCPowerOutputEvents : DCPowerSubObject
    {
        /// <summary>
        /// All six event objects are built once in the constructor and never reassigned, so each
        /// getter returns the same instance for the life of this object.
        /// </summary>
        private DCPowerOutputSourceCompleteEvent _sourceCompleteEvent;
        private DCPowerOutputMeasureCompleteEvent _measureCompleteEvent;
        private DCPowerOutputSequenceIterationCompleteEvent _sequenceIterationCompleteEvent;
        private DCPowerOutputSequenceEngineDoneEvent _sequenceEngineDoneEvent;
        private DCPowerOutputPulseCompleteEvent _pulseCompleteEvent;
        private DCPowerOutputReadyForPulseTriggerEvent _readyForPulseTriggerEvent;

        /// <summary>
        /// Each event object gets the same session and channel string, so they all address the same
        /// output channels as this object.
        /// </summary>
        internal DCPowerOutputEvents(ZalvaRen session, String channelString)
            : base(session, channelString)
        {
            // The event objects are created eagerly here, which is why the getters below need no
            // lock or null check.
            _sourceCompleteEvent = new DCPowerOutputSourceCompleteEvent(session, channelString);
            _measureCompleteEvent = new DCPowerOutputMeasureCompleteEvent(session, channelString);
            _sequenceIterationCompleteEvent = new DCPowerOutputSequenceIterationCompleteEvent(session, channelString);
            _sequenceEngineDoneEvent = new DCPowerOutputSequenceEngineDoneEvent(session, channelString);
            _pulseCompleteEvent = new DCPowerOutputPulseCompleteEvent(session, channelString);
            _readyForPulseTriggerEvent = new DCPowerOutputReadyForPulseTriggerEvent(session, channelString);
        }

        /// <summary>
        /// Gets the Source Complete event.
        /// This event is generated when the device has completed the Source operation.
        /// </summary>
        public DCPowerOutputSourceCompleteEvent SourceCompleteEvent
        {
            get
            {
                // No lock is taken because only a field reference is returned; any locking is done
                // inside the event object itself.
                return _sourceCompleteEvent;
            }
        }

        /// <summary>
        /// Configures a Measure event.
        /// </summary>
        public DCPowerOutputMeasureCompleteEvent MeasureCompleteEvent
        {
            get
            {
                return _measureCompleteEvent;
            }
        }

        /// <summary>
        /// Enables the end of pulse event.
        /// </summary>
        public DCPowerOutputPulseCompleteEvent PulseCompleteEvent
        {
            get
            {
                return _pulseCompleteEvent;
            }
        }

        /// <summary>
        /// Enables the ready for pulse trigger event.
        /// </summary>
        public DCPowerOutputReadyForPulseTriggerEvent ReadyForPulseTriggerEvent
        {
            get
            {
                return _readyForPulseTriggerEvent;
            }
        }

        /// <summary>
        /// Enables exporting of the Sequence Iteration Complete signal to the specified terminal.
        /// </summary>
        public DCPowerOutputSequenceIterationCompleteEvent SequenceIterationCompleteEvent
        {
            get
            {
                return _sequenceIterationCompleteEvent;
            }
        }

        /// <summary>
        /// Enables exporting of the Sequence Engine Done signal to the specified terminal.
        /// </summary>
        public DCPowerOutputSequenceEngineDoneEvent SequenceEngineDoneEvent
        {
            get
            {
                return _sequenceEngineDoneEvent;
            }
        }
    }
}
