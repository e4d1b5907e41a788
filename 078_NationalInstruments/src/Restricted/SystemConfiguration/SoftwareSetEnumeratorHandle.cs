/*
 * Distinct SysCfgHandle subtype for software set enumerators; closing comes from the base class.
 */
using System;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class SoftwareSetEnumeratorHandle : SysCfgHandle
    {
        /// <summary>
        /// Starts with a zero, invalid pointer.
        /// </summary>
        private SoftwareSetEnumeratorHandle() : base() { }

        internal SoftwareSetEnumeratorHandle(IntPtr handle) : base(handle) { }
    }
}
