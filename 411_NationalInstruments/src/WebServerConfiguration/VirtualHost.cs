/*
 * Holds one application virtual host being edited: its IP, port, name, SSL state and certificate
 * with its file paths. The setters validate input and throw UI exceptions. The port setter only
 * flags errors while Parent.Initializing is set, whereas the IP and name setters throw regardless.
 * The three constructors build a fresh host with a free port and unused name, load one from a
 * WebServerConfigVirtualHost, or copy another host, setting Parent.Initializing around their work.
 * Each instance subscribes to the parent's certificate list, so a certificate matching
 * CertificateFilePath is bound whenever the list changes.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace NationalInstruments.WebServerConfiguration
{
    public class VirtualHost
    {
        #region Fields
        private const string NewVirtualHostNameBase = "NewVirtualHost";

        /// <summary>
        /// True only for hosts loaded from a model. It decides whether a later rename goes through
        /// Parent.RenameVirtualHost.
        /// </summary>
        public bool Applied;
        public ApplicationWebServerSettings Parent { get; set; }

        private readonly IPortInputValidator _portValidator;

        // These fields are not fully-implemented properties because the setters could throw
        // an exception. This could happen in delegate code, where it's extremely difficult to
        // catch the exception, and thus our application would crash disastrously.
        // Because the setters could throw exceptions, they can't be used in the constructor.
        private int _port;
        private string _name;
        private Certificate _certificate;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves Parent and the validator unset, so setters that consult them cannot be used on
        /// such an instance.
        /// </summary>
        protected VirtualHost()
        {
        }

        public VirtualHost(ApplicationWebServerSettings parent, IPortInputValidator portValidator)
        {
            Parent = parent;
            _portValidator = portValidator;

            Parent.Initializing = true;
            parent.CertificateList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CertificateListCollectionChanged);

            ListenOnAllInterfaces = true;
            Ip = "0.0.0.0";

            // Probes upward from 8081 until DoesPortConflict reports no clash; with 8081 and 8082
            // taken, the host gets 8083.
            int newPort = 8081;
            while (_portValidator.DoesPortConflict(newPort, Parent)) { newPort++; }
            Port = newPort;

            Applied = false;
            SSLEnabled = false;
            CertificateFilePath = CertificateKeyFilePath = String.Empty;
            
            // Skips names that exist or were removed, giving "NewVirtualHost", then
            // "NewVirtualHost_1", "NewVirtualHost_2" and so on. Applied is false, so the Name
            // setter stores the result directly.
            string dftName = NewVirtualHostNameBase;
            int i = 0;
            while (Parent.DoesVirtualHostExist(dftName) || Parent.IsVirtualHostRemoved(dftName))
            {
                dftName = NewVirtualHostNameBase + "_" + ++i;
            }
            Name = dftName;

            Parent.Initializing = false;
        }

        public VirtualHost(WebServerConfigVirtualHost model, ApplicationWebServerSettings parent, IPortInputValidator portValidator)
        {
            Parent = parent;
            _portValidator = portValidator;

            Parent.Initializing = true;
            parent.CertificateList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CertificateListCollectionChanged);

            // The finally clears Parent.Initializing even when the Ip or Name setter throws, since
            // those throw during initialization too.
            try
            {
            // Note that because IP can be a regular IP or "*" on the UI,
            // we need to translate that into something the UI can understand.
            Ip = (model.HostIP == "*" ? "0.0.0.0" : model.HostIP);
            ListenOnAllInterfaces = (model.HostIP == "*");
            Port = model.HostPort;

            // Applied is set before Name, but Initializing is still set, so the loaded name is
            // stored directly instead of being passed to RenameVirtualHost.
            Applied = true;
            SSLEnabled = model.SSL.Enabled;

            Name = model.HostName;

            if (SSLEnabled && (model.SSL.Certificate != null))
            {
                CertificateFilePath = model.SSL.Certificate.Path;
                Certificate cert = Certificate.FindCertificate(parent.CertificateList, CertificateFilePath);
                if (cert != null)
                {
                    Certificate = cert;
                }
            }

            // This runs after any certificate assignment, so the model's key path replaces the
            // KeyPath copied from a matched certificate.
            if (SSLEnabled && (model.SSL.CertificateKey != null))
            {
                CertificateKeyFilePath = model.SSL.CertificateKey.Path;
            }

            Model = model;
            }
            finally
            {
                Parent.Initializing = false;
            }
        }

        /// <summary>
        /// Writes _ip, _port and _certificate directly, bypassing the setters' validation and
        /// exceptions. The name is not copied, and Model refers to the same object as the source's.
        /// </summary>
        public VirtualHost(VirtualHost other)
        {
            Parent = other.Parent;
            _portValidator = other._portValidator;

            Parent.Initializing = true;
            Parent.CertificateList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(CertificateListCollectionChanged);

            _ip = other.Ip;
            ListenOnAllInterfaces = other.ListenOnAllInterfaces;
            _port = other.Port;

            Applied = false;
            SSLEnabled = other.SSLEnabled;
            CertificateFilePath = other.CertificateFilePath;
            _certificate = other.Certificate;
            CertificateKeyFilePath = other.CertificateKeyFilePath;
            
            Model = other.Model;

            Parent.Initializing = false;
        }

        #endregion

        /// <summary>
        /// Runs on every change to the list, whatever the action, and rebinds whenever a
        /// certificate matches the current path. A found certificate is non-null, so the setter
        /// cannot throw.
        /// </summary>
        private void CertificateListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Certificate cert = Certificate.FindCertificate(Parent.CertificateList, CertificateFilePath);
            if (cert != null)
            {
                Parent.Initializing = true;
                this.Certificate = cert;
                Parent.Initializing = false;
            }
        }

        public virtual bool ListenOnAllInterfaces { get; set; }

        private void ValidateIPAddress(String ipAddressStr)
        {
            IPAddress ipAddr;
            // Check for a valid ip format
            if (!IPAddress.TryParse(ipAddressStr, out ipAddr) || (ipAddr.ToString() != ipAddressStr))
            {
                IPValid = false;
                throw new VirtualHostInvalidIpFormatException();
            }

            // Check for invalid Ipv6 addresses
            if (ipAddr.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                IPValid = false;
                throw new VirtualHostInvalidIpAddressFamilyException();
            }
        }

        private string _ip = "0.0.0.0";
        public virtual string Ip
        {
            get { return (_ip); }
            // A rejected value throws before _ip changes; setting the current value skips
            // validation and just resets IPValid.
            set
            {
                if (value != _ip)
                {
                    ValidateIPAddress(value);
                    _ip = value;
                }
                IPValid = true;
            }
        }

        private bool _ipValid = true;
        public bool IPValid
        {
            get { return _ipValid; }
            set { _ipValid = value; }
        }

        public bool PortValid { get; set; } = true;

        /// <summary>
        /// Works like SystemWebServerSettings.DefaultSslPort: a rejected value keeps the old port
        /// and sets PortValid false, throwing only when Parent.Initializing is off.
        /// </summary>
        public virtual int Port
        {
            get { return _port; }
            set
            {
                if (value != _port)
                {
                    if (!_portValidator.IsPortValid(value))
                    {
                        PortValid = false;
                        if (!Parent.Initializing)
                        {
                            throw new VirtualHostPortOutOfRangeException();
                        }
                        return;
                    }
                    else if (_portValidator.DoesPortConflict(value, Parent))
                    {
                        PortValid = false;
                        if (!Parent.Initializing)
                        {
                            throw new VirtualHostPortAlreadyInUseException();
                        }
                        return;
                    }
                    else
                    {
                        _port = value;
                    }
                }
                PortValid = true;
            }
        }

        /// <summary>
        /// The duplicate check runs before the ASCII check, and any character above U+007F is
        /// rejected. For an applied host outside initialization, _name is left to
        /// Parent.RenameVirtualHost. NameValid becomes true on either path.
        /// </summary>
        public virtual string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    if (Parent.DoesVirtualHostExist(value))
                    {
                        NameValid = false;
                        throw new VirtualHostNameAlreadyExistsException();
                    }
                    if (Regex.Match(value, @"[^\u0000-\u007F]").Success)
                    {
                        NameValid = false;
                        throw new InvalidCharactersInVirtualHostException();
                    }

                    if (Applied && !Parent.Initializing)
                    {
                        Parent.RenameVirtualHost(this, value);
                    }
                    else
                    {
                        _name = value;
                    }
                }

                NameValid = true;
            }
        }
        /// <summary>
        /// Stays false until a name is set without error.
        /// </summary>
        public bool NameValid { get; set; }

        public virtual bool SSLInstalled
        {
            get { return Parent.SSLInstalled; }
        }

        /// <summary>
        /// Turning SSL off is allowed when HTTP is enabled, or when
        /// Parent.ExistsVirtualHostSSLEnabledWithCertificate(this) is true.
        /// </summary>
        public virtual bool CanToggleSSLEnabled
        {
            get
            {
                // In order to turn off SSL, HTTP has to be enabled
                // In order to turn off HTTP, SSL has to be enabled
                return (SSLInstalled && (!SSLEnabled || Parent.IsHTTPEnabled || Parent.ExistsVirtualHostSSLEnabledWithCertificate(this)));
            }
        }

        public virtual bool SSLEnabled { get; set; }

        /// <summary>
        /// Unlike the system settings, clearing the certificate with SSL off also empties both
        /// paths.
        /// </summary>
        public virtual Certificate Certificate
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
                    else
                    {
                        CertificateFilePath = CertificateKeyFilePath = String.Empty;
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

        public bool MarkedForRemoval { get; set; }

        /// <summary>
        /// Assigned only by the model-loading and copy constructors; it stays null for a fresh
        /// host.
        /// </summary>
        public WebServerConfigVirtualHost Model { get; private set; }
    }
}
