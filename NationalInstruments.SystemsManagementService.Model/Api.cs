/*
 * Shapes the systems management API's requests and responses for jobs, groups, discovered and
 * managed systems, registration and key management, mostly as plain settable properties. Requests
 * name systems by id or by a target list (Tgt) and name jobs by Jid, and the two creation
 * responses derive from BaseResponse. SystemMetadata and SystemPatchRequest route every write
 * through a setter that raises a matching Is...Set flag. A consumer can therefore tell a member
 * left out of a request from one sent as null, and update only what was sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;

namespace NationalInstruments.SystemsManagementService.Model.API
{
    /// <summary>
    /// A job's state as the API names it; the values are those of the stored job's state.
    /// </summary>
    public enum JobState
    {
        /// <summary>
        /// EnumMember sets the text that a serializer honouring it writes and reads for each
        /// member, so InProgress travels as "INPROGRESS" with no separator. Changing a Value
        /// changes the wire format while the numbers stay the same.
        /// </summary>
        [EnumMember(Value = "CREATED")]
        Created = 0,

        [EnumMember(Value = "QUEUED")]
        Queued = 1,

        [EnumMember(Value = "INPROGRESS")]
        InProgress = 2,

        [EnumMember(Value = "SUCCEEDED")]
        Succeeded = 3,

        [EnumMember(Value = "FAILED")]
        Failed = 4,

        [EnumMember(Value = "CANCELED")]
        Canceled = 5
    }

    /// <summary>
    /// Arg here is one flat list, whereas CreateJobRequest and CreateJobResponse hold one argument
    /// list per function (List&lt;List&lt;object&gt;&gt;).
    /// </summary>
    public class JobConfig
    {
        public string User { get; set; }

        public List<string> Tgt { get; set; }

        public List<string> Fun { get; set; }

        public List<object> Arg { get; set; }
    }

    public class JobResult
    {
        public IList<int> Retcode { get; set; }

        public IList<string> Return { get; set; }

        public IList<bool> Success { get; set; }
    }

    /// <summary>
    /// A job on one system as the API returns it.
    /// </summary>
    public class Job
    {
        public string Jid { get; set; }

        public string Id { get; set; }

        public DateTime CreatedTimestamp { get; set; }

        public DateTime LastUpdatedTimestamp { get; set; }

        public DateTime DispatchedTimestamp { get; set; }

        /// <summary>
        /// This is typed as the stored job's state from Infrastructure.Jobs, not the API JobState
        /// above. The qualified name is needed because inside this namespace the bare name JobState
        /// resolves to the API enum.
        /// </summary>
        public Infrastructure.Jobs.JobState State { get; set; }

        public Dictionary<string, object> Metadata { get; set; }

        public JobConfig Config { get; set; }

        public JobResult Result { get; set; }
    }

    /// <summary>
    /// A job to run on the target systems: per function its argument list.
    /// </summary>
    public class CreateJobRequest
    {
        public List<string> Tgt { get; set; }

        public List<string> Fun { get; set; }

        public List<List<object>> Arg { get; set; }

        public Dictionary<string, object> Metadata { get; set; }
    }

    /// <summary>
    /// Carries the same Tgt, Fun, Arg and Metadata shapes as CreateJobRequest, plus the Jid that
    /// names the job, and inherits the rest from BaseResponse.
    /// </summary>
    public class CreateJobResponse : BaseResponse
    {
        public string Jid { get; set; }

        public List<string> Tgt { get; set; }

        public List<string> Fun { get; set; }

        public List<List<object>> Arg { get; set; }

        public Dictionary<string, object> Metadata { get; set; }
    }

    public class GetJobsRequest
    {
        /// <summary>
        /// Skip and Take are fixed here and get-only afterwards. They are stored as given, with no
        /// check for negative values.
        /// </summary>
        public GetJobsRequest(int skip, int take)
        {
            Skip = skip;
            Take = take;
        }

        public int Skip { get; }

        public int Take { get; }
    }

    public class QueryJobsRequest
    {
        public string Filter { get; set; }

        public string OrderBy { get; set; }

        public string Projection { get; set; }

        public long Skip { get; set; }

        /// <summary>
        /// Take is nullable, unlike Skip beside it, so a request can leave the page size unset, and
        /// null stays distinct from an explicit 0.
        /// </summary>
        public long? Take { get; set; }
    }

    public class QueryJobsResponse
    {
        public int Count { get; set; }

        /// <summary>
        /// Items are typed only as object, so this type fixes no shape for them.
        /// </summary>
        public List<object> Data { get; set; }
    }

    public class JobsSummaryResponse
    {
        public int ActiveCount { get; set; }

        public int FailedCount { get; set; }

        public int SucceededCount { get; set; }
    }

    public class CancelJobRequest
    {
        public string Jid { get; set; }

        public string SystemId { get; set; }
    }

    public class CreateGroupRequest
    {
        public string Name { get; set; }

        public List<string> Systems { get; set; }
    }

    public class GroupInfo
    {
        public string Gid { get; set; }

        public string Name { get; set; }

        public DateTime LastUpdatedTimestamp { get; set; }
    }

    public class CreateGroupsResponse : BaseResponse
    {
        public List<GroupInfo> Groups { get; set; }
    }

    /// <summary>
    /// A system (Id) and a group (Gid) it joins or leaves.
    /// </summary>
    public class SystemGroupPair
    {
        public string Id { get; set; }

        public string Gid { get; set; }
    }

    /// <summary>
    /// A system found on the network, not yet managed.
    /// </summary>
    public class SystemInfo
    {
        public string Comments { get; set; }

        public string CpuArch { get; set; }

        public string DeviceClass { get; set; }

        public string Hostname { get; set; }

        public string IpAddress { get; set; }

        public DateTime LastUpdatedTimestamp { get; set; }

        public string Master { get; set; }

        public string MinionId { get; set; }

        public string ModelName { get; set; }

        public string ModelNumber { get; set; }

        public string OsFamily { get; set; }

        public string OsRelease { get; set; }

        public string SerialNumber { get; set; }

        public string VendorName { get; set; }

        public string Version { get; set; }
    }

    public class DiscoveredSystemsSummary
    {
        public long DiscoveredCount { get; set; }
    }

    /// <summary>
    /// How a system is reached: its host name or address, and the user that signs in to it.
    /// </summary>
    public class SystemCredentials
    {
        public string Hostname { get; set; }

        public string IpAddress { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }

    public class RegisterSystemsRequest
    {
        public List<SystemCredentials> SystemsCredentials { get; set; }

        /// <summary>
        /// The workspace of each system, in the same order.
        /// </summary>
        public List<string> Workspaces { get; set; }
    }

    public class RemoveSystemsRequest
    {
        public List<string> Tgt { get; set; }

        public bool Force { get; set; }
    }

    public class QuerySystemsRequest
    {
        public string Filter { get; set; }

        public string OrderBy { get; set; }

        public string Projection { get; set; }

        public long Skip { get; set; }

        /// <summary>
        /// Nullable like QueryJobsRequest.Take, whereas SystemsQueryData.Take in the AMQP model
        /// starts at 1000.
        /// </summary>
        public long? Take { get; set; }
    }

    public class ManageKeysRequest
    {
        public List<MinionKeyActionRequestModel> KeyActions { get; set; }
    }

    /// <summary>
    /// Metadata to give systems; a member that was not sent (Is...Set false) is left as it is. Equal when the same
    /// members are sent with the same values.
    /// </summary>
    public class SystemMetadata : IEquatable<SystemMetadata>
    {
        /// <summary>
        /// Backing fields let each setter raise its Is...Set flag, which an auto-property could not
        /// do.
        /// </summary>
        private string _workspace;
        private Dictionary<string, string> _properties;

        public string Workspace
        {
            get => _workspace;
            // Assigning null still raises the flag, so a member explicitly sent as null and an
            // absent member stay distinguishable.
            set
            {
                _workspace = value;
                IsWorkspaceSet = true;
            }
        }

        public Dictionary<string, string> Properties
        {
            get => _properties;
            set
            {
                _properties = value;
                IsPropertiesSet = true;
            }
        }

        /// <summary>
        /// Because the setters are private, only the property setters above can raise these flags,
        /// and no member lowers them. A new instance starts with both false, and once a flag is set
        /// it stays true.
        /// </summary>
        public bool IsWorkspaceSet { get; private set; }

        public bool IsPropertiesSet { get; private set; }

        /// <summary>
        /// Flags must match as well as values, so a sent null Workspace differs from an unsent one.
        /// Properties are compared as key-sorted pair sequences, so insertion order is ignored and
        /// a null dictionary counts as empty: {b:1, a:2} equals {a:2, b:1}, and null equals {} when
        /// both IsPropertiesSet flags agree. Workspace uses string ==, which is ordinal and
        /// case-sensitive.
        /// </summary>
        public bool Equals(SystemMetadata other)
            => other is not null
               && IsWorkspaceSet == other.IsWorkspaceSet && Workspace == other.Workspace
               && IsPropertiesSet == other.IsPropertiesSet
               && (Properties ?? new Dictionary<string, string>()).OrderBy(p => p.Key).SequenceEqual((other.Properties ?? new Dictionary<string, string>()).OrderBy(p => p.Key));

        /// <summary>
        /// The as cast turns a non-SystemMetadata argument into null, and the typed Equals returns
        /// false for null.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as SystemMetadata);

        /// <summary>
        /// Only the Properties count enters the hash, or -1 for null, not the pairs themselves.
        /// Dictionaries holding the same pairs in a different order therefore hash alike.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(IsWorkspaceSet, Workspace, IsPropertiesSet, Properties?.Count ?? -1);
    }

    public class SystemUpdateInformation
    {
        public string SystemId { get; set; }

        public SystemMetadata SystemMetadata { get; set; }
    }

    public class UpdateSystemsRequest
    {
        public List<SystemUpdateInformation> SystemsUpdateInformation { get; set; }
    }

    /// <summary>
    /// A change to one system's metadata; a member that was not sent (Is...Set false) is left as it is.
    /// </summary>
    public class SystemPatchRequest
    {
        /// <summary>
        /// Follows the same pattern as SystemMetadata over four members: each setter stores its
        /// value and raises its flag, including when the value is null.
        /// </summary>
        private List<string> _keywords;
        private Dictionary<string, string> _properties;
        private string _alias;
        private string _workspace;

        public List<string> Keywords
        {
            get => _keywords;
            set
            {
                _keywords = value;
                IsKeywordsSet = true;
            }
        }

        public Dictionary<string, string> Properties
        {
            get => _properties;
            set
            {
                _properties = value;
                IsPropertiesSet = true;
            }
        }

        public string Alias
        {
            get => _alias;
            set
            {
                _alias = value;
                IsAliasSet = true;
            }
        }

        public string Workspace
        {
            get => _workspace;
            set
            {
                _workspace = value;
                IsWorkspaceSet = true;
            }
        }

        public bool IsKeywordsSet { get; private set; }

        public bool IsPropertiesSet { get; private set; }

        public bool IsAliasSet { get; private set; }

        public bool IsWorkspaceSet { get; private set; }
    }
}
