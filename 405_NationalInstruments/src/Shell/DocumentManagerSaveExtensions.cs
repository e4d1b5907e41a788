using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The awaitable save of the active project (309's project optimizer saves the project it filled before compressing
    /// its settings). Written new: declared in no part of this generation.
    /// </summary>
    public static class DocumentManagerSaveExtensions
    {
        /// <summary>
        /// Saves the active project (<see cref="IDocumentManager.SaveProject"/>); the task ends with whether the project was
        /// saved, or fails with the error of the save.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <returns>The task of the save.</returns>
        public static Task<bool> SaveProjectAsync(this IDocumentManager documentManager)
        {
            var completion = new TaskCompletionSource<bool>();
            documentManager.SaveProject((saved, error) =>
            {
                if (error != null)
                {
                    completion.TrySetException(error);
                }
                else
                {
                    completion.TrySetResult(saved);
                }
            });
            return completion.Task;
        }

        /// <summary>
        /// Saves the active project (<see cref="SaveProjectAsync(IDocumentManager)"/>) as the options ask: with
        /// <see cref="SaveProjectOptions.ReportSaveErrors"/>, a failed save is shown to the user before its error goes on
        /// to the caller.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="options">How to save.</param>
        /// <returns>The task of the save: whether the project was saved.</returns>
        public static async Task<bool> SaveProjectAsync(this IDocumentManager documentManager, SaveProjectOptions options)
        {
            try
            {
                return await documentManager.SaveProjectAsync().ConfigureAwait(true);
            }
            catch (Exception e) when (options?.ReportSaveErrors == true && NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                NationalInstruments.Core.NIMessageBox.Show(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Saves the file of a document: to its storage path, or first moved to a new one when one is given.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="document">The document.</param>
        /// <param name="storagePath">The new storage path, or null or empty to save in place.</param>
        /// <returns>The task of the save: whether the file was saved.</returns>
        /// <exception cref="InvalidOperationException">The file has no storage to be saved to.</exception>
        public static async Task<bool> SaveDocumentAsync(this IDocumentManager documentManager, Document document, string storagePath)
        {
            var envoy = document?.Envoy;
            if (envoy == null)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(storagePath))
            {
                envoy.UpdateStoragePath(storagePath);
            }
            await envoy.SaveAsync().ConfigureAwait(true);
            return true;
        }

        /// <summary>
        /// Saves the files of the documents that have unsaved changes, each in place. No dialog is shown (whether or not
        /// the caller asks for a silent save): a file with nowhere to be saved stays unsaved.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="documents">The documents.</param>
        /// <param name="silent">Whether the save may ask the user; this document manager never does.</param>
        /// <returns>The task of the save: whether every changed file was saved.</returns>
        public static async Task<bool> SaveMultipleDocumentsAsync(this IDocumentManager documentManager, IEnumerable<Document> documents, bool silent = false)
        {
            var allSaved = true;
            foreach (var envoy in (documents ?? Enumerable.Empty<Document>()).Where(document => document != null).Select(document => document.Envoy).Distinct().ToList())
            {
                allSaved &= await SaveEnvoyIfDirtyAsync(envoy).ConfigureAwait(true);
            }
            return allSaved;
        }

        /// <summary>
        /// Saves the active project's files that have unsaved changes, then the project (<see cref="SaveProjectAsync"/>).
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="silent">Whether the save may ask the user; this document manager never does.</param>
        /// <returns>The task of the save: whether the files and the project were saved.</returns>
        public static async Task<bool> SaveAllAsync(this IDocumentManager documentManager, bool silent = false)
        {
            var project = documentManager.ActiveProject;
            if (project == null)
            {
                return false;
            }
            var allSaved = true;
            foreach (var envoy in project.GetDescendantsBreadthFirst().OfType<SourceFileReference>().Where(reference => reference.ReferencedFileLoaded).ToList())
            {
                allSaved &= await SaveEnvoyIfDirtyAsync(envoy).ConfigureAwait(true);
            }
            return await documentManager.SaveProjectAsync().ConfigureAwait(true) && allSaved;
        }

        /// <summary>
        /// Adds files on disk to the active project, under the target the user works in (<see cref="Project.ActiveTargetEnvoy"/>),
        /// in one transaction: each file as its known type, or as an external file.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="filePaths">The full paths of the files.</param>
        /// <returns>The task: for each file, its envoy, or the error that kept it out (with no envoy).</returns>
        public static Task<IEnumerable<EnvoyExceptionPair>> AddDocumentsAsync(this IDocumentManager documentManager, IEnumerable<string> filePaths)
        {
            var results = new List<EnvoyExceptionPair>();
            var project = documentManager.ActiveProject;
            var target = project?.ActiveTarget ?? project?.GetTargets(false).FirstOrDefault();
            if (project == null || target == null)
            {
                return Task.FromResult<IEnumerable<EnvoyExceptionPair>>(results);
            }
            using (var transaction = project.TransactionManager.BeginTransaction("Add files", NationalInstruments.SourceModel.TransactionPurpose.User))
            {
                foreach (var filePath in filePaths ?? Enumerable.Empty<string>())
                {
                    try
                    {
                        results.Add(new EnvoyExceptionPair(project.AddExternalFile(target, filePath), null));
                    }
                    catch (Exception e) when (e is InvalidOperationException || e is ArgumentException || e is System.IO.IOException)
                    {
                        results.Add(new EnvoyExceptionPair(null, e));
                    }
                }
                transaction.Commit();
            }
            return Task.FromResult<IEnumerable<EnvoyExceptionPair>>(results);
        }

        /// <summary>Gets the storage path of the active project, or null.</summary>
        extension(IDocumentManager documentManager)
        {
            public string ActiveProjectStoragePath => documentManager.ActiveProject?.StoragePath;
        }

        private static async Task<bool> SaveEnvoyIfDirtyAsync(Envoy envoy)
        {
            if (!envoy.IsDirty())
            {
                return true;
            }
            if (string.IsNullOrEmpty(envoy.GetFilePath()))
            {
                return false;
            }
            await envoy.SaveAsync().ConfigureAwait(true);
            return true;
        }
    }
}

namespace NationalInstruments.Shell
{
    /// <summary>
    /// How the active project is saved (<see cref="DocumentManagerSaveExtensions.SaveProjectAsync(IDocumentManager, SaveProjectOptions)"/>).
    /// Written new: 390's add-on duplication saves the project first and wants a failed save shown.
    /// </summary>
    public class SaveProjectOptions
    {
        /// <summary>Gets or sets whether a failed save is shown to the user (its error still goes to the caller).</summary>
        public bool ReportSaveErrors { get; set; }
    }
}
