/*
 * Holds the metadata of a bus message: a few fixed fields plus a string-to-string Properties map
 * that backs most named accessors, including the error fields and the message id. Parse builds a
 * header from a received AMQP delivery, turning each non-null AMQP header into a property, while
 * the publisher copies the map back into AMQP headers, so properties round-trip through the
 * broker. EnsureProperties fills MessageId, CorrelationId and Timestamp before sending; the
 * routing-key constructor already calls it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using RabbitMQ.Client;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.MessageBus
{
    public class MessageHeader : IRoutingSource
    {
        private Dictionary<string, string> _properties = new Dictionary<string, string>();

        public static MessageHeader Parse(string routingKey, IBasicProperties basicProperties, string consumerTag)
        {
            var header = new MessageHeader
            {
                MessageName = basicProperties.Type,
                ContentType = basicProperties.ContentType,
                RoutingKey = routingKey,
                Timestamp = ConvertAmqpTimestamp(basicProperties.Timestamp),
                CorrelationId = basicProperties.CorrelationId
            };
            // AMQP delivery mode 2 means persistent; a missing delivery mode is recorded as
            // "False".
            header.Properties["Persistent"] = Convert.ToString(basicProperties.IsDeliveryModePresent() && basicProperties.DeliveryMode == 2, CultureInfo.InvariantCulture);
            header.Properties["ConsumerTag"] = consumerTag;

            if (basicProperties.Headers != null)
            {
                // These entries are written after Persistent and ConsumerTag, so an incoming
                // header with either name overwrites the value set just above.
                foreach (var key in basicProperties.Headers.Keys.Where(key => basicProperties.Headers[key] != null))
                {
                    // The RabbitMQ client hands AMQP string header values back as byte arrays, so
                    // those are decoded as UTF-8; other values are formatted with the invariant
                    // culture.
                    header.Properties[key] = basicProperties.Headers[key] is byte[] bytes
                        ? Encoding.UTF8.GetString(bytes)
                        : Convert.ToString(basicProperties.Headers[key], CultureInfo.InvariantCulture);
                }
            }

            return header;
        }

        public MessageHeader()
        {
        }

        public MessageHeader(string messageName, string contentType, string routingParam)
        {
            MessageName = messageName;
            ContentType = contentType;
            RoutingKey = GetRoutingKey(routingParam, messageName);
            EnsureProperties();
        }

        /// <summary>
        /// Fills ReplyTo only when it is empty, so a reply address already on the header is kept,
        /// then applies the remaining defaults.
        /// </summary>
        public void EnsureProperties(string replyTo)
        {
            if (string.IsNullOrEmpty(ReplyTo))
            {
                ReplyTo = replyTo;
            }

            EnsureProperties();
        }

        /// <summary>
        /// Each default applies only when missing, so repeated calls keep the first MessageId and
        /// Timestamp. A new message gets a random GUID id, and its CorrelationId equals that id
        /// unless one was set earlier.
        /// </summary>
        public void EnsureProperties()
        {
            if (string.IsNullOrEmpty(MessageId))
            {
                MessageId = Guid.NewGuid().ToString();
            }

            if (string.IsNullOrEmpty(CorrelationId))
            {
                CorrelationId = MessageId;
            }

            if (Timestamp == DateTime.MinValue)
            {
                Timestamp = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// With the prefix Skyline, a null routingParam and the name "Foo" give "Skyline.Foo",
        /// while routingParam "Lab" gives "Skyline.Lab.Foo".
        /// </summary>
        public static string GetRoutingKey(string routingParam, string messageName)
        {
            return string.IsNullOrEmpty(routingParam)
                ? string.Format(CultureInfo.InvariantCulture, "{0}.{1}", MessageBase.RoutingKeyPrefix, messageName)
                : string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", MessageBase.RoutingKeyPrefix, routingParam, messageName);
        }

        public string MessageName { get; set; }

        public string ContentType { get; set; }

        public string CorrelationId { get; set; }

        public string RoutingKey { get; set; }

        public DateTime Timestamp { get; set; }

        /// <summary>
        /// All named accessors go through this property, so assigning a new dictionary replaces
        /// every stored value at once.
        /// </summary>
        public Dictionary<string, string> Properties
        {
            get => _properties;
            set => _properties = value;
        }

        [JsonIgnore]
        public string Origin
        {
            get => GetProperty("Origin");
            set => SetProperty("Origin", value);
        }

        [JsonIgnore]
        public string ReplyTo
        {
            get => GetProperty("ReplyTo");
            set => SetProperty("ReplyTo", value);
        }

        [JsonIgnore]
        public string ApiKey
        {
            get => GetProperty("ApiKey");
            set => SetProperty("ApiKey", value);
        }

        [JsonIgnore]
        public bool IgnoreResponse
        {
            get => GetBoolProperty("IgnoreResponse");
            set
            {
                // False removes the key instead of storing "False"; an absent key already reads as
                // false.
                if (!value)
                {
                    ClearProperty("IgnoreResponse");
                }
                else
                {
                    SetProperty("IgnoreResponse", Convert.ToString(true, CultureInfo.InvariantCulture));
                }
            }
        }

        [JsonIgnore]
        public string MessageId
        {
            get => GetProperty("MessageId");
            // The id is set only by EnsureProperties here, or arrives through Parse from the
            // incoming AMQP headers.
            private set => SetProperty("MessageId", value);
        }

        [JsonIgnore]
        public ulong DeliveryTag
        {
            get => GetULongProperty("DeliveryTag");
            set => SetProperty("DeliveryTag", Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        [JsonIgnore]
        public bool Persistent
        {
            get => GetBoolProperty("Persistent");
            set => SetProperty("Persistent", Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        [JsonIgnore]
        public string LogString => GetLogString();

        [JsonIgnore]
        public Error Error
        {
            get
            {
                var errorName = GetProperty("ErrorCode");
                var errorInfo = GetProperty("ErrorInfo");
                var argsList = new List<string>();
                var count = 0;
                // Reads ErrorArgs0, ErrorArgs1 and so on until the first missing or empty entry;
                // with stored args "a", "" and "c" only "a" is returned.
                while (true)
                {
                    var arg = GetProperty("ErrorArgs" + count);
                    if (string.IsNullOrEmpty(arg))
                    {
                        break;
                    }

                    argsList.Add(arg);
                    count++;
                }

                // Without ErrorCode the result is null even if ErrorInfo or arguments remain. An
                // unregistered code name is wrapped by UnknownErrorCode rather than dropped, and
                // an empty argument list becomes null.
                if (!string.IsNullOrEmpty(errorName))
                {
                    var errorCode = ErrorCode.Lookup(errorName) ?? ErrorCode.UnknownErrorCode(errorName);
                    return new Error(errorCode, errorInfo, argsList.Any() ? argsList : null);
                }

                return null;
            }
            set
            {
                // A null value changes nothing, so any existing error properties stay; they are
                // only removed through ClearProperty.
                if (value != null)
                {
                    SetProperty("ErrorCode", value.Name);
                    ClearProperty("ErrorInfo");
                    // Removes the old contiguous run of ErrorArgs keys before writing the new
                    // ones, so a shorter argument list leaves no stale tail for the getter to
                    // read.
                    for (var i = 0; Properties.ContainsKey("ErrorArgs" + i); i++)
                    {
                        ClearProperty("ErrorArgs" + i);
                    }

                    if (!string.IsNullOrEmpty(value.Info))
                    {
                        SetProperty("ErrorInfo", value.Info);
                    }

                    if (value.Args?.Count > 0)
                    {
                        for (var i = 0; i < value.Args.Count; i++)
                        {
                            SetProperty("ErrorArgs" + i, value.Args[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only ErrorCode decides, matching the getter, which returns null exactly when ErrorCode
        /// is empty.
        /// </summary>
        [JsonIgnore]
        public bool HasError => !string.IsNullOrEmpty(GetProperty("ErrorCode"));

        public string GetProperty(string key)
        {
            // Missing keys give an empty string rather than null.
            return !Properties.TryGetValue(key, out var val) ? string.Empty : val;
        }

        public bool GetBoolProperty(string key)
        {
            var value = GetProperty(key);
            return !string.IsNullOrEmpty(value) && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        public int GetIntProperty(string key)
        {
            var value = GetProperty(key);
            return !string.IsNullOrEmpty(value) ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : 0;
        }

        public ulong GetULongProperty(string key)
        {
            var value = GetProperty(key);
            return !string.IsNullOrEmpty(value) ? Convert.ToUInt64(value, CultureInfo.InvariantCulture) : 0;
        }

        public void SetProperty(string key, string value)
        {
            Properties[key] = value;
        }

        public void ClearProperty(string key)
        {
            Properties.Remove(key);
        }

        [SuppressMessage("Globalization",
            "CA1305:Specify IFormatProvider",
            Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        private string GetLogString()
        {
            // Builds a one-line summary of id, type, routing key, origin and correlation id
            // separated by " | ", with both id values passed through GetLast(8).
            var res = new StringBuilder(300);
            res.Append("Id=");
            res.Append(MessageId != null ? MessageId.GetLast(8) : "<null>");
            res.Append(" | ");
            res.Append("Type=");
            res.Append(MessageName ?? "<null>");
            res.Append(" | ");
            res.AppendFormat("Routing={0}{1}", RoutingKey, " | ");
            res.Append("Origin=");
            res.Append(Origin ?? "<null>");
            res.Append(" | ");
            res.Append("Corr=");
            res.Append(CorrelationId != null ? CorrelationId.GetLast(8) : "<null>");
            res.Append(" | ");
            return res.ToString();
        }

        /// <summary>
        /// Both timestamp conversions delegate to UnixTimeConversion, working on the AMQP
        /// timestamp's UnixTime value.
        /// </summary>
        public static DateTime ConvertAmqpTimestamp(AmqpTimestamp timestamp)
        {
            return UnixTimeConversion.FromUnixTimestamp(timestamp.UnixTime);
        }

        public static AmqpTimestamp ConvertTimestamp(DateTime date)
        {
            return new AmqpTimestamp(UnixTimeConversion.ToUnixTimestamp(date));
        }
    }
}
