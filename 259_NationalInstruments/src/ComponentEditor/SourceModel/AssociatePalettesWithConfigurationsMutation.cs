/*
 * Sets AssociatedPalettes on every component configuration of a non-project component document,
 * listing all palette source-file references. The method runs only when a component definition
 * exists and at least one palette reference is found. It does nothing if any configuration already
 * carries the attribute, so configurations are either all filled or all left as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Set the associated palettes property on each component configuration element if a refrence to a palette file exists.
    /// </summary>
    internal class AssociatePalettesWithConfigurationsMutation : IXmlMutation
    {
        /// <summary>
        /// These values are returned unchanged by the Version and DateAdded properties below.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("4.8.0d2");
        private static readonly DateTime _date = new DateTime(2016, 8, 30);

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

            // The definition is only a gate here; the references and configurations below are
            // searched across the whole document, not under the definition.
            XElement componentDefinitionElement = rootElement.Descendants(XName.Get("ComponentDefinition", GComponentSchema.ModelNamespace)).FirstOrDefault();
            if (componentDefinitionElement == null)
            {
                return false; // no need if the project doesnt have a component definition
            }

            bool modified = false;
            XName sourceFileReferenceName = XName.Get("SourceFileReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
            // A reference counts only when OverridingModelDefinitionType is present and equals the
            // palette document type exactly. Its Id values are collected in document order.
            var paletteFileReferenceIdentifiers = rootElement.Descendants(sourceFileReferenceName)
                .Where(e => e.Attribute("OverridingModelDefinitionType") != null && e.Attribute("OverridingModelDefinitionType").Value == "NationalInstruments.SourceModel.PaletteDocument")
                .Select(e => e.Attribute("Id").Value).ToList();
            if (paletteFileReferenceIdentifiers.Any())
            {
                XName configurationName = XName.Get("ComponentConfiguration", GComponentSchema.ModelNamespace);
                // All ComponentConfiguration descendants of the root are included, wherever they
                // sit.
                var configurationElements = rootElement.Descendants(configurationName).ToList();
                // If even one configuration already has AssociatedPalettes, no configuration is
                // touched and the method returns false.
                if (!configurationElements.Any(e => e.Attribute("AssociatedPalettes") != null))
                {
                    // Only update the model if none of the configurations have an associated palettes set.
                    string paletteReferences = String.Join(",", paletteFileReferenceIdentifiers);
                    foreach (var configuration in configurationElements)
                    {
                        configuration.SetAttributeValue("AssociatedPalettes", paletteReferences);
                    }
                    modified = true;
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
