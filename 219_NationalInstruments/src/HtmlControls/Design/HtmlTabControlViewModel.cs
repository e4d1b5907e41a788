/*
 * Design-time view model for an HTML tab control that keeps a WPF Canvas proxy in step with an
 * element rendered in a browser. Property changes are turned into JSON by HtmlGenerator and pushed
 * through an HtmlConnectionHelper, while only position and size properties continue into the base
 * WPF handling. The area left for tab item canvases is derived from the control size and tab strip
 * placement by removing a fixed inset on the strip side plus a one-unit border, and it is handed
 * on to the tab items when the canvas resizes, the placement changes or the minimum flexible
 * height changes. Selection changes and child additions show only the child whose tab index equals
 * the selected index. _isInVisualTree, set when the control is added to the visual tree and
 * cleared before removal, decides whether AddChild also syncs tab positions and visibility.
 */
namespace NationalInstruments.HtmlControls.Design
{
    using NationalInstruments;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Design;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Controls.SourceModel;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Design;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.HtmlVI.Design;
    using NationalInstruments.MocCommon.Design;
    using NationalInstruments.PanelCommon;
    using NationalInstruments.PanelCommon.Design;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
    using NationalInstruments.SourceModel;
    using NationalInstruments.VI;
    using NationalInstruments.VI.SourceModel;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Json;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using JsonModelDataTypeSerializer = NationalInstruments.PanelCommon.SourceModel.JsonModelDataTypeSerializer;

    public class HtmlTabControlViewModel : LVTabControlViewModel, IHtmlViewModel, IHtmlComponentViewModel, IElementViewModel, IViewModel, IQueryService, INotifyPropertyChanged, IServiceAggregator, ISelectableItem, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created in the constructor and used for every JSON update sent to the HTML side of this
        /// control.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        private bool _isInVisualTree;
        /// <summary>
        /// Holds the view made by CreateView, which also serves as the proxied Canvas whose
        /// Children list backs the visual child operations below.
        /// </summary>
        private object _specialView;
        // Indicates whether the base class's determination of property values should
        // be honored for designer ViewModels.
        private bool _callBaseModelPropertyChanged;
        /// <summary>
        /// Vertical offset of the tab item area when the strip is at the top, and the height taken
        /// off when it is at the top or bottom.
        /// </summary>
        public const float InsetTop = 23;
        /// <summary>
        /// Horizontal offset of the tab item area when the strip is on the left, and the width
        /// taken off when it is on the left or right.
        /// </summary>
        public const float InsetLeft = 71;

        public bool IsInVisualTree
        {
            get { return _isInVisualTree; }
        }

        public IHtmlConnectionHelper ConnectionHelper
        {
            get { return _connectionHelper; }
        }

        /// <summary>
        /// Starts at Top and is kept in step by TabStripPlacementPropertyChanged; every bounds
        /// calculation that is not given a placement reads it.
        /// </summary>
        private Dock _tabStripPlacement = Dock.Top;

        public HtmlTabControlViewModel(NationalInstruments.SourceModel.Element model)
            : base((LVTabControlModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Registers with the first bounds update service the document editor offers; with
            // none, no registration happens.
            IHtmlBoundsUpdateEventService service = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (service != null)
            {
                service.RegisterForBoundsUpdates(this);
            }
        }

        private void CreateSpecialView()
        {
            // The Canvas hosts the tab item views; its SizeChanged event drives recalculation of
            // the tab item area.
            Canvas canvas = new Canvas();
            canvas.SizeChanged += new SizeChangedEventHandler(TabControlSizeChanged);
            canvas.Background = Brushes.Transparent;
            canvas.AllowDrop = false;
            _specialView = canvas;
        }

        public override object CreateView()
        {
            // Cleared first so a fresh view is built on every call, with a plain Control as
            // fallback if no Canvas was stored.
            _specialView = null;
            CreateSpecialView();
            if (_specialView == null)
            {
                _specialView = new Control();
            }
            return _specialView;
        }

        public void UpdateReadOnly()
        {
            JsonObject property;
            // Sends read-only state as JSON only when the generator produces some; otherwise the
            // HTML side is left as it is.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, new HtmlGenerationContext(HtmlGenerationHints.PreferGenericProperties), out property))
            {
                ConnectionHelper.UpdateProperty(property);
            }
        }

        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A directionality change on this control's own model refreshes the read-only state,
            // because both are reported through the same read-only JSON.
            if (object.ReferenceEquals(modelElement, Model) && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }
            _callBaseModelPropertyChanged = true;
            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            JsonObject property;
            // Every symbol except the Extras symbol is mirrored to HTML, and nothing is sent while
            // the base class is still initializing the proxied object.
            if (!object.ReferenceEquals(identifier, HtmlTabControlModel.ExtrasSymbol) && !base.IsInitializingProxiedObject)
            {
                HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.PreferGenericProperties);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out property))
                {
                    ConnectionHelper.UpdateProperty(property);
                }
            }
            // Runs local follow-up work for SelectedIndex, TabStripPlacement and MinFlexibleHeight
            // after the HTML update.
            this.OnSetProperty(identifier, value, ConnectionHelper);
            string name = identifier.Name;
            // Only geometry properties reach the base WPF setter; all other properties live in the
            // HTML view, so the proxy does not apply them.
            if (((name == "Width") || (name == "Height")) || ((name == "Left") || (name == "Top")))
            {
                base.SetProperty(identifier, value);
            }
        }

        /// <summary>
        /// Goes straight to the base setter, skipping both the HTML update and the geometry-only
        /// filter in SetProperty.
        /// </summary>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        public bool CanSetToControl
        {
            get { return true; }
        }

        public void AddElementToHtml()
        {
            HtmlTabControlModel model = (HtmlTabControlModel) this.Element;
            _connectionHelper.AddElementToHtml(model);
        }

        protected override void OnAddedToVisualTree()
        {
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // Called after the base class so the HTML side learns of the operation once the
            // designer has started it.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            this._connectionHelper.UserInteractionChanged(operationKind, eventType);
            HtmlLabelModel label = ((HtmlTabControlModel) this.Element).ToPanelControl().Label as HtmlLabelModel;
            // The label's view model may not exist, so the null-conditional call below skips the
            // label in that case.
            IHtmlViewModel labelViewModel = (IHtmlViewModel)base.EditControl.TryGetViewModelForModel(label);
            labelViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            IHtmlBrowser browser = null;
            if (base.DocumentEditor != null)
            {
                browser = base.DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            // With no document editor or no browser service, the presenter is built with a null
            // design browser.
            return new HtmlContentPresenter((browser != null) ? browser.DesignBrowser : null, (FrameworkElement)proxiedElement);
        }

        protected override void SetViewFontFromModel()
        {
            JsonObject property;
            // The font is applied by sending generated font JSON to HTML rather than by setting a
            // WPF font on the view.
            if (HtmlGenerator.TryGenerateFontJson(Model, new HtmlGenerationContext(HtmlGenerationHints.PreferGenericProperties), out property))
            {
                ConnectionHelper.UpdateProperty(property);
            }
        }

        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Cleared after the base call and before the helper is told, so AddChild stops doing
            // HTML sync from this point.
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Should occur through dispatcher")]
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        public ContentId Identifier
        {
            get { return ((Content)Element).Identifier; }
        }

        public IElementServices ElementServices
        {
            get { return ((Content)Element).ElementServices; }
        }

        public bool IsAllowedInArrays
        {
            get { return false; }
        }

        /// <summary>
        /// No customization is provided for HTML controls
        /// </summary>
        public override bool CanCustomize
        {
            get { return false; }
        }

        /// <summary>
        /// Event handler for presenter size changed
        /// </summary>
        /// <param name="sender">canvas</param>
        /// <param name="e">size change event</param>
        private void TabControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Runs inside a size-behavior transaction so the tab item updates are recorded
            // together under one transaction name.
            TransactionManagerExtensions.TransactViewControlsSizeBehavior(this.Model.TransactionManager, "Update Canvas size", () =>
            {
                Size size = e.NewSize;
                // The new canvas size is measured with the current TabStripPlacement; only the
                // size of the result is passed on, not its offset.
                SMRect bounds = CalculateTabItemCanvasBounds((SMSize)size);
                UpdateSizesOnAllTabItems(bounds.Size());
            });
        }

        public SMRect CalculateTabItemCanvasBounds(Dock placement)
        {
            // Uses the control's current Width and Height with the given placement rather than the
            // stored TabStripPlacement.
            SMSize newSize = new SMSize(Width, Height);
            return CalculateTabItemCanvasBounds(placement, newSize);
        }

        public SMRect CalculateTabItemCanvasBounds(SMSize newSize)
        {
            Dock placement = this.TabStripPlacement;
            return this.CalculateTabItemCanvasBounds(placement, newSize);
        }

        private SMRect CalculateTabItemCanvasBounds(Dock placement, SMSize newSize)
        {
            SMRect bounds;
            bounds = new SMRect();
            float height = 0;
            float width = 0;
            
            // Example with a 200 by 150 control: Top yields X 1, Y 24, width 198 and height 125;
            // Left yields X 72, Y 1, width 127 and height 148.
            if (placement == Dock.Top)
            {
                bounds.X = 0;
                bounds.Y = InsetTop;
                width = newSize.Width;
                height = newSize.Height - InsetTop;
            }
            else if (placement == Dock.Left)
            {
                bounds.X = InsetLeft;
                bounds.Y = 0;
                width = newSize.Width - InsetLeft;
                height = newSize.Height;
            }
            else if (placement == Dock.Right)
            {
                // For Right and Bottom the strip lies past the item area, so the offset stays at
                // zero and only the size shrinks by the inset.
                bounds.X = 0;
                bounds.Y = 0;
                width = newSize.Width - InsetLeft;
                height = newSize.Height;
            }
            else if (placement == Dock.Bottom)
            {
                bounds.X = 0;
                bounds.Y = 0;
                width = newSize.Width;
                height = newSize.Height - InsetTop;
            }
            // One unit of border is added to each offset and taken from each side; a 20-high Top
            // control gives 20 - 23 - 2, clamped to 0.
            float canvasBorderThickness = 1;
            bounds.X += canvasBorderThickness;
            bounds.Y += canvasBorderThickness;
            // The clamp at zero applies after the border is taken off.
            bounds.Width = Math.Max(0, width - canvasBorderThickness * 2);
            bounds.Height = Math.Max(0, height - canvasBorderThickness * 2);
            return bounds;
        }

        public Dock TabStripPlacement
        {
            get { return _tabStripPlacement; }
            set { _tabStripPlacement = value; }
        }

        #region View Hierarchy Operations

        protected override System.Collections.IList VisualChildrenList
        {
            get
            {
                // Returns null until a view has been created; EnsureViewCreated in AddChild makes
                // sure one exists before children are added.
                if (this.ProxiedElement == null)
                    return null;

                System.Windows.Controls.Canvas host = this.ProxiedElement as System.Windows.Controls.Canvas;
                return host.Children;
            }
        }

        protected override bool HasVisualChild(PlatformVisual visualChild)
        {
            // Only Canvas children are counted, and only when the proxied Canvas already holds
            // that exact instance.
            Canvas child = visualChild.AsType<Canvas>();
            return child != null && (this.ProxiedElement as Canvas).Children.Contains(child);
        }

        /// <summary>
        /// When this control is not in the visual tree, only the base add runs.
        /// </summary>
        public override void AddChild(IViewElementViewModel child)
        {
            // The Canvas must exist before base.AddChild can place the child view into it.
            UIViewModelHelpers.EnsureViewCreated(this);

            // If this VM is in visual tree, then postAddedToVisualTree should be called
            // only after adding the item has happened successfully.
            if (_isInVisualTree)
            {
                // Verify child already has a parent. This indicates if we
                // should complete the async portion of the operation
                // ourselves or if we should wait for the parent to do it.
                bool childHasParent = PlatformViewContainsChildView(child.View);
                
                base.AddChild(child);

                if (childHasParent)
                {
                    child.PostAddedToVisualTree();
                }
                // Tab positions and visibility are synced only while in the visual tree; outside
                // it only the base add runs.
                AddChildHtml(child);
            }
            else
            {
                base.AddChild(child);
            }
        }

        private void AddChildHtml(IViewElementViewModel child)
        {
            HtmlTabControlModel tabControlModel = Model as HtmlTabControlModel;
            // Example: a tab inserted at index 2 of five makes the tabs now at indexes 3 and 1
            // resend their tabPosition, since their neighbours changed.
            int changedIndex = ListHelper.IndexOf(tabControlModel.Tabs, child.Model);
            
            HtmlTabItemModel[] affectedModels = { null, null };

            // find the tabs the will be affected by an index change - this is the move case
            // tab after and tab before
            if (changedIndex + 1 < tabControlModel.Tabs.Count)
            {
                affectedModels[0] = tabControlModel.Tabs[changedIndex + 1] as HtmlTabItemModel;
            }

            if (changedIndex - 1 >= 0)
            {
                affectedModels[1] = tabControlModel.Tabs[changedIndex - 1] as HtmlTabItemModel;
            }

            // apply index setting to the two other models
            foreach (var childViewModel in ChildViewModels.OfType<HtmlTabItemViewModel>())
            {
                HtmlTabItemModel itemModel = childViewModel.Model as HtmlTabItemModel;
                if (itemModel != null)
                {
                    // Each affected tab sends its current index in the Tabs list, not its earlier
                    // one.
                    int tabIndex = tabControlModel.Tabs.IndexOf(itemModel);

                    if (affectedModels[0] == itemModel || affectedModels[1] == itemModel)
                    {
                        // A fresh JSON object carrying only tabPosition, so no other property of
                        // the tab item is resent.
                        var json = new JsonObject(new KeyValuePair<string, JsonValue>[] { });
                        json["tabPosition"] = JsonModelDataTypeSerializer.SerializeInt(tabIndex);
                        childViewModel.ConnectionHelper.UpdateProperty(json);
                    }
                }
            }

            // apply visibility setting to all tabs
            foreach (IViewElementViewModel childViewModel in ChildViewModels)
            {
                HtmlTabItemModel itemModel = childViewModel.Model as HtmlTabItemModel;
                int tabIndex = tabControlModel.Tabs.IndexOf(itemModel);
                // Every child starts collapsed, and only the one at SelectedIndex is shown, so the
                // new tab does not stay visible over the selected one.
                PlatformVisibility visibility = PlatformVisibility.Collapsed;

                if (tabIndex == tabControlModel.SelectedIndex)
                {
                    visibility = PlatformVisibility.Visible;
                }
                var childView = childViewModel.View;
                childView.Visibility = visibility;
            }
        }

        private void UpdateBoundsOnAllTabItems(SMRect newBounds)
        {
            foreach (var childViewModel in ChildViewModels.OfType<HtmlTabItemViewModel>())
            {
                // Every tab item gets the same bounds, so all item canvases share one offset and
                // size.
                childViewModel.UpdateCanvasBounds(newBounds);
            }
        }

        private void UpdateMinFlexibleHeightOnAllTabItems(float minHeight)
        {
            foreach (var childViewModel in ChildViewModels.OfType<HtmlTabItemViewModel>())
            {
                // The value passed in is already reduced by the strip inset and border, not the
                // raw minimum height of the control.
                childViewModel.UpdateCanvasMinFlexibleHeight(minHeight);
            }
        }

        #endregion View Hierarchy Operations

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // These three entries are removed from the configuration pane inherited from the
                // base tab control, so they are not offered for this control.
                context.Remove(TabControlCommands.ActiveColorCommandsGroup);
                context.Remove(TabControlCommands.InactiveColorCommandsGroup);
                context.Remove(TabControlCommands.ShowTabSelectorCommand);

                // The minimum flexible height editor appears only under flexible layout, where
                // ResizeDirections also limits resizing to vertical.
                if (Model.IsUsingFlexibleLayoutBehavior())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                    {
                        // The editor accepts single-precision values from 55 up to the stock
                        // maximum diagram height.
                        context.Add(
                            HtmlTabControlCommands.MinFlexibleHeightCommand.SetWeight(0.61),
                            new NumericTextBoxFactory(PFTypes.Single, Range.Create(
                                55f,
                                StockDiagramGeometries.MaximumSize.Height)));
                    }
                }
            }
        }

        public override ResizeDirections ResizeDirections
        {
            get
            {
                // Flexible layout allows vertical resizing only; otherwise the base class decides.
                if (this.Model.IsUsingFlexibleLayoutBehavior())
                    return ResizeDirections.Vertical;
                else
                    return base.ResizeDirections;
            }
        }

        private void OnSetProperty(PropertySymbol symbol, object value, IHtmlConnectionHelper connectionHelper)
        {
            string name = symbol.Name;
            switch (name)
            {
                case "SelectedIndex":
                    // A null value counts as index 0, so the first tab is shown.
                    int selectedIndex = (value != null) ? (int) value : 0;
                    HtmlTabControlModel tabControlModel = Model as HtmlTabControlModel;
                    foreach (IViewElementViewModel childViewModel in this.ChildViewModels)
                    {
                        HtmlTabItemModel itemModel = childViewModel.Model as HtmlTabItemModel;
                        // A child whose model is not in Tabs gets no matching index and stays
                        // collapsed unless the selected index matches it.
                        int tabIndex = tabControlModel.Tabs.IndexOf(itemModel);
                        PlatformVisibility visibility = PlatformVisibility.Collapsed;
                        if (tabIndex == selectedIndex)
                        {
                            visibility = PlatformVisibility.Visible;
                        }
                        var childView = childViewModel.View;
                        childView.Visibility = visibility;
                    }
                    break;

                case "TabStripPlacement":
                    TabStripPlacementPropertyChanged((Dock) value);
                    break;

                case "MinFlexibleHeight":
                    MinFlexibleHeightPropertyChanged((float)value);
                    break;
            }
        }

        private void TabStripPlacementPropertyChanged(Dock value)
        {
            // Stored first so later calculations that read TabStripPlacement see the new value.
            TabStripPlacement = value;
            // Bounds are worked out from the current Width and Height outside the transaction, and
            // the transaction only applies them to the tab items.
            SMRect bounds = CalculateTabItemCanvasBounds(value);
            TransactionManagerExtensions.TransactViewControlsSizeBehavior(this.Model.TransactionManager, "Update Canvas position and size", () =>
            {
                UpdateBoundsOnAllTabItems(bounds);
            });
        }

        private void MinFlexibleHeightPropertyChanged(float value)
        {
            // Worked with the control's current Width and the new minimum as height; with a Top
            // strip a minimum of 55 gives each tab item 55 - 23 - 2 = 30.
            SMSize newSize = new SMSize(Width, value);
            SMRect bounds = CalculateTabItemCanvasBounds(newSize);
            TransactionManagerExtensions.TransactViewControlsSizeBehavior(this.Model.TransactionManager, "Update Canvas minimum size", () =>
            {
                UpdateMinFlexibleHeightOnAllTabItems(bounds.Height);
            });
        }
    }
}
