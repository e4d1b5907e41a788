namespace NationalInstruments.Skyline.MessageBus.Auth
{
    /// <summary>
    /// Authenticates the API key carried by a received message.
    /// </summary>
    public interface IAuthHandler
    {
        AuthResult Auth(string token);
    }
}
