/*
 * Top-level XML mutation that replaces the DependencyPath URI on each
 * DistributionDependencyContent directly under a DistributionDefinition with Name, DisplayName and
 * Version attributes derived from that URI. The nested PackageUri type uses a regular expression
 * to split the URI into scheme, company, product, feature, qualifier and a four-part version. The
 * two Compute methods build the names from those parts, with the name also using the definition's
 * TargetedProduct. Dependencies whose path is missing or does not parse are collected during the
 * scan and deleted once it ends.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Compiler;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal sealed partial class DistributionDependencyUriMutation : IXmlMutation
    {
        // The minimum/lowest version of LabVIEW that this mutation is applicable to.
        private static readonly Version _version = VersionExtensions.Parse("5.1.0d2");

        private static readonly DateTime _date = new DateTime(2017, 06, 07);

        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.TopLevel;
            }
        }

        public Version Version
        {
            get
            {
                return _version;
            }
        }

        public DateTime DateAdded
        {
            get
            {
                return _date;
            }
        }

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutated = false;

            var distributionDefinitionsName = XName.Get("DistributionDefinition", "http://www.ni.com/GComponent.xsd");
            var distributionDependeciesName = XName.Get("DistributionDependencyContent", "http://www.ni.com/GComponent.xsd");

            var brokenDependencies = new List<XElement>();
            foreach (var distributionDefinition in rootElement.Descendants(distributionDefinitionsName))
            {
                // This is read once per definition and shared by all of its dependencies. A null
                // or empty value leaves the product segment out of the computed name.
                var targetedProduct = distributionDefinition.Attribute("TargetedProduct")?.Value;
                // Elements, not Descendants, is used, so only direct children of the definition
                // are converted.
                foreach (var distributionDependency in
                    distributionDefinition.Elements(distributionDependeciesName))
                {
                    var dependencyPath = distributionDependency.Attribute("DependencyPath");
                    PackageUri dependencyPathUri;

                    if (dependencyPath != null && PackageUri.TryParse(dependencyPath.Value, out dependencyPathUri))
                    {
                        // Only the attribute is removed here, not the element, so the enumeration
                        // of Elements is not disturbed.
                        dependencyPath.Remove();
                        distributionDependency.SetAttributeValue("Name", ComputePackageName(dependencyPathUri, targetedProduct));
                        distributionDependency.SetAttributeValue("DisplayName", ComputePackageDisplayName(dependencyPathUri));
                        // With all four parts set, Version.ToString yields the same dotted text
                        // the URI held, such as 1.2.3.4.
                        distributionDependency.SetAttributeValue("Version", dependencyPathUri.Version.ToString());
                    }
                    else
                    {
                        // Removing these elements now would detach them while Elements is still
                        // being enumerated, so they are gathered and removed after the loop.
                        brokenDependencies.Add(distributionDependency);
                    }

                    // This is set for converted and broken entries alike, since both kinds change
                    // the file.
                    mutated = true;
                }
            }

            foreach (var brokenDependency in brokenDependencies)
            {
                brokenDependency.Remove();
            }

            return mutated;
        }

        private string ComputePackageName(PackageUri packageUri, string targetedProduct)
        {
            return ($"{packageUri.Company}-{packageUri.Product}" +
                $"{(string.IsNullOrEmpty(targetedProduct) ? string.Empty : $"-{targetedProduct}")}" +
                $"-{packageUri.Feature}" +
                $"-{packageUri.Qualifier}" +
                $"-{packageUri.Version.Major}")
                    .Replace(" ", string.Empty).ToLowerInvariant();
        }

        private string ComputePackageDisplayName(PackageUri packageUri)
        {
            // Unlike the name, the display name keeps the original spacing and case, and it leaves
            // out the qualifier, targeted product and version; the example above gives Foo
            // Bar-Tool-core.
            return $"{packageUri.Company}-{packageUri.Product}-{packageUri.Feature}";
        }

        private sealed class PackageUri
        {
            /// <summary>
            /// The pattern is anchored at both ends, and no segment may contain a slash. The
            /// feature also may not contain a hyphen, so the first hyphen in the fourth segment
            /// separates feature from qualifier, which lets a qualifier such as device-support keep
            /// its own hyphens. The version must be exactly four runs of digits separated by dots.
            /// </summary>
            private static readonly Regex _regex = new Regex(
                @"^(?<Scheme>[^\/]+):\/\/(?<Company>[^\/]+)\/(?<Product>[^\/]+)\/(?<Feature>[^-\/]+)-(?<Qualifier>[^\/]+)\/(?<Version>\d+\.\d+\.\d+\.\d+)$");

            public static bool TryParse(string s, out PackageUri packageUri)
            {
                var match = _regex.Match(s);
                if (match.Success)
                {
                    packageUri =
                        new PackageUri()
                        {
                            Uri = s,
                            Scheme = match.Groups["Scheme"].Value,
                            Company = match.Groups["Company"].Value,
                            Product = match.Groups["Product"].Value,
                            Feature = match.Groups["Feature"].Value,
                            Qualifier = match.Groups["Qualifier"].Value,
                            Version = new Version(match.Groups["Version"].Value)
                        };
                    return true;
                }
                else
                {
                    // On failure the out value is null, and the caller adds the element to the
                    // list for removal.
                    packageUri = null;
                    return false;
                }
            }

            // Hide constructor to force user to call TryParse.
            private PackageUri() { }

            /// <summary>
            /// Full, original URI.
            /// </summary>
            public string Uri { get; private set; }

            // The transport protocol used to retreive the metadata.
            public string Scheme { get; private set; }

            // Custodian of the project/product.
            public string Company { get; private set; }

            // The name of the application.
            public string Product { get; private set; }

            // The specific feature of the application that this is a package for.
            public string Feature { get; private set; }

            // The qualifier, or sometimes called a "package type", provides information about the essential intent of
            // the package -- e.g., "runtime" or "device-support".
            public string Qualifier { get; private set; }

            // The revision of the package.
            public Version Version { get; private set; }
        }
    }
}
