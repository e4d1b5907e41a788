using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Describes the type of transition event.
    /// </summary>
    public enum AlarmTransitionType
    {
        /// <summary>
        /// No transition is represented. This should not be used in practice.
        /// </summary>
        [EnumMember(Value = "NONE")]
        None,
        /// <summary>
        /// The alarm transitioned to a clear status.
        /// </summary>
        [EnumMember(Value = "CLEAR")]
        Clear,
        /// <summary>
        /// The alarm transitioned to a set status.
        /// </summary>
        [EnumMember(Value = "SET")]
        Set,
    }
}
