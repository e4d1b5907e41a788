namespace NationalInstruments.Core
{
    /// <summary>
    /// Exported (MEF) by each part that has an <see cref="System.Diagnostics.Tracing.EventSource"/>, to give its name.
    /// </summary>
    public interface IEventSourceProvider
    {
        /// <summary>
        /// Gets the name of the event source.
        /// </summary>
        string EventSourceName { get; }
    }
}
