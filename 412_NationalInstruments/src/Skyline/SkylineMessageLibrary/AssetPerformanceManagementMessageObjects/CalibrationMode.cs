/*
 * Declares the two calibration modes, Automatic at 0 and Manual at 1, each with an EnumMember wire
 * name.
 */
using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public enum CalibrationMode
    {
        [EnumMember(Value = "AUTOMATIC")]
        Automatic,
        [EnumMember(Value = "MANUAL")]
        Manual,
    }
}
