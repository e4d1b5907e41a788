namespace NationalInstruments.Skyline.MessageBus.Auth
{
    /// <summary>
    /// A default authentication handler that provides no authentication or authorization.
    /// </summary>
    public class NoAuthHandler : IAuthHandler
    {
        /// <inheritdoc/>
        public AuthResult Auth(string token)
        {
            // Accepts any token, including null, and returns an empty result.
            return AuthResult.CreateEmpty();
        }
    }
}
