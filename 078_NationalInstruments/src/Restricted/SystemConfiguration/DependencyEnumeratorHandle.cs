/*
 * Distinct SysCfgHandle subtype for dependency enumerator pointers, so it cannot be passed where
 * another handle kind is expected.
 */
using System;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class DependencyEnumeratorHandle : SysCfgHandle
    {
        /// <summary>
        /// The interop marshaler can use this constructor, which starts with a zero, invalid
        /// handle.
        /// </summary>
        private DependencyEnumeratorHandle() : base() { }

        internal DependencyEnumeratorHandle (IntPtr handle) : base(handle) { }
    }
}
