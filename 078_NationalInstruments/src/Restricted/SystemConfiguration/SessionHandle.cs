/*
 * Distinct SysCfgHandle subtype for session pointers, used when looking up error descriptions.
 */
using System;
using System.Security.Policy;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class SessionHandle : SysCfgHandle
    {
        private SessionHandle() : base() { }
        internal SessionHandle(IntPtr handle) : base(handle) { }
    }
}
