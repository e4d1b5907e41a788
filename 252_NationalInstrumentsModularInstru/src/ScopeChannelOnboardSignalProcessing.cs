/*
 * Exposes a channel's DDC and equalization filter settings through one object. Both children are
 * created once in the constructor and cached; each getter calls the session's ThrowIfDisposed
 * before returning its cached child.
 */
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>Represents the onboard signal processing settings of a channel.</summary>
    public sealed class ScopeChannelOnboardSignalProcessing : ScopeSubObject
    {
        private ScopeChannelDdc _ddc;
        private ScopeChannelEqualizationFilter _equalizationFilter;

        internal ScopeChannelOnboardSignalProcessing(TelveRex session, string channelstring)
            : base(session, channelstring)
        {
            // Both children get this object's session and channel string, so they target the same
            // channel as their parent.
            _ddc = new ScopeChannelDdc(session, channelstring);
            _equalizationFilter = new ScopeChannelEqualizationFilter(session, channelstring);
        }

        /// <summary>Gets the DDC class.</summary>
        public ScopeChannelDdc Ddc
        {
            get
            {
                // Runs on every access, not just at creation.
                base.Session.ThrowIfDisposed();
                return _ddc;
            }
        }

        /// <summary>Gets the equalization filter class.</summary>
        public ScopeChannelEqualizationFilter EqualizationFilter
        {
            get
            {
                base.Session.ThrowIfDisposed();
                return _equalizationFilter;
            }
        }
    }
}
