/*
 * Defines the JSON body of a create-or-update-tags request: a list of PartialTagInfo under "tags"
 * and a "merge" flag. When "merge" is absent the flag stays false; when "tags" is absent Tags
 * stays null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Serialization;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Attributes;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages
{ 
    public class TagInfoCreateOrUpdateTagsRequestBody
    {
        [JsonProperty("tags")]
        public List<PartialTagInfo> Tags { get; set; }
        [JsonProperty("merge")]
        public bool Merge { get; set; }
    }
}
