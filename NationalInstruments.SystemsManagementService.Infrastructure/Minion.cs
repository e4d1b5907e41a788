// Written new (service infrastructure library, not in the tree): the stored system (minion) with its cached
// data, the events of its changes, and the store the service keeps systems in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Model;
using NationalInstruments.SystemsManagementService.Model.Minion;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Minion
{
    public enum MinionState
    {
        Disconnected,
        Connected,
        Pending,
        Approved,
        RetrievingData,
        Retrieved,
        Failed,
    }

    public class MinionConnectionData
    {
        public MinionState State { get; set; }
    }

    public class MinionConnection
    {
        public DateTime LastUpdatedTimestamp { get; set; }

        /// <summary>
        /// When the Salt master last said the system is present.
        /// </summary>
        public DateTime LastPresentTimestamp { get; set; }

        public MinionConnectionData Data { get; set; }
    }

    public class MinionActivationData
    {
        public bool Activated { get; set; }

        public string LicenseName { get; set; }

        public string LicenseVersion { get; set; }
    }

    public class MinionActivation
    {
        public DateTime LastUpdatedTimestamp { get; set; }

        public MinionActivationData Data { get; set; }
    }

    public class MinionDictionaryDataProperty
    {
        public DateTime LastUpdatedTimestamp { get; set; }

        public Dictionary<string, object> Data { get; set; }
    }

    public class MinionPackagesDataProperty
    {
        public DateTime LastUpdatedTimestamp { get; set; }

        public Dictionary<string, Dictionary<string, object>> Data { get; set; }
    }

    public class MinionObjectListDataProperty
    {
        public DateTime LastUpdatedTimestamp { get; set; }

        public List<object> Data { get; set; }
    }

    public class MinionStringListDataProperty
    {
        public DateTime LastUpdatedTimestamp { get; set; }

        public List<string> Data { get; set; }
    }

    public class MinionStringDictionaryDataProperty
    {
        public DateTime LastUpdatedTimestamp { get; set; }

        public Dictionary<string, string> Data { get; set; }
    }

    /// <summary>
    /// What the service keeps about a system for itself.
    /// </summary>
    public class MinionInternalProperties
    {
        public PillarConfigurationEntry PillarConfiguration { get; set; }
    }

    /// <summary>
    /// A managed system of an organization and what the service caches about it.
    /// </summary>
    public class MinionEntry
    {
        public string Id { get; set; }

        public string OrgId { get; set; }

        public string Workspace { get; set; }

        public string Alias { get; set; }

        public DateTime CreatedTimestamp { get; set; }

        public DateTime LastUpdatedTimestamp { get; set; }

        public MinionConnection Connected { get; set; }

        public MinionActivation Activation { get; set; }

        public MinionDictionaryDataProperty Grains { get; set; }

        public MinionPackagesDataProperty Packages { get; set; }

        public MinionDictionaryDataProperty Feeds { get; set; }

        public MinionObjectListDataProperty SysApi { get; set; }

        public MinionDictionaryDataProperty Status { get; set; }

        public MinionStringListDataProperty Keywords { get; set; }

        public MinionStringDictionaryDataProperty Properties { get; set; }

        public MinionStringListDataProperty Groups { get; set; }

        public MinionInternalProperties Internals { get; set; }
    }

    public enum UpdatableMinionProperty
    {
        Grains,
        Packages,
        Feeds,
        SystemApi,
        Status,
        State,
        MinionConnectionStatus,
        Metadata,
        Activation,
        Groups,
    }

    public class MinionUpdatedEventArgs : EventArgs
    {
        public string MinionId { get; set; }

        public string OrgId { get; set; }

        public IEnumerable<UpdatableMinionProperty> UpdatedFields { get; set; } = Enumerable.Empty<UpdatableMinionProperty>();

        /// <summary>
        /// The connection state the update set; null when it left the state alone.
        /// </summary>
        public MinionState? NewConnectionState { get; set; }
    }

    public static class MinionConnectionConstants
    {
        /// <summary>
        /// A connected system the master saw within this period counts as healthy.
        /// </summary>
        public static readonly TimeSpan MinionHealthyPeriod = TimeSpan.FromMinutes(10);
    }

    /// <summary>
    /// Error codes of remote execution on a system.
    /// </summary>
    public enum ApiErrorCodes
    {
        MinionConnectionRefused = -254029,
        MinionExecutionFailed = -254030,
    }

    /// <summary>
    /// How a system is reached over SSH.
    /// </summary>
    public class MinionCredentials
    {
        public string Address { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }

    public class MinionInfoModel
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

    /// <summary>
    /// What a system said about itself, or the error code of the failure (0: none).
    /// </summary>
    public class MinionInfoResult
    {
        public MinionInfoResult(MinionCredentials credentials, MinionInfoModel minionInfo, int errorCode)
        {
            Credentials = credentials;
            MinionInfo = minionInfo;
            ErrorCode = errorCode;
        }

        public MinionCredentials Credentials { get; }

        public MinionInfoModel MinionInfo { get; }

        public int ErrorCode { get; }
    }

    public class MinionWorkspacePair
    {
        public MinionWorkspacePair(string minionId, string workspace)
        {
            MinionId = minionId;
            Workspace = workspace;
        }

        public string MinionId { get; }

        public string Workspace { get; }
    }

    public class MinionActivationPair
    {
        public string MinionId { get; set; }

        public MinionActivation Activation { get; set; }
    }

    /// <summary>
    /// A system of an organization; equal when both ids are.
    /// </summary>
    public class MinionOrgPair : IEquatable<MinionOrgPair>
    {
        public MinionOrgPair(string minionId, string orgId)
        {
            MinionId = minionId;
            OrgId = orgId;
        }

        public string MinionId { get; }

        public string OrgId { get; }

        public bool Equals(MinionOrgPair other) => other is not null && MinionId == other.MinionId && OrgId == other.OrgId;

        public override bool Equals(object obj) => Equals(obj as MinionOrgPair);

        public override int GetHashCode() => HashCode.Combine(MinionId, OrgId);
    }

    public class UnregisterMinionsResult
    {
        public string JobId { get; set; }

        public List<string> RemovedSystems { get; set; } = new List<string>();

        public List<string> NotFoundSystems { get; set; } = new List<string>();

        public List<string> NotAuthorizedSystems { get; set; } = new List<string>();

        public List<ResourceId> WorkspaceDisabledSystems { get; set; } = new List<ResourceId>();
    }

    public enum PropertiesUpdateOption
    {
        /// <summary>
        /// The given entries are merged into the stored ones.
        /// </summary>
        Update,

        /// <summary>
        /// The given entries replace the stored ones.
        /// </summary>
        Replace,

        /// <summary>
        /// As Replace: all stored entries give way to the given ones.
        /// </summary>
        UpdateAll,
    }

    /// <summary>
    /// New dictionary data for a system and how it meets the stored data; null data leaves it alone.
    /// </summary>
    public class DictionaryPropertyUpdater
    {
        public DictionaryPropertyUpdater(Dictionary<string, object> data, PropertiesUpdateOption option)
        {
            Data = data;
            Option = option;
        }

        public Dictionary<string, object> Data { get; }

        public PropertiesUpdateOption Option { get; }

        /// <summary>
        /// The data to store given what is stored.
        /// </summary>
        public Dictionary<string, object> Apply(Dictionary<string, object> stored)
        {
            if (Data == null)
            {
                return stored;
            }

            if (Option != PropertiesUpdateOption.Update || stored == null)
            {
                return new Dictionary<string, object>(Data);
            }

            var merged = new Dictionary<string, object>(stored);
            foreach (var entry in Data)
            {
                merged[entry.Key] = entry.Value;
            }

            return merged;
        }
    }

    public interface IMinionsDataStore
    {
        event AsyncEventHandler<MinionUpdatedEventArgs> MinionUpdated;

        Task<bool> AddMinion(MinionEntry minion);

        Task AddMinionsInApprovedState(string orgId, IEnumerable<MinionWorkspacePair> minionWorkspaces);

        Task<MinionEntry> GetMinion(string orgId, string minionId);

        /// <summary>
        /// The systems of the organization with those ids (null: all).
        /// </summary>
        Task<IEnumerable<MinionEntry>> QueryMinions(string orgId, IEnumerable<string> minionIds);

        /// <summary>
        /// The systems the policies let the caller read metadata of, filtered, ordered, projected and paged.
        /// </summary>
        Task<IEnumerable<object>> QueryMinions(string orgId, IEnumerable<AuthPolicy> policies, Query query);

        /// <summary>
        /// The readable systems matching the dynamic LINQ filter (null or empty: all).
        /// </summary>
        Task<IEnumerable<MinionEntry>> GetMinions(string orgId, IEnumerable<AuthPolicy> policies, string filter);

        Task<IEnumerable<MinionEntry>> GetAllConnectedMinions();

        Task<IEnumerable<string>> GetAllMinionsIds(string orgId);

        Task<IEnumerable<ResourceId>> GetMinionsResourceIds(string orgId, IEnumerable<string> minionIds);

        Task<IEnumerable<ResourceId>> GetWorkspaceForMinions(string orgId, IEnumerable<string> minionIds);

        Task<long> GetConnectedMinionsCount(string orgId, IEnumerable<AuthPolicy> policies);

        Task<long> GetDisconnectedMinionsCount(string orgId, IEnumerable<AuthPolicy> policies);

        Task<long> GetMinionsCountWithId(string orgId, IEnumerable<AuthPolicy> policies, IEnumerable<string> minionIds);

        Task<IEnumerable<string>> GetConnectedMinionsIdsInList(string orgId, IEnumerable<string> minionIds);

        Task<IEnumerable<string>> GetConnectedMinionsIdsNotInList(string orgId, IEnumerable<string> minionIds);

        /// <summary>
        /// Of the systems, those connected and seen present since the stamp.
        /// </summary>
        Task<IEnumerable<string>> GetMinionIdsWithHealthyConnectionInList(string orgId, IEnumerable<string> minionIds, DateTime stamp);

        /// <summary>
        /// Connected systems the master has not seen within the healthy period.
        /// </summary>
        Task<IEnumerable<MinionOrgPair>> GetUnhealthyMinions();

        Task<IEnumerable<MinionActivationPair>> GetActivatedMinionsFromList(string orgId, IEnumerable<string> minionIds);

        Task UpdateMinionActivation(string orgId, IEnumerable<string> minionIds, bool activated, string licenseName, string licenseVersion);

        /// <summary>
        /// Sets the given metadata (null: unchanged) of one system; false when no such system.
        /// </summary>
        Task<bool> UpdateMinionsMetadata(string orgId, string minionId, IEnumerable<string> keywords, Dictionary<string, string> properties, string alias, string workspace);

        /// <summary>
        /// Sets the given metadata of the systems; returns the ids of those updated.
        /// </summary>
        Task<IEnumerable<string>> UpdateMinionsMetadata(string orgId, IEnumerable<string> minionIds, IEnumerable<string> keywords, Dictionary<string, string> properties, string alias, string workspace);

        /// <summary>
        /// Sets the connection state; inserts a system when none is stored and updateElseInsert is set.
        /// Returns how many systems changed.
        /// </summary>
        Task<long> UpdateMinionConnectionState(string orgId, string minionId, MinionState state, DateTime timestamp, bool updateElseInsert);

        Task UpdateMinionPresentTimestamp(string orgId, IEnumerable<string> minionIds, DateTime timestamp);

        Task UpdateMinionStatus(string orgId, string minionId, Dictionary<string, object> status);

        Task UpdateMinionData(string orgId, string minionId, DictionaryPropertyUpdater grains, Dictionary<string, Dictionary<string, object>> packages,
            Dictionary<string, object> feeds, List<object> sysapi, MinionState? state = null);

        Task RemoveMinions(string orgId, IEnumerable<string> minionIds);

        Task<long> UpdateMinionGroup(string orgId, string minionId, string groupId);

        Task<long> RemoveMinionFromGroup(string orgId, string minionId, string groupId);

        Task RemoveAllMinionsFromGroup(string orgId, string groupId);

        Task<string> GetMinionBootTime(string orgId, string minionId);

        Task<long> GetMinionProcessId(string orgId, string minionId);

        Task<object> GetMinionNetworkSettings(string orgId, string minionId);

        Task<string> GetSystemImageInstalledTime(string orgId, string minionId, string defaultValue);

        Task<PillarConfigurationEntry> GetPillarConfiguration(string orgId, string minionId);

        Task SavePillarConfiguration(string orgId, string minionId, PillarConfigurationEntry pillarConfiguration);
    }

    public interface IWebServerPropertiesRepository
    {
        void SetInitialWebServerProperties(Uri webServerUri, string certificate);

        void UpdateWebServerProperties(Uri webServerUri, string certificate);
    }

    /// <summary>
    /// Gives systems the credentials and address they reach the web server with.
    /// </summary>
    public interface IMinionHttpCredentialsGenerator
    {
        Uri WebServerUri { get; }

        string WebServerCertificate { get; }

        bool UriIsOverridden { get; }

        event EventHandler WebServerPropertiesChanged;

        Task<bool> GenerateHttpCredentials(string orgId, string minionId, string workspace);

        Task DeletePermanentApiKeys(string orgId, IEnumerable<string> minionIds);
    }
}
