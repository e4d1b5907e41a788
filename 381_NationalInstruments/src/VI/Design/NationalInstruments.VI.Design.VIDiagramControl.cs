/*
 * Acts as the editing surface for VI diagrams. It adds toolbar and context-menu commands, binds
 * the create-constant, create-input, create-output and change-literal commands, and supplies items
 * for contextual palettes. Keyboard commands, the public async overload and the context palette
 * all end in the private CreateInputOutputOrConstantAsync overload that takes a position and a
 * wiring-start parameter. That overload builds a merge script from a terminal and passes it to the
 * designer's placement tool. The constructor forces ApplyTemplate, so OnApplyTemplate captures
 * UnplacedItemsPalette before FindViewModelForModelElement consults it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// A custom control that is used for VI diagrams of the desktop platform.
  /// </summary>
  [TemplatePart(Name = "PART_LayoutRoot", Type = typeof (Grid))]
  [TemplatePart(Name = "PART_designer", Type = typeof (DesignerEditControl))]
  [TemplatePart(Name = "PART_diagram", Type = typeof (DataflowDiagramCanvas))]
  [TemplatePart(Name = "PART_UnplacedItems", Type = typeof (DockedUnplacedItemsPaletteControl))]
  [TemplatePart(Name = "PART_FindReplaceControlHost", Type = typeof (StackPanel))]
  public class VIDiagramControl : DataflowDiagramControl, IDocumentContextPaletteProvider
  {
    /// <summary>
    /// Unique id of the editor type
    /// </summary>
    public const string UniqueId = "NI.VI.VIDiagramEditor";
    /// <summary>
    /// VILibraryName
    /// </summary>
    public const string VILibraryName = "VILibrary";
    /// <summary>
    /// PaletteIdentifier
    /// </summary>
    public const string PaletteIdentifier = "Diagram";
    /// <summary>
    /// VIDiagramControlIdentifier
    /// </summary>
    public const string VIDiagramControlIdentifier = "NationalInstruments.VI.Design.VIDiagramControl";
    /// <summary>
    /// Identifier for the data used on the clipboard when copying VI elements
    /// </summary>
    public static readonly string ClipboardDataFormat = VirtualInstrument.DiagramClipboardDataFormat;
    /// <summary>
    /// The CreateCommand is that command that, when invoked, reveals the create menu
    /// which is used to create elements on the diagram.
    /// </summary>
    public static readonly ICommandEx CreateCommand = (ICommandEx) new ShellRelayCommand(new ShellRelayCommand.ExecuteHandler(ShellDocumentCommandHelpers.HandleNoop))
    {
      // Executing this command runs the HandleNoop handler. Where it shows up is set only by its
      // label, its root-menu parent and its weight of 0.1.
      LabelTitle = LocalizedStrings.CreateCommand_LabelTitle,
      PopupMenuParent = NationalInstruments.Core.MenuPathCommands.RootMenu,
      Weight = 0.1
    };
    /// <summary>
    /// CreateConstantCommand
    /// </summary>
    public static readonly ShellRoutedCommand CreateConstantCommand = new ShellRoutedCommand("CreateConstant", typeof (VIDiagramControl))
    {
      LabelTitle = LocalizedStrings.CreateConstantCommand_LabelTitle,
      LargeImageSource = (ImageSource) ResourceHelpers.LoadBitmapImage((object) typeof (MocCommonResource), "Resources/CommandGroup/create_constant32x32.png"),
      SmallImageSource = (ImageSource) ResourceHelpers.LoadBitmapImage((object) typeof (MocCommonResource), "Resources/CommandGroup/create_constant16x16.png"),
      UniqueId = "VIDiagramControl.CreateConstantCommand"
    };
    /// <summary>
    /// CreateInputTerminalCommand
    /// </summary>
    public static readonly ShellRoutedCommand CreateInputTerminalCommand = new ShellRoutedCommand("CreateControl", typeof (VIDiagramControl))
    {
      LabelTitle = LocalizedStrings.CreateInputTerminalCommand_LabelTitle,
      LargeImageSource = (ImageSource) ResourceHelpers.LoadBitmapImage((object) typeof (MocCommonResource), "Resources/CommandGroup/create_input_terminal32.png"),
      SmallImageSource = (ImageSource) ResourceHelpers.LoadBitmapImage((object) typeof (MocCommonResource), "Resources/CommandGroup/create_input_terminal16.png"),
      UniqueId = "VIDiagramControl.CreateInputTerminalCommand"
    };
    /// <summary>
    /// CreateOutputTerminalCommand
    /// </summary>
    public static readonly ShellRoutedCommand CreateOutputTerminalCommand = new ShellRoutedCommand("Create Indicator", typeof (VIDiagramControl))
    {
      LabelTitle = LocalizedStrings.CreateOutputTerminalCommand_LabelTitle,
      LargeImageSource = (ImageSource) ResourceHelpers.LoadBitmapImage((object) typeof (MocCommonResource), "Resources/CommandGroup/create_output_terminal32.png"),
      SmallImageSource = (ImageSource) ResourceHelpers.LoadBitmapImage((object) typeof (MocCommonResource), "Resources/CommandGroup/create_output_terminal16.png"),
      UniqueId = "VIDiagramControl.CreateOutputTerminalCommand"
    };

    /// <summary>Creates the content for a command presentation.</summary>
    /// <param name="context">Filled-in <see cref="T:NationalInstruments.Core.ICommandPresentationContext" />.</param>
    /// <param name="document">The <see cref="!:Document" /> that is owner to this control.</param>
    public override void CreateCommandContentForDocument(
      ICommandPresentationContext context,
      NationalInstruments.Shell.Document document)
    {
      // Base content is added first, and this control then appends its own toolbar group. Weights
      // order the entries: Run, Pause and Abort are 0.1, the stepping block is 0.15 and
      // create-subVI is 0.72.
      base.CreateCommandContentForDocument(context, document);
      // The nested using blocks close the left group before the document toolbar scope, so every
      // item added inside lands in that group.
      using (ShellCommands.AddDocumentToolBarContent(context))
      {
        using (context.AddGroup(ShellToolBar.LeftGroupCommand))
        {
          // Each debugging command is wrapped so that it routes through this control's designer.
          // Run and Abort are given the NoMask visual factory, while Pause uses the default
          // overload.
          context.Add(RouteCommandsThroughTarget.RouteThroughDesigner((ICommandEx) new ShellCommandInstance((ICommandEx) DebuggingCommands.Run)
          {
            Weight = 0.1
          }, (DocumentEditControl) this), ShellToolBarButtonVisualFactory.NoMask);
          context.Add(RouteCommandsThroughTarget.RouteThroughDesigner((ICommandEx) new ShellCommandInstance((ICommandEx) DebuggingCommands.Pause)
          {
            Weight = 0.1
          }, (DocumentEditControl) this));
          context.Add(RouteCommandsThroughTarget.RouteThroughDesigner((ICommandEx) new ShellCommandInstance((ICommandEx) DebuggingCommands.Abort)
          {
            Weight = 0.1
          }, (DocumentEditControl) this), ShellToolBarButtonVisualFactory.NoMask);
          // The three step buttons and the separators on each side of them are added only while
          // the document reports that it is active, running or reserved. The toolbar content
          // therefore reflects the run state at the moment it is built.
          if (this.VIDocument.QueryActiveRunningOrReserved())
          {
            context.Add((ICommandEx) new ShellCommandInstance(CommandHelpers.SeparatorItem)
            {
              Weight = 0.15
            });
            context.Add(RouteCommandsThroughTarget.RouteThroughDesigner((ICommandEx) new ShellCommandInstance((ICommandEx) DebuggingCommands.StepIn)
            {
              Weight = 0.15
            }, (DocumentEditControl) this));
            context.Add(RouteCommandsThroughTarget.RouteThroughDesigner((ICommandEx) new ShellCommandInstance((ICommandEx) DebuggingCommands.StepOver)
            {
              Weight = 0.15
            }, (DocumentEditControl) this));
            context.Add(RouteCommandsThroughTarget.RouteThroughDesigner((ICommandEx) new ShellCommandInstance((ICommandEx) DebuggingCommands.StepOut)
            {
              Weight = 0.15
            }, (DocumentEditControl) this));
            context.Add((ICommandEx) new ShellCommandInstance(CommandHelpers.SeparatorItem)
            {
              Weight = 0.15
            });
          }
          // Recording commands come from a VIDocument helper that receives this control and the
          // same context.
          VIDocument.CreateRecordingCommandContentCore(this, context);
          context.Add((ICommandEx) VIDocument.CreateSubVIFromSelectionCommand.SetWeight(0.72));
        }
      }
    }

    /// <summary>
    /// Set in OnApplyTemplate from PART_UnplacedItems. It stays null when the template has no such
    /// part or the part is of another type.
    /// </summary>
    internal DockedUnplacedItemsPaletteControl UnplacedItemsPalette { get; set; }

    /// <summary>The VI document associated with this view.</summary>
    public VIDocument VIDocument => (VIDocument) this.EditorInfo.Document;

    /// <summary>
    /// Finds the view-model for a given source model element.
    /// </summary>
    /// <param name="modelElement">The source model element.</param>
    /// <param name="options">The options that specify where to search.</param>
    /// <param name="findComplete">The action that allows the complete to asynchronously return to the client.</param>
    public override void FindViewModelForModelElement(
      Element modelElement,
      FindViewModelOptions options,
      Action<IViewModel> findComplete)
    {
      // The unplaced-items palette is searched first. A non-null return there ends the search, and
      // the base search runs only when the palette, its view model, or that result is null.
      if (this.UnplacedItemsPalette != null && this.UnplacedItemsPalette.ViewModel != null && this.UnplacedItemsPalette.ViewModel.FindViewModelForModelElement(modelElement, options, findComplete) != null)
        return;
      base.FindViewModelForModelElement(modelElement, options, findComplete);
    }

    /// <summary>
    /// Gets the VIDiagramControl for the diagram in a given VI.
    /// </summary>
    /// <param name="doc">The VI document.</param>
    /// <returns>The desired control.</returns>
    public static VIDiagramControl GetVIDiagramControl(
      NationalInstruments.Shell.Document doc)
    {
      // Returns the first editor of this type among the document's editors, or null when the
      // document has none.
      return doc.Editors.OfType<VIDiagramControl>().FirstOrDefault<VIDiagramControl>();
    }

    internal IEnumerable<ShellCommandInstance> CreateTerminalButtons(
      WireableTerminal terminal)
    {
      List<ShellCommandInstance> buttons = new List<ShellCommandInstance>();
      // The owner is used when it is a Literal. Otherwise the value provider connected to the
      // terminal is used if it is a Wireable. When neither applies, wireable is null and no button
      // is produced.
      Wireable wireable = terminal.Owner as Literal ?? WireTerminalHelpers.GetConnectedValueProvider((NationalInstruments.SourceModel.Terminal) terminal) as Wireable;
      // At most one button is added. It is Dock, with weight 0.7, unless the facade string equals
      // "DockedConstantFacade", in which case it is Undock. The chosen instance is wrapped in
      // another ShellCommandInstance.
      if (wireable != null)
        buttons.Add(new ShellCommandInstance((ICommandEx) (wireable.Facade != "DockedConstantFacade" ? new ShellCommandInstance(TerminalConstantsCommands.DockConstantCommand)
        {
          LabelTitle = LocalizedStrings.DockConstantCommand,
          Weight = 0.7
        } : new ShellCommandInstance(TerminalConstantsCommands.UndockConstantCommand)
        {
          LabelTitle = LocalizedStrings.UndockConstantCommand
        })));
      // An empty list comes back when no wireable was found.
      return (IEnumerable<ShellCommandInstance>) buttons;
    }

    /// <summary>
    /// Only the cleanup entry receives sender as its command parameter and has its small image
    /// cleared. Each adjacent separator is created from the command it follows, and the context
    /// menu passes this control as sender.
    /// </summary>
    public static IEnumerable<ShellCommandInstance> CreateWireMenu(object sender)
    {
      return (IEnumerable<ShellCommandInstance>) new List<ShellCommandInstance>()
      {
        new ShellCommandInstance((ICommandEx) WireViewModel.CleanupWireCommand)
        {
          CommandParameter = sender,
          SmallImageSource = (ImageSource) null
        },
        new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(WireViewModel.CleanupWireCommand)),
        new ShellCommandInstance((ICommandEx) WireViewModel.CreateBranchCommand),
        new ShellCommandInstance((ICommandEx) WireViewModel.DeleteBranchCommand),
        new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(WireViewModel.DeleteBranchCommand)),
        new ShellCommandInstance((ICommandEx) WireViewModel.CreateWireCommentCommand),
        new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(WireViewModel.CreateWireCommentCommand))
      };
    }

    /// <summary>
    /// Try to place the given text as a comment on the diagram.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This often originates in palette item viewmodels. It is also needed when passing dragged text
    /// from outside LabVIEW.
    /// </para>
    /// </remarks>
    /// <param name="text">The text to place as a comment on the diagram.</param>
    /// <param name="position">The position to place the comment on the diagram.</param>
    /// <param name="editText">whether the viewmodel is immediately put into edit mode</param>
    /// <returns>if the text was successfully placed as a comment on the diagram.</returns>
    public override bool PlaceTextAsComment(string text, UIPosition position, bool editText) => CommentViewModel.PlaceTextAsComment(text, position, editText, DataflowDiagramControl.CommentPaletteIdentifier, "Diagram", (DocumentEditControl) this, this.TransactionManager, (IInteractiveTransactionOwner) this);

    /// <summary>
    /// Creates commands that are written to the given <see cref="T:NationalInstruments.Core.ICommandPresentationContext" />
    /// when a context menu is opened.
    /// </summary>
    /// <param name="context">The context to populate.</param>
    /// <param name="sourceVisual">The source visual for the command dispatcher.</param>
    public override void CreateContextMenuContent(
      ICommandPresentationContext context,
      PlatformVisual sourceVisual)
    {
      // Base items are added first. This override then appends items according to the type of
      // model under the context menu.
      base.CreateContextMenuContent(context, sourceVisual);
      // The direct cast requires the context to be a CreateContextMenuRoutedEventArgs, because any
      // other context type throws InvalidCastException.
      CreateContextMenuRoutedEventArgs contextMenuRoutedEventArgs = (CreateContextMenuRoutedEventArgs) context;
      // Nothing is added when no view model is the source or when the control is read-only.
      if (contextMenuRoutedEventArgs.ViewModelSource == null || this.IsReadOnly)
        return;
      // The Wire case returns, so wires never reach the data-accessor or node sections below. The
      // Diagram and terminal cases break and fall through to those checks.
      switch (contextMenuRoutedEventArgs.ViewModelSource.Model)
      {
        case NationalInstruments.SourceModel.Diagram _:
          contextMenuRoutedEventArgs.Add(DataflowDocument.CreateNewSubdiagramAndMethodCallCommand);
          contextMenuRoutedEventArgs.Add(DataflowDocument.CreateNewCommentCommand);
          contextMenuRoutedEventArgs.Add(CommandHelpers.SeparatorItem);
          contextMenuRoutedEventArgs.Add(DocumentCommands.ShowErrors);
          contextMenuRoutedEventArgs.Add(DocumentCommands.ShowGridlines);
          contextMenuRoutedEventArgs.Add(CommandHelpers.SeparatorItem);
          contextMenuRoutedEventArgs.Add(DocumentCommands.ShowDocumentPropertiesCommand);
          break;
        case NationalInstruments.SourceModel.Wire _:
          // Wire commands are added only when the source view model is a WireViewModel. A wire
          // model with another view model adds nothing here.
          if (contextMenuRoutedEventArgs.ViewModelSource is WireViewModel)
          {
            foreach (ICommandEx command in CreateWireMenu((object) this))
              contextMenuRoutedEventArgs.Add(command);
            contextMenuRoutedEventArgs.Add((ICommandEx) new ShellCommandInstance(DocumentCommands.ShowSelectionPropertiesCommand));
            // The separator at weight 0.85 follows the selection-properties entry.
            contextMenuRoutedEventArgs.Add((ICommandEx) CommandHelpers.SeparatorItem.SetWeight(0.85));
          }
          return;
        // Terminal buttons come from CreateTerminalButtons, which yields at most one dock or
        // undock entry.
        case NationalInstruments.SourceModel.WireableTerminal terminal:
          foreach (ICommandEx terminalButton in this.CreateTerminalButtons(terminal))
            contextMenuRoutedEventArgs.Add(terminalButton);
          break;
      }
      // Data accessors get find-controls at 0.1 and find-data-item at 0.11, then a separator at
      // 0.115 under the root menu, so the separator sorts directly after both entries.
      if (contextMenuRoutedEventArgs.ViewModelSource.Model is NationalInstruments.MocCommon.SourceModel.DataAccessor)
      {
        contextMenuRoutedEventArgs.Add((ICommandEx) new ShellCommandInstance(DataItemCommands.FindControlsCommand)
        {
          Weight = 0.1
        });
        contextMenuRoutedEventArgs.Add((ICommandEx) new ShellCommandInstance(DataItemCommands.FindDataItemCommand)
        {
          Weight = 0.11
        });
        contextMenuRoutedEventArgs.Add((ICommandEx) new ShellCommandInstance(CommandHelpers.SeparatorItem)
        {
          Weight = 0.115,
          MenuParent = NationalInstruments.Core.MenuPathCommands.RootMenu
        });
      }
      // Models that are not nodes end here. Nodes continue and receive type-definition commands.
      if (!(contextMenuRoutedEventArgs.ViewModelSource.Model is NationalInstruments.SourceModel.Node node))
        return;
      foreach (ShellCommandInstance typeDefinitionCommand in TypeDefinitionCommands.GetContextMenuCommands((Element) node))
        contextMenuRoutedEventArgs.Add((ICommandEx) typeDefinitionCommand);
      PlatformVisual view = contextMenuRoutedEventArgs.ViewModelSource.View;
      // Built-in structures and nodes shown as DockedConstantControl keep their type-definition
      // commands but get no selection-properties entry or trailing separator.
      if (node is StructureBuiltIn || view.AsUIElement is DockedConstantControl)
        return;
      contextMenuRoutedEventArgs.Add((ICommandEx) new ShellCommandInstance(DocumentCommands.ShowSelectionPropertiesCommand));
      contextMenuRoutedEventArgs.Add((ICommandEx) CommandHelpers.SeparatorItem.SetWeight(0.85));
    }

    /// <summary>VIDiagramControl</summary>
    public VIDiagramControl()
    {
      // ApplyTemplate is called inside the constructor so that OnApplyTemplate runs and
      // UnplacedItemsPalette is assigned as soon as the control exists.
      this.DefaultStyleKey = (object) typeof (VIDiagramControl);
      this.ApplyTemplate();
      // Each binding pairs one command with its execute and can-execute handlers. The create
      // bindings share CanCreateInputOutputOrConstant, and the change-literal bindings share
      // GetSelectedModel.
      this.GetCommandBindings().Add(new CommandBinding((ICommand) VIDiagramControl.CreateConstantCommand, new ExecutedRoutedEventHandler(this.HandleCreateConstant), new CanExecuteRoutedEventHandler(this.HandleCanCreateConstant)));
      this.GetCommandBindings().Add(new CommandBinding((ICommand) VIDiagramControl.CreateInputTerminalCommand, new ExecutedRoutedEventHandler(this.HandleCreateInput), new CanExecuteRoutedEventHandler(this.HandleCanCreateInput)));
      this.GetCommandBindings().Add(new CommandBinding((ICommand) VIDiagramControl.CreateOutputTerminalCommand, new ExecutedRoutedEventHandler(this.HandleCreateOutput), new CanExecuteRoutedEventHandler(this.HandleCanCreateOutput)));
      this.GetCommandBindings().Add(new CommandBinding((ICommand) LiteralCommands.ChangeToControlCommand, new ExecutedRoutedEventHandler(this.HandleChangeToControl), new CanExecuteRoutedEventHandler(this.HandleCanChangeToControl)));
      this.GetCommandBindings().Add(new CommandBinding((ICommand) LiteralCommands.ChangeToIndicatorCommand, new ExecutedRoutedEventHandler(this.HandleChangeToIndicator), new CanExecuteRoutedEventHandler(this.HandleCanChangeToIndicator)));
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // The as-cast leaves the property null when the part is missing or of another type, and the
      // rest of the class checks for that null.
      this.UnplacedItemsPalette = this.GetTemplateChild("PART_UnplacedItems") as DockedUnplacedItemsPaletteControl;
    }

    /// <summary>
    /// Calling this method will trigger the creation of a constant, input terminal, or
    /// output terminal - the same behavior as happens from the keyboard commands to
    /// create these items.
    /// </summary>
    /// <param name="command">The command object which represents the kind of object to place on the diagram</param>
    /// <param name="start">Used to configure the wiring behavior</param>
    /// <returns>
    /// Task that represents the asynchronous placement
    /// </returns>
    public async Task CreateInputOutputOrConstantAsync(
      ICommand command,
      IWiringStart start)
    {
      // Only the three create commands are accepted. Any other command throws ArgumentException
      // naming the command parameter.
      if (command != (ICommand) VIDiagramControl.CreateConstantCommand && command != (ICommand) VIDiagramControl.CreateInputTerminalCommand && command != (ICommand) VIDiagramControl.CreateOutputTerminalCommand)
        throw new ArgumentException(LocalizationHelpers.NotLocalized("The command must be to create a constant, control, or indicator"), nameof (command));
      // The parameter is built from start alone, and the placement receives
      // UIPosition.InvalidPosition rather than a point.
      CreateFromWiringStartCommandParameter wiringStartParameter = new CreateFromWiringStartCommandParameter(false, start);
      await this.CreateInputOutputOrConstantAsync(command, UIPosition.InvalidPosition, wiringStartParameter);
    }

    /// <summary>
    /// Enabled only when the first item of the active selection has a model that is an
    /// ILiteralModel. An empty selection disables it.
    /// </summary>
    private void HandleCanChangeToControl(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = this.GetSelectedModel() is ILiteralModel;

    /// <summary>
    /// Conversion starts without being awaited. The true argument here and the false argument for
    /// indicators are the only difference between the two commands.
    /// </summary>
    private void HandleChangeToControl(object sender, ExecutedRoutedEventArgs e) => NationalInstruments.Core.AsyncHelpers.IgnoreAwait((Task) DataAccessor.ChangeLiteralToTerminalAsync(this.GetSelectedModel() as ILiteralModel, true));

    private void HandleCanChangeToIndicator(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = this.GetSelectedModel() is ILiteralModel;

    private void HandleChangeToIndicator(object sender, ExecutedRoutedEventArgs e) => NationalInstruments.Core.AsyncHelpers.IgnoreAwait((Task) DataAccessor.ChangeLiteralToTerminalAsync(this.GetSelectedModel() as ILiteralModel, false));

    /// <summary>
    /// Worked cases: a wiring start whose terminal is null gives false. A valid type gives true for
    /// input or output, and for a constant gives whatever CanCreateConstantFromTerminal returns.
    /// With no wiring start, an empty selection gives true and a non-empty one needs
    /// CreateFromTerminalInfo.GetInfo to return non-null.
    /// </summary>
    private bool CanCreateInputOutputOrConstant(CanExecuteRoutedEventArgs e, bool forConstant)
    {
      bool hasWiringStart = false;
      // The first CreateFromWiringStartCommandParameter that the command parameter exposes as a
      // service is used. The value is null when it exposes none.
      CreateFromWiringStartCommandParameter fromWiringStartCommandParameter = e.Parameter.QueryService<CreateFromWiringStartCommandParameter>().FirstOrDefault<CreateFromWiringStartCommandParameter>();
      if (fromWiringStartCommandParameter != null)
      {
        if (fromWiringStartCommandParameter.Terminal == null)
          return false;
        // A malformed data type sets hasWiringStart, skips the selection check below and ends in false.
        // Constants additionally need the terminal to allow constant creation.
        bool isTypeValid = !fromWiringStartCommandParameter.Terminal.DataType.IsMalformedType();
        hasWiringStart = true;
        if (isTypeValid)
          return !forConstant || LiteralHelpers.CanCreateConstantFromTerminal(fromWiringStartCommandParameter.Terminal);
      }
      if (!hasWiringStart)
      {
        // The selection is copied to an array so that the emptiness check and GetInfo see the same
        // items.
        IElementViewModel[] selectedItems = this.Designer.SelectedItems.ToArray<IElementViewModel>();
        if (!((IEnumerable<IElementViewModel>) selectedItems).Any<IElementViewModel>())
          return true;
        return CreateFromTerminalInfo.GetInfo(selectedItems) != null;
      }
      return false;
    }

    /// <summary>
    /// Constants pass true, so they also need the terminal to allow constant creation. Input and
    /// output pass false and are therefore enabled in the same cases.
    /// </summary>
    private void HandleCanCreateConstant(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = this.CanCreateInputOutputOrConstant(e, true);

    private void HandleCanCreateInput(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = this.CanCreateInputOutputOrConstant(e, false);

    private void HandleCanCreateOutput(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = this.CanCreateInputOutputOrConstant(e, false);

    /// <summary>
    /// All three execute handlers share one method, which reads the command from the event args.
    /// Each handler starts the work without awaiting it.
    /// </summary>
    private void HandleCreateConstant(object sender, ExecutedRoutedEventArgs e) => NationalInstruments.Core.AsyncHelpers.IgnoreAwait(this.CreateInputOutputOrConstantAsync(e));

    private void HandleCreateInput(object sender, ExecutedRoutedEventArgs e) => NationalInstruments.Core.AsyncHelpers.IgnoreAwait(this.CreateInputOutputOrConstantAsync(e));

    private void HandleCreateOutput(object sender, ExecutedRoutedEventArgs e) => NationalInstruments.Core.AsyncHelpers.IgnoreAwait(this.CreateInputOutputOrConstantAsync(e));

    private async Task CreateInputOutputOrConstantAsync(ExecutedRoutedEventArgs e)
    {
      // The wiring-start parameter is derived from the event args together with the edit site, and
      // the position is left invalid.
      CreateFromWiringStartCommandParameter wiringStartParameter = CreateFromWiringStartCommandParameter.GetParameterFromEventArgs(e, ((DocumentEditControl) this).EditSite);
      ICommand command = e.Command;
      await this.CreateInputOutputOrConstantAsync(command, UIPosition.InvalidPosition, wiringStartParameter);
    }

    private async Task CreateInputOutputOrConstantAsync(
      ICommand command,
      UIPosition position,
      CreateFromWiringStartCommandParameter wiringStartParameter)
    {
      // Locals default to null and false. A missing parameter, wiring start or terminal makes the
      // method return without placing anything.
      WireableTerminal terminal = (WireableTerminal) null;
      IWiringStart wiringStart = (IWiringStart) null;
      bool passToPlacement = false;
      if (wiringStartParameter != null)
      {
        wiringStart = wiringStartParameter.WiringStart;
        terminal = wiringStartParameter.Terminal;
        passToPlacement = wiringStartParameter.PassToPlacement;
      }
      if (wiringStart == null || terminal == null)
        return;
      CreateMergeScriptAndMergeResult mergeScriptAndMerge;
      // The constant path builds a merge script from the terminal. Its callback merges the script
      // into the terminal's diagram, labels the first Literal that was added from the terminal at
      // the top left, and appends that label to the reported elements. A null script reports no
      // elements.
      if (command == (ICommand) VIDiagramControl.CreateConstantCommand)
      {
        mergeScriptAndMerge = new CreateMergeScriptAndMergeResult(LiteralHelpers.CreateConstantFromTerminalAsync(terminal), (Func<MergeScriptBuildResult, IEnumerable<Element>>) (mergeScript =>
        {
          IEnumerable<Element> elementsAdded = Enumerable.Empty<Element>();
          if (mergeScript != null)
          {
            // The script is resolved against the terminal's host and merged into the terminal's
            // diagram. ElementsAdded from that merge becomes the starting result.
            MergeResult mergeResult = new MergeScriptResolver(MergeScript.FromResult(mergeScript, terminal.Host), terminal.Host).Merge((Element) terminal.Diagram);
            elementsAdded = mergeResult.ElementsAdded;
            if (mergeResult.ElementsAdded.FirstOrDefault<Element>((Func<Element, bool>) (x => x is Literal)) is Literal literal)
            {
              literal.CreateLabelFromTerminal(terminal, LabelPosition.TopLeft);
              elementsAdded = elementsAdded.Append<Element>((Element) literal.Label);
            }
          }
          return elementsAdded;
        }));
      }
      else
      {
        // Any command that is not the constant command counts as a terminal. It is Input only for
        // CreateInputTerminalCommand and Output otherwise, which includes
        // CreateOutputTerminalCommand.
        NationalInstruments.SourceModel.Directionality directionality = command == (ICommand) VIDiagramControl.CreateInputTerminalCommand ? Directionality.Input : Directionality.Output;
        // The terminal's Connectable is preferred as the control creator, with the terminal itself
        // as the fallback. The creator is null when neither implements ICreateControls.
        NationalInstruments.PanelCommon.SourceModel.ICreateControls controlCreator = terminal.Connectable as NationalInstruments.PanelCommon.SourceModel.ICreateControls ?? terminal as NationalInstruments.PanelCommon.SourceModel.ICreateControls;
        // The callback turns the control merge script into diagram elements. It passes true for
        // input and false for output, along with the same terminal and creator.
        mergeScriptAndMerge = new CreateMergeScriptAndMergeResult(terminal.CreateControlMergeScriptAsync(controlCreator, directionality), (Func<MergeScriptBuildResult, IEnumerable<Element>>) (controlMergeScript => DataAccessor.CreateElementsFromTerminal(terminal, directionality == Directionality.Input, controlCreator, controlMergeScript)));
      }
      // Without a placement tool on the designer's view model, nothing is placed and the palette
      // source is not updated.
      PlacementViewModel placementTool = PlacementViewModel.GetPlacementTool(this.Designer.ViewModel);
      if (placementTool != null)
      {
        // Placement receives the inverse of PassToPlacement, the given position and a null
        // terminal-selection function.
        await placementTool.PlaceAndWireAsync(mergeScriptAndMerge, terminal, (Func<NationalInstruments.SourceModel.Node, ValriTor, Direction, NationalInstruments.SourceModel.Terminal>) null, !passToPlacement, position);
        // The palette source is recorded only after the awaited placement finishes.
        DesignerPalette.SetSelectedPaletteElementsSource(new PaletteElementSourceInfo("CreateInputOutputOrConstant", string.Empty));
      }
    }

    private object GetSelectedModel()
    {
      // The first view model in the active selection supplies the model, and an empty selection
      // gives null.
      IViewModel first = this.EditSite.ActiveSelection.FirstOrDefault<IViewModel>();
      return first != null ? first.Model : (object) null;
    }

    /// <summary>
    /// Provide a set of document-specific palette items for additional, contextual palettes.
    /// </summary>
    /// <param name="contextPaletteTypes">The types of contextual palettes that need items.</param>
    /// <param name="viewModel">The viewmodel that is being context-menu-ed to bring up the palette.</param>
    /// <returns>items for the contextual palette(s).</returns>
    public IEnumerable<IPaletteItemViewModel> GetDocumentSpecificPaletteItemsForElement(
      IEnumerable<ContextPaletteType> contextPaletteTypes,
      IElementViewModel viewModel)
    {
      // A border node is answered by calling this method for its input and its output terminal
      // view models with TerminalLike. The input list drops create-output and the output list
      // keeps only create-output. For example, if both calls return constant, input and output,
      // the result is the input side's constant and input followed by the output side's output.
      // The node's own contextPaletteTypes are not consulted, and a missing terminal view model
      // gives an empty list.
      if (viewModel is BorderNodeViewModel node)
      {
        List<IPaletteItemViewModel> elementItems = new List<IPaletteItemViewModel>();
        IElementViewModel inputTerminalViewModel = node.GetTerminalViewModel(Direction.Input);
        IElementViewModel outputTerminalViewModel = node.GetTerminalViewModel(Direction.Output);
        if (inputTerminalViewModel != null && outputTerminalViewModel != null)
        {
          IEnumerable<IPaletteItemViewModel> inputItems = this.GetDocumentSpecificPaletteItemsForElement((IEnumerable<ContextPaletteType>) new ContextPaletteType[1]
          {
            ContextPaletteType.TerminalLike
          }, inputTerminalViewModel);
          IEnumerable<IPaletteItemViewModel> outputItems = this.GetDocumentSpecificPaletteItemsForElement((IEnumerable<ContextPaletteType>) new ContextPaletteType[1]
          {
            ContextPaletteType.TerminalLike
          }, outputTerminalViewModel);
          IEnumerable<IPaletteItemViewModel> filteredInputItems = inputItems.Where<IPaletteItemViewModel>((Func<IPaletteItemViewModel, bool>) (p => !p.UniqueId.Equals(VIDiagramControl.CreateOutputTerminalCommand.UniqueId)));
          IEnumerable<IPaletteItemViewModel> filteredOutputItems = outputItems.Where<IPaletteItemViewModel>((Func<IPaletteItemViewModel, bool>) (p => p.UniqueId.Equals(VIDiagramControl.CreateOutputTerminalCommand.UniqueId)));
          elementItems.AddRange(filteredInputItems);
          elementItems.AddRange(filteredOutputItems);
        }
        return (IEnumerable<IPaletteItemViewModel>) elementItems;
      }
      // Select is deferred, so the images load only when the items are enumerated.
      IEnumerable<BitmapImage> bitmapImages = ((IEnumerable<string>) new string[3]
      {
        "CreateConstants.png",
        "CreateInputTerminal.png",
        "CreateOutputTerminal.png"
      }).Select<string, BitmapImage>((Func<string, BitmapImage>) (name => ResourceHelpers.LoadBitmapImage((object) typeof (VIDiagramControl), LongPath.Combine("Design/Resources/", name))));
      // Commands and images are paired by position: constant with CreateConstants.png, input with
      // CreateInputTerminal.png, and output with CreateOutputTerminal.png.
      IEnumerable<KeyValuePair<ShellRoutedCommand, BitmapImage>> source = EnumerableHelper.Zip<ShellRoutedCommand, BitmapImage>((IEnumerable<ShellRoutedCommand>) new ShellRoutedCommand[3]
      {
        VIDiagramControl.CreateConstantCommand,
        VIDiagramControl.CreateInputTerminalCommand,
        VIDiagramControl.CreateOutputTerminalCommand
      }, bitmapImages);
      // A terminal with a well-formed type is itself the wiring start. For a wire, the start is
      // the first connected output terminal, or else the first connected terminal. Any other case
      // leaves start null and yields an empty result.
      IWiringStart start = (IWiringStart) null;
      if (viewModel.Element is NationalInstruments.SourceModel.Terminal element && !element.DataType.IsMalformedType())
        start = element as IWiringStart;
      else if (viewModel is WireViewModel wireViewModel)
      {
        // An output terminal is preferred as the start. With no output, any connected terminal is
        // taken, and the result is null when the wire has none.
        WireableTerminal wireableTerminal = wireViewModel.Wire.ConnectedWireableTerminals.FirstOrDefault<WireableTerminal>((Func<WireableTerminal, bool>) (x => x.Direction == Direction.Output)) ?? wireViewModel.Wire.ConnectedWireableTerminals.FirstOrDefault<WireableTerminal>();
        start = (IWiringStart) wireableTerminal;
        // A malformed type on the chosen wire terminal returns no items at all.
        if (wireableTerminal != null && wireableTerminal.DataType.IsMalformedType())
          return Enumerable.Empty<IPaletteItemViewModel>();
      }
      if (start != null)
      {
        HashSet<ContextPaletteType> hashSet = contextPaletteTypes.ToHashSet<ContextPaletteType>();
        // Items are offered only for Insert or TerminalLike palettes. Each item captures start and
        // its command, so dragging or clicking later creates from that same terminal.
        if (hashSet.Contains(ContextPaletteType.Insert) || hashSet.Contains(ContextPaletteType.TerminalLike))
          return source.Select<KeyValuePair<ShellRoutedCommand, BitmapImage>, CustomPaletteItemViewModel>((Func<KeyValuePair<ShellRoutedCommand, BitmapImage>, CustomPaletteItemViewModel>) (commandImageTuple => new CustomPaletteItemViewModel()
          {
            Image = (ImageSource) commandImageTuple.Value,
            Name = commandImageTuple.Key.LabelTitle,
            IsLeaf = true,
            AsyncDraggingAction = ((Func<bool, UIPosition, Task>) ((b, p) => this.HandleCreateFromContextPaletteAsync(b, p, start, commandImageTuple.Key))),
            UniqueId = (commandImageTuple.Key).UniqueId
          }));
      }
      // Reached when no wiring start was found or no requested palette type matched.
      return Enumerable.Empty<IPaletteItemViewModel>();
    }

    private Task HandleCreateFromContextPaletteAsync(
      bool clickPlacement,
      UIPosition position,
      IWiringStart start,
      ShellRoutedCommand command)
    {
      // The first constructor argument is the inverse of clickPlacement, and the command is also
      // passed into the parameter.
      CreateFromWiringStartCommandParameter wiringStartParameter = new CreateFromWiringStartCommandParameter(!clickPlacement, start, command);
      // Unlike the keyboard paths, which use an invalid position, this path forwards the position
      // from the palette.
      return this.CreateInputOutputOrConstantAsync((ICommand) command, position, wiringStartParameter);
    }
  }
}
