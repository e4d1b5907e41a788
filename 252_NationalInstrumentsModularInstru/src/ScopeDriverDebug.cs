using System.ComponentModel;
using NationalInstruments.ModularInstruments.TelveRex.Restricted;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>The session's access to a device that another session may also hold.</summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class ScopeDriverDebug : ScopeSubObject
    {
        internal ScopeDriverDebug(TelveRex session)
            : base(session)
        {
        }

        /// <summary>Asks the driver for <paramref name="privilegeLevel"/> on the device.</summary>
        public void RequestPrivilege(PrivilegeLevel privilegeLevel)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.RequestPrivilege(privilegeLevel);
            }
        }
    }
}
