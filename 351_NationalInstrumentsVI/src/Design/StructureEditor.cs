/*
 * View model for structure diagram elements, offering an auto-grow setting and a remove action
 * through shell commands. AutoGrow reads the Structure model's value and writes it inside a
 * committed transaction, and a model AutoGrow change raises a matching property notification so
 * bound views refresh. The auto-grow checkbox sits in the configuration pane's visual style group:
 * its can-execute handler sets the check state from the selection, and its execute handler flips
 * each selected editor. The remove command joins the context menu only while editing, and its
 * handler acts on the first selected editor alone, calling the model's TransferToParentDiagram
 * inside a transaction.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// View Model for all structure types.
  /// </summary>
  public class StructureEditor : StructureViewModel
  {
    /// <summary>
    /// Command for removing the structure.
    /// </summary>
    public static readonly ICommandEx RemoveStructureCommand = new ShellSelectionRelayCommand(
        HandleRemoveStructure)
    {
      UniqueId = "StructureEditor.RemoveStructureCommand",
      LabelTitle = "Remove Structure",
      SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/RemoveWhileLoop_32x32.png"),
      LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/RemoveWhileLoop_32x32.png"),
      MenuParent = VIDiagramNodeCommands.LoopMenu,
      PopupMenuParent = MenuPathCommands.RootMenu,
      Weight = 0.3
    };

    /// <summary>
    /// Initializes a new instance of the StructureEditor class.
    /// </summary>
    /// <param name="element">A structure.</param>
    public StructureEditor(Structure element)
        : base(element)
    {
      // Built per instance so that the handlers it binds are this instance's virtual overrides.
      AutoGrowCommand = new ShellSelectionRelayCommand(HandleAutoGrow, HandleCanAutoGrow)
      {
        UniqueId = "StructureEditor.AutoGrowCommand",
        LabelTitle = LocalizedStrings.StructureEditor_AutoGrowCommandName,
        UIType = "checkBox",
        Weight = 3.1,
      };
    }

    /// <summary>
    /// Command for toggling auto grow.
    /// </summary>
    public ICommandEx AutoGrowCommand { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the structure grows automatically.
    /// </summary>
    public bool AutoGrow
    {
      get
      {
        // Casting to bool? rather than bool lets a null result reach ConvertToDefault instead of
        // throwing on unboxing.
        return ConvertToDefault((bool?)GetProperty<Structure>(m => m.AutoGrow));
      }

      set
      {
        // If Execute throws, Commit is skipped and the using block only disposes the transaction.
        using (var transaction = TransactionManager.BeginTransaction("Auto Grow"))
        {
          Execute<Structure>(model => model.AutoGrow = value);
          transaction.Commit();
        }
      }
    }

    #region StructureViewModel Overrides

    /// <summary>
    /// Gets the ResourceUri.
    /// </summary>
    protected override ResourceUri ForegroundUri
    {
      get
      {
        // Keyed on the runtime model type, so every Structure subclass needs an image resource
        // under this folder with its exact class name.
        return new ResourceUri(GetType(), "Design/Resources/" + Element.GetType().Name);
      }
    }

    #endregion StructureViewModel Overrides

    /// <summary>
    /// Remove structure.
    /// </summary>
    public void RemoveStructure()
    {
      using (var transaction = TransactionManager.BeginTransaction("Remove structure."))
      {
        Execute<Structure>(model => model.TransferToParentDiagram());
        transaction.Commit();
      }
    }

    /// <inheritdoc/>
    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      // The string must match the model property name exactly, or the AutoGrow checkbox goes stale
      // after an undo or a model-side change.
      if (propertyName == "AutoGrow")
      {
        NotifyPropertyChanged("AutoGrow");
      }
    }

    /// <inheritdoc/>
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
        {
          context.Add(AutoGrowCommand);
        }
      }
    }

    /// <summary>
    /// Handles OnCreateContextMenu event.
    /// Adds remove structure command to the context menu.
    /// </summary>
    /// <param name="args">event args .</param>
    protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
    {
      base.OnCreateContextMenu(args);

      // The source check keeps the entries to the view model the menu was raised on, not others
      // the routed event passes through.
      if (args.CurrentKeywords.Contains(BindingKeyword.Editing) && ((RoutedUIEventArgs)args).ViewModelSource == this)
      {
        // remove structure command
        args.Add(new ShellCommandInstance(RemoveStructureCommand)
        {
          LabelTitle = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.StructureEditor_RemoveStructureCommandNameFormat, Name),
          SmallImageSource = null
        });
        // The separator is placed relative to the remove entry added just above.
        args.Add(CommandHelpers.CreateAdjacentSeparator(RemoveStructureCommand, true));
        PaletteContextMenuCommands.AddShowInPaletteToContextMenu(args);
        DocumentCommands.AddPropertiesCommandToContextMenu(args);
      }
    }

    // This is called by the ShellCommand architecture.
    protected virtual void HandleAutoGrow(
       ICommandParameter parameter,
       IEnumerable<IViewModel> selection,
       ICompositionHost host,
       DocumentEditSite site)
    {
      selection.OfType<StructureEditor>().ForEach(vm =>
      {
        // Each editor is flipped on its own, so a mixed selection stays mixed: one on and one off
        // becomes off and on.
        vm.AutoGrow = !vm.ConvertToDefault(vm.AutoGrow);
      });
    }

    // This is called by the ShellCommand architecture.
    protected virtual bool HandleCanAutoGrow(
        ICommandParameter parameter,
        IEnumerable<IViewModel> selection,
        ICompositionHost host,
        DocumentEditSite site)
    {
      var checkableParameter = parameter as ICheckableCommandParameter;
      if (checkableParameter != null)
      {
        // Checked only when every selected editor has AutoGrow on; a selection with no
        // StructureEditor also gives true, because All over nothing is true.
        checkableParameter.IsChecked = selection.OfType<StructureEditor>().All(vm => vm.ConvertToDefault(vm.AutoGrow));
      }

      // Always enabled; this handler is used mainly to refresh the check state.
      return true;
    }

    private static void HandleRemoveStructure(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      // Only the first StructureEditor in the selection is removed, and any others are ignored.
      var viewModel = selection.OfType<StructureEditor>().FirstOrDefault();
      if (viewModel != null)
      {
        viewModel.RemoveStructure();
      }
    }
  }
}
