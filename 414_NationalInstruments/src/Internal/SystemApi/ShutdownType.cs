using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum to handle further arguments for a shutdown
    /// </summary>
    public enum ShutdownType : uint
    {
        /// <summary>
        /// No abnormalities
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Due to an abnormal situation
        /// </summary>
        Abnormal = 1,

        /// <summary>
        /// Due to an abnormal temperature
        /// </summary>
        AbnormalTemp = 2
    }
}
