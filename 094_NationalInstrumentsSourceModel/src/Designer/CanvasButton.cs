using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Divelements.SandRibbon;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Overrides Button (Divelements) to intercept mouse events before they reach
	/// the underlying ribbon framework and handle them differently, such as preventing
	/// keyboard navigation when the canvas is highlighted.
	/// </summary>
	public class CanvasButton: Button
	{
		/// <summary>
		/// The button was clicked.
		/// </summary>
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
		public event RoutedEventHandler Click
		{
			// The handlers are stored with the routed event system rather than a delegate field,
			// so they are reached only through ClickEvent being raised on this button.
			add { this.AddHandler(ClickEvent, value); }
			remove { this.RemoveHandler(ClickEvent, value); }
		}

		/// <summary>
		/// Alternate version of left mouse down.  This is run during the selected window's preview handlers.
		/// </summary>
		private void OnSelectedMouseButtonDown(object sender, RoutedEventArgs e)
		{
			// The cast throws if this handler is ever registered for an event whose args are not
			// SelectedMouseButtonDownEventArgs.
			SelectedMouseButtonDownEventArgs args = (SelectedMouseButtonDownEventArgs)e;
			// Delegate to the canvas handler.
			OnCanvasMouseLeftButtonDown(sender, args.MouseButtonEventArgs);
		}

		private void OnCanvasMouseEnter(object sender, MouseEventArgs e)
		{
			// Canvas mouse enter is forwarded to the button's own handling, so hover behaves as if
			// the pointer entered the button directly.
			base.OnMouseEnter(e);
		}

		private void OnCanvasMouseLeave(object sender, MouseEventArgs e)
		{
			base.OnMouseLeave(e);
		}

		private void OnCanvasMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
		}

		/// <summary>
		/// Called when the button gets focus.
		/// </summary>
		/// <param name="e">event args</param>
		protected override void OnGotFocus(RoutedEventArgs e)
		{
			base.OnGotFocus(e);
		}

		/// <summary>
		/// Called when the button loses focus.
		/// </summary>
		/// <param name="e">event args</param>
		protected override void OnLostFocus(RoutedEventArgs e)
		{
			base.OnLostFocus(e);
		}

		protected override void OnActivate(ActivateEventArgs e)
		{
			base.OnActivate(e);
			// Activation, whether from mouse or keyboard, always raises ClickEvent after the base
			// activation has run.
			this.RaiseEvent(new RoutedEventArgs(ClickEvent, this));
		}

		/// <summary>
		/// Initializes an instance of <see cref="CanvasButton"/>.
		/// </summary>
		public CanvasButton()
		{
			// These registrations route canvas and selection-layer mouse input to this control;
			// without them the canvas would consume the input before the button saw it.
			DesigntimeCanvas.AddPreviewMouseEnter(this, OnCanvasMouseEnter);
			DesigntimeCanvas.AddPreviewMouseLeave(this, OnCanvasMouseLeave);
			DesigntimeCanvas.AddMouseLeftButtonDown(this, OnCanvasMouseLeftButtonDown);
			DesignerEditControl.AddSelectedMouseButtonDownHandler(this, OnSelectedMouseButtonDown);
		}

		/// <summary>
		/// The button click event.
		/// </summary>
		public static readonly RoutedEvent ClickEvent =
			EventManager.RegisterRoutedEvent("CanvasButtonClick", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(CanvasButton));
	}
}
