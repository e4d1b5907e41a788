using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Represents a typesafe handle to a resource enumeration.
    /// </summary>
    class ResourceEnumerationHandle : SysCfgHandle
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="ResourceEnumerationHandle"/> class from being created.
        /// </summary>
        private ResourceEnumerationHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceEnumerationHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle to represent.</param>
        internal ResourceEnumerationHandle(IntPtr handle)
            : base(handle)
        {
        }

        #endregion Constructors
    }
}
