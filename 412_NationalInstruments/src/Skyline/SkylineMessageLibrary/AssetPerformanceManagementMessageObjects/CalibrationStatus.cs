/*
 * Declares calibration statuses in order: Ok at 0, ApproachingRecommendedDueDate at 1 and
 * PastRecommendedDueDate at 2. Each is serialized under its EnumMember name.
 */
using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public enum CalibrationStatus
    {
        [EnumMember(Value = "OK")]
        Ok,
        [EnumMember(Value = "APPROACHING_RECOMMENDED_DUE_DATE")]
        ApproachingRecommendedDueDate,
        [EnumMember(Value = "PAST_RECOMMENDED_DUE_DATE")]
        PastRecommendedDueDate,
    }
}
