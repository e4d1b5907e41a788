namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the NI-DCPower SequenceEngineDoneEvent event.
    /// </summary>
    public sealed class DCPowerOutputSequenceEngineDoneEvent : DCPowerSubObject
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every read of Pulse returns the
        /// same instance bound to this session and channel string.
        /// </summary>
        private DCPowerOutputSequenceEngineDoneEventPulse _pulse;
        /// <summary>
        /// Created in the constructor like the pulse object, but the Toggle setter can swap it
        /// later, so callers should not assume the instance stays the same.
        /// </summary>
        private DCPowerOutputSequenceEngineDoneEventToggle _toggle;
        
        /// <summary>
        /// Both child objects get the same session and channel string as this object, so their
        /// property reads and writes target the same channel(s) as the parent.
        /// </summary>
        internal DCPowerOutputSequenceEngineDoneEvent(ZalvaRen session, string channelString) : base(session, channelString)
        {
            _pulse = new DCPowerOutputSequenceEngineDoneEventPulse(session, channelString);
            _toggle = new DCPowerOutputSequenceEngineDoneEventToggle(session, channelString);
        }
        
        /// <summary>Gets or sets the terminal to export one of the NI-DCPower Events.</summary>
        public DCPowerSequenceEngineDoneEventOutputTerminal OutputTerminal
        {
            get
            {
                // Every driver access in these wrappers takes the session lock for its duration,
                // so one property read or write cannot interleave with another thread's call on
                // the same session.
                using (Session.Utility.Lock())
                {
                    // The driver returns the terminal as a string, and FromString turns it into
                    // the typed terminal; the setter writes the OutputTerminal string back, so a
                    // read after a write goes through the same conversion.
                    return DCPowerSequenceEngineDoneEventOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.SequenceEngineDoneEventOutputTerminal, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The null check runs inside the lock and before the driver write, so a null
                    // value throws and leaves the driver setting unchanged.
                    Internal.DCPowerParameterCheck.ValidateNotNull(value, "OutputTerminal");
                    Session.Properties.SetString(Internal.DCPowerPropertyId.SequenceEngineDoneEventOutputTerminal, ChannelString, value.OutputTerminal);
                }
            }
        }
        
        /// <summary>Gets a sub object type</summary>
        public DCPowerOutputSequenceEngineDoneEventPulse Pulse
        {
            // There is no setter, so the pulse object made in the constructor is the only one this
            // wrapper ever returns.
            get
            {
                return _pulse;
            }
        }
        
        /// <summary>Configures whether the NI-DCPower Event you specify with the Events Configuration property is pulse or toggle. Refer the the NI-DCPower Help file for more details.</summary>
        public DCPowerEventOutputBehavior OutputBehavior
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The read passes string.Empty as the channel argument instead of
                    // ChannelString, so it does not use this object's channel string.
                    return (DCPowerEventOutputBehavior)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SequenceEngineDoneEventOutputBehavior, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        // The write takes no channel argument at all, unlike OutputTerminal, so it
                        // does not carry this object's channel string.
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SequenceEngineDoneEventOutputBehavior, (int)value);
                }
            }
        }
        
        /// <summary>Gets a sub object type</summary>
        public DCPowerOutputSequenceEngineDoneEventToggle Toggle
        {
            get
            {
                return _toggle;
            }
            // Assigning here only replaces the object this wrapper returns; no driver property is
            // written, and a null assignment is stored as it is.
            set
            {
                _toggle = value;
            }
        }
        
        /// <summary>Waits until the NI-DCPower Event represented by the configured event ID is sent by the session. Refer to the NI-DCPower Help file for more details.</summary>
        public void WaitForEvent(NationalInstruments.PrecisionTimeSpan timeout)
        {
            // The lock is held for the whole wait, so other calls on this session that take the
            // same lock block until the wait returns or times out.
            using (Session.Utility.Lock())
            {
                // The numeric identifier passed here is the only thing that sets this wait apart
                // from the other event classes' waits; the timeout goes to the driver as a count
                // of seconds from TotalSeconds.
                Session.Impl.WaitForEvent(ChannelString, 1033, timeout.TotalSeconds);
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the NI-DCPower SequenceIterationCompleteEvent event.
    /// </summary>
    public sealed class DCPowerOutputSequenceIterationCompleteEvent : DCPowerSubObject
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so Pulse always returns this
        /// instance.
        /// </summary>
        private DCPowerOutputSequenceIterationCompleteEventPulse _pulse;
        /// <summary>
        /// Set in the constructor, but the public Toggle setter can replace it without any driver
        /// call.
        /// </summary>
        private DCPowerOutputSequenceIterationCompleteEventToggle _toggle;
        
        /// <summary>
        /// Children share this session and channel string, so their settings go to the same
        /// channel(s).
        /// </summary>
        internal DCPowerOutputSequenceIterationCompleteEvent(ZalvaRen session, string channelString) : base(session, channelString)
        {
            _pulse = new DCPowerOutputSequenceIterationCompleteEventPulse(session, channelString);
            _toggle = new DCPowerOutputSequenceIterationCompleteEventToggle(session, channelString);
        }
        
        /// <summary>Gets or sets the terminal to export one of the NI-DCPower Events.</summary>
        public DCPowerSequenceIterationCompleteEventOutputTerminal OutputTerminal
        {
            get
            {
                // The getter holds the session lock only while the driver string is read and
                // converted.
                using (Session.Utility.Lock())
                {
                    // FromString turns the driver string into the typed terminal; the setter
                    // writes the OutputTerminal string, which keeps reads and writes in the same
                    // form.
                    return DCPowerSequenceIterationCompleteEventOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.SequenceIterationCompleteEventOutputTerminal, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // A null value throws here, inside the lock and before the driver is touched.
                    Internal.DCPowerParameterCheck.ValidateNotNull(value, "OutputTerminal");
                    Session.Properties.SetString(Internal.DCPowerPropertyId.SequenceIterationCompleteEventOutputTerminal, ChannelString, value.OutputTerminal);
                }
            }
        }
        
        /// <summary>Gets a sub object type</summary>
        public DCPowerOutputSequenceIterationCompleteEventPulse Pulse
        {
            get
            {
                return _pulse;
            }
        }
        
        /// <summary>Configures whether the NI-DCPower Event you specify with the Events Configuration property is pulse or toggle. Refer the the NI-DCPower Help file for more details.</summary>
        public DCPowerEventOutputBehavior OutputBehavior
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The read passes string.Empty as the channel, not ChannelString, so it does
                    // not depend on which channel this wrapper was built for.
                    return (DCPowerEventOutputBehavior)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SequenceIterationCompleteEventOutputBehavior, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        // This write has no channel argument, so the channel string of this
                        // wrapper is not passed on.
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SequenceIterationCompleteEventOutputBehavior, (int)value);
                }
            }
        }
        
        /// <summary>Gets a sub object type</summary>
        public DCPowerOutputSequenceIterationCompleteEventToggle Toggle
        {
            get
            {
                return _toggle;
            }
            // Replacing the toggle object changes only what this wrapper returns; nothing is sent
            // to the driver.
            set
            {
                _toggle = value;
            }
        }
        
        /// <summary>Waits until the NI-DCPower Event represented by the configured event ID is sent by the session. Refer to the NI-DCPower Help file for more details.</summary>
        public void WaitForEvent(NationalInstruments.PrecisionTimeSpan timeout)
        {
            // The session lock stays taken until the driver wait ends, so other locked calls on
            // this session wait behind it.
            using (Session.Utility.Lock())
            {
                // This identifier differs from the one used by the other event classes, and it
                // alone picks which event is waited for; the timeout is given in seconds.
                Session.Impl.WaitForEvent(ChannelString, 1032, timeout.TotalSeconds);
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the NI-DCPower ShutdownTrigger event.
    /// </summary>
    public sealed class DCPowerOutputShutdownTrigger : DCPowerSubObject
    {
        /// <summary>
        /// Built once in the constructor with the same session and channel string; there is no
        /// setter, so the instance never changes.
        /// </summary>
        private DCPowerOutputDigitalEdgeShutdownTrigger _digitalEdge;
        
        internal DCPowerOutputShutdownTrigger(ZalvaRen session, string channelString) : base(session, channelString)
        {
            _digitalEdge = new DCPowerOutputDigitalEdgeShutdownTrigger(session, channelString);
        }
        
        /// <summary>Gets or sets the type of shutdown trigger you can configure with NI-DCPower.</summary>
        public DCPowerShutdownTriggerType Type
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver hands back an integer, which is cast straight to the enum type,
                    // so a value with no named member still comes back as an enum value.
                    return (DCPowerShutdownTriggerType)Session.Properties.GetEnum(Internal.DCPowerPropertyId.ShutdownTriggerType, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        // The enum is written as its integer value for this channel string; no
                        // range check happens in this wrapper.
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.ShutdownTriggerType, ChannelString, (int)value);
                }
            }
        }
        
        /// <summary>Gets a sub object type</summary>
        public DCPowerOutputDigitalEdgeShutdownTrigger DigitalEdge
        {
            get
            {
                return _digitalEdge;
            }
        }
        
        /// <summary>Sets the Shutdown Trigger Type property to none, which disables triggering.</summary>
        public void Disable()
        {
            // Disabling goes through a driver call rather than writing the Type property here, so
            // any side effects come from that call.
            using (Session.Utility.Lock())
            {
                Session.Impl.DisableShutdownTrigger(ChannelString);
            }
        }
        
        /// <summary>Sends a software edge to the specified channels.</summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // The identifier passed with the channel string picks which trigger receives the
                // software edge; the start and source trigger classes pass different values.
                Session.Impl.SendSoftwareEdgeTrigger(ChannelString, 1118);
            }
        }
        
        /// <summary>Configures a software edge to the specified channels.</summary>
        public void ConfigureSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // This call only configures the software edge; SendSoftwareEdgeTrigger is the call
                // that actually sends an edge.
                Session.Impl.ConfigureSoftwareEdgeShutdownTrigger(ChannelString);
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the NI-DCPower SourceCompleteEvent event.
    /// </summary>
    public sealed class DCPowerOutputSourceCompleteEvent : DCPowerSubObject
    {
        /// <summary>
        /// Created once in the constructor and returned by Pulse with no way to replace it.
        /// </summary>
        private DCPowerOutputSourceCompleteEventPulse _pulse;
        /// <summary>
        /// Created in the constructor, but the Toggle setter can replace it without any driver
        /// call.
        /// </summary>
        private DCPowerOutputSourceCompleteEventToggle _toggle;
        
        internal DCPowerOutputSourceCompleteEvent(ZalvaRen session, string channelString) : base(session, channelString)
        {
            _pulse = new DCPowerOutputSourceCompleteEventPulse(session, channelString);
            _toggle = new DCPowerOutputSourceCompleteEventToggle(session, channelString);
        }
        
        /// <summary>Gets or sets the terminal to export one of the NI-DCPower Events.</summary>
        public DCPowerSourceCompleteEventOutputTerminal OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The terminal is stored in the driver as a string, and FromString maps it
                    // back to the typed value.
                    return DCPowerSourceCompleteEventOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.SourceCompleteEventOutputTerminal, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The null check comes before the driver write, so a null value throws and the
                    // terminal is left as it was.
                    Internal.DCPowerParameterCheck.ValidateNotNull(value, "OutputTerminal");
                    Session.Properties.SetString(Internal.DCPowerPropertyId.SourceCompleteEventOutputTerminal, ChannelString, value.OutputTerminal);
                }
            }
        }
        
        /// <summary>Gets a sub object type</summary>
        public DCPowerOutputSourceCompleteEventPulse Pulse
        {
            get
            {
                return _pulse;
            }
        }
        
        /// <summary>Configures whether the NI-DCPower Event you specify with the Events Configuration property is pulse or toggle. Refer the the NI-DCPower Help file for more details.</summary>
        public DCPowerEventOutputBehavior OutputBehavior
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The read passes string.Empty as the channel, not this object's
                    // ChannelString.
                    return (DCPowerEventOutputBehavior)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SourceCompleteEventOutputBehavior, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        // No channel argument is given, so this write does not use the channel
                        // string of this wrapper.
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SourceCompleteEventOutputBehavior, (int)value);
                }
            }
        }
        
        /// <summary>Gets a sub object type</summary>
        public DCPowerOutputSourceCompleteEventToggle Toggle
        {
            get
            {
                return _toggle;
            }
            // Storing a new object here only changes what Toggle returns; no driver state changes.
            set
            {
                _toggle = value;
            }
        }
        
        /// <summary>Waits until the NI-DCPower Event represented by the configured event ID is sent by the session. Refer to the NI-DCPower Help file for more details.</summary>
        public void WaitForEvent(NationalInstruments.PrecisionTimeSpan timeout)
        {
            // The wait holds the session lock for its full length, up to the timeout.
            using (Session.Utility.Lock())
            {
                // The identifier picks the event to wait for and differs from the other event
                // classes; the timeout is passed in seconds.
                Session.Impl.WaitForEvent(ChannelString, 1030, timeout.TotalSeconds);
            }
        }
    }
    /// Configures the output cutoff of the specified channel(s).
    /// A power-up of the specified channel(s) will reset these properties to default values (set by ZalvaRen initialize, not by ResetDevice).
    public sealed class DCPowerOutputSourceOutputCutoff : DCPowerSubObject
    {
        /// <summary>
        /// The constructor only stores the session and channel name in the base class; all state
        /// lives in the driver and is read or written on each access.
        /// </summary>
        internal DCPowerOutputSourceOutputCutoff(ZalvaRen session, string channelName) : base(session, channelName)
        {
        }
        
        /// <summary>Enables or disables the cutoff configurations on the specified channel.</summary>
        /// <remarks>
        /// <para>
        /// If this property is Disabled, the cutoff configurations continue to be applied to the driver software after value validation in case this property is enabled at a later point.
        /// </para>
        /// <para>
        /// Depending on the hardware, when this property is Enabled, the cutoff configurations are applied to the hardware automatically, or you may need to call the Commit method for the device to apply the cutoff configurations. When this property is Disabled, you do not need to call the Commit method for this property to have any effect.
        /// </para>
        /// </remarks>
        /// <value>
        /// <para>
        /// Default Value: False
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.VoltageOutputLimitHigh">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.VoltageOutputLimitLow">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.VoltageMeasureLimitHigh">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.VoltageMeasureLimitLow">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.CurrentMeasureLimitHigh">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.CurrentMeasureLimitLow">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.VoltageChangeLimitHigh">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.VoltageChangeLimitLow">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.CurrentChangeLimitHigh">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.CurrentChangeLimitLow">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.CurrentOverrangeEnabled">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.Delay">
        /// </seealso>
        public bool Enabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Each access reads the current driver value under the lock; no value is kept
                    // in this object.
                    return Session.Properties.GetBoolean(Internal.DCPowerPropertyId.OutputCutoffEnabled, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Writing false does not clear the limit properties below; they stay set in
                    // the driver.
                    Session.Properties.SetBoolean(Internal.DCPowerPropertyId.OutputCutoffEnabled, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies the VoltageOutputLimitHigh.</summary>
        /// <value>
        /// <para>
        /// Default Value: 20.0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double VoltageOutputLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Each limit property maps one to one onto a driver double property for this
                    // channel string; this wrapper adds no range or ordering check between high
                    // and low.
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageOutputLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value goes to the driver as given, so a low limit above the high limit
                    // is not caught here.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageOutputLimitHigh, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies the VoltageOutputLimitLow.</summary>
        /// <value>
        /// <para>
        /// Default Value: -20.0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double VoltageOutputLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageOutputLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Written without checking it against VoltageOutputLimitHigh.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageOutputLimitLow, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies the VoltageMeasureLimitHigh.</summary>
        /// <value>
        /// <para>
        /// Default Value: 20.0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double VoltageMeasureLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageMeasureLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Same pattern as the output limits: a direct double write for this channel
                    // string under the session lock.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageMeasureLimitHigh, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies the VoltageMeasureLimitLow.</summary>
        /// <value>
        /// <para>
        /// Default Value: ‑20.0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double VoltageMeasureLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageMeasureLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Not compared with VoltageMeasureLimitHigh before writing.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageMeasureLimitLow, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies the CurrentMeasureLimitHigh.</summary>
        /// <value>
        /// <para>
        /// Default Value: 2.0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double CurrentMeasureLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffCurrentMeasureLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Current limits are written as given, with no check here for sign or range.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffCurrentMeasureLimitHigh, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies the CurrentMeasureLimitLow.</summary>
        /// <value>
        /// <para>
        /// Default Value: ‑2.0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double CurrentMeasureLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffCurrentMeasureLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Not checked against CurrentMeasureLimitHigh before writing.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffCurrentMeasureLimitLow, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies the VoltageChangeLimitHigh.</summary>
        /// <value>
        /// <para>
        /// Default Value: 20.0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double VoltageChangeLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageChangeLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The change limits follow the same direct write pattern as the other limit
                    // properties.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageChangeLimitHigh, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies the VoltageChangeLimitLow.</summary>
        /// <value>
        /// <para>
        /// Default Value: -20.0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double VoltageChangeLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageChangeLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // No check here against VoltageChangeLimitHigh.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffVoltageChangeLimitLow, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies the CurrentChangeLimitHigh.</summary>
        /// <value>
        /// <para>
        /// Default Value: 2.0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double CurrentChangeLimitHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffCurrentChangeLimitHigh, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Passed to the driver as given.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffCurrentChangeLimitHigh, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies the CurrentChangeLimitLow.</summary>
        /// <value>
        /// <para>
        /// Default Value: ‑2.0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double CurrentChangeLimitLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffCurrentChangeLimitLow, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Not compared with CurrentChangeLimitHigh before writing.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffCurrentChangeLimitLow, ChannelString, value);
                }
            }
        }
        
        /// <summary>When this property is enabled the device will cutoff if the current measured is greater than the current limits. The current limits are tailored to the selected current range. This not only can protects against overcurrent but also offers better resolution. This property will only have an effect if the Measure Current Range property is in autoranging mode. This property will only have an effect if the Compliance Limit Symmetry property is in symmetric mode.  For an SMU, this will have effect regardless of compliance limit symmetry property. To configure an asymmetric current limit on an SMU, use two NI-DCPower sessions to configure the two current limits individually. This property is not guaranteed to catch all overcurrent events.</summary>
        /// <value>
        /// <para>
        /// Default Value: False
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.CurrentChangeLimitHigh">
        /// </seealso>
        /// <seealso cref="DCPowerOutputSourceOutputCutoff.CurrentChangeLimitLow">
        /// </seealso>
        public bool CurrentOverrangeEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(Internal.DCPowerPropertyId.OutputCutoffCurrentOverrangeEnabled, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // A direct boolean write for this channel string; the conditions for it to
                    // take effect are not checked here.
                    Session.Properties.SetBoolean(Internal.DCPowerPropertyId.OutputCutoffCurrentOverrangeEnabled, ChannelString, value);
                }
            }
        }
        
        /// <summary>Specifies how long the device delays after the Source Complete event before turning off the output. This delay can be used to allow external circuitry to turn off </summary>
        /// <value>
        /// <para>
        /// Minimum Value: 0
        /// </para>
        /// <para>
        /// Default Value: 0
        /// </para>
        /// </value>
        /// <seealso cref="Commit">
        /// </seealso>
        public double Delay
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver stores the delay as a plain double, unlike the pulse Width
                    // properties, which wrap seconds in a PrecisionTimeSpan.
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.OutputCutoffDelay, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // A negative value is passed to the driver as given; the documented minimum of
                    // 0 is not checked in this wrapper.
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.OutputCutoffDelay, ChannelString, value);
                }
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the NI-DCPower SourceTrigger event.
    /// </summary>
    public sealed class DCPowerOutputSourceTrigger : DCPowerSubObject
    {
        /// <summary>
        /// Created once in the constructor with no setter, so DigitalEdge always returns this
        /// instance.
        /// </summary>
        private DCPowerOutputDigitalEdgeSourceTrigger _digitalEdge;
        
        internal DCPowerOutputSourceTrigger(ZalvaRen session, string channelString) : base(session, channelString)
        {
            _digitalEdge = new DCPowerOutputDigitalEdgeSourceTrigger(session, channelString);
        }
        
        /// <summary>Gets or sets the type of source trigger you can configure with NI-DCPower.</summary>
        public DCPowerSourceTriggerType Type
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver integer is cast directly to the enum type.
                    return (DCPowerSourceTriggerType)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SourceTriggerType, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SourceTriggerType, ChannelString, (int)value);
                }
            }
        }
        
        /// <summary>Gets or sets the terminal to export one of the NI-DCPower Events.</summary>
        public DCPowerSourceTriggerExportedOutputTerminal ExportedOutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // FromString turns the driver string into the typed terminal.
                    return DCPowerSourceTriggerExportedOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.ExportedSourceTriggerOutputTerminal, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // A null value throws here before the driver write.
                    Internal.DCPowerParameterCheck.ValidateNotNull(value, "ExportedOutputTerminal");
                    // This setter writes value.ToString(), while the event OutputTerminal setters
                    // write value.OutputTerminal; both send a string to the driver.
                    Session.Properties.SetString(Internal.DCPowerPropertyId.ExportedSourceTriggerOutputTerminal, ChannelString, value.ToString());
                }
            }
        }
        
        /// <summary>Gets a sub object type</summary>
        public DCPowerOutputDigitalEdgeSourceTrigger DigitalEdge
        {
            get
            {
                return _digitalEdge;
            }
        }
        
        /// <summary>Sends a software edge to the specified channels.</summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // The identifier passed with the channel string picks the source trigger; the
                // start and shutdown triggers use other values.
                Session.Impl.SendSoftwareEdgeTrigger(ChannelString, 1035);
            }
        }
        
        /// <summary>Sets the Source Trigger Type property to none, which disables triggering.</summary>
        public void Disable()
        {
            using (Session.Utility.Lock())
            {
                // Disabling goes through a dedicated driver call rather than a Type property
                // write.
                Session.Impl.DisableSourceTrigger(ChannelString);
            }
        }
        
        /// <summary>Configures a software edge to the specified channels.</summary>
        public void ConfigureSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // This only configures the software edge; SendSoftwareEdgeTrigger sends it.
                Session.Impl.ConfigureSoftwareEdgeSourceTrigger(ChannelString);
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the NI-DCPower StartTrigger event.
    /// </summary>
    public sealed class DCPowerOutputStartTrigger : DCPowerSubObject
    {
        /// <summary>
        /// Built once in the constructor and never replaced.
        /// </summary>
        private DCPowerOutputDigitalEdgeStartTrigger _digitalEdge;
        
        internal DCPowerOutputStartTrigger(ZalvaRen session, string channelString) : base(session, channelString)
        {
            _digitalEdge = new DCPowerOutputDigitalEdgeStartTrigger(session, channelString);
        }
        
        /// <summary>Gets the type of start trigger you can configure with NI-DCPower.</summary>
        public DCPowerStartTriggerType Type
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver integer is cast directly to the enum type, with no check that it
                    // names a member.
                    return (DCPowerStartTriggerType)Session.Properties.GetEnum(Internal.DCPowerPropertyId.StartTriggerType, ChannelString);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.StartTriggerType, ChannelString, (int)value);
                }
            }
        }
        
        /// <summary>Gets or sets the terminal to export one of the NI-DCPower Events.</summary>
        public DCPowerStartTriggerExportedOutputTerminal ExportedOutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver string goes through FromString to become the typed terminal.
                    return DCPowerStartTriggerExportedOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.ExportedStartTriggerOutputTerminal, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // A null value throws before anything is written.
                    Internal.DCPowerParameterCheck.ValidateNotNull(value, "ExportedOutputTerminal");
                    // The terminal is written as value.ToString(), the same form used by the
                    // source trigger export.
                    Session.Properties.SetString(Internal.DCPowerPropertyId.ExportedStartTriggerOutputTerminal, ChannelString, value.ToString());
                }
            }
        }
        
        /// <summary>Gets a sub object type</summary>
        public DCPowerOutputDigitalEdgeStartTrigger DigitalEdge
        {
            get
            {
                return _digitalEdge;
            }
        }
        
        /// <summary>Sends a software edge to the specified channels.</summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // This identifier picks the start trigger for the software edge and differs from
                // the values used for source and shutdown triggers.
                Session.Impl.SendSoftwareEdgeTrigger(ChannelString, 1034);
            }
        }
        
        /// <summary>Sets the Start Trigger Type property to none, which disables triggering.</summary>
        public void Disable()
        {
            using (Session.Utility.Lock())
            {
                // Disabling uses a driver call rather than writing the Type property in this
                // wrapper.
                Session.Impl.DisableStartTrigger(ChannelString);
            }
        }
        
        /// <summary>Configures a software edge to the specified channels.</summary>
        public void ConfigureSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // Configures the software edge only; a separate SendSoftwareEdgeTrigger call sends
                // it.
                Session.Impl.ConfigureSoftwareEdgeStartTrigger(ChannelString);
            }
        }
    }
    /// Configures the triggers of the specified channel(s).
    public sealed class DCPowerOutputTriggers : DCPowerSubObject
    {
        /// <summary>
        /// All six trigger objects are created together in the constructor and exposed through
        /// read-only properties, so their instances never change.
        /// </summary>
        private DCPowerOutputStartTrigger _startTrigger;
        private DCPowerOutputSourceTrigger _sourceTrigger;
        private DCPowerOutputMeasureTrigger _measureTrigger;
        private DCPowerOutputSequenceAdvanceTrigger _sequenceAdvanceTrigger;
        private DCPowerOutputPulseTrigger _pulseTrigger;
        private DCPowerOutputShutdownTrigger _shutdownTrigger;
        
        /// <summary>
        /// Every trigger object gets this session and channel string, so all of them target the
        /// same channel(s).
        /// </summary>
        internal DCPowerOutputTriggers(ZalvaRen session, string channelString) : base(session, channelString)
        {
            _startTrigger = new DCPowerOutputStartTrigger(session, channelString);
            _sourceTrigger = new DCPowerOutputSourceTrigger(session, channelString);
            _measureTrigger = new DCPowerOutputMeasureTrigger(session, channelString);
            _sequenceAdvanceTrigger = new DCPowerOutputSequenceAdvanceTrigger(session, channelString);
            _pulseTrigger = new DCPowerOutputPulseTrigger(session, channelString);
            _shutdownTrigger = new DCPowerOutputShutdownTrigger(session, channelString);
        }
        
        /// <summary>Configures the pulse triggering. Configures the triggering affecting the instrument after the Sequence Advance.</summary>
        /// <value>
        /// <para>
        /// Default Value: None
        /// </para>
        /// </value>
        public DCPowerOutputPulseTrigger PulseTrigger
        {
            get
            {
                return _pulseTrigger;
            }
        }
        
        /// <summary>Configures the channel's output triggering. Configures the time right before the instrument turns on the output.</summary>
        /// <value>
        /// <para>
        /// Default Value: None
        /// </para>
        /// </value>
        public DCPowerOutputStartTrigger StartTrigger
        {
            get
            {
                return _startTrigger;
            }
        }
        
        /// <summary>Configures the source trigger. Configures the time right before the instrument changes its source to its specified source value.</summary>
        /// <value>
        /// <para>
        /// Default Value: None
        /// </para>
        /// </value>
        public DCPowerOutputSourceTrigger SourceTrigger
        {
            get
            {
                return _sourceTrigger;
            }
        }
        
        /// <summary>Configures the channel's measure triggering. Configures the time right before the instrument makes a measurement.</summary>
        /// <value>
        /// <para>
        /// Default Value: None
        /// </para>
        /// </value>
        public DCPowerOutputMeasureTrigger MeasureTrigger
        {
            get
            {
                return _measureTrigger;
            }
        }
        
        /// <summary>Configures the sequence advance triggering. Configures the time right before the instrument advances its sequence step.</summary>
        /// <value>
        /// <para>
        /// Default Value: None
        /// </para>
        /// </value>
        public DCPowerOutputSequenceAdvanceTrigger SequenceAdvanceTrigger
        {
            get
            {
                return _sequenceAdvanceTrigger;
            }
        }
        
        /// <summary>Configures the shutdown triggering. Configures the time right before the instrument shuts down the output.</summary>
        /// <value>
        /// <para>
        /// Default Value: None
        /// </para>
        /// </value>
        public DCPowerOutputShutdownTrigger ShutdownTrigger
        {
            get
            {
                return _shutdownTrigger;
            }
        }
    }
    /// <summary>
    /// Sub object instance, which corresponds to individual 'eventId' values that can be configured for the SequenceEngineDoneEvent event.
    /// </summary>
    public sealed class DCPowerSequenceEngineDoneEventToggle : DCPowerSubObject
    {
        /// <summary>
        /// Unlike the channel-bound toggle classes, this constructor passes only the session to the
        /// base class, so no channel string is given.
        /// </summary>
        internal DCPowerSequenceEngineDoneEventToggle(ZalvaRen session) : base(session)
        {
        }
        
        /// <summary>Configures the initial state of the NI-DCPower Event you specify with the Events Configuration property. Refer the the NI-DCPower Help file for more details.</summary>
        public DCPowerEventToggleInitialState InitialState
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Reads with string.Empty as the channel, the same property id used by
                    // DCPowerOutputSequenceEngineDoneEventToggle.
                    return (DCPowerEventToggleInitialState)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SequenceEngineDoneEventToggleInitialState, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                        // Writes the same driver property as the channel-bound toggle class, so a
                        // change through either object shows in both.
                        Session.Properties.SetEnum(Internal.DCPowerPropertyId.SequenceEngineDoneEventToggleInitialState, (int)value);
                }
            }
        }
    }
}
