/*
 * Strips package-reference data from project files in two passes and reports whether either pass
 * changed anything. The first pass removes the whole parent of the first package references
 * definition. The second pass handles each build specification. It indexes the embedded definition
 * references under the build specification's parent by Id. Then it removes every component
 * configuration reference whose associated envoy is named anything other than "Default Component",
 * together with that envoy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Removes null or incomplete references to Untracked Package References, the default Component Configuration which has the UntrackedPackageReferencesDefinition
    /// element, and PackageReferenceInterfaceDefinitions
    /// </summary>
    internal class RemoveUntrackedPackageReferencesMutation : IXmlMutation
    {
        /// <summary>
        /// These values are returned unchanged by the Version and DateAdded properties below.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("4.7.0d0");
        private static readonly DateTime _date = new DateTime(2016, 6, 28);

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
            if (!rootElement.IsProjectFile())
            {
                return false;
            }

            // Both results are stored before the || is evaluated, so the second pass runs even
            // when the first one already changed the document.
            var untrackedPackagesModified = RemoveAllPackageInterfaceDefinitions(ref rootElement);
            var defaultConfigurationModified = RemoveNonDefaultComponentComponentConfigurationReferences(ref rootElement);

            return untrackedPackagesModified || defaultConfigurationModified;
        }

        private bool RemoveNonDefaultComponentComponentConfigurationReferences(ref XElement rootElement)
        {
            
            bool modified = false;

            var embeddedDefinitionReferenceName = XName.Get("EmbeddedDefinitionReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
            var buildSpecificationName = XName.Get("BuildSpecificationDefinition", GComponentSchema.ModelNamespace);
            var componentConfigurationReferenceName = XName.Get("ComponentConfigurationReference", GComponentSchema.ModelNamespace);
            foreach (var buildSpecification in rootElement.Descendants(buildSpecificationName))
            {
                // get the environment reference's envoy
                var envoys = buildSpecification.Parent
                    .Descendants(embeddedDefinitionReferenceName)
                    .ToDictionary(edr => edr.Attribute("Id").Value);

                // ToList takes a snapshot so that references can be removed while the loop runs.
                foreach (var componentConfigRef in buildSpecification.Descendants(componentConfigurationReferenceName).ToList())
                {
                    XAttribute assocConfig = componentConfigRef.Attribute(XName.Get("AssociatedEnvoyId"));
                    XElement embeddedDefinitionRef;
                    // References without AssociatedEnvoyId, or whose id is not in the index, are
                    // kept.
                    if (assocConfig != null && envoys.TryGetValue(assocConfig.Value, out embeddedDefinitionRef))
                    {
                        var name = QualifiedName.Parse(embeddedDefinitionRef.Attribute(XName.Get("Name")).Value);
                        // Only the last segment of the parsed name is compared. For example, a
                        // name whose last part is "Default Component" keeps both elements, and any
                        // other last part removes both.
                        if (name.Last != "Default Component")
                        {
                            embeddedDefinitionRef.Remove();
                            componentConfigRef.Remove();
                            modified = true;
                        }
                    }
                }
            }
            return modified;
        }

        private bool RemoveAllPackageInterfaceDefinitions(ref XElement rootElement)
        {
            var packageInterfaceName = XName.Get("PackageReferencesDefinition", GComponentSchema.ModelNamespace);
            var packageInterface = rootElement.Descendants(packageInterfaceName).FirstOrDefault();
            if (packageInterface == null)
            {
                return false;
            }

            // The definition's whole parent element is removed, not just the definition, and only
            // for the first definition found.
            packageInterface.Parent.Remove();

            return true;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
