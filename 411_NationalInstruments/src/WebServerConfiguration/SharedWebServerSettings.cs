using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.WebServerConfiguration
{
    /// <summary>
    /// Property valus that are shared between the two web servers.
    /// </summary>
    public class SharedWebServerSettings
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="certificateList">List of certificates that can be used for SSL.</param>
        /// <param name="serverId">Unique server id (Application or System).</param>
        /// <param name="portValidator">The service that will check if a port is valid and not already in use.</param>
        public SharedWebServerSettings(ObservableCollection<Certificate> certificateList, String serverId, IPortInputValidator portValidator)
        {
            // Stored before anything else, since Port's setter depends on the validator.
            _portValidator = portValidator;

            Initializing = true;

            ServerId = serverId;
            CertificateList = certificateList;

            Initializing = false;

            IsEnabledChanged = false;
        }

        /// <summary>
        /// Initialize the view model using the server configuration model.
        /// </summary>
        /// <param name="model">The model to use for initialization.</param>
        public virtual void Initialize(WebServerConfigModel model)
        {
            Initializing = true;

            ServerName = model.ServerName;
            // Initializing is set so an invalid stored port only marks PortValid false instead of
            // throwing; the old port is kept.
            Port = model.GlobalDirectives.Ports.Listen.Value;
            // A model that does not specify the flag counts as HTTP enabled.
            IsHTTPEnabled = !model.GlobalDirectives.Ports.Listen.EnabledSpecified || model.GlobalDirectives.Ports.Listen.Enabled;

            Model = model;

            Initializing = false;
        }

        /// <summary>
        /// SSL certificates.
        /// </summary>
        public ObservableCollection<Certificate> CertificateList { get; private set; }

        protected IPortInputValidator _PortValidator
        {
            get { return _portValidator; }
        }

        /// <summary>
        /// Server ID used to track instances of this class.
        /// </summary>
        public String ServerId { get; set; }

        /// <summary>
        /// Whether the user interface is currently in the process of initialization.
        /// </summary>
        public bool Initializing { get; set; }

        /// <summary>
        /// Server configuration.
        /// </summary>
        public WebServerConfigModel? Model { get; private set; }

        /// <summary>
        /// Returns true only if all values are valid
        /// </summary>
        /// <returns></returns>
        public virtual bool ConfigValuesAreValid()
        {
            // The base treats its values as never valid, so only a subclass override can let
            // changes be applied.
            return false;
        }

        /// <summary>
        /// Configuration changes are pending.
        /// </summary>
        public bool ConfigChangesMade { get; set; }

        /// <summary>
        /// Changes can be applied as they have been configured.
        /// </summary>
        public bool ConfigChangesCanBeApplied => !Initializing && ConfigChangesMade && ConfigValuesAreValid();

        /// <summary>
        /// Name of the server.
        /// </summary>
        public String ServerName { get; set; }

        private readonly IPortInputValidator _portValidator;

        protected int _port;

        /// <summary>
        /// Check if port falls in valid range. Initially, we set true as default.
        /// </summary>
        public bool PortValid { get; set; } = true;

        /// <summary>
        /// Port to listen at.
        /// </summary>
        public int Port        
        {
            get => _port;
            set
            {
                if (value != _port)
                {
                    // Outside initialization a bad or conflicting port throws and the old value
                    // stays; during initialization it only clears PortValid.
                    if (_PortValidator.IsPortValid(value) == false)
                    {
                        this.PortValid = false;
                        if (Initializing == false)
                        {
                            throw new VirtualHostPortOutOfRangeException();
                        }
                        else
                        {
                            return;
                        }
                    }

                    // The settings object is passed so the validator can skip this server's own
                    // port when checking for conflicts.
                    if (_PortValidator.DoesPortConflict(value, this))
                    {
                        this.PortValid = false;
                        if (Initializing == false)
                        {
                            throw new VirtualHostPortAlreadyInUseException();
                        }
                        else
                        {
                            return;
                        }
                    }

                    _port = value;
                }
                // Also reached when the value is unchanged, so setting the same port again marks
                // it valid.
                this.PortValid = true;
            }
        }

        private bool _isEnabled;

        /// <summary>
        /// Flag to indicate to the overall web server service whether it needs to restart.
        /// </summary>
        public bool IsEnabledChanged { get; private set; }

        /// <summary>
        /// Is enabled in System Exec.
        /// </summary>
        public bool IsEnabled 
        {
            get => _isEnabled;
            set
            {
                if (value != _isEnabled)
                {
                    _isEnabled = value;
                    if (Initializing == false)
                    {
                        // Toggles instead of setting true, so switching back to the original value
                        // before posting clears the restart flag.
                        IsEnabledChanged = !IsEnabledChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Is remote panels enabled (HTTP).
        /// </summary>
        public bool IsHTTPEnabled { get; set; }
 
        /// <summary>
        /// Is SSL installed, even if disabled
        /// </summary>
        public bool SSLInstalled { get; set; }

        /// <summary>
        /// SSL enabled.
        /// </summary>
        public bool SSLServiceEnabled { get; set; }

        /// <summary>
        /// Push changes already made in the gui into the model ready for serializing to XML.
        /// </summary>
        /// <param name="model">The model to push the changes into.</param>
        public virtual void PushChangesIntoModel(WebServerConfigModel model)
        {
            // The whole GlobalDirectives block is replaced, so any other directives in the model
            // are dropped.
            model.GlobalDirectives = new WebServerConfigGlobalDirectives()
            {
                Ports = new WebServerConfigGlobalDirectivesPorts()
                {
                    Listen = new WebServerConfigGlobalDirectivesPortsListen()
                    {
                        Value = Port
                    }
                }
            };
            model.ServerName = ServerName;

            model.GlobalDirectives.Ports.Listen.Enabled = IsHTTPEnabled;
            // Setting EnabledSpecified makes the stored Enabled value take effect, even when HTTP
            // is off.
            model.GlobalDirectives.Ports.Listen.EnabledSpecified = true;
        }

        /// <summary>
        /// Clear unconfigured changes made. Used after undo changes is invoked.
        /// </summary>
        public virtual void ClearChanges()
        {
        }

        /// <summary>
        /// Method to invoke after adding changes to the server.
        /// </summary>
        public virtual void ConfigChangePosted()
        {
            ConfigChangesMade = false;
            IsEnabledChanged = false;
        }
    }
}
