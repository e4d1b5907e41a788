/*
 * Distinct SysCfgHandle subtype for filter pointers; closing comes from the base class.
 */
using System;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class FilterHandle : SysCfgHandle
    {
        /// <summary>
        /// Starts with a zero, invalid pointer.
        /// </summary>
        private FilterHandle() : base() { }
        internal FilterHandle(IntPtr handle) : base(handle) { }
    }
}
