/*
 * Distinct SysCfgHandle subtype for system enumerator pointers; closing comes from the base class.
 */
using System;
using NationalInstruments.Restricted.SystemConfiguration;
namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class SystemEnumeratorHandle : SysCfgHandle
    {
        private SystemEnumeratorHandle() : base() { }
        internal SystemEnumeratorHandle(IntPtr handle) : base(handle) { }
    }
}
