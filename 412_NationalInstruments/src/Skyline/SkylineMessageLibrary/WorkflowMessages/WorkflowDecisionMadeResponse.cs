/*
 * Builds replies addressed to a routing source: both outgoing constructors send to the source's
 * ReplyTo and copy its CorrelationId, and the second also sets Error. No typed body properties are
 * defined, so a reply carries only routing data and an optional error.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Interfaces;

    [Message(Name = "WorkflowDecisionMadeResponse")]
    public class WorkflowDecisionMadeResponse : ResponseMessage
    {
        public const string Name = "WorkflowDecisionMadeResponse";

        public WorkflowDecisionMadeResponse(GenericMessage message) : base(message)
        {
        }

        public WorkflowDecisionMadeResponse(
            IRoutingSource routingSource) : base(
                Name,
                "application/json",
                routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
        }

        public WorkflowDecisionMadeResponse(IRoutingSource routingSource, Error error) : base(
            Name,
            "application/json",
            routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }
    }
}
