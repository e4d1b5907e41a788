using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Represents a typesafe handle to an enumeration expert.
    /// </summary>
    class EnumerationExpertHandle : SysCfgHandle
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="EnumerationExpertHandle"/> class from being created.
        /// </summary>
        private EnumerationExpertHandle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationExpertHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle to represent.</param>
        internal EnumerationExpertHandle(IntPtr handle)
            : base(handle)
        {
        }

        #endregion Constructors
    }
}
