namespace NationalInstruments.ModularInstruments.TelveRex
{
    using System.Security;

    using NationalInstruments.ModularInstruments.TelveRex.Internal;

    /// <summary>
    /// Represents an edge trigger.
    /// </summary>
    public sealed class ScopeEdgeTrigger : ScopeSubObject, Ivi.Scope.IIviScopeTriggerEdge
    {
        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ScopeEdgeTrigger"/> class.
        /// </summary>
        /// <param name="session">Specifies the parent <see cref="TelveRex"/> object.</param>
        internal ScopeEdgeTrigger(TelveRex session)
            : base(session)
        {
        }

        #endregion Constructors

        #region Public Properties
        
        /// <summary>
        /// Specifies the <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeTriggerSlope"/> of the trigger.  
        /// </summary>
        public ScopeTriggerSlope Slope
        {
            get
            {
                // The session lock serializes this read with every other call on the session, so
                // another thread cannot change the value partway through the read.
                using (this.Session.Utility.Lock())
                {
                    // The stored integer is cast straight to the enum. A value with no named
                    // member comes back as that raw number.
                    return (ScopeTriggerSlope)Session.Properties.GetEnum(ScopePropertyId.TriggerSlope);
                }
            }

            set
            {
                using (this.Session.Utility.Lock())
                {
                    // The enum is sent as its integer value, and nothing here rejects numbers
                    // outside the defined members.
                    Session.Properties.SetEnum(ScopePropertyId.TriggerSlope, (int)value);
                }
            }
        }

        #endregion Public Properties

        #region Configure Methods - Public

        /// <summary>
        /// Configures the edge trigger. This method is an alternative to setting the individual
        /// properties that specify edge trigger behavior.
        /// </summary>
        /// <param name="triggerSource">Parameter corresponding to the <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeTriggerSource"
        /// /> property.</param>
        /// <param name="triggerLevel">Parameter corresponding to the trigger level.</param>
        /// <param name="triggerSlope">Parameter corresponding to the 
        /// <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeEdgeTrigger.Slope"/> property.</param>
        /// <param name="triggerCoupling">Parameter corresponding to the 
        /// <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeTriggerCoupling"/> property.</param>
        /// <param name="triggerHoldoff">Parameter corresponding to the trigger holdoff.</param>
        /// <param name="triggerDelay">Parameter corresponding to the trigger delay.</param>
        public void Configure(ScopeTriggerSource triggerSource, double triggerLevel, ScopeTriggerSlope triggerSlope, ScopeTriggerCoupling triggerCoupling, PrecisionTimeSpan triggerHoldoff, PrecisionTimeSpan triggerDelay)
        {
            using (this.Session.Utility.Lock())
            {
                // Holdoff and delay are passed as seconds in a double; for example, a 250
                // microsecond holdoff becomes 0.00025. The source is converted by the explicit
                // string conversion of ScopeTriggerSource.
                Session.Impl.ConfigureEdgeTrigger((string)triggerSource, triggerLevel, (int)triggerSlope, (int)triggerCoupling, triggerHoldoff.TotalSeconds, triggerDelay.TotalSeconds);
            }
        }
        
        #endregion

        #region Ivi.Scope.IIviScopeTriggerEdge

        /// <summary>
        /// Configures the edge trigger. This method is an alternative to setting the individual
        /// properties that specify edge trigger behavior.
        /// </summary>
        /// <param name="source">Parameter corresponding to the trigger source.</param>
        /// <param name="level">Parameter corresponding to the trigger level.</param>
        /// <param name="slope">Parameter corresponding to the 
        /// <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeEdgeTrigger.Slope"/> property.</param>
        [SecuritySafeCritical]
        void Ivi.Scope.IIviScopeTriggerEdge.Configure(string source, double level, Ivi.Scope.Slope slope)
        {
            using (this.Session.Utility.Lock())
            {
                // The IVI form calls ConfigureEdgeTriggerSource and passes only source, level and
                // slope, so coupling, holdoff and delay keep their current values. The IVI slope
                // is mapped to the driver's enum before the integer cast.
                Session.Impl.ConfigureEdgeTriggerSource(source, level, (int) ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(slope));
            }
        }

        /// <summary>
        /// Gets and sets the slope of an edge trigger.
        /// </summary>
        Ivi.Scope.Slope Ivi.Scope.IIviScopeTriggerEdge.Slope
        {
            [SecuritySafeCritical]
            get
            {
                using (this.Session.Utility.Lock())
                {
                    // Reading this.Slope takes the same lock again inside this one, so the lock
                    // must allow the thread that holds it to enter again.
                    return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(this.Slope);
                }
            }

            [SecuritySafeCritical]
            set
            {
                using (this.Session.Utility.Lock())
                {
                    // Assigning this.Slope also re-enters the lock and goes through the same
                    // property write as the public setter.
                    this.Slope = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value);
                }
            }
        }

        #endregion
    }
}
