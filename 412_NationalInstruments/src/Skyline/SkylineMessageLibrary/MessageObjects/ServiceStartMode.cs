using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.MessageObjects
{
    /// <summary>
    /// Enumeration of Window service start modes.
    /// </summary>
    public enum ServiceStartMode
    {
        /// <summary>
        /// Unknown 
        /// </summary>
        [EnumMember(Value = "UNKNOWN")]
        Unknown = 0,
        /// <summary>
        /// Disabled meaning that the service will not start on Windows startup.
        /// </summary>
        [EnumMember(Value = "DISABLED")]
        Disabled = 1,
        /// <summary>
        /// Services marked as auto are started at Windows startup.
        /// </summary>
        [EnumMember(Value = "AUTO")]
        Auto = 2,
        /// <summary>
        /// Services marked as manual must be started by the Skyline Tag Engine service
        /// </summary>
        [EnumMember(Value = "MANUAL")]
        Manual = 3,
    }
}
