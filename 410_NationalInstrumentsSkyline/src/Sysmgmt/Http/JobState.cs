using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Defines JobState
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [GeneratedCode("niwsamqp-openapi-generator", "2.0.0")]
    public enum JobState
    {
        /// <summary>
        /// Enum Canceled for value: CANCELED
        /// </summary>
        [EnumMember(Value = "CANCELED")]
        Canceled = 0,

        /// <summary>
        /// Enum Failed for value: FAILED
        /// </summary>
        [EnumMember(Value = "FAILED")]
        Failed = 1,

        /// <summary>
        /// Enum Succeeded for value: SUCCEEDED
        /// </summary>
        [EnumMember(Value = "SUCCEEDED")]
        Succeeded = 2,

        /// <summary>
        /// Enum Inqueue for value: INQUEUE
        /// </summary>
        [EnumMember(Value = "INQUEUE")]
        Inqueue = 3,

        /// <summary>
        /// Enum Inprogress for value: INPROGRESS
        /// </summary>
        [EnumMember(Value = "INPROGRESS")]
        Inprogress = 4
    }
}
