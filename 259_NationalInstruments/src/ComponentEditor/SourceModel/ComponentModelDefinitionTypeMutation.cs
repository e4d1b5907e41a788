/*
 * Upgrades saved XML by renaming the fully qualified component model definition type to its short
 * name, ComponentDefinition, on every EmbeddedDefinitionReference and SourceFileReference element
 * under the root. Both element kinds get the same two rewrites: a substring replace inside
 * Bindings and an exact-match replace of ModelDefinitionType. The mutation only runs forward, and
 * MutateBackward throws NotSupportedException.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal class ComponentModelDefinitionTypeMutation : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.4.0d0");
        private static readonly DateTime _date = new DateTime(2016, 2, 1);

        public MutationAttributes Attributes => MutationAttributes.MutateForward;
        public Version Version => _version;
        public DateTime DateAdded => _date;

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Both names use the platform framework namespace rather than the component schema
            // namespace. Descendants matches on the full XName, so an element with the same local
            // name in another namespace is skipped.
            var embeddedDefinitionReferenceName = XName.Get("EmbeddedDefinitionReference", "http://www.ni.com/PlatformFramework");
            var sourceFileReferenceName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
            var oldModelDefinitionType = "NationalInstruments.MocCommon.Modeling.ComponentDefinition";
            var newModelDefinitionType = "ComponentDefinition";

            // Rename all component bindings, ModelDefinitionTypes and ProxySourceTypes
            foreach (var embeddedDefinitionReference in rootElement.Descendants(embeddedDefinitionReferenceName))
            {
                var bindings = embeddedDefinitionReference.Attribute("Bindings");
                if(bindings != null)
                {
                    // Replace rewrites every occurrence in the comma-separated list. For example,
                    // 'Envoy,NationalInstruments.MocCommon.Modeling.ComponentDefinition,FileReference'
                    // becomes 'Envoy,ComponentDefinition,FileReference'. A list without the old
                    // name is written back unchanged.
                    var newBindings = bindings.Value.Replace(oldModelDefinitionType, newModelDefinitionType);
                    embeddedDefinitionReference.SetAttributeValue("Bindings", newBindings);
                }
                var modelDefinitionType = embeddedDefinitionReference.Attribute("ModelDefinitionType");
                // Unlike Bindings, ModelDefinitionType is rewritten only when it equals the old
                // name exactly, so any other type value is left as it is.
                if(modelDefinitionType != null && modelDefinitionType.Value == oldModelDefinitionType)
                {
                    embeddedDefinitionReference.SetAttributeValue("ModelDefinitionType", newModelDefinitionType);
                }
            }

            // Rename all component bindings, ModelDefinitionTypes and ProxySourceTypes.
            foreach(var sourceFileReference in rootElement.Descendants(sourceFileReferenceName))
            {
                var bindings = sourceFileReference.Attribute("Bindings");
                if(bindings != null)
                {
                    var newBindings = bindings.Value.Replace(oldModelDefinitionType, newModelDefinitionType);
                    sourceFileReference.SetAttributeValue("Bindings", newBindings);
                }
                var modelDefinitionType = sourceFileReference.Attribute("ModelDefinitionType");
                if(modelDefinitionType != null && modelDefinitionType.Value == oldModelDefinitionType)
                {
                    sourceFileReference.SetAttributeValue("ModelDefinitionType", newModelDefinitionType);
                }
            }

            // No namespaces are added, and true is returned whether or not any attribute was
            // rewritten.
            addedNamespaces = null;
            return true;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Attributes declares only MutateForward, and backward conversion is not supported.
            throw new NotSupportedException();
        }
    }
}
