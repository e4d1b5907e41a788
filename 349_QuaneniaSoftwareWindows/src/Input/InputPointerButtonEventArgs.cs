using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Represents event arguments for an pointer button event.
	/// </summary>
	public class InputPointerButtonEventArgs : InputPointerEventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="InputPointerButtonEventArgs"/> class.
		/// </summary>
		/// <param name="e">The <see cref="InputEventArgs"/> instance containing the event data.</param>
		/// <param name="isPrimaryButton">A value indicating whether the button is considered a primary button.</param>
		public InputPointerButtonEventArgs(InputEventArgs e, bool isPrimaryButton) : base(e) {
			// The caller decides what counts as primary, and the wrapped args are not inspected
			// for this.
			this.IsPrimaryButton = isPrimaryButton;
		}
		
		/// <summary>
		/// Marks the event as handled when set.
		/// </summary>
		/// <value><see langword="true" /> if the event is handled; otherwise, <see langword="false" />.</value>
		public bool Handled {
			get { return this.WrappedEventArgs.Handled; }
			// The flag is set on the original event args, so handling here affects their routing.
			set { this.WrappedEventArgs.Handled = value; }
		}

		/// <summary>
		/// Gets whether the button is considered a primary button.
		/// </summary>
		/// <value>A value indicating whether the button is the primary button.</value>
		public bool IsPrimaryButton { get; private set; }

		/// <summary>
		/// The wrapped <see cref="InputEventArgs"/> object.
		/// </summary>
		/// <value>A <see cref="InputEventArgs"/>.</value>
		public new InputEventArgs WrappedEventArgs {
			// This returns the same object as the base property and only re-declares it on this
			// type.
			get { return base.WrappedEventArgs; }
		}
	}
}
