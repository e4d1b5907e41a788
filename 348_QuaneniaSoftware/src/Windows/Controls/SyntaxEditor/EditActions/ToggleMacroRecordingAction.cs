using System;

using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Toggles macro recording.
	/// </summary>
	public class ToggleMacroRecordingAction : EditActionBase {
		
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

			// Stopped starts a new recording, and both Recording and Paused stop it. This action
			// is not recordable, so the toggle itself is never captured.
			if (view.SyntaxEditor.MacroRecording.State == MacroRecordingState.Stopped)
				view.SyntaxEditor.MacroRecording.Record();
			else
				view.SyntaxEditor.MacroRecording.Stop();
		}
	}
}
