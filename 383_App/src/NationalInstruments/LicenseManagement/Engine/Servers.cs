// Stand-in for the licensing engine's side of the network licence servers, which no part holds: only the members the
// tree calls. A licence server is not rebuilt: every server refuses. It gives no administrator details, answers no
// query and checks nothing out or in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.LicenseManagement.Engine
{
    /// <summary>A licence server's address: a host name and an optional port.</summary>
    internal sealed class ServerIdentifier : IEquatable<ServerIdentifier>
    {
        private ServerIdentifier(string name, int port)
        {
            Name = name;
            Port = port;
        }

        public string Name { get; }

        /// <summary>The port, or 0 for the default one.</summary>
        public int Port { get; }

        public string DisplayName => Port == 0 ? Name : Name + ":" + Port.ToString(CultureInfo.InvariantCulture);

        /// <summary>Reads "host" or "host:port"; null when the text is no host name or the port no port number.</summary>
        public static ServerIdentifier TryCreate(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            string[] parts = text.Trim().Split(':');
            int port = 0;
            if (parts.Length > 2 || Uri.CheckHostName(parts[0]) == UriHostNameType.Unknown
                || (parts.Length == 2 && (!int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out port) || port < 1 || port > 65535)))
            {
                return null;
            }

            return new ServerIdentifier(parts[0], port);
        }

        public static bool operator ==(ServerIdentifier left, ServerIdentifier right) => ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));

        public static bool operator !=(ServerIdentifier left, ServerIdentifier right) => !(left == right);

        public bool Equals(ServerIdentifier other) => !ReferenceEquals(other, null) && StringComparer.OrdinalIgnoreCase.Equals(Name, other.Name) && Port == other.Port;

        public override bool Equals(object obj) => Equals(obj as ServerIdentifier);

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Name) ^ Port;

        public override string ToString() => DisplayName;
    }

    /// <summary>A network licence server. It refuses: no details, no answers, no checkouts.</summary>
    internal sealed class Server : IDisposable
    {
        private readonly HashSet<string> blockedPackages = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private IEnumerable<string> names = Enumerable.Empty<string>();

        public Server(ServerIdentifier id)
        {
            Id = id;
        }

        /// <summary>Raised when a server's administrator details change; a server that never answers never raises it.</summary>
        public static event EventHandler<ServerAdminArgs> ServerAdminInfoChanged;

        public ServerIdentifier Id { get; }

        public IEnumerable<string> GetNames() => names;

        public void SetNames(IEnumerable<string> serverNames)
        {
            names = serverNames.ToList();
        }

        /// <summary>The administrator's details, or null: the server has given none.</summary>
        public AdminInfo GetAdminInfo() => null;

        public string GetDetail() => null;

        /// <summary>The packages this computer doesn't check out from the server.</summary>
        public IEnumerable<string> GetBlockedPackages() => blockedPackages;

        public void BlockPackage(string packageName)
        {
            blockedPackages.Add(packageName ?? throw new ArgumentNullException(nameof(packageName)));
        }

        public void UnblockPackage(string packageName)
        {
            blockedPackages.Remove(packageName ?? throw new ArgumentNullException(nameof(packageName)));
        }

        /// <summary>Asks the server for its details; it doesn't answer, so nothing changes.</summary>
        public Task TryRefresh(bool loadExtraServerMetadata, bool forceExtraServerMetadataLoad)
        {
            return Task.FromResult(false);
        }

        /// <summary>The server answers no query.</summary>
        public QueryResult SendQuery(object query, TimeSpan timeout) => QueryResult.Failure;

        /// <summary>Nothing was checked out from the server, so there is nothing to check in.</summary>
        public void Checkin(Component component)
        {
        }

        public void Checkin(Component component, string clientId)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The network licence servers this computer uses.</summary>
    internal sealed class ServerList : IEnumerable<Server>, IDisposable
    {
        private readonly List<Server> servers = new List<Server>();

        /// <summary>Raised when servers are added to a list.</summary>
        public static event EventHandler<ServerListChangedArgs> NetworkServersChanged;

        /// <summary>Adds each valid server of the separated list that isn't listed yet.</summary>
        public void AddRange(string serverNames, bool isRunningOnLicensingServer)
        {
            List<Server> added = LicensingEngine.SplitServerList(serverNames)
                .Select(ServerIdentifier.TryCreate)
                .Where(x => x != null && servers.All(s => s.Id != x))
                .Distinct()
                .Select(x => new Server(x))
                .ToList();
            servers.AddRange(added);
            NetworkServersChanged?.Invoke(this, new ServerListChangedArgs(added));
        }

        /// <summary>Whether a server has answered; none does.</summary>
        public bool IsServerAvailable(int maxServersToSetOnline) => false;

        public IEnumerator<Server> GetEnumerator() => servers.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            servers.ForEach(x => x.Dispose());
            servers.Clear();
        }
    }

    internal sealed class ServerAdminArgs : EventArgs
    {
        private readonly Server server;

        public ServerAdminArgs(Server server)
        {
            this.server = server;
        }

        public Server GetServer() => server;
    }

    internal sealed class ServerListChangedArgs : EventArgs
    {
        private readonly IEnumerable<Server> servers;

        public ServerListChangedArgs(IEnumerable<Server> servers)
        {
            this.servers = servers;
        }

        public IEnumerable<Server> GetServers() => servers;
    }

    /// <summary>Asks a server for the value of a volume licence policy.</summary>
    internal sealed class VlaPolicyQuery
    {
        public RequestData Request { get; set; }

        public ResponseData Response { get; set; }

        internal sealed class RequestData
        {
            public RequestData(string policyGuid, int clientPolicyVersion)
            {
                PolicyGuid = policyGuid;
                ClientPolicyVersion = clientPolicyVersion;
            }

            public string PolicyGuid { get; }

            public int ClientPolicyVersion { get; }
        }

        internal sealed class ResponseData
        {
            public int? ServerVersion { get; set; }

            public int? ResultInt { get; set; }

            public string ResultString { get; set; }
        }
    }

    /// <summary>Asks a server whether the update service may run for a user on a computer.</summary>
    internal sealed class UpdateServiceQuery
    {
        public RequestData Request { get; set; }

        public ResponseData Response { get; set; }

        internal sealed class RequestData
        {
            public RequestData(string username, string computerName)
            {
                Username = username;
                ComputerName = computerName;
            }

            public string Username { get; }

            public string ComputerName { get; }
        }

        internal sealed class ResponseData
        {
            public bool PartiallyOrFullyDisabled { get; set; }

            public bool AllowShowInfo { get; set; }

            public bool AllowCriticalDownload { get; set; }
        }
    }

    /// <summary>Asks a server for what it says about itself.</summary>
    internal sealed class QueryGetServerInfo
    {
        public RequestData Request { get; set; }

        public ResponseData Response { get; set; }

        internal sealed class RequestData
        {
            public RequestData(int attribute)
            {
                Attribute = attribute;
            }

            public int Attribute { get; }
        }

        internal sealed class ResponseData
        {
            public string ServerInfo { get; set; }
        }
    }
}
