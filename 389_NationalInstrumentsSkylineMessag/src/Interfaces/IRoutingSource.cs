namespace NationalInstruments.Skyline.MessageBus.Interfaces
{
    /// <summary>
    /// Something a response can be addressed back to.
    /// </summary>
    public interface IRoutingSource
    {
        string ReplyTo { get; }

        string CorrelationId { get; }
    }
}
