using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Initiates a reverse incremental search.
	/// </summary>
	public class ReverseIncrementalSearchAction : EditActionBase
	{
		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to execute the action on.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new System.ArgumentNullException("view");
			
			// Passing true searches backward, which is the only difference from the forward
			// incremental search action.
			view.Searcher.FindNextIncremental(true);
		}
	}
}
