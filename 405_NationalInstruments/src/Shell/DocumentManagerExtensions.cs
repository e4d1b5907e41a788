using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new: the look-ups of an open document and the close that 288's data pane makes through the document manager,
// and the open by name of 205's test panel.

    /// <summary>
    /// Helpers of the document manager.
    /// </summary>
    public static class DocumentManagerExtensions
    {
        /// <summary>
        /// Makes a new project (<see cref="IDocumentManager.NewProjectAsync"/>) and tells its end: whether a project was made,
        /// and the host it stands in (341's live system opens in the new project). This manager asks nothing of the user, so
        /// <paramref name="promptToCloseExisting"/> changes nothing; a null create info makes the default project, in the
        /// storage type given (null: the default).
        /// </summary>
        /// <param name="manager">The document manager.</param>
        /// <param name="createInfo">How the project is made, or null.</param>
        /// <param name="promptToCloseExisting">Whether the user would be asked to close the open project.</param>
        /// <param name="storageType">The storage type of a project made without a create info, or null.</param>
        /// <param name="createComplete">Told whether the project was made, and its host.</param>
        public static async void NewProject(this IDocumentManager manager, ProjectCreateInfo createInfo, bool promptToCloseExisting, IStorageType storageType, System.Action<bool, NationalInstruments.Composition.ICompositionHost> createComplete)
        {
            NationalInstruments.Composition.ICompositionHost host = null;
            try
            {
                host = await manager.NewProjectAsync(createInfo ?? new ProjectCreateInfo(false, string.Empty, storageType)).ConfigureAwait(true);
            }
            catch (System.Exception ex) when (!(ex is System.OutOfMemoryException))
            {
                host = null;
            }
            createComplete?.Invoke(host != null, host);
        }

        /// <summary>Closes the active project (<see cref="IDocumentManager.CloseProjectAsync"/>) and tells its end: whether it
        /// closed (351's test panel host deletes its temporary copy then).</summary>
        /// <param name="manager">The document manager.</param>
        /// <param name="forceCloseNonDirtyProject">Whether the close goes on without asking the user.</param>
        /// <param name="closeComplete">Told whether the project closed.</param>
        public static async void CloseProject(this IDocumentManager manager, bool forceCloseNonDirtyProject, System.Action<bool> closeComplete)
        {
            await manager.CloseProjectAsync(forceCloseNonDirtyProject).ConfigureAwait(true);
            closeComplete?.Invoke(true);
        }

        /// <summary>Opens a project file by its path (<see cref="IDocumentManager.OpenProjectAsync"/>), the file joining the recent
        /// projects.</summary>
        /// <param name="manager">The document manager.</param>
        /// <param name="openInMemory">Whether the project counts as unsaved though it has a file.</param>
        /// <param name="storageType">Where the file is stored, or null for the file system.</param>
        /// <param name="filePath">The path of the project file.</param>
        /// <returns>The project opened.</returns>
        public static System.Threading.Tasks.Task<Project> OpenProjectAsync(this IDocumentManager manager, bool openInMemory = false, IStorageType storageType = null, string filePath = null)
        {
            return manager.OpenProjectAsync(openInMemory, storageType, new OpenProjectOptions { ProjectStorageName = filePath });
        }

        /// <summary>Removes an envoy's file from the project: its open document is closed first, then the envoy leaves its
        /// owner (<see cref="Envoy.RemoveFromProject"/>).</summary>
        /// <param name="manager">The document manager.</param>
        /// <param name="envoy">The envoy.</param>
        public static void RemoveFromProject(this IDocumentManager manager, Envoy envoy)
        {
            var document = manager.GetAlreadyBoundDocument(envoy);
            if (document != null)
            {
                manager.CloseDocument(document);
            }
            envoy.RemoveFromProject();
        }

        /// <summary>Gets the open dialog's filter entry of all files (its description and the pattern of every file).</summary>
        public static string AllFilesOpenDocumentFilter => StringUtilities.MakeFileNameFilter(PlatformFramework.Resources.LocalizedStrings.DocumentManager_AllFilesFilterDescription, ".*");

        /// <summary>Gets the open document bound to an envoy, or null when the envoy has none open.</summary>
        public static Document GetAlreadyBoundDocument(this IDocumentManager manager, Envoy envoy)
        {
            return manager.OpenDocuments.FirstOrDefault(document => Equals(document.Envoy, envoy));
        }

        /// <summary>Gets the open document of a name (<see cref="Document.DocumentName"/>), or null when none is open.</summary>
        public static Document GetDocumentByName(this IDocumentManager manager, string documentName)
        {
            return manager.OpenDocuments.FirstOrDefault(document => string.Equals(document.DocumentName, documentName));
        }

        /// <summary>Opens a document for editing; <paramref name="activateExisting"/> says whether an editor of it that is
        /// open already is activated.</summary>
        public static void EditDocument(this IDocumentManager manager, Document document, bool activateExisting)
        {
            manager.EditDocument(document, new EditDocumentInfo
            {
                ActivateExistingMode = activateExisting ? ActivateExistingMode.ActivateAny : ActivateExistingMode.ActivateExistingOrCreateNew
            });
        }

        /// <summary>Closes a document. The manager closes without asking to save, which is what a false
        /// <paramref name="checkToSave"/> asks for; a true one is not offered here.</summary>
        public static void CloseDocument(this IDocumentManager manager, Document document, bool checkToSave)
        {
            manager.CloseDocument(document);
        }

        /// <summary>Closes a document (see <see cref="CloseDocument(IDocumentManager, Document, bool)"/>) and then tells
        /// <paramref name="closed"/> whether it closed: whether the manager no longer holds it open.</summary>
        public static void CloseDocument(this IDocumentManager manager, Document document, bool checkToSave, System.Action<bool> closed)
        {
            manager.CloseDocument(document, checkToSave);
            closed?.Invoke(!manager.OpenDocuments.Contains(document));
        }

        /// <summary>Closes a document and tells <paramref name="closed"/> whether it closed (see
        /// <see cref="CloseDocument(IDocumentManager, Document, bool, System.Action{bool})"/>); this manager neither asks to save
        /// nor refuses, so <paramref name="force"/> closes it the same way.</summary>
        public static void CloseDocument(this IDocumentManager manager, Document document, bool checkToSave, System.Action<bool> closed, bool force)
        {
            manager.CloseDocument(document, checkToSave, closed);
        }

        /// <summary>Closes a document (see <see cref="CloseDocument(IDocumentManager, Document, bool)"/>); this manager
        /// neither asks to save nor refuses, so <paramref name="force"/> closes it the same way.</summary>
        /// <param name="manager">The document manager.</param>
        /// <param name="document">The document.</param>
        /// <param name="checkToSave">Whether to ask to save first (not offered here).</param>
        /// <param name="force">Whether to close even where the close could be refused.</param>
        /// <returns>The task of the close: whether the manager no longer holds the document open.</returns>
        public static System.Threading.Tasks.Task<bool> CloseDocumentAsync(this IDocumentManager manager, Document document, bool checkToSave, bool force)
        {
            manager.CloseDocument(document, checkToSave);
            return System.Threading.Tasks.Task.FromResult(!manager.OpenDocuments.Contains(document));
        }
    }
}
