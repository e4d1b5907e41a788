using System;
using System.Windows;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Provides data for a pointer (mouse or touch) event, wrapping the platform's event arguments.
	/// </summary>
	public class InputPointerEventArgs : EventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="InputPointerEventArgs"/> class.
		/// </summary>
		/// <param name="e">The platform's event arguments.</param>
		public InputPointerEventArgs(InputEventArgs e) {
			if (e == null)
				throw new ArgumentNullException(nameof(e));

			this.WrappedEventArgs = e;
		}

		/// <summary>
		/// Gets the number of clicks: a mouse button's click count, else 1.
		/// </summary>
		public int ClickCount {
			get { return this.WrappedEventArgs.GetClickCount(); }
		}

		/// <summary>
		/// Returns the pointer position relative to the given element.
		/// </summary>
		/// <param name="relativeTo">The element whose coordinate space is used.</param>
		/// <returns>The pointer position.</returns>
		public Point GetPosition(UIElement relativeTo) {
			return this.WrappedEventArgs.GetPosition(relativeTo);
		}

		/// <summary>
		/// Gets the platform's event arguments.
		/// </summary>
		public InputEventArgs WrappedEventArgs { get; private set; }
	}
}
