using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.MocCommon.Design
{
  /// <summary>
  /// A base view model for Literals
  /// </summary>
  public class LiteralParentViewModel : ViewElementParentViewModel, ICustomizeTerminalVisuals, INodeBehavior, IAggregateResizable, IArrayable, ILiteralViewModel
  {
    /// <summary>
    /// Set from OnParentViewModelChanged, so a nub shows only when the literal is not nested inside
    /// another literal.
    /// </summary>
    private bool _showNub;

    /// <summary>
    /// Initializes a new instance of the <see cref="LiteralParentViewModel"/> class.
    /// </summary>
    /// <param name="literal">The literal.</param>
    public LiteralParentViewModel(ILiteralModel literal) : base(literal as Element)
    {
    }

    /// <inheritdoc/>
    public virtual bool ResizableInsideArray => false;

    /// <summary>
    /// Whether we show the NodeTypeMarkTool1D nub
    /// </summary>
    public bool ShowNub
    {
      get
      {
        return this._showNub;
      }
      set
      {
        // Skipping equal values avoids a needless change notice, and with it a render
        // invalidation.
        if (this._showNub == value)
          return;
        this._showNub = value;
        this.NotifyPropertyChanged(nameof (ShowNub));
      }
    }

    /// <inheritdoc/>
    public override bool Reparentable => true;

    /// <inheritdoc/>
    public override bool IsSelectable(PlatformVisual source) => true;

    /// <inheritdoc/>
    public override void ModelPropertyChanged(
      Element modelElement,
      string propertyName,
      TransactionItem transactionItem)
    {
      // DataType and Data are forwarded under their own names, so bindings on this view model
      // refresh when the model changes.
      if (propertyName == "DataType")
        this.NotifyPropertyChanged(propertyName);
      if (propertyName == "Data")
        this.NotifyPropertyChanged(propertyName);
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
    }

    /// <inheritdoc/>
    protected override void OnParentViewModelChanged()
    {
      base.OnParentViewModelChanged();
      // Selection is reapplied because the visual tree changed; afterwards the nub is recomputed
      // for the new parent.
      this.Reselect();
      // A literal nested inside another literal, such as an element in an array constant, draws no
      // nub of its own.
      this.ShowNub = !(this.ParentViewModel is LiteralParentViewModel);
    }

    /// <inheritdoc/>
    protected override void NotifyPropertyChanged(string name)
    {
      base.NotifyPropertyChanged(name);
      if (!(name == "ShowNub"))
        return;
      // The nub changes the framed visual's shape, so the render has to be rebuilt rather than
      // just rebound.
      this.InvalidateRender();
    }

    /// <inheritdoc/>
    protected override void StyleView()
    {
      base.StyleView();
      // An explicit style on the view wins, and the control skin is applied only when no style has
      // been set.
      if (this.BoundView.AsFrameworkElement.Style != null)
        return;
      this.SkinTheControl(this.Element, this.ControlType, (FrameworkElement) this.BoundView);
    }

    /// <summary>Type of control and indicator Uris</summary>
    protected virtual Type ControlType => (Type)null;

    /// <summary>Skins the control resources in the provided diagram control.</summary>
    /// <param name="element">The element.</param>
    /// <param name="type">control type</param>
    /// <param name="diagramControl">diagram control</param>
    protected void SkinTheControl(
      Element element,
      Type type,
      FrameworkElement diagramControl)
    {
      // With no skin, or when this skin is already merged, nothing is added, so repeated styling
      // never stacks duplicate dictionaries.
      if (this.SkinUri == (Uri) null || diagramControl.Resources.MergedDictionaries.Any<ResourceDictionary>((Func<ResourceDictionary, bool>) (r => r.Source == this.SkinUri)))
        return;
      diagramControl.Resources.MergedDictionaries.Add(new ResourceDictionary()
      {
        Source = this.SkinUri
      });
    }

    /// <summary>Uri of skin for Literal node.</summary>
    protected virtual Uri SkinUri
    {
      get
      {
        // A null ControlType gives no skin, which turns SkinTheControl into a no-op.
        return !(this.ControlType == (Type) null) ? LiteralSkinHelpers.LookupSkinUriFromControlType(this.ControlType) : (Uri) null;
      }
    }

    /// <inheritdoc/>
    public override ReparentingStyle ReparentingStyle => ReparentingStyle.VisualAndModel;

    /// <inheritdoc/>
    public override void AddChildren(IEnumerable<ReparentingInformation> infos) => base.AddChildren(infos);

    /// <summary>
    /// Gets the literal.
    /// </summary>
    /// <value>
    /// The literal.
    /// </value>
    public ILiteralModel Literal => (ILiteralModel) this.Element;

    /// <inheritdoc />
    public virtual object Data
    {
      get
      {
        return this.Literal.Data;
      }
      set
      {
        bool flag = true;
        // Only typedef-backed literals are checked; a value the typedef type rejects is dropped
        // silently, with no change and no transaction.
        if (this.Literal.DataType.IsTypedef())
          flag = DataServices.IsValueForValriTor(value, this.Literal.DataType);
        if (!flag)
          return;
        TransactionPurpose purpose = TransactionPurpose.User;
        // When an interactive transaction is already active, the edit joins it as interactive, so
        // it merges with that gesture rather than becoming its own undo step.
        if (this.Element.TransactionManager?.InteractiveTransactionOwner != null)
          purpose = TransactionPurpose.Interactive;
        // The transaction manager may be null; the data is then set with no transaction, and the
        // null-conditional Commit does nothing.
        using (IActiveTransaction transaction = this.TransactionManager?.BeginTransactionIfNecessary("set literal data", purpose))
        {
          this.Literal.Data = value;
          transaction?.Commit();
        }
      }
    }

    /// <summary>
    /// Gets the type.
    /// </summary>
    /// <value>
    /// The type.
    /// </value>
    public ValriTor DataType => this.Literal.DataType;

    /// <summary>
    /// Gets the change to control command.
    /// </summary>
    /// <value>
    /// The change to control command.
    /// </value>
    protected virtual ICommandEx ChangeToControlCommand => LiteralCommands.ChangeToControlCommand;

    /// <summary>
    /// Gets the change to indicator command.
    /// </summary>
    /// <value>
    /// The change to indicator command.
    /// </value>
    protected virtual ICommandEx ChangeToIndicatorCommand => LiteralCommands.ChangeToIndicatorCommand;

    /// <summary>
    /// Called when [create context menu].
    /// </summary>
    /// <param name="args">The <see cref="T:NationalInstruments.Core.CreateContextMenuRoutedEventArgs" /> instance containing the event data.</param>
    protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
    {
      base.OnCreateContextMenu(args);
      // Only the literal that raised the menu adds these items, so nested literals don't fill in
      // entries for their parents.
      if (args.ViewModelSource != this)
        return;
      // Array and scalar conversions and docking are offered only to top-level constants, not to
      // ones inside a cluster or array.
      if (!LiteralHelpers.IsConstantInCluster(this.Literal) && !LiteralHelpers.IsConstantInArray(this.Literal))
      {
        ShellCommandInstance changeToArrayCommandInstance = new ShellCommandInstance(LiteralCommands.ChangeToArrayCommand)
        {
          Weight = 0.191,
          SmallImageSource = (ImageSource) null
        };
        // Adds the separator that goes with the change-to-array item ahead of the items
        // themselves; the menu is ordered by weight, so its place follows that weight and not the
        // order of insertion.
        args.Add((ICommandEx) new ShellCommandInstance(changeToArrayCommandInstance.CreateAdjacentSeparator(false)));
        args.Add((ICommandEx) new ShellCommandInstance(this.ChangeToControlCommand)
        {
          SmallImageSource = (ImageSource) null
        });
        args.Add((ICommandEx) new ShellCommandInstance(this.ChangeToIndicatorCommand)
        {
          SmallImageSource = (ImageSource) null
        });
        args.Add((ICommandEx) changeToArrayCommandInstance);
        args.Add((ICommandEx) new ShellCommandInstance(LiteralCommands.ChangeToScalarCommand)
        {
          Weight = 0.191,
          SmallImageSource = (ImageSource) null
        });
        ShellCommandInstance shellCommandInstance = new ShellCommandInstance(TerminalConstantsCommands.DockConstantCommand)
        {
          Weight = 0.7,
          SmallImageSource = (ImageSource) null
        };
        // The dock command gets its own separator group at weight 0.7, after the conversion items
        // at 0.191.
        args.Add(shellCommandInstance.CreateAdjacentSeparator(false));
        args.Add((ICommandEx) shellCommandInstance);
      }
      PaletteContextMenuCommands.AddShowInPaletteToContextMenu(args);
      DocumentCommands.AddPropertiesCommandToContextMenu(args);
    }

    /// <summary>
    /// Called when [create command ui].
    /// </summary>
    /// <param name="context">The context.</param>
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.DocumentationGroupCommand, WrapPanelLayoutFactory.ForConfigurationPane))
        {
          context.Add(HelpCommonHelpers.ContextHelpNoToggleCommand);
          context.Add(HelpCommonHelpers.ReferenceHelpCommand);
        }
      }
    }

    /// <summary>
    /// Called when [populate configuration pane header content].
    /// </summary>
    /// <param name="context">The context.</param>
    public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
    {
      ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context);
    }

    /// <summary>
    /// Whether the node's terminals' visuals should show names at all
    /// </summary>
    public bool ShouldShowTerminalNames => true;

    /// <summary>
    /// Indicates whether or not the default value visual should be created
    /// as the terminal visual.
    /// </summary>
    /// <param name="terminal">The terminal.</param>
    /// <returns>Whether the default value visual should be created.</returns>
    /// <remarks>This is relevant mainly for input terminals--we
    /// indicate here that it is never shown because it's literal nodes'
    /// ability to show the default value (constant itself).</remarks>
    public bool ShouldShowDefaultValue(Terminal terminal) => false;

    /// <summary>
    /// Creates the terminal visual.
    /// </summary>
    /// <param name="terminal">The terminal.</param>
    /// <returns>We return a null visual, as there is no visual for the
    /// terminal of a constant/control/indicator--the literal node itself
    /// is the terminal.</returns>
    public PlatformVisual CreateTerminalVisual(Terminal terminal) => PlatformVisual.NullVisual;

    /// <summary>
    /// Creates the wire visual.
    /// </summary>
    /// <param name="joint">The joint.</param>
    /// <returns>We return a null visual, no special joint visual for
    /// literals.</returns>
    public PlatformVisual CreateWireVisual(WireJoint joint) => PlatformVisual.NullVisual;

    /// <summary>
    /// Called after removing this instance.
    /// </summary>
    public override void Removed()
    {
      base.Removed();
      // Terminal view models created for the underlying node are removed along with it, so none
      // are left behind in the edit control.
      NodeTerminalViewModel.RemoveTerminalViewModels((Node) this.Literal.LiteralModel, this.EditControl);
    }

    /// <inheritdoc />
    public override bool Select(
      DesignerSelectionMode mode,
      PlatformVisual source,
      ElementSelection elementSelection,
      UIPosition position)
    {
      bool flag = base.Select(mode, source, elementSelection, position);
      // The label is selected together with the literal; when a label view model exists, its
      // result is the one returned.
      if (this.EditControl.TryGetViewModelForModel(this.Literal.LiteralModel.Label) is ElementViewModel viewModelForModel)
        flag = viewModelForModel.Select(mode, source, elementSelection, position);
      return flag;
    }

    /// <inheritdoc />
    public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
    {
      base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
      if (!(this.EditControl.TryGetViewModelForModel(this.Literal.LiteralModel.Label) is ElementViewModel viewModelForModel))
        return;
      viewModelForModel.Deselect(wasHardSelected, deselectSoftSelectionOnly);
    }

    /// <summary>
    /// Gets the resource URI.
    /// </summary>
    protected virtual ResourceUri IconResourceUri
    {
      get
      {
        // Assumes Model is a Literal; the icon path is that literal's base name plus "Constant".
        string literalResourceBaseName = (this.Model as Literal).GetLiteralResourceBaseName();
        string resourceString = "Resources/Diagram/Nodes/" + literalResourceBaseName + "Constant";
        return new ResourceUri(typeof (MocCommonResource), resourceString);
      }
    }

    /// <summary>
    /// Whether to allow the node to change its template.
    /// </summary>
    public bool CanChangeTemplate => false;

    /// <inheritdoc/>
    public bool CanChangeLabelLocation => true;

    /// <inheritdoc/>
    public virtual bool CanShowLabel => true;

    /// <inheritdoc/>
    public override IEnumerable<NineGridData> IconData
    {
      get
      {
        ViewModelIconData iconData = new ViewModelIconData(this)
        {
          ImageUri = this.IconResourceUri
        };
        // The image source is read before IsValid is checked, which gives the icon data a chance
        // to resolve its image first.
        ImageSource imageSource = iconData.ImageSource;
        if (iconData.IsValid)
        {
          yield return (NineGridData) iconData;
          // A second badge, aligned to the left, marks literals connected to a type definition.
          if (this.Element.IsConnectedToTypeDefinition())
          {
            ViewModelImageData viewModelImageData = new ViewModelImageData(this)
            {
              ImageUri = new ResourceUri(typeof (MocCommonResource), "Resources/ContainerTypeDef"),
              VerticalAlignment = VerticalAlignment.Center,
              HorizontalAlignment = HorizontalAlignment.Left
            };
            yield return (NineGridData) viewModelImageData;
          }
        }
        else
        {
          // If the icon image is not valid, the current render data is used instead. It is copied
          // first so that a change during enumeration does not break the loop.
          foreach (NineGridData nineGridData in this.RenderData.OfType<NineGridData>().ToArray<NineGridData>())
            yield return nineGridData;
        }
      }
    }

    /// <summary>
    /// Create context help services
    /// </summary>
    public override void CreateContextHelpServices()
    {
      base.CreateContextHelpServices();
      this.SetService<IContextHelpInfoService>((object) new ElementContextHelpInfoService((ElementViewModel) this, true));
      this.SetService<IContextHelpNodeVisualService>((object) new BlankContextHelpVisualService((IElementViewModel) this));
    }

    /// <summary>
    /// When the base supplies no palette items, it falls back to items for this data type, but only
    /// if they are already loaded; nothing is loaded here.
    /// </summary>
    public override IEnumerable<IPaletteItemViewModel> ContextPaletteElements
    {
      get
      {
        IEnumerable<IPaletteItemViewModel> paletteElements = base.ContextPaletteElements;
        if (!paletteElements.Any<IPaletteItemViewModel>())
          paletteElements = ContextPaletteContentProviderHelper.GetContextPaletteElementsIfAlreadyLoaded((ElementViewModel) this, this.DataType, out bool _);
        return paletteElements;
      }
    }

    public override ContextPaletteType PaletteType => ContextPaletteType.Node;

    public async override Task<bool> DropElementAsync(
      IPaletteItemViewModel paletteViewModel,
      UIPosition position)
    {
      // The palette item takes this literal's place and is selected; the drop is always reported
      // as handled.
      await ContextPaletteHelper.ReplaceWithPaletteItemAndSelectAsync((ElementViewModel) this, paletteViewModel);
      return true;
    }

    /// <inheritdoc/>
    public virtual bool IsArrayable => true;
  }
}
