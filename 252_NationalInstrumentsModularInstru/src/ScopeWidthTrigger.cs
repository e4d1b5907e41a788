using Ivi.Scope;
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents the width trigger sub object: the device triggers on a pulse whose width lies within or outside
    /// the low and high thresholds.
    /// </summary>
    public sealed class ScopeWidthTrigger : ScopeSubObject, IIviScopeTriggerWidth
    {
        internal ScopeWidthTrigger(TelveRex session)
            : base(session)
        {
        }

        /// <summary>Configures the width trigger with its source, coupling, holdoff and delay.</summary>
        public void Configure(ScopeTriggerSource triggerSource, double level, double widthLowThreshold, double widthHighThreshold, ScopeTriggerPolarity triggerPolarity, ScopeWidthTriggerCondition widthCondition, ScopeTriggerCoupling triggerCoupling, PrecisionTimeSpan triggerHoldoff, PrecisionTimeSpan triggerDelay)
        {
            ScopeParameterCheck.ValidateNotNull(triggerSource, nameof(triggerSource));
            using (Session.Utility.Lock())
            {
                Session.Impl.ConfigureTriggerWidth(triggerSource, level, widthLowThreshold, widthHighThreshold, triggerPolarity, widthCondition, triggerCoupling, triggerHoldoff.TotalSeconds, triggerDelay.TotalSeconds);
            }
        }

        /// <summary>Configures the width trigger in the IVI form: the IVI enums are mapped to the driver's.</summary>
        [System.Security.SecuritySafeCritical]
        public void Configure(string triggerSource, double level, double widthLowThreshold, double widthHighThreshold, Polarity triggerPolarity, WidthCondition widthCondition)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ConfigureWidthTriggerSource(triggerSource, level, widthLowThreshold, widthHighThreshold, ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(triggerPolarity), ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(widthCondition));
            }
        }
    }
}
