using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Saves a project (written new from its callers, a project mutation that must save what it moved and the conversion's
    /// new project): its envoys' services save what they hold, the files of its items that are dirty or new are written, and
    /// the project file is written in the form its reader reads (<see cref="ProjectSourceFile.LoadProjectAndUserSettingsAsync"/>).
    /// </summary>
    public static class ProjectSaveExtensions
    {
        /// <summary>
        /// Tells the attached services of every envoy of the project (one never asked for holds nothing to save), breadth
        /// first, that the project is saved, one after another;
        /// then saves each item's file that has unsaved changes or is not yet in the project's storage
        /// (<see cref="EnvoyExtensions.SaveAsync"/>), and writes the project's source file (made now for a project that
        /// stands in none) to the project's storage path through its storage manager.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>The save.</returns>
        public static async Task SaveAsync(this Project project)
        {
            foreach (var envoy in project.GetDescendantsBreadthFirst().OfType<Envoy>().ToList())
            {
                foreach (var service in envoy.ActiveServices)
                {
                    await service.OnProjectSaveAsync().ConfigureAwait(true);
                }
            }
            // An item whose file has no storage path (341's live system definition, made when it is loaded) is not written,
            // as the document manager's save of the files leaves it (SaveAllAsync).
            foreach (var reference in project.GetDescendantsBreadthFirst().OfType<SourceFileReference>()
                .Where(reference => reference.ReferencedFileLoaded && !string.IsNullOrEmpty(reference.StoragePath)).ToList())
            {
                var storageManager = reference.GetOverridingStorageManager(project.StorageManager);
                if (reference.ReferencedFile.TransactionManager.IsDirty || !storageManager.FileExists(storageManager.MakeFullStoragePath(reference.StoragePath)))
                {
                    await reference.SaveAsync().ConfigureAwait(true);
                }
            }
            var file = project.ProjectSourceFile ?? ProjectSourceFile.Create(project);
            var stream = project.StorageManager.BeginSave(file, project.StorageManager.MakeFullStoragePath(project.StoragePath));
            try
            {
                new Persistence.UniversalGenerator().WriteSourceFile(file, stream);
            }
            finally
            {
                project.StorageManager.EndSave(stream, PlatformDispatcher.EmptyDispatcher);
            }
            file.TransactionManager.MarkSaved();
        }
    }
}
