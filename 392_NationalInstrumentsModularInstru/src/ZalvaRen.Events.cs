namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the NI-DCPower SequenceEngineDoneEvent event.
    /// </summary>
    public sealed class DCPowerOutputSequenceEngineDoneEventPulse : DCPowerSubObject
    {
        /// <summary>
        /// Holds only the session and channel string; polarity and width are kept in the driver,
        /// not in this object.
        /// </summary>
        internal DCPowerOutputSequenceEngineDoneEventPulse(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }

        /// <summary>Configures the polarity of the NI-DCPower Event pulses.</summary>
        public DCPowerPulsePolarity Polarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Polarity reads and writes use ChannelString, unlike the OutputBehavior and
                    // toggle InitialState properties, which use an empty or omitted channel.
                    return (DCPowerPulsePolarity)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SequenceEngineDoneEventPulsePolarity, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SequenceEngineDoneEventPulsePolarity, ChannelString, (int)value);
                }
            }
        }
        
        /// <summary>Configures the width in seconds of the NI-DCPower Event pulses.</summary>
        /// <value>
        /// <para>
        /// Unit: seconds
        /// </para>
        /// </value>
        public NationalInstruments.PrecisionTimeSpan Width
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver stores width as a double in seconds; it is wrapped in a
                    // PrecisionTimeSpan on read, so a stored 0.001 reads back as a span of one
                    // millisecond.
                    return new NationalInstruments.PrecisionTimeSpan(Session.Properties.GetDouble(Internal.DCPowerPropertyId.SequenceEngineDoneEventPulseWidth, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // TotalSeconds turns the span into the driver's seconds, so 2 ms is written as
                    // 0.002; the value is not range-checked here.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.SequenceEngineDoneEventPulseWidth, ChannelString, value.TotalSeconds);
                }
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the NI-DCPower SequenceIterationCompleteEvent event.
    /// </summary>
    public sealed class DCPowerOutputSequenceIterationCompleteEventPulse : DCPowerSubObject
    {
        internal DCPowerOutputSequenceIterationCompleteEventPulse(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }

        /// <summary>Configures the polarity of the NI-DCPower Event pulses.</summary>
        public DCPowerPulsePolarity Polarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The polarity is read for this channel string and cast to the enum type.
                    return (DCPowerPulsePolarity)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SequenceIterationCompleteEventPulsePolarity, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SequenceIterationCompleteEventPulsePolarity, ChannelString, (int)value);
                }
            }
        }
        
        /// <summary>Configures the width in seconds of the NI-DCPower Event pulses.</summary>
        /// <value>
        /// <para>
        /// Unit: seconds
        /// </para>
        /// </value>
        public NationalInstruments.PrecisionTimeSpan Width
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Seconds from the driver become a PrecisionTimeSpan on read.
                    return new NationalInstruments.PrecisionTimeSpan(Session.Properties.GetDouble(Internal.DCPowerPropertyId.SequenceIterationCompleteEventPulseWidth, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The span is written as TotalSeconds; 500 µs goes to the driver as 0.0005.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.SequenceIterationCompleteEventPulseWidth, ChannelString, value.TotalSeconds);
                }
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the SourceCompleteEvent event.
    /// </summary>
    public sealed class DCPowerOutputSourceCompleteEventPulse : DCPowerSubObject
    {
        internal DCPowerOutputSourceCompleteEventPulse(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }

        /// <summary>Configures the polarity of the NI-DCPower Event pulses.</summary>
        public DCPowerPulsePolarity Polarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Read for this channel string, then cast to the pulse polarity enum.
                    return (DCPowerPulsePolarity)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SourceCompleteEventPulsePolarity, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SourceCompleteEventPulsePolarity, ChannelString, (int)value);
                }
            }
        }
        
        /// <summary>Configures the width in seconds of the NI-DCPower Event pulses.</summary>
        /// <value>
        /// <para>
        /// Unit: seconds
        /// </para>
        /// </value>
        public NationalInstruments.PrecisionTimeSpan Width
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Width is stored in seconds and wrapped in a PrecisionTimeSpan on read.
                    return new NationalInstruments.PrecisionTimeSpan(Session.Properties.GetDouble(Internal.DCPowerPropertyId.SourceCompleteEventPulseWidth, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // TotalSeconds is written, so the driver always gets seconds whatever unit the
                    // span was made from.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.SourceCompleteEventPulseWidth, ChannelString, value.TotalSeconds);
                }
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the NI-DCPower SequenceEngineDoneEvent event.
    /// </summary>
    public sealed class DCPowerOutputSequenceEngineDoneEventToggle : DCPowerSubObject
    {
        internal DCPowerOutputSequenceEngineDoneEventToggle(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }
        
        /// <summary>Configures the initial state of the NI-DCPower Event you specify with the Events Configuration property. Refer the the NI-DCPower Help file for more details.</summary>
        public DCPowerEventToggleInitialState InitialState
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Reads with string.Empty as the channel, not this object's ChannelString.
                    return (DCPowerEventToggleInitialState)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SequenceEngineDoneEventToggleInitialState, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        // The write has no channel argument, so the stored channel string is not
                        // used for InitialState.
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SequenceEngineDoneEventToggleInitialState, (int)value);
                }
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the NI-DCPower SequenceIterationCompleteEvent event.
    /// </summary>
    public sealed class DCPowerOutputSequenceIterationCompleteEventToggle : DCPowerSubObject
    {
        internal DCPowerOutputSequenceIterationCompleteEventToggle(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }
        
        /// <summary>Configures the initial state of the NI-DCPower Event you specify with the Events Configuration property. Refer the the NI-DCPower Help file for more details.</summary>
        public DCPowerEventToggleInitialState InitialState
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // string.Empty is passed as the channel, not this object's ChannelString.
                    return (DCPowerEventToggleInitialState)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SequenceIterationCompleteEventToggleInitialState, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        // No channel argument is given, matching the getter's choice not to use
                        // ChannelString.
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SequenceIterationCompleteEventToggleInitialState, (int)value);
                }
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the SourceCompleteEvent event.
    /// </summary>
    public sealed class DCPowerOutputSourceCompleteEventToggle : DCPowerSubObject
    {
        internal DCPowerOutputSourceCompleteEventToggle(ZalvaRen session, string channelString) : base(session, channelString)
        {
        }
        
        /// <summary>Configures the initial state of the NI-DCPower Event you specify with the Events Configuration property. Refer the the NI-DCPower Help file for more details.</summary>
        public DCPowerEventToggleInitialState InitialState
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The read uses string.Empty for the channel rather than ChannelString.
                    return (DCPowerEventToggleInitialState)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SourceCompleteEventToggleInitialState, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        // Written without a channel argument, like the other toggle InitialState
                        // setters.
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SourceCompleteEventToggleInitialState, (int)value);
                }
            }
        }
    }
}
