using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A parent envoy is component definition envoy.
    /// This class inherit the default reparent and refactor. The difference is that it determines the file path to write the envoy
    /// based on the component member path instead of the project envoy pipeline.
    /// </summary>
    public class ComponentReparentAndRefactorOperation : ReparentAndRefactorOperation
    {
        /// <summary>
        /// When true, the refactor-done step clears the exported flag on every duplicated envoy in
        /// all configurations of the parent component definition; when false the base behaviour is
        /// left alone.
        /// </summary>
        private readonly bool _doNotSetReparentedEnvoysToExported;

        /// <summary>
        /// Constructor for ComponentReparentAndRefactorOperation
        /// </summary>
        /// <param name="parentEnvoy"></param>
        /// <param name="envoysToReparent"></param>
        /// <param name="relativePathToParentEnvoy"></param>
        /// <param name="doNotSetReparentedEnvoysToExported">Calling this operation multiple times shouldn't cause the reparented envoy to become unexported and exported.</param>
        public ComponentReparentAndRefactorOperation(Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent, string relativePathToParentEnvoy, bool doNotSetReparentedEnvoysToExported) : 
            base(parentEnvoy, envoysToReparent, relativePathToParentEnvoy)
        {
            _doNotSetReparentedEnvoysToExported = doNotSetReparentedEnvoysToExported;
        }

        /// <summary>
        /// Calculate file path by the component member path, which will help the moved envoy stay with the parent envoy.
        /// </summary>
        /// <param name="envoy"></param>
        /// <returns></returns>
        protected override string GetEnvoyFilePath(Envoy envoy)
        {
            // Only envoys owned by the same component definition as the parent, and living in the
            // same envoy manager (folder), get a path derived from the component member path;
            // anything else falls back to the project pipeline in the base class.
            var envoyOwningEnvoy = envoy.GetOwningComponentDefinitionEnvoy();
            var parentOwningEnvoy = ParentEnvoy.GetSelfOrOwningComponentDefinitionEnvoy();
            if (envoyOwningEnvoy == parentOwningEnvoy
                && envoy.GetEnvoyManager() == envoyOwningEnvoy.GetReferencedEnvoyManager()) //If they share envoy manager (share folder).
            {
                // getDirectory is false, so this yields a file path rather than its containing
                // folder.
                return GetEnvoyPath(envoyOwningEnvoy, envoy, false);       
            }

            return base.GetEnvoyFilePath(envoy);
        }

        /// <summary>
        /// Calculate directory path by the component member path.
        /// </summary>
        /// <param name="envoy"></param>
        /// <returns></returns>
        protected override string GetEnvoyDirectoryPath(Envoy envoy)
        {
            // Unlike the file path override, this one does not check that the envoy managers
            // match, so a same-owner envoy in another folder still gets a component-derived
            // directory.
            var envoyOwningEnvoy = envoy.GetOwningComponentDefinitionEnvoy();
            if (envoyOwningEnvoy == ParentEnvoy.GetSelfOrOwningComponentDefinitionEnvoy())
            {
                return GetEnvoyPath(envoyOwningEnvoy, envoy, true);
            }
            
            return base.GetEnvoyDirectoryPath(envoy);
        }

        /// <summary>
        /// The root namespace (current or new) maps to the component definition file itself, and
        /// other members map to a storage path calculated beside that file. With getDirectory the
        /// result is reduced to its folder, except for target scoping envoys, whose calculated path
        /// is returned unchanged.
        /// </summary>
        private string GetEnvoyPath(Envoy componentDefinitionEnvoy, Envoy envoy, bool getDirectory)
        {
            var storageManager = envoy.Project.StorageManager;
            string path = componentDefinitionEnvoy.GetFilePath();
            var componentDefinition = componentDefinitionEnvoy.GetAssociatedComponentDefinition();
            if (envoy == componentDefinition.RootNamespace || envoy == componentDefinition.NewRootNamespace)
            {
                // An empty definition path is passed through as is rather than handed to
                // GetDirectory.
                if(getDirectory && !string.IsNullOrEmpty(path))
                    path = storageManager.GetDirectory(path);
            }
            else
            {
                var directory = storageManager.GetDirectory(path);
                // Only the last identifier of the envoy name is used, so the member path depends
                // on the leaf name and the component file's folder.
                path = envoy.CalculateComponentMemberStoragePath(directory, envoy.Name.Last);
                if (getDirectory && !string.IsNullOrEmpty(path) && !envoy.IsTargetScopingEnvoy())
                {
                    path = storageManager.GetDirectory(path);
                }
            }

            return path;
        }

        /// <summary>
        /// When refactor is done, set the reparented envoys to not exported.
        /// This makes sure these envoys are not exported when they change from shared -> none-shared (move component from global shared to none-shared folder).
        /// </summary>
        /// <param name="lockedSourceFilesOfDuplicatedEnvoys"></param>
        /// <returns></returns>
        protected override async Task OnReparentAndRefactorDoneAsync(List<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
        {
            // The base refactor runs first so the locked source files list is complete before the
            // exported flags are cleared.
            await base.OnReparentAndRefactorDoneAsync(lockedSourceFilesOfDuplicatedEnvoys);

            if (_doNotSetReparentedEnvoysToExported)
            {                
                var parentComponentDefinition = ParentEnvoy.GetSelfOrOwningComponentDefinition();
                // All flag changes across every configuration go into one transaction, so they
                // commit together and observers see a single change.
                using (var transaction = parentComponentDefinition.TransactionManager.BeginTransaction("set refactored envoys to not exported", TransactionPurpose.EditCollection))
                {
                    foreach (var ls in lockedSourceFilesOfDuplicatedEnvoys)
                    {
                        var envoy = ls.Envoy;                       
                        foreach (var configuration in parentComponentDefinition.Configurations)
                        {
                            // Only envoys that are currently exported are touched, which avoids
                            // recording a change for envoys already unexported.
                            if (configuration.IsExportedEnvoy(envoy))
                            {
                                configuration.SetExported(envoy, false);//no undo stack because we are inside the refactor 
                            }
                        }
                    }

                    // Propagation is enabled so dependency tracking, such as the configuration
                    // export service, sees the exported-set change.
                    transaction.ShouldPropagate = true;
                    transaction.Commit();
                }
            }
        }       
    }
}
