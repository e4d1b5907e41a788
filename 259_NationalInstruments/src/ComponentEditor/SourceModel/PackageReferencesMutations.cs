/*
 * Renames ProjectReferencesDefinition elements in a project file to PackageReferencesDefinition
 * during forward XML migration. For each such element anywhere under the root, it changes the
 * element name, sets the parent's ModelDefinitionType attribute, and rewrites the type name inside
 * the parent's Bindings attribute, so the parent's metadata agrees with the renamed child.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    class PackageReferencesMutations : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.0.0d29");
        private static readonly DateTime _date = new DateTime(2015, 10, 04);


        public MutationAttributes Attributes => MutationAttributes.ForwardCompatible;
        public Version Version => _version;
        public DateTime DateAdded => _date;

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement)) return false;

            var sourceName = XName.Get("ProjectReferencesDefinition", "http://www.ni.com/GComponent.xsd");
            var targetName = XName.Get("PackageReferencesDefinition", "http://www.ni.com/GComponent.xsd");

            // Renaming does not detach the element, so the enumeration carries on through its
            // children.
            foreach (var projectRef in rootElement.Descendants(sourceName))
            {
                projectRef.Name = targetName;
                var packageRefElement = projectRef.Parent;
                if (packageRefElement != null)
                {
                    // SetAttributeValue adds the attribute when it is missing and replaces it
                    // otherwise.
                    packageRefElement.SetAttributeValue("ModelDefinitionType", "PackageReferencesDefinition");
                    ReplaceProjectWithPackageInBindingsAttribute(packageRefElement);
                }
            }

            // Returns true for any project file, even when no ProjectReferencesDefinition was
            // present.
            return true;
        }
        /// <summary>
        /// Replaces every occurrence of the old type name inside the Bindings value; an element
        /// without Bindings is left as it is.
        /// </summary>
        private static void ReplaceProjectWithPackageInBindingsAttribute(XElement edrElement)
        {
            var bindingsAttribute = edrElement.Attribute("Bindings");
            if (bindingsAttribute != null)
            {
                var newBindingValue = bindingsAttribute.Value.Replace("ProjectReferencesDefinition", "PackageReferencesDefinition");
                edrElement.SetAttributeValue("Bindings", newBindingValue);
            }
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
