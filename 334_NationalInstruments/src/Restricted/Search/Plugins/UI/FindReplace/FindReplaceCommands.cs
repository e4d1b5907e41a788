/*
 * Defines three shell relay commands for the Edit menu that open the find UI hosted inside the
 * active document editor. Each execute handler finds the FindContainer in the editor's visual
 * tree, switches its view model to the file or project panel, and seeds the search box from the
 * single selected element. The replace command runs the find-in-file handler first and then shows
 * the replace row. Both can-execute handlers need an active editor that contains a FindContainer.
 * The file-scope check also honours an editor that turns find off through IFindInDocumentOptions.
 */
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Search.Plugins.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
  /// <summary>
  /// Static class declaring the Find, Replace, Find and Replace commands.
  /// </summary>
  public static class FindReplaceCommands
  {
    #region Private Members

    /// <summary>
    /// Prefix joined to each command name to build its UniqueId, for example
    /// "NI.FindReplaceCommands:FindInFile".
    /// </summary>
    private static readonly string _uniqueIdPrefix = "NI.FindReplaceCommands:";

    private static FindContainerViewModel GetFindContainerViewModel(DocumentEditSite site)
    {
      // Takes the first FindContainer under the active editor. The result is used without a null
      // check, so the execute handlers depend on the matching can-execute handler having found a
      // container.
      var findContainer = UIHelpers.FindVisualChild<FindContainer>(site.ActiveDocumentEditor);
      return findContainer.ViewModel;
    }

    #region Handlers

    private static void FindInFileCommandHandler(ICommandParameter parameter, ICompositionHost host,
                                                 DocumentEditSite site)
    {
      FindContainerViewModel vm = GetFindContainerViewModel(site);
      vm.ShowFindControl();
      // Seeds the query from the element returned by SingleSelectedElement for this site.
      vm.FindInDocumentViewModel.FillSearchBoxWithElement(SearchBoxHelpers.SingleSelectedElement(site));
    }

    private static void ReplaceInFileCommandHandler(ICommandParameter parameter, ICompositionHost host,
                                                    DocumentEditSite site)
    {
      // The find panel is opened and filled before the replace row is made visible. The container
      // is then looked up again to set that flag.
      FindInFileCommandHandler(parameter, host, site);
      GetFindContainerViewModel(site).FindInDocumentViewModel.IsReplaceVisible = true;
    }

    private static void FindInProjectCommandHandler(ICommandParameter parameter, ICompositionHost host,
                                                    DocumentEditSite site)
    {
      FindContainerViewModel vm = GetFindContainerViewModel(site);
      vm.ShowFindInProjectControl();
      // Sets the search type to text before the box is filled and focused, whatever type was
      // chosen before.
      vm.FindInProjectViewModel.SearchType = SearchType.Text;
      vm.FindInProjectViewModel.FillSearchBoxWithElement(SearchBoxHelpers.SingleSelectedElement(site));
      vm.FindInProjectViewModel.FocusSearchBox();
    }

    private static bool CanFindReplaceCommandHandler(ICommandParameter parameter, ICompositionHost host,
                                                     DocumentEditSite site)
    {
      DocumentEditControl editor = site.ActiveDocumentEditor;
      if (editor == null)
      {
        return false;
      }

      // An editor that does not implement IFindInDocumentOptions counts as enabled. The command is
      // refused only when the editor implements it and reports find as disabled.
      var searchableOptions = editor as IFindInDocumentOptions;
      if (searchableOptions != null && !searchableOptions.IsFindInDocumentEnabled)
      {
        return false;
      }

      return UIHelpers.FindVisualChild<FindContainer>(editor) != null;
    }

    private static bool CanFindInProjectCommandHandler(ICommandParameter parameter, ICompositionHost host,
                                                       DocumentEditSite site)
    {
      // Unlike the file-scope check, this one ignores IFindInDocumentOptions. Project search can
      // therefore be available where file search is turned off.
      DocumentEditControl editor = site.ActiveDocumentEditor;
      if (editor == null)
      {
        return false;
      }

      // Since FindInFileCommand is the first command to be declared to access the FindContainerView it
      // is be sufficient to test for displayed status of control. Find in File command should be the first to be clicked.
      return UIHelpers.FindVisualChild<FindContainer>(editor) != null;
    }

    #endregion Handlers

    #endregion Private Members
    /// <summary>
    /// Find in Current File command.
    /// </summary>
    public static readonly ICommandEx FindInFileCommand = new ShellRelayCommand(FindInFileCommandHandler, CanFindReplaceCommandHandler)
    {
      LabelTitle = LocalizedStrings.FindInFileCommandLabel,
      UniqueId = _uniqueIdPrefix +"FindInFile",
      MenuParent = MenuPathCommands.EditMenu,
      Shortcut = new ShellKeyGesture(Key.F, PlatformModifierKeys.Control),
      Weight = 0.7,
    };

    /// <summary>
    /// Replace in Current File command.
    /// </summary>
    public static readonly ICommandEx ReplaceInFileCommand = new ShellRelayCommand(ReplaceInFileCommandHandler, CanFindReplaceCommandHandler)
    {
      LabelTitle = LocalizedStrings.ReplaceInFileCommandLabel,
      UniqueId = _uniqueIdPrefix +"ReplaceInFile",
      MenuParent = MenuPathCommands.EditMenu,
      Weight = 0.8,
    };

    /// <summary>
    /// Find in Project command.
    /// </summary>
    public static readonly ICommandEx FindInProjectCommand = new ShellRelayCommand(FindInProjectCommandHandler, CanFindInProjectCommandHandler)
    {
      LabelTitle = LocalizedStrings.FindInProjectCommandLabel,
      UniqueId = _uniqueIdPrefix +"FindInProject",
      MenuParent = MenuPathCommands.EditMenu,
      Shortcut = new ShellKeyGesture(Key.F, PlatformModifierKeys.Control | PlatformModifierKeys.Shift),
      Weight = 1.0
    };
  }
}
