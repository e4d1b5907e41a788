using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.WebServerConfiguration
{
    /// <summary>
    /// Web server settings related to LabVIEW.
    /// </summary>
    public class ApplicationWebServerSettings : SharedWebServerSettings
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="certificateList">List of certificates that can be used for SSL.</param>
        /// <param name="portValidator">The service that will check if a port is valid and not already in use.</param>
        public ApplicationWebServerSettings(ObservableCollection<Certificate> certificateList, IPortInputValidator portValidator)
            : base(certificateList, String.Empty, portValidator) { }

        /// <summary>
        /// Virtual hosts associated with LabVIEW.
        /// </summary>
        public List<VirtualHost> VirtualHosts { get; } = new List<VirtualHost>();

        /// <summary>
        /// Holds hosts that were already applied and then removed, so the next push can tell the
        /// server to delete them; cleared by ClearChanges.
        /// </summary>
        private readonly Collection<VirtualHost> _removedVirtualHosts = new Collection<VirtualHost>();

        /// <summary>
        /// Are remote front panels disabled, need to send a REST call to enable
        /// </summary>
        public bool IsDisabled { set; get; } = true;


        /// <summary>
        /// Initialize the view model using the server configuration model.
        /// </summary>
        /// <param name="model">The model to use for initialization.</param>
        public override void Initialize(WebServerConfigModel model)
        {
            // The base sets and clears Initializing itself, so it is set again here to cover the
            // virtual host rebuild.
            base.Initialize(model);
            Initializing = true;

            // Rebuilds the list from the model on every call; a null VirtualHost array leaves it
            // empty.
            VirtualHosts.Clear();
            if (model.VirtualHost != null)
            {
                foreach (WebServerConfigVirtualHost vhCM in model.VirtualHost)
                {
                    VirtualHosts.Add(new VirtualHost(vhCM, this, _PortValidator));
                }
            }

            Initializing = false;
        }

        /// <summary>
        /// Add a virtual host to the collection.
        /// </summary>
        public VirtualHost AddVirtualHost()
        {
            VirtualHost newVirtualHost = new VirtualHost(this, _PortValidator);
            VirtualHosts.Add(newVirtualHost);
            return newVirtualHost;
        }

        /// <summary>
        /// Remove a virtual host from the collection.
        /// </summary>
        /// <param name="vhvm">The virtual host to remove.</param>
        public void RemoveVirtualHost(VirtualHost vhvm)
        {
            // Only hosts the server already knows about need an explicit removal entry; an
            // unapplied host is simply dropped.
            if (vhvm.Applied)
            {
                vhvm.MarkedForRemoval = true;
                _removedVirtualHosts.Add(vhvm);
            }
            VirtualHosts.Remove(vhvm);
        }

        /// <summary>
        /// Rename a virtual host.
        /// </summary>
        /// <param name="host">The virtual host object to rename.</param>
        /// <param name="newName">The new name to use for the renamed virtual host.</param>
        public void RenameVirtualHost(VirtualHost host, String newName)
        {
            // Renaming builds a copy and removes the original, so an applied host is sent as a
            // removal under its old name plus a new host under the new name.
            VirtualHost newVirtualHost = new VirtualHost(host)
            {
                Name = newName
            };

            RemoveVirtualHost(host);
            VirtualHosts.Add(newVirtualHost);
        }

        /// <summary>
        /// Determine if a virtual host exists by name.
        /// </summary>
        /// <param name="name">The virtual host name to check against other vhosts.</param>
        /// <returns>True, if found; false, if not found.</returns>
        public bool DoesVirtualHostExist(String name)
        {
            foreach (VirtualHost vhvm in VirtualHosts)
            {
                if (vhvm.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determine if a virtual host exists by name in the removed collection. 
        /// </summary>
        /// <param name="name">The virtual host name to check against other vhosts.</param>
        /// <returns>True, if found; false, if not found.</returns>
        public bool IsVirtualHostRemoved(String name)
        {
            // Lets callers see whether a name is pending deletion on the server, even though it is
            // no longer in VirtualHosts.
            foreach (VirtualHost vhvm in _removedVirtualHosts)
            {
                if (vhvm.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determine if a virtual host exists by port.
        /// </summary>
        /// <param name="port">The virtual host port to check for duplicates against.</param>
        /// <returns>True, if found; false, if not found.</returns>
        public bool DoesVirtualHostExist(int port)
        {
            foreach (VirtualHost vhvm in VirtualHosts)
            {
                if (vhvm.Port == port)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determine if a virtual host exists by port in the removed collection. 
        /// </summary>
        /// <param name="port">The virtual host port to check against other vhosts.</param>
        /// <returns>True, if found; false, if not found.</returns>
        public bool IsVirtualHostRemoved(int port)
        {
            foreach (VirtualHost vhvm in _removedVirtualHosts)
            {
                if (vhvm.Port == port)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determine if the HTTP Enabled checkbox can be toggled, accounting for potential 
        /// bad states.
        /// 
        /// Checking if the HTTP checkbox should be allowed to be toggled.
        /// Going from enabled to disabled could lead to bad states if the server is shut down
        /// before all vhosts have SSL enabled and configured, and setting the server up again
        /// at a later date.
        /// </summary>
        public bool CanToggleHTTPEnabled
        {
            get
            {
                // If http is not currently enabled, a state change can occur.
                // If a vhost has ssl enabled and a certificate set, allow the http
                // checkbox to be toggled as the next check will be has every vhost been configured.
                return (!IsHTTPEnabled || ExistsVirtualHostSSLEnabledWithCertificate());
            }
        }

        /// <summary>
        /// Check if any vhost has ssl enabled with a cert
        /// </summary>
        /// <param name="excludeVH">Exclude the specified VH</param>
        /// <returns></returns>
        public bool ExistsVirtualHostSSLEnabledWithCertificate(VirtualHost excludeVH = null)
        {
            // Passing excludeVH asks whether some other host would still have SSL with a
            // certificate if that one changed.
            foreach (VirtualHost vhvm in VirtualHosts)
            {
                if (vhvm != excludeVH && vhvm.SSLEnabled && (vhvm.Certificate != null))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only if all values are valid
        /// </summary>
        /// <returns></returns>
        public override bool ConfigValuesAreValid()
        {
            return PortValid && VirtualHostsConfigValid();
        }

        private bool VirtualHostsConfigValid()
        {
            foreach (VirtualHost vh in VirtualHosts)
            {
                // A host is valid only when its port and name are valid, its IP is valid unless it
                // listens on all interfaces, and it has a certificate whenever SSL is on.
                if (!(vh.PortValid && vh.NameValid && (vh.ListenOnAllInterfaces || vh.IPValid) && ((vh.Certificate != null) || !vh.SSLEnabled)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Push changes already made in the gui into the model ready for serializing to XML.
        /// </summary>
        /// <param name="model">The model to push the changes into.</param>
        public override void PushChangesIntoModel(WebServerConfigModel model)
        {
            base.PushChangesIntoModel(model);
            // The array holds removals first, then live hosts; for example 2 removed and 3 current
            // give 5 entries, indices 0-1 removals and 2-4 hosts.
            model.VirtualHost = new WebServerConfigVirtualHost[VirtualHosts.Count + _removedVirtualHosts.Count];

            int count = 0;

            foreach (VirtualHost vh in _removedVirtualHosts)
            {
                model.VirtualHost[count] = new WebServerConfigVirtualHost()
                {
                    HostIP = vh.ListenOnAllInterfaces ? "*" : vh.Ip,
                    HostPort = vh.Port,
                    HostName = vh.Name,
                    RemoveSpecified = true,          //This must be set true
                    Remove = true  //this must be set true at this point
                };
                count++;
            }

            foreach (VirtualHost vh in VirtualHosts)
            {
                model.VirtualHost[count] = new WebServerConfigVirtualHost()
                {
                    HostIP = vh.ListenOnAllInterfaces ? "*" : vh.Ip,
                    HostPort = vh.Port,
                    HostName = vh.Name,
                    RemoveSpecified = false,
                    SSL = new WebServerConfigVirtualHostSSL()
                    {
                        Enabled = vh.SSLEnabled,
                        Certificate = new WebServerConfigVirtualHostSSLCertificate()
                        {
                            Path = vh.CertificateFilePath
                        },
                        CertificateKey = new WebServerConfigVirtualHostSSLCertificateKey()
                        {
                            Path = vh.CertificateKeyFilePath
                        }
                    }
                };
                count++;
            }
        }

        /// <summary>
        /// Clear unconfigured changes made. Used after undo changes is invoked.
        /// </summary>
        public override void ClearChanges()
        {
            base.ClearChanges();
            // Pending removals are dropped on undo, so the next push will not delete those hosts.
            _removedVirtualHosts.Clear();
        }

        /// <summary>
        /// Method to invoke after adding changes to the server.
        /// </summary>
        public override void ConfigChangePosted()
        {
            base.ConfigChangePosted();
            // After a post every current host exists on the server, so removing one later must
            // produce a removal entry.
            foreach (VirtualHost vh in VirtualHosts)
            {
                vh.Applied = true;
            }
        }
    }
}
