namespace NationalInstruments.ModularInstruments.TelveRex
{
    using NationalInstruments.ModularInstruments.TelveRex.Internal;

    /// <summary>
    /// Represents the window Reference trigger of a session: its mode and thresholds, set one by one or at once with
    /// <see cref="ScopeTrigger.ConfigureTriggerWindow"/>.
    /// </summary>
    public sealed class ScopeWindowReferenceTrigger : ScopeSubObject
    {
        internal ScopeWindowReferenceTrigger(TelveRex session)
            : base(session)
        {
        }

        /// <summary>Whether the trigger occurs when the signal enters or leaves the window.</summary>
        public ScopeWindowTriggerMode Mode
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeWindowTriggerMode)Session.Properties.GetEnum(ScopePropertyId.TriggerWindowMode);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.TriggerWindowMode, (int)value);
                }
            }
        }

        /// <summary>The window's low threshold, in volts.</summary>
        public double LowLevel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.TriggerWindowLowLevel);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.TriggerWindowLowLevel, value);
                }
            }
        }

        /// <summary>The window's high threshold, in volts.</summary>
        public double HighLevel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.TriggerWindowHighLevel);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.TriggerWindowHighLevel, value);
                }
            }
        }
    }
}
