/*
 * Specializes reparent-and-refactor for envoys that belong to a component definition: when a moved
 * envoy is owned by the same component definition as the parent envoy, its file and directory
 * paths are computed from the definition's file location instead of by the base helper. After the
 * base work finishes, it can optionally clear the exported flag on the duplicated envoys in every
 * configuration of the parent's component definition, inside one committed transaction. Instances
 * are made only through the static factory.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The class to implement the reparent and refactor operation of source file envoys.
    /// </summary>
    public class ComponentReparentAndRefactorHelper : ReparentAndRefactorHelper
    {
        /// <summary>
        /// When true, duplicated envoys lose their exported status after the refactor; when false,
        /// their export settings are left as they were.
        /// </summary>
        private readonly bool _doNotSetReparentedEnvoysToExported;

        private ComponentReparentAndRefactorHelper(Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent, string relativePathToParentEnvoy, bool doNotSetReparentedEnvoysToExported)
        : base(parentEnvoy, envoysToReparent, relativePathToParentEnvoy)
        {
            _doNotSetReparentedEnvoysToExported = doNotSetReparentedEnvoysToExported;
        }

        /// <inheritdoc />
        protected override string GetEnvoyFilePath(Envoy envoy)
        {
            // Both conditions must hold: the envoy must share the parent's component definition
            // and live in the envoy manager that definition references; otherwise the base class
            // decides the path.
            var envoyOwnedByDefinition = envoy.GetOwningComponentDefinitionEnvoy();
            if (envoyOwnedByDefinition == ParentEnvoy.GetSelfOrOwningComponentDefinitionEnvoy()
                && envoy.GetEnvoyManager() == envoyOwnedByDefinition.GetReferencedEnvoyManager())
            {
                return GetEnvoyPath(envoyOwnedByDefinition, envoy, false);
            }
            return base.GetEnvoyFilePath(envoy);
        }

        /// <inheritdoc />
        protected override string GetEnvoyDirectoryPath(Envoy envoy)
        {
            var envoyOwnedByDefinition = envoy.GetOwningComponentDefinitionEnvoy();
            // Unlike the file path, only the shared definition is checked here, not the envoy
            // manager.
            if (envoyOwnedByDefinition == ParentEnvoy.GetSelfOrOwningComponentDefinitionEnvoy())
            {
                return GetEnvoyPath(envoyOwnedByDefinition, envoy, true);
            }
            return base.GetEnvoyDirectoryPath(envoy);
        }

        /// <summary>
        /// Root namespaces (current or new) map to the definition's own file, or to its directory
        /// when getDirectory is set; other members get a storage path computed under the definition
        /// file's directory from the member's last name segment.
        /// </summary>
        private string GetEnvoyPath(Envoy componentDefinitionEnvoy, Envoy envoy, bool getDirectory)
        {
            var projectStorageManager = envoy.Project.StorageManager;
            var filePath = componentDefinitionEnvoy.GetFilePath();
            var definition = componentDefinitionEnvoy.GetAssociatedComponentDefinition();
            if (envoy == definition.RootNamespace || envoy == definition.NewRootNamespace)
            {
                if (getDirectory && !string.IsNullOrEmpty(filePath))
                {
                    filePath = projectStorageManager.GetDirectory(filePath);
                }
            }
            else
            {
                var directoryPath = projectStorageManager.GetDirectory(filePath);
                filePath = ComponentExtensions.CalculateComponentMemberStoragePath(envoy, directoryPath, envoy.Name.Last);

                // Target-scoping envoys keep the full computed path even when a directory is
                // requested.
                if (getDirectory && !string.IsNullOrEmpty(filePath) && !envoy.IsTargetScopingEnvoy())
                {
                    filePath = projectStorageManager.GetDirectory(filePath);
                }
            }
            return filePath;
        }

        /// <inheritdoc />
        protected override async Task OnReparentAndRefactorDoneAsync(List<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
        {
            // The base completion runs before any export flags are touched, and it still runs when
            // the flag is false.
            await base.OnReparentAndRefactorDoneAsync(lockedSourceFilesOfDuplicatedEnvoys);
            if (!_doNotSetReparentedEnvoysToExported)
            {
                return;
            }
            var componentDefinition = ParentEnvoy.GetSelfOrOwningComponentDefinition();
            // One transaction covers every envoy and configuration, so all the changes commit
            // together; ShouldPropagate is set before Commit.
            using (var transaction = componentDefinition.TransactionManager.BeginTransaction("set refactored envoys to not exported", TransactionPurpose.Modification))
            {
                foreach (var lockedSourceFile in lockedSourceFilesOfDuplicatedEnvoys)
                {
                    var envoy = lockedSourceFile.Envoy;
                    foreach (var configuration in componentDefinition.Configurations)
                    {
                        // Checking first skips a SetExported call for envoys that were not
                        // exported in that configuration.
                        if (configuration.IsExportedEnvoy(envoy))
                        {
                            configuration.SetExported(envoy, false);
                        }
                    }
                }
                transaction.ShouldPropagate = true;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Creates the instance of <see cref="ComponentReparentAndRefactorHelper"/>.
        /// </summary>
        /// <param name="parentEnvoy">The parent envoy of the envoys to be deleted and moved.</param>
        /// <param name="envoysToReparent">The envoys which will be deleted and moved.</param>
        /// <param name="relativePathToParentEnvoy">Relative path to the parent envoy.</param>
        /// <param name="doNotSetReparentedEnvoysToExported">Determine if set the refactored envoys to not exported.</param>
        /// <returns>The instance of <see cref="ReparentAndRefactorHelper"/>.</returns>
        public static ReparentAndRefactorHelper CreateReparentAndRefactorHelper(Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent, string relativePathToParentEnvoy, bool doNotSetReparentedEnvoysToExported)
        {
            return new ComponentReparentAndRefactorHelper(parentEnvoy, envoysToReparent, relativePathToParentEnvoy, doNotSetReparentedEnvoysToExported);
        }
    }
}
