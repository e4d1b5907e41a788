/*
 * Restructures a non-project component document so that its first component definition becomes a
 * child of the root, placed right after the root's first node. The element that used to hold the
 * definition is turned into the hierarchy-root envoy. It gets a
 * ComponentDefinitionEnvoyHierarchyRoot element as its first child and attributes for the
 * definition type, the name "RootEnvoy" and the bindings.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Adds the ComponentEnvoyManagerFile to the root of the model.
    /// </summary>
    internal class ComponentEnvoyManagerFileTypeMutation : IXmlMutation
    {
        /// <summary>
        /// These values are returned unchanged by the Version and DateAdded properties below.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("4.6.0d4");
        private static readonly DateTime _date = new DateTime(2016, 6, 13);

        /// <inheritdoc />
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.IsGenerated;
            }
        }

        /// <inheritdoc />
        public Version Version
        {
            get { return _version; }
        }

        /// <inheritdoc />
        public DateTime DateAdded
        {
            get { return _date; }
        }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (rootElement.IsProjectFile())
            {
                return false;
            }

            XName definitionName = XName.Get("ComponentDefinition", GComponentSchema.ModelNamespace);

            XElement componentDefinitionElement = rootElement.Descendants(definitionName).FirstOrDefault();
            if (componentDefinitionElement != null)
            {
                // The old parent is captured before the move, because after Remove the definition
                // element no longer has a parent to read.
                XElement rootElementParent = componentDefinitionElement.Parent;
                // The element already has a parent, so AddAfterSelf inserts a copy after the
                // root's first node. The following Remove then detaches the original, which
                // together move the definition.
                rootElement.FirstNode.AddAfterSelf(componentDefinitionElement);
                componentDefinitionElement.Remove();

                XElement embeddedDefintionReferenceElement = new XElement(XName.Get("ComponentDefinitionEnvoyHierarchyRoot", GComponentSchema.ModelNamespace));
                // The former parent, now without the definition, receives the hierarchy-root
                // marker as its first child and the envoy attributes set below.
                rootElementParent.AddFirst(embeddedDefintionReferenceElement);

                rootElementParent.SetAttributeValue("ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionEnvoyHierarchyRoot");
                rootElementParent.SetAttributeValue("Name", "RootEnvoy");
                rootElementParent.SetAttributeValue("Bindings", "Envoy,DefinitionReference,{http://www.ni.com/GComponent.xsd}ComponentDefinitionEnvoyHierarchyRoot,EmbeddedReference");
            }

            // True is returned for every non-project document, including one with no component
            // definition.
            return true;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
