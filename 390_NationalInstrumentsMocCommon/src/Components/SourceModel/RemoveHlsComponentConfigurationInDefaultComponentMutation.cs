using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Removes the Hls configurations from the default component: a ComponentConfiguration of the component named
    /// "Default Component" whose subtype identifier is "Hls" (the keyword of the Fpga Hls targets) is removed, with the
    /// content reference that names it in the component's configuration root. Other configurations and other components
    /// stay as they are.
    /// </summary>
    internal sealed class RemoveHlsComponentConfigurationInDefaultComponentMutation : ForwardMutation
    {
        private const string GComponentNamespace = "http://www.ni.com/GComponent.xsd";
        private const string PlatformFrameworkNamespace = "http://www.ni.com/PlatformFramework";
        private const string HlsComponentSubtypeIdentifier = "Hls";

        public RemoveHlsComponentConfigurationInDefaultComponentMutation() : base("7.1.0d1", new DateTime(2019, 6, 24)) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool result = false;
            // set "out" params
            addedNamespaces = null;

            var embeddedDefinitionReferenceName = XName.Get("EmbeddedDefinitionReference", PlatformFrameworkNamespace);
            var componentDefinitionName = XName.Get("ComponentDefinition", GComponentNamespace);
            var componentConfigurationName = XName.Get("ComponentConfiguration", GComponentNamespace);
            var contentReferenceName = XName.Get("ContentReference", PlatformFrameworkNamespace);
            // ToList takes a snapshot first, because configurations are removed while iterating.
            var defaultComponentDefinitions = rootElement.Descendants(embeddedDefinitionReferenceName)
                .Where(edr => edr.Attribute("Name") != null && QualifiedName.Parse(edr.Attribute("Name").Value).Last == "Default Component")
                .SelectMany(edr => edr.Elements(componentDefinitionName))
                .ToList();
            foreach (var componentDefinition in defaultComponentDefinitions)
            {
                var hlsConfigurations = componentDefinition.Elements(componentConfigurationName)
                    .Where(c => (string)c.Attribute("ComponentSubtypeIdentifier") == HlsComponentSubtypeIdentifier)
                    .ToList();
                foreach (var configuration in hlsConfigurations)
                {
                    var id = (string)configuration.Attribute("Id");
                    if (id != null)
                    {
                        componentDefinition.Parent.Descendants(contentReferenceName)
                            .Where(r => (string)r.Attribute("ContentIdentifier") == id)
                            .ToList()
                            .ForEach(r => r.Remove());
                    }
                    configuration.Remove();
                    result = true;
                }
            }
            return result;
        }
    }
}
