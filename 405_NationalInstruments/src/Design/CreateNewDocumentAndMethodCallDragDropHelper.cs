using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
  /// <summary>
  /// Creates the new document inside a user transaction, so a cancelled drop can roll back the file
  /// creation.
  /// </summary>
  public static class CreateNewDocumentAndMethodCallDragDropHelper
  {
    /// <summary>
    /// Returns an Action that gets invoked when the drag and drop completes.  This Action
    /// only commits the transaction in case the drag/drop completed successfully.
    /// </summary>
    /// <param name="site">The site</param>
    /// <param name="modelDefinitionType">The ModelDefinitionType</param>
    /// <param name="setPaletteItemViewModelTarget">An action to call back with the new target string</param>
    /// <param name="mergeTextWithPlaceholder">The merge text with place holder.</param>
    /// <returns>A delegate to be invoked when the drag and drop completes</returns>
    public static Action<DragDropEffects> OnDragStarting(
      DocumentEditSite site,
      BindingKeyword modelDefinitionType,
      Action<string> setPaletteItemViewModelTarget,
      string mergeTextWithPlaceholder)
    {
      var src = site.ActiveDocument.Envoy;
      
      // this is so that the callback defined below can, if necessary, close the new document
      Document newDocument = null;
      var documentManager = site.ActiveDocument.DocumentManager;

      // The transaction stays open across the whole drag; only the returned callback or the catch
      // block closes it.
      var transaction = src.TransactionManager.BeginTransaction("Create new document", TransactionPurpose.User);
      ILockedSourceFile newDocLockedSourceFile = null;

      try
      {
        // The file is created in the same owner as the active document.
        newDocLockedSourceFile = src.Project.CreateNewFile(src.Owner, modelDefinitionType);
        var newEnvoy = newDocLockedSourceFile.Envoy;

        Action<DragDropEffects> callback = (DNDEffects) =>
        {
          // Any effect other than None counts as a drop, so Copy, Move or Link all commit.
          if (DNDEffects != DragDropEffects.None)
          {
            // Commit happens before binding and editing, so the editor opens a document whose
            // creation is already in the undo history.
            transaction.Commit();
            newDocument = documentManager.BindDocument(newEnvoy);
			      // NeverFocus keeps focus off the new document, so the rename that follows can
			      // take it.
			      documentManager.EditDocument(newDocument, new EditDocumentInfo { FocusMode = ActivationFocusMode.NeverFocus });
            //Invoke Rename work flow on the newly created VI
            var projectItemViewModel = ProjectExplorerViewModelUtilities.GetProjectItemViewModel(newEnvoy, site);
            ProjectExplorerViewModelUtilities.InvokeRenameProjectItem(projectItemViewModel,site, ProjectItemSelectionMode.RenameProjectItem);
          }
          else
          {
            // newDocument is only assigned on the commit path, so here it is normally still null.
            if (newDocument != null)
            {
              documentManager.CloseDocument(newDocument, false, null, false);
            }

            // The locked file is released before the transaction is cancelled.
            newDocLockedSourceFile?.Dispose();
            transaction.Cancel();
          }
        };

        //Replace the placeholder text with the target from the newly created document
        var targetString = mergeTextWithPlaceholder.Replace(NewDocumentMethodCallPaletteItem.NewDocumentItemTargetPlaceholder, newEnvoy.Name.ToString());

        //Set this merge text as the target
        setPaletteItemViewModelTarget(targetString);

        // Returned only after the target has been set, so a failure in the replace or the setter
        // goes to the catch and cancels the transaction.
        return callback;
      }
      catch (Exception )
      {
        if (newDocument != null)
        {
          documentManager.CloseDocument(newDocument, false, null, false);
        }
        transaction.Cancel();
        // Rethrown after cleanup so the caller still sees the failure; the created file is not
        // disposed on this path.
        throw;
      }
    }

  }
}
