using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Controls;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Windows.Input;
namespace NationalInstruments.MocCommon.Design
{
   
   /// <summary>
   /// Base view model class for constants
   /// </summary>
   public class LiteralViewModel :
      ViewElementViewModel,
      ICustomizeTerminalVisuals,
      INodeBehavior,
      IAggregateResizable,
      IArrayable,
      ILiteralViewModel
   {
      private bool _isFocused;
      private bool _showNub;

      /// <summary>
      /// Indicates whether or not the a LiteralViewModel has a different <see cref="RenderData"/> property when it is
      /// inside an array.
      /// </summary>
      protected virtual bool HasDifferentVisualInsideArray
      {
         get { return false; }
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="literal">The Literal model being represented by this LiteralViewModel.</param>
      public LiteralViewModel(ILiteralModel literal)
         : base(literal as Element)
      {            
         // Starts false so that edits through Data are recorded as non-interactive unless an
         // interactive transaction owner exists or a caller sets this flag first.
         IsInUserModificationComplete = false;
         ShowModeSelectorOnDrop = false;
      }

      /// <summary>
      /// Gets the data type of the composite literal.
      /// </summary>
      public ValriTor DataType
      {
         get
         {
            return Literal.DataType;
         }
      }
      
      /// <summary>
      /// Provides a resize handler if the literal is being resized inside a non-resizable parent.
      /// </summary>
      public override bool Resizable
      {
         get 
         {
            // Only a parent that can obscure its child decides resizability; with no such parent
            // the literal is never resizable.
            var parent = ParentViewModel as IParentCanObscureChild;
            return parent != null && parent.ChildShouldBeResizable(this);
         }
      }

      /// <summary>
      /// Indicates whether or not the literal can be resized when it's inside an array.
      /// </summary>
      public virtual bool ResizableInsideArray
      {
         get { return false; }
      }

      /// <summary>
      /// Creates the PlatformVisual for this view model.
      /// </summary>
      /// <param name="parent">The parent visual.</param>
      /// <returns>The new view.</returns>
      public override PlatformVisual CreateView(PlatformVisual parent)
      {
         PlatformVisual view = base.CreateView(parent);
         // Layout rounding is turned off on the literal's view, so its position and size are not
         // snapped to whole pixels.
         view.AsFrameworkElement.UseLayoutRounding = false;
         return view;
      }


      /// <summary>
      /// URI set for getting resource
      /// </summary>
      protected virtual ResourceUri IconResourceUri
      {
         get
         {
            // The icon key is built from the literal's base name plus "Constant", for example a
            // base name "Numeric" gives "Resources/Diagram/Nodes/NumericConstant". The cast
            // assumes Model is a Literal; another model type would give a null reference here.
            string literalName =  (Model as Literal).GetLiteralResourceBaseName();
            string iconKey = "Resources/Diagram/Nodes/" + literalName + "Constant";
            var iconResourceUri = new ResourceUri(typeof(MocCommonResource), iconKey);
            return iconResourceUri;
         }
      }

      /// <summary>
      /// Provides the path to the background.
      /// </summary>
      protected virtual string TypeDefinitionResourcePath
      {
         get
         {
            return TypeDefinitionIconResourcePath;
         }
      }

      /// <summary>
      /// Path to icon for type definition
      /// </summary>
      public const string TypeDefinitionIconResourcePath = "Resources/TypeDef_Source";
      /// <summary>
      /// Path to type def icon for container type definition.
      /// </summary>
      public const string ContainerTypeDefinitionIconResourcePath = "Resources/ContainerTypeDef";
      /// <summary>
      /// Resource path to editable literal foreground
      /// </summary>
      public const string EditableLiteralForegroundResourcePath = "Resources/Diagram/Constants/EditableLiteralForeground";
      /// <summary>
      /// Resource path to fixed literal foreground brush resource
      /// </summary>
      public const string FixedLiteralForegroundResourcePath = "Resources/Diagram/Constants/FixedLiteralForeground";
      /// <summary>
      /// Resource path to literal background
      /// </summary>
      public const string LiteralBackgroundResourcePath = "Resources/Diagram/Constants/LiteralBackground_NoBorder";
      /// <summary>
      /// Resource path to the literal background inside of array
      /// </summary>
      protected const string LiteralBackgroundInsideArrayResourcePath = "Resources/Diagram/Constants/Centered/LiteralBackgroundInsideArray";
      
      /// <summary>
      /// Gets the icon data.
      /// </summary>
      public override IEnumerable<NineGridData> IconData
      {
         get
         {
            ViewModelIconData icon = new ViewModelIconData(this);
            icon.ImageUri = IconResourceUri;
            // Reading ImageSource forces the resource to load, so that IsValid below reflects
            // whether the icon was actually found.
            _ = icon.ImageSource;
            // We need to make sure that nodes (like the ContainerTypeDefNode) on which the icon resource may not be
            // found are backed out and not added to the list of icons.
            if (icon.IsValid)
            {               
               yield return icon;

               // The type-definition badge is yielded only together with a valid icon, aligned to
               // the left edge and centered vertically.
               if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
               {
                  var typeDefRenderData = TypeDefinitionImageData;
                  typeDefRenderData.VerticalAlignment = VerticalAlignment.Center; 
                  typeDefRenderData.HorizontalAlignment = HorizontalAlignment.Left;
                  yield return typeDefRenderData;
               }
            }
            else
            {
               // Fallback when no icon resource exists: the nine-grid render data is reused as the
               // icon, with each item centered vertically. ToArray takes a snapshot before the
               // items are changed.
               NineGridData[] data = (from d in RenderData
                                      let ninegrid = d as NineGridData
                                      where ninegrid != null
                                      select ninegrid).ToArray();
                  
               foreach (var item in data)
               {
                  // This changes the shared render items themselves, not copies of them.
                  item.VerticalAlignment = VerticalAlignment.Center;
                  yield return item;
               }
            }
         }
      }

      /// <summary>
      /// Gets and sets the Focused state of the literal
      /// </summary>
      protected bool IsFocused
      {
         get
         {
            return _isFocused;
         }
         set
         {
            _isFocused = value;
            // Every assignment redraws the literal, even when the value has not changed.
            InvalidateRender();
         }
      }

      /// <summary>
      /// Gets the resource path for the foreground.
      /// </summary>
      public virtual string ForegroundResourcePath
      {
         get
         {
            return EditableLiteralForegroundResourcePath;
         }
      }

      /// <summary>
      /// Gets and sets whether or not to show the nub on this literal.
      /// </summary>
      public bool ShowNub
      {
         get
         {
            return _showNub;
         }
         set
         {
            // Guarding on change keeps repeated assignments from raising notifications and
            // redraws.
            if (_showNub != value)
            {
               _showNub = value;
               NotifyPropertyChanged(nameof(ShowNub));
            }
         }
      }

     
      /// <summary>
      /// <see cref="ViewElementViewModel.RenderData"/>
      /// </summary>
      public override IEnumerable<RenderData> RenderData
      {
         get
         {
            return NineGridRenderData;
         }
      }

      /// <summary>
      /// Gets the label of the modes group.
      /// </summary>
      protected override string ModeLabel
      {
         get
         {
            return LocalizedStrings.LiteralCommands_ModesGroupCommandLabel;
         }
      }

      /// <summary>
      /// Gets the literal data for the textbox
      /// </summary>
      protected IEnumerable<NineGridData> GetLiteralVisualData()
      {
         // Order matters: the type-colored background comes first, then the foreground is drawn
         // over it.
         yield return GetLiteralBackgroundWithoutBorder(DataType);
         yield return this.GetImageData(ForegroundResourcePath, LiteralLayoutData.LiteralMaskNoNubSlicing);
      }

      /// <summary>
      /// Gets the view model image data representing the type definition bumper. 
      /// </summary>
      public ViewModelImageData TypeDefinitionImageData
      {
         get
         {
            return CreateTypeDefinitionViewModelImageData(this);
         }
      }

      /// <summary>
      /// Creates the view model image data of a literal's type definition bumper (the literal views that draw their own
      /// layers add it when the literal is connected to a type definition).
      /// </summary>
      /// <param name="viewModel">The literal's view model.</param>
      /// <returns>The image data.</returns>
      protected static ViewModelImageData CreateTypeDefinitionViewModelImageData(LiteralViewModel viewModel)
      {
         var imageData = new ViewModelImageData(viewModel)
         {
            ImageUri = new ResourceUri(typeof(MocCommonResource), viewModel.TypeDefinitionResourcePath)
         };
         imageData.Tag = viewModel.TypeDefinitionResourcePath;
         return imageData;
      }

      /// <summary>
      /// Gets the render data for the literal, including the type definition bumper when connected to one.
      /// </summary>
      public virtual IEnumerable<NineGridData> NineGridRenderData
      {
         get
         {
            // The array background replaces the normal visuals only when the parent is an array
            // constant and the subclass declares a different visual inside arrays. Otherwise the
            // normal visuals are used, even inside an array.
            if (ParentViewModel is ArrayConstantViewModel && HasDifferentVisualInsideArray)
            {
               // This literal is inside an array
               yield return GetLiteralBackgroundInsideArray();
            }
            else
            {
               foreach (var data in GetLiteralVisualData())
               {
                  yield return data;
               }
            }

            // The badge is appended last, so it draws above the background, whichever branch ran.
            if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
            {
               // This literal is connected to a type definition
               yield return TypeDefinitionImageData;
            }
         }
      }

      /// <summary>
      /// Override parent property of ViewModelBase when the parent viewmodel changes
      /// </summary>
      protected override void OnParentViewModelChanged()
      {
         base.OnParentViewModelChanged();
         if (ParentViewModel != null)
         {
            // Reselect runs only once a parent exists, and so does the nub update.
            Reselect();
            // Children of a LiteralParentViewModel (array or cluster containers) have no nub, so
            // setting this redraws through NotifyPropertyChanged.
            ShowNub = !(ParentViewModel is LiteralParentViewModel);
         }
      }
      
      /// <summary>
      /// Occurs after the value of a <see cref="ViewModelBase"/> property has changed.
      /// </summary>
      protected override void NotifyPropertyChanged(string name)
      {
         base.NotifyPropertyChanged(name);
         if (name == nameof(ShowNub))
         {            
            // Show/hide nub based on whether we are parented to a literal parent view model
            // Show/hide the nub for literals inside an array.
            InvalidateRender();
         }
      }


      /// <summary>
      /// CommandEx that the controller uses to change the constant into a control
      /// </summary>
      protected virtual ICommandEx ChangeToControlCommand
      {
         get { return LiteralCommands.ChangeToControlCommand; }
      }

      /// <summary>
      /// CommandEx that the controller uses to change the constant into a indicator
      /// </summary>
      protected virtual ICommandEx ChangeToIndicatorCommand
      {
         get { return LiteralCommands.ChangeToIndicatorCommand; }
      }




      /// <summary>
      /// Provides the background of displayed literal when literal is inside an array.
      /// </summary>
      public virtual NineGridData GetLiteralBackgroundInsideArray()
      {
         return this.GetImageData(LiteralBackgroundInsideArrayResourcePath, LiteralLayoutData.BackgroundSlicing);
      }

      /// <summary>
      /// Provides the nine-grid data that contains the background.  This background will not include the border that is 
      /// added when the literal is assigned a native literal template.
      /// </summary>
      public virtual NineGridData GetLiteralBackgroundWithoutBorder(ValriTor dataType)
      {
         NineGridData background = this.GetImageData(LiteralBackgroundResourcePath, LiteralLayoutData.BackgroundNoNubSlicing);
         // The mask brush is chosen from the data type, so the background color follows the
         // literal's type.
         background.MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, dataType);
         return background;
      }

      /// <summary>
      /// <see cref="ViewModelBase.CreateCommandContent"/>
      /// </summary>
      public override void CreateCommandContent(ICommandPresentationContext context)
      {
         base.CreateCommandContent(context);

         // If any selected item sits inside an array constant, the whole configuration pane
         // section is left out, not just the part for that item.
         if (!context.Selection.Any(x => x.ParentViewModel is ArrayConstantViewModel))
         {
            using (context.AddConfigurationPaneContent())
            {
               // The "Visual Style" group adds the configuration pane commands element under the "VisualStyle" group.
               using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
               {
                  // label shrink wrap options
                  using (context.AddGroup(NodeCommands.LabelSubgroupCommand))
                  {
                     context.Add(NodeCommands.ToggleLabelVisibleCommand);
                     NodeCommands.AddLabelLocationContent(context);
                     context.Add(NodeCommands.AutoSizeLabelCommand, CheckBoxFactory.ForConfigurationPane);
                  }
               }

               // The "Documentation" group adds the configuration pane commands element under the "Documentation" group.
               using (context.AddGroup(ConfigurationPaneCommands.DocumentationGroupCommand, WrapPanelLayoutFactory.ForConfigurationPane))
               {
                  context.Add(HelpCommonHelpers.ContextHelpNoToggleCommand);
                  context.Add(HelpCommonHelpers.ReferenceHelpCommand);
               }
            }
         }
      }

      /// <summary>
      /// When the literal is selected, this method is called to populate the command information
      /// the <see cref="Shell.ConfigurationPaneServices"/> will use to populate the visual information for the config pane one-line control bar
      /// </summary>
      public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
      {
         ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context);
      }

      /// <summary>
      /// Used to alter context menu
      /// </summary>
      /// <param name="args">A <see cref="CreateContextMenuRoutedEventArgs"/> containing the event data.</param>
      protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
      {
         base.OnCreateContextMenu(args);

         // Only add context menu items if the owning view model is this view model.
         if (args.ViewModelSource == this)
         {
            // Conversion commands and their separators are offered only for top-level constants,
            // not for elements inside a cluster or array. Show-in-palette and Properties are still
            // added for those.
            if (!LiteralHelpers.IsConstantInCluster(Literal) && 
                !LiteralHelpers.IsConstantInArray(Literal))
            {
               // IONameConstant cannot be turned into an array, so Change to Array is left out
               // only for it.
               if (!(Literal is IONameConstant))
               {
                  args.Add(new ShellCommandInstance(LiteralCommands.ChangeToArrayCommand)
                  {
                     Weight = 0.191,
                     SmallImageSource = null
                  });
               }
               args.Add(new ShellCommandInstance(ChangeToControlCommand)
               {
                  SmallImageSource = null
               });
               args.Add(new ShellCommandInstance(ChangeToIndicatorCommand)
               {
                  SmallImageSource = null
               });
               args.Add(new ShellCommandInstance(LiteralCommands.ChangeToScalarCommand)
               {
                  SmallImageSource = null
               });
               args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
               {
                  MenuParent = MenuPathCommands.RootMenu,
                  Weight = 0.6
               });

               args.Add(new ShellCommandInstance(TerminalConstantsCommands.DockConstantCommand)
               {
                  Weight = 0.70,
                  SmallImageSource = null
               });

               args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
               {
                  Weight = 0.19
               });
            }
            PaletteContextMenuCommands.AddShowInPaletteToContextMenu(args);
            DocumentCommands.AddPropertiesCommandToContextMenu(args);
         }
      }

      /// <summary>
      /// Gets the view model's command bindings.
      /// </summary>
      protected override IEnumerable<CommandBinding> CommandBindings
      {
         get
         {
            foreach (var commandBinding in base.CommandBindings)
            {
               yield return commandBinding;
            }
            yield return new CommandBinding(ShellCommands.DoubleClick, HandleDoubleClick);
         }
      }

      /// <summary>
      /// Handles the DoubleClick command visual style and resize
      /// </summary>
      /// <param name="sender">The object that generated this event.</param>
      /// <param name="e">The event data.</param>
      protected virtual void HandleDoubleClick(object sender, ExecutedRoutedEventArgs e)
      {
      }

      /// <summary>
      /// Used to notify the ViewModel that a model has been changed directly.
      /// For example, setting a model property will cause all attached ViewModels to receive
      /// this notification.  This will <b>not</b> cause the ViewModel to get any notifications
      /// if the ViewModel changes a model property.
      /// </summary>
      /// <param name="modelElement">Model element that was modified.</param>
      /// <param name="propertyName">Name of the model property that was modified.</param>
      /// <param name="transactionItem">Undo/redo transaction that modified this property.</param>
      public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
      {
         // A DataType change also raises ForegroundImageData, since the foreground depends on the
         // type.
         if (propertyName == nameof(DataType))
         {
            NotifyPropertyChanged(nameof(DataType));
            NotifyPropertyChanged(nameof(ForegroundImageData));
         }

         if (propertyName == nameof(Data))
         {
            NotifyPropertyChanged(nameof(Data));
         }

         if (propertyName == TypeAppearanceDependency.TypeAppearanceProperty)
         {
            InvalidateRender();
         }
         // The base handler runs after the local notifications.
         base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      }

      #region TerminalPropertyViewModel

      /// <summary>
      /// Gets the associated model element for this constant's wire.
      /// </summary>
      public ILiteralModel Literal
      {
         get { return (ILiteralModel)(object)Element; }
      }

      #endregion

      /// <summary>
      /// Gets the size mode of the literal node.
      /// </summary>
      public override ViewSizeMode ViewSizeMode
      {
         get
         {
            return ViewSizeMode.Aggregate |
            ViewSizeMode.Obscuring;
         }
      }

      /// <summary>
      /// Indicates whether the modification processing should be performed full or only partially.
      /// </summary>
      protected internal bool IsInUserModificationComplete { get; set; }

      /// <summary>
      /// Gets or sets the user-visible text stored in this constant.
      /// </summary>
      /// <value>
      /// The text stored in the literal.
      /// </value>
      public virtual object Data
      {
         get
         {
            return Literal.Data;
         }
         set
         {
            // When the transaction manager says not to begin a transaction, the value is dropped
            // and nothing is written to the model.
            if (Element.TransactionManager.ShouldBeginTransaction() != BeginTransactionState.NotAllowed)
            {
               TransactionPurpose purpose = TransactionPurpose.NonUser;
               // An active interactive owner, or the user-modification flag, makes this edit an
               // undoable user step; otherwise it is recorded as non-interactive.
               if (Element.TransactionManager.InteractiveTransactionOwner != null || IsInUserModificationComplete)
               {
                  purpose = TransactionPurpose.User;
               }

               using (IActiveTransaction t = Element.TransactionManager.BeginTransaction("Set Literal Value", purpose))
               {
                  Literal.Data = value;
                  // Commit happens inside the using block; if the setter throws first, disposing
                  // the transaction ends it without a commit.
                  t.Commit();
               }
            }
         }
      }

      /// <summary>
      /// Gets a value indicating whether the literal should show its terminal names.
      /// </summary>
      public bool ShouldShowTerminalNames
      {
         get
         {
            // If we are in an array, don't show name. Otherwise the array becomes too cluttered.
            return !(ParentViewModel is ArrayConstantViewModel);
         }
      }

      /// <summary>
      /// Indicates whether the specified terminal should show its default value.
      /// </summary>
      /// <param name="terminal">The terminal for which to check default value display.</param>
      /// <returns>True if the specified terminal should show its default value, or false otherwise.</returns>
      public bool ShouldShowDefaultValue(Terminal terminal)
      {
         // literals (which this is, the ViewModel for) are displayed as complete entities; the default values of their
         // terminals should not be displayed
         return false;
      }

      /// <summary>
      /// Creates a <see cref="NationalInstruments.Core.PlatformVisual" /> for the terminal at the specified index.
      /// </summary>
      /// <param name="terminal">The terminal for which to create a <see cref="NationalInstruments.Core.PlatformVisual" />.</param>
      /// <returns>
      /// The <see cref="NationalInstruments.Core.PlatformVisual" /> for the terminal at the specified index.
      /// </returns>
      public PlatformVisual CreateTerminalVisual(Terminal terminal)
      {
         // literals (which this is, the ViewModel for) are displayed as complete entities; the terminals within
         // them should not be displayed
         return PlatformVisual.NullVisual;
      }

      /// <summary>
      /// Creates the WireVisual for the joint at the specified index.
      /// </summary>
      /// <param name="joint">The joint for which to create a wire visual.</param>
      /// <returns>The wire visual for the joint at the specified index, or <see cref="PlatformVisual.NullVisual" />
      /// if the default behavior is desired.</returns>
      /// <remarks>This method is only called for wires connected to non-compact terminal, if the Node is in
      /// a non-compact TerminalVisualMode.</remarks>
      public PlatformVisual CreateWireVisual(WireJoint joint)
      {
         // literals (which this is, the ViewModel for) are displayed as complete entities; the wires that connect
         // to the constant's terminals should not be displayed
         return PlatformVisual.NullVisual;
      }

      /// <summary>
      /// When overridden in a derived class, called when this element has been removed from the diagram.
      /// Called by RemoveModel. Optional.
      /// </summary>
      /// <remarks>
      /// The default behavior of this method is to remove the view models for any owned model
      /// elements.
      /// </remarks>
      public override void Removed()
      {
         base.Removed();
         // Terminal view models belong to the inner literal model, not to this element, so they
         // are removed separately after the base removal.
         NodeTerminalViewModel.RemoveTerminalViewModels(Literal.LiteralModel, EditControl);
      }

      /// <summary>
      /// When overridden in a derived class, called when this element has been selected.
      /// </summary>
      /// <param name="mode">One of the <see cref="DesignerSelectionMode"/> items that describes the type of selection.</param>
      /// <param name="source">The visual that sent the selection notification.</param>
      /// <param name="elementSelection">The current ElementSelection providing this element.</param>
      /// <param name="position">The position of the selection event.</param>
      /// <returns><b>True</b> to perform default selection handling; otherwise <b>False</b> to cancel default selection handling.</returns>
      /// <remarks>
      /// <para>When an element is selected, <b>HardSelectionEnded</b> is not called. Therefore, any actions that need to be performed after an element is
      /// selected can be initiated in the <b>HardSelectionEnded</b> method.</para>
      /// <para>In cases where only selection actions are desired (element selection should not occur), the container should not be selected.
      /// if the container gets selected, all of the children will get selected.  If returning true, the default implementation
      /// will mark the visual element as selected, which in turn will select the rest of its children (label etc).</para>
      /// </remarks>
      public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
      {
         bool returnValue = base.Select(mode, source, elementSelection, position);
         // The label is selected together with the literal. When a label view model exists, its
         // result replaces the base result as the return value.
         var labelControl = EditControl.TryGetViewModelForModel(Literal.LiteralModel.Label) as ElementViewModel;
         if (labelControl != null)
         {
            returnValue = labelControl.Select(mode, source, elementSelection, position);
         }

         return returnValue;
      }

      /// <summary>
      /// When overridden in a derived class, occurs when the <see cref="NationalInstruments.Shell.IDesignerSelectableItem"/> is deselected from a mouse or keyboard event.
      /// </summary>
      /// <param name="wasHardSelected"><b>True</b> if the <see cref="NationalInstruments.Shell.IDesignerSelectableItem"/> is being hard deselected because of a mouse or keyboard event.
      /// <b>False</b> if the item is being deselected due to a programical operation.</param>
      /// <param name="deselectSoftSelectionOnly"><b>True</b> if this operation should only deselect the soft selection.  <b>False</b>, the default, means to deselect both hard and soft.</param>
      public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
      {
         base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
         // The label is deselected as well, mirroring Select, so the two selection states stay
         // linked.
         var labelControl = EditControl.TryGetViewModelForModel(Literal.LiteralModel.Label) as ElementViewModel;
         if (labelControl != null)
         {
            labelControl.Deselect(wasHardSelected, deselectSoftSelectionOnly);
         }
      }

      /// <summary>
      /// Gets a value indicating whether the node supports changing the visual shape.
      /// </summary>
      public bool CanChangeTemplate
      {
         get { return false; }
      }

      /// <summary>
      /// Indicates whether the label location can be changed for this node.
      /// </summary>
      public bool CanChangeLabelLocation
      {
         get { return true; }
      }

      /// <summary>
      /// Indicates whether the label can be shown or hidden for this node.
      /// </summary>
      public virtual bool CanShowLabel
      {
         get { return true; }
      }

      /// <summary>
      /// Creates the services used by the context help system to get help information for elements.
      /// </summary>
      public override void CreateContextHelpServices()
      {
         base.CreateContextHelpServices();
         // Overrides default behavior.  Otherwise the icon would be placed on top of the label.
         SetService<IContextHelpNodeVisualService>(new BlankContextHelpVisualService(this));
      }

      /// <summary>
      /// Gets the palette elements for the object at the current context.
      /// </summary>
      public override IEnumerable<IPaletteItemViewModel> ContextPaletteElements
      {
         get
         {
            var paletteElements = base.ContextPaletteElements;
            // The type-based palette is used only when the base supplies nothing, and only if it
            // is already loaded; the load flag is ignored.
            if (!paletteElements.Any())
            {
               bool isLoaded;
               paletteElements = ContextPaletteContentProviderHelper.GetContextPaletteElementsIfAlreadyLoaded(this, DataType, out isLoaded);
            }
            return paletteElements;
         }
      }

      /// <summary>
      /// Handles the creation of a node when the user drops it over this element.
      /// </summary>
      /// <param name="paletteViewModel">The palette element that was dropped.</param>
      /// <param name="position">The position of the element.</param>
      public async override Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
      {
         // Tell the context palette provider to replace this literal with the custom item
         await ContextPaletteHelper.ReplaceWithPaletteItemAndSelectAsync(this, paletteViewModel);
         // The drop always reports as handled once the replacement has been awaited.
         return true;
      }

      /// <summary>
      /// Gets a value indicating if the view model is arrayable.
      /// </summary>
      public virtual bool IsArrayable
      {
         get
         {
            return true;
         }
      }
   }
}
