/*
 * Declares the request message named "SmtpGetTemplateListItemsRequest" and routed with the "Smtp"
 * parameter. It carries no body fields, and unlike its sibling messages it has no lazy body, no
 * byte serialization and no LabVIEW conversion of its own.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    [Message(Name = Name)]
    public class SmtpGetTemplateListItemsRequest : RequestMessage
    {
        public new const string Name = "SmtpGetTemplateListItemsRequest";
        private const string RoutingParam = "Smtp";

        #region Constructors

        /// <summary>
        /// Wraps an already received message.
        /// </summary>
        public SmtpGetTemplateListItemsRequest(GenericMessage message) : base(message) { }

        public SmtpGetTemplateListItemsRequest()
            : base(Name, "application/json", RoutingParam)
        {
        }

        #endregion
    }

    /// <summary>
    /// Has no members, so the request is defined by its name and routing alone.
    /// </summary>
    public class SmtpGetTemplateListItemsRequestBody
    {

    }
}
