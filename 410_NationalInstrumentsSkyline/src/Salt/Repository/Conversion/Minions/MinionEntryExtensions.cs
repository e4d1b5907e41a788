using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;

namespace NationalInstruments.Skyline.Salt.Repository.Conversion.Minions
{
    /// <summary>
    /// Extension methods to convert minion entries to and from different versions.
    /// </summary>
    public static class MinionEntryExtensions
    {
        /// <summary>
        /// Convert to V1 minion entry from v0 minion entry.
        /// </summary>
        /// <param name="minion">The minion entry to convert.</param>
        /// <returns>A new V1 minion entry instance based on the provided v0 minion entry.</returns>
        public static MinionEntry ToMinionEntryV1(this Model.v0.Minions.MinionEntry minion)
        {
            object alias = null;
            // The "localhost" grain becomes the v1 alias; Grains, its Data or the key may be
            // missing, leaving alias null.
            minion.Grains?.Data?.TryGetValue(@"localhost", out alias);

            MinionActivation activation = null;
            // A v0 minion with no activation keeps a null v1 activation instead of an empty one.
            if (minion.Activation != null)
            {
                activation = new MinionActivation
                {
                    LastUpdatedTimestamp = minion.Activation.LastUpdatedTimestamp,
                    Data = new MinionActivationData
                    {
                        Activated = minion.Activation.Activated,
                        LicenseName = minion.Activation.License?.Name,
                        LicenseVersion = minion.Activation.License?.Version
                    }
                };
            }

            // Connected is read without a null check, so a v0 entry lacking it throws
            // NullReferenceException here.
            return new MinionEntry
            {
                Id = minion.Id,
                Groups = minion.Groups?.ToMinionStringListDataPropertyV1(),
                LastUpdatedTimestamp = minion.LastUpdatedTimestamp,
                Alias = alias?.ToString() ?? string.Empty,
                Activation = activation,
                Connected = new MinionConnection
                {
                    LastUpdatedTimestamp = minion.Connected.LastUpdateTimestamp,
                    Data = new MinionConnectionData
                    {
                        State = (MinionState)minion.Connected.State
                    }
                },
                CreatedTimestamp = minion.CreatedTimestamp,
                Feeds = minion.Feeds?.ToMinionDictionaryDataPropertyV1(),
                Grains = minion.Grains?.ToMinionDictionaryDataPropertyV1(),
                Keywords = new MinionStringListDataProperty { LastUpdatedTimestamp = minion.LastUpdatedTimestamp, Data = minion.Keywords ?? new List<string>() },
                Packages = minion.Packages?.ToMinionPackagesDataPropertyV1(),
                Properties = new MinionProperties { LastUpdatedTimestamp = minion.LastUpdatedTimestamp, Data = minion.Properties ?? new Dictionary<string, string>() },
                SysApi = minion.SysApi?.ToMinionObjectListDataPropertyV1()
            };
        }

        /// <summary>
        /// Convert from V1 minion entry to a v0 minion entry.
        /// </summary>
        /// <param name="minion">The minion entry to convert.</param>
        /// <returns>A new V0 minion entry instance based on the provided v1 minion entry.</returns>
        public static Model.v0.Minions.MinionEntry ToMinionEntryV0(this MinionEntry minion)
        {
            // Unlike ToMinionEntryV1, this direction accepts a null entry and returns null.
            if (minion is null)
            {
                return null;
            }

            Model.v0.Minions.ActivationData activation = null;
            // Activation is dropped when its Data is null, because v0 keeps the flag and license
            // inline.
            if (minion.Activation != null && minion.Activation.Data != null)
            {
                activation = new Model.v0.Minions.ActivationData
                {
                    LastUpdatedTimestamp = minion.Activation.LastUpdatedTimestamp,
                    Activated = minion.Activation.Data.Activated,
                    License = new Model.v0.Minions.LicenseData
                    {
                        Name = minion.Activation.Data.LicenseName,
                        Version = minion.Activation.Data.LicenseVersion
                    }
                };
            }

            // Connected and Connected.Data are read without null checks, so either being null
            // throws.
            return new Model.v0.Minions.MinionEntry
            {
                Id = minion.Id,
                Groups = minion.Groups?.ToMinionStringListDataPropertyV0(),
                LastUpdatedTimestamp = minion.LastUpdatedTimestamp,
                Activation = activation,
                Connected = new Model.v0.Minions.MinionConnection
                {
                    LastUpdateTimestamp = minion.Connected.LastUpdatedTimestamp,
                    State = (int)minion.Connected.Data.State
                },
                CreatedTimestamp = minion.CreatedTimestamp,
                Feeds = minion.Feeds?.ToMinionDictionaryDataPropertyV0(),
                Grains = minion.Grains?.ToMinionDictionaryDataPropertyV0(),
                Keywords = minion.Keywords?.Data,
                Packages = minion.Packages?.ToMinionDictionaryDataPropertyV0(),
                Properties = minion.Properties?.Data,
                SysApi = minion.SysApi?.ToMinionObjectListDataPropertyV0()
            };
        }

        /// <summary>
        /// Convert to V0 minion string list data property from v1 minion string list data property.
        /// </summary>
        /// <param name="property">The minion string list data property to convert.</param>
        /// <returns>A new V0 minion string list data property instance based on the provided v1 minion string list data property.</returns>
        public static Model.v0.Minions.MinionStringListDataProperty ToMinionStringListDataPropertyV0(this MinionStringListDataProperty property)
        {
            if (property == null)
            {
                return null;
            }

            return new Model.v0.Minions.MinionStringListDataProperty
            {
                Data = property.Data,
                LastUpdatedTimestamp = property.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Convert to V0 minion dictionary data property from v1 minion dictionary data property.
        /// </summary>
        /// <param name="property">The minion dictionary data property to convert.</param>
        /// <returns>A new V0 minion dictionary data property instance based on the provided v1 minion dictionary data property.</returns>
        public static Model.v0.Minions.MinionDictionaryDataProperty ToMinionDictionaryDataPropertyV0(this MinionDictionaryDataProperty property)
        {
            if (property == null)
            {
                return null;
            }

            return new Model.v0.Minions.MinionDictionaryDataProperty
            {
                Data = property.Data,
                LastUpdatedTimestamp = property.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Convert to V0 minion dictionary data property from v1 minion packages data property.
        /// </summary>
        /// <param name="property">The minion package data property to convert.</param>
        /// <returns>A new V0 minion dictionary data property instance based on the provided v1 minion packages data property.</returns>
        public static Model.v0.Minions.MinionDictionaryDataProperty ToMinionDictionaryDataPropertyV0(this MinionPackagesDataProperty property)
        {
            if (property is null)
            {
                return null;
            }

            // Each package value is widened to object, because v0 stores packages as a general
            // dictionary. Data must not be null.
            return new Model.v0.Minions.MinionDictionaryDataProperty
            {
                Data = property.Data.ToDictionary(kvp => kvp.Key, kvp => (object)kvp.Value),
                LastUpdatedTimestamp = property.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Convert to V0 minion object list data property from v1 minion object list data property.
        /// </summary>
        /// <param name="property">The minion object list data property to convert.</param>
        /// <returns>A new V0 minion object list data property instance based on the provided v1 minion object list data property.</returns>
        public static Model.v0.Minions.MinionObjectListDataProperty ToMinionObjectListDataPropertyV0(this MinionObjectListDataProperty property)
        {
            if (property == null)
            {
                return null;
            }

            return new Model.v0.Minions.MinionObjectListDataProperty
            {
                Data = property.Data,
                LastUpdatedTimestamp = property.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Convert to V1 minion string list data property from v0 minion string list data property.
        /// </summary>
        /// <param name="property">The minion string list data property to convert.</param>
        /// <returns>A new V1 minion string list data property instance based on the provided v0 minion string list data property.</returns>
        public static MinionStringListDataProperty ToMinionStringListDataPropertyV1(this Model.v0.Minions.MinionStringListDataProperty property)
        {
            if (property == null)
            {
                return null;
            }

            return new MinionStringListDataProperty
            {
                Data = property.Data,
                LastUpdatedTimestamp = property.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Convert to V1 minion dictionary data property from v0 minion dictionary data property.
        /// </summary>
        /// <param name="property">The minion dictionary data property to convert.</param>
        /// <returns>A new V1 minion dictionary data property instance based on the provided v0 minion dictionary data property.</returns>
        public static MinionDictionaryDataProperty ToMinionDictionaryDataPropertyV1(this Model.v0.Minions.MinionDictionaryDataProperty property)
        {
            if (property == null)
            {
                return null;
            }

            return new MinionDictionaryDataProperty
            {
                Data = property.Data,
                LastUpdatedTimestamp = property.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Convert to V1 minion package data property from v0 minion dictionary data property.
        /// </summary>
        /// <param name="property">The minion dictionary data property to convert.</param>
        /// <returns>A new V1 minion packages data property instance based on the provided v0 minion dictionary data property.</returns>
        public static MinionPackagesDataProperty ToMinionPackagesDataPropertyV1(this Model.v0.Minions.MinionDictionaryDataProperty property)
        {
            if (property == null)
            {
                return null;
            }

            // Every v0 package value must be an IDictionary<string, object>; any other value
            // throws InvalidCastException. Each one is copied into a new dictionary.
            return new MinionPackagesDataProperty
            {
                Data = property.Data.ToDictionary(kvp => kvp.Key, kvp => new Dictionary<string, object>((IDictionary<string, object>)kvp.Value)),
                LastUpdatedTimestamp = property.LastUpdatedTimestamp
            };
        }

        /// <summary>
        /// Convert to V1 minion object list data property from v0 minion object list data property.
        /// </summary>
        /// <param name="property">The minion object list data property to convert.</param>
        /// <returns>A new V1 minion object list data property instance based on the provided v0 minion object list data property.</returns>
        public static MinionObjectListDataProperty ToMinionObjectListDataPropertyV1(this Model.v0.Minions.MinionObjectListDataProperty property)
        {
            if (property == null)
            {
                return null;
            }

            return new MinionObjectListDataProperty
            {
                Data = property.Data,
                LastUpdatedTimestamp = property.LastUpdatedTimestamp
            };
        }
    }
}
