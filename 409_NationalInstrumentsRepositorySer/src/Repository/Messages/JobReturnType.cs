/*
 * Names the kind of data a job result carries, serialized as the upper-case EnumMember strings
 * rather than the member names.
 */
using System.Runtime.Serialization;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Messages
{
    /// <summary>
    /// Describes the returned DataType
    /// </summary>
    public enum JobReturnType
    {
        [EnumMember(Value = "FEED")]
        Feed,

        [EnumMember(Value = "FEEDS")]
        Feeds,

        [EnumMember(Value = "PACKAGE")]
        Package,

        [EnumMember(Value = "UPDATE_DESCRIPTORS")]
        UpdateDescriptors,

        [EnumMember(Value = "SIMPLE")]
        Simple
    }
}
