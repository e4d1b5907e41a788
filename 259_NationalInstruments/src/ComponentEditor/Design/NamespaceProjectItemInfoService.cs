/*
 * Project item info service for namespace envoys that lets them hold children and reports a full
 * storage path for them. Rename refactoring is offered only when some descendant is a source file
 * reference. FullPath joins the envoy's component-member relative storage path to the directory of
 * its envoy manager's storage path. It returns an empty string when a piece is missing.
 */
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class NamespaceProjectItemInfoService : ProjectItemInfoDefaultService, IProjectItemFileSupport
    {
        /// <inheritdoc />
        public override bool CanHaveChildren
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public override bool SupportsRenameRefactoring
        {
            get
            {
                // Searches all descendants breadth-first; a namespace with no source file
                // reference beneath it, including an empty one, returns false.
                return AssociatedEnvoy.GetDescendantsBreadthFirst().Any(e => e.IsSourceFileReference());
            }
        }

        #region IProjectItemFileSupport

        /// <inheritdoc />
        public string FullPath
        {
            get
            {
                IStorageManager storageManager = AssociatedEnvoy.Project?.StorageManager;
                string relativeStoragePath = AssociatedEnvoy.CalculateComponentMemberRelativeStoragePath();

                // Both a storage manager and a non-empty relative path are required; otherwise
                // FullPath is the empty string rather than a partial path.
                if (storageManager != null && !string.IsNullOrEmpty(relativeStoragePath))
                {
                    return storageManager.MakeFullStoragePath(relativeStoragePath, GetComponentDirectory());
                }
                return string.Empty;
            }
        }

        private string GetComponentDirectory()
        {
            IStorageManager storageManager = AssociatedEnvoy.Project?.StorageManager;
            string storagePath = AssociatedEnvoy.EnvoyManager?.StoragePath;
            // When the storage path or the storage manager is missing, an empty base directory is
            // what MakeFullStoragePath receives.
            if (!string.IsNullOrEmpty(storagePath) && storageManager != null)
            {
                return storageManager.GetDirectory(storagePath);
            }
            return string.Empty;
        }

        /// <inheritdoc />
        public IEnumerable<string> AdditionalFullPaths => null;

        /// <inheritdoc />
        public void OnPathChanged(string newPath, string oldPath, out IEnumerable<KeyValuePair<string, string>> additionalPathsToChange)
        {
            // null is the correct return for non-file-backed envoys
            additionalPathsToChange = null;
        }

        #endregion
    }
}
