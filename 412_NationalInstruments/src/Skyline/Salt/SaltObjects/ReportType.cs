/*
 * Declares the two report types, Software at 0 and Hardware at 1, with EnumMember wire names.
 */
using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Salt.SaltObjects
{
    public enum ReportType
    {
        [EnumMember(Value = "SOFTWARE")]
        Software,
        [EnumMember(Value = "HARDWARE")]
        Hardware,
    }
}
