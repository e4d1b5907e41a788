using System;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Defines how connections among devices should be established.
    /// </summary>
    [Flags]
    public enum Method : uint
    {
        /// <summary>
        /// Fills in as much information as possible when establishing connections.
        /// </summary>
        Automatic = 1,

        /// <summary>
        /// Only fills in information based on user specifications when establishing connections.
        /// </summary>
        UserSpecified = 2
    }
}
