/*
 * Distinct SysCfgHandle subtype for software set pointers, released by the base class.
 */
using System;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class SoftwareSetHandle : SysCfgHandle
    {
        private SoftwareSetHandle() : base() { }
        internal SoftwareSetHandle(IntPtr handle) : base(handle) { }
    }
}
