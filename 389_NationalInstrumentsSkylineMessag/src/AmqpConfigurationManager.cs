/*
 * Loads AMQP connection configurations once per process and hands out the one selected by id, with
 * a fixed fallback order. On first use, ReadConfigurations gathers a configuration from
 * environment variables, then adds one per JSON file from a platform-named configuration
 * directory, keyed by lowercased Id. The constructor then resolves the default configuration from
 * that dictionary. The manager lives in static state: Initialize creates it once and rejects a
 * later different id, the Instance property creates it with a null id if nothing was initialized,
 * and Reset clears it so the next access reloads everything.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.MessageObjects;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Optional public static "front end" utilizing the private AmqpConfigurationManager instance
    /// and allowing reinitialization after creation.
    /// </summary>
    public class AmqpConfigurationManager
    {
        /// <summary>
        /// Windows and other platforms look in differently named subdirectories, both under the
        /// base configuration directory and under the application directory.
        /// </summary>
        public static readonly string SkylineConfigurationsDirectoryName = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "SkylineConfigurations" : "amqp_config";

        private const string EnvironmentDisplayName = "Local";
        // well-known path for SystemLink's own Linux base image
        private const string TemporaryCertificateDirectory = "/run/systemlink/certs";
        /// <summary>
        /// On non-Windows platforms, certificate contents passed through the environment are
        /// written to this path, replacing any file already there.
        /// </summary>
        private const string TemporaryCertificatePath = TemporaryCertificateDirectory + "/amqp.crt";

        private static AmqpConfigurationManager _instance;
        /// <summary>
        /// Holds the id from the successful initialization so later Initialize calls can be
        /// compared against it; both fields are static, so every caller in the process shares one
        /// manager.
        /// </summary>
        private static string _id;

        /// <summary>
        /// Keys are lowercased configuration ids, and lookups lowercase the requested id to match,
        /// so "Skyline_Master" finds "skyline_master".
        /// </summary>
        private readonly Dictionary<string, AmqpConfiguration> _configurations;
        private readonly AmqpConfiguration _defaultConfiguration;

        private AmqpConfigurationManager(string id, bool enableFallbacks)
        {
            // The dictionary must be filled before the default configuration can be resolved from
            // it.
            _configurations = ReadConfigurations();
            _defaultConfiguration = InternalGetConfiguration(id, enableFallbacks);
        }

        /// <summary>
        /// Initialize the underlying _instance with a supplied id and enable fallbacks.
        /// Revisions are allowed if the id matches the previous initialization.
        /// </summary>
        /// <param name="id">Id of the AmqpCongiruation to retrieve.</param>
        /// <param name="enableFallbacks">Whether to enable fallbacks.</param>
        public static void Initialize(string id, bool enableFallbacks)
        {
            if (_instance == null)
            {
                // If the constructor throws, _instance stays null and _id stays unset, so a later
                // call loads again from the environment and files as they are then.
                _instance = new AmqpConfigurationManager(id, enableFallbacks);
                _id = id; // cache this to compare on future initializations
            }
            else if (id != _id)
            {
                // A repeat call with the same id does nothing, even when enableFallbacks differs:
                // Initialize("a", false) followed by Initialize("a", true) keeps the first
                // manager, while Initialize("b", true) throws.
                throw new SkylineException($"Attempt to reinitialize Message Bus with multiple configurations: '{id}' != '{_id}'",
                    SkylineErrorCodes.MultipleInitializations);
            }
        }

        /// <summary>
        /// Reset the underlying instance.  Primarily used for unit test mocking.
        /// </summary>
        public static void Reset()
        {
            // Clearing both fields lets the next Initialize call or Instance access reread the
            // environment and the configuration directory.
            _instance = null;
            _id = null;
        }

        /// <summary>
        /// Return the underlying instance, initializing it with default if it was not previously initialized.
        /// </summary>
        private static AmqpConfigurationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    // A null id always resolves through Fallback, whatever enableFallbacks value
                    // is passed here.
                    Initialize(null, true);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Return the default configuration (initialized per the constructor).
        /// </summary>
        public static AmqpConfiguration GetConfiguration()
        {
            // Returns the configuration chosen when the instance was created; nothing is looked up
            // again.
            return Instance._defaultConfiguration;
        }

        /// <summary>
        /// Return the configuration given a specific Id.
        /// </summary>
        /// <param name="id">Id of the AmqpConfiguration to retrieve.</param>
        /// <param name="enableFallbacks">Whether to enable fallbacks.</param>
        public static AmqpConfiguration GetConfiguration(string id, bool enableFallbacks)
        {
            // Looks in the already loaded dictionary without rereading files, though this access
            // may first create the instance and throw from loading.
            return Instance.InternalGetConfiguration(id, enableFallbacks);
        }

        [SuppressMessage("Globalization", "CA1304:Specify CultureInfo", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        private AmqpConfiguration InternalGetConfiguration(string id, bool enableFallbacks)
        {
            // A null or empty id goes straight to Fallback and ignores enableFallbacks. Otherwise
            // the lowercased id is looked up, and only on a miss does enableFallbacks choose
            // between Fallback and an exception. Example: id "lab" missing with fallbacks enabled
            // returns skyline_localhost if loaded, else skyline_master, else throws.
            AmqpConfiguration configuration = null;
            if (string.IsNullOrEmpty(id))
            {
                if (!Fallback(out configuration))
                {
                    // This failure is raised without an error code, unlike the other lookup
                    // failures below.
                    throw new SkylineException("No Skyline configurations available.");
                }
                return configuration;
            }
            else if (!_configurations.TryGetValue(id.ToLower(), out configuration))
            {
                // get the matching configuration if it exists.
                if (enableFallbacks)
                {
                    if (!Fallback(out configuration))
                    {
                        throw new SkylineException(
                            $"Skyline Configuration with id '{id}' not found, and no fallback configurations available.",
                            SkylineErrorCodes.NoSkylineConfigurations);
                    }
                }
                else
                {
                    throw new SkylineException(
                        $"Skyline Configuration with id '{id}' not found, and fallback configurations were not enabled.",
                        SkylineErrorCodes.NoSkylineConfigurations);
                }
            }
            return configuration;
        }

        /// <summary>
        /// Returns false with a null out value when neither skyline_localhost nor skyline_master
        /// was loaded.
        /// </summary>
        private bool Fallback(out AmqpConfiguration selectedAmqpConfiguration)
        {
            // If the desired configuration cannot be found, first try any skyline_localhost configuration.
            if (!_configurations.TryGetValue(AmqpConfiguration.SkylineLocalConfigurationId, out selectedAmqpConfiguration))
            {
                // Failing that, try skyline_master
                // Failing that, fallback on any other configuration, but in the current implementation a
                // dictionary does not have a determinant order, so don't rely on undefined behavior.
                // This also means that we don't desire a generic fallback to the "first" loaded configuration.
                if (!_configurations.TryGetValue(AmqpConfiguration.SkylineMasterConfigurationId, out selectedAmqpConfiguration))
                {
                    return false;
                }
            }
            return true;
        }

        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        private Dictionary<string, AmqpConfiguration> ReadConfigurationFromEnvironment()
        {
            var configurations = new Dictionary<string, AmqpConfiguration>();

            // check if SystemLink has injected an environment configuration
            var host = Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Host);
            // Host acts as the switch for the environment source: without it, no other variable is
            // read and an empty dictionary is returned.
            if (host == null)
            {
                return configurations;
            }
            var port = Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Port);
            var exchange = Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Exchange);
            var user = Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.User);
            var password = Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Password);

            var certificate = Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Certificate);
            var givenCertificatePath = Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.CertificatePath);
            // Port, exchange, user and password are all required. If any of them is missing, the
            // environment contributes nothing and no error is raised. The two certificate values
            // are optional.
            if (port == null || exchange == null || user == null || password == null)
            {
                return configurations;
            }
            // We could simply pass a TLS certificate directly. However RabbitMQ.Client does not support this on Windows, so we
            // need to write the contents out to a file. This would also require explicit cleanup, so we only support a path here
            // for more generality (like SystemLink PKI injection), while still accommodating any passed-in certificate string.
            string certPath = null;
            // An explicit certificate path takes precedence over certificate contents when both
            // are set.
            if (!string.IsNullOrEmpty(givenCertificatePath))
            {
                certPath = givenCertificatePath;
            }
            else if (!string.IsNullOrEmpty(certificate))
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    // On Windows, certificate contents given without a path stop loading with this
                    // exception instead of being skipped.
                    throw new PlatformNotSupportedException("Passing a TLS certificate via the environment is not supported on Windows");
                }
                Directory.CreateDirectory(TemporaryCertificateDirectory);
                File.WriteAllText(TemporaryCertificatePath, certificate);
                certPath = TemporaryCertificatePath;
            }
            // TLS is turned on exactly when a certificate path was found, and the host doubles as
            // the TLS server name. With host "broker" and a path, UseTls is true and TlsServerName
            // is "broker"; without a path, they are false and null. VirtualHost is left unset.
            var configuration = new SkylineConfiguration
            {
                Host = host,
                ExchangeName = exchange,
                User = user,
                Password = password,
                CertPath = certPath,
                UseTls = certPath != null,
                TlsServerName = certPath != null ? host : null,
                DisplayName = EnvironmentDisplayName,
                ConnectionType = SkylineConnectionType.Local
            };
            try
            {
                // A port of "5671" becomes 5671, while "abc" raises a FormatException that is
                // wrapped as FailedToParse below.
                configuration.Port = int.Parse(port);
            }
            catch (FormatException e)
            {
                throw new SkylineException($"Invalid AMQP port from environment: {port}", SkylineErrorCodes.FailedToParse, e);
            }
            // Stored under skyline_localhost, so it is the first fallback choice, and any JSON
            // file with that id later collides with it as a duplicate.
            configurations[AmqpConfiguration.SkylineLocalConfigurationId] = new AmqpConfiguration(configuration);
            return configurations;
        }

        [SuppressMessage("Globalization", "CA1304:Specify CultureInfo", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        private Dictionary<string, AmqpConfiguration> ReadConfigurations()
        {
            // The environment configuration is read first, and file-based configurations are added
            // into the same dictionary.
            var configurations = ReadConfigurationFromEnvironment();
            var directoryName = Path.Combine(SkylinePathConstants.BaseConfigurationDirectory, SkylineConfigurationsDirectoryName);
            // The base configuration directory is tried first, then the application directory;
            // only the first one that exists is read.
            if (!Directory.Exists(directoryName))
            {
                var baseConfigurationsPath = directoryName;
                directoryName = Path.Combine(SkylinePathConstants.ApplicationDirectory, SkylineConfigurationsDirectoryName);
                if (!Directory.Exists(directoryName))
                {
                    // Use configuration from the environment if we have one
                    if (configurations.Any())
                    {
                        // When neither directory exists, an environment configuration alone is
                        // enough. Without one, the error names both paths that were tried.
                        return configurations;
                    }
                    throw new SkylineException(
                        string.Format(CultureInfo.InvariantCulture, "Skyline Configuration directory not found: {0} or {1}, and no configuration found in the environment.",
                        baseConfigurationsPath, directoryName),
                        SkylineErrorCodes.ConfigDirectoryNotFound);
                }
            }

            string[] filenames;
            try
            {
                // Only *.json files directly in the directory are read; subdirectories are not
                // searched.
                filenames = Directory.GetFiles(directoryName, "*.json");
            }
            catch (UnauthorizedAccessException e)
            {
                throw new SkylineException(string.Format(CultureInfo.InvariantCulture,
                    "Unauthorized Access Exception while accessing path {0}.", directoryName),
                    SkylineErrorCodes.InsufficientPrivileges, e);
            }
            catch (DirectoryNotFoundException e)
            {
                throw new SkylineException(
                    string.Format(CultureInfo.InvariantCulture, "Directory Not Found Exception while accessing path {0}", directoryName),
                    SkylineErrorCodes.ConfigDirectoryNotFound, e);
            }
            // Read configs into objects
            foreach (var filename in filenames)
            {
                // A single unreadable, malformed or conflicting file aborts the whole load with an
                // exception; no file is skipped.
                try
                {
                    var fi = new FileInfo(filename);
                    var configJson = File.ReadAllText(fi.FullName);
                    try
                    {
                        var skylineConfiguration = JsonConvert.DeserializeObject<SkylineConfiguration>(configJson);
                        // JSON text "null" deserializes to a null object, so it is reported the
                        // same way as malformed JSON.
                        if (skylineConfiguration == null)
                        {
                            throw new SkylineException("Invalid Skyline Configuration: " + filename, SkylineErrorCodes.FailedToParse);
                        }
                        try
                        {
                            // A null Id surfaces as a NullReferenceException from ToLower. The
                            // filtered handler below is checked before the ArgumentException
                            // handler, so neither this case nor the ArgumentNullException subtype
                            // is reported as a duplicate.
                            var amqpConfiguration = new AmqpConfiguration(filename, skylineConfiguration);
                            // Add throws on an existing key, which is how a duplicate id across
                            // files, or one clashing with the environment entry, is detected. Ids
                            // that differ only in case count as duplicates.
                            configurations.Add(amqpConfiguration.Id.ToLower(), amqpConfiguration);
                        }
                        catch (Exception e) when (e is ArgumentNullException || e is NullReferenceException)
                        {
                            throw new SkylineException("Null Skyline Configuration Id in '" + filename + "'",
                                SkylineErrorCodes.FailedToParse, e);
                        }
                        catch (ArgumentException e)
                        {
                            throw new SkylineException("Duplicate Skyline Configuration Id: " + skylineConfiguration.Id, SkylineErrorCodes.FailedToParse,
                                e);
                        }
                    }
                    catch (JsonException e)
                    {
                        throw new SkylineException("Invalid Skyline Configuration: " + filename,
                            SkylineErrorCodes.FailedToParse, e);
                    }
                }
                catch (IOException e)
                {
                    // Covers failures while reading the file contents.
                    throw new SkylineException("Unable to read Skyline Configuration: " + filename,
                        SkylineErrorCodes.IOError, e);
                }
            }
            // An existing directory with no JSON files still fails here, unless the environment
            // supplied a configuration.
            if (!configurations.Any())
            {
                throw new SkylineException(string.Format(CultureInfo.InvariantCulture, 
                    "No Skyline configurations found in directory: {0}", directoryName),
                    SkylineErrorCodes.NoSkylineConfigurations);
            }
            return configurations;
        }

        /// <summary>
        /// Save the current in-memory version of the configurations to file.
        /// </summary>
        public static bool Save()
        {
            // Save never creates the instance itself, so Initialize, GetConfiguration or another
            // access must have run first.
            if (_instance == null)
            {
                throw new SkylineException("No Skyline configurations loaded.", SkylineErrorCodes.NoSkylineConfigurations);
            }

            foreach (var configuration in _instance._configurations.Values)
            {
                var fi = configuration.FileName;
                // Writing stops at the first configuration without a file name, such as the
                // environment one, and returns false. Files written before it, in the dictionary's
                // enumeration order, stay written.
                if (fi == null)
                {
                    // can't save
                    return false;
                }
                // Each file receives the configuration it came from.
                var configJson = JsonConvert.SerializeObject(configuration, Formatting.Indented);
                try
                {
                    // Each file is overwritten whole with the indented JSON of the wrapper's
                    // public properties.
                    File.WriteAllText(fi, configJson);
                }
                catch (SecurityException)
                {
                    throw new SkylineException("Security Exception while saving file: " + fi + ".",
                        SkylineErrorCodes.InsufficientPrivileges);
                }
                catch (UnauthorizedAccessException)
                {
                    throw new SkylineException("Unauthorized Access Exception while saving file: " + fi + ".",
                        SkylineErrorCodes.InsufficientPrivileges);
                }
                catch (IOException)
                {
                    throw new SkylineException("IO Exception while saving file: " + fi + ".",
                        SkylineErrorCodes.IOError);
                }
            }
            // True only when every configuration had a file name and every write succeeded.
            return true;
        }
    }
}
