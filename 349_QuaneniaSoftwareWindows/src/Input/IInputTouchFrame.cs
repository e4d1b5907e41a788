using System.Windows;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Provides one frame of touch input, independent of the platform's touch frame event arguments.
	/// </summary>
	public interface IInputTouchFrame {

		/// <summary>
		/// Returns the primary touch contact of the frame, relative to the given element.
		/// </summary>
		/// <param name="relativeTo">The element whose coordinate space the position uses.</param>
		/// <returns>The primary touch contact.</returns>
		IInputTouchPoint GetPrimaryTouchPoint(UIElement relativeTo);

		/// <summary>
		/// Stops mouse events being promoted from the touch until the contact lifts.
		/// </summary>
		void SuspendMousePromotionUntilTouchUp();

		/// <summary>
		/// Gets the time stamp of the frame.
		/// </summary>
		int Timestamp { get; }
	}
}
