/*
 * Gathers the source-file envoys a project optimization should process and holds the locks taken
 * on the envoy managers they reference. GetSourceFilesToOptimizeAsync first walks each target not
 * in the skip set under a hierarchy locking manager. After that manager is disposed, it loads the
 * referenced envoy managers depth-first and keeps the resulting locks. It then adds the
 * source-file references found inside the loaded managers. The returned instance owns those locks
 * and disposing it releases them, so it must stay alive while the envoys are being worked on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon
{
    internal sealed class ProjectOptimizerSourceFiles : Disposable
    {
        /// <summary>
        /// Envoys handed out through Envoys, with each target's own envoys first and then those
        /// found inside loaded envoy managers.
        /// </summary>
        private readonly List<Envoy> _envoys;
        /// <summary>
        /// Locks from loading envoy managers up front, released in DisposeManagedResources; these
        /// are not the locks taken later on the envoys themselves.
        /// </summary>
        private readonly List<ILockedSourceFile> _envoyManagerLockedSourceFiles;

        private ProjectOptimizerSourceFiles(List<Envoy> envoys, List<ILockedSourceFile> envoyManagerLockedSourceFiles)
        {
            _envoys = envoys;
            _envoyManagerLockedSourceFiles = envoyManagerLockedSourceFiles;
        }

        public IReadOnlyList<Envoy> Envoys { get { return _envoys; } }

        /// <summary>
        /// Gets all source file envoys referenced by the project.
        /// </summary>
        public static async Task<ProjectOptimizerSourceFiles> GetSourceFilesToOptimizeAsync(Project project, ProjectOptimizerLogger logger, ProjectOptimizerOptions options)
        {
            List<Envoy> envoys;
            using (var lockManager = new SourceModelHierarchyLockingManager())
            {
                // The lock manager covers only this tree walk and is disposed before any load
                // starts.
                envoys = GetSourceFileEnvoys(project, lockManager, options.TargetsToSkip);
            }

            // Recursively load all EnvoyManagers starting at the leaves because you cannot lock source files
            // recursively. This cannot be asynchronous because it's not safe to dispose of
            // SourceModelHierarchyLockingManager and write the source file just to load it and then load
            // something else refer to it asynchronously while the lock manager is disposed.
            var lockedSourceFileList = await RecursivelyLoadEnvoyManagersAsync(envoys, logger);

            // Recursively load files up front to help performance on remote machines that require a download
            var envoyManagerReferences = envoys
                .Where(ShouldProcessEnvoyManager)
                .ToList();

            // Each qualifying reference is walked breadth-first through nested envoy managers, so
            // a file reachable from two managers is added twice here and collapsed by the Distinct
            // below.
            var filesToLoadEnvoys = new List<Envoy>();
            foreach (var envoyManagerReference in envoyManagerReferences)
            {
                var recursivelyLoadedFiles = envoyManagerReference
                    .GetReferencedEnvoyManager()
                    .GetDescendantsBreadthFirstRecurseIntoEnvoyManagers()

                    .OfType<Envoy>()
                    .Where(e => e.IsSourceFileReference());

                filesToLoadEnvoys.AddRange(recursivelyLoadedFiles);
            }

            envoys.AddRange(filesToLoadEnvoys);

            // Distinct keeps the first occurrence, so an envoy listed by its target and again
            // through a manager stays at its target position.
            return new ProjectOptimizerSourceFiles(envoys.Distinct().ToList(), lockedSourceFileList);
        }

        private static List<Envoy> GetSourceFileEnvoys(Project project, SourceModelHierarchyLockingManager lockManager, HashSet<string> targetsToSkip)
        {
            var list = new List<Envoy>();
            var targets = project.GetTargets();
            foreach (var target in targets)
            {
                // Matching uses the skip set's comparer, which ProjectOptimizerOptions always
                // builds case-insensitively, so a target shown as "RT" is skipped when "rt" is
                // given.
                if (!targetsToSkip.Contains(target.GetScopeDisplayName()))
                    list.AddRange(GetEnvoysInTarget(target, lockManager));
            }
            return list;
        }

        private static IEnumerable<Envoy> GetEnvoysInTarget(ITargetScopeService target, SourceModelHierarchyLockingManager lockManager)
        {
            // Descendants without a source file reference service are dropped, as are envoys in
            // mirrored target scopes and package interface definitions.
            return ((Element) target.Envoy).GetDescendantsBreadthFirst(lockManager)
                .OfType<Envoy>()
                .Where(e => e.GetSourceFileReferenceService() != null
                            && e.GetOwningTargetScope().MirroredScope == null
                            && ShouldProcessEnvoyForComponent(e));
        }

        /// <summary>
        /// For component instances, we don't want to optimize the compile cache for pkg-int defs/interfaces
        /// </summary>
        private static bool ShouldProcessEnvoyForComponent(Envoy envoy)
        {
            if (envoy.ModelDefinitionType == (BindingKeyword)PackageInterfaceDefinition.ModelDefinitionTypeKeyword)
                return false;

            return true;
        }

        private static bool ShouldProcessEnvoyManager(Envoy envoy)
        {
            // This filter applies only to the envoys from the target walk; files gathered from
            // inside managers are not checked again.
            if (!envoy.ReferencesEnvoyManager())
                return false;

            if (!envoy.IsReferencedFileLoaded())
                return false;

            // Skip load-in-memory-component targets.
            var owningTargetScope = envoy.GetOwningTargetScope();
            if (owningTargetScope.IsNullTarget())
                return false;

            if (owningTargetScope.MirroredScope != null)
                return false;

            return true;
        }

        protected override void DisposeManagedResources()
        {
            if (_envoyManagerLockedSourceFiles != null)
            {
                foreach (var lockedSourceFile in _envoyManagerLockedSourceFiles)
                {
                    // Disposing each lock releases the envoy managers loaded up front, and
                    // clearing the list afterwards leaves it holding no disposed locks.
                    lockedSourceFile.Dispose();
                }

                _envoyManagerLockedSourceFiles.Clear();
            }

            base.DisposeManagedResources();
        }

        private static async Task<List<ILockedSourceFile>> RecursivelyLoadEnvoyManagersAsync(IEnumerable<Envoy> envoys, ProjectOptimizerLogger logger)
        {
            var lockedSourceFileList = new List<ILockedSourceFile>();
            await RecursivelyLoadEnvoyManagersCoreAsync(envoys, lockedSourceFileList, logger);
            return lockedSourceFileList;
        }

        private static async Task RecursivelyLoadEnvoyManagersCoreAsync(IEnumerable<Envoy> envoys, List<ILockedSourceFile> lockedSourceFileList, ProjectOptimizerLogger logger)
        {
            foreach (var envoy in envoys)
            {
                // Loading is depth-first: a manager is locked before the managers it contains. If
                // its load throws a catchable exception, the error is logged, no lock is kept and
                // its contents are not descended into.
                if (envoy.ReferencesEnvoyManager())
                {
                    try
                    {
                        lockedSourceFileList.Add(await envoy.LoadAsync());
                    }
                    catch (Exception e) when (e.ShouldExceptionBeCaught())
                    {
                        logger.LogLoadError(envoy, e);
                        continue;
                    }

                    // Only envoys that themselves reference an envoy manager are passed down;
                    // other contents are picked up later by the descendant walk in the caller.
                    await RecursivelyLoadEnvoyManagersCoreAsync(envoy.GetReferencedEnvoyManager()
                        .EnvoysInSourceFile.Where(e => e.ReferencesEnvoyManager()), lockedSourceFileList, logger);
                }                
            }
        }
    }
}
