using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Initiates an incremental search.
	/// </summary>
	public class IncrementalSearchAction : EditActionBase
	{
		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to execute the action on.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new System.ArgumentNullException("view");
			
			// Passing false searches forward; the reverse action passes true.
			view.Searcher.FindNextIncremental(false);
		}
	}
}
