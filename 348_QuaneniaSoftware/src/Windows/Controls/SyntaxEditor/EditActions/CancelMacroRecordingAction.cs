using System;

using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Cancels a macro recording.
	/// </summary>
	public class CancelMacroRecordingAction : EditActionBase {

		/// <summary>
		/// Returns whether the action can be executed.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		/// <returns>
		/// <c>true</c> if the action can be executed; otherwise <c>false</c>.
		/// </returns>
		public override bool CanExecute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(nameof(view));

			MacroRecordingState state = view.SyntaxEditor.MacroRecording.State;
			// Cancelling is offered only while a recording is running or paused.
			if ((state == MacroRecordingState.Recording) || (state == MacroRecordingState.Paused))
				return true;
			return false;
		}

		/// <summary>
		/// Returns whether the action can be recorded in a macro.
		/// </summary>
		public override bool CanRecordInMacro => false;

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(nameof(view));

			// This action is not recordable, so cancelling never becomes part of a macro.
			view.SyntaxEditor.MacroRecording.Cancel();
		}
	}
}
