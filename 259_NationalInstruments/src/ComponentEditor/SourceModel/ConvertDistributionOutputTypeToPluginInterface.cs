/*
 * Forward mutation that moves each DistributionDefinition's flat output settings onto a new
 * DistributionOutput child element. For each definition it maps the DistributionOutputType
 * attribute to an output-type identifier and a localized cached display name. It then deletes that
 * attribute and a fixed set of other attributes, and moves a list of package properties to the new
 * child through MutateToAttachedProperty, renaming some of them on the way. Before the child is
 * appended, it also records whether the definition holds a DistributionDependencyContent named
 * ni-certificates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal sealed class ConvertDistributionOutputTypeToPluginInterface : ForwardMutation
    {
        public ConvertDistributionOutputTypeToPluginInterface() : base("6.0.0f0", new DateTime(2018, 3, 21)) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutate = false;

            var distributionDefinitionName = XName.Get("DistributionDefinition", "http://www.ni.com/GComponent.xsd");
            // The definitions are copied to a list first because each pass appends a child element
            // to a definition, and changing the tree while Descendants is being enumerated lazily
            // gives unpredictable results.
            foreach (var distibutionDefinition in rootElement.Descendants(distributionDefinitionName).ToList())
            {
                var oldDistributionOutputType = distibutionDefinition.Attribute("DistributionOutputType")?.Value;

                string distributionOutputTypeIdentifier = null;
                string distributionOutputTypeName = null;

                // A missing attribute gives null here. Like any unrecognized value, it falls to
                // the default branch, so such definitions become Directory outputs.
                switch (oldDistributionOutputType)
                {
                    case "NiPackage":
                        distributionOutputTypeIdentifier = "DistributionOutputType:NiPackage";
                        distributionOutputTypeName = LocalizedStrings.VelleviaPackageDistributionOutputType_DisplayName;
                        break;
                    case "NiPackageInstaller":
                        distributionOutputTypeIdentifier = "DistributionOutputType:NiPackageInstaller";
                        distributionOutputTypeName = LocalizedStrings.VelleviaPackageInstallerDistributionOutputType_DisplayName;
                        break;
                    case "OPackage":
                        distributionOutputTypeIdentifier = "DistributionOutputType:OPackage";
                        distributionOutputTypeName = LocalizedStrings.OPackageDistributionOutputType_DisplayName;
                        break;
                    case "Directory":
                    default:
                        distributionOutputTypeIdentifier = "DistributionOutputType:Directory";
                        distributionOutputTypeName = LocalizedStrings.DirectoryDistributionOutputType_DisplayName;
                        break;
                }

                // A null value deletes the attribute. Its old value is already held in
                // oldDistributionOutputType.
                distibutionDefinition.SetAttributeValue("DistributionOutputType", null);
                var distributionOutputElement = 
                    new XElement(XName.Get("DistributionOutput", "http://www.ni.com/GComponent.xsd"));
                distributionOutputElement.SetAttributeValue("OutputTypeIdentifier", distributionOutputTypeIdentifier);
                distributionOutputElement.SetAttributeValue("CachedDisplayName", distributionOutputTypeName);

                // These attributes are deleted outright and are not carried over to the new
                // element.
                string[] oldPropertiesToRemove = {
                    "BusId",
                    "VendorId",
                    "ModelId",
                    "VendorName",
                    "ModelName",
                    "RepositoryUri"
                };

                foreach (var propertyName in oldPropertiesToRemove)
                {
                    distibutionDefinition.SetAttributeValue(propertyName, null);
                }

                // A null value keeps the old name. The misspelled "CustonVelleviaPackageName" key is
                // the name being read from old files, and it is renamed here.
                var propertiesToMutate = new Dictionary<string, string>
                {
                    { "DisplayName", "PackageDisplayName" },
                    { "OverrideVelleviaPackageName", null },
                    { "CustonVelleviaPackageName", "CustomVelleviaPackageName" },
                    { "Provides", null },
                    { "MaintainerName", null },
                    { "MaintainerEmail", null },
                    { "Homepage", null },
                    { "DistributionCategory", null },
                    { "IsStoreProduct", null },
                    { "AddToFeedOnBuild", null },
                    { "FeedLocation", null },
                    { "IncludeDependenciesInInstaller", null }
                };

                //create attachedProperties on new element
                MutateToAttachedProperty(
                    distibutionDefinition,
                    distributionOutputElement,
                    "http://www.ni.com/GComponent.xsd",
                    propertiesToMutate);

                var distributionDependencyName = XName.Get("DistributionDependencyContent", "http://www.ni.com/GComponent.xsd");
                // True when any DistributionDependencyContent at any depth under this definition
                // has the Name ni-certificates. The flag is then written as the text true or
                // false.
                var distributionCertificateExists = distibutionDefinition.Descendants(distributionDependencyName).ToList().FirstOrDefault(d => d.Attribute("Name")?.Value == "ni-certificates") != null;
                distributionOutputElement.SetAttributeValue(XName.Get("IncludeNiCertificatesPackage", "http://www.ni.com/GComponent.xsd"), distributionCertificateExists);

                // The new element is appended only after all its attributes are set and the old
                // attributes have been removed from the definition.
                distibutionDefinition.Add(distributionOutputElement);

                // This is set for every definition found, so the result is true whenever the file
                // holds at least one DistributionDefinition, even one that had none of the old
                // attributes.
                mutate = true;
            }
            return mutate;
        }

        /// <summary>
        /// Helper function to move a value from one element to another as attached properties
        /// </summary>
        /// <param name="propertiesToMutate">key should hold old propName with value holding new propName or null if same as old</param>
        private static void MutateToAttachedProperty(XElement distributionDefinition, XElement distributionOutputElement, string distributionNamespace, IDictionary<string, string> propertiesToMutate)
        {
            // Each entry names a different attribute, so the order in which the pairs are
            // processed does not change the result.
            foreach (var mutationPair in propertiesToMutate)
            {
                // For example, DisplayName becomes PackageDisplayName, while Provides, which is
                // mapped to null, keeps the name Provides.
                var newAttrName = mutationPair.Value ?? mutationPair.Key;
                // The value is read before the attribute is removed on the next line. If the
                // attribute was absent, the value is null.
                var propertyValue = distributionDefinition.Attribute(mutationPair.Key)?.Value;

                distributionDefinition.SetAttributeValue(mutationPair.Key, null);
                // The new attribute goes into the given namespace. With a null value
                // SetAttributeValue adds nothing, so attributes missing from the old element are
                // not created on the new one.
                distributionOutputElement.SetAttributeValue(XName.Get(newAttrName, distributionNamespace), propertyValue);
            }
        }
    }
}
