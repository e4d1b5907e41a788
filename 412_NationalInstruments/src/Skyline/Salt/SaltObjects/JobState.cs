/*
 * Declares job states, each tied by EnumMember to an upper-snake wire name; numeric values are
 * implicit and run from Canceled at 0 to InProgress at 5.
 */
using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Salt.SaltObjects
{
    public enum JobState
    {
        [EnumMember(Value = "CANCELED")]
        Canceled,
        [EnumMember(Value = "FAILED")]
        Failed,
        [EnumMember(Value = "SUCCEEDED")]
        Succeeded,
        [EnumMember(Value = "OUT_OF_QUEUE")]
        OutOfQueue,
        [EnumMember(Value = "IN_QUEUE")]
        InQueue,
        [EnumMember(Value = "IN_PROGRESS")]
        InProgress,
    }
}
