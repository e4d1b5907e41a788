// Written new (the licensing service's messages, which no part holds): the component-status, check-in and check-out
// requests the salt service sends to the licensing service over the bus, and the responses it reads, in the form of
// the message library's other messages (a JSON body).
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.License.LicenseMessages
{
    /// <summary>
    /// A licensed component asked for, by name and version.
    /// </summary>
    public class ComponentStatusRequest
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }
    }

    /// <summary>
    /// Whether the licensing service may start a component's demo when no license is found.
    /// </summary>
    public enum DemoStartMode
    {
        [EnumMember(Value = "DEMO_START_MODE_DISABLE")]
        DemoStartModeDisable,
        [EnumMember(Value = "DEMO_START_MODE_ENABLE")]
        DemoStartModeEnable,
    }

    public enum LicenseStatus
    {
        [EnumMember(Value = "LICENSE_STATUS_INVALID")]
        LicenseStatusInvalid,
        [EnumMember(Value = "LICENSE_STATUS_VALID")]
        LicenseStatusValid,
    }

    /// <summary>
    /// A component's license: its status, and whether the server holds it (rather than a user).
    /// </summary>
    public class ComponentStatus
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("status")]
        public LicenseStatus Status { get; set; }

        [JsonProperty("isServerCheckout")]
        public bool IsServerCheckout { get; set; }
    }

    /// <summary>
    /// A user's (here a managed system's) seat of a component.
    /// </summary>
    public class UserComponentStatus
    {
        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("component")]
        public ComponentStatusRequest Component { get; set; }
    }

    public class LicenseGetComponentsStatusesRequestBody
    {
        [JsonProperty("components")]
        public List<ComponentStatusRequest> Components { get; set; }

        [JsonProperty("demoStartMode")]
        public DemoStartMode DemoStartMode { get; set; }
    }

    public class LicenseGetComponentsStatusesResponseBody
    {
        [JsonProperty("result")]
        public List<ComponentStatus> Result { get; set; }
    }

    public class LicenseUserLicensesRequestBody
    {
        [JsonProperty("components")]
        public List<ComponentStatusRequest> Components { get; set; }

        [JsonProperty("users")]
        public List<string> Users { get; set; }
    }

    public class LicenseCheckOutUserLicensesResponseBody
    {
        [JsonProperty("successes")]
        public List<UserComponentStatus> Successes { get; set; }

        [JsonProperty("failures")]
        public List<UserComponentStatus> Failures { get; set; }
    }

    /// <summary>
    /// The licensing service's request messages: a JSON body routed to the licensing service.
    /// </summary>
    public abstract class LicenseRequest<TBody> : RequestMessage where TBody : new()
    {
        private const string RoutingParam = "License";
        private TBody _body;

        protected LicenseRequest(GenericMessage message)
            : base(message)
        {
        }

        protected LicenseRequest(string name, TBody body)
            : base(name, "application/json", RoutingParam)
        {
            _body = body;
        }

        [JsonIgnore]
        public TBody Body => _body ?? (_body = string.IsNullOrEmpty(BodyString) ? new TBody() : JsonConvert.DeserializeObject<TBody>(BodyString, DefaultConverters));

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Body, DefaultConverters));
    }

    /// <summary>
    /// The licensing service's responses: a JSON body, or an error.
    /// </summary>
    public abstract class LicenseResponse<TBody> : ResponseMessage where TBody : new()
    {
        private TBody _body;

        protected LicenseResponse(GenericMessage message)
            : base(message)
        {
        }


        [JsonIgnore]
        public TBody Body => _body ?? (_body = string.IsNullOrEmpty(BodyString) ? new TBody() : JsonConvert.DeserializeObject<TBody>(BodyString, DefaultConverters));

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Body, DefaultConverters));
    }

    /// <summary>
    /// Asks for the license status of components; it requires a reply.
    /// </summary>
    [Message(Name = Name)]
    public class LicenseGetComponentsStatusesRequest : LicenseRequest<LicenseGetComponentsStatusesRequestBody>
    {
        public new const string Name = "LicenseGetComponentsStatusesRequest";

        public LicenseGetComponentsStatusesRequest(GenericMessage message)
            : base(message)
        {
        }

        public LicenseGetComponentsStatusesRequest(List<ComponentStatusRequest> components, DemoStartMode demoStartMode)
            : base(Name, new LicenseGetComponentsStatusesRequestBody { Components = components, DemoStartMode = demoStartMode })
        {
        }
    }

    [Message(Name = Name)]
    public class LicenseGetComponentsStatusesResponse : LicenseResponse<LicenseGetComponentsStatusesResponseBody>
    {
        public new const string Name = "LicenseGetComponentsStatusesResponse";

        public LicenseGetComponentsStatusesResponse(GenericMessage message)
            : base(message)
        {
        }


        [JsonIgnore]
        public List<ComponentStatus> Result => Body.Result ?? new List<ComponentStatus>();
    }

    /// <summary>
    /// Gives the users' seats of the components back; no reply is awaited.
    /// </summary>
    [Message(Name = Name)]
    public class LicenseCheckInUserLicensesRequest : LicenseRequest<LicenseUserLicensesRequestBody>
    {
        public new const string Name = "LicenseCheckInUserLicensesRequest";

        public LicenseCheckInUserLicensesRequest(GenericMessage message)
            : base(message)
        {
        }

        public LicenseCheckInUserLicensesRequest(List<ComponentStatusRequest> components, List<string> users)
            : base(Name, new LicenseUserLicensesRequestBody { Components = components, Users = users })
        {
        }
    }

    /// <summary>
    /// Takes a seat of the components for each user; the reply tells which users got one.
    /// </summary>
    [Message(Name = Name)]
    public class LicenseCheckOutUserLicensesRequest : LicenseRequest<LicenseUserLicensesRequestBody>
    {
        public new const string Name = "LicenseCheckOutUserLicensesRequest";

        public LicenseCheckOutUserLicensesRequest(GenericMessage message)
            : base(message)
        {
        }

        public LicenseCheckOutUserLicensesRequest(List<ComponentStatusRequest> components, List<string> users)
            : base(Name, new LicenseUserLicensesRequestBody { Components = components, Users = users })
        {
        }
    }

    [Message(Name = Name)]
    public class LicenseCheckOutUserLicensesResponse : LicenseResponse<LicenseCheckOutUserLicensesResponseBody>
    {
        public new const string Name = "LicenseCheckOutUserLicensesResponse";

        public LicenseCheckOutUserLicensesResponse(GenericMessage message)
            : base(message)
        {
        }


        [JsonIgnore]
        public List<UserComponentStatus> Successes => Body.Successes ?? new List<UserComponentStatus>();

        [JsonIgnore]
        public List<UserComponentStatus> Failures => Body.Failures ?? new List<UserComponentStatus>();
    }

    public static class LicenseMessagesMessageExtensions
    {
        public static LicenseGetComponentsStatusesResponse ToLicenseGetComponentsStatusesResponse(this GenericMessage generic)
            => generic.MessageName == LicenseGetComponentsStatusesResponse.Name ? new LicenseGetComponentsStatusesResponse(generic) : null;

        public static LicenseCheckOutUserLicensesResponse ToLicenseCheckOutUserLicensesResponse(this GenericMessage generic)
            => generic.MessageName == LicenseCheckOutUserLicensesResponse.Name ? new LicenseCheckOutUserLicensesResponse(generic) : null;
    }
}
