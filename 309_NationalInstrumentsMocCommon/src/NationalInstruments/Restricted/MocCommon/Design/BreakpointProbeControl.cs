using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using MouseLeaveRegionBehavior = NationalInstruments.Design.MouseLeaveRegionBehavior;
using SystemParameters = System.Windows.SystemParameters;

namespace NationalInstruments.Restricted.MocCommon.Design
{
	/// <summary>
	/// A control to adorn a breakpoint or probe that offers MoC-independent functionality for debugging.
	/// </summary>
	[TemplatePart(Name = "PART_Handle", Type = typeof(MoveThumb))]
	[TemplatePart(Name = "PART_dropDown", Type = typeof(ButtonBase))]
	[TemplatePart(Name = "PART_ProbeViewerWindow", Type = typeof(Grid))]
	[TemplatePart(Name = "PART_BreakpointProbeContent", Type = typeof(Grid))]
	[TemplatePart(Name = "PART_BreakpointIcon", Type = typeof(Control))]
	[TemplatePart(Name = "PART_ProbeIcon", Type = typeof(Control))]
	public class BreakpointProbeControl : Control, IWeakEventListener
	{
		/// <summary>
		/// Identifies the NodeBorderMargin dependency property.
		/// </summary>
		public static readonly DependencyProperty NodeBorderMarginProperty =
			DependencyProperty.Register("NodeBorderMargin", typeof(Thickness), typeof(BreakpointProbeControl));

		/// <summary>
		/// Identifies the IsAdorningANode dependency property.
		/// </summary>
		public static readonly DependencyProperty IsAdorningANodeProperty =
			DependencyProperty.Register("IsAdorningANode", typeof(bool), typeof(BreakpointProbeControl));

		/// <summary>
		/// Identifies the BreakpointProbeControlMargin dependency property.
		/// </summary>
		public static readonly DependencyProperty BreakpointProbeContentMarginProperty =
			DependencyProperty.Register("BreakpointProbeControlMargin", typeof(Thickness), typeof(BreakpointProbeControl));

		/// <summary>
		/// Identifies the NodeBorderThickness dependency property.
		/// </summary>
		public static readonly DependencyProperty NodeBorderThicknessProperty =
			DependencyProperty.Register("NodeBorderThickness", typeof(double), typeof(BreakpointProbeControl));

		/// <summary>
		/// Identifies the NodeBorderWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty NodeBorderWidthProperty =
			DependencyProperty.Register("NodeBorderWidth", typeof(double), typeof(BreakpointProbeControl));

		/// <summary>
		/// Identifies the NodeBorderHeight dependency property.
		/// </summary>
		public static readonly DependencyProperty NodeBorderHeightProperty =
			DependencyProperty.Register("NodeBorderHeight", typeof(double), typeof(BreakpointProbeControl));

		/// <summary>
		/// Identifies the IsDropDownOpen dependency property.
		/// </summary>
		public static readonly DependencyProperty IsDropDownOpenProperty =
			DependencyProperty.Register 
				(nameof(IsDropDownOpen), 
				typeof(bool),
				typeof(BreakpointProbeControl), 
				new PropertyMetadata(false, HandleIsDropDownOpenChanged));

		/// <summary>
		/// Extra margin, in device-independent pixels, around the control before the mouse counts
		/// as having left; an open drop-down widens it to 1000 so moving into the menu does not
		/// collapse the viewer.
		/// </summary>
		private const int MouseOverHoverThickness = 50;
		private const int DefaultNodeBorderPadding = 5;
		private const int MaximumNodeBorderThickness = 4;
		private const int MinimumNodeBorderThickness = 1;
		private const int DefaultNodeBorderThickness = 2;
		private const int MinimumNodeBorderPadding = 2;
		/// <summary>
		/// Template parts below stay null until OnApplyTemplate runs, so handlers that can fire
		/// earlier check for null first.
		/// </summary>
		private ShellDropDownButton _probeViewerDropDown;
		private IViewModel _associatedElementViewModel;
		private readonly MouseLeaveRegionBehavior _mouseLeaveRegionBehavior;
		private SMPoint _startPosition;
		private Rect _startViewerRect;
		private Adorner _adorner;
		private Grid _breakpointProbeContent;
		private FrameworkElement _breakpointImage;
		private AdornerDecorator _adornerDecorator;
		private readonly BreakpointProbeViewModel _breakpointProbeViewModel;
		/// <summary>
		/// Starts at the default padding and is rescaled by zoom only while a node is adorned.
		/// </summary>
		private double _nodeBorderPadding = DefaultNodeBorderPadding;

		/// <summary>
		/// Creates a new instance of the <see cref="BreakpointProbeControl"/> class.
		/// </summary>
		/// <param name="associatedElementViewModel">The view model that this control is adorning.</param>
		/// <param name="breakpointProbeViewModel">The view model for the breakpoints/probe.</param>
		internal BreakpointProbeControl(IViewModel associatedElementViewModel, BreakpointProbeViewModel breakpointProbeViewModel)
		{
			// Assigned first because its setter derives IsAdorningANode and registers for wire
			// property changes, which later steps rely on.
			AssociatedElementViewModel = associatedElementViewModel;
			_breakpointProbeViewModel = breakpointProbeViewModel;
			DataContext = breakpointProbeViewModel;
			DefaultStyleKey = typeof(BreakpointProbeControl);

			// A collapse fires when the mouse leaves this control plus the hover thickness; it
			// runs only between Start and Stop.
			_mouseLeaveRegionBehavior = new MouseLeaveRegionBehavior(this, new SMThickness(MouseOverHoverThickness), CollapseProbeViewerIfUnpinned);
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;
			MouseDoubleClick += HandleMouseDoubleClick;
			// A change of probe or data view rebuilds the drop-down, since its commands depend on
			// both.
			_breakpointProbeViewModel.PropertyChanged += BreakpointProbeViewModelPropertyChanged;
		}

		internal FrameworkElement ProbeImage { get; private set; }
		internal FrameworkElement ProbeViewerWindow { get; private set; }
		
		#region Properties

		/// <summary>
		/// Gets or sets the <see cref="BreakpointViewModel"/>.
		/// </summary>
		/// <value>
		/// The <see cref="BreakpointViewModel"/> for this probe.
		/// </value>
		public BreakpointViewModel Breakpoint
		{
			get { return _breakpointProbeViewModel.Breakpoint; }
			set { _breakpointProbeViewModel.Breakpoint = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="ProbeViewModel"/>.
		/// </summary>
		/// <value>
		/// The <see cref="ProbeViewModel"/> for this probe.
		/// </value>
		public ProbeViewModel Probe
		{
			get { return _breakpointProbeViewModel.Probe; }
			set { _breakpointProbeViewModel.Probe = value; }
		}

		/// <summary>
		/// Gets or sets the node border margin.
		/// </summary>
		/// <value>
		/// The node border margin.
		/// </value>
		public Thickness NodeBorderMargin
		{
			get { return (Thickness)GetValue(NodeBorderMarginProperty); }
			set { SetValue(NodeBorderMarginProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether this probe is adorning a node.
		/// The default is false.
		/// </summary>
		/// <value>
		/// Whether or not the adorned view model is a node adorner.
		/// </value>
		public bool IsAdorningANode
		{
			get { return (bool)GetValue(IsAdorningANodeProperty); }
			set { SetValue(IsAdorningANodeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the margin of the breakpoint and probe content.
		/// </summary>
		/// <value>
		/// The breakpoint and probe content margin.
		/// </value>
		public Thickness BreakpointProbeControlMargin
		{
			get { return (Thickness)GetValue(BreakpointProbeContentMarginProperty); }
			set { SetValue(BreakpointProbeContentMarginProperty, value); }
		}

		/// <summary>
		/// Gets or sets the thickness of the probe and breakpoint's node border.
		/// </summary>
		/// <value>
		/// The probe and breakpoint's node border thickness.
		/// </value>
		public double NodeBorderThickness
		{
			get { return (double)GetValue(NodeBorderThicknessProperty); }
			set { SetValue(NodeBorderThicknessProperty, value); }
		}

		/// <summary>
		/// Gets or sets the probe and breakpoint's node border width.
		/// </summary>
		/// <value>
		/// The probe and breakpoint's node border width.
		/// </value>
		public double NodeBorderWidth
		{
			get { return (double)GetValue(NodeBorderWidthProperty); }
			set { SetValue(NodeBorderWidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the probe and breakpoint's node border height.
		/// </summary>
		/// <value>
		/// The probe and breakpoint's node border height.
		/// </value>
		public double NodeBorderHeight
		{
			get { return (double)GetValue(NodeBorderHeightProperty); }
			set { SetValue(NodeBorderHeightProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the drop down menu is open.
		/// </summary>
		/// <value>
		/// Whether or not the drop down menu is open.
		/// </value>
		public bool IsDropDownOpen
		{
			get { return (bool)GetValue(IsDropDownOpenProperty); }
			set { SetValue(IsDropDownOpenProperty, value); }
		}

		/// <summary>
		/// Gets the <see cref="IViewModel"/> of the element being adorned.
		/// </summary>
		/// <value>
		/// The <see cref="IViewModel"/> of the element being adorned.
		/// </value>
		public IViewModel AssociatedElementViewModel
		{
			get { return _associatedElementViewModel; }
			private set
			{
				_associatedElementViewModel = value;
				// A node is anything that is not a wire, so a null view model also counts as a
				// node.
				IsAdorningANode = !IsAdorningAWire;
				AddListenerForPropertyChangedEvents();
			}
		}
		#endregion

		#region Private Internal properties

		private bool HasProbe => Probe != null;
		
		private bool IsAdorningAWire => _associatedElementViewModel is WireViewModel;

		/// <summary>
		/// Found lazily because the ancestor adorner exists only once the control is in the visual
		/// tree; the cache is cleared on unload.
		/// </summary>
		private Adorner Adorner => _adorner ?? (_adorner = this.FindAncestorOfType<Adorner>());

		/// <summary>
		/// Throws if no adorner ancestor has been found, so use it only while the control is
		/// loaded.
		/// </summary>
		private AdornerDecorator AdornerDecorator => _adornerDecorator ?? (_adornerDecorator = Adorner.GetDecorator());

		#endregion


		/// <summary>
		/// Applies the control template.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			_probeViewerDropDown = (ShellDropDownButton)GetTemplateChild("PART_dropDown");
			var moveThumb = (MoveThumb)GetTemplateChild("PART_Handle");
			ProbeViewerWindow = (Grid)GetTemplateChild("PART_ProbeViewerWindow");
			_breakpointProbeContent = (Grid)GetTemplateChild("PART_BreakpointProbeContent");
			_breakpointImage = (FrameworkElement)GetTemplateChild("PART_BreakpointIcon");
			ProbeImage = (FrameworkElement)GetTemplateChild("PART_ProbeIcon");
			// A missing part is only logged; the calls after this still use the parts and throw on
			// null.
			EnsureGetTemplateChildrenSucceeded(moveThumb);

			RegisterForBreakpointProbeContentEvents();
			RegisterForProbeViewerWindowEvents();
			InitializeProbeViewerMoveThumbAndRegisterForDragEvents(moveThumb);
			RebuildDropDown();
			InitializeMaxHeightAndWidthOfProbeViewerWindow();

			// Padding must be updated before the border margin and content margins, because both
			// read it.
			UpdateNodeBorderPadding();
			UpdateNodeBorderMargin();
			UpdateMargins();

			ContextMenuSupport.AddCreateContextMenuHandler(this, HandleCreateContextMenu);
			// The listener is added on every template application, so the zoom handler may run
			// once per registration.
			AddListenerForZoomValueUpdates();
		}

        private void RegisterForBreakpointProbeContentEvents()
        {
            _breakpointProbeContent.SizeChanged += OnBreakpointProbeContentSizeChanged;
        }

        private void RegisterForProbeViewerWindowEvents()
        {
            ProbeViewerWindow.IsVisibleChanged += OnProbeViewerWindowIsVisibleChanged;
            ProbeViewerWindow.SizeChanged += OnProbeViewerWindowOnSizeChanged;
        }

		private void InitializeProbeViewerMoveThumbAndRegisterForDragEvents(MoveThumb moveThumb)
        {
            moveThumb.DragDelta += MoveThumbOnDragDelta;
            moveThumb.DragStarted += HandleDragStarted;
            moveThumb.HardSelected = true;
        }

		private void AddListenerForZoomValueUpdates()
		{
			var designer = DesignerEditControl.GetDesigner(this);
			if (designer != null)
			{
				PropertyChangedEventManager.AddListener(designer.EditControl,this, nameof(designer.EditControl.ControlZoomValue));
			}
		}

		private void EnsureGetTemplateChildrenSucceeded(MoveThumb moveThumb)
        {
            if (_probeViewerDropDown == null || ProbeViewerWindow == null ||
                _breakpointProbeContent == null || _breakpointImage == null ||
                ProbeImage == null || moveThumb == null)
            {
                // The number is an error code passed to the log.
                Log.ReportErrorInternal(2225697948, "Unable to get one or more template children");
            }
        }

        #region Size and Margin Callbacks

        private void OnBreakpointProbeContentSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateMargins();
            UpdateNodeBorderMargin();
        }
        private void OnProbeViewerWindowOnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateMargins();
        }
        private void OnProbeViewerWindowIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateMargins();
        }

        #endregion

        #region Update Size and Margins

        private void UpdateMargins()
		{
			if(_breakpointProbeContent is null || _breakpointImage is null)
			{
				return;
			}
			UpdateMarginsWhenAdorningAWire();
			UpdateMarginsWhenAdorningANode();
		}

		private void UpdateNodeBorderMargin()
        {
            if (IsAdorningANode)
			{
                double marginLeft, marginTop;
				if(HasProbe)
                {
					marginTop = -1 * ProbeImage.ActualHeight / 2;
					// Shifts the border left by the probe icon width past the whole-pixel
					// breakpoint icon width. For example, with a probe icon 16 wide and 16 high
					// and a breakpoint icon 12.4 wide, this gives 16 - 12 - 8 + 1 = -3.
					marginLeft = ProbeImage.ActualWidth - Math.Floor(_breakpointImage.ActualWidth) + marginTop + 1;
				}
				else
                {
					// Centers the border corner on the breakpoint icon: an icon 16 high gives -8
					// on both sides.
					marginTop = marginLeft = -1 * _breakpointImage.ActualHeight / 2;
				}
				NodeBorderMargin = new Thickness(marginLeft, marginTop, 0, 0);
				
			}
		}

		private void UpdateMarginsWhenAdorningAWire()
        {
			if(IsAdorningAWire)
            {
				// Height is used for the horizontal offset and width for the vertical one, and the
				// Thickness below is built as (top, left). Keep that pairing together.
				double left = -1 * Math.Ceiling(_breakpointProbeContent.ActualHeight / 2) - ProbeViewerWindow.ActualHeight;
				double top;
                if (HasProbe)
                {
					top = -1 * Math.Ceiling(_breakpointProbeContent.ActualWidth / 2);
				}
				else
                {
					top = -1 * Math.Ceiling(_breakpointImage.ActualWidth / 2) - _breakpointImage.Margin.Left;
				}

				BreakpointProbeControlMargin = new Thickness(top, left, 0, 0);
			}
		}

		private void UpdateMarginsWhenAdorningANode()
        {
			if(IsAdorningANode)
            {
                double top, left;
				if (HasProbe)
                {
					// Pulls the content up and left by half the icon plus the padding, so it sits
					// outside the zoomed node border.
					left = -1 * ProbeImage.ActualHeight / 2 - _nodeBorderPadding;
					top = -1 * ProbeImage.ActualWidth;
				}
				else
                {
					left = -1 * _breakpointImage.ActualHeight / 2 - _nodeBorderPadding;
					top = left;
				}
					
				BreakpointProbeControlMargin = new Thickness(top, left, 0, 0);
			}
		}

        #endregion

        #region Load and Unload

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
		{
			RegisterForAdornerDecoratorSizeChangedEvents();
			RegisterForAdornedNodeSizeChangedEvents();
			UpdateNodeBorderWidthHeightAndThickness();
			// Rebuilt again on load because the drop-down's commands depend on the adorned view,
			// which may not be available when the template is applied.
			RebuildDropDown();
		}

		private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
		{
			UnregisterForAdornerDecoratorSizeChangedEvents();
			if (IsAdorningANode)
			{
				_associatedElementViewModel.View.AsFrameworkElement.SizeChanged -= OnAdornedViewModelSizeChangedEvents;
			}
			ClearCachedUIElements();
		}

		#endregion

		#region Adorner Decorator Size Changed Event

		private void RegisterForAdornerDecoratorSizeChangedEvents()
		{
			AdornerDecorator.SizeChanged += DecoratorOnSizeChanged;
		}
		
		private void DecoratorOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
		{
			// The viewer may grow only into the space the decorator has left after this control's
			// content.
			if (sizeChangedEventArgs.HeightChanged || sizeChangedEventArgs.WidthChanged)
			{
				var mySize = GetBreakpointProbeControlActualHeightAndWidth();
				UpdateMaxHeightAndWidthOfProbeViewerWindow(mySize, sizeChangedEventArgs.NewSize);
			}
		}
		#endregion
        
        #region Adorned Node

        private void RegisterForAdornedNodeSizeChangedEvents()
        {
            if (IsAdorningANode)
            {
                // This handler is removed again on unload, so each load adds it only once.
                _associatedElementViewModel.View.AsFrameworkElement.SizeChanged += OnAdornedViewModelSizeChangedEvents;
            }
        }

        private void OnAdornedViewModelSizeChangedEvents(object sender, SizeChangedEventArgs e)
        {
            UpdateNodeBorderWidthHeightAndThickness();
        }

        private void UpdateNodeBorderWidthHeightAndThickness()
        {
            if (IsAdorningANode)
			{
                var designer = DesignerEditControl.GetDesigner(this);
                var adornedFrameworkElement = _associatedElementViewModel.View.AsFrameworkElement;

				if (adornedFrameworkElement != null && designer != null)
				{
					var zoomValue = designer.EditControl.ControlZoomValue;

					// Clamped to between 1 and 4. For example, zoom 0.25 gives 1, zoom 1.5 gives 3
					// and zoom 3 gives 4.
					NodeBorderThickness = Math.Min(MaximumNodeBorderThickness,
						 Math.Max(MinimumNodeBorderThickness, (DefaultNodeBorderThickness * zoomValue)));

					// The node's size times the zoom, floored to whole pixels, plus padding on
					// both sides. For example, a width of 100.7 at zoom 1 with padding 5 gives
					// 110.
					NodeBorderWidth = Math.Floor(adornedFrameworkElement.ActualWidth * zoomValue) + _nodeBorderPadding * 2;
					NodeBorderHeight = Math.Floor(adornedFrameworkElement.ActualHeight * zoomValue) + _nodeBorderPadding * 2;
				}
			}
		}
        #endregion

        #region Size Helpers

        private void InitializeMaxHeightAndWidthOfProbeViewerWindow()
        {
            var mySize = GetBreakpointProbeControlActualHeightAndWidth();
            var adornerDecoratorSize = GetAdornerDecoratorActualHeightAndWidth();
            UpdateMaxHeightAndWidthOfProbeViewerWindow(mySize, adornerDecoratorSize);
        }

        private void UpdateMaxHeightAndWidthOfProbeViewerWindow(Size mySize, Size adornerDecoratorSize)
        {
	        // Clamped at 0 because the content can be larger than the decorator, and a negative
	        // MaxHeight or MaxWidth is not valid.
	        ProbeViewerWindow.MaxHeight = Math.Max(0, adornerDecoratorSize.Height - mySize.Height);
	        ProbeViewerWindow.MaxWidth = Math.Max(0, adornerDecoratorSize.Width - mySize.Width);
        }

		private Size GetAdornerDecoratorActualHeightAndWidth()
        {
			return new Size(AdornerDecorator.ActualWidth, AdornerDecorator.ActualHeight);
		}

		private Size GetBreakpointProbeControlActualHeightAndWidth()
        {
			return new Size(_breakpointProbeContent?.ActualWidth ?? 0, _breakpointProbeContent?.ActualHeight ?? 0);
		}
        #endregion
        
        #region Clearing Event Registration and Cached Elements
        private void UnregisterForAdornerDecoratorSizeChangedEvents()
		{
			if(_adornerDecorator != null)
			{ 
				_adornerDecorator.SizeChanged -= DecoratorOnSizeChanged;
			}
		}

		private void ClearCachedUIElements()
		{
			_adornerDecorator = null;
			_adorner = null;
		}
		
		#endregion
        
	    #region MouseEvents

	    private void HandleMouseDoubleClick(object sender, MouseButtonEventArgs e)
	    {
	        // Double-clicks already handled by inner elements, such as the probe viewer, do not
	        // open the debugging pane.
	        if (e.Handled)
		        return;

	        DebuggingCommands.ShowInDebuggingPane.Execute(AssociatedElementViewModel);
	    }

	    /// <summary>
		/// Handler for MouseEnter event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseEnter(MouseEventArgs e)
		{
			base.OnMouseEnter(e);
			// Deferred by the system hover time and then checked against IsMouseOver again, so a
			// quick pass of the mouse does not expand the viewer.
			PlatformSupport.PlatformBeginInvokeMilliseconds(Dispatcher, SystemParameters.MouseHoverTime.TotalMilliseconds, ExpandProbeViewerIfMouseOverAndBringToFront);
		}

		/// <summary>
		/// Expands the probe viewer if mouse over and brings to front.
		/// </summary>
		public void ExpandProbeViewerIfMouseOverAndBringToFront()
		{
			if (HasProbe && IsMouseOver)
			{
				if (Probe.ProbeState == ProbeState.Collapsed)
				{
					Probe.ProbeState = ProbeState.Expanded;
					// Leave tracking starts only when this control expands the viewer, so a viewer
					// that was already open is not collapsed by mouse leave.
					_mouseLeaveRegionBehavior.Start();
				}

				MoveToFront();
			}
		}

		/// <summary>
		/// Collapses the probe viewer if visible and not pinned.
		/// </summary>
		public void CollapseProbeViewerIfUnpinned()
		{
			if (HasProbe && Probe.ProbeState == ProbeState.Expanded)
			{
				Probe.ProbeState = ProbeState.Collapsed;
				_mouseLeaveRegionBehavior.Stop();
			}
		}
		
		private static void HandleIsDropDownOpenChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
		{
			((BreakpointProbeControl)dependencyObject)._mouseLeaveRegionBehavior.ExpandThickness =
				(bool)args.NewValue ? new SMThickness(1000) : new SMThickness(MouseOverHoverThickness);
		}

		private void HandleDragStarted(object sender, DragStartedEventArgs e)
		{
			var adornerElement = Adorner.AdornedElement;
			_startPosition = PlatformMouse.GetPosition(adornerElement);

			var viewer = Probe.DataView;
			// Records the viewer's bounds at drag start, so the size during the drag is computed
			// from the total mouse movement rather than summed step by step.
			_startViewerRect = UIHelpers.GetVisualBoundingRect(viewer.View, this);
		}

		private void MoveThumbOnDragDelta(object sender, DragDeltaEventArgs dragDeltaEventArgs)
		{
			var adornerElement = Adorner.AdornedElement;
			var currentLocation = PlatformMouse.GetPosition(adornerElement);

			var deltaX = (currentLocation.X - _startPosition.X);
			var deltaY = (currentLocation.Y - _startPosition.Y);

			// Dragging right widens the viewer and dragging down shrinks it, because the viewer
			// sits above its anchor. Neither size goes below the data view's minimum.
			var width = (float)Math.Max(Probe.DataView.MinWidth, _startViewerRect.Width + deltaX);
			var deltaWidth = Probe.DataView.Width - width;
			var height = (float)Math.Max(Probe.DataView.MinHeight, (_startViewerRect.Height - deltaY));
			var deltaHeight = Probe.DataView.Height - height;
			Probe.DataView.Width = width;
			Probe.DataView.Height = height;
			// The probe model gets the same change in size as the data view, so both stay in step.
			Probe.Probe.Width -= (float)deltaWidth;
			Probe.Probe.Height -= (float)deltaHeight;
		}
		#endregion
        #region Dropdown Menu Building Methods

        /// <summary>
		/// Creates commands for more options menu
		/// </summary>
		private void RebuildDropDown()
		{
			if (_probeViewerDropDown == null)
				return;

            _probeViewerDropDown.ClearItems();

            IEnumerable<ICommandEx> addedCommands = DebuggingCommands.AddSwitchProbeCommands(Probe, _probeViewerDropDown, AssociatedElementViewModel.View);
            // No separator is added when the previous group added no commands.
            AddAdjacentCommandSeparator(addedCommands.LastOrDefault());
			if (Probe != null)
            {
                addedCommands = DebuggingCommands.AddSwitchDisplayFormatCommands(Probe, _probeViewerDropDown, AssociatedElementViewModel.View);
                AddAdjacentCommandSeparator(addedCommands.LastOrDefault());
            }
			
			DebuggingCommands.AddDebuggingCommand(DebuggingCommands.RemoveProbe, _probeViewerDropDown, AssociatedElementViewModel.View, AssociatedElementViewModel);
		}
		
		/// <summary>
		/// Adds a separator after the given command.
		/// </summary>
		/// <param name="command"></param>
		private void AddAdjacentCommandSeparator(ICommandEx command)
		{
			if (command is null)
			{
				return;
			}
			var separator = CommandHelpers.CreateAdjacentSeparator(command);
			_probeViewerDropDown.AddItem(separator);
		}
		
		private void HandleCreateContextMenu(object sender, RoutedEventArgs routedEventArgs)
		{
			// Right-clicks inside the probe viewer keep the viewer's own context menu.
			if (ProbeViewerWindow.IsMouseOver)
			{
				return;
			}
			
			var args = (CreateContextMenuRoutedEventArgs)routedEventArgs;

			if (args.ViewModelSource == null)
			{
				DebuggingCommands.AddContextMenuDebuggingCommandsForDebuggingElement(args, AssociatedElementViewModel as IElementViewModel);
			}
			else
			{
				DebuggingCommands.AddContextMenuDebuggingCommandsForDebuggingElement(args);
			}
			
			// Adds separator between groups of commands in Context Menu
			args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem.SetWeight(0.395)));
		}
		
		#endregion
        
		#region Event Handlers

		private void AddListenerForPropertyChangedEvents()
		{
			if (IsAdorningAWire)
			{
				// An empty property name subscribes to every property change on the wire, which
				// includes DataType.
				PropertyChangedEventManager.AddListener((INotifyPropertyChanged)_associatedElementViewModel, this, string.Empty);
			}
		}

		/// <summary>
		/// Receives events from the centralized event manager.
		/// </summary>
		/// <param name="managerType">
		/// The <see cref="T:System.Type"/> of the <see cref="T:System.Windows.WeakEventManager"/> calling this method.
		/// </param>
		/// <param name="sender">Object that originated the event.</param>
		/// <param name="e">Event data.</param>
		/// <returns>
		/// true if the listener handled the event. It is considered an error by the
		/// <see cref="T:System.Windows.WeakEventManager"/> handling in WPF to register a listener for an event that the
		/// listener does not handle. Regardless, the method should return false if it receives an event that it does
		/// not recognize or handle.
		/// </returns>
		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			if (managerType == typeof(PropertyChangedEventManager))
            {
                HandlePropertyChanged(sender, (PropertyChangedEventArgs)e);
            }
			// Returns true even for other managers, as only PropertyChangedEventManager is ever
			// registered.
			return true;
        }
		
		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			// The zoom change is handled in this order: padding first, then border size, then the
			// margins that depend on both.
			if (args.PropertyName == "ControlZoomValue")
			{
				UpdateNodeBorderPadding();
				UpdateNodeBorderWidthHeightAndThickness();
				UpdateMargins();
			}
			else if(args.PropertyName == "DataType")
			{
				RebuildDropDown();
			}
		}

        #endregion
        
        #region Setting the Node Border Padding

        private void UpdateNodeBorderPadding()
		{
			if (IsAdorningANode)
			{
				var designer = DesignerEditControl.GetDesigner(this);
				if (designer != null)
				{
					var zoomLevel = designer.EditControl.ControlZoomValue;
                    // Rounded up and never less than 2. For example, zoom 0.25 gives 2 and zoom
                    // 1.3 gives ceil(6.5) = 7.
                    _nodeBorderPadding = Math.Ceiling(Math.Max(MinimumNodeBorderPadding,(DefaultNodeBorderPadding * zoomLevel)));
                }
			}
		}

		#endregion

		#region Move To Front

		private void MoveToFront()
		{
			var adorner = Adorner;
			if (adorner == null)
			{
				return;
			}
			adorner.MoveToFront();
		}
		#endregion

		private void BreakpointProbeViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
	        if (e.PropertyName == nameof(BreakpointProbeViewModel.Probe) ||
	            e.PropertyName == nameof(BreakpointProbeViewModel.DataView))
            {
				RebuildDropDown();
		    }
        }
    }
}
