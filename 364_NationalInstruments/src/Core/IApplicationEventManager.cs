namespace NationalInstruments.Core
{
    /// <summary>
    /// Raises application-wide events.
    /// </summary>
    public interface IApplicationEventManager
    {
        /// <summary>
        /// Gets whether the application is throttling its events.
        /// </summary>
        bool IsThrottlingEvents { get; }

        /// <summary>
        /// Gets whether input events are pending in the application message loop.
        /// </summary>
        bool AreInputEventsPending { get; }
    }
}
