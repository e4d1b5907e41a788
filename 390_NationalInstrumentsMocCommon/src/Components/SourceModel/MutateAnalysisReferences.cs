/*
 * Rewrites source file references in a project's package references section so that old analysis
 * package paths point at fixed replacement references. It finds the section through
 * MutatePackageReferenceStoragePaths.GetPackageReferencesDefinition and scans every
 * SourceFileReference beneath that definition's parent. Each reference falls into one of three
 * groups by a substring of its storage path. The first reference in a group is rewritten in place,
 * and later ones in the same group are deleted after the scan. Only forward mutation is supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// This Mutation replaces the Analysis* PackageReferencesDefinitions with their mapped
    /// equivalents.
    /// </summary>
    internal class MutateAnalysisReferences : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.6.0d2");
        private static readonly DateTime _date = new DateTime(2016, 6, 3);

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.Mutate;
        public DateTime DateAdded => _date;
        public Version Version => _version;

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Assigned first because an out parameter must be set on every path, and this mutation
            // never adds namespaces.
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var packageReferencesDefinition = MutatePackageReferenceStoragePaths.GetPackageReferencesDefinition(rootElement);
            // The parent of the first definition found is the search scope, so references anywhere
            // beneath it are scanned, including those inside the definition itself. With no
            // definition, or a definition without a parent, the method returns false.
            var namedElementRef = packageReferencesDefinition?.Parent;

            if (namedElementRef != null)
            {
                bool analysisFound = false;
                bool analysisBaseFound = false;
                bool analysisControlFound = false;
                // Duplicates are only collected here and removed after the loop, because removing
                // nodes while the lazy Descendants query is still walking the tree would disturb
                // the enumeration.
                var elementsToRemove = new List<XElement>();

                XName sourceFileReferenceName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
                var sourceFileReferenceElements = namedElementRef.Descendants(sourceFileReferenceName);
                foreach (var element in sourceFileReferenceElements)
                {
                    var storagePathAttribute = element.Attribute("StoragePath");
                    var nameAttribute = element.Attribute("Name");
                    var storagePath = storagePathAttribute.Value;

                    // The three checks run in order and the first match wins. A path such as
                    // x/AnalysisBase/y does not contain the /Analysis/ segment, so it reaches the
                    // second branch. Paths that match none of the checks are left untouched.
                    if (storagePath.Contains("/Analysis/"))
                    {
                        if (!analysisFound)
                        {
                            analysisFound = true;
                            storagePathAttribute.Value = "ref://ni/analysis/advanced-src/1.0.1.0";
                            nameAttribute.Value = @"ni\-analysis\-advanced\-src\-1\.0\.1\.0\.niaddon";
                        }
                        else
                        {
                            // A second or later reference in the same group is dropped, so at most
                            // one reference per group survives.
                            elementsToRemove.Add(element);
                        }
                    }
                    else if (storagePath.Contains("/AnalysisBase/"))
                    {
                        if (!analysisBaseFound)
                        {
                            analysisBaseFound = true;
                            storagePathAttribute.Value = "ref://ni/analysis/basic-src/1.0.1.0";
                            nameAttribute.Value = @"ni\-analysis\-basic\-src\-1\.0\.1\.0\.niaddon";
                        }
                        else
                        {
                            elementsToRemove.Add(element);
                        }
                    }
                    else if (storagePath.Contains("/Control/"))
                    {
                        if (!analysisControlFound)
                        {
                            analysisControlFound = true;
                            storagePathAttribute.Value = "ref://ni/analysis/control-src/1.0.1.0";
                            nameAttribute.Value = @"ni\-analysis\-control\-src\-1\.0\.1\.0\.niaddon";
                        }
                        else
                        {
                            elementsToRemove.Add(element);
                        }
                    }
                }

                RemoveElements(elementsToRemove);

                // True when any group matched, even if nothing was removed, and false when no
                // storage path matched.
                return analysisFound || analysisBaseFound || analysisControlFound;
            }

            return false;
        }

        private static void RemoveElements(IEnumerable<XElement> elementsToRemove)
        {
            foreach (var xElement in elementsToRemove)
            {
                xElement.Remove();
            }
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
