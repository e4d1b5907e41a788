/*
 * Tells a double click apart from a click-and-drag on one project item. A first left press
 * captures the mouse, arms dragging and starts a 400 ms timer. A press while that timer still runs
 * opens the item's source file for editing. If an armed press moves more than 5 pixels on either
 * axis, a drag of the view model's source fragment starts. Releasing the button or leaving the
 * control disarms the drag.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
	public partial class ProjectItemControl : System.Windows.Controls.UserControl, System.ComponentModel.INotifyPropertyChanged
	{
		bool _dragging;
		Point _initialMousePosition;
		DispatcherTimer _timer = new DispatcherTimer();

		public ProjectItemControl()
		{
			// The interval is the double-click window: a second press within 400 ms of the first
			// finds the timer still running.
			_timer.Interval = TimeSpan.FromMilliseconds(400);
			_timer.Tick += Timer_Tick;
			
			InitializeComponent();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
		private NationalInstruments.SourceModel.Envoys.Envoy Envoy
		{
			get
			{
				var viewModel = this.DataContext as ProjectItemViewModel;
				if (viewModel != null)
					return viewModel.ItemData as NationalInstruments.SourceModel.Envoys.Envoy;
				else
					return null;
			}
		}
		
		private void Timer_Tick(object sender, EventArgs e)
		{
			// One tick ends the window, so the next press counts as a first press again.
			_timer.Stop();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
		private void OnPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			_initialMousePosition = e.GetPosition(this);
			// A running timer means this press is the second of a double click, so it neither
			// captures the mouse nor arms a drag.
			if (_timer.IsEnabled)
			{
				var viewModel = this.DataContext as ProjectItemViewModel;
				if (viewModel != null)
				{
					var sourceRef = viewModel.ItemData as NationalInstruments.SourceModel.Envoys.SourceFileReference;
					if (sourceRef != null)
						sourceRef.Edit();
				}
			}
			else
			{
				this.CaptureMouse();
				_dragging = true;
				_timer.Start();

				NationalInstruments.SourceModel.Designer.DesignerUIHelpers.PlatformRecordMouseEvent(this, e);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
		private void OnPreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			if (!_dragging)
				return;

			Point mousePosition = e.GetPosition(this);
			// For example, a move from (10,10) to (16,10) gives 6 > 5 and starts a drag, while a
			// move to (15,10) gives 5 and does not.
			if (Math.Abs(mousePosition.X - _initialMousePosition.X) > 5 ||
				Math.Abs(mousePosition.Y - _initialMousePosition.Y) > 5)
			{
				// This is cleared first so that further moves during the drag do not start it
				// again.
				_dragging = false;
				StartDrag();
			}

		}
	
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
		private void StartDrag()
		{
			this.ReleaseMouseCapture();

			var drag = (this.DataContext as ProjectItemViewModel).GetDraggableSourceFragement();

			// A null or empty fragment means there is nothing to drag, so no drag operation
			// starts.
			if (string.IsNullOrEmpty(drag))
				return;

			var data = new NationalInstruments.Core.Platform.Restricted.DataObject("System.String", drag);
			NationalInstruments.Core.Platform.Restricted.DragDropSupport.PlatformDoDragDrop(this,
				data, NationalInstruments.Core.Platform.Restricted.DragDropEffects.Scroll | NationalInstruments.Core.Platform.Restricted.DragDropEffects.Copy | NationalInstruments.Core.Platform.Restricted.DragDropEffects.Move, null);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
		private void OnPreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			_dragging = false;
			this.ReleaseMouseCapture();
		}
			
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
		private void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			// This gives a last chance to start a drag if the pointer moved far enough before it
			// left.
			this.OnPreviewMouseMove(sender, e);
			this._dragging = false;
			this.ReleaseMouseCapture();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
		public event PropertyChangedEventHandler PropertyChanged;

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
		private void NotifyChanged(string name)
		{
			if (null != PropertyChanged)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
}
