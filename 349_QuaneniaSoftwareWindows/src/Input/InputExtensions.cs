using System.Windows;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Provides extensions for the input classes.
	/// </summary>
	internal static class InputExtensions {

		/// <summary>
		/// Gets the click count from the specified event args.
		/// </summary>
		/// <param name="e">The <see cref="InputEventArgs"/> instance containing the event data.</param>
		/// <returns>The click count.</returns>
		public static int GetClickCount(this InputEventArgs e) {
			// Only mouse button events carry a click count. Keyboard, wheel and touch input all
			// count as a single click.
			MouseButtonEventArgs mouseArgs = e as MouseButtonEventArgs;
			if (mouseArgs != null)
				return mouseArgs.ClickCount;

			return 1;
		}

		/// <summary>
		/// Gets the position within the specified element.
		/// </summary>
		/// <param name="e">The <see cref="InputEventArgs"/> instance containing the event data.</param>
		/// <param name="relativeTo">The element.</param>
		/// <returns>The mapped position.</returns>
		public static Point GetPosition(this InputEventArgs e, UIElement relativeTo) {
			MouseEventArgs mouseArgs = e as MouseEventArgs;
			if (mouseArgs != null)
				return mouseArgs.GetPosition(relativeTo);
			else {
				TouchEventArgs touchArgs = e as TouchEventArgs;
				if (touchArgs != null) {
					// A touch position is the center of the contact bounds. For example, bounds at
					// (10,20) sized 4x6 give (12,23).
					var bounds = touchArgs.GetTouchPoint(relativeTo).Bounds;
					return new Point(bounds.Left + (bounds.Width / 2), bounds.Top + (bounds.Height / 2));
				}
			}

			// Input that is neither mouse nor touch yields (0,0).
			return new Point();
		}
	}
}
