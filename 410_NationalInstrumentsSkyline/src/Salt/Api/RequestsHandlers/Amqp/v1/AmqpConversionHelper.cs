/*
 * Converts between repository and core models of minions, feeds, jobs, keys and packages and the
 * Salt objects exchanged over AMQP, in both directions. Most methods are extension methods that
 * copy properties one to one and rename them where the two sides differ, such as Hostname to
 * HostName or Jid to JobId. ToManagedSystem converts a whole minion by calling the property-level
 * converters below it, and the overload used for each property is chosen by that property's type.
 * ToQuery also caps the page size, and ToManagedSystemState maps connection states with a
 * fallback.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.Shared.Helper;
using NationalInstruments.Skyline.Salt.Core;
using NationalInstruments.Skyline.Salt.Core.Sms.Model;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    [ExcludeFromCodeCoverage]
    internal static class AmqpConversionHelper
    {
        /// <summary>
        /// Each nested property that is null on the minion entry stays null on the result, because
        /// every converter call goes through the null-conditional operator. Id, Alias and the two
        /// timestamps are copied directly. Feeds and Properties go through
        /// ToManagedSystemProperties, and the overload picked for each property depends on that
        /// property's declared type on MinionEntry.
        /// </summary>
        public static ManagedSystem ToManagedSystem(this MinionEntry minionEntry)
        {
            return new ManagedSystem
            {
                Activation = minionEntry.Activation?.ToActivationInformation(),
                Alias = minionEntry.Alias,
                Connected = minionEntry.Connected?.ToManagedSystemConnected(),
                CreatedTimestamp = minionEntry.CreatedTimestamp,
                Feeds = minionEntry.Feeds?.ToManagedSystemProperties(),
                Grains = minionEntry.Grains?.ToManagedSystemDataProperty(),
                Groups = minionEntry.Groups?.ToManagedSystemDataProperty(),
                Id = minionEntry.Id,
                Keywords = minionEntry.Keywords?.ToManagedSystemKeywords(),
                Packages = minionEntry.Packages?.ToManagedSystemDataProperty(),
                LastUpdatedTimestamp = minionEntry.LastUpdatedTimestamp,
                Properties = minionEntry.Properties?.ToManagedSystemProperties(),
                SysApi = minionEntry.SysApi?.ToManagedSystemDataProperty(),
            };
        }

        /// <summary>
        /// A null model yields null. SystemInfo is null when no system info result is present, but
        /// InfoProperties is always created from the host name and IP address of the credentials
        /// sent in the request.
        /// </summary>
        internal static GetInfoResponseData ToInfoResponse(SystemsInfoResultModel resultModel)
        {
            return resultModel == null
              ? null
              : new GetInfoResponseData
              {
                  SystemInfo = resultModel.SystemInfoModelResult == null ? null : resultModel.SystemInfoModelResult.ToSystemInfo(),
                  InfoProperties = new GetInfoRequestProperties
                  {
                      HostName = resultModel.SystemCredentialsModelRequest.Hostname,
                      IpAddress = resultModel.SystemCredentialsModelRequest.IpAddress
                  }
              };
        }

        /// <summary>
        /// The string-list, object-list, dictionary and packages overloads below differ only in
        /// their source type, and each copies Data and LastUpdatedTimestamp as they are.
        /// </summary>
        public static ManagedSystemDataProperty ToManagedSystemDataProperty(this MinionStringListDataProperty minionStringListDataProperty)
        {
            return new ManagedSystemDataProperty
            {
                Data = minionStringListDataProperty.Data,
                LastUpdatedTimestamp = minionStringListDataProperty.LastUpdatedTimestamp
            };
        }

        public static ManagedSystemDataProperty ToManagedSystemDataProperty(this MinionObjectListDataProperty minionObjectListDataProperty)
        {
            return new ManagedSystemDataProperty
            {
                Data = minionObjectListDataProperty.Data,
                LastUpdatedTimestamp = minionObjectListDataProperty.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Copies the same two fields as the string-list overload of ToManagedSystemDataProperty,
        /// but into the keywords type that ManagedSystem.Keywords uses.
        /// </summary>
        public static ManagedSystemKeywords ToManagedSystemKeywords(this MinionStringListDataProperty minionStringListDataProperty)
        {
            return new ManagedSystemKeywords
            {
                Data = minionStringListDataProperty.Data,
                LastUpdatedTimestamp = minionStringListDataProperty.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Produces the ManagedSystemProperties type, which differs from the
        /// ManagedSystemDataProperty returned by the dictionary overload below that shares this
        /// name.
        /// </summary>
        public static ManagedSystemProperties ToManagedSystemProperties(this MinionProperties minionProperties)
        {
            return new ManagedSystemProperties
            {
                Data = minionProperties.Data,
                LastUpdatedTimestamp = minionProperties.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Returns a ManagedSystemDataProperty, not ManagedSystemProperties, and builds exactly
        /// what the dictionary overload of ToManagedSystemDataProperty builds. A caller gets the
        /// same object whichever of the two names it uses.
        /// </summary>
        public static ManagedSystemDataProperty ToManagedSystemProperties(this MinionDictionaryDataProperty minionDictionaryDataProperty)
        {
            return new ManagedSystemDataProperty
            {
                Data = minionDictionaryDataProperty.Data,
                LastUpdatedTimestamp = minionDictionaryDataProperty.LastUpdatedTimestamp
            };
        }

        public static ManagedSystemDataProperty ToManagedSystemDataProperty(this MinionDictionaryDataProperty minionDictionaryDataProperty)
        {
            return new ManagedSystemDataProperty
            {
                Data = minionDictionaryDataProperty.Data,
                LastUpdatedTimestamp = minionDictionaryDataProperty.LastUpdatedTimestamp
            };
        }

        public static ManagedSystemDataProperty ToManagedSystemDataProperty(this MinionPackagesDataProperty minionDictionaryDataProperty)
        {
            return new ManagedSystemDataProperty
            {
                Data = minionDictionaryDataProperty.Data,
                LastUpdatedTimestamp = minionDictionaryDataProperty.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Only the connection state is carried over, mapped through ToManagedSystemState. The
        /// caller must supply a connection whose Data is set, because Data is read without a null
        /// check.
        /// </summary>
        public static ManagedSystemConnected ToManagedSystemConnected(this MinionConnection minionConnection)
        {
            return new ManagedSystemConnected
            {
                Data = new ManagedSystemConnectedData
                {
                    State = minionConnection.Data.State.ToManagedSystemState()
                },
                LastUpdatedTimestamp = minionConnection.LastUpdatedTimestamp
            };
        }

        public static ManagedSystemState ToManagedSystemState(this MinionState minionState)
        {
            // Each named state maps to the matching member. Any other value, such as an integer
            // cast to MinionState that names no case, becomes Disconnected, the same result as
            // DISCONNECTED itself.
            switch (minionState)
            {
                case MinionState.ACTIVATED_WITHOUT_CONNECTION:
                    return ManagedSystemState.ActivatedWithoutConnection;

                case MinionState.APPROVED:
                    return ManagedSystemState.Approved;

                case MinionState.CONNECTED:
                    return ManagedSystemState.Connected;

                case MinionState.CONNECTED_REFRESH_FAILED:
                    return ManagedSystemState.ConnectedRefreshFailed;

                case MinionState.CONNECTED_REFRESH_PENDING:
                    return ManagedSystemState.ConnectedRefreshPending;

                case MinionState.DISCONNECTED:
                    return ManagedSystemState.Disconnected;

                default:
                    return ManagedSystemState.Disconnected;
            }
        }

        /// <summary>
        /// Convert Minion Activation to ActivationInformation Salt object.
        /// </summary>
        /// <param name="minionActivation">Represent a minion Activation</param>
        /// <returns>Returns a SaltObjects.ActivationInformation object</returns>
        public static ActivationInformation ToActivationInformation(this MinionActivation minionActivation)
        {
            // Data must be set on the source. Activated, LicenseName and LicenseVersion are copied
            // into a new data object, and the timestamp is kept.
            return new ActivationInformation
            {
                Data = new ManagedSystemActivationData
                {
                    Activated = minionActivation.Data.Activated,
                    LicenseName = minionActivation.Data.LicenseName,
                    LicenseVersion = minionActivation.Data.LicenseVersion
                },
                LastUpdatedTimestamp = minionActivation.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Goes from the AMQP credentials object to the repository model, renaming HostName to
        /// Hostname and UserName to Username. The password is carried into the model as well.
        /// </summary>
        public static SystemCredentialsModel ToSystemCredentialsModel(this SystemCredentials systemCredentials)
        {
            return new SystemCredentialsModel
            {
                Hostname = systemCredentials.HostName,
                IpAddress = systemCredentials.IpAddress,
                Password = systemCredentials.Password,
                Username = systemCredentials.UserName
            };
        }

        /// <summary>
        /// Used as the converter for List.ConvertAll when cancelling jobs. Jid becomes JobId and
        /// SystemId becomes MinionId.
        /// </summary>
        public static SaltJobResourceId ToSaltJobResourceId(this CancelJobRequestData cancelJobRequestData)
        {
            return new SaltJobResourceId()
            {
                JobId = cancelJobRequestData.Jid,
                MinionId = cancelJobRequestData.SystemId
            };
        }

        [ExcludeFromCodeCoverage]
        public static SystemInfo ToSystemInfo(this SystemInfoModel systemInfo)
        {
            // MinionId becomes Id and Hostname becomes HostName, and every other field keeps its
            // name.
            return new SystemInfo
            {
                Comments = systemInfo.Comments,
                CpuArch = systemInfo.CpuArch,
                DeviceClass = systemInfo.DeviceClass,
                HostName = systemInfo.Hostname,
                IpAddress = systemInfo.IpAddress,
                LastUpdatedTimestamp = systemInfo.LastUpdatedTimestamp,
                Master = systemInfo.Master,
                Id = systemInfo.MinionId,
                ModelName = systemInfo.ModelName,
                ModelNumber = systemInfo.ModelNumber,
                OsFamily = systemInfo.OsFamily,
                OsRelease = systemInfo.OsRelease,
                SerialNumber = systemInfo.SerialNumber,
                VendorName = systemInfo.VendorName,
                Version = systemInfo.Version
            };
        }

        [ExcludeFromCodeCoverage]
        public static GroupInfo ToGroupInfo(this Repository.Model.v1.Groups.GroupEntry group)
        {
            // The repository group Id becomes GroupId, and the name and timestamp are copied.
            return new GroupInfo
            {
                GroupId = group.Id,
                LastUpdatedTimestamp = group.LastUpdatedTimestamp,
                Name = group.Name
            };
        }

        public static SystemsKeys ToAmqpSystemKeys(this SystemsKeysResultModel systemKeysResult)
        {
            // Renames each of the four Minions key lists to its Systems counterpart, keeping
            // approved, denied, pending and rejected separate.
            return new SystemsKeys
            {
                SystemsApproved = systemKeysResult.MinionsApproved,
                SystemsDenied = systemKeysResult.MinionsDenied,
                SystemsPending = systemKeysResult.MinionsPending,
                SystemsRejected = systemKeysResult.MinionsRejected
            };
        }

        public static MinionKeyActionRequestModel ToMinionKeyActionResponseModel(this MinionKeyAction systemKeyActionRequest)
        {
            // Action is turned into a string with GetEnumMemberAttributeValue, so the model
            // carries that text rather than the enum value. Id and Key pass through unchanged.
            return new MinionKeyActionRequestModel
            {
                Action = systemKeyActionRequest.Action.GetEnumMemberAttributeValue(),
                Id = systemKeyActionRequest.Id,
                Key = systemKeyActionRequest.Key
            };
        }

        public static Query ToQuery(this QueryRequestData request)
        {
            return new Query
            {
                Filter = request.Filter,
                OrderBy = request.OrderBy,
                Projection = request.Projection,
                Skip = (int)request.Skip,
                Take = Math.Min((int)(request.Take ?? 1000), 1000)
            };
        }

        public static PackageData ToPackageResponse(this PackageResultModel packageResult)
        {
            // Copies every package field one to one and renames Arch to Architecture. This must
            // stay in step with PackageEntryToPackageResponse, which maps the same fields from a
            // feed package entry.
            return new PackageData
            {
                Architecture = packageResult.Arch,
                Breaks = packageResult.Breaks,
                Conflicts = packageResult.Conflicts,
                Depends = packageResult.Depends,
                Description = packageResult.Description,
                DisplayName = packageResult.DisplayName,
                DisplayVersion = packageResult.DisplayVersion,
                Enhances = packageResult.Enhances,
                Essential = packageResult.Essential,
                FileName = packageResult.FileName,
                HardwareSupport = packageResult.HardwareSupport,
                Homepage = packageResult.Homepage,
                InstalledSize = packageResult.InstalledSize,
                Maintainer = packageResult.Maintainer,
                Name = packageResult.Name,
                Plugin = packageResult.Plugin,
                Predepends = packageResult.Predepends,
                Priority = packageResult.Priority,
                Provides = packageResult.Provides,
                Recommends = packageResult.Recommends,
                ReleaseNotes = packageResult.ReleaseNotes,
                Replaces = packageResult.Replaces,
                Section = packageResult.Section,
                Size = packageResult.Size,
                Source = packageResult.Source,
                StoreProduct = packageResult.StoreProduct,
                Suggests = packageResult.Suggests,
                Tags = packageResult.Tags,
                UserVisible = packageResult.UserVisible,
                Version = packageResult.Version
            };
        }

        /// <summary>
        /// This is not an extension method, so it is called as a plain static method or passed as a
        /// method group. Its mapping matches ToPackageResponse field for field.
        /// </summary>
        public static PackageData PackageEntryToPackageResponse(PackageEntry packageResult)
        {
            return new PackageData
            {
                Architecture = packageResult.Arch,
                Breaks = packageResult.Breaks,
                Conflicts = packageResult.Conflicts,
                Depends = packageResult.Depends,
                Description = packageResult.Description,
                DisplayName = packageResult.DisplayName,
                DisplayVersion = packageResult.DisplayVersion,
                Enhances = packageResult.Enhances,
                Essential = packageResult.Essential,
                FileName = packageResult.FileName,
                HardwareSupport = packageResult.HardwareSupport,
                Homepage = packageResult.Homepage,
                InstalledSize = packageResult.InstalledSize,
                Maintainer = packageResult.Maintainer,
                Name = packageResult.Name,
                Plugin = packageResult.Plugin,
                Predepends = packageResult.Predepends,
                Priority = packageResult.Priority,
                Provides = packageResult.Provides,
                Recommends = packageResult.Recommends,
                ReleaseNotes = packageResult.ReleaseNotes,
                Replaces = packageResult.Replaces,
                Section = packageResult.Section,
                Size = packageResult.Size,
                Source = packageResult.Source,
                StoreProduct = packageResult.StoreProduct,
                Suggests = packageResult.Suggests,
                Tags = packageResult.Tags,
                UserVisible = packageResult.UserVisible,
                Version = packageResult.Version
            };
        }
    }
}
