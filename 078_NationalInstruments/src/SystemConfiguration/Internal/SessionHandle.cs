using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Represents a typesafe handle to a session.
    /// </summary>
    class SessionHandle : SysCfgHandle
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="SessionHandle"/> class from being created.
        /// </summary>
        private SessionHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle to represent.</param>
        internal SessionHandle(IntPtr handle)
            : base(handle)
        {
        }

        #endregion Constructors
    }
}
