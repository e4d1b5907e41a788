using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// Deleting and removing project items that the editors list (component members, class members, build outputs)
    /// outside the project explorer: the envoys leave the project in one undoable transaction, and deleted items' files
    /// and the given storage paths are deleted from storage once it is committed.
    /// </summary>
    public static class ProjectItemFileHelpers
    {
        /// <summary>Deletes envoys (their files too) and storage paths (files, or folders with their files).</summary>
        /// <param name="envoys">The envoys to delete.</param>
        /// <param name="storagePaths">The storage paths to delete.</param>
        /// <param name="site">The edit site the delete is made from.</param>
        /// <returns>The task of the delete.</returns>
        public static Task DeleteAsync(IEnumerable<Envoy> envoys, IEnumerable<string> storagePaths, DocumentEditSite site)
        {
            return DeleteAsync(envoys, storagePaths, null, site);
        }

        /// <summary>Deletes envoys (their files too) and storage paths, and runs an action of the caller in the same
        /// transaction for each target scope the envoys stand in (the edits that go with the deleted items).</summary>
        /// <param name="envoys">The envoys to delete.</param>
        /// <param name="storagePaths">The storage paths to delete.</param>
        /// <param name="deleteInTargetScope">The action run for each target scope, or null.</param>
        /// <param name="site">The edit site the delete is made from.</param>
        /// <returns>The task of the delete.</returns>
        public static Task DeleteAsync(IEnumerable<Envoy> envoys, IEnumerable<string> storagePaths, Action<ITargetScopeService> deleteInTargetScope, DocumentEditSite site)
        {
            var toDelete = Outermost(envoys);
            var paths = (storagePaths ?? Enumerable.Empty<string>()).Where(path => !string.IsNullOrEmpty(path)).ToList();
            var storageManager = toDelete.Select(envoy => envoy.Project?.StorageManager == null ? null : envoy.GetStorageManager()).FirstOrDefault(manager => manager != null)
                ?? GetActiveProject(site)?.StorageManager;
            paths.AddRange(toDelete.Select(GetFullFilePath).Where(path => !string.IsNullOrEmpty(path)));
            var targetScopes = toDelete.Select(envoy => envoy.Target).Where(target => target != null).Distinct().ToList();
            Transact(toDelete, "Delete", () =>
            {
                toDelete.ForEach(envoy => envoy.Delete());
                if (deleteInTargetScope != null)
                {
                    targetScopes.ForEach(deleteInTargetScope);
                }
            });
            if (storageManager != null)
            {
                foreach (var path in paths.Distinct(StringComparer.OrdinalIgnoreCase))
                {
                    DeleteFromStorage(storageManager, path);
                }
            }
            return Task.FromResult(true);
        }

        /// <summary>Removes envoys from their project; their files stay.</summary>
        /// <param name="envoys">The envoys to remove.</param>
        /// <param name="site">The edit site the removal is made from.</param>
        /// <returns>The task of the removal.</returns>
        public static Task RemoveAsync(IEnumerable<Envoy> envoys, DocumentEditSite site)
        {
            var toRemove = Outermost(envoys);
            Transact(toRemove, "Remove", () => toRemove.ForEach(envoy => envoy.RemoveFromProject()));
            return Task.FromResult(true);
        }

        // The envoys that are in a project, without those under another of them (they go with their owner).
        private static List<Envoy> Outermost(IEnumerable<Envoy> envoys)
        {
            var list = (envoys ?? Enumerable.Empty<Envoy>()).Where(envoy => envoy != null && !envoy.IsDeleted).Distinct().ToList();
            return list.Where(envoy => !list.Any(other => other != envoy && envoy.GetAncestors().Contains(other))).ToList();
        }

        private static void Transact(List<Envoy> envoys, string verb, Action action)
        {
            if (!envoys.Any())
            {
                return;
            }
            var transactionManager = envoys[0].Project?.TransactionManager ?? envoys[0].TransactionManager;
            var description = verb + " " + string.Join(", ", envoys.Select(envoy => envoy.Name.Last));
            if (transactionManager == null)
            {
                action();
                return;
            }
            transactionManager.Transact(description, TransactionPurpose.User, action);
        }

        // The full storage path of an envoy's file (a relative one is resolved against the envoy's base directory).
        private static string GetFullFilePath(Envoy envoy)
        {
            var path = envoy.GetFilePath();
            var storageManager = envoy.Project?.StorageManager;
            if (string.IsNullOrEmpty(path) || storageManager == null)
            {
                return path;
            }
            return System.IO.Path.IsPathRooted(path) ? storageManager.MakeFullStoragePath(path) : storageManager.MakeFullStoragePath(path, envoy.GetBaseDirectory());
        }

        private static Project GetActiveProject(DocumentEditSite site)
        {
            return site?.ActiveDocument?.Envoy?.Project
                ?? site?.Host?.GetSharedExportedValueOrDefault<IDocumentManager>()?.ActiveProject;
        }

        // A file is deleted; a folder loses its files.
        private static void DeleteFromStorage(IStorageManager storageManager, string path)
        {
            if (storageManager.FileExists(path))
            {
                storageManager.DeleteFile(path);
            }
            else if (storageManager.DirectoryExists(path))
            {
                foreach (var file in storageManager.GetFiles(path, "*").ToList())
                {
                    storageManager.DeleteFile(file);
                }
            }
        }
    }
}
