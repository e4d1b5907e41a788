using System.Runtime.Serialization;
using System;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Enum used to describe the type of result sorting.
    /// </summary>
    public enum OrderBy
    {
        /// <summary>
        /// Order by updated date in ascending order.
        /// </summary>
        [EnumMember(Value = "DATE_UPDATED_FORWARD")]
        DateUpdatedForward,
        /// <summary>
        /// Order by updated date in descending order.
        /// </summary>
        [EnumMember(Value = "DATE_UPDATED_BACKWARD")]
        DateUpdatedBackward,
    }
}
