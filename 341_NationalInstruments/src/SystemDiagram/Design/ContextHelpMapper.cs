using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Immutable result of one legacy mapping entry.
    /// </summary>
    sealed class HelpIdMapping
    {
        private readonly string _domain;
        private readonly string _id;
        private readonly string _variant;

        public string Domain => _domain;

        public string Id => _id;

        public string Variant => _variant;

        public HelpIdMapping(string domain, string id, string variant)
        {
            _domain = domain;
            _id = id;
            _variant = variant;
        }
    }

    /// <summary>
    /// Gets the help domain and ID for every help file
    /// We may have differnt help IDs for the same help file to specify different
    /// domains from calling functions, but the mapping should know the exact help domain and ID
    /// </summary>
    sealed class ContextHelpMapper
    {
        private const string XmlExtension = "*.xml";

        /// <summary>
        /// Keyed by old domain and old id joined with a dot; matches the key built in GetMapped.
        /// </summary>
        private readonly Dictionary<string, HelpIdMapping> _dictionary;

        public ContextHelpMapper()
        {
            _dictionary = new Dictionary<string, HelpIdMapping>();
            // Looks only in the sdhelpmappings folder under the application base directory; a
            // missing folder simply leaves the map empty.
            AddDirectoryXmlToDictionary(LongPath.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Resources", "Help", "sdhelpmappings"));
        }

#pragma warning disable SA1513 // Closing brace must be followed by a blank line
        public HelpIdMapping GetMapped(string domain, string id)
#pragma warning restore SA1513
        {
            // Any domain or id, including null, just forms a key; no match returns null.
            string searchString = domain + "." + id;
            _dictionary.TryGetValue(searchString, out HelpIdMapping mappedHelpDomainAndId);
            return mappedHelpDomainAndId;
        }

        /// <summary>
        /// Missing and empty attributes both map to an empty string, so the completeness check
        /// below treats them the same.
        /// </summary>
        private string GetStringFromAttribute(XAttribute attribute)
        {
            if (attribute == null || string.IsNullOrEmpty(attribute.Value))
            {
                return string.Empty;
            }
            return attribute.Value;
        }

        private void AddXmlToDictionary(string filePath)
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                XElement rootElement;
                using (var stream = LongPathFile.OpenRead(filePath))
                {
                    rootElement = XElement.Load(stream);
                }

                foreach (var helpElement in rootElement.Elements())
                {
                    string oldDomain = GetStringFromAttribute(helpElement.Attribute("oldDomain"));
                    string oldId = GetStringFromAttribute(helpElement.Attribute("oldID"));
                    // We want to check the above few attributes to make sure if all exists
                    // we want to check the rest since they're only 100% certainly needed for these NI-DAQmx device
                    // mapping. For general mapping, we only need the subsequent attributes
                    string newDomain = GetStringFromAttribute(helpElement.Attribute("newDomain"));
                    string newId = GetStringFromAttribute(helpElement.Attribute("newID"));
                    // All four attributes must be non-empty; entries with any of them missing are
                    // skipped rather than rejected.
                    if (!string.IsNullOrEmpty(oldDomain) && !string.IsNullOrEmpty(oldId)
                        && !string.IsNullOrEmpty(newDomain) && !string.IsNullOrEmpty(newId))
                    {
                        string idKey = oldDomain + "." + oldId;
                        // Pinout variant is an additional property that is used for generating the
                        // help URL. If this variant is not set for a device, the url will probably
                        // the pinout image path it is designated (this is true for NI-DAQmx devices ONLY)
                        // Other device families will not have their images showing (mainly because we don't
                        // need to know that information)
                        string pinoutVariant = GetStringFromAttribute(helpElement.Attribute("pinoutVariant"));
                        // On duplicate keys the first entry read wins, so the result depends on
                        // the order in which files and elements are read.
                        if (!_dictionary.ContainsKey(idKey))
                        {
                            // These attributes are known to be present and non-empty here because
                            // of the check above.
                            _dictionary.Add(idKey, new HelpIdMapping(helpElement.Attribute("newDomain").Value,
                                                                     helpElement.Attribute("newID").Value,
                                                                     pinoutVariant));
                        }
                    }
                }
            }
        }

        private void AddDirectoryXmlToDictionary(string directoryPath)
        {
            if (!string.IsNullOrEmpty(directoryPath) && LongPathDirectory.Exists(directoryPath))
            {
                // Add mapping for newer NI Devices/Modules
                var filePaths = LongPathDirectory.GetFiles(directoryPath, XmlExtension);
                foreach (var filePath in filePaths)
                {
                    AddXmlToDictionary(filePath);
                }
            }
        }
    }

}
