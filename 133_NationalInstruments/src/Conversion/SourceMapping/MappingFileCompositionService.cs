/*
 * Builds composition exports for .gconversion mapping files. UpdateMetadata has
 * MappingSourceSummarizer load the XML, compute a package reference from the file's location, and
 * collect root source paths, qualified names and primitive ids into one metadata dictionary. That
 * dictionary is both cached with the dynamic host and attached to an export whose value is created
 * lazily. When the export is realized, GetExportCreator reads the package reference back out of
 * the metadata and wraps the file in an InstalledMappingFilePackageMap, which parses the full
 * mapping file only on its first lookup and answers every query with either nothing or that one
 * package reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel.Mutation;
using QualifiedName = NationalInstruments.Core.QualifiedName;
using PackageHelpers = NationalInstruments.ComponentEditor.SourceModel.PackageHelpers;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// An <see cref="ICompositionExport"/> instance that collects the root path and <see cref="QualifiedName"/> and <see cref="PrimitiveId"/> information from
    /// a mapping file that matches the <c>.gconversion</c> file extension.
    /// </summary>
    [ExportDynamicComposition(typeof(MappingFileCompositionService), ".gconversion")]
    public class MappingFileCompositionService : DynamicComposition
    {
        /// <inheritdoc/>
        public override IEnumerable<Export> UpdateMetadata(string filePath, ICompositionHost compositionHost, IDynamicCompositionHost dynamicHost)
        {
            List<Export> exports = new List<Export>();

            // Null comes back when the file does not exist, is not well-formed XML, or no package
            // reference can be computed from its path; the method then returns an empty list and
            // registers nothing with the dynamic host.
            IDictionary<string, object> metadata = MappingSourceSummarizer.CreateMappingFileSummaryMetadata(compositionHost, filePath);
            if (null != metadata)
            {
                // The cache entry and the export below are given the same metadata dictionary
                // instance, keyed by this service's full type name and the file path.
                dynamicHost.AddDynamicCompositionCacheExport(typeof(MappingFileCompositionService).FullName, filePath, PackageMapComponentMetadataView.PackageMapProviderIdentifier, PackageMapComponentMetadataView.ExportType, metadata);
                // The lambda captures filePath, metadata and compositionHost, so building the
                // package map is deferred until the export's value is first requested.
                exports.Add(new Export(PackageMapComponentMetadataView.ExportType, metadata, () => GetExportCreator(filePath, PackageMapComponentMetadataView.PackageMapProviderIdentifier, metadata, compositionHost)));
            }

            return exports;
        }

        /// <inheritdoc/>
        public override object GetExportCreator(string filePath, string providerId, IDictionary<string, object> metadata, ICompositionHost host)
        {
            // Expects a string stored under the "PackageReference" key; that string is what every
            // successful lookup on the returned map reports.
            var packageReference = (string)metadata["PackageReference"];
            return new InstalledMappingFilePackageMap(host, filePath, packageReference);
        }

        /// <summary>
        /// Class that abstracts away the notion of where mappings for <see cref="QualifiedName"/>s or file paths come from so that source files don't have to concern themselves
        /// with the differences between AppMappings and SourceMappings.
        /// </summary>
        private class InstalledMappingFilePackageMap : IPackageMapComponent
        {
            /// <summary>
            /// Only the path conversion happens here; the mapping file itself is not read until the
            /// first lookup touches MappingCollection.
            /// </summary>
            public InstalledMappingFilePackageMap(ICompositionHost host, string path, string packageReference)
            {
                _host = host;
                _path = LVPathHelper.CreateLVPath(path);
                _packageReference = packageReference;
            }

            /// <summary>
            /// Creates and fills the collection from the mapping file on first access and reuses
            /// that same instance on every later access, so the three lookup methods share one
            /// parsed copy.
            /// </summary>
            private MappingCollection MappingCollection
            {
                get
                {
                    if (null == _mappingCollection)
                    {
                        _mappingCollection = new MappingCollection(_host, null);
                        _mappingCollection.AddMappingsFromMappingFile(_path);
                    }
                    return _mappingCollection;
                }
            }

            /// <summary>
            /// A path counts as mapped when it has either a file path mapping or a wizard path
            /// mapping, matching the FilePathSource/ClassPathSource and ExpressNodeSource entries
            /// the summarizer turns into root paths; the result is empty or holds exactly this
            /// file's package reference.
            /// </summary>
            public IEnumerable<string> FindSourcePathMappings(LVPath sourcePath)
            {
                if (!MappingCollection.HasFilePathMapping(sourcePath) && !MappingCollection.HasWizardPathMapping(sourcePath))
                    return Enumerable.Empty<string>();
                return _packageReference.ToEnumerable();
            }

            /// <summary>
            /// A qualified name counts as mapped through either a file qualified name mapping or a
            /// refnum type mapping; the result is empty or the single package reference.
            /// </summary>
            public IEnumerable<string> FindQualifiedNameMappings(QualifiedName qualifiedName)
            {
                if (!MappingCollection.HasFileQualifiedNameMapping(qualifiedName) && !MappingCollection.HasRefnumTypeMapping(qualifiedName))
                    return Enumerable.Empty<string>();
                return _packageReference.ToEnumerable();
            }

            public IEnumerable<string> FindSourcePrimitiveIdMappings(PrimitiveId sourcePrimitiveId)
            {
                MappingTarget targetId;
                // Only whether a mapping exists matters here; the target written to targetId is
                // not used.
                if (!MappingCollection.TryFindPrimitiveIdMapping(sourcePrimitiveId, out targetId))
                    return Enumerable.Empty<string>();
                return _packageReference.ToEnumerable();
            }

            private MappingCollection _mappingCollection;
            private readonly LVPath _path;
            private readonly ICompositionHost _host;
            private readonly string _packageReference;
        }

        /// <summary>
        /// Each instance accumulates the lists for one mapping file;
        /// CreateMappingFileSummaryMetadata makes a fresh instance per call, so nothing carries
        /// over between files.
        /// </summary>
        private class MappingSourceSummarizer
        {
            public static IDictionary<string, object> CreateMappingFileSummaryMetadata(
                ICompositionHost host, string filePath)
            {
                // Both the document and the package reference are computed before the null check,
                // so the package reference lookup runs even when the file failed to load.
                XDocument mappingFile = LoadMappingFile(filePath);
                var packageReference = PackageHelpers.ComputePackageReferenceFromPath(host, filePath);

                if (null != mappingFile && null != packageReference)
                {
                    var mappingSourceSummarizer = new MappingSourceSummarizer();
                    mappingSourceSummarizer.SummarizeMappingFile(mappingFile);

                    // Root paths are turned into strings, the entry is flagged as coming from an
                    // installed package, and the package reference's Uri is stored alongside the
                    // file path.
                    return PackageMapComponentMetadataView
                        .CreateMetadataDictionary(mappingSourceSummarizer._rootSourcePaths.Select(p => p.ToString()),
                            mappingSourceSummarizer._qualifiedNames, mappingSourceSummarizer._primitiveIds,
                            true /* fromInstalledPackage */, filePath, packageReference.Uri);
                }

                return null;
            }

            private static XDocument LoadMappingFile(string path)
            {
                // A missing file or an XmlException yields null; other exception types are not
                // caught here and reach the caller.
                if (LongPathFile.Exists(path))
                {
                    try
                    {
                        return path.LoadXDocument();
                    }
                    catch (XmlException)
                    {
                        /* If there's a problem parsing the file, just return null which will cause
                             * the file to be skipped. */
                    }
                }

                return null;
            }

            private void HandleFilePathSource(XElement filePathSource)
            {
                // An absent FilePath attribute gives an empty string, which is still converted and
                // passed to AddRootSourcePath.
                var path = LVPathHelper.CreateLVPath(GetAttribute(filePathSource, "FilePath"));
                AddRootSourcePath(path);
            }

            private void HandleExpressNodeSource(XElement filePathSource)
            {
                var path = LVPathHelper.CreateLVPath(GetAttribute(filePathSource, "WizardPath"));
                AddRootSourcePath(path);
            }

            /// <summary>
            /// Collapses paths into shared roots. Example: with C:\A\B\x.vi already stored, adding
            /// C:\A\C\y.vi finds the common components C: and A, so the entry becomes C:\A; adding
            /// D:\z.vi afterwards matches nothing and is appended. A path stored without merging
            /// keeps its full form and original casing, while a merged root is built from
            /// upper-cased components.
            /// </summary>
            private void AddRootSourcePath(LVPath filePath)
            {
                // Check to see if it makes sense to roll the new path into an existing RootSourcePath. If we find a match, just return early.
                for (var i = 0; i < _rootSourcePaths.Count; i++)
                {
                    // The new path is folded into the first root that shares a root with it; later
                    // entries are not examined, even if they could also have merged.
                    var commonRoot = CalculateCommonRoot(filePath, _rootSourcePaths[i]);
                    if (!LVPathHelper.IsNullOrEmpty(commonRoot))
                    {
                        _rootSourcePaths[i] = commonRoot;
                        return;
                    }
                }

                // ...no match, so add a new root path
                _rootSourcePaths.Add(filePath);
            }

            private void HandleFileQualifiedNameSource(XElement fileQualifiedNameSource)
            {
                var qualifiedNameString = GetAttribute(fileQualifiedNameSource, "QualifiedName");
                HandleQualifiedNameSource(qualifiedNameString);
            }

            private void HandleRefnumTypeSource(XElement refnumTypeSource)
            {
                var qualifiedNameString = GetAttribute(refnumTypeSource, "QualifiedName");
                HandleQualifiedNameSource(qualifiedNameString);
            }

            private void HandleQualifiedNameSource(string qualifiedNameString)
            {
                if (!String.IsNullOrEmpty(qualifiedNameString))
                {
                    try
                    {
                        // A string that fails to parse is dropped, so that name is absent from the
                        // metadata; names that parse are added without removing duplicates.
                        var qualifiedName = QualifiedName.Parse(qualifiedNameString);
                        _qualifiedNames.Add(qualifiedName);
                    }
                    catch (InvalidQualifiedNameException)
                    {
                        /* Eat the exception since somehow an invalid QualifiedName crept into the mapping file. */
                    }
                }
            }

            private void HandlePrimitiveIdSource(XElement primitiveIdSource)
            {
                var sourcePrimitiveIdString = GetAttribute(primitiveIdSource, "PrimitiveId");
                if (!String.IsNullOrEmpty(sourcePrimitiveIdString))
                {
                    // Parse errors are not caught: a non-numeric value, or one outside the Int16
                    // range such as 40000, throws out of SummarizeMappingFile and so out of
                    // UpdateMetadata.
                    var primitiveIdNumeric = Int16.Parse(sourcePrimitiveIdString, CultureInfo.InvariantCulture);
                    _primitiveIds.Add((PrimitiveId)primitiveIdNumeric);
                }
            }

            /// <summary>
            /// Returns null when fewer than two leading components agree, which tells
            /// AddRootSourcePath to keep looking.
            /// </summary>
            private LVPath CalculateCommonRoot(LVPath filePath, LVPath rootSourcePath)
            {
                var commonComponentsBetweenPaths = FindCommonComponentsBetweenPaths(filePath, rootSourcePath);
                if (!ShouldUsePathComponentsAsRootPath(commonComponentsBetweenPaths))
                    return null;

                return LVPathHelper.CreateLVPath(string.Join("\\", commonComponentsBetweenPaths));
            }

            private static List<string> FindCommonComponentsBetweenPaths(LVPath filePath, LVPath rootSourcePath)
            {
                var filePathComponents = LVPathToComponents(filePath);
                var rootSourceComponents = LVPathToComponents(rootSourcePath);
                // Zip stops at the shorter path, and TakeWhile keeps only the leading run of equal
                // components, so C:\A\B against C:\A\X\B yields C: and A and ignores the later
                // matching B.
                return filePathComponents.Zip(rootSourceComponents, (c1, c2) => new KeyValuePair<string,string>(c1, c2))
                    .TakeWhile(pair => pair.Key.Equals(pair.Value, StringComparison.OrdinalIgnoreCase))
                    .Select(pair => pair.Key)
                    .ToList();
            }

            private static bool ShouldUsePathComponentsAsRootPath(IEnumerable<string> potentialRootPathComponents)
            {
                // The threshold of two keeps paths that share only a drive apart: C:\A\x.vi and
                // C:\B\y.vi share just C:, so they stay separate roots.
                return potentialRootPathComponents.Count() >= 2;
            }

            private static IEnumerable<string> LVPathToComponents(LVPath path)
            {
                // Upper-casing happens before splitting, so every component handed back, and any
                // merged root built from them, is upper case; only backslashes separate
                // components.
                return path.ToString().ToUpperInvariant().Split('\\');
            }

            // Wrap a common pattern when using XElement, so that the calling code can bypass the NREs when
            // querying for an Attribute or Element that doesn't exist.
            private static String GetAttribute(XElement xElement, string attributeName)
            {
                // Looks the attribute up in no namespace and returns an empty string instead of
                // null when it is absent, so callers only have to test for empty.
                return xElement.Attribute(XName.Get(attributeName, String.Empty))?.Value ?? String.Empty;
            }

            private void SummarizeMappingFile(XDocument mappingFile)
            {
                // Guards against a null document or a document without a root element; either
                // leaves all three lists empty.
                var root = mappingFile?.Root;
                if (null == root) return;

                // Only the first child whose local name is MappingDefinition in any letter case is
                // used, whatever its namespace; without one the lists stay empty.
                var mappingDefinition = root.Elements()
                    .FirstOrDefault(element => element.Name.LocalName.Equals("MappingDefinition", StringComparison.OrdinalIgnoreCase));
                if (null == mappingDefinition) return;

                // Not all mapping files will mutate when the mutation targets are not present
                ApplyQualifiedNameMutations(root);

                // Runs after the mutations so qualified-name attributes are read in their
                // rewritten form. The cases compare local names exactly, including case, and any
                // other element is skipped.
                foreach (var mapping in mappingDefinition.Elements())
                {
                    switch (mapping.Name.LocalName)
                    {
                        case "FilePathSource":
                        case "ClassPathSource":
                            HandleFilePathSource(mapping);
                            break;
                        case "FileQualifiedNameSource":
                        case "ClassQualifiedNameSource":
                            HandleFileQualifiedNameSource(mapping);
                            break;
                        case "RefnumTypeSource":
                            HandleRefnumTypeSource(mapping);
                            break;
                        case "PrimitiveIdSource":
                            HandlePrimitiveIdSource(mapping);
                            break;
                        case "ExpressNodeSource":
                            HandleExpressNodeSource(mapping);
                            break;
                    }
                }
            }

            /// <summary>
            /// Since we are only inspecting, then only apply mappings that are applicable to the file.
            /// </summary>
            private void ApplyQualifiedNameMutations(XElement rootElement)
            {
                var qualifiedNameDelimiterMutationArcEB40 = new DateTime(2018, 04, 25);

                IDictionary<string, Version> userSettings = null;

                // The three mutations target the three qualified-name source elements in the
                // mapping namespace and rewrite each element's QualifiedName attribute; they share
                // the same version string and timestamp.
                var forwardMutations = new ForwardMutation[]
                {
                    new QualifiedNameDelimiterMutation("6.1.0d0", qualifiedNameDelimiterMutationArcEB40,
                        XName.Get("FileQualifiedNameSource", MappingNamespaceSchema.ParsableNamespaceName),
                        "QualifiedName"),
                    new QualifiedNameDelimiterMutation("6.1.0d0", qualifiedNameDelimiterMutationArcEB40,
                        XName.Get("ClassQualifiedNameSource", MappingNamespaceSchema.ParsableNamespaceName),
                        "QualifiedName"),
                    new QualifiedNameDelimiterMutation("6.1.0d0", qualifiedNameDelimiterMutationArcEB40,
                        XName.Get("RefnumTypeSource", MappingNamespaceSchema.ParsableNamespaceName),
                        "QualifiedName")
                };

                // Go through all forward mutations and check if the element name is a match.
                // If it is, mutate and also add new user setting.
                foreach (var mutation in forwardMutations)
                {
                    // Each mutation receives the root by reference and runs in array order; the
                    // settings each one reports are not passed on from this method.
                    mutation.MutateForward(ref rootElement, out userSettings);
                }
            }

            /// <summary>
            /// Root paths after merging by AddRootSourcePath; the list can hold full file paths as
            /// well as shortened common roots.
            /// </summary>
            private readonly List<LVPath> _rootSourcePaths = new List<LVPath>();
            private readonly List<QualifiedName> _qualifiedNames = new List<QualifiedName>();
            private readonly List<PrimitiveId> _primitiveIds = new List<PrimitiveId>();
        }
    }
}
