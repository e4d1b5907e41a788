using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Mutation for updating the default ComponentConfiguration name caches.
    /// </summary>
    internal sealed class MutateDefaultComponentConfigurationFormat : ForwardMutation
    {
        /// <inheritdoc />
        public MutateDefaultComponentConfigurationFormat(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            // This mutation doesn't add or remove any namespaces.
            addedNamespaces = null;

            // Whether or not this mutation modified the XML
            bool mutatedSource = false;

            XName componentDefinitionName = XName.Get("ComponentDefinition", "http://www.ni.com/GComponent.xsd");
            XName componentConfigurationName = XName.Get("ComponentConfiguration", "http://www.ni.com/GComponent.xsd");

            // Iterating over all the ComponentDefinition elements in the XmlDocument
            var componentDefinitions = rootElement.Descendants(componentDefinitionName);
            // Definitions are not materialised into a list, but the loop only changes attributes,
            // so it does not disturb the descendant enumeration.
            foreach (var componentDefinition in componentDefinitions)
            {
                // The descendant search is not limited to direct children, so configurations
                // nested deeper are also scanned.
                var componentConfigurations = componentDefinition.Descendants(componentConfigurationName).ToList();

                // We should only mutate if this componentDefinition does not have a DefaultConfigurationName attribute.
                // Otherwise, we should avoid mutating.
                if (componentDefinition.Attribute("DefaultConfigurationName") == null)
                {
                    // Mutation needs to happen in some of the versions if we reach here.
                    mutatedSource = true;

                    string defaultName = string.Empty;

                    // In the original version of ESMP the Default Component Configuration was serialized on the FileIO as:
                    // ComponentConfiguration.IsDefault. Reading it off here and later saving it off as an attribute of ComponentDefinition to serialize
                    // defaultness in the new format.
                    foreach (var componentConfiguration in componentConfigurations)
                    {
                        var isDefaultAttribute = componentConfiguration.Attribute("IsDefault");
                        if (isDefaultAttribute != null)
                        {
                            // Only "True" or "true" mark the default. When several configurations
                            // are marked, the last one wins. Every IsDefault attribute is removed,
                            // whatever its value.
                            if (isDefaultAttribute.Value == "True" || isDefaultAttribute.Value == "true")
                            {
                                // Attribute("Name") is dereferenced without a check. A marked
                                // configuration with no Name throws.
                                defaultName = componentConfiguration.Attribute("Name").Value;
                            }

                            // Remove the attribute once we are done taking the data off it. Further switches to the mutator will reintroduce the data in a
                            // new location
                            isDefaultAttribute.Remove();
                        }
                    }

                    // In the script runtime support version, we kept a default component configuration cache on the script compiler which didn't serialize
                    // the defaultness on the write. As a result, IsDefault attribute was never serialized in such configuration file. For such cases, we
                    // might not find a default component configuration. Here we default to the first component configuration we find as the default
                    // configuration name.
                    if (string.IsNullOrEmpty(defaultName) && componentConfigurations.Count > 0)
                    {
                        // Skipped when a definition has no ComponentConfiguration descendants.
                        // The lookup throws when the first one has no Name attribute.
                        defaultName = componentConfigurations.First().Attribute("Name").Value;
                    }

                    // Adding the defaultness of the ComponentConfiguration which we removed previously. It will now be cached in the ComponenDefinitions
                    // themselves.
                    componentDefinition.SetAttributeValue("DefaultConfigurationName", defaultName);
                }
            }

            // This reports true when any definition was upgraded, so the caller can tell that the
            // XML changed.
            return mutatedSource;
        }
    }
}
