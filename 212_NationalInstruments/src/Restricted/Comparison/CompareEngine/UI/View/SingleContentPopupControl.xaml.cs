/*
 * Shows one object's comparison details in a popup placed beside that object on the editor canvas.
 * The constructor binds the view model and attaches a property data viewer to each property
 * result. Unless the popup opens at the click position, it leaves placement to the Loaded handler.
 * That handler measures the free space around the object and the popup's natural size, then picks
 * one of four corner directions. Setting Direction then sizes and positions the root visual and
 * docks the content parts to suit that corner.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
	/// <summary>
	/// Interaction logic for SingleContentPopupControl.xaml
	/// </summary>
	public partial class SingleContentPopupControl : RepositionControl
	{
		/// <summary>
		/// Returns null if the DataContext is replaced with something other than a
		/// OneSideObjectViewModel.
		/// </summary>
		private OneSideObjectViewModel ViewModel
		{
			get => DataContext as OneSideObjectViewModel;
			set => DataContext = value;
		}

		/// <summary>
		/// Gaps between the object and each canvas edge, filled by the Loaded handler. They stay
		/// zero when the popup opens at the click position.
		/// </summary>
		private double _widthFromCanvasLeftToObjectLeft;
		private double _widthFromObjectRightToCanvasRight;
		private double _heightFromCanvasTopToObjectTop;
		private double _heightFromObjectBottomToCanvasBottom;
		private readonly bool _isPopupOnClickPosition;
		private readonly PlatformVisual _adornedElement;

		private SingleContentPopupControlDirection _direction;

		private SingleContentPopupControlDirection Direction
		{
			get => _direction;

			set
			{
				_direction = value;
				// Caps the size at gap below plus object plus gap above, and likewise across. For
				// example, 200 + 40 + 100 gives a MaxHeight of 340.
				_rootVisual.MaxHeight = _heightFromObjectBottomToCanvasBottom + ViewModel.Height + _heightFromCanvasTopToObjectTop;
				_rootVisual.MaxWidth = _widthFromCanvasLeftToObjectLeft + ViewModel.Width + _widthFromObjectRightToCanvasRight;

				switch (_direction)
				{
					case SingleContentPopupControlDirection.BottomRight:
						// The minimum size covers at least the gap on the chosen side; a negative
						// gap gives zero.
						_rootVisual.MinHeight = Math.Max(0, _heightFromObjectBottomToCanvasBottom);
						_rootVisual.MinWidth = Math.Max(0, _widthFromObjectRightToCanvasRight);
						// Offsets are negated sums of object size and gap: an object height of 40
						// and a gap of 200 set Canvas.Bottom to -240.
						Canvas.SetBottom(_rootVisual, -ViewModel.Height - _heightFromObjectBottomToCanvasBottom);
						Canvas.SetRight(_rootVisual, -ViewModel.Width - _widthFromObjectRightToCanvasRight);
						DockPanel.SetDock(_contentPart, Dock.Left);
						DockPanel.SetDock(_contentPartTopOrBottom, Dock.Top);
						break;
					case SingleContentPopupControlDirection.BottomLeft:
						_rootVisual.MinHeight = Math.Max(0, _heightFromObjectBottomToCanvasBottom);
						_rootVisual.MinWidth = Math.Max(0, _widthFromCanvasLeftToObjectLeft);
						Canvas.SetBottom(_rootVisual, -ViewModel.Height - _heightFromObjectBottomToCanvasBottom);
						Canvas.SetLeft(_rootVisual, -_widthFromCanvasLeftToObjectLeft);
						DockPanel.SetDock(_contentPart, Dock.Right);
						DockPanel.SetDock(_contentPartTopOrBottom, Dock.Top);
						break;
					case SingleContentPopupControlDirection.UpperLeft:
						_rootVisual.MinHeight = Math.Max(0, _heightFromCanvasTopToObjectTop);
						_rootVisual.MinWidth = Math.Max(0, _widthFromCanvasLeftToObjectLeft);
						Canvas.SetTop(_rootVisual, -_heightFromCanvasTopToObjectTop);
						Canvas.SetLeft(_rootVisual, -_widthFromCanvasLeftToObjectLeft);
						DockPanel.SetDock(_contentPart, Dock.Right);
						DockPanel.SetDock(_contentPartTopOrBottom, Dock.Bottom);
						break;
					case SingleContentPopupControlDirection.UpperRight:
						_rootVisual.MinHeight = Math.Max(0, _heightFromCanvasTopToObjectTop);
						_rootVisual.MinWidth = Math.Max(0, _widthFromObjectRightToCanvasRight);
						Canvas.SetTop(_rootVisual, -_heightFromCanvasTopToObjectTop);
						Canvas.SetRight(_rootVisual, -ViewModel.Width - _widthFromObjectRightToCanvasRight);
						DockPanel.SetDock(_contentPart, Dock.Left);
						DockPanel.SetDock(_contentPartTopOrBottom, Dock.Bottom);
						break;
				}
			}
		}

		/// <summary>
		/// Get the visual that contains Single Content Popup Control
		/// </summary>
		protected override UIElement RootCanvasElement => _rootVisual;

		public SingleContentPopupControl(PlatformVisual adornedElement, OneSideObjectViewModel viewModel, ICompositionHost host, Action closeAdornerAction, bool isPopupOnClickPosition)
		{
			InitializeComponent();
			ViewModel = viewModel;
			_contentPart.CloseAction = closeAdornerAction;
			_adornedElement = adornedElement;
			_isPopupOnClickPosition = isPopupOnClickPosition;
			// A click-positioned popup is pinned at the canvas origin and never gets a Direction.
			if (_isPopupOnClickPosition)
			{
				Canvas.SetTop(_rootVisual, 0);
				Canvas.SetLeft(_rootVisual, 0);
			}
			// Focus() in the Loaded handler only succeeds on a focusable element.
			Focusable = true;
			foreach (var result in ViewModel.PropertyResults)
			{
				result.PropertyDataViewerViewModel = new Comparison.ViewModel.PropertyDataViewerViewModel(result, host, ViewModel);
			}
			ViewModel.NotifySupportSwitchPropertyDataViewerChanged();
			// Placement waits for Loaded, when the control is in the visual tree and can be
			// measured.
			Loaded += SingleContentPopupControl_Loaded;
		}

		private void SingleContentPopupControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (!_isPopupOnClickPosition)
			{
				CompareViewDecorationUtilities.GetEditorControlFreeToShowRect(_adornedElement,
					out _widthFromCanvasLeftToObjectLeft, out _widthFromObjectRightToCanvasRight, out _heightFromCanvasTopToObjectTop,
					out _heightFromObjectBottomToCanvasBottom);
				// Measuring with unlimited room gives the popup's natural size, unconstrained by
				// the canvas.
				_rootVisual.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
				var desiredSize = _rootVisual.DesiredSize;
				// Each area is the part of the popup that would fit in that corner: the smaller of
				// desired and available height times the smaller of desired and available width.
				var bottomRightArea = Math.Min(desiredSize.Height, _heightFromObjectBottomToCanvasBottom) * Math.Min(desiredSize.Width, _widthFromObjectRightToCanvasRight);
				var bottomLeftArea = Math.Min(desiredSize.Height, _heightFromObjectBottomToCanvasBottom) * Math.Min(desiredSize.Width, _widthFromCanvasLeftToObjectLeft);
				var upperRightArea = Math.Min(desiredSize.Height, _heightFromCanvasTopToObjectTop) * Math.Min(desiredSize.Width, _widthFromObjectRightToCanvasRight);
				var upperLeftArea = Math.Min(desiredSize.Height, _heightFromCanvasTopToObjectTop) * Math.Min(desiredSize.Width, _widthFromCanvasLeftToObjectLeft);

				var area = Math.Max(Math.Max(bottomRightArea, bottomLeftArea), Math.Max(upperRightArea, upperLeftArea));
				// Bottom right wins if its area is more than 90% of the best. With a best of
				// 60000, 57000 wins and 45000 falls through. Otherwise the first of upper right
				// and bottom left that matches the best within 0.01 wins, then upper left. When
				// every area is zero, upper right is chosen.
				if (bottomRightArea > area * 0.9)
				{
					Direction = SingleContentPopupControlDirection.BottomRight;
				}
				else if (ProximateEquals(upperRightArea, area))
				{
					Direction = SingleContentPopupControlDirection.UpperRight;
				}
				else if (ProximateEquals(bottomLeftArea, area))
				{
					Direction = SingleContentPopupControlDirection.BottomLeft;
				}
				else
				{
					Direction = SingleContentPopupControlDirection.UpperLeft;
				}
			}

			// Needed to focus on the popup so that the popup can get Esc key (for close) and MouseWheel event (for scroll).
			Focus();
		}

		private bool ProximateEquals(double value1, double value2)
		{
			// Absolute tolerance of 0.01 in area units, independent of how large the areas are.
			return Math.Abs(value1 - value2) < .01;
		}
	}
}
