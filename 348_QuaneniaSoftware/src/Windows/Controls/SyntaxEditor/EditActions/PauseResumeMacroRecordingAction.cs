using System;

using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Pauses or resumes a macro recording.
	/// </summary>
	public class PauseResumeMacroRecordingAction : EditActionBase {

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
			// Stopped has nothing to pause or resume, so the action is disabled then.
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

			// Any state other than Recording or Paused falls through and changes nothing. Because
			// the action is not recordable, pausing and resuming never enter the macro.
			switch (view.SyntaxEditor.MacroRecording.State) {
				case MacroRecordingState.Recording:
					view.SyntaxEditor.MacroRecording.Pause();
					break;
				case MacroRecordingState.Paused:
					view.SyntaxEditor.MacroRecording.Resume();
					break;
			}
		}
	}
}
