using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHttpMessages
{
    /// <summary>
    /// No fields, because the request carries no parameters.
    /// </summary>
    public class TagHttpGetSelectionsRequestBody
    {
    }

    /// <summary>
    /// Must match the Name constant below.
    /// </summary>
    [Message(Name = "TagHttpGetSelectionsRequest")]
    public class TagHttpGetSelectionsRequest : RequestMessage
    {
        public const string Name = "TagHttpGetSelectionsRequest";

        /// <summary>
        /// Route that addresses the TagHttp service.
        /// </summary>
        private const string RoutingParam = "TagHttp";

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHttpGetSelectionsRequest"/> class.
        /// </summary>
        public TagHttpGetSelectionsRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "TagHttpGetSelectionsRequest" /> class.
        /// </summary>
        public TagHttpGetSelectionsRequest()
            : base(Name, "application/json", RoutingParam)
        {
        }
    }
}
