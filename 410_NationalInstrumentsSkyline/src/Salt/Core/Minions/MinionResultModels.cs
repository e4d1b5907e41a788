/*
 * Holds result models for minion operations and extension methods that map repository minion
 * entries to HTTP ManagedSystem objects. ToHttpManagedSystem is the only public converter in
 * MinionsConversionHelpers. It passes each section of the entry to a private converter that turns
 * a null section into null and otherwise copies the timestamp and data into the matching HTTP
 * type. Connection state goes through a separate enum mapping.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.Sysmgmt.Http;
using ManagedSystemState = NationalInstruments.Skyline.Salt.SaltObjects.ManagedSystemState;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
    /// <summary>
    /// Reports two id sets from an activation request: ids that were not found and ids that failed;
    /// both stay null unless set.
    /// </summary>
    public class ActivateMinionsResult
    {
        public IEnumerable<string> NotFoundIds { get; set; }
        public IEnumerable<string> FailedIds { get; set; }
    }

    public class UpdateMinionsMetadataResult
    {
        /// <summary>
        /// Starts both collections empty so callers can add invalid entries without null checks;
        /// DatabaseUpdateFailed starts false.
        /// </summary>
        public UpdateMinionsMetadataResult()
        {
            InvalidKeywords = new List<string>();
            InvalidProperties = new Dictionary<string, string>();
        }

        /// <summary>
        /// List of invalid keywords.
        /// </summary>
        public List<string> InvalidKeywords { get; set; }

        /// <summary>
        /// Collection of invalid property data. Key is the name of system, value is the property data.
        /// </summary>
        public Dictionary<string, string> InvalidProperties { get; set; }

        /// <summary>
        /// Flag to indicate whether the database has failed to make the first update.
        /// </summary>
        public bool DatabaseUpdateFailed { get; set; }
    }

    /// <summary>
    /// Pairs a minion id with its repository activation record.
    /// </summary>
    public class MinionActivationPair
    {
        public string MinionId { get; set; }
        public Repository.Model.v1.Minions.MinionActivation Activation { get; set; }
    }

    public static class MinionsConversionHelpers
    {
        /// <summary>
        /// Five states map by name; the default branch sends every other value, including any state
        /// added to the enum later, to Connected.
        /// </summary>
        private static ManagedSystemState ToHttpManagedSystemState(this Repository.Model.v1.Minions.MinionState state)
        {
            switch (state)
            {
                case Repository.Model.v1.Minions.MinionState.ACTIVATED_WITHOUT_CONNECTION:
                    return ManagedSystemState.ActivatedWithoutConnection;               
                case Repository.Model.v1.Minions.MinionState.APPROVED:
                    return ManagedSystemState.Approved;                
                case Repository.Model.v1.Minions.MinionState.DISCONNECTED:
                    return ManagedSystemState.Disconnected;
                case Repository.Model.v1.Minions.MinionState.CONNECTED_REFRESH_PENDING:
                    return ManagedSystemState.ConnectedRefreshPending;
                case Repository.Model.v1.Minions.MinionState.CONNECTED_REFRESH_FAILED:
                    return ManagedSystemState.ConnectedRefreshFailed;
                default:
                    return ManagedSystemState.Connected;
            }
        }

        /// <summary>
        /// Returns null for a null connection; otherwise expects connected.Data to be set, since
        /// State is read from it directly.
        /// </summary>
        private static ManagedSystemConnected ToHttpManagedSystemConnected(this Repository.Model.v1.Minions.MinionConnection connected)
        {
            if (connected == null)
            {
                return null;
            }

            // Only the state is carried into Data, and it passes through the enum mapping above.
            return new ManagedSystemConnected
            {
                LastUpdatedTimestamp = connected.LastUpdatedTimestamp,
                Data = new ManagedSystemConnectedData
                {
                    State = connected.Data.State.ToHttpManagedSystemState()
                }
            };
        }

        /// <summary>
        /// Returns null for null; otherwise copies the activated flag and the license name and
        /// version from data.Data.
        /// </summary>
        private static ManagedSystemActivation ToHttpManagedSystemActivation(this Repository.Model.v1.Minions.MinionActivation data)
        {
            if (data == null)
            {
                return null;
            }

            return new ManagedSystemActivation
            {
                LastUpdatedTimestamp = data.LastUpdatedTimestamp,
                Data = new ManagedSystemActivationData
                {
                    Activated = data.Data.Activated,
                    LicenseName = data.Data.LicenseName,
                    LicenseVersion = data.Data.LicenseVersion,
                }
            };
        }

        /// <summary>
        /// Null groups give null; otherwise the group list and timestamp are assigned as they are.
        /// </summary>
        private static ManagedSystemGroups ToHttpManagedSystemGroups(this Repository.Model.v1.Minions.MinionStringListDataProperty groups)
        {
            if (groups == null)
            {
                return null;
            }

            return new ManagedSystemGroups
            {
                Data = groups.Data,
                LastUpdatedTimestamp = groups.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Dictionary-data overload; it shares its name with the object-list overload below, and
        /// the argument type decides which one runs.
        /// </summary>
        private static ManagedSystemDataPropertyMap ToHttpManagedSystemDataProperty(this Repository.Model.v1.Minions.MinionDictionaryDataProperty property)
        {
            if (property == null)
            {
                return null;
            }

            return new ManagedSystemDataPropertyMap
            {
                LastUpdatedTimestamp = property.LastUpdatedTimestamp,
                Data = property.Data
            };
        }

        /// <summary>
        /// Null gives null; otherwise the package data and timestamp are assigned unchanged.
        /// </summary>
        private static ManagedSystemPackagesData ToHttpManagedSystemPackagesData(this Repository.Model.v1.Minions.MinionPackagesDataProperty property)
        {
            if (property == null)
            {
                return null;
            }

            return new ManagedSystemPackagesData
            {
                LastUpdatedTimestamp = property.LastUpdatedTimestamp,
                Data = property.Data
            };
        }

        /// <summary>
        /// Null gives null; otherwise the keyword list and timestamp are assigned unchanged.
        /// </summary>
        private static ManagedSystemKeywords ToHttpManagedSystemKeywords(this Repository.Model.v1.Minions.MinionStringListDataProperty keywords)
        {
            if (keywords == null)
            {
                return null;
            }

            return new ManagedSystemKeywords
            {
                LastUpdatedTimestamp = keywords.LastUpdatedTimestamp,
                Data = keywords.Data
            };
        }

        /// <summary>
        /// Object-list overload of ToHttpManagedSystemDataProperty, producing the sysapi shape
        /// rather than a property map.
        /// </summary>
        private static ManagedSystemSysApiData ToHttpManagedSystemDataProperty(this Repository.Model.v1.Minions.MinionObjectListDataProperty property)
        {
            if (property == null)
            {
                return null;
            }

            return new ManagedSystemSysApiData
            {
                LastUpdatedTimestamp = property.LastUpdatedTimestamp,
                Data = property.Data
            };
        }

        /// <summary>
        /// Null gives null; otherwise the properties data and timestamp are assigned unchanged.
        /// </summary>
        private static ManagedSystemProperties ToHttpManagedSystemProperties(this Repository.Model.v1.Minions.MinionProperties properties)
        {
            if (properties == null)
            {
                return null;
            }
            return new ManagedSystemProperties
            {
                LastUpdatedTimestamp = properties.LastUpdatedTimestamp,
                Data = properties.Data,
            };
        }

        /// <summary>
        /// The entry itself must be non-null; any null section leaves the matching field null.
        /// Grains, Feeds and SysApi all call ToHttpManagedSystemDataProperty, and overload
        /// resolution picks the dictionary or object-list version from each property's declared
        /// type.
        /// </summary>
        public static ManagedSystem ToHttpManagedSystem(this NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions.MinionEntry entry)
        {
            return new ManagedSystem
            {
                Id = entry.Id,
                Alias = entry.Alias,
                LastUpdatedTimestamp = entry.LastUpdatedTimestamp,
                CreatedTimestamp = entry.CreatedTimestamp,
                Connected = entry.Connected.ToHttpManagedSystemConnected(),
                Activation = entry.Activation.ToHttpManagedSystemActivation(),
                Grains = entry.Grains.ToHttpManagedSystemDataProperty(),
                Feeds = entry.Feeds.ToHttpManagedSystemDataProperty(),
                Packages = entry.Packages.ToHttpManagedSystemPackagesData(),
                Groups = entry.Groups.ToHttpManagedSystemGroups(),
                Sysapi = entry.SysApi.ToHttpManagedSystemDataProperty(),
                Keywords = entry.Keywords.ToHttpManagedSystemKeywords(),
                Properties = entry.Properties.ToHttpManagedSystemProperties()
            };
        }
    }
}
