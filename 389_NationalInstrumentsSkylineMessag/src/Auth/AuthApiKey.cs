/*
 * Immutable pair of an identifier and a secret. Both are stored as given, with no validation, so
 * null is accepted.
 */
namespace NationalInstruments.Skyline.MessageBus.Auth
{
    public sealed class AuthApiKey
    {
        public AuthApiKey(string id, string secret)
        {
            Id = id;
            Secret = secret;
        }

        public string Id { get; }

        public string Secret { get; }
    }
}
