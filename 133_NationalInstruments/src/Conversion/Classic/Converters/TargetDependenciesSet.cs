/*
 * Builds the conversion entries for one project target and then links them together. The required
 * file graph is enumerated from the target's requested paths. Each file gets an entry whose
 * behavior object depends on its file type: VI, class or custom control, polymorphic VI, or none.
 * PostProcessTargetConversionEntryBuilders then runs four passes in a fixed order: abort entries
 * whose files are unusable, abort entries for built-in or skipped files, attach entries to their
 * owning library or class, and link each surviving entry to the entries it depends on. The last
 * pass returns false when any dependency lookup finds no entry on the target. ConvertiblePath
 * pairs a path with a behavior and compares behaviors only by their runtime type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Provides methods for working with target dependency sets.
    /// </summary>
    public static class TargetDependenciesSet
    {
        #region GetConvertibleDependencies

        /// <summary>
        /// Lazily yields one tuple per targeted call of the entry's file that resolves to a path:
        /// the resolved path, the behavior the dependency is expected to be converted with, and the
        /// dependency type. The branches are tried in order and the first match wins. A dependent
        /// with no behavior gives null. A class or control file gets the type behavior.
        /// AnyMocMatchingTarget copies the behavior of an existing entry for the same file and
        /// reordering target. ClassicLibrary gives null. Otherwise the polymorphic VI mapping is
        /// tried, then GetSubVIBehavior.
        /// </summary>
        private static IEnumerable<Tuple<LVPath, IVIConversionBehavior, DependencyType>> GetConvertibleDependencies(ProjectTargetBuilder projectTargetBuilder, ConversionEntryBuilder entryBuilder, DependencyWalker dependencyWalker)
        {
            // The walker is only queried as the caller enumerates, so LinkDependencyEntries drives
            // this loop one dependency at a time.
            foreach (var targetedDependency in dependencyWalker.GetTargetedCalls(entryBuilder.File.Path))
            {
                LVPath resolvedPath;
                // Logical paths that do not resolve are dropped without any message, so they never
                // reach the dependency linking or the graph-depth flag.
                if (entryBuilder.File.TryResolvePath(targetedDependency.LogicalPath, out resolvedPath))
                {
                    IVIConversionBehavior dependencyBehavior;
                    // The file is loaded before the behavior is chosen because the type and
                    // polymorphic VI branches inspect the loaded file.
                    var dependencyFile = FileLoader.GetFile(resolvedPath, projectTargetBuilder.Host);
                    // This branch must come first, because every later branch dereferences
                    // entryBuilder.ConversionBehavior.
                    if (entryBuilder.ConversionBehavior == null)
                    {
                        dependencyBehavior = null;
                    }
                    else if (LVPathHelper.EndsWith(targetedDependency.LogicalPath, ".lvclass", StringComparison.Ordinal) ||
                        LVPathHelper.EndsWith(targetedDependency.LogicalPath, ".ctl", StringComparison.Ordinal))
                    {
                        dependencyBehavior = GetDependencyTypeBehavior(entryBuilder, dependencyFile);
                    }
                    else if (targetedDependency.DependencyMoc == DependencyMoc.AnyMocMatchingTarget)
                    {
                        // Only entries already referenced by this target are searched. If none has
                        // the same path and the same ReorderingFileTarget, FirstOrDefault gives
                        // null and the dependency is yielded with a null behavior.
                        dependencyBehavior = projectTargetBuilder.ReferencedConversionEntryBuilders.FirstOrDefault(builder => builder.File.Path == resolvedPath &&
                            builder.ConversionBehavior?.ReorderingFileTarget == entryBuilder.ConversionBehavior.ReorderingFileTarget)?.ConversionBehavior;
                    }
                    else if (targetedDependency.DependencyMoc == DependencyMoc.ClassicLibrary)
                    {
                        dependencyBehavior = null;
                    }
                    else if (!TryMapPolyVIBehavior(entryBuilder.ConversionBehavior, dependencyFile, out dependencyBehavior))
                    {
                        dependencyBehavior = entryBuilder.ConversionBehavior.GetSubVIBehavior(targetedDependency.DependencyMoc);
                    }
                    yield return new Tuple<LVPath, IVIConversionBehavior, DependencyType>(resolvedPath, dependencyBehavior, targetedDependency.DependencyType);
                }
            }
        }

        /// <summary>
        /// Handles two cases and returns false for all others. If the dependency file is itself a
        /// polymorphic VI, the dependent's behavior must implement IOwningPolyVIConversionBehavior,
        /// because the cast has no check, and the owning behavior is returned. If the dependent's
        /// own behavior is a polymorphic VI behavior, its instance VIs are given InstanceBehavior.
        /// </summary>
        private static bool TryMapPolyVIBehavior(IVIConversionBehavior conversionBehavior, ClassicFile dependencyFile, out IVIConversionBehavior targetBehavior)
        {
            if (dependencyFile is PolyVirtualInstrument)
            {
                targetBehavior = ((IOwningPolyVIConversionBehavior)conversionBehavior).OwningPolyVIConversionBehavior;
                return true;
            }

            var polyVIConversionBehavior = conversionBehavior as IPolyVIConversionBehavior;
            if (polyVIConversionBehavior != null)
            {
                targetBehavior = polyVIConversionBehavior.InstanceBehavior;
                return true;
            }

            targetBehavior = null;
            return false;
        }

        /// <summary>
        /// Offers the dependent's TypeBehavior only when the session already defines an entry for
        /// the type file with that behavior. Otherwise it returns null, so the dependency is
        /// identified by the file together with a null behavior.
        /// </summary>
        private static IVIConversionBehavior GetDependencyTypeBehavior(ConversionEntryBuilder typeUserEntryBuilder, ClassicFile dependencyTypeFile)
        {
            var typeBehavior = typeUserEntryBuilder.ConversionBehavior?.TypeBehavior;
            return typeBehavior != null && typeUserEntryBuilder.ConversionSessionBuilder.FindConversionEntryBuilder(new ConversionEntryIdentifier(dependencyTypeFile, typeBehavior)) != null
                ? typeBehavior
                : null;
        }

        #endregion

        /// <summary>
        /// Asynchronously walks the file graph from the requested paths and populates dependency
        /// data on the files it visits. The value passed as the second argument is the file
        /// manager's FileLoadingCancellation.
        /// </summary>
        public static async Task PopulateFileGraphDependenciesAsync(IEnumerable<LVPath> requests, IDependencyWalker callWalker, ICompositionHost host, QualifiedNameMap qualifiedNameMap)
        {
            var positionallyBoundLog = host.GetSharedExportedValue<ClassicFileManager>().FileLoadingCancellation;
            await new PopulateDependenciesTraverser(host, callWalker, qualifiedNameMap).TraverseFileGraphAsync(requests, positionallyBoundLog);
        }

        /// <summary>
        /// Synchronous form of the traversal. Wait blocks on the traversal task and throws
        /// OperationCanceledException if the token is cancelled. The result is a HashSet, so each
        /// file appears once however many paths reach it.
        /// </summary>
        public static HashSet<ClassicFile> EnumerateRequiredFileGraph(IEnumerable<LVPath> requests, IDependencyWalker callWalker, ICompositionHost host, QualifiedNameMap qualifiedNameMap)
        {
            var cancellationToken = host.GetSharedExportedValue<ClassicFileManager>().FileLoadingCancellation;
            var traverser = new EnumerateFileGraphTraverser(host, callWalker, qualifiedNameMap);
            traverser.TraverseFileGraphAsync(requests, cancellationToken).Wait(cancellationToken);
            return traverser.Files;
        }

        /// <summary>
        /// Defines one conversion entry in the session for each file of the required graph and
        /// registers it with this target. This runs before
        /// PostProcessTargetConversionEntryBuilders, whose passes iterate these entries.
        /// </summary>
        public static void CreateHostTargetConversionEntryBuilders(ProjectTargetBuilder projectTargetBuilder, IDependencyWalker callWalker)
        {
            foreach (var classicFile in EnumerateRequiredFileGraph(projectTargetBuilder.RequestedFilePaths, callWalker, projectTargetBuilder.Host, projectTargetBuilder.QualifiedNameMap))
            {
                IVIConversionBehavior conversionBehavior;
                if (classicFile.FileType is ClassicVIType)
                {
                    conversionBehavior = new VIConversionBehavior();
                }
                else if (classicFile.FileType is ClassicClassType || classicFile.FileType is ClassicCustomControlType)
                {
                    conversionBehavior = new TypeConversionBehavior();
                }
                else if (classicFile.FileType is ClassicPolyVIType)
                {
                    conversionBehavior = new PolyVIConversionBehavior();
                }
                else
                {
                    // Files of any other type still get an entry, but with a null behavior, so
                    // GetConvertibleDependencies yields only null behaviors for their
                    // dependencies.
                    conversionBehavior = null;
                }

                var file = FileLoader.GetFile(classicFile.Path, projectTargetBuilder.Host); // Using FileLoader guarantees non-badged file
                var builder = projectTargetBuilder.ConversionSessionBuilder.DefineConversionEntry(new ConversionEntryIdentifier(file, conversionBehavior));
                projectTargetBuilder.AddConversionEntry(builder);
            }
        }

        /// <summary>
        /// The order of the passes matters. Both abort passes run first, so the parent check sees
        /// aborted owners and LinkDependencyEntries skips aborted entries. The returned value is
        /// true only when every dependency lookup found an entry on this target.
        /// </summary>
        internal static bool PostProcessTargetConversionEntryBuilders(ProjectTargetBuilder projectTargetBuilder)
        {
            AbortEntriesWithUnsuccessfullyLoadedFiles(projectTargetBuilder);
            AbortEntriesForBuiltInFiles(projectTargetBuilder);
            LinkChildEntriesToParents(projectTargetBuilder);
            return LinkDependencyEntries(projectTargetBuilder);
        }

        /// <summary>
        /// An entry whose file contents are unusable is aborted with that file's own load result as
        /// the reason.
        /// </summary>
        private static void AbortEntriesWithUnsuccessfullyLoadedFiles(ProjectTargetBuilder projectTargetBuilder)
        {
            foreach (var builder in projectTargetBuilder.ReferencedConversionEntryBuilders)
            {
                var file = builder.File;
                if (!file.ContentsAreUsable())
                {
                    builder.AbortFromFileLoadResult(file.LoadResult);
                }
            }
        }

        /// <summary>
        /// Only one abort can happen per entry. The built-in-equivalent check is tested before the
        /// skip-list check.
        /// </summary>
        private static void AbortEntriesForBuiltInFiles(ProjectTargetBuilder projectTargetBuilder)
        {
            foreach (var builder in projectTargetBuilder.ReferencedConversionEntryBuilders)
            {
                if (ClassicConversionHelpers.ShouldUseBuiltInEquivalent(builder))
                {
                    var conversionMessage = ConversionMessageFactory.ExistingFileNotConverted(LVPathHelper.LVPathToString(builder.File.Path));
                    builder.Abort(ConversionError.NonconvertibleFile, conversionMessage);
                }
                else if (ClassicConversionHelpers.IsLabVIEWFileToSkip(builder))
                {
                    // The skip message reports the file's pseudopath, as produced by its host,
                    // rather than the raw file path.
                    var pseudopath = builder.File.Host.ConvertPathToPseudopath(LVPathHelper.LVPathToString(builder.File.Path));
                    var conversionMessage = ConversionMessageFactory.VIOrAlrirenLibraryFileNotConverted(LVPathHelper.LVPathToString(pseudopath));
                    builder.Abort(ConversionError.NonconvertibleFile, conversionMessage);
                }
            }
        }

        /// <summary>
        /// Decides the owning entry for each file. A VI in a class, when object-oriented
        /// programming is supported, is owned by the class entry with the VI's TypeBehavior and is
        /// the only case that sets Parent. Any other file in such a class gets no owner. Instead, a
        /// message is logged to the class's error log if the class entry exists and is not aborted,
        /// and the file's own entry stays active. Every remaining file is checked against its
        /// containing LibraryFile with a null behavior, but only for validation.
        /// </summary>
        private static void LinkChildEntriesToParents(ProjectTargetBuilder projectTargetBuilder)
        {
            var host = projectTargetBuilder.Host;
            var conversionSessionBuilder = projectTargetBuilder.ConversionSessionBuilder;
            foreach (var conversionEntryBuilder in projectTargetBuilder.ReferencedConversionEntryBuilders)
            {
                ClassicFile newParentFile = null;
                IVIConversionBehavior newParentBehavior = null;
                var isParentClass = false;

                var file = conversionEntryBuilder.File;
                var behavior = conversionEntryBuilder.ConversionBehavior;
                var vi = file as VirtualInstrument;
                if (file.ContainingLibrary is ClassFile && host.IsObjectOrientedProgrammingSupported())
                {
                    if (vi != null)
                    {
                        newParentFile = (ClassFile)file.ContainingLibrary;
                        newParentBehavior = behavior.TypeBehavior;
                        isParentClass = true;
                    }
                    else
                    {
                        var parentEntryBuilder = conversionSessionBuilder.FindConversionEntryBuilder(
                            new ConversionEntryIdentifier((ClassFile)file.ContainingLibrary, behavior?.TypeBehavior));
                        // If the class entry is missing or aborted, nothing is logged for this
                        // non-VI file.
                        if (parentEntryBuilder != null && !parentEntryBuilder.Aborted)
                        {
                            if (file is PolyVirtualInstrument)
                            {
                                var conversionMessage = ConversionMessageFactory.PolymorphicVIMovedNextToClass(LVPathHelper.GetFileName(file.Path));
                                file.ContainingLibrary.ErrorLog.LogMessage(conversionMessage);
                            }
                            else
                            {
                                var conversionMessage = ConversionMessageFactory.ClassMemberNotSupported(LVPathHelper.GetFileName(file.Path));
                                file.ContainingLibrary.ErrorLog.LogMessage(conversionMessage);
                            }
                        }
                    }
                }
                else
                {
                    newParentFile = file.ContainingLibrary as LibraryFile;
                }
                // A missing or aborted owner aborts the child entry. An owner that loaded
                // successfully but does not accept the file as a valid child also aborts it. An
                // owner whose load result is anything but Success skips the claim check.
                if (newParentFile != null)
                {
                    var newParentBuilder = conversionSessionBuilder.FindConversionEntryBuilder(new ConversionEntryIdentifier(newParentFile, newParentBehavior));
                    if (newParentBuilder == null || newParentBuilder.Aborted)
                    {
                        var conversionMessage = ConversionMessageFactory.FileOwnerNotConverted(LVPathHelper.GetFileName(newParentFile.Path));
                        conversionEntryBuilder.Abort(ConversionError.NonconvertibleFile, conversionMessage);
                    }
                    else if (newParentFile.LoadResult == LoadResult.Success && !newParentFile.IsValidChild(file))
                    {
                        var conversionMessage = ConversionMessageFactory.FileOwnerDoesNotClaimThisFile(LVPathHelper.GetFileName(newParentFile.Path));
                        conversionEntryBuilder.Abort(ConversionError.NonconvertibleFile, conversionMessage);
                    }
                    else if (isParentClass)
                    {
                        conversionEntryBuilder.Parent = newParentBuilder;
                    }
                }
            }
        }

        /// <summary>
        /// Walks only entries that are not aborted. Each convertible dependency is linked to every
        /// matching entry on this target, which can be more than one. Any dependency without a
        /// match sets the flag. Scheduled dependencies are then linked as well, and the method
        /// returns true only if no lookup came up empty.
        /// </summary>
        private static bool LinkDependencyEntries(ProjectTargetBuilder projectTargetBuilder)
        {
            var hasToIncreaseGraphDepth = false;

            var dependencyWalker = projectTargetBuilder.CreateDependencyWalker();
            foreach (var conversionEntryBuilder in projectTargetBuilder.ReferencedConversionEntryBuilders.Where(builder => !builder.Aborted))
            {
                foreach (var convertibleDependency in GetConvertibleDependencies(projectTargetBuilder, conversionEntryBuilder, dependencyWalker))
                {
                    // The dependency file is loaded again through FileLoader from the resolved
                    // path. This is the same way the entries were defined, so identifier lookups
                    // match.
                    var dependencyFile = FileLoader.GetFile(convertibleDependency.Item1, projectTargetBuilder.Host);
                    var dependencyEntryBuilders = FindDependencyConversionEntriesOnTarget(projectTargetBuilder, conversionEntryBuilder,
                        new ConversionEntryIdentifier(dependencyFile, convertibleDependency.Item2));
                    foreach (var dependencyEntryBuilder in dependencyEntryBuilders)
                    {
                        conversionEntryBuilder.AddDependency(dependencyEntryBuilder, convertibleDependency.Item3);
                    }
                    if (!dependencyEntryBuilders.Any())
                    {
                        hasToIncreaseGraphDepth = true;
                    }
                }
                // A compound OR is used so that a miss found earlier for this entry or for earlier
                // entries is never cleared.
                hasToIncreaseGraphDepth |= LinkScheduledDependencies(projectTargetBuilder, conversionEntryBuilder);
            }

            return !hasToIncreaseGraphDepth;
        }

        /// <summary>
        /// Returns false when the file has no dependency set. Only ScheduledDependency items are
        /// processed, and an identifier of any kind not tested below is passed over with no effect.
        /// </summary>
        private static bool LinkScheduledDependencies(ProjectTargetBuilder projectTargetBuilder, ConversionEntryBuilder conversionEntryBuilder)
        {
            if (conversionEntryBuilder.File.DependencySet == null)
            {
                return false;
            }

            var hasToIncreaseGraphDepth = false;

            // We want to create dependency target builders for heap items that are in the source, but not in the target yet.
            // These builders are placeholders that the concrete extensions will initialize when our source file has been converted 
            // and we have other source files that depend on it. Several kinds of item identifiers are expected, see 
            // ScheduledDependencyIdentifier implementations for details.
            foreach (var dependency in conversionEntryBuilder.File.DependencySet.FileDependencies.OfType<ScheduledDependency>())
            {
                if (dependency.DependencyIdentifier is PolyVIDependencyIdentifier)
                {
                    hasToIncreaseGraphDepth |= AddDependencyTargetsFromPolyVIDependencyIdentifier(projectTargetBuilder, conversionEntryBuilder, dependency);
                }
                else if (dependency.DependencyIdentifier is QualifiedNameDependencyIdentifier)
                {
                    hasToIncreaseGraphDepth |= AddDependencyTargetsFromQualifiedNameIdentifier(projectTargetBuilder, conversionEntryBuilder, dependency);
                }
                else if (dependency.DependencyIdentifier is ResourceNameDependencyIdentifier)
                {
                    hasToIncreaseGraphDepth |= AddDependencyTargetsFromResourceNameIdentifier(projectTargetBuilder, conversionEntryBuilder, dependency);
                }
                else if (dependency.DependencyIdentifier is SharedLibraryEntryPointDependencyIdentifier)
                {
                    hasToIncreaseGraphDepth |= AddDependencyTargetFromSharedLibraryEntryPointIdentifier(projectTargetBuilder, conversionEntryBuilder, dependency);
                }
            }

            return hasToIncreaseGraphDepth;
        }

        /// <summary>
        /// Resolves the polymorphic VI's qualified name using the dependent file's major version. A
        /// name that does not resolve adds nothing and returns false. A resolved file that yields
        /// no polymorphic VI behavior mapping throws InvalidStateException.
        /// </summary>
        private static bool AddDependencyTargetsFromPolyVIDependencyIdentifier(ProjectTargetBuilder projectTargetBuilder, ConversionEntryBuilder conversionEntryBuilder,
            ScheduledDependency dependency)
        {
            var hasToIncreaseGraphDepth = false;

            // link from dependent entry to poly VI
            var qualifiedNameMap = projectTargetBuilder.QualifiedNameMap;
            var qualifiedName = ((PolyVIDependencyIdentifier)dependency.DependencyIdentifier).DependencyName;
            var target = projectTargetBuilder;
            // The major version is narrowed to int because the qualified-name map takes an int
            // version.
            var version = (int)conversionEntryBuilder.File.Version.Major;
            LVPath newPolyVIPath;
            if (qualifiedNameMap.TryGetConvertibleFilePathFromQualifiedName(target.Host, qualifiedName, version, out newPolyVIPath))
            {
                var newPolymorphicVirtualInstrument = FileLoader.GetFile(newPolyVIPath, projectTargetBuilder.Host);

                IVIConversionBehavior subVIBehavior;
                if (!TryMapPolyVIBehavior(conversionEntryBuilder.ConversionBehavior, newPolymorphicVirtualInstrument, out subVIBehavior))
                {
                    throw new InvalidStateException("Conversion entry doesn't have any poly VI dependency.");
                }

                hasToIncreaseGraphDepth |= VerifyAndAddDependencyTargetForConversionEntry(projectTargetBuilder, conversionEntryBuilder, dependency,
                    new ConversionEntryIdentifier(newPolymorphicVirtualInstrument, subVIBehavior));
            }

            return hasToIncreaseGraphDepth;
        }

        /// <summary>
        /// Tries three resolutions in order. First, a convertible file path is linked to an entry
        /// with the type behavior if it has one. Second, a mapped pseudopath gets a mapping load.
        /// Third, a name whose translation intent is mapped gets a mapping query. Only the first
        /// branch can set the flag. A name matched by none of the three adds nothing.
        /// </summary>
        private static bool AddDependencyTargetsFromQualifiedNameIdentifier(ProjectTargetBuilder projectTargetBuilder, ConversionEntryBuilder conversionEntryBuilder, ScheduledDependency dependency)
        {
            var hasToIncreaseGraphDepth = false;

            var qualifiedNameMap = projectTargetBuilder.QualifiedNameMap;
            var dependencyIdentifier = ((QualifiedNameDependencyIdentifier)dependency.DependencyIdentifier).DependencyName;
            var version = (int)conversionEntryBuilder.File.Version.Major;
            LVPath dependencyPath, mappedPseudopath;
            if (qualifiedNameMap.TryGetConvertibleFilePathFromQualifiedName(projectTargetBuilder.Host, dependencyIdentifier, version, out dependencyPath))
            {
                var dependencyFile = FileLoader.GetFile(dependencyPath, projectTargetBuilder.Host);
                var dependencyTypeBehavior = GetDependencyTypeBehavior(conversionEntryBuilder, dependencyFile);
                hasToIncreaseGraphDepth |= VerifyAndAddDependencyTargetForConversionEntry(projectTargetBuilder, conversionEntryBuilder, dependency, new ConversionEntryIdentifier(dependencyFile, dependencyTypeBehavior));
            }
            else if (qualifiedNameMap.TryGetMappedPseudopathFromQualifiedName(projectTargetBuilder.Host, dependencyIdentifier, version, out mappedPseudopath))
            {
                var query = projectTargetBuilder.ConversionPackageBuilder.DefineMappingLoad(mappedPseudopath, version);
                // A mapped envoy builder is added without checking for any entry, so this path
                // never reports a miss.
                conversionEntryBuilder.AddDependencyTargetBuilder(new MappedEnvoyDependencyTargetBuilder(dependency, conversionEntryBuilder, query));
            }
            else if(projectTargetBuilder.Host.GetQualifiedNameTranslationIntent(dependencyIdentifier, version).IsMapped())
            {
                    var query = projectTargetBuilder.ConversionPackageBuilder.DefineMappingQuery(dependencyIdentifier, version);
                    conversionEntryBuilder.AddDependencyTargetBuilder(new MappedEnvoyDependencyTargetBuilder(dependency, conversionEntryBuilder, query));
            }
            return hasToIncreaseGraphDepth;
        }

        /// <summary>
        /// Links a resource-name dependency to the target's resource file and to the package's
        /// system diagram file, each with a null behavior, when they are present. If either is
        /// present but has no entry on this target, the flag is set. If both are null, the method
        /// returns false.
        /// </summary>
        private static bool AddDependencyTargetsFromResourceNameIdentifier(ProjectTargetBuilder projectTargetBuilder, ConversionEntryBuilder conversionEntryBuilder,
            ScheduledDependency dependency)
        {
            var hasToIncreaseGraphDepth = false;

            if (projectTargetBuilder.ResourceFile != null)
            {
                hasToIncreaseGraphDepth |= VerifyAndAddDependencyTargetForConversionEntry(
                    projectTargetBuilder, conversionEntryBuilder, dependency, new ConversionEntryIdentifier(projectTargetBuilder.ResourceFile, null));
            }

            if (projectTargetBuilder.ConversionPackageBuilder.SystemDiagramFile != null)
            {
                hasToIncreaseGraphDepth |= VerifyAndAddDependencyTargetForConversionEntry(
                    projectTargetBuilder, conversionEntryBuilder, dependency,
                    new ConversionEntryIdentifier(projectTargetBuilder.ConversionPackageBuilder.SystemDiagramFile, null));
            }

            return hasToIncreaseGraphDepth;
        }

        /// <summary>
        /// Adds one entry-point builder, carrying the entry-point name, for each entry of the
        /// shared library document on this target. It returns true when there is no such entry.
        /// </summary>
        private static bool AddDependencyTargetFromSharedLibraryEntryPointIdentifier(ProjectTargetBuilder projectTargetBuilder, ConversionEntryBuilder conversionEntryBuilder, ScheduledDependency dependency)
        {
            var identifier = (SharedLibraryEntryPointDependencyIdentifier)dependency.DependencyIdentifier;
            var sharedLibraryDocument = identifier.GetSharedLibraryDocument();
            var conversionEntryBuilders = FindDependencyConversionEntriesOnTarget(projectTargetBuilder, conversionEntryBuilder, new ConversionEntryIdentifier(sharedLibraryDocument, null));
            foreach (var targetConversionEntryBuilder in conversionEntryBuilders)
            {
                conversionEntryBuilder.AddDependencyTargetBuilder(
                    new SharedLibraryEntryPointDependencyTargetBuilder(dependency, conversionEntryBuilder, targetConversionEntryBuilder, identifier.EntryPointName));
            }
            return !conversionEntryBuilders.Any();
        }

        /// <summary>
        /// Adds one target builder per matching entry on this target. It returns true when there
        /// were none, which is the signal its callers merge into the graph-depth flag.
        /// </summary>
        private static bool VerifyAndAddDependencyTargetForConversionEntry(ProjectTargetBuilder projectTargetBuilder, ConversionEntryBuilder conversionEntryBuilder, ScheduledDependency dependency, ConversionEntryIdentifier dependencyIdentifier)
        {
            var conversionEntryBuilders = FindDependencyConversionEntriesOnTarget(projectTargetBuilder, conversionEntryBuilder, dependencyIdentifier);

            foreach (var targetConversionEntryBuilder in conversionEntryBuilders)
            {
                conversionEntryBuilder.AddDependencyTargetBuilder(new ConversionEntryDependencyTargetBuilder(dependency, conversionEntryBuilder, targetConversionEntryBuilder));
            }

            return !conversionEntryBuilders.Any();
        }

        /// <summary>
        /// Uses a two-stage lookup. Entries are first matched session-wide by identifier, then
        /// narrowed to those referenced by this target, and a separate event is logged for each
        /// kind of miss. The result of Where is deferred, so every enumeration by the caller,
        /// whether foreach or Any, reruns the Contains filter.
        /// </summary>
        private static IEnumerable<ConversionEntryBuilder> FindDependencyConversionEntriesOnTarget(ProjectTargetBuilder projectTargetBuilder,
                                                                                                    ConversionEntryBuilder dependentEntryBuilder,
                                                                                                    ConversionEntryIdentifier conversionEntryIdentifier)
        {
            var allCandidates = projectTargetBuilder.ConversionSessionBuilder.FindAllMatchingConversionEntryBuilders(conversionEntryIdentifier);
            if (!allCandidates.Any())
            {
                ConversionEventSource.Log.ConversionEntryNotFound(
                    dependentEntryBuilder.File.Path, dependentEntryBuilder.ConversionBehavior,
                    conversionEntryIdentifier.File.Path, conversionEntryIdentifier.Behavior);
                // Returning the empty session-wide result lets the caller's Any check see the miss
                // without a second lookup.
                return allCandidates;
            }

            var candidates = allCandidates.Where(b => projectTargetBuilder.ReferencedConversionEntryBuilders.Contains(b));
            if (!candidates.Any())
            {
                ConversionEventSource.Log.ConversionEntryNotFoundOnTarget(
                    dependentEntryBuilder.File.Path, dependentEntryBuilder.ConversionBehavior,
                    conversionEntryIdentifier.File.Path, conversionEntryIdentifier.Behavior,
                    projectTargetBuilder.Name);
            }
            return candidates;
        }
    }

    /// <summary>
    /// Key pairing a file path with a conversion behavior. For equality, only the behavior's
    /// runtime type counts, not the instance.
    /// </summary>
    [DebuggerDisplay("{Behavior}: {Path}")]
    public struct ConvertiblePath
    {
        private readonly LVPath _path;
        private readonly IVIConversionBehavior _behavior;
        public LVPath Path => _path;
        public IVIConversionBehavior Behavior => _behavior;

        public ConvertiblePath(LVPath path, IVIConversionBehavior behavior)
        {
            _path = path;
            _behavior = behavior;
        }

        /// <summary>
        /// Paths are compared with ==. Behaviors match when both are null, or when both are
        /// non-null and of the same runtime type. For example, two separate VIConversionBehavior
        /// instances with the same path are equal, but a VIConversionBehavior and a
        /// TypeConversionBehavior with the same path are not.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ConvertiblePath)
            {
                var other = (ConvertiblePath)obj;
                return other.Path == Path && ((other.Behavior == null && Behavior == null) || (other.Behavior != null &&
                    Behavior != null && other.Behavior.GetType() == Behavior.GetType()));
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash agrees with Equals: the path hash is XORed with the hash of the behavior's
            // type, or with 0 when the behavior is null, so equal keys produce equal hashes.
            return _path.GetHashCode() ^ (_behavior != null ? _behavior.GetType().GetHashCode() : 0);
        }

        /// <summary>
        /// Both operators delegate to Equals, so they compare behaviors by type in the same way.
        /// </summary>
        public static bool operator ==(ConvertiblePath left, ConvertiblePath right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ConvertiblePath left, ConvertiblePath right)
        {
            return !left.Equals(right);
        }
    }
}
