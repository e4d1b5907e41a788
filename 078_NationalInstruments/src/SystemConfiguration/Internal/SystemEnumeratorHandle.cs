using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Represents a typesafe handle to a system enumerator.
    /// </summary>
    class SystemEnumeratorHandle : SysCfgHandle
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="SystemEnumeratorHandle"/> class from being created.
        /// </summary>
        private SystemEnumeratorHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemEnumeratorHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle to represent.</param>
        internal SystemEnumeratorHandle(IntPtr handle)
            : base(handle)
        {
        }

        #endregion Constructors
    }
}
