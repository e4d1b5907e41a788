using NationalInstruments.ModularInstruments.TelveRex.Internal;

using Ivi.Driver;
using IviScope = Ivi.Scope;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents the glitch trigger sub object.
    /// </summary>
    public sealed class ScopeGlitchTrigger : ScopeSubObject, IviScope.IIviScopeTriggerGlitch
    {
        internal ScopeGlitchTrigger(TelveRex session) : base(session)
        {
        }

        #region Properties

        /// <summary>
        /// Specifies how long the trigger condition exists before the device triggers on the glitch.
        /// </summary>
        public PrecisionTimeSpan GlitchWidth
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver stores the width as a double in seconds; it is wrapped in a
                    // PrecisionTimeSpan here.
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.GetDouble(ScopePropertyId.GlitchWidth));
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Only TotalSeconds as a double reaches the driver, so any precision beyond a
                    // double is lost on the round trip.
                    Session.Properties.SetDouble(ScopePropertyId.GlitchWidth, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Specifies when the device triggers relative to the glitch.
        /// </summary>
        public ScopeGlitchTriggerCondition GlitchCondition
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The enum is cast from the raw driver integer without a range check, so an
                    // unrecognised value comes back as an undefined enum member.
                    return (ScopeGlitchTriggerCondition)Session.Properties.GetEnum(ScopePropertyId.GlitchCondition);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.GlitchCondition, (int)value);
                }
            }
        }

        /// <summary>
        /// Specifies whether the device triggers on the rising or the falling edge of the trigger signal.
        /// </summary>
        public ScopeTriggerPolarity GlitchPolarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeTriggerPolarity)Session.Properties.GetEnum(ScopePropertyId.GlitchPolarity);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.GlitchPolarity, (int)value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Configures the common attributes of the NI-SCOPE instrument glitch trigger.
        /// </summary>
        /// <param name="triggerSource"> Specifies the channel to use as the trigger source. </param>
        /// <param name="level"> Specifies the voltage threshold for the Glitch Trigger. </param>
        /// <param name="glitchWidth"> Specifies how long the trigger condition exists before the device triggers on the glitch. </param>
        /// <param name="triggerPolarity"> Specifies whether the device triggers on the rising or the falling edge of the trigger signal. </param>
        /// <param name="glitchCondition"> Specifies when the device triggers relative to the glitch. </param>
        /// <param name="triggerCoupling"> Specifies how to couple the trigger signal in the NI-SCOPE module. </param>
        /// <param name="triggerHoldoff"> Specifies the minimum time, in seconds, after the device receives a trigger before the device can accept a subsequent trigger. </param>
        /// <param name="triggerDelay"> Specifies the length of time, in seconds, to wait after the device receives a trigger, before acquiring data. </param>
        public void Configure(ScopeTriggerSource triggerSource, double level, double glitchWidth, ScopeTriggerPolarity triggerPolarity, ScopeGlitchTriggerCondition glitchCondition, ScopeTriggerCoupling triggerCoupling, PrecisionTimeSpan triggerHoldoff, PrecisionTimeSpan triggerDelay)
        {
            // The trigger source is the only argument checked for null here; the other values go
            // to the implementation unchanged.
            ScopeParameterCheck.ValidateNotNull(triggerSource, "triggerSource");
            using (Session.Utility.Lock())
            {
                // Holdoff and delay are passed as seconds. The glitch width is already a plain
                // double in this overload.
                Session.Impl.ConfigureTriggerGlitch(triggerSource, level, glitchWidth, triggerPolarity, glitchCondition, triggerCoupling, triggerHoldoff.TotalSeconds, triggerDelay.TotalSeconds);
            }
        }

        #region IIviScopeTriggerGlitch implementation

        /// <inheritdoc/>
        [System.Security.SecuritySafeCritical]
        public void Configure(string source, double level, Ivi.Driver.PrecisionTimeSpan width, IviScope.Polarity polarity, IviScope.GlitchCondition condition)
        {
            using (Session.Utility.Lock())
            {
                // The IVI enums are mapped to the driver's own enums before the call, and the
                // source string is passed on unchecked.
                Session.Impl.ConfigureGlitchTriggerSource(source, level, width.TotalSeconds, ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(polarity), ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(condition));
            }
        }

        Ivi.Driver.PrecisionTimeSpan IviScope.IIviScopeTriggerGlitch.Width
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Goes through the public GlitchWidth property, which takes the session lock
                    // again inside this one. The nested lock has to be re-entrant.
                    var result = GlitchWidth;
                    // Rebuilds the value as an IVI PrecisionTimeSpan through seconds, so the
                    // result has only double precision.
                    return Ivi.Driver.PrecisionTimeSpan.FromSeconds(result.TotalSeconds);
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    GlitchWidth = PrecisionTimeSpan.FromSeconds(value.TotalSeconds);
                }
            }
        }

        IviScope.GlitchCondition IviScope.IIviScopeTriggerGlitch.Condition
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Reads the driver enum through the public property, then maps it to the IVI
                    // equivalent.
                    return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(GlitchCondition);
                }
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    GlitchCondition = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value);
                }
            }
        }

        IviScope.Polarity IviScope.IIviScopeTriggerGlitch.Polarity
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(GlitchPolarity);
                }
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    GlitchPolarity = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value);
                }
            }
        }

        #endregion
    }
}
