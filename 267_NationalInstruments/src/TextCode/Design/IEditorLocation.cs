using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Text;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.TextCode.Design
{
	/// <summary>
	/// These areas are completely analogous to the zones presented by action sensitive resources in the Quanenia library
	/// </summary>
	public enum EditorArea
	{
		/// <summary>
		/// The text area in the editor.
		/// </summary>
		Text,

		/// <summary>
		/// The background color in the editor.
		/// </summary>
		Background,

		/// <summary>
		/// The margin area in the editor.
		/// </summary>
		Margin,

		/// <summary>
		/// The border area in the editor.
		/// </summary>
		Border,
	}

	/// <summary>
	/// Interface describing an EditorLocation
	/// </summary>
	public interface IEditorLocation
	{
		/// <summary>
		/// Specifies where the mouse is located in the editor
		/// </summary>
		/// <see cref="HitTestEditor"/>
		EditorArea EditorArea { get; }

		/// <summary>
		/// Specifies the location of the EditorArea point. 
		/// -1 if <see cref="EditorArea"/> is not <see cref="EditorArea.Text"/> or 
		/// The valid offset if <see cref="EditorArea"/> is <see cref="EditorArea.Text"/>
		/// </summary>
		int EditorOffset { get; }

		/// <summary>
		/// Gets the LexicalTokenID at the specified location or -1.
		/// </summary>
		/// <returns>The LexicalTokenID at the specified location or -1.</returns>
		int GetLexicalTokenId();

		/// <summary>
		/// Gets the lexical token text.
		/// </summary>
		/// <returns>the string of the token, empty string if not found</returns>
		string GetLexicalTokenText();
	}
}
