using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    class MutatePackageReferenceStoragePaths : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.5.0f0");
        private static readonly DateTime _date = new DateTime(2016, 05, 19);

        public MutationAttributes Attributes => MutationAttributes.ForwardCompatible;
        public DateTime DateAdded => _date;
        public Version Version => _version;

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement)) return false;

            XElement definition = GetPackageReferencesDefinition(rootElement);
            if (definition == null)
                return false;

            bool madeMutations = false;
            // Only references below the definition's parent element are visited, not the whole
            // document.
            var projectElement = definition.Parent;
            if (projectElement != null)
            {
                var fileReferenceName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");

                // iterate through all sourceFileReferences in the componentdiagram
                foreach (var fileReference in projectElement.Descendants(fileReferenceName))
                {
                    var storagePathAttribute = fileReference.Attribute("StoragePath");
                    var storagePathString = storagePathAttribute.Value;

                    // only mutate vellevia:// urls-the schema dictates these are all we need to mutate
                    if (storagePathString.StartsWith("vellevia://nistore/", StringComparison.OrdinalIgnoreCase))
                    {
                        string[] storagePathComponents = GetStoragePathParts(storagePathString);

                        if (storagePathComponents.Length == 5)
                        {
                            storagePathAttribute.Value = GetNewStoragePathUri(storagePathComponents);
                            madeMutations = true;
                        }
                        else
                        {
                            throw new InvalidParseException("Invalid package url encountered while mutating package references");
                        }
                    }
                    else if (!storagePathString.StartsWith("ref://", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidParseException("Unrecognized package url encountered while mutating package references");
                    }
                }
            }

            // True only if at least one vellevia path was rewritten.
            return madeMutations;
        }

        /// <summary>
        /// Returns the first PackageReferencesDefinition in the GComponent namespace anywhere below
        /// the root, or null when there is none; the other package reference mutations use the same
        /// lookup.
        /// </summary>
        internal static XElement GetPackageReferencesDefinition(XElement rootElement)
        {
            var modelDefinitionTypeName = XName.Get("PackageReferencesDefinition", "http://www.ni.com/GComponent.xsd");
            return rootElement.Descendants(modelDefinitionTypeName).FirstOrDefault();
        }

        private static string[] GetStoragePathParts(string originalStoragePath)
        {
            // Empty segments are dropped, so doubled or trailing slashes do not change the segment
            // count.
            return originalStoragePath.Remove(0, "vellevia://nistore/".Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Expects exactly five parts; the fourth and fifth swap places, and the fifth is appended
        /// to the third after a hyphen.
        /// </summary>
        private static string GetNewStoragePathUri(string[] parts)
        {         
            return $"ref://{parts[0]}/{parts[1]}/{parts[2]}-{parts[4]}/{parts[3]}";
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
