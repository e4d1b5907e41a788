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
    /// This class represents the 'SvcMgrGetActorTreeResponse' Message.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// Return all actors in this service manager.
    /// 
    /// </remarks>
    public class SvcMgrGetActorTreeResponseBody
    {
        [JsonProperty("nodeName")]
        public string NodeName { get; set; }
        [JsonProperty("actorList")]
        public List<string> ActorList { get; set; }
    }
}
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the 'SvcMgrGetActorTreeResponse' ResponseMessage.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: Message is expected to have a reply.
    /// 
    /// Return all actors in this service manager.
    /// 
    /// </remarks>
    [Message(Name = SvcMgrGetActorTreeResponse.Name)]
    public class SvcMgrGetActorTreeResponse : ResponseMessage
    {
        /// <summary>
        ///  The name of this message.
        /// </summary>
        public new const string Name = "SvcMgrGetActorTreeResponse";

        /// <summary>
        /// Backing field for property <see cref="MessageBody" />
        /// </summary>
        private SvcMgrGetActorTreeResponseBody _body;

        /// <summary>
        /// Constructor for the deserialization and general API invocation.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SvcMgrGetActorTreeResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct from user code
        /// </summary>
        /// <param name="routingSource">The reply to and correlation id are pulled from this source</param>
       
        /// <param name="nodeName">Name of service manager node with process ids.</param>
        /// <param name="actorList">List of names of all the actors in this service manager.</param>
        
        public SvcMgrGetActorTreeResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource
        ,string nodeName
        ,List<string> actorList)
            : base(SvcMgrGetActorTreeResponse.Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.NodeName = nodeName;
            this.ActorList = actorList;
        }

        /// <summary>
        /// Construct with an error from user code
        /// </summary>
        /// <param name="routingSource">The IRoutingSource where the source request message can be taken from to extract the required routing and error information</param>
        /// <param name="error">The error to send with the message</param>
        public SvcMgrGetActorTreeResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Error error)
            : base(SvcMgrGetActorTreeResponse.Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }

        
        
        /// <summary>
        /// Name of service manager node with process ids.
        /// </summary>
        [JsonIgnore]
        public string NodeName
        {
            get
            {
                return MessageBody.NodeName;
            }
            set
            {
                MessageBody.NodeName = value;
            }
        }
        /// <summary>
        /// List of names of all the actors in this service manager.
        /// </summary>
        [JsonIgnore]
        public List<string> ActorList
        {
            get
            {
                return MessageBody.ActorList;
            }
            set
            {
                MessageBody.ActorList = value;
            }
        }
        /// <summary>
        /// Message Body
        /// </summary>
        [JsonIgnore]
        private SvcMgrGetActorTreeResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string a = this.BodyString;
                    _body = string.IsNullOrEmpty(a) ? new SvcMgrGetActorTreeResponseBody() : Newtonsoft.Json.JsonConvert.DeserializeObject<SvcMgrGetActorTreeResponseBody>(a, _converters);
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
            var msgBody = Newtonsoft.Json.JsonConvert.DeserializeObject<SvcMgrGetActorTreeResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(msgBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert the generic message body from labview specific types
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void FromLv(GenericMessage generic)
        {
            var msgBody = Newtonsoft.Json.JsonConvert.DeserializeObject<SvcMgrGetActorTreeResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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

            s += String.Format(CultureInfo.InvariantCulture, "NodeName={0} | ", this.NodeName);
            s += String.Format(CultureInfo.InvariantCulture, "ActorList={0} | ", this.ActorList);
            return s;
        }
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters; 
    }
}
