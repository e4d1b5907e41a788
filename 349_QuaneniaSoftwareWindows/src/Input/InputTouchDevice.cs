using System.Windows;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Provides information about contact between a touch from input hardware and the user interface (UI) in an application.
	/// </summary>
	internal class InputTouchDevice : IInputTouchDevice {

		/// <summary>
		/// This wrapper holds no state of its own, and a new one is made on every TouchDevice read.
		/// Compare the underlying devices, not the wrappers. DirectlyOver is null when the element
		/// under the touch is not a UIElement.
		/// </summary>
		private readonly TouchDevice touchDevice;

		/// <summary>
		/// Initializes a new instance of the <see cref="InputTouchDevice"/> class.
		/// </summary>
		/// <param name="touchDevice">The wrapped <see cref="TouchDevice"/>.</param>
		public InputTouchDevice(TouchDevice touchDevice) {
			this.touchDevice = touchDevice;
		}

		/// <summary>
		/// Gets the element that the touch device is currently directly over.
		/// </summary>
		/// <value>The element that the touch device is currently directly over.</value>
		public UIElement DirectlyOver { get { return this.touchDevice.DirectlyOver as UIElement; } }
	}
}
