using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Represents a typesafe handle to a dependency enumerator.
    /// </summary>
    class DependencyEnumeratorHandle : SysCfgHandle
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="DependencyEnumeratorHandle"/> class from being created.
        /// </summary>
        private DependencyEnumeratorHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DependencyEnumeratorHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle to represent.</param>
        internal DependencyEnumeratorHandle(IntPtr handle)
            : base(handle)
        {
        }

        #endregion Constructors
    }
}
