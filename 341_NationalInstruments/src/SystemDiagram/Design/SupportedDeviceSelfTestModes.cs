using System;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The self test modes a device supports.
    /// </summary>
    [Flags]
    public enum SupportedDeviceSelfTestModes
    {
        /// <summary>No self test modes.</summary>
        None = 0,
        /// <summary>Basic self test.</summary>
        Basic = 1,
        /// <summary>Intermediate self test.</summary>
        Intermediate = 2,
        /// <summary>Full self test.</summary>
        Full = 4,
    }
}
