using System.Windows;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Provides information about a contact between a touch from input hardware and a UI element.
	/// </summary>
	internal class InputTouchPoint : IInputTouchPoint {

		/// <summary>
		/// The point is already mapped to one element, so Position stays in that element's
		/// coordinates. TouchDevice makes a new wrapper on every read.
		/// </summary>
		private readonly TouchPoint touchPoint;

		/// <summary>
		/// Initializes a new instance of the <see cref="InputTouchPoint"/> class.
		/// </summary>
		/// <param name="touchPoint">The wrapped <see cref="TouchPoint"/>.</param>
		public InputTouchPoint(TouchPoint touchPoint) {
			// No null check is made here, so a null point only fails when a property is read.
			this.touchPoint = touchPoint;
		}

		/// <summary>
		/// Gets the action taken by the touch point.
		/// </summary>
		/// <value>One of the <see cref="TouchAction"/> values.</value>
		public TouchAction Action { get { return touchPoint.Action; } }

		/// <summary>
		/// Gets the position of the touch point relative to the element provided to <see cref="TouchEventArgs.GetTouchPoint"/>.
		/// </summary>
		/// <value>The position of the touch point relative to the element provided to <see cref="TouchEventArgs.GetTouchPoint"/>.</value>
		public Point Position { get { return this.touchPoint.Position; } }

		/// <summary>
		/// Gets the touch device that generated this touch event.
		/// </summary>
		/// <value>The <see cref="IInputTouchDevice"/>.</value>
		public IInputTouchDevice TouchDevice { get { return new InputTouchDevice(this.touchPoint.TouchDevice); } }
	}
}
