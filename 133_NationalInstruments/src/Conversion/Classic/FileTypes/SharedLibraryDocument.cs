using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Represents a shared library call document.
    /// </summary>
    public class SharedLibraryDocument : ClassicFile
    {
        /// <summary>
        /// Converted shared library documents get the "sli" extension and use
        /// SharedLibraryDocumentConverter.
        /// </summary>
        private class SharedLibraryDocumentConversionEntryConfiguration : ConversionEntryConfiguration
        {
            private const string FileExtension = "sli";
            public override string NextGenExtension => FileExtension;
            public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
            {
                return new SharedLibraryDocumentConverter(conversionEntry.Host, conversionEntry).ToEnumerable();
            }
        }

        private readonly List<SharedLibraryEntryPoint> _entryPoints;
        private readonly DynamicFileDependenciesSet _dependenciesSet;
        private Dictionary<QualifiedName, LVPath> _linkedQualifiedNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedLibraryDocument" /> class for conversions process.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="documentPath">The document path.</param>
        public SharedLibraryDocument(ICompositionHost host, LVPath documentPath) : base(host, documentPath)
        {
            _entryPoints = new List<SharedLibraryEntryPoint>();
            // The dependency set is created up front, so AddDependency works before population.
            _dependenciesSet = new DynamicFileDependenciesSet(this);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SharedLibraryDocument"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="documentPath">The document path.</param>
        /// <param name="pathToLibrary">The path to the shared library.</param>
        /// <param name="pathType">Type of a path to the shared library.</param>
        public SharedLibraryDocument(ICompositionHost host, LVPath documentPath, LVPath pathToLibrary, SharedLibraryPathType pathType) : base(host, documentPath)
        {
            // The path type and library path set here are what BelongToSharedLibraryDocument
            // compares.
            _entryPoints = new List<SharedLibraryEntryPoint>();
            PlatformSpecificPathToLibrary = pathToLibrary;
            PathType = pathType;
            _dependenciesSet = new DynamicFileDependenciesSet(this);
        }

        /// <summary>
        /// Gets the FileType of this document.
        /// </summary>
        public override ClassicFileType FileType => Host.GetSharedExportedValue<InMemorySharedLibraryDocumentType>();

        /// <summary>
        /// Gets an enumerator for the entry points belonging to this XML shared library call document.
        /// </summary>
        public IEnumerable<SharedLibraryEntryPoint> EntryPoints => _entryPoints;

        /// <summary>
        /// Adds the entry point to document.
        /// </summary>
        public void AddEntryPoint(SharedLibraryEntryPoint entryPoint)
        {
            // A back-reference is set, so an entry point belongs to the document it was added to
            // last.
            entryPoint.SharedLibraryDocument = this;
            _entryPoints.Add(entryPoint);
        }

        protected override FileDependenciesSet DoPopulateDependencies()
        {
            // The same set instance is always returned, holding whatever has been added so far.
            return _dependenciesSet;
        }

        /// <summary>
        /// Adds the dependency to file's dependency set.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        public void AddDependency(FileDependency dependency)
        {
            _dependenciesSet.AddDependency(dependency);
        }

        /// <summary>
        /// Gets or sets the platform specific path to the shared library.
        /// </summary>
        public LVPath PlatformSpecificPathToLibrary { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="SharedLibraryPathType" />
        /// </summary>
        public SharedLibraryPathType PathType { get; set; }

        /// <summary>
        /// Whether the library is referenced by relative path.
        /// </summary>
        public bool WasLibraryReferencedByRelativePath { get; set; }

        public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
        {
            return new SharedLibraryDocumentConversionEntryConfiguration();
        }

        protected override Task<LoadResult> LoadInternal(Stream stream)
        {
            // These documents are built in memory, so there is nothing to load from a stream.
            return Task.FromResult(LoadResult.Unknown);
        }

        protected override void UnloadInternal()
        {
        }

        /// <summary>
        /// Registers a QualifiedName generated by a linked file. SharedLibraryDocuments refer to linked files via paths
        /// being passed as arguments to the entry points or via Studio conversion custom functions, which are the common 
        /// sub-vis used to enhance entry point behavior in LabVIEW Studio. At conversion time, they need to reference 
        /// the nextgen converted file contained in the shared library. This method adds the path of those files.
        /// </summary>
        /// <param name="name">QualifiedName that a file called within its paths will override.</param>
        /// <param name="path">The qualified path.</param>
        public void AddLinkedQualifiedName(QualifiedName name, LVPath path)
        {
            // Usually this is empty.
            if (_linkedQualifiedNames == null)
            {
                _linkedQualifiedNames = new Dictionary<QualifiedName, LVPath>();
            }

            // Adding the same qualified name twice throws ArgumentException.
            _linkedQualifiedNames.Add(name, path);
        }

        public override void RegisterLinkedQualifiedNames(QualifiedNameMap qualifiedNameMap)
        {
            // Base registrations run first; linked names are registered after them.
            base.RegisterLinkedQualifiedNames(qualifiedNameMap);
            if (_linkedQualifiedNames != null)
            {
                foreach (var kvp in _linkedQualifiedNames)
                {
                    RegisterLinkedPathQualifiedName(qualifiedNameMap, kvp.Value, kvp.Key);
                }
            }
        }
    }
}
