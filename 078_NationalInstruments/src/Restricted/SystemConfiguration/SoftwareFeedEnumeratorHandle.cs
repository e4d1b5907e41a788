/*
 * Distinct SysCfgHandle subtype for software feed enumerators; closing comes from the base class.
 */
using System;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal sealed class SoftwareFeedEnumeratorHandle : SysCfgHandle
    {
        /// <summary>
        /// Starts with a zero, invalid pointer.
        /// </summary>
        private SoftwareFeedEnumeratorHandle() : base() { }

        internal SoftwareFeedEnumeratorHandle(IntPtr handle) : base(handle) { }
    }
}
