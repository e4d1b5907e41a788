namespace NationalInstruments.Skyline.MessageBus.Auth
{
    /// <summary>
    /// Type of a <see cref="PolicyResource"/>; sent to the user services by name.
    /// </summary>
    public enum PolicyType
    {
        Internal,
        System
    }
}
