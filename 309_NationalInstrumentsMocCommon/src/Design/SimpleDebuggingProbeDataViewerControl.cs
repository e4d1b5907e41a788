/*
 * Shows a probe's data view inside a debugging flyout adorner. It adds a drop-down that holds a
 * switch-probe-group command and two thumbs that resize the data view. Weak property-changed
 * subscriptions on the probe, and on the adorned view model when it is a wire, rebuild the
 * drop-down when the probe's data view identifier or the wire's data type changes. OnApplyTemplate
 * looks up the template parts and wires them up. Each drag handler records its starting state in
 * DragStarted, then clamps every DragDelta against that snapshot before it resizes the probe's
 * data view.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The viewer control for the simple debugging probe data viewer.
    /// </summary>
    [TemplatePart(Name = DropDownButtonTemplateName, Type = typeof(ButtonBase))]
    [TemplatePart(Name = TopResizeHandleName, Type = typeof(MoveThumb))]
    [TemplatePart(Name = BottomResizeHandleName, Type = typeof(MoveThumb))]
    internal class SimpleDebuggingProbeDataViewerControl : Control, IWeakEventListener
    {
        /// <summary>
        /// These names must match the part names in the control template, because OnApplyTemplate
        /// finds each part by its name.
        /// </summary>
        private const string DropDownButtonTemplateName = "PART_dropDown";
        private const string TopResizeHandleName = "PART_ResizeHandle_Top";
        private const string BottomResizeHandleName = "PART_ResizeHandle_Bottom";

        /// <summary>Identifies the <see cref="Probe"/> dependency property.</summary>
        public static readonly DependencyProperty ProbeProperty = DependencyProperty.Register(nameof(Probe), typeof(IDebugItemViewModel), typeof(SimpleDebuggingProbeDataViewerControl), new FrameworkPropertyMetadata(ProbeChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleDebuggingProbeDataViewerControl"/> class.
        /// </summary>
        /// <param name="adornedViewModel">The view model being adorned.</param>
        /// <param name="probe">The probe view model.</param>
        public SimpleDebuggingProbeDataViewerControl(IViewModel adornedViewModel, IDebugItemViewModel probe)
        {
            // Makes the default style for this type supply the template, so the named parts can be
            // found.
            this.DefaultStyleKey = typeof(SimpleDebuggingProbeDataViewerControl);
            // Adorned view model is assigned before Probe because assigning Probe raises
            // ProbeChanged. That callback's RebuildDropDown does nothing here, since no template
            // has been applied yet and _dropDown is still null.
            AdornedViewModel = adornedViewModel;
            Probe = probe;

            // Enables routed context menu support on this control.
            ContextMenuSupport.SetIsRoutedContextMenuSupportEnabled(this, true);
        }

        /// <summary>
        /// Gets or sets the adorned view model.
        /// </summary>
        public IViewModel AdornedViewModel
        {
            get
            {
                return _viewModel;
            }

            // Only wire view models are observed. The old one is unsubscribed before the field is
            // replaced, so a previous wire stops triggering rebuilds. An empty property name
            // subscribes to changes of every property.
            private set
            {
                // If the view model is a WireViewModel, manually handle the DataType
                // property change to update the drop down according to the changed type.
                if (_viewModel is WireViewModel)
                {
                    PropertyChangedEventManager.RemoveListener((System.ComponentModel.INotifyPropertyChanged)_viewModel, this, string.Empty);
                }

                _viewModel = value;

                if (_viewModel is WireViewModel)
                {
                    PropertyChangedEventManager.AddListener((System.ComponentModel.INotifyPropertyChanged)_viewModel, this, string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the probe being displayed.
        /// </summary>
        public IDebugItemViewModel Probe
        {
            get { return (IDebugItemViewModel)GetValue(ProbeProperty); }
            set { SetValue(ProbeProperty, value); }
        }

        /// <summary>
        /// Moves the weak subscription from the old probe to the new one, with a null on either
        /// side skipped, then refreshes the drop-down for the new probe.
        /// </summary>
        private static void ProbeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var control = (SimpleDebuggingProbeDataViewerControl)dependencyObject;

            if (args.OldValue != null)
            {
                PropertyChangedEventManager.RemoveListener(args.OldValue as INotifyPropertyChanged, control, string.Empty);
            }

            if (args.NewValue != null)
            {
                PropertyChangedEventManager.AddListener(args.NewValue as INotifyPropertyChanged, control, string.Empty);
            }

            control.RebuildDropDown();
        }

        /// <summary>
        /// Hooks up the drop down and the resize handles of the applied template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template without this part leaves _dropDown null, and RebuildDropDown then does
            // nothing.
            _dropDown = GetTemplateChild(DropDownButtonTemplateName) as ShellDropDownButton;

            if (_dropDown != null)
            {
                _dropDown.Command = DebuggingCommands.OptionsDropDown;
            }

            // Rebuilt here because any earlier calls returned early while _dropDown was still
            // null.
            RebuildDropDown();

            // Missing thumbs are tolerated, and resizing from that edge is then simply
            // unavailable.
            _topMoveThumb = GetTemplateChild(TopResizeHandleName) as MoveThumb;

            if (_topMoveThumb != null)
            {
                _topMoveThumb.DragDelta += TopResizeHandleOnDragDelta;
                _topMoveThumb.DragStarted += TopResizeHandleDragStarted;
                _topMoveThumb.HardSelected = true;
            }

            _bottomMoveThumb = GetTemplateChild(BottomResizeHandleName) as MoveThumb;

            if (_bottomMoveThumb != null)
            {
                _bottomMoveThumb.DragDelta += BottomResizeHandleOnDragDelta;
                _bottomMoveThumb.DragStarted += BottomResizeHandleDragStarted;
                _bottomMoveThumb.HardSelected = true;
            }
        }

        /// <summary>
        /// Rebuilds the drop down.
        /// </summary>
        private void RebuildDropDown()
        {
            // Requires both the template's drop-down and an adorned view model, so it can run
            // before the control is ready without failing.
            if (_dropDown != null && AdornedViewModel != null)
            {
                _dropDown.ClearItems();
                // After clearing, the drop-down holds one command. The current Probe is attached
                // to that command's parameter as a service.
                var item = AddDropDownCommand(_dropDown, DebuggingCommands.SwitchProbeGroupCommand);
                ((ICommandParameter)item.CommandParameter).AttachService(Probe);
            }
        }

        private ICommandSourceEx AddDropDownCommand(ShellDropDownButton button, ICommandEx command)
        {
            var source = button.AddItem(new ShellCommandInstance(command, AdornedViewModel));

            if (AdornedViewModel != null)
            {
                // Targets the adorned element's view, so the routed command is raised on that view
                // rather than on this control.
                source.CommandTarget = AdornedViewModel.View.AsFrameworkElement;
            }

            return source;
        }

        #region IWeakEventListener

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        /// <returns>Always returns true.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property-changed notifications are acted on. The method returns true for every
            // event type.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                HandlePropertyChanged(sender, (PropertyChangedEventArgs)e);
            }

            return true;
        }

        private DebuggingFlyoutAdorner DebuggingFlyoutAdorner
        {
            get
            {
                // Finds the nearest ancestor adorner on first use and caches it. If no adorner is
                // found, null is returned and the search runs again on the next access.
                return _adorner ?? (_adorner = VisualTreeWalker.FindAncestorOfType<DebuggingFlyoutAdorner>(this));
            }
        }

        #region Resizing handling

        // delta values are the total amount of change since the initial DragStarted event
        internal void TopResizeHandleDragStarted(object sender, DragStartedEventArgs e)
        {
            // The drag snapshot is the adorner's Y position, the mouse position relative to the
            // adorned element and the data view's bounds. The limits are derived from it. For
            // example, with a start Y of -150 and a TopAvailableHeight of 300, the handle can move
            // down 150 and up 150.
            _startAdornerYPosition = DebuggingFlyoutAdorner.Position.Y;
            _startTopDraggingPosition = PlatformMouse.GetPosition(DebuggingFlyoutAdorner.AdornedElement);
            _startDataViewerRect = Probe.DataView.View.GetVisualBoundingRect(this);
            _topHandlerMaxDownwardDraggableDistance = -_startAdornerYPosition;
            _topHandlerMaxUpwardDraggableDistance = DebuggingFlyoutAdorner.TopAvailableHeight + _startAdornerYPosition;
            // Horizontal limits are measured from the adorned element's right edge. For example,
            // with a width of 100 and a mouse X of 250, the handle can move left 150, and can move
            // right by FullAvailableWidth minus 150.
            _maxRightwardDraggableDistance = DebuggingFlyoutAdorner.FullAvailableWidth - _startTopDraggingPosition.X + ((FrameworkElement)DebuggingFlyoutAdorner.AdornedElement).ActualWidth;
            _maxLeftwardDraggableDistance = _startTopDraggingPosition.X - ((FrameworkElement)DebuggingFlyoutAdorner.AdornedElement).ActualWidth;
        }

        // delta values are the total amount of change since the initial DragStarted event
        internal void TopResizeHandleOnDragDelta(object sender, DragDeltaEventArgs e)
        {
            var currentMousePosition = PlatformMouse.GetPosition(DebuggingFlyoutAdorner.AdornedElement);
            // Changes are measured from the mouse position at drag start, not from the DragDelta
            // arguments, so they are totals rather than increments.
            double widthChange = currentMousePosition.X - _startTopDraggingPosition.X;
            double heightChange = currentMousePosition.Y - _startTopDraggingPosition.Y;
            // Positive values (downward) are capped by the downward limit and negative values by
            // the upward limit. For example, a raw -200 with an upward limit of 120 becomes -120.
            heightChange = heightChange > 0 ? Math.Min(heightChange, _topHandlerMaxDownwardDraggableDistance) : Math.Max(heightChange, -_topHandlerMaxUpwardDraggableDistance);
            widthChange = widthChange > 0 ? Math.Min(widthChange, _maxRightwardDraggableDistance) : Math.Max(widthChange, -_maxLeftwardDraggableDistance);

            // The adorner moves by heightChange while the height changes by the opposite amount,
            // so the top edge follows the mouse. MinWidth and MinHeight set lower bounds on the
            // resulting size.
            DebuggingFlyoutAdorner.Position = new Point(DebuggingFlyoutAdorner.Position.X, _startAdornerYPosition + heightChange);
            var desiredWidth = (float)Math.Max(Probe.DataView.MinWidth, _startDataViewerRect.Width + widthChange);
            var desiredHeight = (float)Math.Max(Probe.DataView.MinHeight, _startDataViewerRect.Height - heightChange);
            Probe.DataView.Width = desiredWidth;
            Probe.DataView.Height = desiredHeight;
        }

        // delta values are the total amount of change since the initial DragStarted event
        internal void BottomResizeHandleDragStarted(object sender, DragStartedEventArgs e)
        {
            // The bottom handle never moves the adorner and only resizes the data view, so the top
            // edge stays in place.
            _startBottomDraggingPosition = PlatformMouse.GetPosition(DebuggingFlyoutAdorner.AdornedElement);
            _startDataViewerRect = Probe.DataView.View.GetVisualBoundingRect(this);
            // The limits use the mouse Y relative to the adorned element. Downward movement is
            // limited to what remains of BottomAvailableHeight, and upward movement to the
            // distance above the element's height.
            _bottomHandlerMaxDownwardDraggableDistance = DebuggingFlyoutAdorner.BottomAvailableHeight - _startBottomDraggingPosition.Y;
            _bottomHandlerMaxUpwardDraggableDistance = _startBottomDraggingPosition.Y - ((FrameworkElement)DebuggingFlyoutAdorner.AdornedElement).ActualHeight;
            _maxRightwardDraggableDistance = DebuggingFlyoutAdorner.FullAvailableWidth - _startBottomDraggingPosition.X + ((FrameworkElement)DebuggingFlyoutAdorner.AdornedElement).ActualWidth;
            _maxLeftwardDraggableDistance = _startBottomDraggingPosition.X - ((FrameworkElement)DebuggingFlyoutAdorner.AdornedElement).ActualWidth;
        }

        // delta values are the total amount of change since the initial DragStarted event
        internal void BottomResizeHandleOnDragDelta(object sender, DragDeltaEventArgs e)
        {
            var currentMousePosition = PlatformMouse.GetPosition(DebuggingFlyoutAdorner.AdornedElement);
            double widthChange = currentMousePosition.X - _startBottomDraggingPosition.X;
            double heightChange = currentMousePosition.Y - _startBottomDraggingPosition.Y;
            heightChange = heightChange > 0 ? Math.Min(heightChange, _bottomHandlerMaxDownwardDraggableDistance) : Math.Max(heightChange, -_bottomHandlerMaxUpwardDraggableDistance);
            widthChange = widthChange > 0 ? Math.Min(widthChange, _maxRightwardDraggableDistance) : Math.Max(widthChange, -_maxLeftwardDraggableDistance);

            var desiredWidth = (float)Math.Max(Probe.DataView.MinWidth, _startDataViewerRect.Width + widthChange);
            // Unlike the top handle, moving down here makes the data view taller.
            var desiredHeight = (float)Math.Max(Probe.DataView.MinHeight, _startDataViewerRect.Height + heightChange);
            Probe.DataView.Width = desiredWidth;
            Probe.DataView.Height = desiredHeight;
        }

        #endregion

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Without a probe the drop-down has nothing to attach, so notifications are ignored.
            if (Probe == null)
            {
                return;
            }

            var wireViewModel = sender as WireViewModel;

            // Both subscriptions cover every property, so only these two property names lead to a
            // rebuild. DataType is acted on only when the sender is a wire view model.
            if (args.PropertyName == nameof(IDebugItemViewModel.DataViewIdentifier))
            {
                RebuildDropDown();
            }
            else if (wireViewModel != null && args.PropertyName == nameof(WireViewModel.DataType))
            {
                RebuildDropDown();
            }
        }
        #endregion

        #region Member Variables

        private NationalInstruments.Controls.Shell.ShellDropDownButton _dropDown;
        private IViewModel _viewModel;
        private MoveThumb _topMoveThumb;
        /// <summary>
        /// The mouse position when the top drag started, relative to the adorned element.
        /// </summary>
        private SMPoint _startTopDraggingPosition;
        /// <summary>
        /// The adorner's Y position when the top drag started. Each top DragDelta sets the new
        /// position relative to this value.
        /// </summary>
        private double _startAdornerYPosition;
        private double _topHandlerMaxDownwardDraggableDistance;
        private double _topHandlerMaxUpwardDraggableDistance;
        private MoveThumb _bottomMoveThumb;
        private SMPoint _startBottomDraggingPosition;
        private double _bottomHandlerMaxDownwardDraggableDistance;
        private double _bottomHandlerMaxUpwardDraggableDistance;
        /// <summary>
        /// Shared by both handles and overwritten at the start of each drag.
        /// </summary>
        private double _maxLeftwardDraggableDistance;
        private double _maxRightwardDraggableDistance;
        private Rect _startDataViewerRect; // This is the entire data view, including the title bar and probe name entry
        private DebuggingFlyoutAdorner _adorner;
        #endregion
    }
}
