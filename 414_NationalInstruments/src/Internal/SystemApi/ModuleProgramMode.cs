using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum describing the supported programming modes of a module
    /// </summary>
    [Flags()]
    public enum ModuleProgramMode : uint
    {
        /// <summary>
        /// Null value
        /// </summary>
        None = 0,

        /// <summary>
        /// Module is targeted towards a RT CPU
        /// </summary>
        RealtimeCpu = 0x00000001,

        /// <summary>
        /// Module is targeted towards a RTSP resource
        /// </summary>
        RealtimeScan = 0x00000002,

        /// <summary>
        /// Module is targeted towards a LVFPGA resource
        /// </summary>
        LabVIEWFpga = 0x00000004

    }
}
