/*
 * Defines a reply to a get-groups request whose payload is raw bytes rather than a parsed JSON
 * object. Body reads and writes the inherited BodyBytes directly. StatusCode is kept as a string
 * message property instead of inside the payload. The success constructor marks the content as
 * application/octet-stream, while the error constructor uses application/json and sets only Error.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    public class SystemsManagementGetGroupsResponseBody
    {
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }

    }

    [Message(Name = Name)]
    public class SystemsManagementGetGroupsResponse : ResponseMessage
    {
        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once UnusedMember.Global
        public const string Name = "SystemsManagementGetGroupsResponse";

        #region constructors
        /// <summary>
        /// Wraps a received reply; Body then exposes its bytes unchanged.
        /// </summary>
        public SystemsManagementGetGroupsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Copies CorrelationId so the reply matches its request; a null body becomes an empty
        /// array, so this path never leaves Body null.
        /// </summary>
        public SystemsManagementGetGroupsResponse(IRoutingSource routingSource, int statusCode, byte[] body)
            : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            Body = body ?? new byte[0];
        }

        public SystemsManagementGetGroupsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
#endregion

        // ReSharper disable UnusedMember.Global
        [JsonIgnore]
        public byte[] Body
        {
            get
            {
                return BodyBytes;
            }

            set
            {
                BodyBytes = value;
            }
        }

        /// <summary>
        /// Stored through SetProperty as invariant-culture text, so 404 becomes "404", and read
        /// back with GetIntProperty.
        /// </summary>
        [JsonIgnore]
        public int StatusCode
        {
            get
            {
                return GetIntProperty("StatusCode");
            }            
            set
            {                
                SetProperty("StatusCode", Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        // ReSharper restore UnusedMember.Global

        protected override byte[] GetMessageBodyAsBytes()
        {
            var result = new byte[0];
            return result;
        }
    }
}
