using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Represents a typesafe handle to a software set enumerator.
    /// </summary>
    class SoftwareSetEnumeratorHandle : SysCfgHandle
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="SoftwareSetEnumeratorHandle"/> class from being created.
        /// </summary>
        private SoftwareSetEnumeratorHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareSetEnumeratorHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle to represent.</param>
        internal SoftwareSetEnumeratorHandle(IntPtr handle)
            : base(handle)
        {
        }

        #endregion Constructors
    }
}
