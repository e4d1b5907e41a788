using System.Windows;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Input {
	/// <summary>
	/// Provides information about the current input state of the touch device.
	/// </summary>
	internal class InputTouchFrame : IInputTouchFrame {

		private readonly TouchFrameEventArgs originalArgs;

		/// <summary>
		/// Initializes a new instance of the InputTouchFrame class using the specified parameters.
		/// </summary>
		/// <param name="args">The TouchFrameEventArgs to use.</param>
		public InputTouchFrame(TouchFrameEventArgs args) {
			this.originalArgs = args;
		}

		/// <summary>
		/// Returns an IInputTouchPoint that represents the primary touch point.
		/// </summary>
		/// <param name="relativeTo">An element whose coordinate system will be used as reference frame.</param>
		/// <returns>An IInputTouchPoint that represents the primary touch point.</returns>
		public IInputTouchPoint GetPrimaryTouchPoint(UIElement relativeTo) {
			// A new wrapper is made on every call, and the given element sets the coordinate space
			// of its Position.
			return new InputTouchPoint(this.originalArgs.GetPrimaryTouchPoint(relativeTo));
		}

		/// <summary>
		/// Suspends mouse promotion until a touch point is released.
		/// </summary>
		public void SuspendMousePromotionUntilTouchUp() {
			// Without this, WPF also raises promoted mouse events for the same touch, so a gesture
			// already handled as touch would be handled again as clicks.
			this.originalArgs.SuspendMousePromotionUntilTouchUp();
		}

		/// <summary>
		/// Gets an Int32 that returns the timestamp of the touch state.
		/// </summary>
		/// <value>The time of the touch state.</value>
		public int Timestamp {
			get { return this.originalArgs.Timestamp; }
		}
	}
}
