using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// One of the two files of a comparison: a referenced file of the compare project, or a project.
    /// </summary>
    public interface ICompareFile
    {
        /// <summary>The name shown for the file.</summary>
        string NameForDisplay { get; }

        /// <summary>The model definition type the file is compared as.</summary>
        BindingKeyword OverridingModelDefinitionType { get; }

        /// <summary>The file's own model definition type.</summary>
        BindingKeyword ModelDefinitionType { get; }

        /// <summary>The file's path.</summary>
        string StoragePath { get; }

        /// <summary>The name of the file's type.</summary>
        string FileTypeName { get; }

        /// <summary>Whether the file is loaded.</summary>
        bool IsLoaded { get; }

        /// <summary>Whether the file is being reloaded.</summary>
        bool Refreshing { get; }

        /// <summary>The elements whose differences the summary lists.</summary>
        IEnumerable<ElementToSummarize> ElementsToSummarize { get; }

        /// <summary>Whether the file's editor can zoom to fit.</summary>
        bool SupportsZoomToFit { get; }

        /// <summary>Whether a report can be made of the file's differences.</summary>
        bool SupportsReportGeneration { get; }

        /// <summary>Whether the report's screen captures show the difference decorators.</summary>
        bool ReportGenerationShouldShowDecorators { get; }

        /// <summary>Whether the differences can be filtered.</summary>
        bool SupportsFiltering { get; }

        /// <summary>Whether differences can be hidden.</summary>
        bool SupportsHidingDifferences { get; }

        /// <summary>Whether the file header shows the document's property changes.</summary>
        bool SupportsShowingDocumentPropertyChangesInFileHeader { get; }

        /// <summary>Whether the tool bar shows the document's property changes.</summary>
        bool SupportsShowingDocumentPropertyChangesInToolbar { get; }

        /// <summary>Loads the file.</summary>
        Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions = null);

        /// <summary>Keeps the loaded file in memory while the handle lives.</summary>
        ILockedSourceFile KeepReferencedFileInMemory();

        /// <summary>Removes the file from the compare project.</summary>
        void RemoveFileFromProject(IDocumentManager documentManager);

        /// <summary>The document of the file.</summary>
        Document BindDocument(IDocumentManager documentManager);

        /// <summary>Reloads the file from its storage.</summary>
        Task<ILockedSourceFile> RefreshReferencedFileAsync();

        /// <summary>The file's elements of a type.</summary>
        IEnumerable<T> GetElements<T>(SourceModelHierarchyLockingManager lockManager) where T : Content;

        /// <summary>Closes the file's document.</summary>
        void CloseDocument(Document documentToClose);
    }
}
