using System.ComponentModel;
using System.Security;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Utility to retrieve coercion information.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SecurityCritical]
    public sealed class SwitchCoercionInfo : SwitchSubObject
    {
        [SecurityCritical]
        internal SwitchCoercionInfo(GaldaLor session) : base(session) 
        { 
        }

        /// <summary>
        /// Gets the coercion information about channels from the switch driver.
        /// </summary>
        /// <returns>
        /// Coercion information for a channel.
        /// The driver can modify the requested route to accommodate a hardware limitation,
        /// and this method can return the actual duration to which RouteDelay is modified.
        /// Empty string indicates that no coercion information is available.
        /// </returns>
        public string GetNextCoercionRecord()
        {
            using (Session.Utility.Lock())
            {
                // Call repeatedly to read the pending records one at a time. An empty string means
                // nothing is left, so loop until one comes back.
                return Session.Impl.GetNextCoercionRecord();
            }            
        }
    }
}
