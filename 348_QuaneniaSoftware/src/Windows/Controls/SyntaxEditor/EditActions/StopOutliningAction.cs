using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using System;
using Text = QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Begins manual outlining mode if the <see cref="IOutliningManager.ActiveMode"/> property is not already set to <see cref="OutliningMode.Manual"/>, or removes all manual outlining nodes if the <see cref="IOutliningManager.ActiveMode"/> property is already set to <see cref="OutliningMode.Manual"/>.
	/// </summary>
	public class StopOutliningAction : EditActionBase
	{
		/// <summary>
		/// Determines whether the action can be executed.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> interface for the target <see cref="SyntaxEditor"/>.</param>
		/// <returns>
		/// <see langword="true"/> if the action can be executed; otherwise, <see langword="false"/>.
		/// The default is <see langword="true"/>.
		/// </returns>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is <see langword="null"/>.</exception>
		public override bool CanExecute(IEditorView view) 
		{
			// Check params
			if (view == null)
				throw new ArgumentNullException("view");

			// The document may be null, so it is checked before any member is read.
			Text.IEditorDocument document = view.SyntaxEditor.Document;

			// Must have an outlining manager
			if ((document == null) || (document.OutliningManager == null))
				return false;

			// Must have at least one root node if in manual mode
			if (document.OutliningManager.ActiveMode == OutliningMode.Manual)
			{
				// In manual mode the command removes nodes, so with none it has nothing to do.
				if (document.OutliningManager.RootNode.Count == 0)
					return false;
			}

			// Must be enabled
			OutliningMode mode = document.OutliningMode;
			// Here the document's own mode setting is tested, which is separate from the manager's
			// active mode checked above.
			if ((mode == OutliningMode.None) || (mode == OutliningMode.Automatic))
				return false;

			// Outlining is enabled and, if in manual mode, there are nodes to remove.
			return true;
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> interface for the target <see cref="SyntaxEditor"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is <see langword="null"/>.</exception>
		/// <seealso cref="CanExecute"/>
		public override void Execute(IEditorView view) 
		{
			// Check params
			if (view == null)
				throw new ArgumentNullException("view");

			// Execute repeats none of the CanExecute checks.
			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager != null)
			{
				// The first run switches to manual mode; a later run while already manual clears
				// the manual nodes.
				if (outliningManager.ActiveMode != OutliningMode.Manual)
					outliningManager.ActiveMode = OutliningMode.Manual;
				else
					outliningManager.RemoveAllManualNodes();
				// Either branch can change layout, so the caret is brought back into view.
				view.Scroller.ScrollToCaret();
			}
		}
	}
}
