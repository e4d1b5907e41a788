/*
 * Distinct SysCfgHandle subtype for enumeration expert pointers; opening and closing come from the
 * base class.
 */
using System;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class EnumerationExpertHandle : SysCfgHandle
    {
        /// <summary>
        /// Starts with a zero pointer, so IsInvalid is true until one is set.
        /// </summary>
        private EnumerationExpertHandle() : base() { }
        internal EnumerationExpertHandle(IntPtr handle) : base(handle) { }
    }
}
