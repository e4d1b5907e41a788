using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Provides basic information for accessing a remote system.
    /// </summary>
    public sealed class SimpleRemoteSystemAccessInformation : IRemoteSystemAccessInformation
    {
        /// <summary>
        /// Returns a remote system access information instance for the local system device.
        /// </summary>
        public static SimpleRemoteSystemAccessInformation LocalSystem { get; } =
            new SimpleRemoteSystemAccessInformation("localhost");

        /// <summary>
        /// Constructs a new instance with the specified system address.
        /// </summary>
        /// <param name="address">The address of the remote system.</param>
        public SimpleRemoteSystemAccessInformation(string address)
            : this(EnumerableHelper.ToEnumerable(address))
        {
        }

        /// <summary>
        /// Constructs a new instance with the specified system addresses.
        /// </summary>
        /// <param name="addresses">The addresses of the remote system.</param>
        public SimpleRemoteSystemAccessInformation(IEnumerable<string> addresses)
            : this(addresses, "admin", string.Empty, RemoteSystemAccessIdentifier.NoSystem)
        {
        }

        /// <summary>
        /// Constructs a new instance with the specified system address and credentials.
        /// </summary>
        /// <param name="addresses">The addresses of the remote system.</param>
        /// <param name="userName">The user name for logging on to the remote system.</param>
        /// <param name="password">The password for logging on to the remote system.</param>
        /// <param name="identifier">Unique identifier used to uniquely refer to the temporary data file location.</param>
        public SimpleRemoteSystemAccessInformation(IEnumerable<string> addresses, string userName, string password, RemoteSystemAccessIdentifier identifier)
        {
            // The addresses are copied to a list once, so a lazy sequence is enumerated only here
            // and later changes to the source are not seen.
            this.Addresses = addresses.ToList();
            this.UserName = userName;
            // Password is the only settable member, so it can be replaced after construction while
            // the addresses, user name and identifier stay fixed.
            this.Password = password;
            this.Identifier = identifier;
        }

        /// <summary>
        /// Constructs a new instance with the specified system address and credentials.
        /// </summary>
        /// <param name="address">The address of the remote system.</param>
        /// <param name="userName">The user name for logging on to the remote system.</param>
        /// <param name="password">The password for logging on to the remote system.</param>
        /// <param name="identifier">Unique identifier used to uniquely refer to the temporary data file location.</param>
        public SimpleRemoteSystemAccessInformation(string address, string userName, string password, RemoteSystemAccessIdentifier identifier)
            : this(address.ToEnumerable(), userName, password, identifier)
        {
        }

        /// <summary>
        /// Gets the addresses of the remote system.
        /// </summary>
        public IEnumerable<string> Addresses { get; }

        /// <summary>
        /// Gets the user name for logging on to the remote system.
        /// </summary>
        public string UserName { get; }

        /// <summary>
        /// Gets or sets the password for logging on to the remote system.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Returns the identofier used to uniquely refer to the temporary data file location.
        /// </summary>
        public RemoteSystemAccessIdentifier Identifier { get; }
    }
}
