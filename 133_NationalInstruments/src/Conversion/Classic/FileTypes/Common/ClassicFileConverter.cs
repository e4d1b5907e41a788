using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
{
    /// <summary>
    /// Base class for converting a <see cref="ClassicFile"/> to a LabVIEW NG file.
    /// </summary>
    public abstract class ClassicFileConverter
    {
        private List<NextGenFileDependency> _packageReferences;

        /// <summary>
        /// The host instance for this converter.
        /// </summary>
        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// Gets a reference to the <see cref="ClassicFile"/> being converted.
        /// </summary>
        public ClassicFile ClassicFile { get; private set; }

        /// <summary>
        /// Gets a reference to the <see cref="ConversionEntry"/> used for conversion.
        /// </summary>
        public ConversionEntry ConversionEntry { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassicFileConverter"/> abstract class for the specified
        /// <see cref="ClassicFile"/> object.
        /// </summary>
        protected ClassicFileConverter(ICompositionHost host, ConversionEntry conversionEntry)
        {
            Verifier.VerifyArgumentIsNotNull(host, "host");
            // Files whose type cannot be loaded are allowed while unloaded; loadable ones must
            // have been loaded at least once, even if the load failed.
            if (conversionEntry.ClassicFile.FileType.IsLoadable && conversionEntry.ClassicFile.LoadResult == LoadResult.Unknown)
            {
                throw new InvalidStateException("ClassicFile must be loaded");
            }
            Host = host;
            ClassicFile = conversionEntry.ClassicFile;
            ConversionEntry = conversionEntry;
        }

        /// <summary>
        /// Primary method for converting the document in the converter's object model to the converter's <see cref="ClassicFile"/>.
        /// This should save the converted file only in memory.
        /// </summary>
        /// <returns>An awaitable <see cref="Task"/> that converts the file.</returns>
        protected abstract Task ConvertInternalAsync();

        /// <summary>
        /// Returns a mapping of the converted document to the <see cref="ClassicFile"/>, or null
        /// if mapping is not supported.
        /// </summary>
        [Obsolete("Use MappingSourceGenerator.CreateMapping instead.")]
        [ExcludeFromCodeCoverage]
        public virtual NationalInstruments.Conversion.SourceMapping.MappingSource GenerateMapping() => null;

        internal virtual MappingTargetGenerator CreateMappingTargetGenerator() => null;

        /// <summary>
        /// A list of the dependencies of the file which have or will be converted to LabVIEW NG-based references.
        /// </summary>
        public IEnumerable<NextGenFileDependency> NextGenFileDependencies
        {
            get
            {
                // Built on the first read and cached; dependencies added later by ClassicFile are
                // not picked up.
                if (_packageReferences == null)
                {
                    _packageReferences = new List<NextGenFileDependency>();
                    var packageMappingManager = Host.GetSharedExportedValue<PackageMappingManager>();
                    // This requires PopulateDependencies to have been called on the file first,
                    // because DependencySet is null until then.
                    foreach (var classicFileDependency in ClassicFile.DependencySet.FileDependencies)
                    {
                        //See if we have a mapping that takes care of this dependency
                        if (classicFileDependency is NextGenFileDependency nextGenFileDependency)
                        {
                            // Dependencies already in the converted form are passed through
                            // unchanged.
                            _packageReferences.Add(nextGenFileDependency);
                            continue;
                        }

                        var dependencyIdentifier = (classicFileDependency as ScheduledDependency)?.DependencyIdentifier;

                        //Consult the mapping database to find a a package based on the qualified name
                        if (dependencyIdentifier is QualifiedNameDependencyIdentifier qualifiedNameIdentifier)
                        {
                            foreach (var dependency in packageMappingManager.CreatePackageDependencies(qualifiedNameIdentifier.DependencyName))
                            {
                                // Duplicates are removed only on the qualified-name path; the
                                // other branches may add the same package more than once.
                                if (!_packageReferences.Contains(dependency))
                                {
                                    _packageReferences.Add(dependency);
                                }
                            }
                            continue;
                        }

                        //Consult the mapping database to find a package based on the gPath name
                        if (classicFileDependency is TargetedDependency targetedFileDependency)
                        {
                            if (targetedFileDependency.NextGenFileDependency != null)
                            {
                                _packageReferences.Add(targetedFileDependency.NextGenFileDependency);
                            }
                            else
                            {
                                //Resolve the potentially unlinked path to an absolute path
                                if (ClassicFile.TryResolveToPseudopathOrAbsolutePath(targetedFileDependency.LogicalPath, out LVPath absolutePath))
                                {
                                    // Package mappings are looked up both by resolved path and by
                                    // qualified name, so one dependency can contribute packages
                                    // from each.
                                    _packageReferences.AddRange(packageMappingManager.CreatePackageDependencies(absolutePath));
                                }

                                if(targetedFileDependency.QualifiedName != QualifiedName.Empty)
                                {
                                    _packageReferences.AddRange(packageMappingManager.CreatePackageDependencies(targetedFileDependency.QualifiedName));
                                }
                            }
                            continue;
                        }
                    }
                }

                return _packageReferences;
            }
        }

        /// <summary>
        /// Returns the qualified name of the converted document, or <see cref="QualifiedName.Empty"/> if
        /// no qualified name is known.
        /// </summary>
        [Obsolete("This property is no longer used to compute the desired converted file name. Set ConversionEntryBuilder.ConvertedFileName instead.")]
        public virtual QualifiedName NextGenName => QualifiedName.Empty;

        /// <summary>
        /// Returns the name extension to use for the NG file, or null to use the default.
        /// </summary>
        [Obsolete("It is no longer necessary to override this property; override ClassicFileConversionSessionConfiguration.NextGenExtension instead.")]
        protected virtual string NextGenExtension => null;

        /// <summary>
        /// Converts the <see cref="ClassicFile"/> file to its graphical VI file.
        /// </summary>
        public async Task ConvertAsync() => await ConvertInternalAsync();

        /// <summary>
        /// Perform rollback/cleanup if required. The default behavior here is
        /// to unload/dispose objects.
        /// </summary>
        public virtual void OnAborted()
        {
        }

        internal static bool UseVICallerMoc(IVIConversionBehavior conversionBehavior, NationalInstruments.Conversion.Classic.Heap.DependencyMoc dependencyMoc)
        {
            // An explicit setting takes precedence; otherwise the caller moc is used when no
            // behavior is given or the target extension is ".gvi".
            return dependencyMoc switch
            {
                NationalInstruments.Conversion.Classic.Heap.DependencyMoc.UseExtension => conversionBehavior == null || conversionBehavior.NextGenNameExtension == ".gvi",
                NationalInstruments.Conversion.Classic.Heap.DependencyMoc.ForceCdl => false,
                _ => conversionBehavior == null || conversionBehavior.NextGenNameExtension == ".gvi",
            };
        }
    }
}
