/*
 * A tree view item for the data pane that builds its child containers as further
 * DataTreeViewItems. It binds IsSelected, IsExpanded and Visibility to the item's data context,
 * and it forwards unselect and double-click to the DataPaneItemView found in its visual tree.
 * Initialize must run after construction, as GetContainerForItemOverride does, because it sets up
 * the bindings, the handlers and the click timer that the mouse overrides dereference. IsPressed
 * is set on mouse down and cleared by that timer after mouse up or mouse leave. OnApplyTemplate
 * indents each nested expander relative to its parent's expander.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;
using Binding = System.Windows.Data.Binding;
using InvertedBooleanToVisibilityConverter = NationalInstruments.Controls.InvertedBooleanToVisibilityConverter;
using ToggleButton = System.Windows.Controls.Primitives.ToggleButton;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Represents an item within a data tree view.
    /// </summary>
    public class DataTreeViewItem : TreeViewItem
    {
        /// <summary>
        /// Extra left margin added at each nesting level on top of the parent's expander margin. If
        /// the parent's expander has a left margin of 8 and the child's template gives 0, the child
        /// gets 0 + 8 + 8 = 16, so the indent grows with depth.
        /// </summary>
        private const double DeltaMargin = 8;
        /// <summary>
        /// Delay, in milliseconds, that the click timer waits before clearing IsPressed.
        /// </summary>
        private const double MilisecondsBeforeClickReset = 200;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTreeViewItem"/> class.
        /// </summary>
        public DataTreeViewItem()
        { }

        /// <summary>
        /// Created only in Initialize, so Initialize must run before any mouse input reaches the
        /// item.
        /// </summary>
        private PlatformDispatcherTimer? _onClickTimer;

        /// <summary>
        /// Dependency property for <see cref="IsPressed"/>.
        /// </summary>
        public static readonly DependencyProperty IsPressedProperty =
            DependencyProperty.Register("IsPressed", typeof(bool), typeof(DataTreeViewItem), new UIPropertyMetadata(false));

        // Improve performance a bit
        private DataPaneItemView? _dataPaneItemViewBase;
        private DataPaneItemView? DataPaneItemViewBase
        {
            get
            {
                // The visual child is searched for once and then cached. A null result is not
                // cached, so the search repeats until the template has produced the view.
                if (_dataPaneItemViewBase is null)
                {
                    _dataPaneItemViewBase = VisualTreeWalker.FindVisualChild<DataPaneItemView>(this);
                }
                return _dataPaneItemViewBase;
            }
        }

        internal DataPaneItemView? DataPaneItemView => DataPaneItemViewBase;

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template part named Expander is cast directly to ToggleButton, so a part of
            // another type throws here.
            ExpanderButton = (ToggleButton)GetTemplateChild("Expander");

            // Top-level items, whose container is not a DataTreeViewItem, keep the margin from
            // their template.
            if (ParentDataTreeViewItem != null)
            {
                double calculatedMarginLeft = ExpanderButton.Margin.Left +
                                              ParentDataTreeViewItem.ExpanderButton.Margin.Left +
                                              DeltaMargin;

                ExpanderButton.Margin = new Thickness(calculatedMarginLeft,
                                                      ExpanderButton.Margin.Top,
                                                      ExpanderButton.Margin.Right,
                                                      ExpanderButton.Margin.Bottom);
            }
        }

        internal void Initialize()
        {
            SetBindings();
            AddHandlers();

            // Calls ResetIsPressed at background priority after the delay. The timer is started
            // from OnMouseUp or OnMouseLeave and stopped again in ResetIsPressed.
            _onClickTimer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(MilisecondsBeforeClickReset),
                Dispatcher,
                PlatformDispatcherPriority.Background,
                ResetIsPressed);
        }

        private void SetBindings()
        {
            BindIsSelected();
            BindIsExpanded();
            BindVisibility();
        }

        /// <summary>
        /// Gets or sets the expand toggle button.
        /// </summary>
        internal ToggleButton ExpanderButton { get; set; } = default!;

        /// <summary>
        /// Gets or sets whether the item is pressed.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool IsPressed
        {
            get => (bool)GetValue(IsPressedProperty);
            set => SetValue(IsPressedProperty, value);
        }

        /// <summary>
        /// Creates a container for an item.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            DataTreeViewItem treeViewItem = new DataTreeViewItem();
            treeViewItem.Initialize();
            return treeViewItem;
        }

        /// <summary>
        /// Prepares the item's container.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            var dataTemplate = this.ItemTemplate;
            base.PrepareContainerForItemOverride(element, item);
        }

        private DataTreeViewItem? ParentDataTreeViewItem => ItemsControlFromItemContainer(this) as DataTreeViewItem;

        private void AddHandlers()
        {
            Selected += OnSelected;
            Unselected += OnUnselected;
            MouseDoubleClick += OnDoubleClick;
        }

        private void BindIsSelected()
        {
            // The binding path is resolved against the data context, not this item, so selection
            // flows both ways between the tree and the data item.
            SetBinding(IsSelectedProperty, new Binding(nameof(IsSelected)) { Mode = BindingMode.TwoWay });
        }

        private void BindIsExpanded()
        {
            SetBinding(IsExpandedProperty, new Binding(nameof(IsExpanded)) { Mode = BindingMode.TwoWay });
        }

        private void BindVisibility()
        {
            // Shows the item when the data context's Hidden value is false and collapses or hides
            // it when that value is true, through the inverted converter.
            Binding binding = new Binding("Hidden")
            {
                Mode = BindingMode.OneWay,
                Converter = new InvertedBooleanToVisibilityConverter()
            };
            SetBinding(VisibilityProperty, binding);
        }

        private void OnSelected(object sender, RoutedEventArgs e)
        {
            // Base class will handle selected scenarios.
        }

        private void OnUnselected(object sender, RoutedEventArgs e)
        {
            // The event is only marked handled when a view is found; otherwise Unselected keeps
            // routing. The async unselect is started without being awaited.
            if (DataPaneItemViewBase != null)
            {
                AsyncHelpers.IgnoreAwait(DataPaneItemViewBase.OnUnselectedAsync());
                e.Handled = true;
            }
        }

        internal void OnDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The double-click reaches the view only when this item is selected.
            if (IsSelected && DataPaneItemView != null)
            {
                DataPaneItemView.HandleDoubleClick(sender, e);
            }

            // For items that override the default double click, the event is consumed whether or
            // not the item was selected, so it goes no further.
            if (DataPaneItemView != null && DataPaneItemView.AssociatedDataItem.OverridesDefaultDoubleClick)
            {
                e.Handled = true;
            }
        }

        [ExcludeFromCodeCoverage]
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            // While a reset is pending, a new press does not set IsPressed again.
            if (!_onClickTimer!.IsEnabled)
            {
                IsPressed = true;
            }

            // Prevent the control from scrolling while the middle mouse btn is pressed. Due to multiple scrollviewer in DP Controls
            if (e.ChangedButton == MouseButton.Middle)
            {
                e.Handled = true;
            }

            // A ClickCount above 2 means a third or later rapid click; items that override double
            // click consume these clicks as well.
            if (DataPaneItemView != null && DataPaneItemView.AssociatedDataItem.OverridesDefaultDoubleClick && e.ClickCount > 2)
            {
                e.Handled = true;
            }
        }

        [ExcludeFromCodeCoverage]
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            // The timer is only started when no reset is pending, so repeated releases do not
            // restart the delay.
            if (!_onClickTimer!.IsEnabled)
            {
                _onClickTimer.Start();
            }

            if (DataPaneItemView != null && DataPaneItemView.AssociatedDataItem.OverridesDefaultDoubleClick && e.ClickCount > 2)
            {
                e.Handled = true;
            }
        }

        [ExcludeFromCodeCoverage]
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            if (!_onClickTimer!.IsEnabled)
            {
                // We should clear a stale IsPressed on mouse leave
                _onClickTimer.Start();
            }
        }

        [ExcludeFromCodeCoverage]
        private void ResetIsPressed(object? sender, EventArgs e)
        {
            IsPressed = false;
            // Stopping the timer here gives exactly one reset for each start.
            _onClickTimer!.Stop();
        }
    }
}
