/*
 * Renames legacy ProjectReferencesDefinition elements in project files to
 * PackageReferencesDefinition. It also updates the attributes of each renamed element's parent to
 * match. The parent's ModelDefinitionType attribute is set, and its Bindings attribute is
 * rewritten by ReplaceProjectWithPackageInBindingsAttribute. Only forward mutation is supported.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// This Mutation renames ProjectReferencesDefinition elements
    /// to PackageReferencesDefinition elements.
    /// </summary>
    internal class PackageReferencesMutations : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.0.0d29");
        private static readonly DateTime _date = new DateTime(2015, 10, 4);
        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.Mutate;

        /// <inheritdoc />
        public Version Version => _version;

        /// <inheritdoc />
        public DateTime DateAdded => _date;

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            XName oldElementName = XName.Get("ProjectReferencesDefinition", "http://www.ni.com/GComponent.xsd");
            XName newElementName = XName.Get("PackageReferencesDefinition", "http://www.ni.com/GComponent.xsd");

            // Every matching element anywhere under the root is renamed, and the namespace stays
            // the same.
            foreach (var projectReferencesDefinition in rootElement.Descendants(oldElementName))
            {
                projectReferencesDefinition.Name = newElementName;
                var edrElement = projectReferencesDefinition.Parent;
                if (edrElement != null)
                {
                    // SetAttributeValue adds the attribute when it is missing and overwrites it
                    // otherwise.
                    edrElement.SetAttributeValue("ModelDefinitionType", "PackageReferencesDefinition");
                    ReplaceProjectWithPackageInBindingsAttribute(edrElement);
                }
            }

            // Returns true for any project file, even when no old elements were found.
            return true;
        }

        private static void ReplaceProjectWithPackageInBindingsAttribute(XElement edrElement)
        {
            var bindingsAttribute = edrElement.Attribute("Bindings");
            if (bindingsAttribute != null)
            {
                // Every occurrence of the substring is replaced, so a value holding
                // ProjectReferencesDefinition twice has both changed. A missing Bindings attribute
                // stays absent.
                string packageBindings = bindingsAttribute.Value.Replace(@"ProjectReferencesDefinition", @"PackageReferencesDefinition");
                edrElement.SetAttributeValue("Bindings", packageBindings);
            }
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
