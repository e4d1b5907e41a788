using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.Plugins.Utility;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
  /// <summary>
  /// Always works against the root edit site, so searches and editor switches apply to the
  /// top-level document, not a nested one.
  /// </summary>
  public class FindReplaceProvider : IFindProvider
  {
    private readonly DocumentEditSite _editSite;

    internal FindReplaceProvider(DocumentEditSite editSite)
    {
      _editSite = editSite.RootEditSite;
    }

    private bool IsPrincipleDocumentActive
    {
      get
      {
        var editControl = _editSite.ActiveDocumentEditor;
        // Only editors marked for keyboard activation count as the principal document; others
        // ignore text searches.
        return editControl != null  && editControl.EditorInfo.ActivateViaKeyboard;
      }
    }

    internal FindContainerViewModel FindContainerViewModel
    {
      get
      {
        var findContainer = _editSite.GetFindReplaceControl() as FindContainer;
        return findContainer.ViewModel;
      }
    }

    private ICompositionHost Host => _editSite.Host;

    /// <summary>
    /// Execute the actual asynchronous search and provide the results to the progress handler.
    /// </summary>
    /// <param name="query">The search query.</param>
    /// <param name="settings">The current find settings.</param>
    /// <param name="searchDocumentProgress">The progress handler responsible for handling results of the search.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    public async Task GetSearchActiveDocumentEditorResultsAsync(string query, IFindSettings settings,
                                                                IProgress<IEnumerable<IHit>> searchDocumentProgress, CancellationToken cancellationToken)
    {
      // The given settings override the shared find settings only for the duration of the search.
      var findSettings = Host.GetSharedExportedValue<IOverridableFindSettings>();
      var overrides = findSettings.OverrideFindSettings(settings);
      var progressHandler =
        new Progress<IHitListHolder>(
          (hitsHolder) =>
            {
              // Each progress report is filtered to the document text category using the caller's
              // settings.
              var currentValues = SearchContentHelper.GetSearchResults(hitsHolder, "Document Text Content", settings);
              searchDocumentProgress.Report(currentValues);
            });

      // Search all root elements in the active document editor.
      var searchContentHelper = new SearchContentHelper(Host, new Guid("{823C210B-5109-4591-BD22-5BEBF4A381C0}"));
      try
      {
        await searchContentHelper.TrySearchAsync(query, "Document Text Content", progressHandler,
                                                 cancellationToken, SearchBoxHelpers.GetActiveEditorRoot(_editSite));
      }
      finally
      {
        // Runs even if the search throws or is cancelled with an exception, so the override does
        // not stay in place.
        overrides.Dispose();
      }
    }

    /// <summary>
    /// Search the project for the given query. The search is done in two categories, project text content and project file names.
    /// </summary>
    /// <param name="query">Query string with the search keywords</param>
    /// <param name="settings">FindSettings used to search the project</param>
    /// <param name="searchProjectProgress">Progress handler used to receive intermediate search results</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <param name="fileNamesOnly">Flag indicating whether to search for files or text only. False by default.</param>
    /// <returns>HitListHolder with the cumulative search results</returns>
    public async Task<IHitListHolder> GetSearchProjectResultsAsync(string query, IFindSettings settings,
        IProgress<IEnumerable<IHit>> searchProjectProgress, CancellationToken cancellationToken, bool fileNamesOnly)
    {
      var findSettings = Host.GetSharedExportedValue<IOverridableFindSettings>();
      // The using block restores the shared settings even when the search fails or is cancelled.
      using (findSettings.OverrideFindSettings(settings))
      {
        string searchCategory = fileNamesOnly
                   ? "Project Files"
                   : "Project Text Content";
      
        var progressHandler =
          new Progress<IHitListHolder>(
            (hitsHolder) =>
            {
              var currentValues = SearchContentHelper.GetSearchResults(hitsHolder, searchCategory, settings);
              // Progress is optional for project searches; a null handler just drops intermediate
              // results.
              searchProjectProgress?.Report(currentValues);
            });

        // File name and text searches use different search identifiers as well as categories.
        var searchIdString = fileNamesOnly 
                                ? "{C4421260-2122-48A1-B7A8-3910667D2D0A}"
                                : "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}";
        // Search all root elements in the active project.
        var searchContentHelper = new SearchContentHelper(Host, new Guid(searchIdString));
        // Assumes a document manager export is present; a missing one fails here rather than
        // returning no results.
        return await searchContentHelper.TrySearchAsync(query, searchCategory, progressHandler,
                                               cancellationToken, _editSite.Host
                                                                           .GetSharedExportedValueOrDefault
                                                                              <IDocumentManager>().ActiveProject);
      }
    }

    public void SearchActiveDocumentEditor(string query)
    {
      if (!IsPrincipleDocumentActive)
        return;
  
      FindContainerViewModel.ShowFindControl();
      // Clearing first prevents the new query being appended to or merged with old text.
      FindContainerViewModel.FindInDocumentViewModel.ClearSearchTextBox();
      FindContainerViewModel.FindInDocumentViewModel.FillQueryAndSearchType(query, SearchType.Text);
    }

    public void SearchOnActiveDocument(string query, string editorRootElement)
    {
      // Switch before searching so the query runs against the requested editor.
      SwitchToSpecifiedDocumentEditor(editorRootElement);
  
       SearchActiveDocumentEditor(query);
    }

    public void SearchInProject(string query)
    {
      // Null never matches a root display name, so whenever an editor is active this tries to
      // switch to a root named null.
      SwitchToSpecifiedDocumentEditor(null);
      // With no active document there is no find container to show.
      if (_editSite.ActiveDocument == null)
        return;
      FindContainerViewModel.ShowFindInProjectControl();
      FindContainerViewModel.FindInProjectViewModel.FillQueryAndSearchType(query, SearchType.Text);
    }

    public Task SearchReferencesAsync(Envoy envoy)
    {
      // Empty location and type mean the instance search is not narrowed by either.
      var findInstanceOptions = new FindInstanceOptions
      {
        SourceLocation = string.Empty,
        InstanceType = string.Empty
      };
      return SearchReferencesAsync(envoy, findInstanceOptions);
    }

    public Task SearchReferencesAsync(Envoy envoy, FindInstanceOptions findInstanceOptions)
    {
      FindContainerViewModel.ShowFindInProjectControl();
      return FindContainerViewModel.FindInProjectViewModel.FindAllInstancesAsync(envoy, findInstanceOptions);
    }

    public Task SearchReferencesAndTextAsync(Envoy envoy)
    {
      FindContainerViewModel.ShowFindInProjectControl();
      return FindContainerViewModel.FindInProjectViewModel.SearchReferencesAndTextAsync(envoy);
    }

    //Switches the active editor to the specified editor.
    private void SwitchToSpecifiedDocumentEditor(string editorRootElementName)
    {
      Document activeDocument = _editSite.ActiveDocument;

      // Check whether switching needed
      bool switchEditorsNeeded =
          activeDocument != null &&
          _editSite.ActiveDocumentEditor != null &&
          _editSite.ActiveDocumentEditor.EditorInfo != null &&
          SearchableHelper.GetEditorRootDisplayName(_editSite.ActiveDocumentEditor.EditorInfo.RootElement) != editorRootElementName;

      if (!switchEditorsNeeded)
        return;

      IDocumentEditControlInfo editControlInfo = null;

      // Check if splitEditor and is split
      if (_editSite.ActiveDocumentEditor is SplitEditControl)
      {
        // Reads the split halves from the edit control's info, which is assumed to match the split
        // editor checked above.
        SplitEditControlInfo editControl = _editSite.EditControl.EditorInfo as SplitEditControlInfo;
        if (SearchableHelper.GetEditorRootDisplayName(editControl.FirstControlInfo.RootElement) == editorRootElementName)
          editControlInfo = editControl.FirstControlInfo;
        else if (SearchableHelper.GetEditorRootDisplayName(editControl.SecondControlInfo.RootElement) ==
                 editorRootElementName)
          editControlInfo = editControl.SecondControlInfo;
      }

      // A matching split half is activated by its editor type instead of searching the document's
      // other editors.
      if (editControlInfo != null)
      {
        _editSite.ActiveDocument.Envoy.Edit(
            new EditDocumentInfo {EditorType = editControlInfo.EditorType, ActivateExistingMode = ActivateExistingMode.ByEditorType});
      }
      else
      {
        // Search for other root element, and switch if found
        foreach (var editorInfo in activeDocument.EditorInfos)
        {
          if (editorInfo.RootElement != null &&
              SearchableHelper.GetEditorRootDisplayName(editorInfo.RootElement) == editorRootElementName)
          {
            _editSite.ActiveDocument.Envoy.Edit(
                new EditDocumentInfo {EditorType = editorInfo.EditorType, ActivateExistingMode =
                    ActivateExistingMode.ByEditorType});
            break;
          }
        }
      }

      //Focus on active document so find uses correct editor.
      var root = _editSite.RootVisual;
      if (root != null)
      {
        root.Focus();
      }
    }
  }
}
