using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.FileMoving.FileIngestionObjects
{
    /// <summary>
    /// Query Operator for metadata key/value pairs.
    /// </summary>
    public enum QueryOperator
    {
        /// <summary>
        /// Query metadata for value that contains text.
        /// </summary>
        [EnumMember(Value = "CONTAINS")]
        Contains,
        /// <summary>
        /// Query metadata for value that not contains text.
        /// </summary>
        [EnumMember(Value = "NOT_CONTAINS")]
        NotContains,
        /// <summary>
        /// Query metadata for value equal to value.
        /// </summary>
        [EnumMember(Value = "EQUAL")]
        Equal,
        /// <summary>
        /// Query metadata for value not equal to value.
        /// </summary>
        [EnumMember(Value = "NOT_EQUAL")]
        NotEqual,
        /// <summary>
        /// Query metadata for value less than value.
        /// </summary>
        [EnumMember(Value = "LESS_THAN")]
        LessThan,
        /// <summary>
        /// Query metadata for value greater than value.
        /// </summary>
        [EnumMember(Value = "GREATER_THAN")]
        GreaterThan,
        /// <summary>
        /// Query metadata for value less than or equal to value.
        /// </summary>
        [EnumMember(Value = "LESS_THAN_OR_EQUAL")]
        LessThanOrEqual,
        /// <summary>
        /// Query metadata for value greater than or equal to value.
        /// </summary>
        [EnumMember(Value = "GREATER_THAN_OR_EQUAL")]
        GreaterThanOrEqual,
    }
}
