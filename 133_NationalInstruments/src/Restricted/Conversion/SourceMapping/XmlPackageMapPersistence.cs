/*
 * Loads a package-map XML file and answers which target packages a source file path, primitive id
 * or refnum type name maps to. The static factory reads primitive-id, root-path and refnum entries
 * straight away. File-path entries are read only on the first path lookup or path add, into a
 * DirectoryTree keyed by upper-cased, backslash-separated path components. An XmlException from
 * the first read is kept in LoadException and also stops the later path read. AddMappings extends
 * the same three tables at runtime.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    internal sealed class XmlPackageMapPersistence : IPackageMapPersistence
    {
        #region Private Members

        /// <summary>
        /// Stays null until EnsureSourcePathToPackageMappingsPopulated runs, so null means the
        /// SourcePath elements have not been read yet.
        /// </summary>
        private DirectoryTree<IEnumerable<string>> _sourcePathToPackageMappings;

        /// <summary>
        /// Each value is a one-element array holding the single target package taken from the file
        /// or from AddMappings.
        /// </summary>
        private readonly Dictionary<PrimitiveId, IEnumerable<string>> _primitiveIdPackageMappings =
            new Dictionary<PrimitiveId, IEnumerable<string>>();

        private readonly Dictionary<QualifiedName, IEnumerable<string>> _refnumTypeMapping =
            new Dictionary<QualifiedName, IEnumerable<string>>();

        private readonly List<LVPath> _rootSourcePaths = new List<LVPath>();

        /// <summary>
        /// The file at this path is opened and parsed twice: once in the factory and again on the
        /// first path lookup or path add.
        /// </summary>
        private readonly string _productMapPath;

        #endregion

        #region Constructors

        private XmlPackageMapPersistence(string productMapPath)
        {
            _productMapPath = productMapPath;
        }

        /// <summary>
        /// This is the only way to build an instance, so the eager tables are filled before any
        /// caller sees it. A missing file leaves every table empty and LoadException null.
        /// </summary>
        public static XmlPackageMapPersistence CreateFromComponentDescriptionFile(string productMapPath)
        {
            var result = new XmlPackageMapPersistence(productMapPath);
            result.LoadComponentMetadata();
            return result;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Holds only an XmlException from the first read. Other failures, such as a missing
        /// attribute, a non-numeric Id or a duplicate key, escape the factory instead.
        /// </summary>
        public System.Exception LoadException { get; private set; } 

        public IEnumerable<LVPath> RootSourcePaths => _rootSourcePaths;

        public IEnumerable<PrimitiveId> SourcePrimitiveIds => _primitiveIdPackageMappings.Keys;

        public IEnumerable<QualifiedName> SourceQualifiedNames => _refnumTypeMapping.Keys;

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads every top-level element of the root in one pass. Element names that match no case,
        /// including SourcePath, are skipped here.
        /// </summary>
        private void LoadComponentMetadata()
        {
            if (LongPathFile.Exists(_productMapPath))
            {
                using (var fileStream = LongPathFile.OpenRead(_productMapPath))
                {
                    try
                    {
                        var pathAttributeName = XName.Get("Path", string.Empty);
                        var idAttributeName = XName.Get("Id", string.Empty);
                        var qualifiedNameAttributeName = XName.Get("QualifiedName", string.Empty);
                        var targetPackageAttributeName = XName.Get("TargetPackage", string.Empty);
                        var doc = XDocument.Load(fileStream);
                        var descriptionElements = doc.Root.Elements();
                        foreach (var elem in descriptionElements)
                        {
                            string targetPackage;
                            switch (elem.Name.LocalName)
                            {
                                case "SourcePrimitiveId":
                                {
                                    var primitiveIdString = elem.Attribute(idAttributeName).Value;
                                    // Parses with the invariant culture, so "1234" gives 1234
                                    // whatever the machine locale. A value outside the short range
                                    // throws OverflowException, which is not caught.
                                    var primitiveId = short.Parse(
                                        primitiveIdString, CultureInfo.InvariantCulture);
                                    targetPackage = elem.Attribute(targetPackageAttributeName).Value;
                                    // Dictionary.Add throws ArgumentException on a repeated Id.
                                    // Only XmlException is caught here, so that exception escapes
                                    // the factory.
                                    _primitiveIdPackageMappings.Add(
                                        (PrimitiveId)primitiveId, new[] {targetPackage});
                                    break;
                                }
                                case "RootPath":
                                {
                                    var rootSourcePathString = elem.Attribute(pathAttributeName).Value;
                                    var rootSourcePath = LVPathHelper.CreateLVPath(rootSourcePathString);
                                    _rootSourcePaths.Add(rootSourcePath);
                                    break;
                                }
                                case "SourceRefnum":
                                {
                                    var refnumTypeString = elem.Attribute(qualifiedNameAttributeName).Value;
                                    var refnumTypeName = QualifiedName.Parse(refnumTypeString);
                                    targetPackage = elem.Attribute(targetPackageAttributeName).Value;
                                    _refnumTypeMapping.Add(refnumTypeName, new[] { targetPackage });
                                    break;
                                }
                            }
                        }
                    }
                    catch (XmlException ex)
                    {
                        // XDocument.Load parses the whole file before the loop starts, so a
                        // malformed file leaves all three tables empty.
                        LoadException = ex;
                    }
                }
            }
        }

        private void LoadComponentDescription()
        {
            // Skipped when the first read failed, so path lookups on a malformed file return empty
            // results. The file is parsed again here because the first pass kept nothing from
            // SourcePath elements.
            if (LongPathFile.Exists(_productMapPath) && LoadException == null)
            {
                using (var fileStream = LongPathFile.OpenRead(_productMapPath))
                {
                    var pathAttributeName = XName.Get("Path", string.Empty);
                    var targetPackageAttributeName = XName.Get("TargetPackage", string.Empty);
                    var doc = XDocument.Load(fileStream);
                    var descriptionElements = doc.Root.Elements();

                    var sourceFileMapElements = descriptionElements.Where(elem => elem.Name.LocalName == "SourcePath");
                    foreach (var elem in sourceFileMapElements)
                    {
                        var sourcePathString = elem.Attribute(pathAttributeName).Value;
                        var sourcePath = LVPathHelper.CreateLVPath(sourcePathString);
                        var targetPackage = elem.Attribute(targetPackageAttributeName).Value;
                        // Each SourcePath becomes a chain of upper-cased components in the tree.
                        _sourcePathToPackageMappings.AddPath(LVPathToComponents(sourcePath), new[] { targetPackage });
                    }
                }
            }
        }

        /// <summary>
        /// Lazy initializer shared by path lookups and path adds.
        /// </summary>
        private void EnsureSourcePathToPackageMappingsPopulated()
        {
            if (_sourcePathToPackageMappings != null)
            {
                return;
            }

            // The tree is assigned before loading. If LoadComponentDescription throws, later calls
            // see a non-null tree and do not retry the load.
            _sourcePathToPackageMappings = new DirectoryTree<IEnumerable<string>>();

            LoadComponentDescription();
        }

        public IEnumerable<string> FindFilePathMappings(LVPath path)
        {
            EnsureSourcePathToPackageMappingsPopulated();
            var matchedPath = _sourcePathToPackageMappings.FindClosestPathMatch(LVPathToComponents(path));
            // Null from the tree becomes an empty sequence, so callers never get null.
            return matchedPath ?? Enumerable.Empty<string>();
        }

        public IEnumerable<string> FindPrimitiveIdMappings(PrimitiveId primitiveId)
        {
            // An unknown id gives an empty sequence rather than null.
            if(!_primitiveIdPackageMappings.TryGetValue(primitiveId, out IEnumerable<string> targetPackage))
            {
                return Enumerable.Empty<string>();
            }

            return targetPackage;
        }

        public IEnumerable<string> FindRefnumTypeMappings(QualifiedName typeQualifiedName)
        {
            if (!_refnumTypeMapping.TryGetValue(typeQualifiedName, out IEnumerable<string> targetPackage))
            {
                return Enumerable.Empty<string>();
            }
            return targetPackage;
        }
        
        /// <summary>
        /// Each source is tested against the three types in order. A source of any other type is
        /// skipped without error.
        /// </summary>
        public void AddMappings(IEnumerable<MappingSource> mappingSources, string package)
        {
            foreach (var mappingSource in mappingSources)
            {
                // The switch statement doesn't allow the use of switch statement pattern matching because it breaks binary compatibility.
                var filePathSource = mappingSource as FilePathSource;
                var primitiveIdSource = mappingSource as PrimitiveIdSource;
                var refnumTypeSource = mappingSource as RefnumTypeSource;
                if(filePathSource != null)
                {
                    AddMapping(filePathSource.FilePath, package);
                }
                else if(primitiveIdSource != null)
                {
                    AddMapping(primitiveIdSource.PrimitiveId, package);
                }
                else if(refnumTypeSource != null)
                {
                    AddMapping(refnumTypeSource.QualifiedName, package);
                }
            }
        }

        private void AddMapping(LVPath pseudopathSource, string targetPackage)
        {
            try
            {
                // The file's SourcePath entries are loaded first, so a runtime addition joins them
                // rather than being overwritten by a later lazy load.
                EnsureSourcePathToPackageMappingsPopulated();
                _sourcePathToPackageMappings.AddPath(LVPathToComponents(pseudopathSource), new[] { targetPackage });
            }
            catch (ArgumentException e)
            {
            }
        }

        private void AddMapping(PrimitiveId primitiveId, string targetPackage)
        {
            try
            {
                // A repeated id makes Add throw ArgumentException. The exception is swallowed, so
                // the first package recorded for that id, from the file or an earlier add, is
                // kept.
                _primitiveIdPackageMappings.Add(primitiveId, new[] { targetPackage });
            }
            catch (ArgumentException e)
            {
            }
        }

        private void AddMapping(QualifiedName sourceQualifiedName, string targetPackage)
        {
            try
            {
                // As with primitive ids, a repeated qualified name keeps its first package and the
                // new one is dropped without notice.
                _refnumTypeMapping.Add(sourceQualifiedName, new[] { targetPackage });
            }
            catch (ArgumentException e)
            {
            }
        }

        private static IEnumerable<string> LVPathToComponents(LVPath path)
        {
            // Upper-casing with the invariant culture makes lookups ignore case. For example, a
            // path whose text is "c:\Lib\a.vi" becomes the components "C:", "LIB" and "A.VI".
            return path.ToString().ToUpperInvariant()
                .Split('\\');
        }
        #endregion
    }
}
