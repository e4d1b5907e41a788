using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using System.ComponentModel.Composition.Hosting;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the 'SvcMgrGetServiceInfoSnapshotResponse' Message.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// This message allows for a single process to dump out the contents of its static services information table in JSON format to another process over the message bus.  It requires a reply.
    /// 
    /// </remarks>
    public class SvcMgrGetServiceInfoSnapshotResponseBody
    {
        [JsonProperty("services")]
        public List<ServiceInstanceBase> Services { get; set; }
    }
}
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the 'SvcMgrGetServiceInfoSnapshotResponse' ResponseMessage.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// This message allows for a single process to dump out the contents of its static services information table in JSON format to another process over the message bus.  It requires a reply.
    /// 
    /// </remarks>
    [Message(Name = SvcMgrGetServiceInfoSnapshotResponse.Name)]
    public class SvcMgrGetServiceInfoSnapshotResponse : ResponseMessage
    {
        /// <summary>
        ///  The name of this message.
        /// </summary>
        public new const string Name = "SvcMgrGetServiceInfoSnapshotResponse";

        /// <summary>
        /// Backing field for property <see cref="MessageBody" />
        /// </summary>
        private SvcMgrGetServiceInfoSnapshotResponseBody _body;

        /// <summary>
        /// Constructor for the deserialization and general API invocation.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SvcMgrGetServiceInfoSnapshotResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct from user code
        /// </summary>
        /// <param name="routingSource">The reply to and correlation id are pulled from this source</param>
       
        /// <param name="services">This is a list of service object data collected through an external request to a service.</param>
        
        public SvcMgrGetServiceInfoSnapshotResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource
        ,List<ServiceInstanceBase> services)
            : base(SvcMgrGetServiceInfoSnapshotResponse.Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Services = services;
        }

        /// <summary>
        /// Construct with an error from user code
        /// </summary>
        /// <param name="routingSource">The IRoutingSource where the source request message can be taken from to extract the required routing and error information</param>
        /// <param name="error">The error to send with the message</param>
        public SvcMgrGetServiceInfoSnapshotResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Error error)
            : base(SvcMgrGetServiceInfoSnapshotResponse.Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }

        
        
        /// <summary>
        /// This is a list of service object data collected through an external request to a service.
        /// </summary>
        [JsonIgnore]
        public List<ServiceInstanceBase> Services
        {
            get
            {
                return MessageBody.Services;
            }
            set
            {
                MessageBody.Services = value;
            }
        }
        /// <summary>
        /// Message Body
        /// </summary>
        [JsonIgnore]
        private SvcMgrGetServiceInfoSnapshotResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string a = this.BodyString;
                    _body = string.IsNullOrEmpty(a) ? new SvcMgrGetServiceInfoSnapshotResponseBody() : Newtonsoft.Json.JsonConvert.DeserializeObject<SvcMgrGetServiceInfoSnapshotResponseBody>(a, _converters);
                }

                return _body;
            }
        }
        /// <summary>
        /// Method to get the MessageBody in the form of a byte array.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Convert the generic message body to labview specific types
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void ToLv(GenericMessage generic)
        {
            var msgBody = Newtonsoft.Json.JsonConvert.DeserializeObject<SvcMgrGetServiceInfoSnapshotResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(msgBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert the generic message body from labview specific types
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void FromLv(GenericMessage generic)
        {
            var msgBody = Newtonsoft.Json.JsonConvert.DeserializeObject<SvcMgrGetServiceInfoSnapshotResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(msgBody, _converters));
        }

        /// <summary>
        /// Custom Generated method that will generate a string of this message body's fields
        /// </summary>
        /// <remarks>
        /// Allows get a message content's string when logging
        /// Expected usage would be to have the logging be switch, so no unnecessary performance cost when logging off
        /// </remarks>
        public string GetBodyLogString()
        {
            string s = string.Empty;

            s += String.Format(CultureInfo.InvariantCulture, "Services={0} | ", this.Services);
            return s;
        }
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters; 
    }
}
