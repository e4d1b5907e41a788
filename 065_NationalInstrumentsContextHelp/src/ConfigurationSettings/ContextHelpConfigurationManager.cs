using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.ContextHelp.HelpBroker;
using NationalInstruments.ContextHelp.HelpDataSource;
using NationalInstruments.ContextHelp.HelpContent;

namespace NationalInstruments.ContextHelp.ConfigurationSettings
{
    [Export(typeof(ContextHelpConfigurationManager))]
    public class ContextHelpConfigurationManager
    {
        /// <summary>
        /// Keyed by domain id. A null domain is stored and looked up as the empty string, which
        /// acts as the default domain.
        /// </summary>
        private Dictionary<string, ContextHelpConfiguration> _configurationSettings;

        /// <summary>
        /// Gets or sets Help Framework
        /// </summary>
        [Import(typeof (ContextHelpFramework))]
        public ContextHelpFramework HelpFramework { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ContextHelpConfigurationManager()
        {
            _configurationSettings = new Dictionary<string, ContextHelpConfiguration>();
        }

        internal void AddConfiguration(string domainId, ContextHelpConfiguration configuration)
        {
            if (domainId == null)
            {
                domainId = String.Empty;
            }
            
            // If the domain already has a configuration, that one is kept and the passed one is
            // ignored.
            if (!(_configurationSettings.ContainsKey(domainId)))
            {
                _configurationSettings.Add(domainId, configuration);
            }
        }

        internal void AddConfiguration(string domainId, IList<ContextHelpConfigurationItem> configurationItems)
        {
            if (domainId == null)
            {
                domainId = String.Empty;
            }
            if (!(_configurationSettings.ContainsKey(domainId)))
            {
                var configuration = new ContextHelpConfiguration();
                configuration.AddConfigurationItems(configurationItems);
                _configurationSettings.Add(domainId, configuration);
            }
            else
            {
                // Items are merged into the existing domain under the first-namespace-wins rule.
                // They are appended without re-sorting.
                _configurationSettings[domainId].AddConfigurationItems(configurationItems);
            }
        }

        internal ContextHelpInfo GetContextHelpInfo(string helpId, string domainId)
        {
            if (domainId == null)
            {
                domainId = String.Empty;
            }
            ContextHelpInfo help = null;
            // Returns null when the domain has no configuration at all.
            if (_configurationSettings.ContainsKey(domainId))
            {
                help = _configurationSettings[domainId].GetContextHelpInfo(helpId);
            }
            return help;
        }

        /// <summary>
        /// Get the Help Broker specified by the help id either from the specific domain or 
        /// fallback to the nodomain configured / or global configurations.
        /// </summary>
        /// <param name="helpId">help Id for the element requiring help</param>
        /// <param name="domainId">the domain id received from the application, if present</param>
        /// <returns>The help broker configured for the help id (helpIdNamespace) applicable to the domain id</returns>
        internal IHelpBroker GetHelpBroker(string helpId, string domainId)
        {
            // Falls back to the empty domain only when a domain was given and produced no broker
            // name. The fallback result then replaces the domain result entirely, including
            // content type and location, and its broker is looked up in the empty domain.
            var info = GetContextHelpInfo(helpId, domainId);
            
            //try the default namespace of help Ids
            if (!String.IsNullOrEmpty(domainId) && (info == null || String.IsNullOrEmpty(info.Broker)))
            {
                info = GetContextHelpInfo(helpId, string.Empty /*default namespace*/);
                domainId = string.Empty;
            }
            if (info == null)
            {
                return null;
            }
            var broker = HelpFramework.BrokerFactory.GetHelpBroker(info.Broker, domainId);
            if (broker != null)
            {
                // The factory hands back the same broker instance on each lookup, so this
                // overwrites the source info of any earlier request.
                broker.SourceInfo = new HelpSourceInfo(info.Location, info.ContentType, helpId);
            }
            return broker;
        }

        /// <summary>
        /// Builds per-domain configurations from the ConfigurationItems metadata of every exported
        /// broker. Each string has the form "namespace[,contentType[,location]]". For example,
        /// "*,Html" maps every help id to the exporting broker with content type Html and no
        /// location.
        /// </summary>
        internal void Initialize()
        {
            ContextHelpConfiguration configurationSettingsForDomain = null;
            foreach (var broker in HelpFramework.BrokerFactory.HelpBrokers)
            {
                var configurationItems = broker.Metadata.ConfigurationItems;
                if (configurationItems != null)
                {
                    // Brokers that share a domain id add into one configuration.
                    if (_configurationSettings.ContainsKey(broker.Metadata.DomainId))
                    {
                        configurationSettingsForDomain = _configurationSettings[broker.Metadata.DomainId];
                    }
                    else
                    {
                        configurationSettingsForDomain = new ContextHelpConfiguration();
                        _configurationSettings.Add(broker.Metadata.DomainId, configurationSettingsForDomain);
                    }

                    foreach (var configurationItemString in configurationItems)
                    {
                        if (string.IsNullOrEmpty(configurationItemString))
                        {
                            continue;
                        }

                        // Only the whole string is trimmed, so a space after a comma stays in the
                        // field. One field, or four or more, sets neither content type nor
                        // location.
                        var configItems = configurationItemString.Trim().Split(new [] { ',' });
                        var configurationItem = new ContextHelpConfigurationItem();
                        configurationItem.HelpIdNamespace = configItems[0];
                        // The broker name always comes from the exporting broker, never from the
                        // string.
                        configurationItem.Broker = broker.Metadata.Name;
                        switch (configItems.Length)
                        {
                            case 3:
                                configurationItem.Location = configItems[2];
                                // Falls through, so three fields set both location and content
                                // type.
                                goto case 2;

                            case 2:
                                configurationItem.ContentType = configItems[1];
                                break;
                        }

                        configurationSettingsForDomain.AddConfigurationItem(configurationItem);
                    }
                }
            }

            foreach (var configuration in _configurationSettings.Values)
            {
                configuration.SortConfigurationItems(); // Sort Namespaces
            }
        }
    }
}
