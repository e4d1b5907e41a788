using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Represents a typesafe handle to a resource.
    /// </summary>
    class ResourceHandle : SysCfgHandle
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="ResourceHandle"/> class from being created.
        /// </summary>
        private ResourceHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle to represent.</param>
        internal ResourceHandle(IntPtr handle)
            : base(handle)
        {
        }

        #endregion Constructors
    }
}
