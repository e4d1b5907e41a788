/*
 * Holds the help id namespace entries for one domain and resolves a help id to a broker name,
 * content type and location. Entries are deduplicated on their namespace, with the first one kept.
 * They are then sorted so that a namespace comes before any longer one it is a prefix of.
 * Resolution walks that sorted list, and each matching entry overrides the fields set by earlier
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace NationalInstruments.ContextHelp.ConfigurationSettings
{
    public class ContextHelpConfiguration
    {
        private List<ContextHelpConfigurationItem> _configurationItems;
        private HashSet<string> _addedHelpIds;

        public ContextHelpConfiguration()
        {
            _configurationItems = new List<ContextHelpConfigurationItem>();
            _addedHelpIds = new HashSet<string>();
        }

        internal void AddConfigurationItem(ContextHelpConfigurationItem configurationItem)
        {
            // An entry is dropped if its namespace is null, empty or already present (compared
            // case-sensitively), so the first entry for a namespace wins.
            if (!_addedHelpIds.Contains(configurationItem.HelpIdNamespace) && !String.IsNullOrEmpty(configurationItem.HelpIdNamespace))
            {
                _configurationItems.Add(configurationItem);
                _addedHelpIds.Add(configurationItem.HelpIdNamespace);
            }
        }

        internal void AddConfigurationItems(IList<ContextHelpConfigurationItem> configurationItems)
        {
            foreach (var item in configurationItems)
            {
                AddConfigurationItem(item);
            }
        }

        internal ContextHelpInfo GetContextHelpInfo(string helpId)
        {
            if (String.IsNullOrEmpty(helpId))
            {
                return null;
            }

            string broker = null;
            string contentType = null;
            string contentLocation = null;

            foreach (var configItem in _configurationItems)
            {
                // Strips wildcard and dot characters from both ends, so '*' becomes an empty
                // prefix that matches every help id and 'NI.Graph.*' becomes 'NI.Graph'.
                var helpIdSearch = configItem.HelpIdNamespace.TrimEnd(new [] { '*', '.' });
                var trimmedHelpIdSearch = helpIdSearch.TrimStart(new [] { '*', '.' });

                // A match is a plain ordinal prefix test, and a later match replaces only the
                // fields it sets. Example: '*' has broker A and type Html, then 'NI.Graph.*' has
                // broker B and no type; for 'NI.Graph.Axis' the result is broker B with type Html.
                if (helpId.StartsWith(trimmedHelpIdSearch, StringComparison.Ordinal))
                {
                    broker = configItem.Broker ?? broker;
                    contentType = configItem.ContentType ?? contentType;
                    contentLocation = configItem.Location ?? contentLocation;
                }

                // An entry whose untrimmed namespace equals the help id, ignoring case, ends the
                // walk, so no later entry can override it.
                if (configItem.HelpIdNamespace.Equals(helpId, StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }
            }

            return new ContextHelpInfo
                        {
                            HelpId = helpId,
                            Broker = broker,
                            ContentType = contentType,
                            Location = contentLocation
                        };
        }

        internal void SortConfigurationItems()
        {
            _configurationItems.Sort(SortOnHelpIdNamespace);
        }

        internal int SortOnHelpIdNamespace(ContextHelpConfigurationItem x, ContextHelpConfigurationItem y)
        {
            return string.Compare(x.HelpIdNamespace, y.HelpIdNamespace, StringComparison.OrdinalIgnoreCase);
        }
    }
}
