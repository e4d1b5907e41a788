using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Represents a mouse wheel frame.
	/// </summary>
	public class InputMouseWheelFrame : IInputMouseWheelFrame {

		private readonly MouseWheelEventArgs originalArgs;

		/// <summary>
		/// Initializes a new instance of the InputMouseWheelFrame class using the specified MouseWheelEventArgs instance.
		/// </summary>
		/// <param name="args">The MouseWheelEventArgs instance to use.</param>
		public InputMouseWheelFrame(MouseWheelEventArgs args) {
			// The args are not null-checked here, so a null value only fails when Delta or Handled
			// is read.
			this.originalArgs = args;
		}

		/// <summary>
		/// Gets the distance the wheel has rotated, expressed in multiples or divisions of <see cref="SystemParameters.WheelScrollLines"/>.
		/// </summary>
		/// <value>A <see cref="Int32"/> indicating the distance the mouse wheel has rotated.</value>
		public int Delta {
			// This is the raw WPF delta, where one wheel notch commonly reports 120. It is
			// positive when the wheel is rotated away from the user.
			get { return this.originalArgs.Delta; }
		}

		/// <summary>
		/// Marks the routed event as handled; and prevents any class listener from being invoked.
		/// </summary>
		/// <value><see langword="true" /> if the event is handled; otherwise, <see langword="false" />.</value>
		public bool Handled {
			get { return this.originalArgs.Handled; }
			// This writes through to the original event args, so setting it also stops further
			// routing of that event.
			set { this.originalArgs.Handled = value; }
		}
	}
}
