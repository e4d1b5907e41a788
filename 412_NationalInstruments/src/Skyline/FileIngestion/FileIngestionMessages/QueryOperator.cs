using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// Operator used when filtering file metadata.
    /// </summary>
    public enum QueryOperator
    {
        /// <summary>
        /// Evaluate if the metadata value contains the filter value.
        /// </summary>
        [EnumMember(Value = "CONTAINS")]
        Contains,
        /// <summary>
        /// Evaluate if the metadata value does not contain the filter value.
        /// </summary>
        [EnumMember(Value = "NOT_CONTAINS")]
        NotContains,
        /// <summary>
        /// Evaluate if the metadata value equals the filter value.
        /// </summary>
        [EnumMember(Value = "EQUAL")]
        Equal,
        /// <summary>
        /// Evaluate if the metadata value does not equals the filter value.
        /// </summary>
        [EnumMember(Value = "NOT_EQUAL")]
        NotEqual,
        /// <summary>
        /// Evaluate if the metadata value is less than the filter value.
        /// </summary>
        [EnumMember(Value = "LESS_THAN")]
        LessThan,
        /// <summary>
        /// Evaluate if the metadata value is greater than the filter value.
        /// </summary>
        [EnumMember(Value = "GREATER_THAN")]
        GreaterThan,
        /// <summary>
        /// Evaluate if the metadata value is less than or equal to the filter value.
        /// </summary>
        [EnumMember(Value = "LESS_THAN_OR_EQUAL")]
        LessThanOrEqual,
        /// <summary>
        /// Evaluate if the metadata value is greater than or equal to the filter value.
        /// </summary>
        [EnumMember(Value = "GREATER_THAN_OR_EQUAL")]
        GreaterThanOrEqual,
    }
}
