using System;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Represents event arguments specifying data for a mouse wheel event.
	/// </summary>
	public class InputMouseWheelEventArgs : EventArgs {

		private readonly IInputMouseWheelFrame mouseWheelFrame;

		/// <summary>
		/// Initializes a new instance of the <see cref="InputMouseWheelEventArgs"/> class.
		/// </summary>
		/// <param name="mouseWheelFrame">The associated mouse wheel frame.</param>
		public InputMouseWheelEventArgs(IInputMouseWheelFrame mouseWheelFrame) {
			// The frame is stored as given without a null check, so MouseWheelFrame can return
			// null.
			this.mouseWheelFrame = mouseWheelFrame;
		}

		/// <summary>
		/// Gets the related mouse wheel frame.
		/// </summary>
		/// <value>The related <see cref="IInputMouseWheelFrame"/>.</value>
		public IInputMouseWheelFrame MouseWheelFrame {
			get { return this.mouseWheelFrame; }
		}
	}
}
