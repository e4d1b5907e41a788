namespace NationalInstruments.Skyline.MessageBus.Auth
{
    /// <summary>
    /// Outcome of an <see cref="AuthResult"/>.
    /// </summary>
    public enum AuthStatus
    {
        // The names 413 reads: a request is Authorized (Allowed, the API-key check's name for it) or UnAuth.
        Authorized,
        Allowed = Authorized,
        UnAuth
    }
}
