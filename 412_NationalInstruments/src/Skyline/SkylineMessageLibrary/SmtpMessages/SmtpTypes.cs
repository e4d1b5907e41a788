using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    /// <summary>
    /// SmtpAddressGroupEntry; represents a stored Smtp group.
    /// </summary>
    public class SmtpAddressGroupEntry
    {
        /// <summary>
        /// SmtpAddressGroupEntry
        /// </summary>
        [JsonConstructor]
        public SmtpAddressGroupEntry() { }

        /// <summary>
        /// The id that was assigned when the address group was created.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The name of the address group.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// The list of to email addresses associated with this entry.
        /// </summary>
        [JsonProperty("toAddresses")]
        public List<string> ToAddresses { get; set; }

        /// <summary>
        /// The list of cc email addresses associated with this entry.
        /// </summary>
        [JsonProperty("ccAddresses")]
        public List<string> CcAddresses { get; set; }

        /// <summary>
        /// The list of bcc email addresses associated with this entry.
        /// </summary>
        [JsonProperty("bccAddresses")]
        public List<string> BccAddresses { get; set; }
    }

    /// <summary>
    /// SmtpConfiguration; contains all the information about an SMTP configuration.
    /// </summary>
    public class SmtpConfiguration
    {
        /// <summary>
        /// SmtpConfiguration
        /// </summary>
        [JsonConstructor]
        public SmtpConfiguration() { }

        /// <summary>
        /// Host of the SMTP server
        /// </summary>
        [JsonProperty("host")]
        public string Host { get; set; }

        /// <summary>
        /// Port for the host
        /// </summary>
        [JsonProperty("port")]
        public Int32 Port { get; set; }

        /// <summary>
        /// Whether to use SSL
        /// </summary>
        [JsonProperty("useSsl")]
        public Boolean UseSsl { get; set; }

        /// <summary>
        /// Username for authentication
        /// </summary>
        [JsonProperty("userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Password for authentication
        /// </summary>
        [JsonProperty("password")]
        public string Password { get; set; }

        /// <summary>
        /// Email address to send from
        /// </summary>
        [JsonProperty("fromAddress")]
        public string FromAddress { get; set; }

        /// <summary>
        /// Timeout in seconds
        /// </summary>
        [JsonProperty("timeoutSeconds")]
        public Int32 TimeoutSeconds { get; set; }
    }

    /// <summary>
    /// SmtpErrorInformation; Provides more detail about an error that occured.
    /// </summary>
    public class SmtpErrorInformation
    {
        /// <summary>
        /// SmtpErrorInformation
        /// </summary>
        [JsonConstructor]
        public SmtpErrorInformation() { }

        /// <summary>
        /// Error message
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// SMTP status
        /// </summary>
        [JsonProperty("smtpStatus")]
        public Int32? SmtpStatus { get; set; }

        /// <summary>
        /// Socket status
        /// </summary>
        [JsonProperty("socketStatus")]
        public Int32? SocketStatus { get; set; }
    }

    /// <summary>
    /// SmtpTemplateEntry; represents a stored Smtp template.
    /// </summary>
    public class SmtpTemplateEntry
    {
        /// <summary>
        /// SmtpTemplateEntry
        /// </summary>
        [JsonConstructor]
        public SmtpTemplateEntry() { }

        /// <summary>
        /// The id that was assigned when the template was created.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The name of the template
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// The description of the template
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// The email subject, contains fields that will be substituted when rendering.
        /// </summary>
        [JsonProperty("subject")]
        public string Subject { get; set; }

        /// <summary>
        /// The email contents, contains HTML and fields that will be substituted when rendering.
        /// </summary>
        [JsonProperty("contents")]
        public string Contents { get; set; }
    }

    /// <summary>
    /// SmtpTemplateListItem; represents a stored Smtp template.
    /// </summary>
    public class SmtpTemplateListItem
    {
        /// <summary>
        /// SmtpTemplateListItem
        /// </summary>
        [JsonConstructor]
        public SmtpTemplateListItem() { }

        /// <summary>
        /// The id that was assigned when the template was created.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The name of the template
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// The description of the template
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }
    }
}
