using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Represents the instrument driver event operation as a sub object containing methods of the NI-DCPower instrument driver event operation operation class.
    /// </summary>
    public sealed class DCPowerEvents : DCPowerSubObject
    {
        /// <summary>
        /// Each event object is created once per session in the constructor, and every getter
        /// returns that same instance.
        /// </summary>
        private DCPowerSourceCompleteEvent _sourceCompleteEvent;
        private DCPowerMeasureCompleteEvent _measureCompleteEvent;
        private DCPowerSequenceIterationCompleteEvent _sequenceIterationCompleteEvent;
        private DCPowerSequenceEngineDoneEvent _sequenceEngineDoneEvent;

        private DCPowerPulseCompleteEvent _pulseCompleteEvent;
        private DCPowerReadyForPulseTriggerEvent _readyForPulseTriggerEvent;

        /// <summary>
        /// Builds the instrument driver event operation sub object that belongs to the NI-DCPower instrument driver object.
        /// </summary>
        /// <param name="session">Represents an instance of an NI-DCPower instrument driver session.</param>
        internal DCPowerEvents(ZalvaRen session)
            : base(session)
        {
            // All six event objects are built on the same session as this sub-object, so they
            // share its lock and properties.
            _sourceCompleteEvent = new DCPowerSourceCompleteEvent(session);
            _measureCompleteEvent = new DCPowerMeasureCompleteEvent(session);
            _sequenceIterationCompleteEvent = new DCPowerSequenceIterationCompleteEvent(session);
            _sequenceEngineDoneEvent = new DCPowerSequenceEngineDoneEvent(session);

            _pulseCompleteEvent = new DCPowerPulseCompleteEvent(session);
            _readyForPulseTriggerEvent = new DCPowerReadyForPulseTriggerEvent(session);
        }

        /// <summary>
        /// Represents the behavior of the use of Source Complete Events.
        /// </summary>
        public DCPowerSourceCompleteEvent SourceCompleteEvent
        {
            get
            {
                return _sourceCompleteEvent;
            }
        }

        /// <summary>
        /// Represents the behavior of the use of Measure Complete Events.
        /// </summary>
        public DCPowerMeasureCompleteEvent MeasureCompleteEvent
        {
            get
            {
                return _measureCompleteEvent;
            }
        }

        /// <summary>
        /// Represents the behavior of the use of Pulse Complete Events.
        /// </summary>
        public DCPowerPulseCompleteEvent PulseCompleteEvent
        {
            get
            {
                return _pulseCompleteEvent;
            }
        }

        /// <summary>
        /// Represents the behavior of the use of Ready For Pulse Trigger Events.
        /// </summary>
        public DCPowerReadyForPulseTriggerEvent ReadyForPulseTriggerEvent
        {
            get
            {
                return _readyForPulseTriggerEvent;
            }
        }

        /// <summary>
        /// Represents the behavior of the use of Sequence Iteration Complete Events.
        /// </summary>
        public DCPowerSequenceIterationCompleteEvent SequenceIterationCompleteEvent
        {
            get
            {
                return _sequenceIterationCompleteEvent;
            }
        }

        /// <summary>
        /// Represents the behavior of the use of Sequence Engine Done Events.
        /// </summary>
        public DCPowerSequenceEngineDoneEvent SequenceEngineDoneEvent
        {
            get
            {
                return _sequenceEngineDoneEvent;
            }
        }
    }
}
