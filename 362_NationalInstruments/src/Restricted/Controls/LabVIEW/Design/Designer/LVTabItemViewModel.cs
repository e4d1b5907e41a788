using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.Design;
using NationalInstruments.DataValues;
using NationalInstruments.Shell;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  /// <summary>
  /// View Model proxy for an individual tab in a tab control in a LabVIEW panel. 
  /// </summary>
  public class LVTabItemViewModel : LayoutControlViewModel, ITextEditable, IChainedService, IWeightedService, ISearchablePresentation
  {
    private LVTabItemModel TabItemModel
    {
      get
      {
        return this.Model as LVTabItemModel;
      }
    }

    private CanvasModel CanvasChild
    {
      get
      {
        // First() throws if the model has no CanvasModel component. Callers depend on every tab
        // model holding one.
        return ((Element) this.TabItemModel).Components.OfType<CanvasModel>().First<CanvasModel>();
      }
    }

    /// <summary>
    /// The View associated with this Model.
    /// </summary>
    public LVTabItem TabItemView { get; private set; }

    private Grid ContentContainer
    {
      get
      {
        ContentControl tabItemView = (ContentControl) this.TabItemView;
        return tabItemView != null ? tabItemView.Content as Grid : (Grid) null;
      }
    }

    /// <summary>
    /// Create the View associated with this Model class.
    /// </summary>
    /// <returns>
    /// View
    /// </returns>
    public override object CreateView()
    {
      LVTabItem lvTabItem = new LVTabItem();
      this.TabItemView = lvTabItem;
      ((UIElement) lvTabItem).AddHandler(Selector.SelectedEvent, (Delegate) new RoutedEventHandler(this.HandleSelectionChanged));
      DesignerNodeProperties.SetModelElement((DependencyObject) lvTabItem, (Element) this.Model);
      ContextMenuSupport.AddPreviewCreateContextMenuHandler((PlatformVisual) (DependencyObject) lvTabItem, new RoutedEventHandler(this.HandlePreviewCreateContextMenu));
      ContextMenuSupport.AddCreateContextMenuHandler((PlatformVisual) (DependencyObject) lvTabItem, new RoutedEventHandler(this.HandleCreateContextMenu));
      return (object) lvTabItem;
    }

    /// <summary>
    /// Add the content to the configuration panel header.
    /// </summary>
    /// <param name="context">
    /// Configuration panel header context.
    /// </param>
    /// <remarks>
    /// Called when the configuration panel header might be visible for an element.
    /// </remarks>
    public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
    {
      ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context, ElementViewModel.IconCommand, TabControlCommands.HeaderInstanceNameCommand, PanelCommonCommands.HeaderTypeNameCommand);
    }

    /// <summary>
    /// Adds to a context adorning what information is necessary.
    /// </summary>
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
        {
          CanvasModel firstCanvas = ((Element) this.Model).Components.OfType<CanvasModel>().First<CanvasModel>();
          context.Add(TabOrderCommands.TabOrderChangeCommand.SetParameter((object) new TabOrderSetCommandParameter()
          {
            Owner = (LayoutControlModel) firstCanvas
          }), new TabOrderItemsEditorVisualFactory());
        }
      }
    }

    /// <summary>
    /// Context menus opened on the tab are redirected to the parent tab control. This happens
    /// before the menu is built, so menu creation runs against the tab control.
    /// </summary>
    private void HandlePreviewCreateContextMenu(object sender, RoutedEventArgs routedEventArgs)
    {
      CreateContextMenuRoutedEventArgs routedEventArgs1 = (CreateContextMenuRoutedEventArgs) routedEventArgs;
      if (routedEventArgs1.ViewModelSource != this)
        return;
      routedEventArgs1.ViewModelSource = this.ParentViewModel;
    }

    /// <summary>Event to hook the parent's create context menu.</summary>
    private void HandleCreateContextMenu(object sender, RoutedEventArgs routedEventArgs)
    {
      CreateContextMenuRoutedEventArgs routedEventArgs1 = (CreateContextMenuRoutedEventArgs) routedEventArgs;
      if (routedEventArgs1.ViewModelSource == this)
        routedEventArgs1.ViewModelSource = this.ParentViewModel;
      List<IViewModel> viewModelList = new List<IViewModel>();
      foreach (IViewModel viewModel in routedEventArgs1.Selection)
      {
        // A selected tab, or anything whose direct parent is this tab, is replaced by the tab
        // control. Duplicates can result when several such items are selected.
        if (viewModel == this || viewModel.ParentViewModel == this)
          viewModelList.Add(this.ParentViewModel);
        else
          viewModelList.Add(viewModel);
      }
      routedEventArgs1.Selection = (IEnumerable<IViewModel>) viewModelList;
    }

    /// <summary>
    /// Keeps every tab's canvas the same size. When the tab control is dragged from its left or top
    /// edge, the canvas origin also moves by the size change, which keeps the content fixed on
    /// screen.
    /// </summary>
    private void OnContentContainerSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
    {
      bool isLeft = false;
      bool isTop = false;
      LVTabControlViewModel parentViewModel = this.ParentViewModel as LVTabControlViewModel;
      if (parentViewModel == null)
        return;
      ResizeDirections resizeDirection = parentViewModel.ResizeDirection;
      isLeft = resizeDirection == ResizeDirections.Left || resizeDirection == ResizeDirections.TopLeft || resizeDirection == ResizeDirections.BottomLeft;
      isTop = resizeDirection == ResizeDirections.TopLeft || resizeDirection == ResizeDirections.Top || resizeDirection == ResizeDirections.TopRight;
      ((Element) this.Model).TransactionManager.TransactViewControlsSizeBehavior("Update Canvas size", (Action) (() =>
      {
        // Positions are pushed only for left or top resizes. Right and bottom resizes leave the
        // origin unchanged.
        if (isLeft | isTop)
        {
          SMPoint content = new SMPoint(this.CanvasChild.Left, this.CanvasChild.Top);
          SMSize newSize = (SMSize) sizeChangedEventArgs.NewSize;
          SMSize previousSize = (SMSize) sizeChangedEventArgs.PreviousSize;
          // For example, widening from 200 to 250 while resizing from the left gives X += 200 -
          // 250, so the origin moves 50 to the left.
          if (isLeft)
            content.X += previousSize.Width - newSize.Width;
          if (isTop)
            content.Y += previousSize.Height - newSize.Height;
          parentViewModel.UpdatePositionsOnAllTabItems(content);
        }
        // The size is applied to all tabs, not just this one, so switching tabs never shows a
        // canvas with a stale size.
        parentViewModel.UpdateSizesOnAllTabItems((SMSize) sizeChangedEventArgs.NewSize);
      }));
    }

    private void HandleSelectionChanged(object sender, RoutedEventArgs routedEventArgs)
    {
      this.LazyCreateContent();
    }

    /// <summary>
    /// Returns the scene component where Model actually lives. Useful if the Model is contained in the SubContainer but exposed as
    /// another type from the container.
    /// </summary>
    public override IViewElement ActiveSubContainer
    {
      get
      {
        return (IViewElement) this.CanvasChild;
      }
    }

    /// <summary>Add the ViewModel and possibly create the child View.</summary>
    public override void AddChild(IViewElementViewModel child)
    {
      // The tab view must exist before a canvas child is attached, because LazyCreateContent reads
      // TabItemView.IsSelected.
      this.EnsureViewCreated();
      CanvasViewModel canvasViewModel = child as CanvasViewModel;
      if (canvasViewModel == null)
        return;
      // The inner canvas is not selectable and does not save its bounds. Its size and position
      // come from the tab control, not from the user.
      canvasViewModel.SetSelectable(false);
      ((CanvasModel) canvasViewModel.Model).WriteBoundsPropertiesInXaml = false;
      // If this tab is already selected, the content is created now. Otherwise it is created later
      // by HandleSelectionChanged.
      this.LazyCreateContent();
    }

    /// <summary>
    /// Content is built at most once per tab item and only when the tab is selected and a canvas
    /// child view model exists. Unselected tabs keep no Grid, and a second call returns early
    /// because ContentContainer is already set.
    /// </summary>
    private void LazyCreateContent()
    {
      if (!(this.ChildViewModels.FirstOrDefault<IViewElementViewModel>() is CanvasViewModel child) || this.ContentContainer != null)
        return;
      bool? isSelected = this.TabItemView?.IsSelected;
      if (!isSelected.GetValueOrDefault(false))
        return;
      Grid grid = new Grid();
      ((ContentControl) this.TabItemView).Content = (object) grid;
      grid.SizeChanged += new SizeChangedEventHandler(this.OnContentContainerSizeChanged);
      child.EnsureViewCreated();
      Canvas canvas = child.View.AsType<Canvas>();
      canvas.Loaded += new RoutedEventHandler(this.CanvasLoaded);
      // A transparent background lets the tab's themed brushes show through while the canvas still
      // gets hit testing.
      canvas.Background = (Brush) new SolidColorBrush(System.Windows.Media.Colors.Transparent);
      grid.Children.Add((UIElement) canvas);
      child.PostAddedToVisualTree();
    }

    /// <summary>
    /// Remove the ViewModel and possibly remove the child View.
    /// </summary>
    public override void RemoveChild(IViewElementViewModel child)
    {
      // Removal only unhooks and clears the Grid. The Grid itself stays, so LazyCreateContent will
      // not rebuild it.
      if (!(child is IUIViewModel) || this.ContentContainer == null)
        return;
      child.PreRemovedFromVisualTree();
      this.ContentContainer.Children.Clear();
    }

    /// <summary>
    /// When the canvas loads, its offset inside the tab control's proxied element becomes the
    /// stored position of every tab's canvas. If the canvas is not under that element, no position
    /// can be measured and nothing is written.
    /// </summary>
    private void CanvasLoaded(object sender, RoutedEventArgs args)
    {
      LVTabControlViewModel parentViewModel = this.ParentViewModel as LVTabControlViewModel;
      FrameworkElement proxiedElement = ((LayoutControlViewModel) parentViewModel).ProxiedElement as FrameworkElement;
      Canvas canvas = (Canvas) sender;
      if (!proxiedElement.IsAncestorOf((DependencyObject) canvas))
        return;
      SMPoint contentPosition = (SMPoint) canvas.TransformToAncestor((Visual) proxiedElement).Transform(new Point());
      ((Element) this.Model).TransactionManager.TransactViewControlsSizeBehavior("Update Canvas position", (Action) (() => parentViewModel.UpdatePositionsOnAllTabItems(contentPosition)));
    }

    internal void UpdateCanvasPosition(SMPoint point)
    {
      this.CanvasChild.Left = point.X;
      this.CanvasChild.Top = point.Y;
    }

    /// <summary>
    /// The model position is compared against the point rounded up. A point of 10.2 matches only a
    /// stored Left of 11.
    /// </summary>
    internal bool CheckCanvasPosition(SMPoint point)
    {
      return this.CanvasChild.Left == Math.Ceiling((double) point.X) && this.CanvasChild.Top == Math.Ceiling((double) point.Y);
    }

    public void UpdateCanvasSize(SMSize size)
    {
      // CanvasChild throws rather than returning null when the canvas is missing, so this check
      // guards nothing in that case.
      if (this.CanvasChild == null)
        return;
      this.CanvasChild.Width = size.Width;
      this.CanvasChild.Height = size.Height;
    }

    /// <summary>Returns true if the sender can be edited.</summary>
    /// <param name="source">A PlatformVisual the user clicked on or something that caused this interface to be queried.</param>
    /// <returns>True if editing the text from the passed PlatformVisual calling this is possible, False otherwise.</returns>
    public bool CanEditText(PlatformVisual source)
    {
      TextBlock textBlock = source.AsPlatformSpecificView as TextBlock;
      if (this.TabItemView == null || textBlock == null)
        return false;
      // The clicked TextBlock is editable only when its text equals the current header. This is
      // how the header is told apart from other text.
      return (string) ((HeaderedContentControl) this.TabItemView).Header == textBlock.Text;
    }

    /// <summary>
    /// Starts editing the text of the passed element and displays GUI to do so. This is a wrapper for editText that does not take a Text Editor Navigation Action. This function assumes Ctrl + E was pressed in order to
    /// edit the text.
    /// </summary>
    /// <param name="source">The TextBlock making the edit request. </param>
    /// <returns>The PlatformVisual that should be added to the visual tree to present text editable GUI. </returns>
    public PlatformVisual EditText(PlatformVisual source)
    {
      // Editing selects the tab first, which also triggers lazy content creation through the
      // selection handler.
      this.TabItemView.IsSelected = true;
      return source;
    }

    /// <summary>
    /// Allows the processing the GUI visual that has been added to the presentation tree for edit purposes.
    /// </summary>
    /// <param name="box">The TextBox that was presented in the GUI tree so the element can perform some custom processing before showing it </param>
    public void CustomizeTextBox(PlatformVisual box)
    {
    }

    /// <summary>Performs the actual gets the text. </summary>
    /// <param name="source">The PlatformVisual the task is done on. </param>
    /// <returns>The header text.</returns>
    public string GetText(PlatformVisual source)
    {
      return this.TabItemModel.Header;
    }

    /// <summary>Performs the actual setting of Text in the UI thread. </summary>
    /// <param name="source">The PlatformVisual this Function operates on. </param>
    /// <param name="value">The value to set. </param>
    public void SetText(PlatformVisual source, string value)
    {
      ((HeaderedContentControl) this.TabItemView).Header = (object) value;
    }

    /// <summary>
    /// Starts editing the text of the passed element and displays GUI to do so. This is a wrapped for editText that does not take a Text Editor Navigation Action. This function assumes Ctrl + E was pressed in order to
    /// edit the text.
    /// </summary>
    /// <param name="source">The TextBlock making the edit request. </param>
    /// <param name="navigate">The text editor navigation.</param>
    /// <returns>The PlatformVisual that should be added to the visual tree to present text editable GUI. </returns>
    public PlatformVisual EditText(
      PlatformVisual source,
      TextEditorNavigation navigate)
    {
      // Only Up and Down navigation start editing. Other directions return NullVisual, so no
      // editor is shown.
      if (navigate == TextEditorNavigation.Up || navigate == TextEditorNavigation.Down)
        return this.EditText(source);
      return PlatformVisual.NullVisual;
    }

    /// <summary>
    /// Perform additional actions after text editing.  Allow deriving classes to do
    /// element-specific things after text editing completes for a particular visual.
    /// </summary>
    /// <param name="source">The PlatformVisual that was edited.</param>
    /// <param name="result">Result of the edit.</param>
    public bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
    {
      // Header text may still have been changed while editing, so it is rolled back to the model
      // value first. The model is then updated only when the edit was not cancelled, which keeps
      // the undoable change in the model.
      TextBlock textBlock = (TextBlock) (FrameworkElement) source;
      string text = textBlock.Text;
      // Any result other than Canceled counts as committed.
      bool flag = result != TextEntryEditResult.CancelEdit;
      if (this.GetText((PlatformVisual) (FrameworkElement) textBlock) != text)
      {
        this.SetText((PlatformVisual) (FrameworkElement) textBlock, this.GetText((PlatformVisual) (FrameworkElement) textBlock));
        if (flag)
          this.TabItemModel.Header = text;
      }
      return flag;
    }

    /// <summary>
    /// Gets the TextEntryStartPosition value that determines the starting highlighting position to be used on the text associated with this element.
    /// </summary>
    /// <returns>The text entry start position.</returns>
    public TextEntryStartPosition HighlightStartPosition
    {
      get
      {
        return TextEntryStartPosition.CurrentText;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LVTabItemViewModel" /> class.
    /// </summary>
    public LVTabItemViewModel(Element model)
      : base(model)
    {
    }

    /// <summary>Gets whether the entity will allow itself to be resized.</summary>
    public override bool Resizable
    {
      get
      {
        return false;
      }
    }

    /// <summary>Whether the element can move around.</summary>
    /// <value>False.</value>
    public override bool Reparentable
    {
      get
      {
        return false;
      }
    }

    /// <summary>Query whether children can be added in.</summary>
    public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
    {
      return false;
    }

    /// <summary>Query whether children can be removed.</summary>
    public override bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
    {
      return false;
    }

    /// <summary>Gets the skinnable types of this model.</summary>
    public override IEnumerable<System.Type> SkinTypes
    {
      get
      {
        return Enumerable.Empty<System.Type>();
      }
    }

    /// <summary>Resource-relative uri of the foreground (glyph) image.</summary>
    protected override ResourceUri ForegroundUri
    {
      get
      {
        return new ResourceUri(typeof (LVTabItemViewModel), "Resources/FrontPanel/NeutralTabItem");
      }
    }

    /// <summary>
    /// Allows subclasses to handle setting property values directly.
    /// </summary>
    protected override void SetProperty(PropertySymbol identifier, object value)
    {
      LVTabItem tabItemView = this.TabItemView;
      switch (identifier.Name)
      {
        case "Header":
          ((HeaderedContentControl) tabItemView).Header = (object) (string) value;
          break;
        // The theme palette is applied asynchronously and the task is not awaited, so colours can
        // arrive after this method returns.
        case "ControlDesignInfo":
          ControlColorTable.SetThemeColorPaletteAsync((PlatformVisual) (DependencyObject) tabItemView, (ControlDesignPair) value, (Element) this.Model, this.Host).IgnoreAwait();
          break;
        default:
          base.SetProperty(identifier, value);
          break;
      }
    }

    public virtual bool EditsModelElement(Element modelElement)
    {
      return ((Element) this.Model).IsAncestorOf(modelElement);
    }

    /// <summary>
    /// Navigating to an element inside this tab switches the owner's SelectedIndex in a UI
    /// transaction. If the tab is already selected, no transaction is opened.
    /// </summary>
    public virtual void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
    {
      LVTabControlModel owner = ((Element) this.Model).Owner as LVTabControlModel;
      if (!(this.Model is LVTabItemModel model))
        return;
      int num = owner.Tabs.IndexOf(model);
      if (owner.SelectedIndex == num)
        return;
      using (IActiveTransaction activeTransaction = this.TransactionManager.BeginTransaction("Switch to tab", TransactionPurpose.Ui))
      {
        owner.SelectedIndex = num;
        activeTransaction.Commit();
      }
    }

    protected override void OnAddedToVisualTree()
    {
      base.OnAddedToVisualTree();
      this.InitializeTabItemBrushesWithTabControlBrushValues();
    }

    /// <summary>
    /// The tab has no colours of its own. The active and inactive backgrounds and foregrounds are
    /// copied from the owning tab control when the tab is added to the visual tree.
    /// </summary>
    private void InitializeTabItemBrushesWithTabControlBrushValues()
    {
      if (this.TabItemView == null)
        return;
      LVTabControlModel owner = (LVTabControlModel) ((Element) this.Model).Owner;
      this.TabItemView.UpdateLocalThemeColorAndAssociatedBrushes("brush04", ((VisualModel) owner).Background?.AsBrush);
      this.TabItemView.UpdateLocalThemeColorAndAssociatedBrushes("background_dynamic", owner.InactiveBackground?.AsBrush);
      SMBrush smBrush = (SMBrush) new SMSolidColorBrush(((VisualModel) owner).Foreground);
      ((Control) this.TabItemView).Foreground = smBrush.AsBrush;
      SMBrush brush = (SMBrush) new SMSolidColorBrush(owner.InactiveForeground);
      this.TabItemView.HeaderForeground = brush.AsBrush;
    }

    /// <summary>Model property changed.</summary>
    public override void ModelPropertyChanged(
      Element modelElement,
      string propertyName,
      TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      if (!(modelElement is LVTabControlModel tabControlModel) || this.TabItemView == null)
        return;
      this.UpdateTabItemBackgroundBrushesWhenTabControlBrushesChanged(propertyName, tabControlModel);
    }

    /// <summary>
    /// Only background changes are followed after the tab is added. Foreground changes on the tab
    /// control are not reapplied here.
    /// </summary>
    private void UpdateTabItemBackgroundBrushesWhenTabControlBrushesChanged(
      string propertyName,
      LVTabControlModel tabControlModel)
    {
      SMBrush smBrush;
      switch (propertyName)
      {
        case "Background":
          smBrush = ((VisualModel) tabControlModel).Background;
          this.TabItemView.UpdateLocalThemeColorAndAssociatedBrushes("brush04", smBrush != null ? smBrush.AsBrush : (Brush) null);
          break;
        case "InactiveBackground":
          smBrush = tabControlModel.InactiveBackground;
          this.TabItemView.UpdateLocalThemeColorAndAssociatedBrushes("background_dynamic", smBrush != null ? smBrush.AsBrush : (Brush) null);
          break;
      }
    }
  }
}
