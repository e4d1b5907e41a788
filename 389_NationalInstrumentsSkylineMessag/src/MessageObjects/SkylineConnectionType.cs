namespace NationalInstruments.Skyline.MessageBus.MessageObjects
{
    /// <summary>
    ///     How a <see cref="SkylineConfiguration" /> connects to the broker.
    /// </summary>
    public enum SkylineConnectionType
    {
        Local
    }
}
