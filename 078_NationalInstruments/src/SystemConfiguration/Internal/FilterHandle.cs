using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Represents a typesafe handle to a filter.
    /// </summary>
    class FilterHandle : SysCfgHandle
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="FilterHandle"/> class from being created.
        /// </summary>
        private FilterHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle to represent.</param>
        internal FilterHandle(IntPtr handle)
            : base(handle)
        {
        }

        #endregion Constructors
    }
}
