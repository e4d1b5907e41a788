using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace NationalInstruments.TextCode.Design
{
	/// <summary>
	/// Describes a control that navigates to a location in an editor view.
	/// </summary>
	public interface IGoToControl
	{
		/// <summary>
		/// Gets the editor view to navigate in.
		/// </summary>
		IEditorView EditorView { get; }

		/// <summary>
		/// Called when navigation begins.
		/// </summary>
		void OnBeginGoTo();
	}
}
