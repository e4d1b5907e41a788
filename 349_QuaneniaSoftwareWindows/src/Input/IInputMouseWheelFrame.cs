namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Provides the data of one mouse wheel notification, independent of the platform's event arguments.
	/// </summary>
	public interface IInputMouseWheelFrame {

		/// <summary>
		/// Gets the amount the wheel turned; positive when turned away from the user.
		/// </summary>
		int Delta { get; }

		/// <summary>
		/// Gets or sets whether the notification has been handled.
		/// </summary>
		bool Handled { get; set; }
	}
}
