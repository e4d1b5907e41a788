namespace NationalInstruments.Core
{
    /// <summary>
    /// A message shown by the debug host.
    /// </summary>
    public interface IDebugMessage
    {
        /// <summary>
        /// Gets the source of the message: the encoded name of the element it is about, or empty.
        /// </summary>
        string Source { get; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        string Message { get; }
    }
}
