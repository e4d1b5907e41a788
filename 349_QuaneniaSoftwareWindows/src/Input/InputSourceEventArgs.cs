using System;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Provides event args for touch-related events.
	/// </summary>
	public class InputSourceEventArgs : EventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="InputSourceEventArgs"/> class.
		/// </summary>
		/// <param name="touchFrame">The associated touch frame.</param>
		public InputSourceEventArgs(IInputTouchFrame touchFrame) {
			// The frame is kept exactly as passed, including null, and nothing from it is read
			// here.
			this.TouchFrame = touchFrame;
		}

		/// <summary>
		/// Gets the <see cref="IInputTouchFrame"/>.
		/// </summary>
		/// <value>The <see cref="IInputTouchFrame"/> that provides information about the current touch state of the system.</value>
		public IInputTouchFrame TouchFrame { get; private set; }
	}
}
