using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Defines KeyAction
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [GeneratedCode("niwsamqp-openapi-generator", "2.0.0")]
    public enum KeyAction
    {
        /// <summary>
        /// Enum Accept for value: ACCEPT
        /// </summary>
        [EnumMember(Value = "ACCEPT")]
        Accept = 0,

        /// <summary>
        /// Enum Reject for value: REJECT
        /// </summary>
        [EnumMember(Value = "REJECT")]
        Reject = 1,

        /// <summary>
        /// Enum Delete for value: DELETE
        /// </summary>
        [EnumMember(Value = "DELETE")]
        Delete = 2,

        /// <summary>
        /// Enum ActivateAccept for value: ACTIVATE_ACCEPT
        /// </summary>
        [EnumMember(Value = "ACTIVATE_ACCEPT")]
        ActivateAccept = 3
    }
}
