/*
 * Holds a system's host name, IP address, user name and password, given directly or read from a
 * RegisterMinionData, and turns them back into a RegisterMinionData for a registration request.
 * The setters are private, so the values set at construction never change afterward.
 */
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// The address and login of a system to register or ask about.
    /// </summary>
    public class SystemCredentials
    {
        public SystemCredentials(string hostName, string ipAddress, string userName, string password)
        {
            HostName = hostName;
            IpAddress = ipAddress;
            UserName = userName;
            Password = password;
        }

        /// <summary>
        /// Passes the data's four fields to the public constructor in the same order; a null data
        /// throws before any property is set.
        /// </summary>
        internal SystemCredentials(RegisterMinionData data)
            : this(data.Hostname, data.IpAddress, data.Username, data.Password)
        {
        }

        public string HostName { get; private set; }

        public string IpAddress { get; private set; }

        public string UserName { get; private set; }

        public string Password { get; private set; }

        internal RegisterMinionData CreateRegisterMinionData()
        {
            // Each call builds a new object, so changes made to it never reach these properties.
            return new RegisterMinionData { Hostname = HostName, IpAddress = IpAddress, Username = UserName, Password = Password };
        }
    }
}
