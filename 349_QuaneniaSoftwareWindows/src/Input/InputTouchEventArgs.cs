using System;
using System.Windows;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Provides event args for touch-related events.
	/// </summary>
	public class InputTouchEventArgs : EventArgs {

		private readonly TouchEventArgs originalArgs;

		/// <summary>
		/// Initializes a new instance of the <see cref="InputTouchEventArgs"/> class.
		/// </summary>
		/// <param name="args">The <see cref="TouchEventArgs"/> to use.</param>
		public InputTouchEventArgs(TouchEventArgs args) {
			this.originalArgs = args;
		}

		/// <summary>
		/// Returns the position of the touch point with respect to the specified element.
		/// </summary>
		/// <param name="relativeTo">The element whose coordinate system will be used as reference.</param>
		/// <returns>The <see cref="IInputTouchPoint"/>.</returns>
		public IInputTouchPoint GetTouchPoint(IInputElement relativeTo) {
			// Each call wraps a new point, and relativeTo sets the coordinate space. Positions
			// taken for different elements are therefore not directly comparable.
			return new InputTouchPoint(this.originalArgs.GetTouchPoint(relativeTo));
		}

		/// <summary>
		/// Marks the routed event as handled; and prevents any class listener from being invoked.
		/// </summary>
		/// <value><see langword="true" /> if the event is handled; otherwise, <see langword="false" />.</value>
		public bool Handled {
			get { return this.originalArgs.Handled; }
			// This writes through to the original touch args, so handling here stops further
			// routing of that event.
			set { this.originalArgs.Handled = value; }
		}

		/// <summary>
		/// Returns a timestamp for a touch event.
		/// </summary>
		/// <value>An integer representing the timestamp of the event.</value>
		public int Timestamp {
			get { return this.originalArgs.Timestamp; }
		}

		/// <summary>
		/// Gets the touch device that generated this touch event. 
		/// </summary>
		/// <value>The <see cref="IInputTouchDevice"/>.</value>
		public IInputTouchDevice TouchDevice {
			// Each read creates a new wrapper, so two reads give distinct objects over the same
			// device.
			get { return new InputTouchDevice(this.originalArgs.TouchDevice); }
		}
	}
}
