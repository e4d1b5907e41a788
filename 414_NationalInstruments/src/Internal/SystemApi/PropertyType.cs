using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Property types for SysProperties
    /// </summary>
    public enum PropertyType : int
    {
        /// <summary>
        /// Unknown value
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// bool value
        /// </summary>
        Bool = 1,

        /// <summary>
        /// int value
        /// </summary>
        Int = 2,

        /// <summary>
        /// uint value
        /// </summary>
        UnsignedInt = 3,

        /// <summary>
        /// double value
        /// </summary>
        Double = 4,

        /// <summary>
        /// Guid value
        /// </summary>
        Guid = 5,

        /// <summary>
        /// String value
        /// </summary>
        UnicodeString = 6,

        /// <summary>
        /// Timestamp value
        /// </summary>
        Timestamp = 7
    }
}
