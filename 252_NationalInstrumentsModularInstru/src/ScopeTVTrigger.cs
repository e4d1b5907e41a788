using Ivi.Scope;
using NationalInstruments.ModularInstruments.TelveRex.Internal;
using System.Security;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents the TV Trigger object for TelveRex.
    /// </summary>
    public sealed class ScopeTVTrigger : ScopeSubObject, IIviScopeTriggerTV
    {
        /// <summary>
        /// Creates a new instance of this trigger.
        /// </summary>
        /// <param name="session">The session this trigger belongs to.</param>
        internal ScopeTVTrigger(TelveRex session)
            : base(session)
        {
        }

        /// <summary>
        /// Gets or sets a Boolean that specifies whether the DC restore circuit is enabled.
        /// The DC restore circuit removes offset and DC error voltages. If the device
        /// does not have DC offset and DC error voltages, you should not enable the DC restore circuit.
        /// This property is not supported by all modules.
        /// </summary>
        public bool DCRestoreEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The DC restore setting lives on the device session, so the same value is
                    // shared with any other object of this session that reads it.
                    return Session.Properties.GetBoolean(ScopePropertyId.EnableDcRestore); 
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.EnableDcRestore, value); 
                }
            }
        }

        /// <summary>
        /// Specifies the TV standard (waveform signal format). The waveform signal format can either be
        /// progressive (PAL or NTSC) or interlaced (NTSC_SQ_PIXEL, PAL_SQ_PIXEL, or NTSC_601).
        /// </summary>
        public ScopeTVTriggerSignalFormat SignalFormat
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeTVTriggerSignalFormat)Session.Properties.GetEnum(ScopePropertyId.TvTriggerSignalFormat);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.TvTriggerSignalFormat, (int) value);
                }
            }
        }

        /// <summary>
        /// Specifies the event that triggers the TV trigger.
        /// </summary>
        public ScopeTVTriggerEvent TriggerEvent
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeTVTriggerEvent)Session.Properties.GetEnum(ScopePropertyId.TvTriggerEvent);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.TvTriggerEvent, (int) value);
                }
            }
        }

        /// <summary>
        /// Specifies a trigger slope for TV triggering.
        /// </summary>
        public ScopeTVTriggerPolarity Polarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeTVTriggerPolarity)Session.Properties.GetEnum(ScopePropertyId.TvTriggerPolarity);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.TvTriggerPolarity, (int) value);
                }
            }
        }

        /// <summary>
        /// Specifies the desired line number for the TV Line Number trigger type.
        /// </summary>
        public long LineNumber
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The device property is a 32-bit integer; the public type is long, so reads
                    // are widened and writes are range-checked.
                    return Session.Properties.GetInt32(ScopePropertyId.TvTriggerLineNumber);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                   // The property name is passed along so an out-of-range value, such as
                   // 3000000000, can be reported against LineNumber before the 32-bit write.
                   Session.Properties.SetInt32FromLong("LineNumber", ScopePropertyId.TvTriggerLineNumber, value);
                }
            }
        }

        /// <summary>
        /// Configures an TV trigger.
        /// Subsequent calls to the telveRex Configure Multiple Digital Triggers VI will operate on this TV trigger.
        /// Note that all triggers follow a single-configuration-step model.
        /// Once one or more triggers have been defined, nothing further will actually happen
        /// until the Acquisition is Started.
        /// </summary>
        /// <param name="triggerSource">Specifies the trigger source.</param>
        /// <param name="triggerDCRestoreEnable">Specifies whether to enable the DC restore circuit.</param>
        /// <param name="triggerSignalFormat">Specifies the TV standard or signal format to trigger on.</param>
        /// <param name="triggerEvent">Specifies the signal event to trigger on.</param>
        /// <param name="triggerLineNumber">Specifies the line number to trigger on, if <paramref name="triggerEvent"/> is LineNumber.</param>
        /// <param name="triggerPolarity">Specifies the polarity of the TV synchronzization signal.</param>
        /// <param name="triggerCoupling">Specifies the way to couple the trigger signal. Coupling is not applicable to software or TV triggers.</param>
        /// <param name="triggerHoldoff">Specifies the trigger holdoff value.</param>
        /// <param name="triggerDelay">Specifies the trigger delay value.</param>
        public void Configure(ScopeTriggerSource triggerSource, bool triggerDCRestoreEnable, ScopeTVTriggerSignalFormat triggerSignalFormat, ScopeTVTriggerEvent triggerEvent,
            long triggerLineNumber, ScopeTVTriggerPolarity triggerPolarity, ScopeTriggerCoupling triggerCoupling, PrecisionTimeSpan triggerHoldoff, PrecisionTimeSpan triggerDelay)
        {
            using (Session.Utility.Lock())
            {
                // The overflow check runs before the cast below, so a line number outside the
                // 32-bit range is rejected instead of being silently truncated.
                ScopeParameterCheck.ValidateForInt32Overflow(triggerLineNumber, "triggerLineNumber");
                // All enums go down as their integer values and both spans as seconds, so the
                // driver enum numbering must match the implementation layer.
                Session.Impl.ConfigureTVReferenceTrigger((string)triggerSource, triggerDCRestoreEnable, (int)triggerSignalFormat, (int)triggerEvent,
                (int)triggerLineNumber, (int)triggerPolarity, (int)triggerCoupling, triggerHoldoff.TotalSeconds, triggerDelay.TotalSeconds);
            }
        }

        #region Explicit interface implementations

        int Ivi.Scope.IIviScopeTriggerTV.LineNumber
        {
            // The interface uses int; the long from LineNumber is narrowed, which cannot overflow
            // because the device stores a 32-bit value.
            [SecuritySafeCritical] get { using (Session.Utility.Lock()) { return (int)LineNumber; } }
            [SecuritySafeCritical] set { using (Session.Utility.Lock()) { LineNumber = (int)value; } }
        }

        TVTriggerPolarity IIviScopeTriggerTV.Polarity
        {
            [SecuritySafeCritical] get { using (Session.Utility.Lock()) { return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(Polarity); } }
            [SecuritySafeCritical] set { using (Session.Utility.Lock()) { Polarity = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value); } }
        }

        TVSignalFormat IIviScopeTriggerTV.SignalFormat
        {
            [SecuritySafeCritical] get { using (Session.Utility.Lock()) { return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(SignalFormat); } }
            [SecuritySafeCritical] set { using (Session.Utility.Lock()) { SignalFormat = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value); } }
        }

        TVTriggerEvent IIviScopeTriggerTV.TriggerEvent
        {
            [SecuritySafeCritical] get { using (Session.Utility.Lock()) { return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(TriggerEvent); } }
            [SecuritySafeCritical] set { using (Session.Utility.Lock()) { TriggerEvent = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value); } }
        }

        [SecuritySafeCritical]
        void IIviScopeTriggerTV.Configure(string source, TVSignalFormat signalFormat, TVTriggerEvent triggerEvent, TVTriggerPolarity polarity)
        {
            using (Session.Utility.Lock())
            {
                // Unlike the public Configure, this interface form passes only source, format,
                // event and polarity, leaving DC restore, line number, coupling, holdoff and delay
                // as they are on the device.
                Session.Impl.ConfigureTVTriggerSource(source,
                    (int) ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(signalFormat),
                    (int) ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(triggerEvent),
                    (int) ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(polarity));
            }
        }

        #endregion
    }
}
