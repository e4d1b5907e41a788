using System;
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
    /// This class represents the 'SvcMgrUnavailableLocalServiceRequest' Message.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: The local service manager instructs the cluster manager that a service is terminating/unavailable.
    /// 
    /// Mark a local service as unavailable at the cluster level.
    /// 
    /// </remarks>
    public class SvcMgrUnavailableLocalServiceRequestBody
    {
        [JsonProperty("serviceGuid")]
        public string ServiceGuid { get; set; }
        [JsonProperty("nodeName")]
        public string NodeName { get; set; }
        [JsonProperty("serviceName")]
        public string ServiceName { get; set; }
        [JsonProperty("serviceGroupName")]
        public string ServiceGroupName { get; set; }
        [JsonProperty("processId")]
        public Int32 ProcessId { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    // DO NOT EDIT. This file is generated from the message definition file, changes will be lost. See the MessageBusGenerator repository for details 
    /// <summary>
    /// This class represents the 'SvcMgrUnavailableLocalServiceRequest' RequestMessage.
    /// </summary>
    /// <remarks>
    /// 
    /// Required: The local service manager instructs the cluster manager that a service is terminating/unavailable.
    /// 
    /// Mark a local service as unavailable at the cluster level.
    /// 
    /// </remarks>
    [Message(Name = SvcMgrUnavailableLocalServiceRequest.Name)]
    public class SvcMgrUnavailableLocalServiceRequest : RequestMessage
    {
        /// <summary>
        ///  The name of this message.
        /// </summary>
        public new const string Name = "SvcMgrUnavailableLocalServiceRequest";

        /// <summary>
        /// Backing field for property <see cref="MessageBody" />
        /// </summary>
        private SvcMgrUnavailableLocalServiceRequestBody _body;

        /// <summary>
        /// Constructor for the deserialization and general API invocation.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SvcMgrUnavailableLocalServiceRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct from user code
        /// </summary>
        /// 
        /// <param name="sendTo">The target manager.</param>
        /// <param name="serviceGuid">The GUID of the service.</param>
        /// <param name="nodeName">The name of the node that the service is currently located on.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <param name="serviceGroupName">The group of services to which it belongs.</param>
        /// <param name="processId">The Process ID of the service.</param>
        /// <param name="message">A summary message detailing why the service was shut down. (e.g. process state change, process start failure, etc.)</param>
        public SvcMgrUnavailableLocalServiceRequest(string sendTo
        ,string serviceGuid
        ,string nodeName
        ,string serviceName
        ,string serviceGroupName
        ,Int32 processId
        ,string message)
            : base(SvcMgrUnavailableLocalServiceRequest.Name, "application/json", sendTo)
        {
            this.ServiceGuid = serviceGuid;
            this.NodeName = nodeName;
            this.ServiceName = serviceName;
            this.ServiceGroupName = serviceGroupName;
            this.ProcessId = processId;
            this.Message = message;
        }

        
        
        /// <summary>
        /// The GUID of the service.
        /// </summary>
        [JsonIgnore]
        public string ServiceGuid
        {
            get
            {
                return MessageBody.ServiceGuid;
            }
            set
            {
                MessageBody.ServiceGuid = value;
            }
        }
        /// <summary>
        /// The name of the node that the service is currently located on.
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
        /// The name of the service.
        /// </summary>
        [JsonIgnore]
        public string ServiceName
        {
            get
            {
                return MessageBody.ServiceName;
            }
            set
            {
                MessageBody.ServiceName = value;
            }
        }
        /// <summary>
        /// The group of services to which it belongs.
        /// </summary>
        [JsonIgnore]
        public string ServiceGroupName
        {
            get
            {
                return MessageBody.ServiceGroupName;
            }
            set
            {
                MessageBody.ServiceGroupName = value;
            }
        }
        /// <summary>
        /// The Process ID of the service.
        /// </summary>
        [JsonIgnore]
        public Int32 ProcessId
        {
            get
            {
                return MessageBody.ProcessId;
            }
            set
            {
                MessageBody.ProcessId = value;
            }
        }
        /// <summary>
        /// A summary message detailing why the service was shut down. (e.g. process state change, process start failure, etc.)
        /// </summary>
        [JsonIgnore]
        public string Message
        {
            get
            {
                return MessageBody.Message;
            }
            set
            {
                MessageBody.Message = value;
            }
        }
        /// <summary>
        /// Message Body
        /// </summary>
        [JsonIgnore]
        private SvcMgrUnavailableLocalServiceRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string a = this.BodyString;
                    _body = string.IsNullOrEmpty(a) ? new SvcMgrUnavailableLocalServiceRequestBody() : Newtonsoft.Json.JsonConvert.DeserializeObject<SvcMgrUnavailableLocalServiceRequestBody>(a, _converters);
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
            var msgBody = Newtonsoft.Json.JsonConvert.DeserializeObject<SvcMgrUnavailableLocalServiceRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(msgBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert the generic message body from labview specific types
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void FromLv(GenericMessage generic)
        {
            var msgBody = Newtonsoft.Json.JsonConvert.DeserializeObject<SvcMgrUnavailableLocalServiceRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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

            s += String.Format(CultureInfo.InvariantCulture, "ServiceGuid={0} | ", this.ServiceGuid);
            s += String.Format(CultureInfo.InvariantCulture, "NodeName={0} | ", this.NodeName);
            s += String.Format(CultureInfo.InvariantCulture, "ServiceName={0} | ", this.ServiceName);
            s += String.Format(CultureInfo.InvariantCulture, "ServiceGroupName={0} | ", this.ServiceGroupName);
            s += String.Format(CultureInfo.InvariantCulture, "ProcessId={0} | ", this.ProcessId);
            s += String.Format(CultureInfo.InvariantCulture, "Message={0} | ", this.Message);
            return s;
        }
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters; 
    }
}
