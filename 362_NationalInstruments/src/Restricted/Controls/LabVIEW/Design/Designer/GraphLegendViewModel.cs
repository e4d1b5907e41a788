using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Class representing the viewmodel for graph legend
    /// </summary>
    public abstract class GraphLegendViewModel : PanelControlViewModel, IRunnableUIViewModel
    {
        private GraphBaseViewModel _graphModel;
        private DependencyPropertyListener _visibilityListener;

        /// <summary>
        /// Gets the  view to be used as the main view element for this viewmodel
        /// </summary>
        /// <returns></returns>
        protected abstract object CreateLegendView();

        /// <summary>
        /// Gets the legend items
        /// </summary>
        protected abstract IEnumerable<UIComponentViewModel> LegendItems { get; }

        /// <inheritdoc/>
        protected GraphLegendViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc/>
        public sealed override bool Moveable
        {
            get { return !((GraphFollowerModel)Model).Locked; }
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            var view = CreateLegendView();
            InitializeLegend(view);
            return view;
        }

        /// <inheritdoc />
        public override bool CanCustomize
        {
            get { return false; }
        }
        
        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case "Visible":
                    {
                        // A hidden legend is collapsed so it takes no layout space. The aggregate
                        // binding then folds this in with the graph's visibility.
                        var visibility = (bool)value ? Visibility.Visible : Visibility.Collapsed;
                        AttachedPartsManager.SetCurrentVisibility((DependencyObject)ProxiedElement, visibility);
                        break;
                    }
                // Ignored on purpose. The enabled state comes only from the graph through the
                // one-way IsEnabled binding.
                case "Enabled":
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// All other initializations of the view
        /// </summary>
        /// <param name="legend"></param>
        private void InitializeLegend(object legend)
        {
            var legendControl = legend as Control;

            // We need to monitor when the main ItemsControl used to create the legend
            // elements is generated. Once that happen, we can then calculate the ItemHeight
            legendControl.Loaded += LegendOnLoaded;

            // -----------------------------
            // Visibility
            // -----------------------------
            var currentVisibility = Model.Visible ? Visibility.Visible : Visibility.Collapsed;
            // Seeded from the model before the binding is made, so the aggregate converter starts
            // from the saved state.
            AttachedPartsManager.SetCurrentVisibility(legendControl, currentVisibility);

            var visibilityBindings = new MultiBinding();
            var visibilityBinding = new Binding(NationalInstruments.Core.LocalizationHelpers.NotLocalized("Visibility"))
                                    { Source = GraphModel.ProxiedElement };
            // RelativeSource.Self makes the binding read the attached property from the legend
            // control itself.
            var currentVisibilityBinding = new Binding { Path = new PropertyPath(AttachedPartsManager.CurrentVisibilityProperty), RelativeSource = RelativeSource.Self };

            visibilityBindings.Bindings.Add(visibilityBinding);
            visibilityBindings.Bindings.Add(currentVisibilityBinding);
            // Combines the graph's Visibility with this part's current visibility, so hiding the
            // graph also hides the legend.
            visibilityBindings.Converter = new NationalInstruments.PanelCommon.SourceModel.AggregateVisibilityConverter();

            // The legend's Visibility is the aggregate of the graph's Visibility
            // and the current visibility of the proxied element
            legendControl.SetBinding(UIElement.VisibilityProperty, visibilityBindings);

            // Once the proxied's visibility changes, we need to notify the model that the value has changed
            _visibilityListener = new DependencyPropertyListener(legendControl, AttachedPartsManager.CurrentVisibilityProperty);
            _visibilityListener.Changed += VisibilityListenerOnChanged;

            // -----------------------------
            // IsEnabled
            // -----------------------------
            var enabledBinding = new Binding
                                 {
                                     Mode = BindingMode.OneWay,
                                     Path = new PropertyPath(UIElement.IsEnabledProperty),
                                     Source = GraphModel.ProxiedElement
                                 };

            legendControl.SetBinding(UIElement.IsEnabledProperty, enabledBinding);
        }

        /// <summary>
        /// Gets the graph model
        /// </summary>
        protected GraphBaseViewModel GraphModel
        {
            get
            {
                // Cached once found. It stays null, and is looked up again on the next call, until
                // both the graph and the edit control exist.
                if (_graphModel != null)
                    return _graphModel;

                var graph = ((GraphFollowerModel)Model).Graph;

                if (graph != null && EditControl != null)
                    _graphModel = (GraphBaseViewModel)EditControl.FindOrCreateViewModelForModel(ParentViewModel, graph);
                return _graphModel;
            }
            set { _graphModel = value; }
        }

        /// <inheritdoc />
        public sealed override bool CanDelete => false;

        /// <inheritdoc />
        public sealed override bool CanCopy => false;

        /// <inheritdoc />
        public sealed override bool Reparentable => false;

        /// <inheritdoc />
        public override ResizeDirections ResizeDirections => ResizeDirections.Horizontal | ResizeDirections.Vertical;

        /// <inheritdoc />
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            var element = (FrameworkElement)runtimeVisual;
            // Keeps the visibility changed while running by writing the runtime visual's state
            // back to the model.
            Model.Visible = element.Visibility == Visibility.Visible;
        }

        /// <inheritdoc/>
        public sealed override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            context.AddConfigurationHeaderContent(ElementViewModel.IconCommand, null, PanelCommonCommands.HeaderTypeNameCommand);
        }

        /// <inheritdoc />
        public override ViewSizeMode ViewSizeMode => ViewSizeMode.Both;

        #region Mouse Handling

        private void LegendOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            System.Windows.Controls.ItemsControl itemsControl = VisualTreeWalker.FindVisualChild<System.Windows.Controls.ItemsControl>(sender as Control);
            if (itemsControl != null)
                itemsControl.ItemContainerGenerator.StatusChanged += ItemContainerGeneratorOnStatusChanged;
        }

        internal void CalculateAndSetLegendHeightFromFontChange(int numberOfItems)
        {
            var legendModel = (GraphLegendModel)Model;
            var legendControl = ProxiedElement as Control;

            // An ItemHeight of zero means no container has been measured yet, and the division
            // below would give an infinite row count.
            if (legendControl == null || legendModel.ItemHeight == 0.0)
            {
                return;
            }

            // The number of rows that fit at the current item height, taken before the re-measure
            // so the legend keeps showing as many rows as before. Example: height 100, border 10,
            // item height 20 gives floor(90 / 20) = 4.
            int numberOfDisplayedItems = (int)Math.Floor((Model.Height - legendModel.LegendBorderHeight) / legendModel.ItemHeight);

            // Making sure we get an accurate DesiredSize by Measure()
            // Set these to 0 otherwise they will wnd up affecting the final legendControl's size
            legendControl.MinHeight = 0;
            legendControl.MinWidth = 0;

            // Set height/width to auto so that Measure() will calculate DesiredSize for both height and width
            legendControl.Height = double.NaN;
            legendControl.Width = double.NaN;

            // In case it's collapsed the legend's MinwWidth and MinHeight will not be taken
            // into account and the Width and Height will not reflect the values of DesiredSize
            var visibility = AttachedPartsManager.GetCurrentVisibility(legendControl);
            // A collapsed element measures to zero. Hidden still takes part in layout, so it is
            // switched for the measure and restored right after.
            if (visibility == Visibility.Collapsed)
            {
                AttachedPartsManager.SetCurrentVisibility(legendControl, Visibility.Hidden);
            }

            // Force the Measure() to be perfomed on the legendControl, now that its height and width are Auto
            legendControl.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            Size newSize = legendControl.DesiredSize;

            // Puts back the collapsed state only if it was changed above, so a visible or hidden
            // legend is left as it was.
            if (visibility == Visibility.Collapsed)
            {
                AttachedPartsManager.SetCurrentVisibility(legendControl, visibility);
            }

            // Per-item height under the new font, assuming every item has the same height.
            // Example: desired height 130, border 10, 6 items gives 20. A numberOfItems of 0 makes
            // this infinite.
            var itemHeight = (newSize.Height - legendModel.LegendBorderHeight) / numberOfItems;
            // Rebuilds the height for the same displayed row count at the new item height.
            // Example: 20 * 4 + 10 = 90.
            var actualNewHeight = itemHeight * numberOfDisplayedItems + legendModel.LegendBorderHeight;

            // All three model values change in one transaction, so they are applied and undone
            // together.
            TransactionManager.TransactViewControlsSizeBehavior("Change itemHeight, height and width", () =>
            {
                legendModel.UpdateLegendHeightFromFontChange(actualNewHeight, itemHeight);
                legendModel.Width = (float)newSize.Width;
                legendModel.MinWidth = (float)newSize.Width;
            });
        }

        private void ItemContainerGeneratorOnStatusChanged(object sender, EventArgs eventArgs)
        {
            var generator = (ItemContainerGenerator)sender;

            // Only the first container is read once generation is done, so every legend item is
            // taken to have that height.
            if (generator.Status == GeneratorStatus.ContainersGenerated)
            {
                var child = generator.ContainerFromIndex(0) as FrameworkElement;
                if (child != null)
                {
                    // The transaction manager can be null once the model is gone. In that case the
                    // measured height is silently dropped.
                    Model.TransactionManager?.TransactTopLevel("Set legend model ItemHeight property", TransactionPurpose.NonUser,
                        () => { ((GraphLegendModel)Model).ItemHeight = child.ActualHeight; });
                }
            }
        }
        #endregion

        #region Handle Visibility Listener

        private void VisibilityListenerOnChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            //In case of dragging the model could be deleted
            if (Model?.TransactionManager == null)
                return;

            // Reads the attached current visibility of this part, not the effective Visibility,
            // which also folds in the graph.
            bool visible = AttachedPartsManager.GetCurrentVisibility((Control)ProxiedElement) == Visibility.Visible;
            // Skipping equal values avoids an extra undo entry and a loop back through
            // SetProperty("Visible").
            if (Model.Visible == visible)
                return;

            Model.TransactionManager.TransactTopLevel("toggling legend visibility", TransactionPurpose.User, () =>
                {
                    Model.Visible = visible;
                });
        }
        #endregion

        #region Controls' mouse handling

        /// <remarks>
        /// TryHookUpItemViewModelToViewOnMouseMove issues a hit test on the legend viewmodel if the view that is found
        /// from the mouse position is not viable (or not found at all), it will then attempt to hit test at the mouse position,
        /// and find the TContainerType within the renderer visual hit and get the item that is being wrapped by TContainerType,
        /// This is used mostly by PlotLegendViewModel and ScaleLegendViewModel, where the items are template controls.
        /// The TContainerType will be for example MultiLinePlotLabel and ScaleLabel which is the wrapper for the
        /// visuals MultiColumnPlotLabel and ScaleLabel.
        /// The getItem parameter is an optional parameter that is provided if that is not the data context of the visual.
        /// </remarks>
        /// <typeparam name="TItemModelType"></typeparam>
        /// <typeparam name="TItemType"></typeparam>
        /// <typeparam name="TContainerType"></typeparam>
        /// <param name="mouseEventArgs"></param>
        /// <param name="target"></param>
        /// <param name="getItem"></param>
        /// <returns></returns>
        protected bool TryHookUpItemViewModelToViewOnMouseMove<TItemModelType, TItemType, TContainerType>(
            MouseEventArgs mouseEventArgs,
            Control target = null,
            Func<TContainerType, TItemType> getItem = null)
            where TItemType : DependencyObject
            where TContainerType : FrameworkElement
        {
            var control = target ?? ProxiedElement as Control;
            if (control == null)
            {
                return false;
            }
            
            var currentHitTest = (EditControl).GetCurrentHitTest(new UIPosition(control, mouseEventArgs));
            // If the hit test already found the item view model type, there is nothing to hook up
            // and the move counts as handled.
            if (!(currentHitTest.ClosestSelectable is TItemModelType))
            {
                // If we are over the legend model and the found selectable view model type is not TItemModelType
                // and we found a viable item within the renderer visual hit, then just go ahead and hook the viewmodel of
                // the item to the view found provided that it is part of GraphLegendItems
                FrameworkElement hit = null;
                // Takes the first FrameworkElement hit and stops, skipping visuals that are not
                // framework elements.
                HitTestResultCallback filterCallback = hitTestResult =>
                {
                    hit = hitTestResult.VisualHit as FrameworkElement;
                    if (hit == null)
                    {
                        return HitTestResultBehavior.Continue;
                    }

                    return HitTestResultBehavior.Stop;
                };

                Point hitPoint = mouseEventArgs.MouseDevice.GetPosition(control);
                VisualTreeHelper.HitTest(control, null, filterCallback, new PointHitTestParameters(hitPoint));
                var container = GetItemVisualInLegend<TContainerType>(hit);
                // getItem, when given, replaces the DataContext lookup for containers whose item
                // is not their data context.
                var item = getItem?.Invoke(container) ?? container?.DataContext as TItemType;
                if (item != null)
                {
                    HookUpItemViewModelToView(item, container);
                    return true;
                }

                return false;
            }

            return true;
        }

        private static TContainerType GetItemVisualInLegend<TContainerType>(FrameworkElement child)
            where TContainerType : FrameworkElement
        {
            if (child == null)
            {
                return null;
            }

            // Walks up the visual tree. It returns null once it passes the root, where GetParent
            // gives null.
            var parent = (FrameworkElement)VisualTreeHelper.GetParent(child);
            var container = child as TContainerType;
            // A match directly under an ItemsPresenter is the inner item visual, not the wrapping
            // container, so the walk goes on upward.
            if (container == null || parent is ItemsPresenter)
            {
                // We use ItemsPresenter as breakpoint as we are expecting a visual tree presented like
                // - TContainerType
                //     - ItemsPresenter
                //         - Visual of legend item e.g. ScalePlotLabel
                return GetItemVisualInLegend<TContainerType>(parent);
            }

            return container;
        }

        private void HookUpItemViewModelToView<TItemType>(TItemType item, FrameworkElement itemVisual)
        {
            // Matches on reference equality between the item and each view model's proxied
            // element.
            var itemViewModel = LegendItems.FirstOrDefault(p => p.ProxiedElement == (object)item);
            if (itemViewModel != null && itemViewModel.View != null)
            {
                // Make sure we bind to the TContainer and not to the MultiLinePlotLabel itself
                NationalInstruments.Core.ViewModelBase.SetViewModel(itemViewModel.View, null);
            }

            itemViewModel?.BindToView(itemVisual);
        }
        #endregion

        #region Context menus

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // Control state is removed because Enabled is ignored here and follows the graph.
                context.Remove(VisualViewModel.ControlStateCommand);
            }
        }
        #endregion

        /// <inheritdoc />
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);

            if (View != null && EditControl != null)
            {
                // Needs the edit panel, so it is applied only when both a view and an edit control
                // are present.
                ControlFocusBehavior.SetIsAttachedControlFocusBehavior((Control)ProxiedElement, EditControl.EditPanel);
            }
        }
    }
}
