using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
	/// <summary>
	/// Base interface for TextCode editor margin
	/// </summary>
	internal interface ITextCodeEditorViewMargin : IEditorViewMargin
	{
		/// <summary>
		/// Does cleanup
		/// </summary>
		void Cleanup();
	}
}
