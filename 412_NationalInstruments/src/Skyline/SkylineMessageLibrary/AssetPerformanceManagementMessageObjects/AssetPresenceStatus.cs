/*
 * Declares asset presence states, each tied by EnumMember to a wire name.
 */
using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public enum AssetPresenceStatus
    {
        /// <summary>
        /// The explicit negatives keep Initializing at -2 and Unknown at -1, so NotPresent falls to
        /// 0 and Present to 1.
        /// </summary>
        [EnumMember(Value = "INITIALIZING")]
        Initializing = -2,
        [EnumMember(Value = "UNKNOWN")]
        Unknown = -1,
        [EnumMember(Value = "NOT_PRESENT")]
        NotPresent,
        [EnumMember(Value = "PRESENT")]
        Present,
    }
}
