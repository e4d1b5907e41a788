/*
 * Broadcasts one MetadataUpdateData as JSON. The body lives in a cache that is filled on the first
 * read of MessageBody, either parsed from BodyString or created empty, and the MetadataUpdate
 * property reads and writes through that cache. Sending serializes the cached body with the
 * default converters to UTF-8. The static ToLv and FromLv rewrite a raw message's bytes between
 * the default and LabVIEW JSON layouts.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.SystemsManagement.MessageObjects;
using System;
using System.Globalization;
using System.Text;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    [Message(Name = Name)]
    public class SystemsManagementMetadataUpdatedBroadcast : BroadcastMessage
    {
        public const string Name = "SystemsManagementMetadataUpdatedBroadcast";
        private const string RoutingParam = "";

        private static readonly JsonConverter[] _converters = DefaultConverters;

        // Constructors
        public SystemsManagementMetadataUpdatedBroadcast(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Assigning MetadataUpdate makes the body cache exist before any serialization.
        /// </summary>
        public SystemsManagementMetadataUpdatedBroadcast(MetadataUpdateData metadataUpdate) : base(Name, "application/json", RoutingParam)
        {
            this.MetadataUpdate = metadataUpdate;
        }

        /// <summary>
        /// Stays null until the first MessageBody read; after that BodyString is not parsed again,
        /// so the first read fixes the body.
        /// </summary>
        private SystemsManagementMetadataUpdatedBroadcastBody _body = null;
        protected override byte[] GetMessageBodyAsBytes()
        {
			var bodyToSend = JsonConvert.SerializeObject(MessageBody, _converters);
			return System.Text.Encoding.UTF8.GetBytes(bodyToSend);
        }

        // Members
        [JsonIgnore]
        public MetadataUpdateData MetadataUpdate
        {
            get{ return this.MessageBody.MetadataUpdate; }
            set{ this.MessageBody.MetadataUpdate = value; }
        }

        // Helper Methods
        [JsonIgnore]
        private SystemsManagementMetadataUpdatedBroadcastBody MessageBody {
			get {
				if (_body == null) {
					var bodyStr = this.BodyString;
					// Null or empty body text yields an empty body whose MetadataUpdate is null.
					if (string.IsNullOrEmpty(bodyStr))
					{
						_body = new SystemsManagementMetadataUpdatedBroadcastBody();
					}
					else
					{
                        _body = JsonConvert.DeserializeObject<SystemsManagementMetadataUpdatedBroadcastBody>(bodyStr, _converters);
                    }
				}
				return _body;
			}
		}

        /// <summary>
        /// Replaces generic.BodyBytes in place. The JSON is parsed into the typed body first, so
        /// only the fields that body declares survive the conversion.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var str = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementMetadataUpdatedBroadcastBody>(str, _converters); // Convert from default to LabVIEW formatted
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance)); // Serialize with LabVIEW formatting so it is delivered correctly
        }

        public static void FromLv(GenericMessage generic)
        {
            var str = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementMetadataUpdatedBroadcastBody>(str, LabviewJsonConverter.Instance); // Converted from LabVIEW formatted to default
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters)); // Serialize with default so it y'know actually works
        }

        /// <summary>
        /// Produces MetadataUpdate=&lt;value&gt; | using the invariant culture.
        /// </summary>
        public string GetBodyLogString() {
			var logString = String.Empty;
			logString += string.Format(CultureInfo.InvariantCulture, "MetadataUpdate={0} | ", this.MetadataUpdate);
            return logString;
		}
    }
}
