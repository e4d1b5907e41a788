namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// The client registration and the tokens of an OAuth 2.0 sign-in.
    /// </summary>
    public interface IOAuth2Credentials
    {
        string ClientId { get; set; }

        string ClientSecret { get; set; }

        string RedirectEndpoint { get; set; }

        string AuthorizationCode { get; set; }

        string AccessToken { get; set; }

        string RefreshToken { get; set; }
    }
}
