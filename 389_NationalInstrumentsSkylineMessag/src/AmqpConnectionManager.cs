using RabbitMQ.Client;
using RabbitMQ.Client.Exceptions;
using System;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Threading;
namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Object that holds the single AMQP connection and has methods for manipulating it
    /// </summary>
    public class AmqpConnectionManager : IDisposable
    {
        /// <summary>
        /// Instance of singleton manager
        /// </summary>
        public static AmqpConnectionManager Instance
        {
            get { return LazyInstance.Value; }
        }

        private const string DefaultVirtualHost = "/";
        private readonly ConnectionFactory _factory;
        private static readonly object ConnectionLock = new Object();
        private static X509Certificate2 _certificate;
        private IConnection _connection;
        private bool _exchangeInitialized;

        /// <summary>
        /// Retrieves connection parameters from configuration by default
        /// </summary>
        public AmqpConnectionManager() : this(AmqpConfigurationManager.GetConfiguration())
        {
        }
        int _msecsToWaitForConnection = 240000;   // 4 minutes

        /// <summary>
        /// Instance with explicity connection parameters
        /// </summary>
        public AmqpConnectionManager(AmqpConfiguration config)
        {
            HostName = config.Host;
            ExchangeName = config.ExchangeName;
	 
            _factory = new ConnectionFactory
            {
                HostName = config.Host,
                UserName = config.User,
                Password = config.Password,
                AutomaticRecoveryEnabled = true,
                RequestedHeartbeat = TimeSpan.FromSeconds(270),
                VirtualHost = config.VirtualHost ?? DefaultVirtualHost,
            };
            // Port 0 means unset and keeps the client's default port.
            if (config.Port != 0)
            {
                _factory.Port = config.Port;
            }
            if (config.UseTls)
            {
                _factory.Ssl.Enabled = true;
                _factory.Ssl.Version = SslProtocols.Tls12;
                _factory.Ssl.CertificateValidationCallback += ValidateServerCertificate;
                _factory.Ssl.ServerName = config.TlsServerName;

                if (!string.IsNullOrEmpty(config.CertPath))
                {
                    string basePath = Path.Combine(SkylinePathConstants.ApplicationDataDirectory, "Certificates");

                    var certPath = Path.Combine(basePath, config.CertPath);
                    if (File.Exists(certPath))
                    {
                        try
                        {
                            // The field is static, so one certificate is shared by every instance
                            // and by the static validation callback. A load failure only logs and
                            // keeps the previous value.
                            _certificate = new X509Certificate2(certPath);
                        }
                        catch (CryptographicException ex)
                        {
                            Console.WriteLine("Invalid certificate: " + certPath);
                            Console.WriteLine(ex.Message ?? "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Current broker hostname
        /// </summary>
        public string HostName
        {
            get;
            private set;
        }

        /// <summary>
        /// Exchange name used by all messaging clients
        /// </summary>
        public string ExchangeName
        {
            get;
            private set;
        }

        /// <summary>
        /// WARNING: Only modify this if you're in working in a known environment where the default timeout is insufficient.
        /// Must be adjusted prior to the first attempt to establish a connection to RabbitMQ
        /// </summary>
        [Obsolete("WARNING: Only modify this if you're in working in a known environment where the default timeout is insufficient." +
                  "Must be adjusted prior to the first attempt to establish a connection to RabbitMQ")]
        public int MsecsToWaitForConnection
        {
            get { return _msecsToWaitForConnection; }
            set { _msecsToWaitForConnection = value; }
        }


        /// <summary>
        /// Signals that the broker is unreachable
        /// </summary>
        public event EventHandler BrokerUnreachable;

        private void OnBrokerUnreachable()
        {
            BrokerUnreachable?.Invoke(this, EventArgs.Empty);
        }

        private IConnection Connection
        {
            get { return _connection; }
        }
        /// <summary>
        ///  Create a connection, Retrying if the broker is unavailable
        /// </summary>
        /// <remarks>
        /// Use millisecondsTimeout = -1 to block infinitely until the broker is available.
        /// it's better to use the local message queue for disconnected scenarios.
        /// </remarks>
        /// <returns>An open connection to the broker</returns>
        private IConnection CreateConnection(int millisecondsTimeout)
        {
            int t0 = Environment.TickCount;
            Exception lastException;

            do
            {
                try
                {
                    return _factory.CreateConnection();
                }
                catch (BrokerUnreachableException ex)
                {
                    lastException = ex;
                    // Raised on the calling thread for every failed attempt, before the wait, so
                    // handlers may run hundreds of times, or without end for -1.
                    OnBrokerUnreachable();
                    // Waits 250 ms between attempts, or the timeout itself when that is shorter,
                    // so a 100 ms timeout sleeps 100 ms once. With the default 240000 ms that is
                    // at most about 960 waits.
                    Thread.Sleep(millisecondsTimeout < 0 ? 250 : Math.Min(250, millisecondsTimeout));
                }
                catch (ConnectFailureException ex)
                {
                    throw new SkylineException("Connect Failure", ex);
                }
                catch (PossibleAuthenticationFailureException ex)
                {
                    throw new SkylineException("Possible Authentication Failure", ex);
                }

            } while (millisecondsTimeout == -1 || Environment.TickCount - t0 < millisecondsTimeout);

            // Reached only after the timeout. lastException is always set here because only the
            // unreachable case continues the loop.
            throw new SkylineException("Could not connect to RabbitMQ broker", lastException);
        }

        /// <summary>
        /// Open a connection to the AMQP server. 
        /// </summary>
        /// <remarks>
        /// If already established, it is a no-op.
        /// RabbitMQ.Client will not return an established connection that has since died.
        /// </remarks>
        public void OpenConnection(int millisecondsTimeout)
        {
            // Creation runs inside the lock, so concurrent callers share one connection and wait
            // while it retries, up to the timeout.
            lock (ConnectionLock)
            {
                if (_connection == null)
                    _connection = CreateConnection(millisecondsTimeout);
            }

            // A connection that has died stays stored here. Only CloseConnection clears it, so
            // that a later open builds a new one.
            if (!_connection.IsOpen)
                throw new SkylineException("Connection has been closed");
        }

        /// <summary>
        /// Closes the active connections
        /// </summary>
        public void CloseConnection()
        {
            lock (ConnectionLock)
            {
                if (_connection != null)
                {
                    if (_connection.IsOpen)
                        _connection.Close();
                    _connection.Dispose();
                    // Null lets the next OpenConnection create a fresh connection.
                    _connection = null;
                }
            }
        }

        /// <summary>
        /// Create a channel in the current AMQP connection
        /// </summary>
        public IModel CreateChannel()
        {
            try
            {
                // Ensure we're connected
                OpenConnection(_msecsToWaitForConnection);
                var result = Connection.CreateModel();

                //Make sure the exchange is declared:
                if (!_exchangeInitialized)
                {
                    // Declared durable so it survives broker restarts. CloseConnection does not
                    // clear the flag, so later connections skip the declaration.
                    result.ExchangeDeclare(ExchangeName, ExchangeType.Topic, true);
                    _exchangeInitialized = true;
                }
               

                return result;
            }
            catch (ChannelAllocationException ex)
            {
                throw new SkylineException("Channel Allocation", ex);
            }
            catch (OperationInterruptedException ex)
            {
                throw new SkylineException("Socket Closed", ex);
            }
        }

        private static bool ValidateServerCertificate(
                                    object sender,
                                    X509Certificate certificate,
                                    X509Chain chain,
                                    SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;

            // Accepts only chain errors, and only when the server presents the certificate loaded
            // from CertPath. X509Certificate.Equals compares issuer and serial number. Name
            // mismatches are still rejected, and so is every chain error when no certificate was
            // loaded.
            if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors && certificate != null && certificate.Equals(_certificate))
            {
                //Allow self-signed certs
                return true;
            }
            Console.WriteLine($"Certificate error: {sslPolicyErrors}");

            return false;
        }


        /// <summary>
        /// Built on first access to Instance. Lazy's default mode runs the factory once, even with
        /// concurrent callers.
        /// </summary>
        private static readonly Lazy<AmqpConnectionManager> LazyInstance = new Lazy<AmqpConnectionManager>(
                                  () => { return new AmqpConnectionManager(); }
                              );

        public static void Shutdown()
        {
            // Reading Value creates the instance, and reads configuration, if nothing has used
            // Instance yet.
            LazyInstance?.Value.CloseConnection();
        }

        #region IDisposable Members

        /// <summary>
        /// IDisposable implementation
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Internal dispose to centralize IDisposable implementation in one place.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseConnection();
            }
        }
        #endregion
    }
}
