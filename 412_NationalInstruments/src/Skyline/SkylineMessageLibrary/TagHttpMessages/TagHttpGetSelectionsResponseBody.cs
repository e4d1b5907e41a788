/*
 * Defines a JSON body that carries a list of Selection objects under the key "selections".
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHttpMessages
{
    public class TagHttpGetSelectionsResponseBody
    {
        /// <summary>
        /// Newtonsoft.Json maps this property to the lowercase key, and a body without that key
        /// leaves the list null.
        /// </summary>
        [JsonProperty("selections")]
        public List<Selection> Selections { get; set; }

    }
}
