/*
 * Adds a "Support Files" envoy to non-project documents that contain a component definition, and
 * moves external-file envoys into it. The method first checks that the document is not a project
 * file and that it has a component definition. It then looks for the first envoy manager file.
 * There it appends a new embedded definition reference whose first child is a fresh support-file
 * root element. Any external-file envoys found under the existing hierarchy-root envoy are moved
 * into the new envoy.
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
    /// Adds ComponentDefinitionSupportFileRoot to the root of the model.
    /// </summary>
    internal class AddComponentSupportFileRootMutation : IXmlMutation
    {
        /// <summary>
        /// These values are returned unchanged by the Version and DateAdded properties below.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("4.8.0d0");
        private static readonly DateTime _date = new DateTime(2016, 8, 5);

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
            // Project files are left alone, and returning false reports that nothing changed.
            if (rootElement.IsProjectFile())
            {
                return false;
            }

            XName definitionName = XName.Get("ComponentDefinition", GComponentSchema.ModelNamespace);

            // Only the first component definition is looked at; its presence is the only thing
            // that lets the method go further.
            XElement componentDefinitionElement = rootElement.Descendants(definitionName).FirstOrDefault();
            if (componentDefinitionElement == null)
            {
                return false; // no need if the project doesnt have a component definition
            }

            XName environmentHierarchyName = XName.Get("EnvoyManagerFile", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
            XName environmentName = XName.Get("EmbeddedDefinitionReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);

            // With no envoy manager file, nothing is added, but control still reaches the final
            // return true.
            XElement componentEnvoyManagerFilePropertiesElement = rootElement.Descendants(environmentHierarchyName).FirstOrDefault();
            if (componentEnvoyManagerFilePropertiesElement != null)
            {
                // FirstOrDefault yields null when no envoy has the hierarchy-root type, which the null
                // check further down handles; an envoy missing ModelDefinitionType throws.
                XElement oldComponentEnvoyElement = componentEnvoyManagerFilePropertiesElement.Descendants(environmentName).FirstOrDefault(e => e.Attribute("ModelDefinitionType").Value == "{http://www.ni.com/GComponent.xsd}ComponentDefinitionEnvoyHierarchyRoot");

                // The new envoy is appended after the manager file's existing children, so it
                // comes last among them.
                XElement componentEnvoyElement = new XElement(environmentName);
                componentEnvoyElement.SetAttributeValue("ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionSupportFileRoot");
                componentEnvoyElement.SetAttributeValue("Name", "Support Files");
                componentEnvoyElement.SetAttributeValue("Bindings", "Envoy,DefinitionReference,{http://www.ni.com/GComponent.xsd}ComponentDefinitionSupportFileRoot,ComponentDefinitionSupportFileRoot,EmbeddedReference");
                componentEnvoyManagerFilePropertiesElement.Add(componentEnvoyElement);

                // Add component envoy root
                XElement newRootElement = new XElement(XName.Get("ComponentDefinitionSupportFileRoot", GComponentSchema.ModelNamespace));
                // AddFirst puts the root definition ahead of the envoys moved in below, so it
                // stays the envoy's first child.
                componentEnvoyElement.AddFirst(newRootElement);

                if (oldComponentEnvoyElement != null)
                {
                    var embedded = oldComponentEnvoyElement.Descendants(environmentName);
                    // ToList takes a snapshot because the loop removes elements from the tree that
                    // the lazy Descendants query walks. Adding an element that already has a
                    // parent adds a copy, so Add followed by Remove moves each external-file envoy
                    // from the old envoy to the new one.
                    foreach (var e in embedded.Where(e => e.Attribute("ModelDefinitionType").Value == "NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType").ToList())
                    {
                        componentEnvoyElement.Add(e);
                        e.Remove();
                    }
                }
            }
            // True is returned whenever a component definition exists, whether or not an envoy
            // manager file was found and changed.
            return true;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
