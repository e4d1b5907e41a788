using System.Windows;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Provides one touch contact, independent of the platform's touch point.
	/// </summary>
	public interface IInputTouchPoint {

		/// <summary>
		/// Gets the last action of the contact (down, move or up).
		/// </summary>
		TouchAction Action { get; }

		/// <summary>
		/// Gets the position of the contact relative to the element it was taken for.
		/// </summary>
		Point Position { get; }

		/// <summary>
		/// Gets the device that made the contact.
		/// </summary>
		IInputTouchDevice TouchDevice { get; }
	}
}
