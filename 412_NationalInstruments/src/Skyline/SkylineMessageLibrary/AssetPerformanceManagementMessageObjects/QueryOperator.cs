/*
 * Declares comparison operators for queries, each carrying an upper-snake EnumMember wire name
 * such as LESS_THAN_OR_EQUAL.
 */
using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    /// <summary>
    /// Members match the other QueryOperator enums in name, order and wire text, so Contains is 0
    /// and GreaterThanOrEqual is 7 in each of them.
    /// </summary>
    public enum QueryOperator
    {
        [EnumMember(Value = "CONTAINS")]
        Contains,
        [EnumMember(Value = "NOT_CONTAINS")]
        NotContains,
        [EnumMember(Value = "EQUAL")]
        Equal,
        [EnumMember(Value = "NOT_EQUAL")]
        NotEqual,
        [EnumMember(Value = "LESS_THAN")]
        LessThan,
        [EnumMember(Value = "GREATER_THAN")]
        GreaterThan,
        [EnumMember(Value = "LESS_THAN_OR_EQUAL")]
        LessThanOrEqual,
        [EnumMember(Value = "GREATER_THAN_OR_EQUAL")]
        GreaterThanOrEqual,
    }
}
