using System.Windows;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Provides the state of a touch device, independent of the platform's touch device.
	/// </summary>
	public interface IInputTouchDevice {

		/// <summary>
		/// Gets the element the touch contact is directly over, if any.
		/// </summary>
		UIElement DirectlyOver { get; }
	}
}
