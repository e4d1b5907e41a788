/*
 * Distinct SysCfgHandle subtype for single resource pointers; closing comes from the base class.
 */
using System;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class ResourceHandle : SysCfgHandle
    {
        private ResourceHandle() : base() { }

        /// <summary>
        /// Takes ownership of the given pointer.
        /// </summary>
        internal ResourceHandle(IntPtr handle) : base(handle) { }
    }
}
