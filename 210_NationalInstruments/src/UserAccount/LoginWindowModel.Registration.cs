namespace NationalInstruments.UserAccount
{
    partial class LoginWindowModel
    {
        /// <summary>
        /// Registers the client with the access token of the registration sign-in and keeps the client id and secret
        /// that the service returns.
        /// </summary>
        private bool RegisterClient(OAuth2Credentials credentials)
        {
            int? errorCode;
            var response = OAuth2Support.RegisterClient(credentials.ClientCode, credentials.AccessToken, out errorCode);
            if (errorCode != null)
            {
                ErrorCode = (int)errorCode;
            }
            if (errorCode != null || !response.ContainsKey("client_id") || !response.ContainsKey("client_secret"))
            {
                return false;
            }
            credentials.ClientId = (string)response["client_id"];
            credentials.ClientSecret = (string)response["client_secret"];
            return true;
        }
    }
}
