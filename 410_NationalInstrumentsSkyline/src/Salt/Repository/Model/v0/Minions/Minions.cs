/*
 * Defines the minion document model: MinionEntry plus two property wrappers that hold a list
 * payload. Their JsonProperty names match the BSON element names set by
 * MinionsBsonDataModelRegistrar. MinionEntry can describe itself by its id and can produce a
 * shallow copy of itself.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Minions
{
    public class MinionEntry : ICloneable
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "activation")]
        public ActivationData Activation { get; set; }

        [JsonProperty(PropertyName = "created_timestamp")]
        public DateTime CreatedTimestamp { get; set; }

        [JsonProperty(PropertyName = "last_updated_timestamp")]
        public DateTime LastUpdatedTimestamp { get; set; }

        [JsonProperty(PropertyName = "connected")]
        public MinionConnection Connected { get; set; }

        [JsonProperty(PropertyName = "grains")]
        public MinionDictionaryDataProperty Grains { get; set; }

        [JsonProperty(PropertyName = "sysapi")]
        public MinionObjectListDataProperty SysApi { get; set; }

        [JsonProperty(PropertyName = "packages")]
        public MinionDictionaryDataProperty Packages { get; set; }

        [JsonProperty(PropertyName = "feeds")]
        public MinionDictionaryDataProperty Feeds { get; set; }

        [JsonProperty(PropertyName = "keywords")]
        public List<string> Keywords { get; set; }

        [JsonProperty(PropertyName = "properties")]
        public Dictionary<string, string> Properties { get; set; }

        [JsonProperty(PropertyName = "groups")]
        public MinionStringListDataProperty Groups { get; set; }

        /// <summary>
        /// Returns only the id: Id "abc" gives "id:abc", and a null Id gives "id:".
        /// </summary>
        public override string ToString()
        {
            return $"id:{this.Id}";
        }

        /// <summary>
        /// Makes a shallow copy. The new entry shares the connection object, the property wrapper
        /// objects, the keyword list and the property dictionary with the source, so a change made
        /// to any of them through one entry shows through the other. The timestamps are copied by
        /// value.
        /// </summary>
        public object Clone()
        {
            return new MinionEntry
            {
                Id = Id,
                CreatedTimestamp = CreatedTimestamp,
                LastUpdatedTimestamp = LastUpdatedTimestamp,
                Connected = Connected,
                Grains = Grains,
                SysApi = SysApi,
                Packages = Packages,
                Feeds = Feeds,
                Keywords = Keywords,
                Properties = Properties,
                Groups = Groups
            };
        }
    }

    public class MinionObjectListDataProperty : MinionBaseTimestampProperty
    {
        /// <summary>
        /// Holds items of any type, unlike the string-only list in MinionStringListDataProperty.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public List<object> Data { get; set; }
    }

    public class MinionStringListDataProperty : MinionBaseTimestampProperty
    {
        [JsonProperty(PropertyName = "data")]
        public List<string> Data { get; set; }
    }
}
