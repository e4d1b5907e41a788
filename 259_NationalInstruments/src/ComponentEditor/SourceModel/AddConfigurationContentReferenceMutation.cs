/*
 * Gives the envoy manager file of a non-project component document a name-scoping envoy with one
 * content reference per component configuration. The method finds the first component definition.
 * It then searches that definition's parent for an envoy manager file and appends the new envoy
 * there. The envoy gets a new GUID as its name, a content-reference root definition as its first
 * child, and then one ContentReference for each configuration, which copies that configuration's
 * Id and Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// For each configuration add the appropriate content reference
    /// </summary>
    internal class AddConfigurationContentReferenceMutation : IXmlMutation
    {
        /// <summary>
        /// These values are returned unchanged by the Version and DateAdded properties below.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("4.7.0f0");
        private static readonly DateTime _date = new DateTime(2016, 8, 3);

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

            bool modified = false;
            XName componentDefinitionName = XName.Get("ComponentDefinition", GComponentSchema.ModelNamespace);
            XElement componentDefinitionElement = rootElement.Descendants(componentDefinitionName).FirstOrDefault();
            // The null-conditional means a document without a component definition also ends with
            // a null parent and falls through to return false.
            XElement definitionElementParent = componentDefinitionElement?.Parent;
            if (definitionElementParent != null)
            {
                XName environmentHierarchyName = XName.Get("EnvoyManagerFile", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
                // The search covers only the subtree under the definition's parent, not the whole
                // document.
                XElement environmentHierarchyElement = definitionElementParent.Descendants(environmentHierarchyName).FirstOrDefault();
                if (environmentHierarchyElement != null)
                {
                    // up to and including beta 5, the root of an envoy manager file did not have a scoping and name scoping envoy
                    // in front of its root definition reference. Fix that.
                    modified = true;

                    XName configurationName = XName.Get("ComponentConfiguration", GComponentSchema.ModelNamespace);
                    XName scopingEnvoyName = XName.Get("NameScopingEnvoy", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
                    XName contentReferenceName = XName.Get("ContentReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
                    // A new GUID is made on each call, so applying this mutation twice to one
                    // document leaves two envoys with different names.
                    var nameIdentifier = Guid.NewGuid().ToString();

                    XElement nameScopingEnvoy = new XElement(scopingEnvoyName);
                    environmentHierarchyElement.Add(nameScopingEnvoy);
                    nameScopingEnvoy.SetAttributeValue("ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionContentReferenceRoot");
                    nameScopingEnvoy.SetAttributeValue("Name", nameIdentifier);
                    nameScopingEnvoy.SetAttributeValue("Bindings", "Envoy,DefinitionReference,{http://www.ni.com/GComponent.xsd}ComponentDefinitionContentReferenceRoot,ComponentDefinitionContentReferenceRoot,EmbeddedReference,ScopingEnvoy,NameScopingEnvoy");
                    // Use the default envoy hierarchy marker to signify that the name scoping envoy should track the file name.
                    nameScopingEnvoy.SetAttributeValue("NameTracksFileName", "True");

                    var rootDefinition = new XElement(XName.Get("ComponentDefinitionContentReferenceRoot", GComponentSchema.ModelNamespace));
                    // The root definition is added before the loop, so it comes ahead of every
                    // content reference in the envoy.
                    nameScopingEnvoy.Add(rootDefinition);

                    // Only direct ComponentConfiguration children of the definition are visited,
                    // and ToList fixes that set before the loop adds elements.
                    foreach (var configuration in componentDefinitionElement.Elements(configurationName).ToList())
                    {
                        XElement contentReferenceElement = new XElement(contentReferenceName);
                        // content references for each configuration
                        nameScopingEnvoy.Add(contentReferenceElement);
                        contentReferenceElement.SetAttributeValue("OverridingModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentConfiguration");
                        contentReferenceElement.SetAttributeValue("Bindings", "Envoy,ContentReference");
                        // For example, configurations with Id 5 named "Debug" and Id 7 named
                        // "Release" give two ContentReference elements, with ContentIdentifier 5
                        // and Name "Debug", and ContentIdentifier 7 and Name "Release".
                        var contentIdentifier = configuration.Attribute("Id").Value;
                        var configurationName2 = configuration.Attribute("Name").Value;
                        contentReferenceElement.SetAttributeValue("ContentIdentifier", contentIdentifier);
                        contentReferenceElement.SetAttributeValue("Name", configurationName2);
                    }
                }
            }
            return modified;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
