using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.MessageObjects
{
    /// <summary>
    /// Enumeration of submission types
    /// </summary>
    public enum ServiceStartType
    {
        /// <summary>
        /// Skyline service.  A Skyline service can take additional dependencies and be launched independently.
        /// </summary>
        [EnumMember(Value = "SKYLINE_SERVICE")]
        SkylineService,
        /// <summary>
        /// Skyline executable. Skyline executables can talk to Skyline services on launch.
        /// </summary>
        [EnumMember(Value = "EXECUTABLE")]
        Executable,
    }
}
