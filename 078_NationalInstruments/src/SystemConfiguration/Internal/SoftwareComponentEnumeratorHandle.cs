using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Represents a typesafe handle to a software component enumerator.
    /// </summary>
    class SoftwareComponentEnumeratorHandle : SysCfgHandle
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="SoftwareComponentEnumeratorHandle"/> class from being created.
        /// </summary>
        private SoftwareComponentEnumeratorHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareComponentEnumeratorHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle to represent.</param>
        internal SoftwareComponentEnumeratorHandle(IntPtr handle)
            : base(handle)
        {
        }

        #endregion Constructors
    }
}
