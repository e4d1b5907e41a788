using NationalInstruments.SourceModel;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Restricted.Desktop.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// This class contains methods that make working with the DevSystem and catalog items easier
    /// </summary>
    public static class DevSystemUtilities
    {
        /// <summary>
        /// Creates or finds an existing DevSystem.
        /// </summary>
        /// <param name="project">The project to check for or to add the DevSystem to</param>
        /// <returns>The DevSystem <see cref="ITargetScopeService"/></returns>
        public static ITargetScopeService CreateDevSystem(Project project)
        {
            // The facade and the existing process are looked up before the early return, so they
            // are ready if a new instance is needed.
            var facade = EnvoyManagementUtilities.FindSystemDiagramFacade(project);
            var scope = FindDevSystemTarget(project);
            IProcess devSystemProcess = FindDevSystemProcess(project);
            
            // Returns an existing dev system, so at most one is created per project.
            if (scope != null)
            {
                return scope;
            }

            // Instantiation runs inside a top-level transaction, so it is recorded as a single
            // undoable content change.
            project.TransactionManager.TransactTopLevel("Create DevSystem", TransactionPurpose.User, () =>
            { 
                // Instantiate the DevSystem into the facade.
                devSystemProcess = facade.Instantiate(DevSystemCatalogItem.Name); 
            }); 
            // The scope comes from the envoy associated with the new process, not from a fresh
            // search of the source file.
            scope = devSystemProcess.GetAssociatedEnvoy().GetTargetScopeService();

            // Only a missing or null active target is replaced; a target the user already chose is
            // left as it is.
            if (project.ActiveTarget == null || project.ActiveTarget.IsNullTarget())
            {
                project.ActiveTarget = scope;
            }

            return scope;
        }

        /// <summary>
        /// Returns whether this is the dev system target
        /// </summary>
        /// <param name="envoy"><see cref="Envoy"/> to check</param>
        /// <returns><c>true</c> if this is the dev system target, otherwise <c>false</c></returns>
        public static bool IsDevSystemTarget(this Envoy envoy)
        {
            // Matching is by model definition type, so any envoy of that type counts, whatever its
            // name.
            return envoy.ModelDefinitionType == DevSystem.ModelDefinitionTypeKeyword;
        }

        /// <summary>
        /// Returns whether this is the dev system scope
        /// </summary>
        /// <param name="scope"><see cref="ITargetScopeService"/> to check</param>
        /// <returns><c>true</c> if this is the dev system target, otherwise <c>false</c></returns>
        public static bool IsDevSystemTarget(this ITargetScopeService scope)
        {
            return scope.Envoy.IsDevSystemTarget();
        }

        /// <summary>
        /// Find Dev System <see cref="ITargetScopeService"/> in the project, if exists.
        /// </summary>
        /// <param name="project">The project from searching for a Dev System envoy in the source file.</param>
        /// <returns>The dev system's target scope or <c>null</c> if it does not exist.</returns>
        public static ITargetScopeService FindDevSystemTarget(Project project)
        {
            // The read lock keeps the envoy list stable while it is enumerated.
            using (project.AcquireModelReadLock())
            {
                Envoy envoy = project.EnvoysInSourceFile.FirstOrDefault(
                    envoy => envoy.IsTargetScopingEnvoy() && envoy.IsDevSystemTarget());
                return envoy?.GetTargetScopeService();
            }
        }

        /// <summary>
        /// SingleOrDefault throws if more than one DevSystemKind root exists, and returns null if
        /// there is none.
        /// </summary>
        public static IProcess FindDevSystemProcess(Project project)
        {
            var facade = EnvoyManagementUtilities.FindSystemDiagramFacade(project);

            return facade.RootTree.Roots.OfType<IProcess>().OfKind<DevSystemKind>().SingleOrDefault();
        }
    }
}
