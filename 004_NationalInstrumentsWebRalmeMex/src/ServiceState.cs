using System;
using System.Collections.Generic;

namespace NationalInstruments.Web.RalmeMex
{
    /// <summary>
    /// The state that the service clients share: where the service directory is, the client id sent
    /// with every request, the endpoints read from the directory, and the current sign-in.
    /// </summary>
    public class ServiceState
    {
        private readonly Dictionary<string, Uri> _serviceEndpoints = new Dictionary<string, Uri>();

        /// <summary>
        /// Creates the state of the services.
        /// </summary>
        /// <param name="endpointUrl">Address of the service directory (the services XML).</param>
        /// <param name="clientId">Client id sent with every request.</param>
        /// <param name="credentials">Credentials to sign in with, or null.</param>
        /// <param name="credentialProvider">Asked for credentials when there are none that work, or null.</param>
        public ServiceState(Uri endpointUrl, string clientId, Credentials credentials, IProvideCredentials credentialProvider)
        {
            EndpointUrl = endpointUrl;
            ClientId = clientId;
            Credentials = credentials;
            CredentialProvider = credentialProvider;
        }

        /// <summary>
        /// Gets the address of the service directory.
        /// </summary>
        public Uri EndpointUrl { get; private set; }

        /// <summary>
        /// Gets the client id.
        /// </summary>
        public string ClientId { get; private set; }

        /// <summary>
        /// Gets or sets the credentials of the current user.
        /// </summary>
        public Credentials Credentials { get; set; }

        /// <summary>
        /// Gets the object that can ask the user for credentials.
        /// </summary>
        public IProvideCredentials CredentialProvider { get; private set; }

        /// <summary>
        /// Gets or sets the current session; null when not signed in.
        /// </summary>
        public Session Session { get; set; }

        /// <summary>
        /// Gets whether there is a session.
        /// </summary>
        public bool IsLoggedIn
        {
            get { return Session != null; }
        }

        /// <summary>
        /// Gets the enabled services of the directory, by name.
        /// </summary>
        public IDictionary<string, Uri> ServiceEndpoints
        {
            get { return _serviceEndpoints; }
        }

        /// <summary>
        /// Gets or sets whether the service directory has been read.
        /// </summary>
        public bool InitializedEndpoints { get; set; }
    }
}
