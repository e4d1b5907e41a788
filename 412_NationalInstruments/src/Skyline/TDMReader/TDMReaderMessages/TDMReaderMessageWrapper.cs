using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// This message is a wrapper for all other Messages exchanged with the TDM Reader.
    /// Not intended to be directly interacted with by the client code.
    /// This message is part of the TDM Reader microservice Developer's API.
    /// </summary>
    public class TDMReaderMessageWrapperRequestBody
    {
    }
    /// <summary>
    /// Longname:Message Wrapper
    /// </summary>
    [Message(Name = "TDMReaderMessageWrapperRequest")]
    public class TDMReaderMessageWrapperRequest : RequestMessage
    {

        #region Statics

        /// <summary>
        /// The topics
        /// 
        /// This message is a wrapper for all other Messages exchanged with the TDM Reader.
        /// Not intended to be directly interacted with by the client code.
        /// This message is part of the TDM Reader microservice Developer's API.
        /// </summary>
        public const string Name = "TDMReaderMessageWrapperRequest";
        /// <summary>
        /// Routes to the same service as the typed request messages.
        /// </summary>
        private const string RoutingParam = "TDMReader";

        #endregion

        #region Constructors

        /// <summary>
        /// Copy Constructor for TDMReaderMessageWrapperRequest from message
        /// </summary>
        /// <param name="message"></param>
        public TDMReaderMessageWrapperRequest(GenericMessage message) : base(message)
        {

        }

        
        /// <summary>
        /// Message Constructor for TDMReaderMessageWrapperRequest from parameters
        /// </summary>
          /// <param name="body">Serialized message body of the wrapped message</param>

        public TDMReaderMessageWrapperRequest(
            byte[] body
            ) : base(Name, "application/octet-stream", RoutingParam)
        {
            // A null argument becomes an empty array, so Body is never null after this constructor
            // runs.
            Body = body??new byte[] { };
        }

        #endregion




        #region Properties

        /// <summary>
        /// Name: body
        ///Longname: Body
        ///Longname: []"Serialized message body of the wrapped message"
        /// </summary>
        [JsonIgnore]
        public byte[] Body
        {
            // Body is the raw BodyBytes of the message itself, with no JSON layer in between.
            get => BodyBytes; set => BodyBytes = value;
            
        }

  

        #endregion

        /// <summary>
        /// Gets the string to set for the BodyString; any custom serialization should be done here
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
			// Returns an empty array; the wrapped payload lives in BodyBytes, which Body sets
			// directly.
			return new byte[] { };
        }

    }
    /// <summary>
    /// Empty body type; the payload is carried as raw bytes in Body.
    /// </summary>
    public class TDMReaderMessageWrapperResponseBody
    {
    }
    /// <summary>
    /// Longname:Message Wrapper Response
    /// </summary>
    [Message(Name = "TDMReaderMessageWrapperResponse")]
    public class TDMReaderMessageWrapperResponse : ResponseMessage
    {

        #region Statics

        /// <summary>
        /// The topics
        /// 
        /// This message is a wrapper for all other Messages exchanged with the TDM Reader.
        /// Not intended to be directly interacted with by the client code.
        /// This message is part of the TDM Reader microservice Developer's API.
        /// </summary>
        public const string Name = "TDMReaderMessageWrapperResponse";

        #endregion

        #region Constructors

        /// <summary>
        /// Copy Constructor for TDMReaderMessageWrapperResponse from message
        /// </summary>
        /// <param name="message"></param>
        public TDMReaderMessageWrapperResponse(GenericMessage message) : base(message)
        {

        }

       /// <summary>
        /// Routing source through Message for TDMReaderMessageWrapperResponse response
        /// This constructor should be used to respond to the message from which the
        /// routingSource came.
        /// </summary>
        /// <param name="routingSource">the remote routing source</param>
       
        /// <param name="body">Serialized message body of the wrapped message</param>
        public TDMReaderMessageWrapperResponse(IRoutingSource routingSource,
            byte[] body
            ) : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            // Correlation id copied so the reply matches the wrapped request.
            this.CorrelationId = routingSource.CorrelationId;
            // A null argument becomes an empty array, so Body is never null from this constructor.
            Body = body??new byte[] { };
        }
        /// <summary>
        /// Constructor for where the outcome of the TDMReaderMessageWrapper command is an error
        /// </summary>
        /// <param name="routingSource">the remote source routing information</param>
        /// <param name="error">the error that occured during TDMReaderMessageWrapper execution</param>
        public TDMReaderMessageWrapperResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;

        }

        #endregion




        #region Properties

        /// <summary>
        /// Name: body
        ///Longname: Body
        ///Longname: []"Serialized message body of the wrapped message"
        /// </summary>
        [JsonIgnore]
        public byte[] Body
        {
            // Reads and writes BodyBytes directly; no JSON parsing takes place.
            get => BodyBytes; set => BodyBytes = value;
            
        }

  

        #endregion

        /// <summary>
        /// Gets the string to set for the BodyString; any custom serialization should be done here
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Returns an empty array because the payload lives in BodyBytes, which Body sets
            // directly.
            return new byte[]{};
        }

    }
}
