using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography.X509Certificates;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{ 
    using NationalInstruments.Skyline.Salt.Core;
   using NationalInstruments.Skyline.MessageBus;
   using NationalInstruments.Skyline.MessageBus.JsonConverters;
   using NationalInstruments.Skyline.Sysmgmt.Http;
   using NationalInstruments.Skyline.SkylineUtilities.WebServices;
   using NationalInstruments.Skyline.SkylineUtilities.Http;

    [System.CodeDom.Compiler.GeneratedCode("niwsamqp-openapi-generator", "2.0.0")]
    public class SystemPatchRequest 
    {
        private List<string> _keywords;
        /// <summary>
        /// Gets or Sets IsKeywordsSet
        /// </summary>
        [JsonIgnore]
        public bool IsKeywordsSet { get; private set; }

        /// <summary>
        /// Gets or Sets Keywords
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "keywords")]
        public List<string> Keywords
        {
            get{ return _keywords;}
            set
            {
                _keywords = value;
                IsKeywordsSet = true;
            }
        }

        private Dictionary<string, string> _properties;
        /// <summary>
        /// Gets or Sets IsPropertiesSet
        /// </summary>
        [JsonIgnore]
        public bool IsPropertiesSet { get; private set; }

        /// <summary>
        /// Gets or Sets Properties
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "properties")]
        public Dictionary<string, string> Properties
        {
            get{ return _properties;}
            set
            {
                _properties = value;
                IsPropertiesSet = true;
            }
        }

        private string _alias;
        /// <summary>
        /// Gets or Sets IsAliasSet
        /// </summary>
        [JsonIgnore]
        public bool IsAliasSet { get; private set; }

        /// <summary>
        /// Gets or Sets Alias
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "alias")]
        public string Alias
        {
            get{ return _alias;}
            set
            {
                _alias = value;
                IsAliasSet = true;
            }
        }

        /// <summary>
        /// Returns whether Keywords should be serialized, that is whether it has been set.
        /// </summary>
        /// <returns>true if Keywords has been set (boolean)</returns>
        public bool ShouldSerializeKeywords()
        { 
            // Keywords should only be serialized if being modified
            return IsKeywordsSet;
        }

        /// <summary>
        /// Returns whether Properties should be serialized, that is whether it has been set.
        /// </summary>
        /// <returns>true if Properties has been set (boolean)</returns>
        public bool ShouldSerializeProperties()
        { 
            // Properties should only be serialized if being modified
            return IsPropertiesSet;
        }

        /// <summary>
        /// Returns whether Alias should be serialized, that is whether it has been set.
        /// </summary>
        /// <returns>true if Alias has been set (boolean)</returns>
        public bool ShouldSerializeAlias()
        { 
            // Alias should only be serialized if being modified
            return IsAliasSet;
        }
    }
}
