/*
 * Holds the system-wide SSL settings of the web server: whether SSL is on, the default SSL port,
 * and the certificate with its certificate and key paths. InitializeWithOS reads these from a
 * WebServerConfigModel, taking one virtual host as the SSL source. PushChangesIntoModel writes
 * them back as a single host named "SSL". While loading, the base Initializing flag is set, so the
 * DefaultSslPort setter records a bad port in DefaultSslPortValid instead of throwing. A handler
 * on the shared certificate list binds the certificate once one matching CertificateFilePath is
 * added.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.WebServerConfiguration
{
    public class SystemWebServerSettings : SharedWebServerSettings
    {
        public bool DefaultSslPortValid { get; set; } = true;

        #region Constructors
        /// <summary>
        /// Subscribes to the shared certificate list so that a certificate added after loading can
        /// still be matched to CertificateFilePath.
        /// </summary>
        public SystemWebServerSettings(ObservableCollection<Certificate> certificateList, IPortInputValidator portValidator)
            : base (certificateList, "System", portValidator)
            {
                CertificateList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CertificateListCollectionChanged);
            }
        #endregion

        #region Overrides

        /// <summary>
        /// A null certificate counts as valid only when SSL is off; both port flags must also be
        /// true.
        /// </summary>
        public override bool ConfigValuesAreValid()
        {
            return PortValid && DefaultSslPortValid && (
                    Certificate != null || !SSLEnabled);
        }

        #endregion

        /// <summary>
        /// Being true whenever HTTP is off means re-enabling HTTP is never blocked; only turning it
        /// off needs SSL with a certificate.
        /// </summary>
        public bool CanToggleHTTPEnabled
        {
            get
            {
                // They can turn off HTTP only if SSL is using a valid certificate
                // (Null certificate is valid if SSL is off)
                return !IsHTTPEnabled || ((SSLEnabled) && (Certificate != null));
            }
        }

        public bool SSLEnabled { get; set; }

        private int _defaultSslPort = 3581;
        /// <summary>
        /// Setting the current value skips both checks and just resets DefaultSslPortValid to true.
        /// A new value is checked first with IsPortValid, then for a conflict. On failure the old
        /// port is kept, the flag becomes false, and the exception is thrown only outside
        /// initialization. For example, with the port at 3581, a rejected value during
        /// InitializeWithOS leaves 3581 with the flag false.
        /// </summary>
        public int DefaultSslPort
        {
            get { return _defaultSslPort; }
            set
            {
                if (value != _defaultSslPort)
                {
                    if (!_PortValidator.IsPortValid(value))
                    {
                        DefaultSslPortValid = false;
                        if (!Initializing)
                        {
                            throw new VirtualHostPortOutOfRangeException();
                        }
                        return;
                    }
                    else if (_PortValidator.DoesPortConflict(value, this))
                    {
                        DefaultSslPortValid = false;
                        if (!Initializing)
                        {
                            throw new VirtualHostPortAlreadyInUseException();
                        }
                        return;
                    }
                    else
                    {
                        _defaultSslPort = value;
                    }
                }
                DefaultSslPortValid = true;
            }
        }

        public bool IsLinuxRT { get; set; }

        public bool CanToggleSSLEnabled
        {
            get
            {
                // Disable the SSL checkbox if it is already enabled and HTTP is not enabled, or if it is Linux RT
                return (SSLInstalled && (!SSLEnabled || IsHTTPEnabled) && !IsLinuxRT);
            }
        }

        /// <summary>
        /// Acts only on Add events, and only while a configured path exists but no certificate is
        /// bound yet. The found certificate is non-null, so the setter cannot throw
        /// CertificateRequiredException.
        /// </summary>
        private void CertificateListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (!String.IsNullOrEmpty(CertificateFilePath))
            {
                if (this.Certificate == null)
                {
                    if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                    {
                        // If CertificateListCollectionChanged is called with a null CertificateFilePath do not try to look for it
                        Certificate cert = Certificate.FindCertificate(CertificateList, CertificateFilePath);
                        if (cert != null)
                        {
                            Initializing = true;
                            this.Certificate = cert;
                            Initializing = false;
                        }
                    }
                }
            }
        }

        #region Controller stuff

        /// <summary>
        /// Runs base.Initialize first, then keeps Initializing set until the end so that port
        /// problems from the file only clear DefaultSslPortValid.
        /// </summary>
        public void InitializeWithOS(WebServerConfigModel model, string targetOS)
        {
            base.Initialize(model);

            Initializing = true;

            this.IsEnabled = true;

            // This is a case-sensitive substring test; any target containing "Linux" counts as
            // Linux RT and makes CanToggleSSLEnabled false.
            if (targetOS.Contains("Linux"))
            {
                IsLinuxRT = true;
            }

            WebServerConfigVirtualHost masterHost = null;

            // find the default ssl config
            if (model.VirtualHost != null && model.VirtualHost.Length > 0)
            {
                // A host named "SSL" wins. Failing that, the first host with SSL enabled is used,
                // in array order. Hosts not named "SSL" are expected to have a non-null SSL element.
                foreach (WebServerConfigVirtualHost host in model.VirtualHost)
                {
                    if (host.HostName == "SSL")
                    {
                        masterHost = host;
                        break;
                    }
                }

                if (masterHost == null)
                {
                    // Over-ride with default master host if it exists
                    foreach (WebServerConfigVirtualHost host in model.VirtualHost)
                    {
                        if (host.SSL.Enabled)
                        {
                            masterHost = host;
                            break;
                        }
                    }
                }
            }

            // load the values from the system virtual host.
            if (masterHost != null)
            {
                // SSLEnabled is set before the certificate, and the certificate is assigned only
                // when found, so a missing file never triggers CertificateRequiredException here.
                SSLEnabled = masterHost.SSL != null && masterHost.SSL.Enabled;
                DefaultSslPort = masterHost.HostPort;
                if (masterHost.SSL != null && masterHost.SSL.Certificate != null)
                {
                    // The path is kept even without a match, so CertificateListCollectionChanged
                    // can bind it later.
                    CertificateFilePath = masterHost.SSL.Certificate.Path;
                    Certificate cert = Certificate.FindCertificate(CertificateList, masterHost.SSL.Certificate.Path);
                    if (cert != null)
                    {
                        Certificate = cert;
                    }
                }
            }
            else
            {
                SSLEnabled = false;
                // With no usable host, SSL is off and the port is 443 for Linux, VxWorks or
                // PharLap targets, 3581 otherwise; a conflict only marks the port invalid.
                if (targetOS.Contains("Linux") || targetOS.Contains("VxWorks") || targetOS.Contains("PharLap"))
                {
                    DefaultSslPort = 443;
                }
                else
                {
                    DefaultSslPort = 3581;
                }
            }

            Initializing = false;
        }

        private Certificate _certificate;
        /// <summary>
        /// Assigning null with SSL on stores the null, then throws. Reassigning the held instance
        /// changes nothing. A new certificate copies its paths, while null with SSL off keeps the
        /// old paths.
        /// </summary>
        public Certificate Certificate
        {
            set
            {
                if (SSLEnabled && value == null)
                {
                    _certificate = value;
                    throw new CertificateRequiredException();
                }

                if (!ReferenceEquals(value, _certificate))
                {
                    _certificate = value;
                    if (_certificate != null)
                    {
                        CertificateFilePath = _certificate.CertificatePath;
                        CertificateKeyFilePath = _certificate.KeyPath;
                    }
                }
            }
            get
            {
                return _certificate;
            }
        }

        // This is the path in the configuration file, probably not a valid UNC path
        // which will point to a valid certificate.
        public string CertificateFilePath { get; set; }

        // Similar to above, the expected private key path
        public string CertificateKeyFilePath { get; set; }

        /// <summary>
        /// Replaces the whole VirtualHost array with one "SSL" host on "*", dropping any other
        /// hosts; InitializeWithOS picks this host first by name.
        /// </summary>
        public override void PushChangesIntoModel(WebServerConfigModel model)
        {
            base.PushChangesIntoModel(model);
            model.VirtualHost = new WebServerConfigVirtualHost[1];
            // With SSL off, the entry has no SSL element and sets RemoveSpecified so that
            // XmlSerializer writes Remove="true".
            if (SSLEnabled)
            {
                model.VirtualHost[0] = new WebServerConfigVirtualHost
                {
                    HostPort = DefaultSslPort,
                    HostIP = "*",
                    HostName = "SSL",
                    SSL = new WebServerConfigVirtualHostSSL
                    {
                        Enabled = SSLEnabled,
                        Certificate = new WebServerConfigVirtualHostSSLCertificate
                        {
                            Path = CertificateFilePath
                        },
                        CertificateKey = new WebServerConfigVirtualHostSSLCertificateKey
                        {
                            Path = CertificateKeyFilePath
                        }
                    },
                };
            }
            else
            {
                // write config file with SSL disabled
                model.VirtualHost[0] = new WebServerConfigVirtualHost
                {
                    HostPort = DefaultSslPort,
                    HostIP = "*",
                    HostName = "SSL",
                    RemoveSpecified = true,
                    Remove = true
                };
            }
        }
        #endregion
    }
}
