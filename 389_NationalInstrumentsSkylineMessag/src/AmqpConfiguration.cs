/*
 * Wraps one deserialized SkylineConfiguration and exposes its connection fields as read/write
 * properties that pass straight through to it, so a change made here changes the wrapped object
 * itself. It also records which file, if any, the configuration was read from. The file-based
 * constructor requires a non-null file name, while the other constructor leaves it null.
 */
using System;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.MessageObjects;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Wrapper allowing dictionary-type lookups of configurations by Id.
    /// </summary>
    public class AmqpConfiguration
    {
        /// <summary>
        /// Lowercase id that the manager's fallback looks up first. A configuration built from
        /// environment variables is also stored under this key.
        /// </summary>
        public const string SkylineLocalConfigurationId = "skyline_localhost";
        /// <summary>
        /// Second fallback id, tried only when no skyline_localhost entry was loaded.
        /// </summary>
        public const string SkylineMasterConfigurationId = "skyline_master";

        /// <summary>
        /// Never null once constructed, because both constructors throw ArgumentNullException
        /// otherwise. Every property below reads and writes this object directly, so the wrapper
        /// keeps no copy of its own.
        /// </summary>
        private readonly SkylineConfiguration _configuration;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AmqpConfiguration(string fileName, SkylineConfiguration configuration)
        {
            FileName = fileName ?? throw new ArgumentNullException(nameof(fileName));
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        /// <summary>
        /// Constructor for configurations created from environment variables.
        /// </summary>
        public AmqpConfiguration(SkylineConfiguration configuration)
        {
            // A null FileName marks a configuration with no file behind it, and the manager's Save
            // returns false when it reaches one.
            FileName = null;
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public string FileName { get; private set; }
        public string Id {
            get => _configuration.Id;
            set => _configuration.Id = value;
        }
        public string DisplayName {
            get => _configuration.DisplayName;
            set => _configuration.DisplayName = value;
        }
        public string ExchangeName {
            get => _configuration.ExchangeName;
            set => _configuration.ExchangeName = value;
        }
        public string Host {
            get => _configuration.Host;
            set => _configuration.Host = value;
        }
        public int Port {
            get => _configuration.Port;
            set => _configuration.Port = value;
        }
        public string User {
            get => _configuration.User;
            set => _configuration.User = value;
        }
        public string Password {
            get => _configuration.Password;
            set => _configuration.Password = value;
        }
        public bool UseTls {
            get => _configuration.UseTls;
            set => _configuration.UseTls = value;
        }
        public string VirtualHost
        {
            get => _configuration.VirtualHost;
            set => _configuration.VirtualHost = value;
        }
        public string TlsServerName {
            get => _configuration.TlsServerName;
            set => _configuration.TlsServerName = value;
        }
        public string CertPath {
            get => _configuration.CertPath;
            set => _configuration.CertPath = value;
        }
    }
}
