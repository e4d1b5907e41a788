namespace NationalInstruments.Skyline.MessageBus.Auth
{
    /// <summary>
    /// Outcome of an <see cref="AuthResult"/>.
    /// </summary>
    public enum AuthStatus
    {
        Success,
        Failure
    }
}
