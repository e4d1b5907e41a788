using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Comparison.SourceModel;
using IQualifiedScopeService = NationalInstruments.Linking.IQualifiedScopeService;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    /// <summary>
    /// ProjectCompareEngine - files tab
    /// </summary>
    public class FilesCompareEngine : EnvoysCompareEngine
    {
        #region Public methods

        /// <summary>
        /// Creates the FilesCompareEngine
        /// </summary>
        /// <param name="source">Information about source content.</param>
        /// <param name="target">Information about target content.</param>
        public FilesCompareEngine(IDictionary<Content, ContentWrapper> source, IDictionary<Content, ContentWrapper> target)
            : base(source, target)
        {
        }

        /// <summary>
        /// Match the available keys in the IEnumerable<StorageIdentifier>s in the old and new dictionaries of files
        /// </summary>
        /// <param name="definitionMatchSet">Not used</param>
        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            // One match manager is shared by all three steps below, so each step builds on the
            // pairs found by the steps before it. It is built over the full dictionaries,
            // artificial folders included.
            var matchInfoManager = new MatchInfoManager(ContentWrappersSource, ContentWrappersTarget);
            //we will pass over the dictionaries for the actual compared files by identifier
            var newSourceDictionary = CreateDictionaryWithoutArtificialFolders(ContentWrappersSource);
            // Only the identifier step gets these filtered copies. The later steps get the full
            // dictionaries, so artificial folders can still be matched by qualified name.
            var newTargetDictionary = CreateDictionaryWithoutArtificialFolders(ContentWrappersTarget);

            var matchByIdentifier = new MatchByIdentifierStep(newSourceDictionary, newTargetDictionary, matchInfoManager)
                { IgnoreInstanceNames = true};
            matchByIdentifier.DoMatchStep(true);

            // Runs after the identifier step, so it only adds to the pairs the identifier step
            // already found.
            var matchByLinks = new MatchEnvoysByQualifiedNameStep(ContentWrappersSource, ContentWrappersTarget, matchInfoManager);
            matchByLinks.DoMatchStep(true);

            // When we match by identifier we might overwrite the qualified names of the folders with the ones
            // that doesn't contain the ".../. The next step fix the folders qualified name accordingly
            var fixFoldersQualifiedName = new MatchProjectFoldersByChildrenStep(ContentWrappersSource, ContentWrappersTarget, matchInfoManager);
            // Must stay last, because it corrects folder names that the two earlier steps may have
            // overwritten.
            fixFoldersQualifiedName.DoMatchStep(true);

            return matchInfoManager.MatchResult;
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Calls base implementation and remove foldes comparisons results
        /// </summary>
        protected override ICollection<CompareResult> Compare(IMatchResultSet definitionMatchSet)
        {
            // ToList keeps the base compare from running again when the results are read once for
            // each side below.
            var results = base.Compare(definitionMatchSet).ToList();

            var filteredSourceResults = FilterOneSideOfFilesCompareResults(results, MatchSet, CompareSide.Source);
            var filteredTargetResults = FilterOneSideOfFilesCompareResults(results, MatchSet, CompareSide.Target);

            // Union drops results that were kept for both sides, so each appears once, under
            // CompareResult equality. Source-side results come first.
            return filteredSourceResults.Union(filteredTargetResults).ToList();
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Creates a dictionary of (only) qualified wrappers thats matches a file site with no artificial folders.
        /// </summary>
        /// <param name="contentInfo">The dictionary of wrappers, by content.</param>
        /// <returns>A dictionary of wrappers of files (no artificial folderts) that matches the file site.</returns>
        private static Dictionary<Content, ContentWrapper> CreateDictionaryWithoutArtificialFolders(IDictionary<Content, ContentWrapper> contentInfo)
        {
            // work around limitation in the matching we will remove the artificial folders, to match by the qualifiedname.
            var filteredEnvoys = contentInfo.Where(keyAndValue => ((keyAndValue.Value as EnvoyWrapper)?.IsArtificialFolder != true));
            // A value that is not an EnvoyWrapper gives null, and null != true, so such values are
            // kept. Only wrappers marked as artificial folders are dropped.
            var filteredDictionary = new Dictionary<Content, ContentWrapper>();
            foreach (var containerEnvoy in filteredEnvoys)
            {
                // The keys come from one dictionary, so each key is unique and the indexer never
                // overwrites an entry.
                filteredDictionary[containerEnvoy.Key] = containerEnvoy.Value;
            }
            return filteredDictionary;
        }

        /// <summary>
        /// Builds a dictionary of the Files tab's wrappers of files that matches the file site.
        /// </summary>
        /// <param name="builder">The builder to use, which contains common configuration values.</param>
        /// <param name="project">The project containing the nodes.</param>
        /// <returns>A dictionary of wrappers of files that matches the file site.</returns>
        internal static IDictionary<Content, ContentWrapper> BuildFileWrappers(WrapperHierarchyBuilder builder, Project project)
        {
            // Uses the same roots and the same element predicate as GetFileEnvoysToReport. This
            // keeps the wrappers and the reported envoys over the same set of elements.
            var rootEnvoysForFilesCompare = GetRootEnvoysForFilesCompare(project);
            return builder.Build(rootEnvoysForFilesCompare, ShouldCreateEnvoyWrapperForElement);
        }

        /// <summary>
        /// Gets the enumerable of envoys to report in the files compare
        /// </summary>
        /// <param name="project">Project to compute</param>
        internal static IEnumerable<Envoy> GetFileEnvoysToReport(Project project)
        {
            // Roots come in this order: package dependencies, then the null target if there is
            // one, then the top-level targets. Each root is walked breadth-first.
            return GetRootEnvoysForFilesCompare(project)
                .SelectMany(root => root.GetSelfAndDescendantsBreadthFirst(ShouldCreateEnvoyWrapperForElement))
                .OfType<Envoy>()
                .Where(ShouldEnvoyBeReportedInFilesCompare);
        }

        /// <remarks>Package dependency envoys are one of them</remarks>
        /// <param name="project">Project to compute</param>
        private static IEnumerable<Envoy> GetRootEnvoysForFilesCompare(Project project)
        {
            // Root transformations and other top targets
            var filesCompareTargets = from target in project.GetTargets(GetTargetsOptions.IncludeAllTargetKinds)
                                          where !IsSubtarget(target)
                                          select target.Envoy;

            // Null target
            var nullTarget = project.GetNullTarget()?.Envoy;
            // A project may have no null target. When it has one, it is placed ahead of the other
            // targets.
            if (!(nullTarget is null))
            {
                filesCompareTargets = filesCompareTargets.Prepend(nullTarget);
            }

            // Gets Package Dependencies
            return project.GetPackageDependenciesEnvoys().Concat(filesCompareTargets);
        }

        /// <summary>
        /// Determines if an element should have a wrapper created for the file compare
        /// </summary>
        /// <param name="element">Element to check</param>
        private static bool ShouldCreateEnvoyWrapperForElement(Element element)
        {
            // Non-envoy elements and the package references definition get no wrapper.
            return element is Envoy envoy && !envoy.IsPackageReferencesDefinition();
        }

        /// <summary>
        /// Determines if an envoy should be reported in the files compare
        /// </summary>
        /// <param name="envoy">Envoy to check</param>
        private static bool ShouldEnvoyBeReportedInFilesCompare(Envoy envoy)
        {
            // The exclusions are checked first, so a hidden, repository-manager or mirrored envoy
            // is never reported, even if it is an external file.
            if (envoy.IsUnderRepositoryManagerDefinition() ||
                envoy.GetReferencedFileService()?.Hidden == true ||
                IsUnderMirroringTarget(envoy))
            {
                return false;
            }

            // Artificial folders are reported along with external and referenced files.
            return envoy.ReferencesExternalFile() || envoy.IsReferencedFileEnvoy() || EnvoyWrapper.IsEnvoyAnArtificialFolder(envoy);
        }

        /// <summary>
        /// Does the envoy belong to a true mirroring target.
        /// </summary>
        /// <param name="envoy">Envoy to check</param>
        private static bool IsUnderMirroringTarget(Envoy envoy)
        {
            // An envoy with no owning true target is treated as not mirrored.
            var owningTrueTarget = envoy.GetOwningTrueTargetScope();
            if (owningTrueTarget is null)
            {
                return false;
            }

            // A non-empty MirrorName is what marks the target as mirroring.
            return !owningTrueTarget.MirrorName.IsEmpty;
        }

        /// <summary>
        /// Collects results that are for files being added or removed from either the source or target projects.
        /// For example, in the source project, "Foo.lvlib/level1/Bar.vi -> <no value>" matches but
        /// "Foo.lvlib/input1 -> <no value>" does not, because there is no linked file (by timestamp) to "Foo.lvlib/input1" in the target project.
        /// </summary>
        /// <param name="rawResults">The raw definition compare results.</param>
        /// <param name="matchSet">The match set of matched and unmatched qualified names between source and target wrappers.</param>
        /// <param name="side">Item to filter</param>
        /// <returns>The results relevant to being added or removed for the specified side.</returns>
        private static IEnumerable<CompareResult> FilterOneSideOfFilesCompareResults(IEnumerable<CompareResult> rawResults, IMatchResultSet matchSet, CompareSide side)
        {
            // Holds the relative dependency names already returned for this side. The first result
            // for a name wins, and later results with that name are skipped.
            var qualifiedNamesNotDuplicated = new HashSet<QualifiedName>();
            foreach (CompareResult result in rawResults)
            {
                // The two wrappers are swapped for the target side. That way "source" always means
                // the side being filtered, and one method serves both sides.
                ElementWrapper sourceElementWrapper = side == CompareSide.Source ? result.Source : result.Target;
                ElementWrapper targetElementWrapper = side == CompareSide.Source ? result.Target : result.Source;

                // Skips results with no wrapper on this side, results whose element is not an
                // envoy, and envoys that are not reported.
                if (!(sourceElementWrapper?.Element is Envoy sourceEnvoy && ShouldEnvoyBeReportedInFilesCompare(sourceEnvoy)))
                {
                    continue;
                }

                var qualifiedName = sourceEnvoy.MakeRelativeDependencyName();
                if (qualifiedNamesNotDuplicated.Contains(qualifiedName))
                {
                    continue;
                }

                // A one-sided result is dropped when any of its linked envoys is matched on this
                // side. In that case the file was not really added or removed.
                if (targetElementWrapper == null
                    && sourceEnvoy.LinkedEnvoys.Any(e => side == CompareSide.Source ? matchSet.ContainsSource(e) : matchSet.ContainsTarget(e)))
                {
                    continue;
                }

                // The name is recorded only after every check passes. A skipped result therefore
                // never hides a later result with the same name.
                qualifiedNamesNotDuplicated.Add(qualifiedName);
                yield return result;
            }
        }

        /// <summary>
        /// Indicates if the TargetScopeService provided is a subtarget
        /// </summary>
        /// <param name="targetScopeService">TargetScopeService to check</param>
        private static bool IsSubtarget(ITargetScopeService targetScopeService)
        {
            // A null service counts as not a subtarget.
            var systemModelContent = targetScopeService != null ?
                EnvoyManagementUtilities.GetAssociatedContent(targetScopeService.Envoy) :
                null;

            // An envoy with no associated content also counts as not a subtarget.
            if (systemModelContent == null)
            {
                return false;
            }

            return systemModelContent.IsKind<SubtargetKind>();
        }

        #endregion
    }
}
