/*
 * Exposes one channel's equalization filter: the on/off flag is read and written through the
 * session's boolean property store under ScopePropertyId.EqualizationFilterEnabled, and the
 * coefficients go through the session implementation. Each getter and setter holds the session
 * lock only for its single call.
 */
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>Represents the onboard equalization filter of a channel.</summary>
    public sealed class ScopeChannelEqualizationFilter : ScopeSubObject
    {
        /// <summary>
        /// The channel string passed here scopes every property and coefficient call this object
        /// makes.
        /// </summary>
        internal ScopeChannelEqualizationFilter(TelveRex session, string channelString)
            : base(session, channelString)
        {
        }

        /// <summary>Gets or sets whether the channel's data passes through the equalization filter.</summary>
        public bool Enabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The using block releases the lock after the value is read, so the lock is
                    // not held once the getter returns.
                    return Session.Properties.GetBoolean(ScopePropertyId.EqualizationFilterEnabled, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.EqualizationFilterEnabled, ChannelString, value);
                }
            }
        }

        /// <summary>Gets or sets the filter's coefficients; setting null clears them.</summary>
        public double[] Coefficients
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetEqualizationFilterCoefficients(ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // The value goes to the implementation as given, without any length check in
                    // this layer.
                    Session.Impl.ConfigureEqualizationCoefficients(value, ChannelString);
                }
            }
        }
    }
}
