/*
 * Attaches project-item info to name-scoping envoys that lie under a component's root namespace,
 * and gives those namespace items a full storage path. The factory's VerifyBinding decides for
 * each envoy whether the service applies. The service reports that the item can have children,
 * offers rename refactoring only when some descendant is a source-file reference, and builds
 * FullPath from the project storage manager plus the component's directory. Path changes require
 * no additional paths to be updated.
 */
using System.Linq;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Service factory to match the envoy type with the provided service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [ProvidedInterface(typeof(IProjectItemFileSupport))]
    [BindsToKeyword("NameScopingEnvoy")]
    internal class NamespaceProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new NamespaceProjectItemInfoService();
        }

        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Binding applies only when the envoy's manager is referenced from a component
            // definition; every other envoy is rejected.
            var parentDefinition = envoy.EnvoyManager.ReferencingEnvoy?.ReferenceDefinition as ComponentDefinition;
            bool isNamespaceOfComponent;
            if (parentDefinition != null)
            {
                // The model read lock is held while the namespace and its ancestry are read.
                using (envoy.AcquireModelReadLock())
                {
                    // NewRootNamespace takes precedence over RootNamespace when it is set.
                    var namespaceEnvoy = parentDefinition.NewRootNamespace != null ? parentDefinition.NewRootNamespace : parentDefinition.RootNamespace;
                    isNamespaceOfComponent = namespaceEnvoy.IsAncestorOf(envoy);
                }
            }
            else
            {
                return false;
            }

            return isNamespaceOfComponent;
        }
    }

    /// <summary>
    /// Implements the base project item service functionality for root namespaces.
    /// </summary>
    internal class NamespaceProjectItemInfoService : ProjectItemInfoDefaultService, IProjectItemFileSupport
    {
        /// <inheritdoc />
        public override bool CanHaveChildren => true;

        /// <inheritdoc />
        public override bool SupportsRenameRefactoring => AssociatedEnvoy.GetDescendantsBreadthFirst().Any(
            e => e.IsSourceFileReference());

        /// <inheritdoc />
        public string FullPath
        {
            get
            {
                var storageManager = AssociatedEnvoy.Project?.StorageManager;
                var storagePath = ComponentPathUtilities.CalculateComponentMemberRelativeStoragePath(AssociatedEnvoy);

                // Returns an empty string when the project has no storage manager or the member
                // has no relative storage path. Otherwise the relative path is combined with the
                // component's directory.
                if (storageManager != null && !string.IsNullOrEmpty(storagePath))
                {
                    return storageManager.MakeFullStoragePath(storagePath, GetComponentDirectory());
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Directory of the envoy manager's storage path, or an empty string when either that path
        /// or the storage manager is missing.
        /// </summary>
        private string GetComponentDirectory()
        {
            var storageManager = AssociatedEnvoy.Project?.StorageManager;
            var storagePath = AssociatedEnvoy.EnvoyManager?.StoragePath;
            if (!string.IsNullOrEmpty(storagePath) && storageManager != null)
                return storageManager.GetDirectory(storagePath);

            return string.Empty;
        }

        /// <inheritdoc />
        /// <remarks>Namespace envoys do not have additional paths.</remarks>
        public System.Collections.Generic.IEnumerable<string> AdditionalFullPaths => null;

        /// <inheritdoc />
        public void OnPathChanged(string newPath, string oldPath, out System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> additionalPathsToChange)
        {
            // Namespace items list no further paths to update when their path changes.
            additionalPathsToChange = null;
        }
    }
}
