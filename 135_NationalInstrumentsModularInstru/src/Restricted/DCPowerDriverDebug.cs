using System.ComponentModel;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Restricted
{
    /// <summary>
    /// Debug access to the driver session, hidden from the designer and IntelliSense. A session has one only in
    /// debug mode (a server-context session, or an option string that asks for remote debugging).
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class DCPowerDriverDebug : DCPowerSubObject
    {
        /// <summary>
        /// Bound to the whole session, not a channel, so channel names are passed per call. A server-context session
        /// gets one whatever its option string says; nothing here differs between the two.
        /// </summary>
        internal DCPowerDriverDebug(ZalvaRen session, bool isServerContext)
            : base(session)
        {
        }

        public void RequestPrivilege(PrivilegeLevel privilegeLevel)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.RequestPrivilege(privilegeLevel);
            }
        }

        /// <summary>The measurements the driver last returned for the channels, without measuring again.</summary>
        public DCPowerCachedMeasurementResult GetLastRetrievedMeasurement(string channelString)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetLastRetrievedMeasurement(channelString);
            }
        }
    }
}
