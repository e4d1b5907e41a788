using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// This Mutation replaces old PackageReferencesDefinition storage paths with new reference URIs.
    /// </summary>
    internal class MutatePackageReferenceStoragePaths : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.5.0f0");
        private static readonly DateTime _date = new DateTime(2016, 5, 19);

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.Mutate;
        public DateTime DateAdded => _date;
        public Version Version => _version;

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var packageReferencesDefinition = GetPackageReferencesDefinition(rootElement);
            if (packageReferencesDefinition == null)
            {
                return false;
            }

            // Stays false when every reference already uses the new form, so the return value
            // reports whether any attribute was rewritten.
            bool mutationHappened = false;

            var namedElementRef = packageReferencesDefinition.Parent;
            if (namedElementRef != null)
            {
                XName sourceFileReferenceName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");

                var sourceFileReferenceElements = namedElementRef.Descendants(sourceFileReferenceName);
                foreach (var element in sourceFileReferenceElements)
                {
                    var storagePathAttribute = element.Attribute("StoragePath");
                    var storagePath = storagePathAttribute.Value;

                    // The prefix comparison ignores case, so a scheme written in a different case
                    // is converted too.
                    if (storagePath.StartsWith("vellevia://nistore/", StringComparison.OrdinalIgnoreCase))
                    {
                        string[] storagePathParts = GetStoragePathParts(storagePath);

                        // Exactly five segments are required. Any other count raises
                        // InvalidParseException, which ends the whole mutation while rewrites made
                        // to earlier references stay in the tree.
                        if (storagePathParts.Length == 5)
                        {
                            storagePathAttribute.Value = GetNewStoragePathUri(storagePathParts);
                            mutationHappened = true;
                        }
                        else
                        {
                            throw new InvalidParseException("Invalid package url encountered while mutating package references");
                        }
                    }
                    else if (!storagePath.StartsWith("ref://", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidParseException("Unrecognized package url encountered while mutating package references");
                    }
                    // else the reference is already the new URI style, so no need to mutate it
                }
            }

            return mutationHappened;
        }

        internal static XElement GetPackageReferencesDefinition(XElement rootElement)
        {
            // Matched by both local name and namespace. Only the first definition in document
            // order is returned, or null when there is none.
            XName packageReferencesDefinitionName = XName.Get("PackageReferencesDefinition", "http://www.ni.com/GComponent.xsd");
            return rootElement.Descendants(packageReferencesDefinitionName).FirstOrDefault();
        }

        private static string[] GetStoragePathParts(string originalStoragePath)
        {
            // Strips the prefix by its length, which is valid because the caller matched the
            // prefix at index zero. It then splits on '/' and drops empty entries, so doubled or
            // trailing slashes do not add segments.
            return originalStoragePath.Remove(0, "vellevia://nistore/".Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string GetNewStoragePathUri(string[] parts)
        {
            string origin = parts[0];
            string user = parts[1];
            string packageId = parts[2];
            string fileName = parts[3];
            string version = parts[4];

            return ("ref://" + origin + "/" + user + "/" + packageId + "-" + version + "/" + fileName);
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
