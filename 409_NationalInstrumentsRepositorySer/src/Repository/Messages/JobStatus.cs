using System.Runtime.Serialization;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Messages
{
    /// <summary>
    /// Allowed values from the ServiceBase.Status interface.
    /// Same as the returns of the Status() SVC API.
    /// </summary>
    public enum JobStatus
    {
        /// <summary>
        /// Serialized values must match the Status() API, so keep the strings unchanged.
        /// </summary>
        [EnumMember(Value = "PENDING")]
        Pending,

        [EnumMember(Value = "RUNNING")]
        Running,

        [EnumMember(Value = "SUCCEEDED")]
        Succeeded,

        [EnumMember(Value = "FAILED")]
        Failed,

        /// <summary>
        /// CompletedWithError means the job finished but some items failed, unlike Failed.
        /// </summary>
        [EnumMember(Value = "COMPLETED_WITH_ERROR")]
        CompletedWithError
    }
}
