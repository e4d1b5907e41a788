/*
 * Fills in CustomVelleviaPackageName on the first DistributionOutput when neither it nor
 * OverrideVelleviaPackageName has a value. This happens only for files whose component feature set
 * assembly file version parses and is at or below ComponentFeatureSetAssemblyFileVersion.
 * MakePackageName builds the name from the first DistributionDefinition's Company, Product,
 * TargetedProduct, ContentType and Version, with DistributionFileNamePlaceholder as a fixed middle
 * segment. FormatPackageName then strips spaces and underscores and lowercases the result.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    internal sealed class DistributionOutputPackageNameMutation : ForwardMutation
    {
        /// <summary>
        /// Inclusive upper bound checked by ShouldMutateForward.
        /// </summary>
        public static readonly Version ComponentFeatureSetAssemblyFileVersion = VersionExtensions.Parse("6.3.0d2172");
        /// <summary>
        /// Inserted verbatim as the fourth name segment. Its hyphens and braces survive
        /// FormatPackageName, so the final name contains more hyphens than segments.
        /// </summary>
        public const string DistributionFileNamePlaceholder = "{90a12a27-f14d-4ac6-84e7-82c6135bcc07}";

        private const string GComponentNamespace = "http://www.ni.com/GComponent.xsd";

        public DistributionOutputPackageNameMutation(string version, DateTime dateAdded) : base(version, dateAdded) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool result = false;
            // set "out" params
            addedNamespaces = null;

            if (ShouldMutateForward(rootElement))
            {
                var distributionOutput = GetDistributionOutput(rootElement);
                var overrideVelleviaPackageName = GetOverrideVelleviaPackageNameAttributeValue(distributionOutput);
                var customVelleviaPackageName = GetCustomVelleviaPackageNameAttributeValue(distributionOutput);

                // Empty strings count as unset, the same as missing attributes.
                if (distributionOutput != null
                    && string.IsNullOrEmpty(overrideVelleviaPackageName)
                    && string.IsNullOrEmpty(customVelleviaPackageName))
                {
                    // If Company or Product is missing, MakePackageName returns an empty string.
                    // The attribute is then still written as empty, and the result is true.
                    var distributionDefinition = GetDistributionDefinition(rootElement);
                    var packageName = MakePackageName(distributionDefinition);
                    distributionOutput.SetAttributeValue(XName.Get("CustomVelleviaPackageName", GComponentNamespace), packageName);
                    result = true;
                }
            }
            return result;
        }

        private static bool ShouldMutateForward(XElement rootElement)
        {
            var assemblyFileVersion = GetComponentFeatureSetAssemblyFileVersion(rootElement);
            // Files whose version is missing or unparsable give null here and are skipped.
            return assemblyFileVersion != null && assemblyFileVersion <= ComponentFeatureSetAssemblyFileVersion;
        }

        private static Version GetComponentFeatureSetAssemblyFileVersion(XElement rootElement)
        {
            XName sourceModelFeatureSetName = XName.Get("SourceModelFeatureSet", "http://www.ni.com/PlatformFramework");
            XName parsableNamespaceName = XName.Get("ParsableNamespace", "http://www.ni.com/PlatformFramework");

            var sourceModelFeatureSetElement = rootElement.Elements(sourceModelFeatureSetName).FirstOrDefault();
            var parsableNamespaceElement = sourceModelFeatureSetElement?.Elements(parsableNamespaceName).FirstOrDefault(e => e.Attribute("FeatureSetName")?.Value == ComponentNamespaceSchema.ComponentFeatureSetName);
            string assemblyFileVersionValue = parsableNamespaceElement?.Attribute("AssemblyFileVersion")?.Value;

            // A value that Version.TryParse rejects, or an empty value, yields null.
            if (!string.IsNullOrEmpty(assemblyFileVersionValue) && Version.TryParse(assemblyFileVersionValue, out Version assemblyFileVersion))
            {
                return assemblyFileVersion;
            }

            return null;
        }

        private static XElement GetDistributionDefinition(XElement rootElement)
        {
            var distributionDefinitionName = XName.Get("DistributionDefinition", GComponentNamespace);

            // The first definition in document order; it is found independently of the output
            // chosen below.
            return rootElement.Descendants(distributionDefinitionName).FirstOrDefault();
        }

        private static XElement GetDistributionOutput(XElement rootElement)
        {
            var distributionOutputName = XName.Get("DistributionOutput", GComponentNamespace);

            // The first output in document order; any later ones are never filled in.
            return rootElement.Descendants(distributionOutputName).FirstOrDefault();
        }

        private static string GetOverrideVelleviaPackageNameAttributeValue(XElement distributionOutput)
        {
            return distributionOutput?.Attribute(XName.Get("OverrideVelleviaPackageName", GComponentNamespace))?.Value;
        }

        private static string GetCustomVelleviaPackageNameAttributeValue(XElement distributionOutput)
        {
            return distributionOutput?.Attribute(XName.Get("CustomVelleviaPackageName", GComponentNamespace))?.Value;
        }

        private static string GetCompanyAttributeValue(XElement distributionDefinition)
        {
            return distributionDefinition?.Attribute("Company")?.Value;
        }

        private static string GetProductAttributeValue(XElement distributionDefinition)
        {
            return distributionDefinition?.Attribute("Product")?.Value;
        }

        private static string GetTargetedProductAttributeValue(XElement distributionDefinition)
        {
            var targetedProduct = distributionDefinition?.Attribute("TargetedProduct")?.Value;
            // A missing or empty TargetedProduct becomes "Shared".
            return string.IsNullOrEmpty(targetedProduct) ? "Shared" : targetedProduct;
        }

        private static string GetContentTypeAttributeValue(XElement distributionDefinition)
        {
            var contentType = distributionDefinition?.Attribute("ContentType")?.Value;
            // Only exactly "Binary" maps to "bin"; every other value, including a missing
            // attribute, maps to "src".
            return contentType == "Binary" ? "bin" : "src";
        }

        private static Version GetVersionAttributeValue(XElement distributionDefinition)
        {
            var versionStr = distributionDefinition?.Attribute("Version")?.Value;
            if (!string.IsNullOrEmpty(versionStr) && Version.TryParse(versionStr, out Version version))
            {
                return version;
            }

            return new Version(1, 0, 0, 0);
        }

        private static string MakePackageName(XElement distributionDefinition)
        {
            var company = GetCompanyAttributeValue(distributionDefinition);
            var product = GetProductAttributeValue(distributionDefinition);
            var targetedProduct = GetTargetedProductAttributeValue(distributionDefinition);
            var contentType = GetContentTypeAttributeValue(distributionDefinition);
            var version = GetVersionAttributeValue(distributionDefinition);

            // Both Company and Product are required; without them, no name is built.
            if (string.IsNullOrEmpty(company) || string.IsNullOrEmpty(product))
            {
                return string.Empty;
            }

            var segments = new List<string> { company, product, targetedProduct, DistributionFileNamePlaceholder, contentType, version.Major.ToString(CultureInfo.InvariantCulture) };
            return FormatPackageName(string.Join("-", segments));
        }

        private static string FormatPackageName(string name)
        {
            // Removes all spaces and underscores, then lowercases with invariant rules.
            return name?.Replace(" ", string.Empty)?.Replace("_", string.Empty)?.ToLowerInvariant();
        }
    }
}
