using System;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Represents a <see cref="System.Windows.Input.RoutedUICommand"/> that is specific for an action.
	/// </summary>
	public class EditActionCommand : System.Windows.Input.RoutedUICommand {

		private IEditAction action;

		/// <summary>
		/// Initializes a new instance of the <see cref="EditActionCommand"/> class.
		/// </summary>
		/// <param name="text">A <see cref="String"/> value representing the text for the command.</param>
		/// <param name="action">An <see cref="IEditAction"/> value.</param>
		public EditActionCommand(string text, IEditAction action)
			: base(text, action != null ? action.Key : string.Empty, typeof(SyntaxEditor)) {
			// The base constructor runs first and receives an empty name when the action is null;
			// the exception thrown here is what the caller then sees.
			if (action == null)
				throw new ArgumentNullException(nameof(action));

			this.action = action;
		}

		/// <summary>
		/// Gets the action to which the command is specific.
		/// </summary>
		/// <value>The action to which the command is specific.</value>
		public IEditAction Action {
			get { return this.action; }
		}
	}
}
