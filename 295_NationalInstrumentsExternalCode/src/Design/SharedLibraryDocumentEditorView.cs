using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.SharedLibrary.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.ExternalCode.SourceModel;
using System;
using NationalInstruments.Search;
using System.Linq;
using NationalInstruments.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;
using SharedLibraryDocumentResources = NationalInstruments.ExternalCode.Resources.SharedLibraryDocument;

namespace NationalInstruments.ExternalCode.Design
{
  public partial class SharedLibraryDocumentEditorView : DocumentEditControl, IDisplayContentProvider
  {
    /// <summary>
    /// The content display name with the unique identifier.
    /// </summary>
    public const string UniqueId = "NI.MocCommon.SharedLibraryDocumentEditor";

    /// <summary>
    /// The type name.
    /// </summary>
    public static readonly string TypeName = "NationalInstruments.MocCommon.Designer.SharedLibraryDocumentEditorView";

    /// <summary>
    /// Shared Library Clipboard Data Format
    /// </summary>
    public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(
      Core.DragDrop.NIDataFormatPrefix + SharedLibraryDocument.PaletteName,
      SharedLibraryDocumentResources.SharedLibraryDocumentEditorView_SharedLibraryClipboardFormatDisplayName);

    public ScrollViewer EditEntryPointsScrollViewer
    {
      // Looked up by name in the TreeView template, so this is null before the template is applied
      // or if the name in the XAML changes.
      get { return PART_treeView.Template.FindName("PART_editEntryPointsScrollViewer", PART_treeView) as ScrollViewer; }
    }

    /// <summary>
    /// Gets the designer view.
    /// </summary>
    public override DesignerEditControl Designer
    {
      get
      {
        return _designer;
      }
    }

    /// <summary>
    /// Gets the amount to automatically scale the design when the view is shown.
    /// </summary>
    public override double AutoZoomScale
    {
      // Fixed at 1.0 so the entry point and parameter layout is never auto-scaled down, which
      // placed it off the left edge at smaller scales.
      get
      {
        //When we beat on zooming back in MPF, we found that the poorly shaped
        //accordion of entry points and parameters would start to be laid out off
        //the left-hand side of the design view when the scale reached 66%.
        //Disable auto zoom until the views can be improved. CAR 469166
        return 1.0;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this designer supports printing.
    /// </summary>
    public override bool CanPrint
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SharedLibraryDocumentEditorView"/> class.
    /// </summary>
    public SharedLibraryDocumentEditorView()
    {
      this.InitializeComponent();
    }

    public SharedLibraryViewModel SharedLibraryViewModel
    {
      get
      {
        return DataContext as SharedLibraryViewModel;
      }
    }

    /// <summary>
    /// Provides an opportunity for deriving classes to create a default tool.
    /// </summary>
    /// <returns>Tool to be assigned as <see cref="IDesignerEditControl.CurrentTool"/> if not explicitly set otherwise or loaded from a layout file.</returns>
    protected override IDesignerToolViewModel CreateDefaultTool()
    {
      return new AutoToolViewModel(new Collection<IDesignerToolViewModel>()
      {
        new PlacementViewModel(),
        new SelectionToolViewModel()
      });
    }

    /// <inheritdoc/>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
    }

    /// <inheritdoc/>
    protected override void OnActivate()
    {
      base.OnActivate();
      // Re-added on every activation so the find and replace control is hosted for the current
      // edit site.
      FindReplaceControlProviderExtension.AddFindReplaceControlToContainer(this.EditSite,
        this.PART_FindReplaceControlHost);
    }

    /// <summary>
    /// Creates context menu content
    /// </summary>
    /// <param name="context">The context of the command presentation.  Use this context to add all the commands to the
    /// object's (and its children's) visual trees to form the command user interface.</param>
    /// <param name="sourceVisual">The presentation that is presenting this command</param>
    public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
    {
      base.CreateContextMenuContent(context, sourceVisual);

      CreateContextMenuRoutedEventArgs menuArgs = (CreateContextMenuRoutedEventArgs)context;
      // Throws if Source is not a FrameworkElement, or if its DataContext is something other than
      // a SharedLibraryViewModel.
      SharedLibraryViewModel sharedLibrary = (SharedLibraryViewModel)(menuArgs.Source as FrameworkElement).DataContext;

      // Null when the click lands on the scroll viewer with no libraries, so no menu items are
      // added.
      if (sharedLibrary == null)
      {
        // Clicked on ScrollViewer, no libraries in library
        return;
      }

      if (sharedLibrary != null)
      {
        menuArgs.AddCommands(new[]
          {
            new ShellCommandInstance(sharedLibrary.ExpandAllEntryPointsCommand)
            {
              // Weights 0.1 and 0.2 keep Expand All above Collapse All in the menu.
              Weight = 0.1,
              LabelTitle = "Expand All",
              LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/ZoomIn_32x32.png"),
              SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/ZoomIn_16x16.png")
            },
            new ShellCommandInstance(sharedLibrary.CollapseAllEntryPointsCommand)
            {
              Weight = 0.2,
              LabelTitle = "Collapse All",
              LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/ZoomOut_32x32.png"),
              SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/ZoomOut_16x16.png")
            }
          });
      }

      // Parameter moves are offered only when the clicked visual is bound to a parameter, in
      // addition to the expand and collapse items.
      SharedLibraryParameterViewModel parameter = PlatformVisual.CastToVisual(menuArgs.OriginalSource).DataContext as SharedLibraryParameterViewModel;
      if (parameter != null)
      {
        menuArgs.AddCommands(new[]
        {
            new ShellCommandInstance(parameter.MoveParameterUp)
            {
              LabelTitle = SharedLibraryCommandsDescriptions.MoveUpCommand,
              LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/placeholder_32x32.png"),
              SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/placeholder_16x16.png")
            },
            new ShellCommandInstance(parameter.MoveParameterDown)
            {
              LabelTitle = SharedLibraryCommandsDescriptions.MoveDownCommand,
              LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/placeholder_32x32.png"),
              SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/placeholder_16x16.png")
            }
          });
      }
    }

    /// <summary>
    /// Initializes the view.
    /// </summary>
    protected override void Initialize()
    {
      base.Initialize();
      // Relies on EditorInfo having been set by the base initialization before this runs.
      Log.Assert(3723312848u, EditorInfo != null, "EditorInfo != null");
      this.Designer.ShowCompilerWarningAdorners = true;
      this.Designer.ShowDeploymentWarningAdorners = true;
      this.Designer.ShowErrorAdorners = true;

      var sharedLibraryViewModel = this.SharedLibraryViewModel;
      if (sharedLibraryViewModel != null)
      {
        sharedLibraryViewModel.BindToView(this.Designer.EditPanel);
      }

      if (this.Designer.ScrollViewer != null)
      {
        // Both scroll bars on the designer are disabled, leaving the tree's own scroll viewer to
        // do the scrolling.
        this.Designer.ScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled; //needed for CAR 462959
        this.Designer.ScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled; //needed for CAR 469132
      }

      var selectionTool = SelectionToolViewModel.GetSelectionTool(Designer);

      // Adorners are hidden so the selection tool draws no handles over the tree rows.
      if (selectionTool != null)
        selectionTool.HideAllAdorners();

      this.PART_PathSelector.PreviewTextInput += OnPathPreviewTextInput;
      PART_PathSelector.Filters.Add(new FileDialogFilter(SharedLibraryDocumentResources.SharedLibraryDocumentEditorViewModel_DLLFileBrowseName, "dll"));

      // Throws if DataContext is not a SharedLibraryViewModel, although the BindToView call above
      // checks for null.
      PART_PathSelector.PathParser = this.SharedLibraryViewModel.Library.GetPathParserForCurrentTarget();
    }

    public void OnPathPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      // Using TextCompositionEventArgs and Regex 
      // to constrain allowed text in path selector
      string invalidPathChars = new string(LongPath.GetInvalidPathChars());
      // The invalid characters are escaped inside a character class so that any one of them
      // matches, for example a '|' in typed text.
      Regex r = new Regex(string.Format(CultureInfo.InvariantCulture, "[{0}]", Regex.Escape(invalidPathChars)));

      // Marking the event handled drops the typed text, so invalid path characters never reach the
      // selector.
      if (r.Matches(e.Text).Count > 0)
        e.Handled = true;
    }

    /// <summary>
    /// Finds the view model corresponding to the model element
    /// </summary>
    /// <param name="modelElement">model element of the view model to find</param>
    /// <param name="options">Read the options to understand parameters well</param>
    /// <param name="findComplete">A method to be called with the found ViewModel. Only used with Async searches</param>
    public override void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
    {
      var viewModel = this.Designer.ViewModel.TryGetViewModelForModel(modelElement);
      if (viewModel != null)
      {
        // Only parameter and entry point view models are selected; any other kind of view model is
        // found but left unselected.
        if (options.SelectItem)
        {
          var entryPoint = viewModel as SharedLibraryParameterViewModel;
          if (entryPoint != null)
          {
            entryPoint.IsSelected = true;
          }
          else
          {
            SharedLibraryEntryPointViewModel subsytemType = viewModel as SharedLibraryEntryPointViewModel;
            if (subsytemType != null)
            {
              subsytemType.IsSelected = true;
            }
          }
        }

        // Completion runs when the item is to be shown or a callback is waiting, even if the view
        // has no framework element to scroll to.
        if (options.Show || findComplete != null)
        {
          if (viewModel.View != null)
          {
            if (viewModel.View.Visual is FrameworkElement)
              (viewModel.View.Visual as FrameworkElement).BringIntoView();
          }
          this.Designer.ViewModel.FindViewModelForModelElement(modelElement, options, findComplete);
        }
      }
    }

    public IEnumerable<Element> ContentsInDisplayOrder
    {
      get
      {
        SharedLibraryViewModel sl = this.SharedLibraryViewModel;
        // Yields each entry point followed by its parameters, matching the top-to-bottom order of
        // the tree.
        foreach (SharedLibraryEntryPoint ep in sl.EntryPoints)
        {
          yield return ep;
          foreach (SharedLibraryParameter p in ep.Parameters)
          {
            yield return p;
          }
        }
      }
    }
    private void HandleDeleteParameterButtonClick(object sender, RoutedEventArgs e)
    {
      SharedLibraryParameterViewModel parameterViewModel = (sender as Button).DataContext as SharedLibraryParameterViewModel;
      if (parameterViewModel != null)
      {
        SharedLibraryParameter parameter = (parameterViewModel.Model) as SharedLibraryParameter;
        if (parameter != null)
        {
          ExternalLibraryEntryPoint entryPoint = parameter.EntryPoint;
          if (entryPoint != null)
          {
            // The removal runs in a transaction so it can be undone as one step; disposing the
            // transaction without Commit would abandon it.
            using (IActiveTransaction transaction = entryPoint.TransactionManager.BeginTransaction("Deleting dll entry point parameter: " + parameter.Name))
            {
              entryPoint.RemoveParameter(parameter);
              transaction.Commit();
            }
          }
        }
      }
    }

    private void HandleDeleteEntryPointButtonClick(object sender, RoutedEventArgs e)
    {
      SharedLibraryEntryPointViewModel entryPointViewModel = (sender as Button).DataContext as SharedLibraryEntryPointViewModel;
      if (entryPointViewModel != null)
      {
        DeleteContext deleteContext = new DeleteContext(new[] { entryPointViewModel });
        using (IActiveTransaction transaction = entryPointViewModel.TransactionManager.BeginTransaction("Deleting dll entry point: " + entryPointViewModel.Name))
        {
          // Deletion goes through the view model with a delete context, unlike parameter removal,
          // which calls the model directly.
          entryPointViewModel.Delete(deleteContext);
          transaction.Commit();
        }
      }
    }

    /// <summary>
    /// Handle the read-only state changed (the document was locked or unlocked)
    /// </summary>
    protected override void OnReadOnlyChanged()
    {
      base.OnReadOnlyChanged();
      var sharedLibraryViewModel = this.SharedLibraryViewModel;
      if (sharedLibraryViewModel != null)
        sharedLibraryViewModel.IsReadOnly = IsReadOnly;
    }

    private void TextBoxSelectTreeViewItem(object sender, MouseButtonEventArgs e)
    {
      var item = VisualTreeWalker.GetVisualAncestorsOfType<TreeViewItem>(sender as TextBox).FirstOrDefault();
      if (item != null)
      {
        // Selects the row when its text box is clicked, since the text box would otherwise take
        // the click without selecting the row.
        item.IsSelected = true;
      }
    }

    private void PART_ParameterBorder_OnInitialized(object sender, EventArgs e)
    {
      var border = sender as FrameworkElement;

      if (border != null)
      {
        SharedLibraryParameterViewModel viewModel = border.DataContext as SharedLibraryParameterViewModel;
        if (viewModel != null)
        {
          // Each row binds its view model to its own border once it is created, so find and
          // selection can reach the row's visual.
          viewModel.BindToView(border);
        }
      }
    }

    private void PART_EntryPointBorder_OnInitialized(object sender, EventArgs e)
    {
      var border = sender as FrameworkElement;

      if (border != null)
      {
        SharedLibraryEntryPointViewModel viewModel = border.DataContext as SharedLibraryEntryPointViewModel;
        if (viewModel != null)
        {
          viewModel.BindToView(border);
        }
      }
    }
    private void OnEntryPointMouseDown(object sender, MouseButtonEventArgs e)
    {
      var border = sender as FrameworkElement;

      if (border != null)
      {
        SharedLibraryEntryPointViewModel viewModel = border.DataContext as SharedLibraryEntryPointViewModel;
        if (viewModel != null)
        {
          var selectToolViewModel = SelectionToolViewModel.GetSelectionTool(viewModel.EditControl);
          if (selectToolViewModel != null)
          {
            // Mouse capture goes to the selection tool's view so the rest of the drag gesture is
            // routed to that tool.
            Core.PlatformMouse.Capture(selectToolViewModel.View.AsFrameworkElement, true);
          }
        }
      }
    }
  }
}
