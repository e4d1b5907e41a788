/*
 * Exposes the runt trigger settings of a TelveRex session as typed properties and configuration
 * calls. Every accessor opens Session.Utility.Lock() in a using block and then reads or writes one
 * ScopePropertyId through Session.Properties, so no value is cached here. The time limits are
 * stored by the driver as seconds in doubles and are converted to and from PrecisionTimeSpan at
 * this boundary. The Configure overloads hand all arguments to Session.Impl in a single locked
 * call. The explicit IIviScopeTriggerRunt members map the IVI Polarity type through
 * ScopeEnumConverter and share property IDs with the public members.
 */
using Ivi.Scope;
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents a Runt instrument complex entity.
    /// </summary>
    public sealed class ScopeRuntTrigger : ScopeSubObject, IIviScopeTriggerRunt
    {
        #region Constructors
        /// <summary>
        /// The session is the only thing passed to the base class, and this class keeps no fields
        /// of its own, so any number of instances over one session see the same driver state.
        /// </summary>
        internal ScopeRuntTrigger(TelveRex session)
            : base(session)
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// Specifies the polarity of the Runt trigger.
        /// </summary>
        
        public ScopeTriggerPolarity RuntPolarity
        {
            get
            {
                // The using block releases the lock when the value is returned and also when
                // GetEnum throws, so a failed read never leaves the session locked.
                using (Session.Utility.Lock())
                {
                    // The driver's integer is cast with no range check, so a value that has no
                    // named ScopeTriggerPolarity member still comes back as an unnamed enum value.
                    return (ScopeTriggerPolarity)Session.Properties.GetEnum(ScopePropertyId.RuntPolarity);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The enum is written as its underlying integer, so the member values of
                    // ScopeTriggerPolarity must match the codes the driver expects.
                    Session.Properties.SetEnum(ScopePropertyId.RuntPolarity, (int)value);
                }
            }
        }
        /// <summary>
        /// Specifies the low threshold of the Runt trigger.
        /// </summary>
        
        public double ThresholdLow
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Shares the RuntLowThreshold ID with the explicit interface ThresholdLow, so
                    // a write through either view is seen by the other.
                    return Session.Properties.GetDouble(ScopePropertyId.RuntLowThreshold);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.RuntLowThreshold, value);
                }
            }
        }
        /// <summary>
        /// Specifies the high threshold of the Runt trigger.
        /// </summary>
        
        public double ThresholdHigh
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Shares the RuntHighThreshold ID with the explicit interface ThresholdHigh.
                    return Session.Properties.GetDouble(ScopePropertyId.RuntHighThreshold);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.RuntHighThreshold, value);
                }
            }
        }
        /// <summary>
        /// Specifies the time condition for the Runt trigger.
        /// </summary>
        
        public ScopeRuntTriggerCondition TimeCondition
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Cast unchecked in the same way as RuntPolarity.
                    return (ScopeRuntTriggerCondition)Session.Properties.GetEnum(ScopePropertyId.RuntTimeCondition);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.RuntTimeCondition, (int)value);
                }
            }
        }
        /// <summary>
        /// Specifies the time low limit of the Runt trigger.
        /// </summary>
        
        public PrecisionTimeSpan TimeLowLimit
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver stores seconds, so a stored value of 0.000002 comes back as a
                    // span of 2 microseconds.
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.GetDouble(ScopePropertyId.RuntTimeLowLimit));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The span is reduced to seconds so that it can be passed to SetDouble. This
                    // is the reverse of the getter, so a written value reads back through
                    // FromSeconds.
                    Session.Properties.SetDouble(ScopePropertyId.RuntTimeLowLimit, value.TotalSeconds);
                }
            }
        }
        /// <summary>
        /// Specifies the time high limit of the Runt trigger.
        /// </summary>
        
        public PrecisionTimeSpan TimeHighLimit
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Converted from seconds in the same way as TimeLowLimit.
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.GetDouble(ScopePropertyId.RuntTimeHighLimit));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.RuntTimeHighLimit, value.TotalSeconds);
                }
            }
        }
        #endregion
        #region Non-Property Methods
        /// <summary>
        /// Configures the Runt trigger by specifying its trigger type, source, trigger level, and trigger slope.
        /// </summary>
        /// <param name="triggerSource">Specifies the channel to use as the trigger source.</param>
        /// <param name="triggerLowThreshold">Specifies the low trigger level for the analog trigger.</param>
        /// <param name="triggerHighThreshold">Specifies the high trigger level for the analog trigger.</param>
        /// <param name="triggerPolarity">Specifies the polarity of the analog trigger.</param>
        /// <param name="triggerCoupling">Specifies the trigger coupling for the analog trigger.</param>
        /// <param name="triggerHoldoff">Specifies the trigger holdoff of the analog trigger.</param>
        /// <param name="triggerDelay">Specifies the trigger delay.</param>
        public void Configure(ScopeTriggerSource triggerSource, double triggerLowThreshold, double triggerHighThreshold, ScopeTriggerPolarity triggerPolarity, ScopeTriggerCoupling triggerCoupling, PrecisionTimeSpan triggerHoldoff, PrecisionTimeSpan triggerDelay)
        {
            // A null source is rejected before the lock is taken, so a bad argument never reaches
            // the driver.
            ScopeParameterCheck.ValidateNotNull(triggerSource, nameof(triggerSource));
            using (Session.Utility.Lock())
            {
                // Holdoff and delay are sent as seconds, like the time-limit properties, while the
                // source object is handed over unchanged.
                Session.Impl.ConfigureTriggerRunt(triggerSource, triggerLowThreshold, triggerHighThreshold, triggerPolarity, triggerCoupling, triggerHoldoff.TotalSeconds, triggerDelay.TotalSeconds);
            }
        }

        /// <summary>
        /// This overload takes the source as a raw string and the polarity as the IVI Polarity
        /// type. It sends no coupling, holdoff or delay values.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void Configure(string triggerSource, double triggerLowThreshold, double triggerHighThreshold, Polarity triggerPolarity)
        {
            using (Session.Utility.Lock())
            {
                // The IVI polarity is mapped to the driver's own enum before the call. The source
                // string is passed on without the ValidateNotNull check used by the other
                // overload.
                Session.Impl.ConfigureRuntTriggerSource(triggerSource, triggerLowThreshold, triggerHighThreshold, ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(triggerPolarity));
            }
        }
        #endregion
        #region IIviScopeTriggerRunt
        Polarity IIviScopeTriggerRunt.Polarity
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Reading RuntPolarity takes the session lock a second time, inside the lock
                    // already held here, and the result is then mapped to the IVI enum.
                    return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(RuntPolarity);
                }
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value is mapped to the driver enum and then stored through the public
                    // RuntPolarity setter, which writes the same RuntPolarity property ID.
                    RuntPolarity = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value);
                }
            }
        }

        double IIviScopeTriggerRunt.ThresholdLow
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Reads the same property as the public ThresholdLow getter, so both views
                    // return the same value.
                    return Session.Properties.GetDouble(ScopePropertyId.RuntLowThreshold);
                }
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.RuntLowThreshold, value);
                }
            }
        }

        double IIviScopeTriggerRunt.ThresholdHigh
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.RuntHighThreshold);
                }
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    // Writes the same RuntHighThreshold property as the public ThresholdHigh
                    // setter.
                    Session.Properties.SetDouble(ScopePropertyId.RuntHighThreshold, value);
                }
            }
        }
        #endregion
        
    }
}
