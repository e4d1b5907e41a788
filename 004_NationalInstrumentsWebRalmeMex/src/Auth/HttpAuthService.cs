using System;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Auth
{
    /// <summary>
    /// IAuthService implementation using the HTTP API.
    /// </summary>
    public class HttpAuthService : BaseAuthService
    {
        #region Overrides of BaseAuthService
        /// <summary>
        /// Creates an instance of HttpAuthService.
        /// </summary>
        /// <param name="serviceState">State of the services.</param>
        /// <param name="endpointService">Endpoint service.</param>
        /// 
        public HttpAuthService(ServiceState serviceState, IEndpointService endpointService)
            : base(serviceState, endpointService)
        {
        }

        /// <summary>
        /// Creates an instance of HttpLoginCall.
        /// </summary>
        /// <param name="credentials">Credentials.</param>
        /// <param name="rememberMe">Whether to persist future sessions.</param>
        /// <returns>The login call.</returns>
        /// 
        protected override BaseLoginCall LoginCall(Credentials credentials, bool rememberMe)
        {
            return new HttpLoginCall(credentials, rememberMe, ServiceState, EndpointService);
        }

        /// <summary>
        /// Creates an instance of HttpLogoutCall.
        /// </summary>
        /// <returns>The logout call.</returns>
        /// 
        protected override BaseLogoutCall LogoutCall()
        {
            return new HttpLogoutCall(ServiceState, EndpointService);
        }
        #endregion

        /// <summary>
        /// Class that handles login HTTP requests.
        /// </summary>
        /// 
        private class LoginHttpServiceRequest : HttpServiceRequest
        {
            /// <summary>
            /// Creates an instance of LoginHttpServiceRequest.
            /// </summary>
            /// <param name="uri">Base service URI.</param>
            /// <param name="httpMethod">HTTP method.</param>
            /// <param name="credentials">User credentials.</param>
            /// <param name="rememberMe">Whether to persist future sessions.</param>
            /// <param name="serviceState">State of the services.</param>
            /// 
            #region rememberMe placated FxCop
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "rememberMe", Justification = "TODO")]
            #endregion
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
            public LoginHttpServiceRequest(Uri uri, string httpMethod, Credentials credentials, bool rememberMe, ServiceState serviceState)
                : base(uri, serviceState, httpMethod, false)
            {
                UsernamePasswordCredentials upCredentials = credentials as UsernamePasswordCredentials;

                if (upCredentials != null)
                {
                    // The header value is base64 of UTF-8 "user:pass". For example, "a:b" encodes
                    // to "YTpi".
                    string auth = upCredentials.Username + ":" + upCredentials.Password;
                    byte[] encodedAuth = System.Text.Encoding.UTF8.GetBytes(auth);
                    Request.Headers["x-ni-auth"] = Convert.ToBase64String(encodedAuth);
                }
                else if (credentials is RememberMeTokenCredentials)
                {
                    // No authentication header for remember me tokens, 
                }
                else if (credentials != null)
                {
                    // Null credentials send no auth header; only unknown non-null types are
                    // rejected.
                    throw new NotSupportedException("Unknown credential type");
                }
            }

            /// <summary>
            /// A sign-in that is not authenticated was refused for its credentials: the sign-in
            /// dialog tells a refused user name, password or token from an expired one.
            /// </summary>
            public override Exception GetExceptionForStatusXml(StatusXml status)
            {
                var error = base.GetExceptionForStatusXml(status) as ServiceException;
                if (error != null && error.ErrorCode == ErrorCode.NotAuthenticated)
                {
                    return new ServiceException(status.ToString(), status.SubCode == (int)StatusSubcodes.ExpiredSession ?
                        ErrorCode.ExpiredSession : ErrorCode.InvalidUserNameOrPassword);
                }
                return error;
            }
        }

        /// <summary>
        /// Class that handles login service calls.
        /// </summary>
        /// 
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "TODO")]
        protected class HttpLoginCall : BaseLoginCall
        {
            /// <summary>
            /// Creates an instance of HttpLoginCall.
            /// </summary>
            /// <param name="credentials">Credentials.</param>
            /// <param name="rememberMe">Whether to persist future sessions.</param>
            /// <param name="serviceState">State of the services.</param>
            /// <param name="endpointService">Endpoint service.</param>
            /// 
            public HttpLoginCall(Credentials credentials, bool rememberMe, ServiceState serviceState, IEndpointService endpointService)
                : base(credentials, rememberMe, serviceState, endpointService)
            {
            }

            /// <summary>
            /// Creates an IServiceRequest instance.
            /// </summary>
            /// <returns>An IServiceRequest instance.</returns>
            /// 
            public override IServiceRequest CreateRequest()
            {
                string method = "POST";
                Uri uri = ServiceState.ServiceEndpoints["login"];

                // The remember-me token is escaped into the path, e.g. token "x/y" gives
                // "rememberme/x%2Fy/login" under the login endpoint.
                if (Credentials is RememberMeTokenCredentials)
                {
                    // The relative URI resolves against the endpoint base; if the base does not
                    // end with "/", its last segment is replaced.
                    uri = new Uri(uri, new Uri("rememberme/" +
                        Uri.EscapeDataString(((RememberMeTokenCredentials)Credentials).RememberMeToken) +
                        "/login", UriKind.Relative));
                }
                else if (RememberMe)
                {
                    uri = new Uri(uri, new Uri("rememberme", UriKind.Relative));
                }
                else
                {
                    uri = new Uri(uri, new Uri("login", UriKind.Relative));
                }

                LoginHttpServiceRequest request = new LoginHttpServiceRequest(uri,
                    method, Credentials, RememberMe, ServiceState);

                return request;
            }
        }

        /// <summary> 
        /// Class that handles logout serice call.
        /// </summary>
        /// 
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Logout", Justification = "TODO")]
        protected class HttpLogoutCall : BaseLogoutCall
        {
            /// <summary>
            /// Creates an instance of HttpLogoutCall.
            /// </summary>
            /// <param name="serviceState">State of the services.</param>
            /// <param name="endpointService">Endpoint service.</param>
            /// 
            public HttpLogoutCall(ServiceState serviceState, IEndpointService endpointService)
                : base(serviceState, endpointService)
            {
            }

            /// <summary>
            /// Creates an IServiceRequest instance.
            /// </summary>
            /// <returns>An IServiceRequest instance.</returns>
            /// 
            public override IServiceRequest CreateRequest()
            {
                // Logout picks its target from the stored credentials, not from the call.
                // Remember-me sessions delete the token resource; others delete the auth token,
                // which requires a Session.
                Uri uri = ServiceState.ServiceEndpoints["login"];

                RememberMeTokenCredentials rememberMeCredentials =
                    ServiceState.Credentials as RememberMeTokenCredentials;
                if (rememberMeCredentials != null)
                {
                    uri = new Uri(uri, new Uri("rememberme/" +
                    Uri.EscapeDataString(rememberMeCredentials.RememberMeToken),
                    UriKind.Relative));
                }
                else
                {
                    uri = new Uri(uri, new Uri("login/" +
                    Uri.EscapeDataString(ServiceState.Session.AuthToken),
                    UriKind.Relative));
                }

                // DELETE is sent as POST with an override header.
                HttpServiceRequest request = new HttpServiceRequest(uri, ServiceState, "DELETE",
                    true);

                return request;
            }
        }
    }
}
