using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>Represents the fractional resampling of the acquired data to the requested sample rate.</summary>
    public sealed class ScopeFractionalResample : ScopeSubObject
    {
        internal ScopeFractionalResample(TelveRex session)
            : base(session)
        {
        }

        /// <summary>Gets or sets whether the device resamples the data to the requested sample rate.</summary>
        public bool Enabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(ScopePropertyId.FractionalResampleEnabled);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.FractionalResampleEnabled, value);
                }
            }
        }
    }
}
