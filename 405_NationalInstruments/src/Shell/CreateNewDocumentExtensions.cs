using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part; 309's type definition, 351/381's VI and 295's shared library commands call it):
    // a new document of a model definition type, made as a new file of the project and opened.

    /// <summary>
    /// How a new document is made.
    /// </summary>
    public class CreateNewDocumentOptions
    {
        /// <summary>
        /// Gets or sets whether the user is to be asked which target the new document goes to (true by default). The
        /// shell has no target selection dialog, so the document goes to the given parent or the active target either way.
        /// </summary>
        public bool PromptForTargetSelection { get; set; } = true;
    }

    /// <summary>
    /// Makes new documents through the document manager.
    /// </summary>
    public static class CreateNewDocumentExtensions
    {
        /// <summary>
        /// Adds a new file of a model definition type, named by its file type's default file name (made unique), and
        /// gives its document.
        /// </summary>
        /// <typeparam name="T">The type of the document.</typeparam>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="modelDefinitionType">The model definition type of the new file.</param>
        /// <param name="parent">The envoy the file is added under; null for the active project's active target.</param>
        /// <param name="creationOptions">How the document is made, or null.</param>
        /// <returns>The task of the creation: the new document, or null when it is not a <typeparamref name="T"/>.</returns>
        public static Task<T> CreateNewDocumentAsync<T>(this IDocumentManager documentManager, BindingKeyword modelDefinitionType, Envoy parent = null, CreateNewDocumentOptions creationOptions = null)
            where T : Document
        {
            var project = parent?.Project ?? documentManager.ActiveProject;
            parent = parent ?? project?.ActiveTargetEnvoy;
            if (parent == null)
            {
                throw new InvalidOperationException("There is no project target to add the new document to.");
            }
            using (var lockedSourceFile = parent.AddNewSourceFileReference(modelDefinitionType, new QualifiedName(project.GetDefaultFileName(modelDefinitionType)), true))
            {
                return Task.FromResult(documentManager.BindDocument(lockedSourceFile.Envoy) as T);
            }
        }

        /// <summary>
        /// Finds the files of a model definition type that stand in a definition (an envoy manager) or in the envoy managers
        /// its envoys reference, at any depth.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="modelDefinitionType">The model definition type of the files.</param>
        /// <param name="scope">The definition searched, such as a target's.</param>
        /// <returns>The task of the search: the envoys of the files found.</returns>
        public static async Task<IEnumerable<Envoy>> GetAvailableDocumentsAsync(this IDocumentManager documentManager, BindingKeyword modelDefinitionType, Definition scope)
        {
            var inScope = (scope as EnvoyManager)?.EnvoysInSourceFile.ToList() ?? new List<Envoy>();
            var below = await inScope.Where(envoy => envoy.ReferencesEnvoyManager()).FindAllEnvoysUnderEnvoyManagersAsync().ConfigureAwait(true);
            return inScope.Concat(below).Where(envoy => envoy.ModelDefinitionType == modelDefinitionType).Distinct().ToList();
        }
    }
}
