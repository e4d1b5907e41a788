/*
 * Design-time view model for the tab control. It creates the LVTabControl view and copies model
 * property changes onto it in SetProperty. It also sends tab clicks back to the model inside a
 * transaction. After each atomic action it resets the view's selected index from the model, so
 * both selection paths meet at the model's SelectedIndex. A size behavior created with the visual
 * computes model bounds from the view, keeping the edge opposite the tab strip in place. When the
 * tab strip placement changes, every tab item's canvas is moved to follow the selected content. It
 * also builds the configuration-pane commands, tracks the resize direction during adorner drags,
 * and refuses reparenting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Design viewmodel for LVTabControl.
    /// </summary>
    public class LVTabControlViewModel : PanelLayoutControlViewModel, IViewElementParentView, IConstrainToBento, IControlEditInitialize
    {
        /// <summary>
        /// Set from the ResizeControl when a drag starts and reset to None when it completes, so it
        /// is not None only while an adorner drag is in progress.
        /// </summary>
        private ResizeDirections _resizeDirection;
        /// <summary>
        /// Created in CreateVisualControl and null before then; SetProperty checks for null and
        /// switches its ViewSizeMode between CustomBounds and Fixed.
        /// </summary>
        private ViewControlsSizeBehavior _sizeBehavior;

        /// <inheritdoc />
        public override object CreateView()
        {
            var tabControl = new LVTabControl();

            SelectionToolViewModel.SetSelectionPaddingThickness(tabControl, 15d);

            // This handler is the only route shown by which a tab click in the view reaches the
            // model's SelectedIndex.
            tabControl.SelectionChanged += OnTabControlSelectionChanged;

            return tabControl;
        }

        /// <inheritdoc />
        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            // The base handler runs first; the resync below is skipped unless both the view and
            // the element are the tab control types.
            base.HandleAtomicActionComplete(sender, args);

            // Check the model to see if we still need to update things.
            LVTabControl tabControl = ProxiedElement as LVTabControl;
            LVTabControlModel tabControlModel = Element as LVTabControlModel;
            if (tabControl == null || tabControlModel == null)
                return;

            var tabControlSelectedIndex = tabControl.SelectedIndex;
            var modelSelectedIndex = tabControlModel.SelectedIndex;
            // The model wins. Setting the view's index raises SelectionChanged again, but the
            // indices are then equal, so OnTabControlSelectionChanged writes nothing back and no
            // loop forms.
            if (tabControlSelectedIndex != modelSelectedIndex)
                tabControl.SelectedIndex = tabControlModel.SelectedIndex;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            var visual = base.CreateVisualControl(parent);

            // The calculator and the CustomBounds mode are set before Start, so the behavior takes
            // its bounds from UpdateModelBoundsFromView from the first update on.
            _sizeBehavior = new ViewControlsSizeBehavior(visual);
            _sizeBehavior.CustomBoundsCalculator = UpdateModelBoundsFromView;
            _sizeBehavior.ViewSizeMode = ViewSizeMode.CustomBounds;
            _sizeBehavior.Start();

            return visual;
        }

        /// <summary>
        /// Returns the element's bounds with width and height taken from the view, shifting the
        /// origin so the edge opposite a Top or Left strip stays put. If ProxiedElement is not an
        /// LVTabControl, the bounds come back unchanged.
        /// </summary>
        private SMRect UpdateModelBoundsFromView(IViewElementViewModel viewModel)
        {
            Verifier.VerifyArgumentIsNotNull(viewModel, nameof(viewModel));
            PlatformVisual view = viewModel.View;

            if (view == null)
                throw new InvalidOperationException("view");

            //It's incorrect for this method to MODIFY the model, so instead lets copy
            //the original and then update the copy, which we'll return.
            IViewElement viewElement = viewModel.Element as IViewElement;
            // The argument's element must be an IViewElement; the returned rectangle starts from
            // its Bounds.
            Verifier.VerifyValueIsNotNull(viewElement, "viewElement");
            SMRect modelBounds = viewElement.Bounds;

            // The placement is read from this view model's own proxied control, not from the view
            // model passed in.
            LVTabControl tabControl = ProxiedElement as LVTabControl;


            if (tabControl != null)
            {
                // For tab placements on right or bottom, left and top remains the same after run as the element size changes
                if (tabControl.TabStripPlacement == Dock.Top)
                {
                    // Example: Top 100, Height 200, view height 230 gives Y = 100 - 30 = 70, so
                    // the bottom edge stays at 300 and growth goes upward.
                    modelBounds.Y = viewElement.Top - (view.Height - viewElement.Height);
                }
                else if (tabControl.TabStripPlacement == Dock.Left)
                {
                    // Same rule on the horizontal axis: the right edge stays fixed. Right and
                    // Bottom placements keep X and Y, so those controls grow right or down.
                    modelBounds.X = viewElement.Left - (view.Width - viewElement.Width);
                }

                modelBounds.Width = view.Width;
                modelBounds.Height = view.Height;
            }

            return modelBounds;
        }

        private void OnTabControlSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            // The indices are compared rather than the event args being read, so a bubbled
            // SelectionChanged from a nested selector changes nothing unless the tab index really
            // differs.
            LVTabControl tabControl = sender as LVTabControl;
            LVTabControlModel tabControlModel = Model as LVTabControlModel;
            if (tabControlModel != null && tabControl.SelectedIndex != tabControlModel.SelectedIndex)
            {
                BeginTransactionState beginTransactionState = tabControlModel.TransactionManager.ShouldBeginTransaction();
                // NotAllowed drops the change entirely, so the view can show a tab the model does
                // not record until the next resync.
                if (beginTransactionState == BeginTransactionState.NotAllowed)
                {
                    return;
                }

                IActiveTransaction activeTransaction = null;

                // Only these two states open a transaction. Any other allowed state writes the
                // model with no transaction, and the using block accepts the null.
                if (beginTransactionState == BeginTransactionState.Allowed || beginTransactionState == BeginTransactionState.AllowedAndDestinationDirty)
                {
                    // Uses an interactive transaction while an interactive owner exists, and a run
                    // transaction otherwise.
                    var transactionPurpose = ((TransactionManager.InteractiveTransactionOwner != null) ? TransactionPurpose.Interactive : TransactionPurpose.Run);
                    activeTransaction = tabControlModel.TransactionManager.BeginTransaction("Update value", transactionPurpose);
                }

                using (activeTransaction)
                {
                    tabControlModel.SelectedIndex = tabControl.SelectedIndex;

                    // Without a transaction there is nothing to commit; the direct write to the
                    // model stands.
                    if (activeTransaction == null)
                        return;

                    activeTransaction.Commit();
                }
            }
        }

        /// <inheritdoc />
        protected override IList VisualChildrenList
        {
            get
            {
                // Returns null until the view exists; after that it returns the tab control's live
                // Items collection.
                if (ProxiedElement == null)
                    return null;
                var tabControl = (LVTabControl)ProxiedElement;
                return tabControl.Items;
            }
        }

        /// <inheritdoc />
        public override IViewElement ActiveSubContainer
        {
            get
            {
                LVTabControlModel tabControlModel = (LVTabControlModel)Model;
                // Counts only LVTabItemModel components and takes the one at the model's
                // SelectedIndex. ElementAt throws if the index is past the last tab. Returns that
                // tab's first child, or null if the tab is empty.
                return tabControlModel.Components.OfType<LVTabItemModel>().ElementAt(tabControlModel.SelectedIndex).Children.FirstOrDefault();
            }
        }

        /// <inheritdoc />
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);

            if (name == LVTabControlPropertySymbols.TabStripPlacement.Name)
            {
                LVTabControl tabControl = ProxiedElement as LVTabControl;

                // This method has to come after the super class call so that the dimensions of the control are updated.
                if (tabControl.SelectedContent is FrameworkElement selectedContent && tabControl.IsLoaded)
                {
                    // The top-left corner of the selected content in the tab control's coordinates
                    // is the point every tab item's canvas should move to.
                    var contentPosition = (SMPoint)selectedContent.TransformToAncestor(tabControl).Transform(new Point());
                    // A transaction is opened only when at least one tab item is out of place,
                    // which avoids an empty undo step.
                    if (CheckPositionsOnAllTabItems(contentPosition))
                    {
                        Model.TransactionManager.TransactViewControlsSizeBehavior("Update Canvas position", () => UpdatePositionsOnAllTabItems(contentPosition));
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any tab item reports that its canvas is not at the new position,
        /// meaning an update is needed. With no tab items it returns false.
        /// </summary>
        internal bool CheckPositionsOnAllTabItems(SMPoint newPosition)
        {
            foreach (var tabItemViewModel in ChildViewModels.OfType<LVTabItemViewModel>())
            {
                // This check can only be done once PanelLayoutControlViewModel.VerifyIntegrityWithView is called on all its children
                // to update their Presenter Actual{Width, Height} fields.
                if (!tabItemViewModel.CheckCanvasPosition(newPosition))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves every tab item's canvas to the same point; NotifyPropertyChanged calls it inside a
        /// size-behavior transaction.
        /// </summary>
        internal void UpdatePositionsOnAllTabItems(SMPoint newPosition)
        {
            foreach (var tabItemViewModel in ChildViewModels.OfType<LVTabItemViewModel>())
            {
                tabItemViewModel.UpdateCanvasPosition(newPosition);
            }
        }

        /// <summary>
        /// Updates the canvas size of all tab items.
        /// </summary>
        /// <param name="newSize">The new size.</param>
        public void UpdateSizesOnAllTabItems(SMSize newSize)
        {
            // Applies one size to every LVTabItemViewModel child; other child view models are
            // skipped.
            foreach (var tabItemViewModel in ChildViewModels.OfType<LVTabItemViewModel>())
            {
                tabItemViewModel.UpdateCanvasSize(newSize);
            }
        }

        /// <inheritdoc />
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            LVTabControlModel tabControlModel = (LVTabControlModel)Model;
            // Copies the tab that was active when the run ended from the runtime visual into the
            // model. The cast throws if Model is not an LVTabControlModel.
            tabControlModel.ActiveTab = RuntimeAttachedProperties.GetActiveTab(runtimeVisual);
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // The Visual Style color groups are added only while this feature toggle is on.
                if (NationalInstruments.FeatureToggles.ControlsDesignFeatureToggles.AreTabControlColorCommandsEnabled)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {
                        AddTabControlColorCommands(context);
                    }
                }

                // The tab items editor is offered only when exactly one element is selected.
                if (context.Selection.HasExactly(1))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.DataItemsGroupCommand.SetLabelTitle(LocalizedStrings.TabItemsGroupName)))
                    {
                        context.Add(TabControlCommands.EditTabItemsCommand, TabItemsEditorVisualFactory.ForConfigurationPane);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(TabControlCommands.ShowTabSelectorCommand);

                    // The four placement commands are shown as choices in one combo box.
                    using (context.AddGroup(TabControlCommands.SelectTabPlacementCommand, ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(TabControlCommands.SetTabPlacementTopCommand);
                        context.Add(TabControlCommands.SetTabPlacementLeftCommand);
                        context.Add(TabControlCommands.SetTabPlacementBottomCommand);
                        context.Add(TabControlCommands.SetTabPlacementRightCommand);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // Removes the control/indicator command that base.CreateCommandContent may
                    // have put in the Behavior group.
                    context.Remove(ControlIndicatorCommands.ControlIndicatorCommand);
                }
            }
        }

        //**************************
        //Color
        //*******************
        private static void AddTabControlColorCommands(ICommandPresentationContext context)
        {
            // One factory instance is shared by both color groups. It creates labels and two
            // auto-width columns, so fill and foreground appear side by side in each group.
            var tabControlColorCommandColumnLayoutFactory = new NColumnLayoutFactory()
            {
                CreateLabel = true,
                ColumnDefinitions = new[]
           {
                 new ColumnDefinition{ Width = GridLength.Auto },
                 new ColumnDefinition{ Width = GridLength.Auto },
            }
            };
            // The separator is tied to the active color group and comes before both groups.
            context.Add(CommandHelpers.CreateAdjacentSeparator(TabControlCommands.ActiveColorCommandsGroup, false));
            using (context.AddGroup(TabControlCommands.ActiveColorCommandsGroup, tabControlColorCommandColumnLayoutFactory))
            {
                // Fills use the full color box; foregrounds use the color-only box.
                context.Add(TabControlCommands.ActiveFillCommand, ColorBoxFactory.ForConfigurationPane);
                context.Add(TabControlCommands.ActiveForegroundCommand, ColorBoxFactory.ForColorOnlyConfigurationPane);
            }

            using (context.AddGroup(TabControlCommands.InactiveColorCommandsGroup, tabControlColorCommandColumnLayoutFactory))
            {
                context.Add(TabControlCommands.InactiveFillCommand, ColorBoxFactory.ForConfigurationPane);
                context.Add(TabControlCommands.InactiveForegroundCommand, ColorBoxFactory.ForColorOnlyConfigurationPane);
            }
        }

        /// <inheritdoc />
        public bool WantsAutoFill => true;

        /// <inheritdoc />
        public bool IsAutoFilled { get; set; }

        /// <inheritdoc />
        public override bool Resizable
        {
            get
            {
                // An auto-filled control reports that it cannot be resized, whatever the base
                // says.
                if (IsAutoFilled)
                {
                    return false;
                }
                return base.Resizable;
            }
        }

        /// <inheritdoc />
        public ResizeDirections ResizeDirection => _resizeDirection;

        /// <inheritdoc />
        public override ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            // Each adorner gets a new ResizeControl whose drag events keep _resizeDirection up to
            // date.
            ResizeAdornerOptions options = GetResizeAdornerOptions(softSelect);
            var resizeControl = new ResizeControl(options);
            resizeControl.DragStarted += ResizeControlDragStarted;
            resizeControl.DragCompleted += ResizeControlDragCompleted;
            return new ResizeAdorner(View, EditControl, options, resizeControl);
        }

        private void ResizeControlDragCompleted(object sender, DragCompletedEventArgs e)
        {
            _resizeDirection = ResizeDirections.None;
        }

        private void ResizeControlDragStarted(object sender, DragStartedEventArgs e)
        {
            ResizeControl resizeControl = sender as ResizeControl;
            // Records the handle's direction at drag start; the cast assumes the sender is a
            // ResizeControl.
            _resizeDirection = resizeControl.ResizeDirection;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LVTabControlViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public LVTabControlViewModel(Element model)
            : base(model)
        { }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(LVTabControlViewModel), "Resources/FrontPanel/NeutralTabControl");

        /// <inheritdoc />
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Every reparenting request is refused, whatever the infos hold, so elements cannot be
            // dragged into the tab control this way.
            return false;
        }

        /// <inheritdoc />
        public override bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Likewise, children cannot be dragged out through reparenting.
            return false;
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            var control = ProxiedElement as LVTabControl;

            // Restore ViewSizeMode to be bounds in case it was changed for tab selector visibility.
            if (_sizeBehavior != null)
            {
                // Every property set first returns the mode to CustomBounds. Only the
                // TabSelectorVisibility case switches it to Fixed, so Fixed lasts until the next
                // property set.
                _sizeBehavior.ViewSizeMode = ViewSizeMode.CustomBounds;
            }

            switch (identifier.Name)
            {
                case nameof(LVTabControlPropertySymbols.TabStripPlacement):
                    control.TabStripPlacement = ((Dock)value);
                    // The layout is forced before the notification, so NotifyPropertyChanged
                    // measures the content with the new placement.
                    control.UpdateLayout();
                    NotifyPropertyChanged(LVTabControlPropertySymbols.TabStripPlacement.Name);
                    break;
                case nameof(LVTabControlPropertySymbols.SelectedIndex):
                    // Null becomes 0 and negatives are clamped to 0, so -1 (no selection) shows
                    // the first tab.
                    int selectedIndex = value == null ? default(int) : (int)value;
                    selectedIndex = selectedIndex < 0 ? 0 : selectedIndex;
                    control.SelectedIndex = selectedIndex;
                    break;
                case nameof(LVTabControlPropertySymbols.Foreground):
                    // Only an SMColor produces a brush; any other value clears the foreground.
                    SMBrush foreground = value is SMColor smColor ? new SMSolidColorBrush(smColor) : null;
                    control.Foreground = foreground?.AsBrush;
                    break;
                case nameof(LVTabControlPropertySymbols.InactiveForeground):
                // Both the InactiveForeground symbol and the literal name "HeaderForeground" set
                // the header foreground.
                case "HeaderForeground":
                    SMBrush headerForeground = value is SMColor headerColor ? new SMSolidColorBrush(headerColor) : null;
                    control.HeaderForeground = headerForeground?.AsBrush;
                    break;
                case nameof(LVTabControlPropertySymbols.Opacity):
                    // The value must be a boxed float; unboxing any other type throws.
                    control.Opacity = (float)value;
                    break;
                case nameof(LVTabControlPropertySymbols.Background):
                    var backgroundBrush = value as SMBrush;

                    control.Background = backgroundBrush?.AsBrush;

                    // The same brush, including null, also updates the local theme color and its
                    // related brushes, so theme-derived parts follow the background.
                    NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(control, "brush04", backgroundBrush?.AsBrush);
                    break;
                case nameof(LVTabControlPropertySymbols.BorderThickness):
                    // The value is unboxed as SMThickness and then converted to a WPF Thickness.
                    control.BorderThickness = (Thickness)((SMThickness)value);
                    break;
                case nameof(LVTabControlPropertySymbols.BorderBrush):
                    SMBrush borderBrush = value as SMBrush;
                    control.BorderBrush = borderBrush?.AsBrush;
                    break;
                case nameof(LVTabControlPropertySymbols.TabSelectorVisibility):
                    // We need this so that when TabSelectorVisibility is collapsed, the values for geometry that we set are not in effective and panel stretches out to the full panel width.
                    // View size mode is changed to ignore setting new values for height and width when controlmodel.tabselectorvisibility is set. This will fail when the panel is loaded for the first
                    // time as bounds are not yet populated for height and width.
                    if (_sizeBehavior != null)
                    {
                        // In Fixed mode the size behavior stops writing bounds, so a collapsed
                        // selector lets the panel stretch instead of keeping the old geometry.
                        _sizeBehavior.ViewSizeMode = ViewSizeMode.Fixed;
                        var tabControlModel = (LVTabControlModel)Model;
                        // Set height/width to auto only if tabSelector is visible.
                        if (tabControlModel.TabStripPlacement == Dock.Bottom || tabControlModel.TabStripPlacement == Dock.Top)
                        {
                            // NaN means Auto in WPF. Top and Bottom placements free the height and
                            // the others free the width, based on the model's placement rather
                            // than the control's.
                            View.AsFrameworkElement.Height = Double.NaN;
                        }
                        else
                        {
                            View.AsFrameworkElement.Width = Double.NaN;
                        }
                        control.TabSelectorVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
                    }
                    else
                    {
                        // Before the visual and size behavior exist, only the visibility is set.
                        control.TabSelectorVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
                    }
                    break;
                case nameof(LVTabControlPropertySymbols.ControlDesignInfo):
                    // The palette update is started and not awaited, so SetProperty returns before
                    // it finishes.
                    AsyncHelpers.IgnoreAwait(ControlColorTable.SetThemeColorPaletteAsync(control, (ControlDesignPair)value, Model, Host));
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override bool FavorChildSelection => false;

        /// <inheritdoc />
        protected override bool HasVisualChild(PlatformVisual visualChild)
        {
            var tabItem = visualChild.AsType<LVTabItem>();
            var tabControl = ProxiedElement as LVTabControl;
            // Only an LVTabItem that is already in the control's Items counts as a visual child.
            return tabItem != null && tabControl != null && tabControl.Items.Contains(tabItem);
        }

        #region IViewElementParentView Members

        /// <summary>
        /// The parent-view children are the same ChildViewModels collection used elsewhere in this
        /// class.
        /// </summary>
        IEnumerable<IViewElementViewModel> IViewElementParentView.Children => this.ChildViewModels;

        /// <summary>
        /// Nothing is needed here for tab items.
        /// </summary>
        void IViewElementParentView.EnsureVisual(IViewElementViewModel child)
        {
        }

        /// <summary>
        /// Child bound changes are not tracked here.
        /// </summary>
        void IViewElementParentView.ChildBoundsUpdated(IViewElementViewModel child)
        {
        }
        #endregion // IViewElementParentView Members

        /// <inheritdoc/>
        public override void AddChild(IViewElementViewModel child)
        {
            base.AddChild(child);
            LVTabItemViewModel childTabItemViewModel = child as LVTabItemViewModel;

            if (childTabItemViewModel != null)
            {
                // Each tab item view model is registered on its own notification manager as an
                // observer of this control's Model; other child types are only added.
                childTabItemViewModel.NotificationManager.AddObserver(Model, childTabItemViewModel);
            }
        }
    }
}
