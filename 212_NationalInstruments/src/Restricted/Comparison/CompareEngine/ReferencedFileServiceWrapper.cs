using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;
using NationalInstruments.Core;
using System.Windows.Controls;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
   /// <summary>
   /// Wrapper for <see cref="IReferencedFileService"/> implementing the interface <see cref="ICompareFile"/>.
   /// </summary>
   public sealed class ReferencedFileServiceWrapper : ICompareFile
   {
      /// <summary>
      /// This field is never null, because the constructor verifies it and Create returns null
      /// before reaching the constructor.
      /// </summary>
      private IReferencedFileService _referencedFileService;

      private ReferencedFileServiceWrapper(IReferencedFileService referencedFileService)
      {
         Verifier.VerifyArgumentIsNotNull(referencedFileService, "referencedFileService");
         _referencedFileService = referencedFileService;
      }

      /// <summary>
      /// Factory method for the class.
      /// </summary>
      /// <param name="referencedFileService">The <see cref="IReferencedFileService"/> used to construct the <see cref="ReferencedFileServiceWrapper"/>.</param>
      /// <returns>null if referencedFileService is null else returns a new instance of the constructor.</returns>
      public static ReferencedFileServiceWrapper Create(IReferencedFileService referencedFileService)
      {
         // For a null service, Create returns null instead of throwing, so callers must check its
         // result.
         if (referencedFileService == null)
         {
            return null;
         }

         return new ReferencedFileServiceWrapper(referencedFileService);
      }

      ///<inheritdoc />
      public override bool Equals(object obj)
      {
         var wrapper = obj as ReferencedFileServiceWrapper;
         if (wrapper == null)
         {
            return false;
         }
         // The == operator on an interface type compares references. Two wrappers are equal only
         // when they wrap the same service instance.
         return _referencedFileService == wrapper._referencedFileService;
      }

      ///<inheritdoc />
      public override int GetHashCode()
      {
         // The hash comes from the same service that Equals compares, so equal wrappers always
         // hash alike.
         return _referencedFileService.GetHashCode();
      }

      /// <summary>
      /// Gets the name for display.
      /// </summary>
      public string NameForDisplay
      {
         get
         {
            return _referencedFileService.Envoy.Name.Last;
         }
      }

      /// <summary>
      /// Gets the <see cref="Core.BindingKeyword"/> for model definition used in the source model.
      /// </summary>
      public BindingKeyword OverridingModelDefinitionType
      {
         get
         {
            return _referencedFileService.Envoy.OverridingModelDefinitionType;
         }
      }

      /// <summary>
      /// Gets the <see cref="Core.BindingKeyword"/> for model definition used in the Definition file.
      /// </summary>
      public BindingKeyword ModelDefinitionType
      {
         get
         {
            return _referencedFileService.Envoy.ModelDefinitionType;
         }
      }

      /// <summary>
      /// Gets the storage path.
      /// </summary>
      public string StoragePath
      {
         get
         {
            return _referencedFileService.StoragePath;
         }
      }

      /// <summary>
      /// Gets the name of the file type this file is.
      /// </summary>
      public string FileTypeName
      {
         get
         {
            // With no envoy, or no file type info for it, the name is an empty string, never null.
            if (_referencedFileService?.Envoy == null)
            {
               return string.Empty;
            }

            return _referencedFileService.Envoy.Host.GetSharedExportedValue<IFileTypeManager>()
               .GetFileTypeInfo(_referencedFileService.Envoy)?.Name ?? string.Empty;
         }
      }

      /// <summary>
      /// Gets a value indicating is the file loaded or not.
      /// </summary>
      public bool IsLoaded
      {
         get
         {
            return _referencedFileService.ReferencedFileLoaded;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the file is refreshing.
      /// </summary>
      public bool Refreshing
      {
         get
         {
            // This is true if this service or the service of any linked envoy is refreshing. Any
            // stops at the first one found. The == true check turns the null from a missing envoy
            // into false.
            return _referencedFileService.Refreshing || _referencedFileService.Envoy?.LinkedEnvoys.Any(link =>
            {
               var linkedReferencedFileService = ReferencedFileServiceHelpers.GetReferencedFileService(link);
               return linkedReferencedFileService.Refreshing;
            }) == true;
         }
      }

      /// <summary>
      /// Gets a value that indicates how to get elements to summarize for this file.
      /// </summary>
      public IEnumerable<ElementToSummarize> ElementsToSummarize
      {
         // This file type never supplies elements to summarize.
         get { return Enumerable.Empty<ElementToSummarize>(); }
      }

      /// <summary>
      /// Gets a value indicating whether the file supports zooming to fit.
      /// </summary>
      public bool SupportsZoomToFit
      {
         get { return true; }
      }

      /// <summary>
      /// Gets a value indicating whether the file supports report generation.
      /// </summary>
      public bool SupportsReportGeneration => true;

      /// <summary>
      /// Gets a value indicating whether to show decorators in reports.
      /// </summary>
      public bool ReportGenerationShouldShowDecorators => false;

      /// <summary>
      /// Gets a value indicating whether the file supports filtering.
      /// </summary>
      public bool SupportsFiltering
      {
         get { return true; }
      }

      /// <summary>
      /// Gets a value indicating whether the file supports options for showing or hiding differences.
      /// </summary>
      public bool SupportsHidingDifferences
      {
         get { return true; }
      }

      /// <summary>
      /// Gets a value that indicates whether or not a <see cref="IReferencedFileService"/> supports showing
      /// a document property change in the file header. Returns false when loading a document is required to
      /// obtain the value of the property.
      /// </summary>
      public bool SupportsShowingDocumentPropertyChangesInFileHeader
      {
         get { return true; }
      }

      /// <summary>
      /// Gets a value that indicates whether or not a <see cref="IReferencedFileService"/> supports showing
      /// a document property change in the toolbar. Returns false when loading a document is required to
      /// obtain the value of the property.
      /// </summary>
      public bool SupportsShowingDocumentPropertyChangesInToolbar
      {
         get { return false; }
      }

      /// <summary>
      /// Loads the referenced file
      /// </summary>
      /// <param name="loadOptions">The load options to use for the load.</param>
      public Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
      {
         // Loading goes straight to the envoy, whereas refreshing goes through the service.
         return _referencedFileService.Envoy.LoadAsync(loadOptions);
      }

      /// <summary>
      /// Takes a lock on the referenced source file in memory, so it will not be swapped to disk.
      /// </summary>
      /// <returns>A valid <see cref="ILockedSourceFile"/> if the file can be obtained in memory for the lifetime of the lock; otherwise, null.</returns>
      public ILockedSourceFile KeepReferencedFileInMemory()
      {
         // The file stays in memory only while the caller holds the returned lock. Null means it
         // could not be kept in memory.
         return _referencedFileService.KeepReferencedFileInMemory();
      }

      /// <summary>
      /// Remove the file from the project.
      /// </summary>
      /// <param name="documentManager"> The document manager from which the file has to be removed.</param>
      public void RemoveFileFromProject(IDocumentManager documentManager)
      {
         // If there is no envoy, nothing is removed and no error is raised.
         if (_referencedFileService.Envoy != null)
         {
            CompareErrorHandlingUtility.RemoveEnvoyFromProject(_referencedFileService.Envoy, documentManager);
         }
      }

      /// <summary>
      /// Binds to the document manager.
      /// </summary>
      /// <param name="documentManager">The document manager to which the document has to be bound.</param>
      /// <returns>The document.</returns>
      public Document BindDocument(IDocumentManager documentManager)
      {
         return documentManager.BindDocument(_referencedFileService.Envoy);
      }

      /// <summary>
      /// Refreshes the referenced file.
      /// </summary>
      public Task<ILockedSourceFile> RefreshReferencedFileAsync()
      {
         // This uses RefreshMode.RefreshIfNecessary rather than forcing a refresh.
         return _referencedFileService.RefreshReferencedFileAsync(RefreshMode.RefreshIfNecessary);
      }

      /// <summary>
      /// Gets all of the elements of type T in the referenced file, for use in filtering.
      /// Normal and asynchronous filtering operations should avoid using this method because it may cause the main thread to stall.
      /// </summary>
      /// <typeparam name="T">The type of content to search for within the referenced file. For more depth on supported filterable types either use the generic version of this function or view documentation for a specific file type.</typeparam>
      /// <param name="lockManager">The locking manager to use for acquiring the hierarchy lock.</param>
      /// <returns>An enumeration of all elements of type T in the referenced file, matching the filter parameters.</returns>
      public IEnumerable<T> GetElements<T>(SourceModelHierarchyLockingManager lockManager) where T : Content
      {
         // Per the summary, this can stall the main thread, so filtering code should avoid it.
         return _referencedFileService.Envoy.GetElements<T>(lockManager);
      }

      /// <summary>
      /// Closes the documents.
      /// </summary>
      /// <param name="documentToClose">The document to close.</param>
      public void CloseDocument(Document documentToClose)
      {
         // The editors are copied first, so the loop and EditorsClosed see the same set even if
         // detaching an editor changes Editors.
         var lEditorsClosed = documentToClose.Editors.ToList();
         foreach(var editor in lEditorsClosed)
         {
            // An editor with no Panel ancestor is left where it is.
            editor.FindAncestorOfType<Panel>()?.Children.Remove(editor);
         }
         // The order matters: editors are detached from their panels, then reported closed, and
         // only then is the document closed.
         documentToClose.EditorsClosed(lEditorsClosed);
         documentToClose.Close(false, true);
      }

   }
}
