/*
 * Declares the data shapes exchanged as JSON for managing systems, their groups and keys, and the
 * jobs run on them: shared records, request and response bodies grouped by endpoint, and a
 * recursive error record. None of the classes has logic. Each has a public parameterless
 * constructor marked JsonConstructor and settable properties, so Json.NET creates an empty
 * instance and fills in whichever members the payload contains, leaving absent ones at their
 * defaults. Most properties have no JsonProperty, so their JSON names follow the serializer's
 * settings. Only RegisterSystemsResponseData, SystemInfo.OsRelease and ErrorEntry fix explicit
 * names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltObjects
{
    #region Data

    #region ManagedSystem

    /// <summary>
    /// Aggregate record for one system. Five members share the ManagedSystemDataProperty type, and
    /// its two timestamps stay at DateTime.MinValue when the payload omits them.
    /// </summary>
    public class ManagedSystem
    {
        /// <summary>
        /// Marking the empty constructor tells Json.NET to use it rather than search for a
        /// parameterized one; the same pattern repeats on every class below.
        /// </summary>
        [JsonConstructor]
        public ManagedSystem()
        {
        }

        public string Id { get; set; }
        public DateTime CreatedTimestamp { get; set; }
        public DateTime LastUpdatedTimestamp { get; set; }
        public string Alias { get; set; }
        public ActivationInformation Activation { get; set; }
        public ManagedSystemConnected Connected { get; set; }
        public ManagedSystemDataProperty Grains { get; set; }
        public ManagedSystemDataProperty Packages { get; set; }
        public ManagedSystemDataProperty Feeds { get; set; }
        public ManagedSystemDataProperty SysApi { get; set; }
        public ManagedSystemDataProperty Groups { get; set; }
        public ManagedSystemKeywords Keywords { get; set; }
        public ManagedSystemProperties Properties { get; set; }
    }

    #endregion

    #region SystemCredentials

    /// <summary>
    /// Addressing and login details for one target, used in lists by RegisterSystemsRequestData and
    /// GetSystemsInfoRequestData.
    /// </summary>
    public class SystemCredentials
    {
        [JsonConstructor]
        public SystemCredentials()
        {
        }

        public string HostName { get; set; }
        public string IpAddress { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
    }

    #endregion

    #region GroupInfo

    /// <summary>
    /// Returned in lists by both CreateGroupsResponseData and GetGroupsResponseData.
    /// </summary>
    public class GroupInfo
    {
        [JsonConstructor]
        public GroupInfo()
        {
        }

        public string GroupId { get; set; }
        public string Name { get; set; }
        public DateTime LastUpdatedTimestamp { get; set; }
    }

    #endregion

    #region SystemGroupPair

    /// <summary>
    /// Links one system Id to one GroupId; lists of these are used both for adding systems to
    /// groups and for removing them.
    /// </summary>
    public class SystemGroupPair
    {
        [JsonConstructor]
        public SystemGroupPair()
        {
        }

        public string GroupId { get; set; }
        public string Id { get; set; }
    }

    #endregion

    #region SystemsKeys

    /// <summary>
    /// Four separate string-to-string maps, one per state named by its property. Nothing here stops
    /// the same key from appearing in more than one map, and a map missing from the payload stays
    /// null rather than empty.
    /// </summary>
    public class SystemsKeys
    {
        [JsonConstructor]
        public SystemsKeys()
        {
        }

        public Dictionary<string, string> SystemsPending { get; set; }
        public Dictionary<string, string> SystemsDenied { get; set; }
        public Dictionary<string, string> SystemsApproved { get; set; }
        public Dictionary<string, string> SystemsRejected { get; set; }
    }

    #endregion

    #region JobResult

    /// <summary>
    /// Results come back as three separate lists for return codes, return data and success flags;
    /// nothing in this class keeps their lengths equal.
    /// </summary>
    public class JobResult
    {
        [JsonConstructor]
        public JobResult()
        {
        }

        public string Jid { get; set; }
        public string Id { get; set; }
        public List<int> ReturnCode { get; set; }
        public List<string> ReturnData { get; set; }
        public List<bool> Success { get; set; }
    }

    #endregion

    #region JobConfig

    /// <summary>
    /// Arguments is a flat list of object, unlike the nested lists in the CreateJob request and
    /// response. Json.NET fills object-typed elements with primitives or JSON token objects, not
    /// typed values.
    /// </summary>
    public class JobConfig
    {
        [JsonConstructor]
        public JobConfig()
        {
        }

        public string User { get; set; }
        public List<string> Target { get; set; }
        public List<string> Function { get; set; }
        public List<object> Arguments { get; set; }
    }

    #endregion

    #region Job

    /// <summary>
    /// State is nullable, so a payload without it gives null instead of an enum member. The three
    /// timestamps have no such marker and default to DateTime.MinValue.
    /// </summary>
    public class Job
    {
        [JsonConstructor]
        public Job()
        {
        }

        public string Jid { get; set; }
        public string Id { get; set; }
        public DateTime CreatedTimestamp { get; set; }
        public DateTime LastUpdatedTimestamp { get; set; }
        public DateTime DispatchedTimestamp { get; set; }
        public JobState? State { get; set; }
        public Dictionary<string, object> Metadata { get; set; }
        public JobConfig Configuration { get; set; }
        public JobResult Result { get; set; }
    }

    #endregion

    #endregion

    #region EndPoint CreateJob

    #region CreateJobRequestData

    /// <summary>
    /// Arguments is a list of lists, so each inner list serializes as its own JSON array, for
    /// example [["a",1],["b"]].
    /// </summary>
    public class CreateJobRequestData
    {
        [JsonConstructor]
        public CreateJobRequestData()
        {
        }

        public string UserName { get; set; }
        public List<List<object>> Arguments { get; set; }
        public List<string> Target { get; set; }
        public List<string> Function { get; set; }
        public Dictionary<string, object> Metadata { get; set; }
    }

    #endregion

    #region CreateJobResponseData

    /// <summary>
    /// Carries the request's fields together with the job id Jid and a numeric StatusCode, which is
    /// 0 when absent.
    /// </summary>
    public class CreateJobResponseData
    {
        [JsonConstructor]
        public CreateJobResponseData()
        {
        }

        public string Jid { get; set; }
        public Dictionary<string, object> Metadata { get; set; }
        public List<List<object>> Arguments { get; set; }
        public List<string> Target { get; set; }
        public List<string> Function { get; set; }
        public int StatusCode { get; set; }
    }

    #endregion
    #endregion

    #region EndPoint RegisterSystems

    #region RegisterSystemsRequestData

    /// <summary>
    /// Activate defaults to false when the payload leaves it out.
    /// </summary>
    public class RegisterSystemsRequestData
    {
        [JsonConstructor]
        public RegisterSystemsRequestData()
        {
        }

        public List<SystemCredentials> SystemCredentials { get; set; }
        public bool Activate { get; set; }
        public List<string> Workspaces { get; set; }
    }

    #endregion

    #region RegisterSystemsResponseData

    /// <summary>
    /// JsonProperty fixes the key as requestId whatever the serializer's naming settings are.
    /// </summary>
    public class RegisterSystemsResponseData
    {
        [JsonConstructor]
        public RegisterSystemsResponseData()
        {
        }

        [JsonProperty("requestId")]
        public string RequestId { get; set; }
    }

    #endregion

    #endregion

    #region EndPoint UnregisterSystems

    #region UnregisterSystemsRequestData

    /// <summary>
    /// Force and Queue are plain booleans, so both are false unless the payload sets them.
    /// </summary>
    public class UnregisterSystemsRequestData
    {
        [JsonConstructor]
        public UnregisterSystemsRequestData()
        {
        }

        public List<string> Target { get; set; }
        public bool Force { get; set; }
        public bool Queue { get; set; }
    }

    #endregion

    #region UnregisterSystemsResponseData

    /// <summary>
    /// Outcomes are split into RemovedIds and FailedIds; a null list means the payload omitted it,
    /// not that it was empty.
    /// </summary>
    public class UnregisterSystemsResponseData
    {
        [JsonConstructor]
        public UnregisterSystemsResponseData()
        {
        }

        public string Jid { get; set; }
        public List<string> RemovedIds { get; set; }
        public List<string> FailedIds { get; set; }
    }

    #endregion

    #endregion

    #region EndPoint

    #region CancelJobRequestData

    public class CancelJobRequestData
    {
        [JsonConstructor]
        public CancelJobRequestData()
        {
        }

        public string Jid { get; set; }
        public string SystemId { get; set; }
    }

    #endregion

    #region GetSystemsSummaryResponseData

    /// <summary>
    /// These counts are int, while the job, discovered and pending summaries below use long.
    /// </summary>
    public class GetSystemsSummaryResponseData
    {
        [JsonConstructor]
        public GetSystemsSummaryResponseData()
        {
        }

        public int ConnectedCount { get; set; }
        public int DisconnectedCount { get; set; }
    }

    #endregion

    #region GetJobsSummaryResponseData

    public class GetJobsSummaryResponseData
    {
        [JsonConstructor]
        public GetJobsSummaryResponseData()
        {
        }

        public long ActiveCount { get; set; }
        public long FailedCount { get; set; }
        public long SucceededCount { get; set; }
    }

    #endregion

    #region GetDiscoveredSystemsSummaryResponseData

    public class GetDiscoveredSystemsSummaryResponseData
    {
        [JsonConstructor]
        public GetDiscoveredSystemsSummaryResponseData()
        {
        }

        public long DiscoveredCount { get; set; }
    }

    #endregion

    #region GetPendingSystemsSummaryResponseData

    public class GetPendingSystemsSummaryResponseData
    {
        [JsonConstructor]
        public GetPendingSystemsSummaryResponseData()
        {
        }

        public long PendingCount { get; set; }
    }

    #endregion

    #region SystemInfo

    /// <summary>
    /// Only OsRelease is mapped explicitly, to the snake_case key os_release, and
    /// LastUpdatedTimestamp is the only member that is not a string.
    /// </summary>
    public class SystemInfo
    {
        [JsonConstructor]
        public SystemInfo()
        {
        }

        public string Comments { get; set; }
        public string CpuArch { get; set; }
        public string DeviceClass { get; set; }
        public string HostName { get; set; }
        public string IpAddress { get; set; }
        public DateTime LastUpdatedTimestamp { get; set; }
        public string Master { get; set; }
        public string Id { get; set; }
        public string ModelName { get; set; }
        public string ModelNumber { get; set; }
        public string OsFamily { get; set; }
        [JsonProperty("os_release")]
        public string OsRelease { get; set; }
        public string SerialNumber { get; set; }
        public string VendorName { get; set; }
        public string Version { get; set; }
    }

    #endregion

    #region GetSystemsReportRequestData

    /// <summary>
    /// ReportType is a non-nullable enum, so an omitted value becomes the enum's default. Filter is
    /// kept as a raw string and is not parsed here.
    /// </summary>
    public class GetSystemsReportRequestData
    {
        [JsonConstructor]
        public GetSystemsReportRequestData()
        {
        }

        public ReportType ReportType { get; set; }
        public string Filter { get; set; }
    }

    #endregion

    #region GetSystemsReportResponseData

    public class GetSystemsReportResponseData
    {
        [JsonConstructor]
        public GetSystemsReportResponseData()
        {
        }

        public string ResponseContent { get; set; }
    }

    #endregion

    #region CreateGroupsRequestData

    /// <summary>
    /// A single Name goes with a list of Systems in one request.
    /// </summary>
    public class CreateGroupsRequestData
    {
        [JsonConstructor]
        public CreateGroupsRequestData()
        {
        }

        public List<string> Systems { get; set; }
        public string Name { get; set; }
    }

    #endregion

    #region CreateGroupsResponseData

    public class CreateGroupsResponseData
    {
        [JsonConstructor]
        public CreateGroupsResponseData()
        {
        }

        public List<GroupInfo> Groups { get; set; }
    }

    #endregion

    #region GetInfoRequestProperties

    /// <summary>
    /// Used as request input and also echoed inside GetInfoResponseData next to the resulting
    /// SystemInfo.
    /// </summary>
    public class GetInfoRequestProperties
    {
        [JsonConstructor]
        public GetInfoRequestProperties()
        {
        }

        public string HostName { get; set; }
        public string IpAddress { get; set; }
    }

    #endregion

    #region GetInfoResponseData

    public class GetInfoResponseData
    {
        [JsonConstructor]
        public GetInfoResponseData()
        {
        }

        public GetInfoRequestProperties InfoProperties { get; set; }
        public SystemInfo SystemInfo { get; set; }
    }

    #endregion

    #region QueryRequestData

    /// <summary>
    /// Skip is a long that defaults to 0, while Take is nullable, so omitting Take leaves it null
    /// rather than 0. Filter, Projection and OrderBy are held as strings without interpretation.
    /// </summary>
    public class QueryRequestData
    {
        [JsonConstructor]
        public QueryRequestData()
        {
        }

        public long Skip { get; set; }
        public long? Take { get; set; }
        public string Filter { get; set; }
        public string Projection { get; set; }
        public string OrderBy { get; set; }
    }

    #endregion

    #region QueryResponseData

    /// <summary>
    /// ObjectData elements are object-typed, so Json.NET yields primitives or JSON token objects
    /// for them. Count is a separate long, and nothing here ties it to the list's length.
    /// </summary>
    public class QueryResponseData
    {
        [JsonConstructor]
        public QueryResponseData()
        {
        }

        public List<object> ObjectData { get; set; }
        public long Count { get; set; }
    }

    #endregion

    #region ConfigureAndUpdateMultipleFeedsRequestData

    /// <summary>
    /// FeedUri is a list despite the singular name, so it serializes as a JSON array.
    /// </summary>
    public class ConfigureAndUpdateMultipleFeedsRequestData
    {
        [JsonConstructor]
        public ConfigureAndUpdateMultipleFeedsRequestData()
        {
        }

        public List<string> FeedUri { get; set; }
    }

    #endregion

    #region  UpdateMetadataRequestData

    /// <summary>
    /// Pairs one system Id and a ResourceUri with the SystemPatchRequestData to apply.
    /// </summary>
    public class UpdateMetadataRequestData
    {
        [JsonConstructor]
        public UpdateMetadataRequestData()
        {
        }

        public string Id { get; set; }
        public string ResourceUri { get; set; }
        public SystemPatchRequestData PatchRequest { get; set; }
    }

    #endregion

    #region ActivateSystemsRequestData

    public class ActivateSystemsRequestData
    {
        [JsonConstructor]
        public ActivateSystemsRequestData()
        {
        }

        public List<string> Ids { get; set; }
        public bool Force { get; set; }
    }

    #endregion

    #region GetJobsRequestData

    /// <summary>
    /// State is nullable like Job.State, so a request that omits it carries null rather than a
    /// specific state.
    /// </summary>
    public class GetJobsRequestData
    {
        [JsonConstructor]
        public GetJobsRequestData()
        {
        }

        public string Id { get; set; }
        public string Jid { get; set; }
        public JobState? State { get; set; }
        public string Function { get; set; }
    }

    #endregion

    #region GetJobsResponseData

    public class GetJobsResponseData
    {
        [JsonConstructor]
        public GetJobsResponseData()
        {
        }

        public List<Job> Jobs { get; set; }
    }

    #endregion

    #region GetSystemsResponseData

    public class GetSystemsResponseData
    {
        [JsonConstructor]
        public GetSystemsResponseData()
        {
        }

        public List<ManagedSystem> ManagedSystems { get; set; }
    }

    #endregion

    #region GetSystemsRequestData

    public class GetSystemsRequestData
    {
        [JsonConstructor]
        public GetSystemsRequestData()
        {
        }

        public string Id { get; set; }
    }

    #endregion

    #region DiscoveredSystemsResponseData

    /// <summary>
    /// SystemInfo is a list here, with each element using the single-system SystemInfo class.
    /// </summary>
    public class GetDiscoveredSystemsResponseData
    {
        [JsonConstructor]
        public GetDiscoveredSystemsResponseData()
        {
        }

        public List<SystemInfo> SystemInfo { get; set; }
    }

    #endregion

    #region GetGroupsRequestData

    public class GetGroupsRequestData
    {
        [JsonConstructor]
        public GetGroupsRequestData()
        {
        }

        public string GroupId { get; set; }
    }

    #endregion

    #region GetGroupsResponseData

    public class GetGroupsResponseData
    {
        [JsonConstructor]
        public GetGroupsResponseData()
        {
        }

        public List<GroupInfo> GroupInfo { get; set; }
    }

    #endregion

    #region RemoveGroupsRequestData

    /// <summary>
    /// GroupId is a list, so one request can name several groups.
    /// </summary>
    public class RemoveGroupsRequestData
    {
        [JsonConstructor]
        public RemoveGroupsRequestData()
        {
        }

        public List<string> GroupId { get; set; }
    }

    #endregion

    #region AddSystemsToGroupsRequestData

    public class AddSystemsToGroupsRequestData
    {
        [JsonConstructor]
        public AddSystemsToGroupsRequestData()
        {
        }

        public List<SystemGroupPair> SystemGroups { get; set; }
    }

    #endregion

    #region RemoveSystemsFromGroupsRequestData

    /// <summary>
    /// Uses the same element type as AddSystemsToGroupsRequestData, but the list property is named
    /// GroupPair instead of SystemGroups, so the two JSON keys differ.
    /// </summary>
    public class RemoveSystemsFromGroupsRequestData
    {
        [JsonConstructor]
        public RemoveSystemsFromGroupsRequestData()
        {
        }

        public List<SystemGroupPair> GroupPair { get; set; }
    }

    #endregion

    #region GetSystemsInfoRequestData

    public class GetSystemsInfoRequestData
    {
        [JsonConstructor]
        public GetSystemsInfoRequestData()
        {
        }

        public List<SystemCredentials> SystemsCredentials { get; set; }
    }

    #endregion

    #region GetSystemsKeysResponseData

    /// <summary>
    /// Wraps one SystemsKeys object under SystemKeys, so the four key maps sit one level down in
    /// the JSON.
    /// </summary>
    public class GetSystemsKeysResponseData
    {
        [JsonConstructor]
        public GetSystemsKeysResponseData()
        {
        }

        public SystemsKeys SystemKeys { get; set; }
    }

    #endregion

    #endregion

    #region ErrorEntry

    /// <summary>
    /// Nests through InnerErrors, so one error can carry a tree of causes. Every member has an
    /// explicit camelCase name, and StatusCode is 0 when absent.
    /// </summary>
    public class ErrorEntry
    {
        [JsonConstructor]
        public ErrorEntry()
        {
        }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
        [JsonProperty(PropertyName = "args")]
        public List<string> Args { get; set; }
        [JsonProperty(PropertyName = "innerErrors")]
        public List<ErrorEntry> InnerErrors { get; set; }
        [JsonProperty(PropertyName = "resourceId")]
        public string ResourceId { get; set; }
        [JsonProperty(PropertyName = "resourceType")]
        public string ResourceType { get; set; }
        [JsonProperty(PropertyName = "statusCode")]
        public int StatusCode { get; set; }
    }

    #endregion
}
