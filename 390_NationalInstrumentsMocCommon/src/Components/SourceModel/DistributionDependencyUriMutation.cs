/*
 * Converts each DistributionDependencyContent directly under a DistributionDefinition from a
 * single DependencyPath URI into Name, DisplayName and Version attributes. PackageUri parses the
 * path with a regular expression. ComputePackageName builds the name from the parsed parts plus
 * the definition's TargetedProduct, and ComputePackageDisplayName builds the display name.
 * Elements whose path is missing or does not match are collected and deleted only after both loops
 * finish. The result is true whenever any content element was seen.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// Mutates file versions 5.1d2 forward, replacing the DependencyPath attribute of each
    /// DistributionDependencyContent with Name, DisplayName and Version attributes.
    /// Content whose DependencyPath cannot be parsed is removed.
    internal sealed class DistributionDependencyUriMutation : IXmlMutation
    {
        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.ForwardOnly;

        /// <inheritdoc />
        public Version Version => _version;

        /// <inheritdoc />
        public DateTime DateAdded => _date;

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // set "out" param
            addedNamespaces = null;

            bool result = false;

            XName distributionDefinitionName = XName.Get("DistributionDefinition", "http://www.ni.com/GComponent.xsd");
            XName distributionDependencyContentName = XName.Get("DistributionDependencyContent", "http://www.ni.com/GComponent.xsd");

            // Removal is deferred because deleting elements while Elements() is lazily enumerating
            // them would disturb the iteration.
            List<XElement> distributionDependencyContentToRemove = new List<XElement>();

            foreach (XElement distributionDefinitionElement in rootElement.Descendants(distributionDefinitionName))
            {
                string targetedProduct = distributionDefinitionElement.Attribute("TargetedProduct")?.Value;

                // Only direct children are visited, not deeper descendants.
                foreach (XElement distributionDependencyContentElement in distributionDefinitionElement.Elements(distributionDependencyContentName))
                {
                    XAttribute dependencyPath = distributionDependencyContentElement.Attribute("DependencyPath");

                    PackageUri uri;
                    // The null check short-circuits, so TryParse never receives a null string.
                    if (dependencyPath != null && PackageUri.TryParse(dependencyPath.Value, out uri))
                    {
                        // Removing an attribute does not affect the element enumeration, so this
                        // can happen in place.
                        dependencyPath.Remove();
                        distributionDependencyContentElement.SetAttributeValue("Name", ComputePackageName(uri, targetedProduct));
                        distributionDependencyContentElement.SetAttributeValue("DisplayName", ComputePackageDisplayName(uri));
                        distributionDependencyContentElement.SetAttributeValue("Version", uri.Version.ToString());
                    }
                    else
                    {
                        distributionDependencyContentToRemove.Add(distributionDependencyContentElement);
                    }
                    // Set for unparsable elements too, because their removal below also changes
                    // the document.
                    result = true;
                }
            }

            // Deletes the elements gathered above now that enumeration is complete.
            foreach (XElement distributionDependencyContentElement in distributionDependencyContentToRemove)
            {
                distributionDependencyContentElement.Remove();
            }

            return result;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }

        private string ComputePackageName(PackageUri packageUri, string targetedProduct)
        {
            // The name will be in the form "Company-Product-TargetedProduct-Feature-Qualifier-##"
            // The major version number will be appended to permit coexistance of multiple major
            // versions of the same product/feature.
            string name = packageUri.Company + "-" + packageUri.Product;
            // A null or empty TargetedProduct drops that segment entirely, giving
            // "co-myprod-core-x86-2" in the example above.
            if (!string.IsNullOrEmpty(targetedProduct))
            {
                name += "-" + targetedProduct;
            }

            name += "-" + packageUri.Feature;
            name += "-" + packageUri.Qualifier;
            name += "-" + packageUri.Version.Major;

            // Only spaces are stripped; other characters stay, lowercased with invariant culture
            // rules.
            return name.Replace(" ", string.Empty).ToLowerInvariant();
        }

        /// <summary>
        /// Keeps the original case and spaces, and leaves out the qualifier and version, for
        /// example "Co-My Prod-core".
        /// </summary>
        private string ComputePackageDisplayName(PackageUri packageUri)
        {
            return packageUri.Company + "-" + packageUri.Product + "-" + packageUri.Feature;
        }

        private sealed class PackageUri
        {
            // <Scheme>://<Company>/<Product>/<Feature>-<Qualifier>/<Version>
            private static readonly Regex _regex = new Regex(@"^(?<Scheme>[^\/]+):\/\/(?<Company>[^\/]+)\/(?<Product>[^\/]+)\/(?<Feature>[^-\/]+)-(?<Qualifier>[^\/]+)\/(?<Version>\d+\.\d+\.\d+\.\d+)$");

            private PackageUri()
            {
            }

            public string Uri { get; private set; }
            public string Scheme { get; private set; }
            public string Company { get; private set; }
            public string Product { get; private set; }
            public string Feature { get; private set; }
            public string Qualifier { get; private set; }
            public Version Version { get; private set; }

            /// <summary>
            /// Returns false with a null result when the whole string does not match. A matched
            /// version part above Int32.MaxValue makes the Version constructor throw instead of
            /// returning false.
            /// </summary>
            public static bool TryParse(string s, out PackageUri packageUri)
            {
                Match match = _regex.Match(s);
                if (match.Success)
                {
                    packageUri = new PackageUri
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

                packageUri = null;
                return false;
            }
        }

        /// <summary>
        /// Exposed through the Version and DateAdded properties.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("5.1.0d2");
        private static readonly DateTime _date = new DateTime(2017, 06, 07);
    }
}
