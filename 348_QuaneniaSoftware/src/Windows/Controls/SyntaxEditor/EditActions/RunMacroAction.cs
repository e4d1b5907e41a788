using System;

using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Runs a macro.
	/// </summary>
	public class RunMacroAction : EditActionBase {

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

			// A macro cannot run while one is being recorded or paused, or before any macro
			// exists.
			return ((view.SyntaxEditor.MacroRecording.State == MacroRecordingState.Stopped) && (view.SyntaxEditor.MacroRecording.LastMacroAction != null));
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

			// The null check is repeated for direct calls. The macro runs on the editor's active
			// view rather than the view passed in.
			MacroAction macroAction = view.SyntaxEditor.MacroRecording.LastMacroAction;
			if (macroAction != null)
				view.SyntaxEditor.ActiveView.ExecuteEditAction(macroAction);
		}
	}
}
