/*
 * Distinct SysCfgHandle subtype for software component enumerators; closing comes from the base
 * class.
 */
using System;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class SoftwareComponentEnumeratorHandle : SysCfgHandle
    {
        /// <summary>
        /// Starts with a zero, invalid pointer.
        /// </summary>
        private SoftwareComponentEnumeratorHandle() : base() { }

        internal SoftwareComponentEnumeratorHandle (IntPtr handle) : base(handle) { }
    }
}
