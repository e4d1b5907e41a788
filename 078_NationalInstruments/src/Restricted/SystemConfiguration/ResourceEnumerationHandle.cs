/*
 * Distinct SysCfgHandle subtype for resource enumeration pointers; ownership and closing come from
 * the base class.
 */
using System;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class ResourceEnumerationHandle : SysCfgHandle
    {
        /// <summary>
        /// Starts with a zero pointer, so IsInvalid is true.
        /// </summary>
        private ResourceEnumerationHandle() : base() { }
        internal ResourceEnumerationHandle(IntPtr handle) : base(handle) { }
    }
}
