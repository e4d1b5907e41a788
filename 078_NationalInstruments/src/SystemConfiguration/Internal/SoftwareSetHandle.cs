using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Represents a typesafe handle to a software set.
    /// </summary>
    class SoftwareSetHandle : SysCfgHandle
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="SoftwareSetHandle"/> class from being created.
        /// </summary>
        private SoftwareSetHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareSetHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle to represent.</param>
        internal SoftwareSetHandle(IntPtr handle)
            : base(handle)
        {
        }

        #endregion Constructors
    }
}
