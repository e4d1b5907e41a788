namespace NationalInstruments.Skyline.MessageBus.Auth
{
    /// <summary>
    /// Type filter for policy templates; sent to the user services by name.
    /// </summary>
    public enum PolicyTemplateType
    {
        Default
    }
}
