using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;

namespace NationalInstruments.TextCode.Design
{
	/// <summary>
	/// Gathers what editor commands on a node document need: its find and replace state, read-only
	/// flag, the active editor view and the node document view model.
	/// </summary>
	internal interface INodeDocumentCommandsViewModel
	{
		/// <summary>
		/// Returns the Find and Replace manager for the node
		/// </summary>
		FindViewModel FindViewModel { get; }

		/// <summary>
		/// True if the node is read only. Defers to EditorView.IsReadOnly otherwise.
		/// </summary>
		bool IsReadOnly { get; set; }

		/// <summary>
		/// True if local search is enabled.
		/// </summary>
		bool IsLocalSearchEnabled { get; }

		/// <summary>
		/// Gets or sets the active editor view.
		/// </summary>
		IEditorView ActiveEditorView { get; set; }

		/// <summary>
		/// Returns the TextCodeNodeDocumentViewModel for use in editor commands.
		/// </summary>
		TextCodeNodeDocumentViewModel TextCodeNodeDocumentViewModel { get; }
	}
}
