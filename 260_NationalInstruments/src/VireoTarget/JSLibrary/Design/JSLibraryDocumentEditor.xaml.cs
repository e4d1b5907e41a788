/*
 * WPF code-behind for the JavaScript library document editor. It hosts the entry-point/parameter
 * table and a SyntaxEditor that edits the library's HTML script and link dependencies. The
 * constructor builds the SyntaxEditor, replaces its key bindings with a small undo/redo/save set
 * and puts it in the host, which is enabled only when the auto-inject dependencies toggle is on.
 * Initialize takes the JSLibraryViewModel from the editor view model, sets data contexts and binds
 * the editor text two-way to ScriptAndLinkDependencies. Find-in-view requests go either to the
 * dependencies editor, which highlights the selected error's line, or to the matching table row.
 * The add-function handler derives a default function name from the typed global.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.LabVIEW.VireoTarget.JSLibrary.Compiler;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Editor.Text;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using TextPosition = QuaneniaSoftware.Text.TextPosition;
using UndoAction = QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.UndoAction;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
  public partial class JSLibraryDocumentEditor : DocumentEditControl
  {
    /// <summary>
    /// Assigned in Initialize; members that dereference it need Initialize to have run.
    /// </summary>
    public JSLibraryViewModel DocumentViewModel { get; private set; }
    public override DesignerEditControl Designer => DesignerEditControl;
    public SyntaxEditor CodeEditor { get; }
    public const string UniqueId = "NationalInstruments.VireoTarget.JSLibrary.Design.JSLibraryDocumentEditor";
    public static readonly string TypeName = "NationalInstruments.VireoTarget.JSLibrary.Design.JSLibraryDocumentEditor".NotLocalized();
    public static readonly string PaletteIdentifier = "JSLibraryDocumentEditor".NotLocalized();

    public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(NationalInstruments.Core.DragDrop.NIDataFormatPrefix + PaletteIdentifier, "JavaScriptLibrary");

    public JSLibraryDocumentEditor()
    {
      this.InitializeComponent();
      ZoomEnabled = false;
      // The dependencies editor is usable only with the auto-inject toggle on; the view model's
      // setter checks the same toggle before writing.
      PART_CodeEditorHost.IsEnabled = FeatureToggles.HtmlVIFeatureToggles.IsAutoInjectDependenciesEnabled;
      CodeEditor = new SyntaxEditor
      {
        CanSplitVertically = false,
        CanSplitHorizontally = false,
        IsAutoCorrectEnabled = false,
        IsLineNumberMarginVisible = true,
        IsTextDataBindingEnabled = true,
        FontFamily = new FontFamily("Consolas"),
        WordWrapMode = WordWrapMode.Word,
        AreLineModificationMarksVisible = false,
        IsDefaultContextMenuEnabled = false,
        AreIndentationGuidesVisible = true,
        IsViewLineMeasureEnabled = true
      };
      // Both calls need CodeEditor to exist; SetLineNumberMarginWidth reads the margins of its
      // active view.
      SetCommandBindings();
      SetLineNumberMarginWidth();
      PART_CodeEditorHost.Content = CodeEditor;
    }

    public override void CompletePendingOperations(bool cancel)
    {
      if (!cancel)
      {
        // Taking focus away and giving it back makes the focused element lose focus, so LostFocus
        // bindings, such as the dependencies text, push their values before the base completes.
        // This runs only when not cancelling and only when focus is inside this control.
        if (KeyboardHelpers.IsFocusUnder(this))
        {
          var focusedElement = Keyboard.FocusedElement;
          Keyboard.Focus(null);
          Keyboard.ClearFocus();
          Keyboard.Focus(focusedElement);
        }
      }
      base.CompletePendingOperations(cancel);
    }

    public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
    {
      base.CreateContextMenuContent(context, sourceVisual);
      var contextMenuArgs = (CreateContextMenuRoutedEventArgs)context;
      // With no table or an empty selection, Delete and Duplicate are not offered.
      if (DocumentViewModel.TableViewModel == null || !DocumentViewModel.TableViewModel.SelectedViewModels.Any())
      {
        return;
      }
      contextMenuArgs.AddCommands(new ICommandEx[]
      {
        new ShellCommandInstance(ExternalLibraryCommands.Delete),
        new ShellCommandInstance(ExternalLibraryCommands.Duplicate)
      });
    }

    protected override void OnActivate()
    {
      base.OnActivate();
      if (DocumentViewModel?.TableViewModel != null)
      {
        // Republishes the table's current selection each time the editor is activated.
        NotifySelectionChanged();
      }
    }

    private void NotifySelectionChanged()
    {
      RaiseEvent(new SelectionGroupChangedEventArgs(this, DocumentViewModel.TableViewModel.SelectedViewModels));
    }

    public override bool CanPrint => false;

    public override void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, System.Action<IViewModel> findComplete)
    {
      // We pretty much just handle JSLibraryEntryPoints and JSLibraryParameter. The design for them assumes content, if we are not dealing with content
      // we should just find the document edit control contents.
      if (!(modelElement is Content content) || content is JSLibraryDefinition)
      {
        base.FindViewModelForModelElement(modelElement, options, findComplete);
        return;
      }

      // The dependencies text box has no table row. Instead, the caret jumps to the start of the
      // range of the message selected in the message window. The cast assumes that message is a
      // JSLibraryHtmlErrorMessage.
      if (content is JSLibraryDependenciesTextBox)
      {
        CodeEditor.ActiveView.Focus();
        var message = (JSLibraryHtmlErrorMessage)EditSite.GetMessageWindow().SelectedMessage;
        HighlightLineAndSetCaret(message.Range.StartLine, message.Range.StartColumn);
        return;
      }
      var table = DocumentViewModel.TableViewModel;
      var rowViewModel = table.GetRowViewModelForContent(content);
      // Content with no row in the table falls back to the base lookup.
      if (rowViewModel == null)
      {
        base.FindViewModelForModelElement(modelElement, options, findComplete);
        return;
      }
      // The options are applied in order: expand, clear selection, select, then hand the row view
      // model to the callback.
      if (options.Show)
        table.ExpandRow(table.GetGlobalRowIndex(rowViewModel));
      if (options.ClearSelectionFirst)
        table.ClearSelection();
      if (options.SelectItem)
        rowViewModel.IsSelected = true;
      if (findComplete != null)
        findComplete(rowViewModel);
    }

    /// <summary>
    /// Also invoked by the view model's Enter-key command with null arguments, which it ignores.
    /// The text box is cleared even when AddEntryPoint rejects the name and returns null.
    /// </summary>
    internal void AddFunctionButtonClickHandler(object sender, RoutedEventArgs e)
    {
      var jsGlobal = jsGlobalTextBox.Text;
      var defaultFunctionName = GenerateFunctionName(jsGlobal);
      DocumentViewModel.AddEntryPoint(defaultFunctionName, jsGlobal);
      jsGlobalTextBox.Clear();
    }

    private void HighlightLineAndSetCaret(int zeroIndexedLineNumber, int zeroIndexedColumnNumber)
    {
      // Both arguments are zero-based. The line index must exist in the current snapshot, or the
      // Lines indexer fails. Setting the selection start moves the caret to the given column.
      EditorViewHelpers.HighlightTextRange(CodeEditor.ActiveView, CodeEditor.ActiveView.CurrentSnapshot.Lines[zeroIndexedLineNumber].SnapshotRange, false);
      CodeEditor.ActiveView.Selection.StartPosition = new TextPosition(zeroIndexedLineNumber, zeroIndexedColumnNumber);
    }

    private void SetCommandBindings()
    {
      // The resets drop the editor's default bindings, so the only shortcuts left are Ctrl+Z for
      // undo, Ctrl+Y and Ctrl+Shift+Z for redo, and Ctrl+S for save.
      CodeEditor.ResetCommandBindings();
      CodeEditor.ResetInputBindings();

      CodeEditor.CommandBindings.Add(new UndoAction().CreateCommandBinding(EditorCommands.Undo));
      CodeEditor.CommandBindings.Add(new RedoAction().CreateCommandBinding(EditorCommands.Redo));
      CodeEditor.InputBindings.Add(new KeyBinding(EditorCommands.Undo, Key.Z, ModifierKeys.Control));
      CodeEditor.InputBindings.Add(new KeyBinding(EditorCommands.Redo, Key.Y, ModifierKeys.Control));
      CodeEditor.InputBindings.Add(new KeyBinding(EditorCommands.Redo, Key.Z, ModifierKeys.Control | ModifierKeys.Shift));
      CodeEditor.InputBindings.Add(new KeyBinding(DocumentCommands.SaveDocument, Key.S, ModifierKeys.Control));
    }

    private void SetLineNumberMarginWidth()
    {
      // First throws if the view has no line-number margin; the constructor turns that margin on.
      var lineNumberMargin = CodeEditor.ActiveView.Margins.OfType<EditorLineNumberMargin>().First();
      lineNumberMargin.MinWidth = 15;
    }

    private string GenerateFunctionName(string jsGlobal)
    {
      // Examples: null or "" gives "Function"; "lib.util.doThing" gives "DoThing"; "doThing" gives
      // "DoThing"; "lib." ends in a dot, so the whole string is used and gives "Lib.".
      if (string.IsNullOrEmpty(jsGlobal))
        return "Function";
      var lastDotIndex = jsGlobal.LastIndexOf('.');
      if (lastDotIndex != -1 && (lastDotIndex + 1) != jsGlobal.Length)
        return UpperCaseFirstCharacter(jsGlobal.Substring(lastDotIndex + 1));
      return UpperCaseFirstCharacter(jsGlobal);
    }

    private static string UpperCaseFirstCharacter(string name)
    {
      // GenerateFunctionName only passes non-empty text here: it returns early on empty input, and
      // it takes the part after the last dot only when something follows the dot.
      Log.Assert(257160714u, !string.IsNullOrEmpty(name), "Expected input string to not be empty");
      var sb = new System.Text.StringBuilder(name);
      sb[0] = char.ToUpper(sb[0], System.Globalization.CultureInfo.InvariantCulture);
      return sb.ToString();
    }

    protected override void Initialize()
    {
      // The base runs first so ViewModel is set. The cast assumes it is a
      // JSLibraryEditorViewModel. The dependencies binding comes last because it uses
      // DocumentViewModel as its source.
      base.Initialize();
      DocumentViewModel = ((JSLibraryEditorViewModel)ViewModel).LibraryViewModel;
      // The table control binds to the table view model; the rest of the view binds to the library
      // view model.
      SctControl.DataContext = DocumentViewModel.TableViewModel;
      DataContext = DocumentViewModel;
      DocumentViewModel.BindToView(this.Designer.EditPanel);
      SetupScriptAndLinkDependenciesTextBinding();
    }

    protected override IDesignerToolViewModel CreateDefaultTool()
    {
      return new AutoToolViewModel(new Collection<IDesignerToolViewModel>(new IDesignerToolViewModel[] { new OperateToolViewModel(), new PlacementViewModel() }));
    }

    private void SetupScriptAndLinkDependenciesTextBinding()
    {
      // With LostFocus, typed text reaches the model only when the editor loses focus, which
      // CompletePendingOperations forces. Each push that changes the text becomes one transaction
      // in the setter.
      var dependBinding = new Binding(nameof(JSLibraryViewModel.ScriptAndLinkDependencies))
      {
        Source = DocumentViewModel,
        Mode = BindingMode.TwoWay,
        UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
      };
      CodeEditor.SetBinding(SyntaxEditor.TextProperty, dependBinding);
    }
  }
}
