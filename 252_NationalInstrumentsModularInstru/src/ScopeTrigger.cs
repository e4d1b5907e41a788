using System;
using System.ComponentModel;
using System.Security;

using Ivi.Driver;
using IviScope = Ivi.Scope;

using NationalInstruments;
using NationalInstruments.ModularInstruments.TelveRex.Internal;


namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents the Trigger functionality for NI-SCOPE.
    /// </summary>
    public sealed class ScopeTrigger : ScopeSubObject, IviScope.IIviScopeTrigger
    {
        /// <summary>
        /// The nine sub-trigger objects are created once per session and share it; the getters hand
        /// out these same instances rather than new ones.
        /// </summary>
        private readonly ScopeReferenceTrigger _scopeReferenceTrigger;
        private readonly ScopeStartTrigger _scopeStartTrigger;
        private readonly ScopeArmReferenceTrigger _scopeArmReferenceTrigger;
        private readonly ScopeAdvanceTrigger _scopeAdvanceTrigger;
        private readonly ScopeEdgeTrigger _scopeEdgeTrigger;
        private readonly ScopeTVTrigger _scopeTVTrigger;
        private readonly ScopeRuntTrigger _scopeRuntTrigger;
        private readonly ScopeGlitchTrigger _scopeGlitchTrigger;
        private readonly ScopeWidthTrigger _scopeWidthTrigger;


        /// <summary>
        /// Every sub-trigger is built from the same session, so settings changed through any of
        /// them act on the one device session this object wraps.
        /// </summary>
        internal ScopeTrigger(TelveRex session)
            : base(session)
        {
            _scopeReferenceTrigger = new ScopeReferenceTrigger(session);
            _scopeStartTrigger = new ScopeStartTrigger(session);
            _scopeArmReferenceTrigger = new ScopeArmReferenceTrigger(session);
            _scopeAdvanceTrigger = new ScopeAdvanceTrigger(session);
            _scopeEdgeTrigger = new ScopeEdgeTrigger(session);
            _scopeTVTrigger = new ScopeTVTrigger(session);
            _scopeRuntTrigger = new ScopeRuntTrigger(session);
            _scopeGlitchTrigger = new ScopeGlitchTrigger(session);
            _scopeWidthTrigger = new ScopeWidthTrigger(session);
        }

        /// <summary>
        /// Gets the Reference Trigger object for this session.
        /// </summary>
        public ScopeReferenceTrigger ReferenceTrigger
        {
            // The disposed check runs before handing out the cached object, so a caller cannot
            // reach a sub-trigger through a closed session even though the instance itself still
            // exists.
            get { Session.ThrowIfDisposed(); return _scopeReferenceTrigger; }
        }

        /// <summary>
        /// Gets the Start Trigger object for this session.
        /// </summary>
        public ScopeStartTrigger StartTrigger
        {
            get { Session.ThrowIfDisposed(); return _scopeStartTrigger; }
        }

        /// <summary>
        /// Gets the ScopeArmReferenceTrigger.
        /// </summary>
        public ScopeArmReferenceTrigger ArmReferenceTrigger
        {
            get { Session.ThrowIfDisposed(); return _scopeArmReferenceTrigger; }
        }

        /// <summary>
        /// Gets the Advance Trigger object for this session.
        /// </summary>
        public ScopeAdvanceTrigger AdvanceTrigger
        {
            get { Session.ThrowIfDisposed(); return _scopeAdvanceTrigger; }
        }

        /// <summary>
        /// Gets the ScopeRuntTrigger.
        /// </summary>
        public ScopeRuntTrigger RuntTrigger
        {
            get { Session.ThrowIfDisposed(); return _scopeRuntTrigger; }
        }

        /// <summary>
        /// Gets the ScopeGlitchTrigger.
        /// </summary>
        public ScopeGlitchTrigger GlitchTrigger
        {
            get { Session.ThrowIfDisposed(); return _scopeGlitchTrigger; }
        }

        /// <summary>
        /// Gets the ScopeWidthTrigger.
        /// </summary>
        public ScopeWidthTrigger WidthTrigger
        {
            get { Session.ThrowIfDisposed(); return _scopeWidthTrigger; }
        }

        /// <summary>
        /// Gets or sets a Boolean that specifies whether the TDC (Timing and Control) Lines, TRIGGER IN (on PXI only),
        /// STARTSCAN  (control for START trigger), and CONVERT*  (control for ARM_REF trigger), are enabled.
        /// The trigger control signals are active low.
        /// </summary>
        public bool TdcEnabled
        {
            get
            {
                // Each property access holds the session lock for the whole read or write, so a
                // get or set is never interleaved with another thread's configure call on the same
                // session.
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(ScopePropertyId.RefTrigTdcEnable);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.RefTrigTdcEnable, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets in ohms the input impedance of an external trigger source connected to the instrument.
        /// This setting defines the impedance presented by the instrument when wired to this source.
        /// </summary>
        public double ExternalTriggerSourceImpedance
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.TriggerImpedance);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.TriggerImpedance, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the amount of time that the instrument waits after START, including SSPWFI delay, and before processing a REF trigger.
        /// </summary>
        public PrecisionTimeSpan StartToReferenceTriggerHoldoff
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The device stores holdoffs as seconds in a double; the value is wrapped into
                    // a PrecisionTimeSpan here and unwrapped with TotalSeconds on set, for example
                    // 0.000002 seconds becomes a 2 microsecond span.
                    return PrecisionTimeSpan.FromSeconds((double) Session.Properties.GetDouble(ScopePropertyId.StartToRefTriggerHoldoff));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Only TotalSeconds is passed down, so any precision in the span finer than a
                    // double can hold in seconds is lost on the way to the device.
                    Session.Properties.SetDouble(ScopePropertyId.StartToRefTriggerHoldoff, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Gets a Boolean that specifies whether the device triggered because Auto trigger type occurred. 
        /// When Auto trigger occurs, this property returns VI_TRUE. It returns VI_FALSE 
        /// when any of the other trigger types occur (EDGE, TV, WINDOW, HYSTERESIS, and SOFTWARE).
        /// </summary>
        public bool IsAutoTriggered
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(ScopePropertyId.TriggerAutoTriggered);
                }
            }
        }

        /// <summary>
        /// Specifies when the instrument can receive triggers.
        /// </summary>
        public ScopeTriggerModifier Modifier
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeTriggerModifier)Session.Properties.GetEnum(ScopePropertyId.TriggerModifier);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.TriggerModifier, (int)value);
                }
            }
        }

        /// <summary>
        /// Gets the Edge Trigger object for this session.
        /// </summary>
        public ScopeEdgeTrigger EdgeTrigger
        {
            get { Session.ThrowIfDisposed(); return _scopeEdgeTrigger; }
        }

        /// <summary>
        /// Gets or sets a the minimum amount of time the device will wait after a
        /// trigger occurs before honoring another trigger.
        /// </summary>
        public PrecisionTimeSpan Holdoff
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return PrecisionTimeSpan.FromSeconds((double) Session.Properties.GetDouble(ScopePropertyId.TriggerHoldoff));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.TriggerHoldoff, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Gets or sets the amount of time that the instrument delays before processing
        /// an Advance trigger.
        /// </summary>
        public PrecisionTimeSpan EndOfRecordToAdvanceTriggerHoldoff
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return PrecisionTimeSpan.FromSeconds((double) Session.Properties.GetDouble(ScopePropertyId.EndOfRecordToAdvanceTriggerHoldoff));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.EndOfRecordToAdvanceTriggerHoldoff, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Specifies the Trigger source for the active trigger type (EDGE, TV, WINDOW, HYSTERESIS, and ANALOG_MEASUREMENT).
        /// For multiple triggers, specify a comma-separated list.
        /// </summary>
        public ScopeTriggerSource Source
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The source is kept as a string on the device and cast to ScopeTriggerSource
                    // here, so the cast must map any string the device returns.
                    return (ScopeTriggerSource)Session.Properties.GetString(ScopePropertyId.TriggerSource);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Null is rejected before the explicit string conversion and the write, so a
                    // null source never reaches the device property.
                    ScopeParameterCheck.ValidatePropertyNotNull(value, "Source");
                    Session.Properties.SetString(ScopePropertyId.TriggerSource, (string) value);
                }                
            }
        }

        /// <summary>
        /// Gets or sets the way to couple the trigger signal. Coupling is not applicable to software or TV triggers.
        /// To disable triggering, set the value of this property to None. To enable triggering, set the value 
        /// of this property to the value that is appropriate for your device.
        /// </summary>
        public ScopeTriggerCoupling Coupling
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeTriggerCoupling)Session.Properties.GetEnum(ScopePropertyId.TriggerCoupling);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.TriggerCoupling, (int)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of triggering to configure.
        /// </summary>
        public ScopeTriggerType Type
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeTriggerType)Session.Properties.GetEnum(ScopePropertyId.TriggerType);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.TriggerType, (int)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger level.
        /// </summary>
        public double Level
        {
            [SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.TriggerLevel);
                }
            }
            [SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.TriggerLevel, value);
                }
            }
        }

        /// <summary>
        /// Configures common attributes of the trigger subsystem of the device.
        /// To disable triggering, set <paramref name="triggerType"/> to None.
        /// </summary>
        /// <param name="triggerType">Specifies the type of triggering to configure.</param>
        /// <param name="triggerHoldoff">Specifies the trigger holdoff value.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Obsolete("This method is deprecated. Use one of the other methods on this class to configure for triggering.")]
        public void Configure(ScopeTriggerType triggerType, PrecisionTimeSpan triggerHoldoff)
        {
            using (Session.Utility.Lock())
            {
                 // The trigger type enum is passed as its integer value, so the ScopeTriggerType
                 // numbering must match what the implementation layer expects.
                 Session.Impl.ConfigureTrigger((int)triggerType, triggerHoldoff.TotalSeconds);
            }
        }

        /// <summary>
        /// Starts a Hysteresis trigger. Subsequent calls to the telveRex Configure Multiple Digital Triggers VI
        /// will operate on this Hysteresis trigger. Note that all triggers follow a single-configuration-step model.
        /// Once one or more triggers have been defined, nothing further will actually happen until the Acquisition is Started.
        /// Hysteresis triggering is not present on all devices.
        /// </summary>
        /// <param name="triggerSource">Specifies the source of the trigger.</param>
        /// <param name="triggerLevel">Specifies the voltage level the trigger source must cross to cause the device to trigger.</param>
        /// <param name="triggerhysteresisSize">Indicates a hysteresis band centered on the reference level.</param>
        /// <param name="triggerSlope">Specifies whether the trigger occurs on the rising edge or the falling edge of the trigger signal.</param>
        /// <param name="triggerCoupling">Specifies the way to couple the trigger signal. Coupling is not applicable to software or TV triggers.</param>
        /// <param name="triggerHoldoff">Specifies the trigger holdoff value.</param>
        /// <param name="triggerDelay">Specifies the trigger delay value.</param>
        public void ConfigureTriggerHysteresis(ScopeTriggerSource triggerSource, double triggerLevel, double triggerhysteresisSize, ScopeTriggerSlope triggerSlope, ScopeTriggerCoupling triggerCoupling, PrecisionTimeSpan triggerHoldoff, PrecisionTimeSpan triggerDelay)
        {
            // The source is checked for null before taking the lock, so an invalid argument fails
            // without touching the session.
            ScopeParameterCheck.ValidateNotNull(triggerSource, "triggerSource");
            using (Session.Utility.Lock())
            {
                 // Holdoff and delay are both converted to seconds as doubles before the call;
                 // levels and hysteresis size pass through unchanged.
                 Session.Impl.ConfigureTriggerHysteresis(triggerSource, triggerLevel, triggerhysteresisSize, triggerSlope, triggerCoupling, triggerHoldoff.TotalSeconds, triggerDelay.TotalSeconds);
            }
        }

        /// <summary>
        /// Starts a Software trigger. Subsequent calls to the telveRex Configure Multiple Digital Triggers VI
        /// will operate on this Software trigger. Note that all triggers follow a single-configuration-step model.
        /// Once one or more triggers have been defined, nothing further will actually happen until the Acquisition is Started.
        /// </summary>
        /// <param name="triggerHoldoff">Specifies the trigger holdoff value.</param>
        /// <param name="triggerDelay">Specifies the trigger delay value.</param>
        public void ConfigureTriggerSoftware(PrecisionTimeSpan triggerHoldoff, PrecisionTimeSpan triggerDelay)
        {
            using (Session.Utility.Lock())
            {
                 Session.Impl.ConfigureTriggerSoftware(triggerHoldoff.TotalSeconds, triggerDelay.TotalSeconds);
            }
        }

        /// <summary>
        /// Starts a Window trigger. Subsequent calls to the telveRex Configure Multiple Digital Triggers VI
        /// will operate on this window trigger. Note that all triggers follow a single-configuration-step model.
        /// Once one or more triggers have been defined, nothing further will actually happen until the Acquisition is Started.
        /// </summary>
        /// <param name="triggerSource">Specifies the source of the trigger.</param>
        /// <param name="triggerLowLevel">
        /// Specifies one voltage that the trigger source must cross to cause the device to trigger.
        /// The values for this parameter are in volts.
        /// </param>
        /// <param name="triggerHighLevel">
        /// Specifies a second voltage that the trigger source must cross to cause the device to trigger.
        /// The values for this parameter are in volts.
        /// </param>
        /// <param name="triggerWindowMode">Specifies whether triggering occurs inside or outside the window.</param>
        /// <param name="triggerCoupling">Specifies the way to couple the trigger signal. Coupling is not applicable to software or TV triggers.</param>
        /// <param name="triggerHoldoff">Specifies the trigger holdoff value.</param>
        /// <param name="triggerDelay">Specifies the trigger delay value.</param>
        public void ConfigureTriggerWindow(ScopeTriggerSource triggerSource, double triggerLowLevel, double triggerHighLevel, ScopeWindowTriggerMode triggerWindowMode, ScopeTriggerCoupling triggerCoupling, PrecisionTimeSpan triggerHoldoff, PrecisionTimeSpan triggerDelay)
        {
            ScopeParameterCheck.ValidateNotNull(triggerSource, "triggerSource");
            using (Session.Utility.Lock())
            {
                 Session.Impl.ConfigureTriggerWindow(triggerSource, triggerLowLevel, triggerHighLevel, triggerWindowMode, triggerCoupling, triggerHoldoff.TotalSeconds, triggerDelay.TotalSeconds);
            }
        }

        /// <summary>
        /// Immediate triggering causes the acquisition to start immediately; used for Start and Reference triggers.
        /// </summary>
        public void ConfigureTriggerImmediate()
        {
            using (Session.Utility.Lock())
            {
                 // This call takes no arguments, so it replaces whatever trigger was configured
                 // before rather than adjusting it.
                 Session.Impl.ConfigureTriggerImmediate();
            }
        }

        /// <summary>
        /// Starts a Digital trigger type on a PCI/PXI device. Subsequent calls to the telveRex Configure Multiple Digital Triggers VI
        /// will operate on this Digital trigger. Note that all triggers follow a single-configuration-step model.
        /// Once one or more triggers have been defined, nothing further will actually happen until the Acquisition is Started.
        /// </summary>
        /// <param name="triggerSource">Specifies the source of the trigger.</param>
        /// <param name="triggerSlope">
        /// Specifies whether the trigger occurs on the rising edge or the falling edge of the trigger signal.
        /// If the value for <paramref name="triggerSource"/> specifies a PFI line that is not configured for rising or falling edges,
        /// that setting will take precedence over the value specified for this parameter.
        /// If, however, the line is already configured for rising or falling edges, the configuration will stay in effect,
        /// with a possibility that triggering will occur on the edge opposite the edge specified in this parameter.
        /// To determine the current configuration of a PFI line, call the Export Signal method.
        /// </param>
        /// <param name="triggerHoldoff">Specifies the trigger holdoff value.</param>
        /// <param name="triggerDelay">Specifies the trigger delay value.</param>
        public void ConfigureTriggerDigital(ScopeTriggerSource triggerSource, ScopeTriggerSlope triggerSlope, PrecisionTimeSpan triggerHoldoff, PrecisionTimeSpan triggerDelay)
        {
            ScopeParameterCheck.ValidateNotNull(triggerSource, "triggerSource");
            using (Session.Utility.Lock())
            {
                 Session.Impl.ConfigureTriggerDigital(triggerSource, triggerSlope, triggerHoldoff.TotalSeconds, triggerDelay.TotalSeconds);
            }
        }
        /// <summary>
        /// Gets the TV Trigger object for this session.
        /// </summary>
        public ScopeTVTrigger TV
        {
            get { Session.ThrowIfDisposed(); return _scopeTVTrigger; }
        }

        #region IIviScopeTrigger implementations

        /// <summary>
        /// AC line triggering is an optional group of the interface that this driver does not
        /// offer; the getter always throws instead of returning null.
        /// </summary>
        IviScope.IIviScopeTriggerACLine IviScope.IIviScopeTrigger.ACLine
        {
            [SecuritySafeCritical]
            get { throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported); }
        }

        [SecuritySafeCritical]
        void IviScope.IIviScopeTrigger.Configure(IviScope.TriggerType type, Ivi.Driver.PrecisionTimeSpan holdoff)
        {
            using (Session.Utility.Lock())
            {
                // The interface's holdoff type is rebuilt as the driver's own PrecisionTimeSpan
                // through seconds, and the interface trigger type is mapped to the driver enum
                // before the deprecated Configure is reused.
                Configure(ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(type), NationalInstruments.PrecisionTimeSpan.FromSeconds(holdoff.TotalSeconds));
            }
        }

        /// <summary>
        /// Continuous triggering belongs to another unsupported extension group, so both getter and
        /// setter always throw.
        /// </summary>
        bool IviScope.IIviScopeTrigger.Continuous
        {
            [SecuritySafeCritical]
            get { throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported); }
            [SecuritySafeCritical]
            set { throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported); }
        }

        IviScope.TriggerCoupling IviScope.IIviScopeTrigger.Coupling
        {
            [SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // The lock is taken again inside the Coupling property; this nesting relies on
                    // the session lock being reentrant for the same thread.
                    return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(Coupling);
                }
            }
            [SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Coupling = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value);
                }
            }
        }

        IviScope.IIviScopeTriggerEdge IviScope.IIviScopeTrigger.Edge
        {
            [SecuritySafeCritical]
            get { return EdgeTrigger; }
        }

        IviScope.IIviScopeTriggerRunt IviScope.IIviScopeTrigger.Runt
        {
            [SecuritySafeCritical]
            get { return RuntTrigger; }
        }

        IviScope.IIviScopeTriggerGlitch IviScope.IIviScopeTrigger.Glitch
        {
            [SecuritySafeCritical]
            get { return GlitchTrigger; }
        }

        IviScope.IIviScopeTriggerWidth IviScope.IIviScopeTrigger.Width
        {
            [SecuritySafeCritical]
            get { return WidthTrigger; }
        }

        Ivi.Driver.PrecisionTimeSpan IviScope.IIviScopeTrigger.Holdoff
        {
            [SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // The value is read through the public Holdoff property and converted via
                    // seconds from one PrecisionTimeSpan type to the other, since the interface
                    // uses its own span type.
                    NationalInstruments.PrecisionTimeSpan value = Holdoff;
                    return Ivi.Driver.PrecisionTimeSpan.FromSeconds(value.TotalSeconds);
                }
            }
            [SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Holdoff = NationalInstruments.PrecisionTimeSpan.FromSeconds(value.TotalSeconds);
                }
            }
        }

        IviScope.TriggerModifier IviScope.IIviScopeTrigger.Modifier
        {
            [SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(Modifier);
                }
            }
            [SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Modifier = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value);
                }
            }
        }

        String IviScope.IIviScopeTrigger.Source
        {
            [SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // The interface exposes the source as a plain string, so it round-trips
                    // through the explicit conversions of ScopeTriggerSource.
                    return (string)Source;
                }
            }
            [SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    // A null string here still reaches the Source setter, which rejects it with
                    // its own null check.
                    Source = (ScopeTriggerSource)value;
                }
            }
        }

        IviScope.IIviScopeTriggerTV IviScope.IIviScopeTrigger.TV
        {
            [SecuritySafeCritical]
            get { return TV; }
        }

        IviScope.TriggerType IviScope.IIviScopeTrigger.Type
        {
            [SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Type and Modifier are translated in both directions through the enum
                    // converter so interface values never reach the device as raw driver integers.
                    return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(Type);
                }
            }
            [SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Type = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value);
                }
            }
        }

        #endregion
    }
}
