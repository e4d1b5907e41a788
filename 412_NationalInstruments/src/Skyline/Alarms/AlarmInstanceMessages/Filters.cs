using System.Runtime.Serialization;
using System.ComponentModel;
using System;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Types of filters to search on alarm instance
    /// </summary>
    [Flags]
    public enum Filters
    {
        /// <summary>
        /// Apply filter to the alarm id field
        /// </summary>
        [EnumMember(Value = "ALARM_ID")]
        AlarmId = 0x1,
        /// <summary>
        /// Apply filter to the active field
        /// </summary>
        [EnumMember(Value = "ACTIVE")]
        Active = 0x2,
        /// <summary>
        /// Apply filter to the clear field
        /// </summary>
        [EnumMember(Value = "CLEAR")]
        Clear = 0x4,
        /// <summary>
        /// Apply filter to the acknowledged field
        /// </summary>
        [EnumMember(Value = "ACKNOWLEDGED")]
        Acknowledged = 0x8,
        /// <summary>
        /// Apply filter to the acknowledged at field with the dateTime as a min bound.
        /// </summary>
        [EnumMember(Value = "ACKNOWLEDGED_AT_MIN")]
        AcknowledgedAtMin = 0x10,
        /// <summary>
        /// Apply filter to the acknowledged at field with the dateTime as a max bound.
        /// </summary>
        [EnumMember(Value = "ACKNOWLEDGED_AT_MAX")]
        AcknowledgedAtMax = 0x20,
        /// <summary>
        /// Apply filter to the occurred at field with the dateTime as a min bound.
        /// </summary>
        [EnumMember(Value = "OCCURRED_AT_MIN")]
        OccurredAtMin = 0x40,
        /// <summary>
        /// Apply filter to the occurred at field with the dateTime as a max bound.
        /// </summary>
        [EnumMember(Value = "OCCURRED_AT_MAX")]
        OccurredAtMax = 0x80,
        /// <summary>
        /// Apply filter to the createdBy field
        /// </summary>
        [EnumMember(Value = "CREATED_BY")]
        CreatedBy = 0x100,
        /// <summary>
        /// Apply filter to the channel field
        /// </summary>
        [EnumMember(Value = "CHANNEL")]
        Channel = 0x200,
        /// <summary>
        /// Apply filter to the displayName field
        /// </summary>
        [EnumMember(Value = "DISPLAY_NAME")]
        DisplayName = 0x400,
        /// <summary>
        /// Apply filter to the description field
        /// </summary>
        [EnumMember(Value = "DESCRIPTION")]
        Description = 0x800,
        /// <summary>
        /// Apply filter to the properties field
        /// </summary>
        [EnumMember(Value = "PROPERTIES_MATCH")]
        PropertiesMatch = 0x1000,
        /// <summary>
        /// Apply filter to the keywords field
        /// </summary>
        [EnumMember(Value = "KEYWORDS_MATCH")]
        KeywordsMatch = 0x2000,
        /// <summary>
        /// Apply filter to the currentSeverityLevel field with an integer as a min bound.
        /// </summary>
        [EnumMember(Value = "CURRENT_SEVERITY_LEVEL_MIN")]
        CurrentSeverityLevelMin = 0x4000,
        /// <summary>
        /// Apply filter to the currentSeverityLevel field with an integer as a max bound.
        /// </summary>
        [EnumMember(Value = "CURRENT_SEVERITY_LEVEL_MAX")]
        CurrentSeverityLevelMax = 0x8000,
        /// <summary>
        /// Apply filter to the highestSeverityLevel field with an integer as a min bound.
        /// </summary>
        [EnumMember(Value = "HIGHEST_SEVERITY_LEVEL_MIN")]
        HighestSeverityLevelMin = 0x10000,
        /// <summary>
        /// Apply filter to the highestSeverityLevel field with an integer as a max bound.
        /// </summary>
        [EnumMember(Value = "HIGHEST_SEVERITY_LEVEL_MAX")]
        HighestSeverityLevelMax = 0x20000,
        /// <summary>
        /// Apply filter to the resourceType field
        /// </summary>
        [EnumMember(Value = "RESOURCE_TYPE")]
        ResourceType = 0x40000,
        /// <summary>
        /// Apply filter to the workspaces field
        /// </summary>
        [EnumMember(Value = "WORKSPACES")]
        Workspaces = 0x80000,
    }
}
