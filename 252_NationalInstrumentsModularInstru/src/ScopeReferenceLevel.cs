using NationalInstruments.ModularInstruments.TelveRex.Internal;

using IviScope = Ivi.Scope;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents the reference level sub object.
    /// </summary>
    public sealed class ScopeReferenceLevel : ScopeSubObject, IviScope.IIviScopeReferenceLevel
    {
        internal ScopeReferenceLevel(TelveRex session)
            : base(session)
        {
        }

        #region Properties

        /// <summary>
        /// Specifies the high reference value for waveform measurements.
        /// </summary>
        public double High
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // The reference levels are separate driver properties. Setting them one by one
                    // does not check their order against each other.
                    return Session.Properties.GetDouble(ScopePropertyId.MeasHighRef);
                }
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.MeasHighRef, value);
                }
            }
        }

        /// <summary>
        /// Specifies the low reference value for waveform measurements.
        /// </summary>
        public double Low
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.MeasLowRef);
                }
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.MeasLowRef, value);
                }
            }
        }

        /// <summary>
        /// Specifies the mid reference value for waveform measurements.
        /// </summary>
        public double Mid
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.MeasMidRef);
                }
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.MeasMidRef, value);
                }
            }
        }

        #endregion

        #region ADVANCED MEASUREMENT SETUP

        /// <summary>
        /// Sets the low, mid, and high reference values for waveform measurements.
        /// </summary>
        /// <param name="low">Low reference</param>
        /// <param name="mid">Mid reference</param>
        /// <param name="high">High reference</param>
        [System.Security.SecuritySafeCritical]
        void IviScope.IIviScopeReferenceLevel.Configure(double low, double mid, double high)
        {
            using (Session.Utility.Lock())
            {
                // Sets all three levels in one driver call, so the implementation receives them
                // together instead of as three separate property writes.
                Session.Impl.ConfigureReferenceLevel(low, mid, high);
            }
        }

        #endregion
    }
}
