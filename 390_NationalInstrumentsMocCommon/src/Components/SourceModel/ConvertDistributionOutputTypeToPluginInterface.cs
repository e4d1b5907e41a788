/*
 * Rewrites each DistributionDefinition in the GComponent namespace so that its output-type
 * settings live on a new DistributionOutput child element. For each definition, the old
 * DistributionOutputType attribute is mapped to an identifier and a localized display name. That
 * attribute and several deprecated ones are stripped, and a fixed set of package attributes is
 * moved onto the new element, some of them renamed. The method also records whether any dependency
 * content is named "ni-certificates" before appending the element. The result is true whenever at
 * least one definition exists, and addedNamespaces is always null.
 */
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    internal sealed class ConvertDistributionOutputTypeToPluginInterface : ForwardMutation
    {
        public ConvertDistributionOutputTypeToPluginInterface() : base("6.0.0f0", new DateTime(2018, 3, 21)) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var result = false;
            XName distributionDefinitionName = XName.Get("DistributionDefinition", "http://www.ni.com/GComponent.xsd");
            // The definitions are copied to a list up front, so adding DistributionOutput children
            // inside the loop does not change the sequence being enumerated.
            foreach (XElement distributionDefinitionElement in rootElement.Descendants(distributionDefinitionName).ToList())
            {
                #region Create the DistributionOutput
                // A missing attribute gives null, which falls through to the default case below.
                var distributionOutputType = distributionDefinitionElement.Attribute("DistributionOutputType")?.Value;
                string distributionOutputTypeIdentifier = null;
                string cachedDisplayName = null;
                switch (distributionOutputType)
                {
                    case "NiPackage":
                        distributionOutputTypeIdentifier = "DistributionOutputType:NiPackage";
                        cachedDisplayName = LocalizedStrings.VelleviaPackageDistributionOutputType_DisplayName;
                        break;
                    case "NiPackageInstaller":
                        distributionOutputTypeIdentifier = "DistributionOutputType:NiPackageInstaller";
                        cachedDisplayName = LocalizedStrings.VelleviaPackageInstallerDistributionOutputType_DisplayName;
                        break;
                    case "OPackage":
                        distributionOutputTypeIdentifier = "DistributionOutputType:OPackage";
                        cachedDisplayName = LocalizedStrings.OPackageDistributionOutputType_DisplayName;
                        break;
                    // Any other value maps to Directory, including a missing attribute or an
                    // unrecognized string such as "Folder".
                    default:
                        distributionOutputTypeIdentifier = "DistributionOutputType:Directory";
                        cachedDisplayName = LocalizedStrings.DirectoryDistributionOutputType_DisplayName;
                        break;
                }

                // Remove the DistributionOutputType attribute
                distributionDefinitionElement.SetAttributeValue("DistributionOutputType", null);

                // Create the DistributionOutput element
                var distributionOutputElement = new XElement(XName.Get("DistributionOutput", "http://www.ni.com/GComponent.xsd"));
                // These two attributes carry no namespace, while the moved properties and
                // IncludeNiCertificatesPackage below are qualified with the GComponent namespace.
                distributionOutputElement.SetAttributeValue("OutputTypeIdentifier", distributionOutputTypeIdentifier);
                distributionOutputElement.SetAttributeValue("CachedDisplayName", cachedDisplayName);
                #endregion

                #region Remove deprecated attributes
                // SetAttributeValue with null deletes the attribute, and does nothing when it is
                // already absent.
                var attributesToRemove = new[] { "BusId", "VendorId", "ModelId", "VendorName", "ModelName", "RepositoryUri"};
                foreach (var attributeName in attributesToRemove)
                {
                    distributionDefinitionElement.SetAttributeValue(attributeName, null);
                }
                #endregion

                #region Move attachable properties that applied only to NiPackage
                // A null value keeps the same name on the output element. The typo key
                // "CustonVelleviaPackageName" is renamed to "CustomVelleviaPackageName" while it is moved.
                var propertiesToMutate = new Dictionary<string, string>
                {
                    {"DisplayName", "PackageDisplayName"},
                    {"OverrideVelleviaPackageName", null},
                    {"CustonVelleviaPackageName", "CustomVelleviaPackageName"},
                    {"Provides", null},
                    {"MaintainerName", null},
                    {"MaintainerEmail", null},
                    {"Homepage", null},
                    {"DistributionCategory", null},
                    {"IsStoreProduct", null },
                    {"AddToFeedOnBuild", null},
                    {"FeedLocation", null},
                    {"IncludeDependenciesInInstaller", null}
                };


                // Must run after the definition's own DistributionOutputType has been read,
                // because this call removes each listed attribute from the definition as it copies
                // it.
                MutateToAttachedProperty(distributionDefinitionElement, distributionOutputElement, "http://www.ni.com/GComponent.xsd", propertiesToMutate);
                #endregion

                #region Compute the "IncludeNiCertificatesPackage" property for NiPackage distribution outputs

                var distributionDependencyContent = XName.Get("DistributionDependencyContent", "http://www.ni.com/GComponent.xsd");
                // True when any descendant DistributionDependencyContent has a Name of exactly
                // "ni-certificates" (case-sensitive). This is computed for every output type, not
                // only NiPackage.
                var includeNiCertificatesPackage =
                    distributionDefinitionElement.Descendants(distributionDependencyContent)
                        .ToList()
                        .FirstOrDefault(
                            d => d.Attribute("Name")?.Value == "ni-certificates") != null;

                // The bool is written through XAttribute's value conversion, so it is stored as
                // "true" or "false".
                distributionOutputElement.SetAttributeValue(XName.Get("IncludeNiCertificatesPackage", "http://www.ni.com/GComponent.xsd"), includeNiCertificatesPackage);
                #endregion

                // The new element is appended as the definition's last child.
                distributionDefinitionElement.Add(distributionOutputElement);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// For each entry, reads the attribute named by the key from the definition, deletes it
        /// there, and writes the value to the output element in the given namespace. When the
        /// source attribute is missing the value is null, so no attribute is created on the output.
        /// For example, DisplayName="My Pkg" becomes PackageDisplayName="My Pkg" on the output.
        /// </summary>
        private static void MutateToAttachedProperty(XElement distributionDefinition, XElement distributionOutputElement, string distributionNamespace, IDictionary<string, string> propertiesToMutate )
        {
            foreach (KeyValuePair<string, string> pair in propertiesToMutate)
            {
                // A null map value means the property keeps its original name.
                var newPropertyName = pair.Value ?? pair.Key;

                var value = distributionDefinition.Attribute(pair.Key)?.Value;
                distributionDefinition.SetAttributeValue(pair.Key, null);
                distributionOutputElement.SetAttributeValue(XName.Get(newPropertyName, distributionNamespace), value);
            }
        }
    }
}
