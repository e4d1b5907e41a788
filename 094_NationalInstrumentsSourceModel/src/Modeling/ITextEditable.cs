using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// An element whose text can be edited in place. Call CanEditText before EditText, and end the
	/// edit with FinishEdit.
	/// </summary>
	public interface ITextEditable
	{
		/// <summary>
		/// Determines if a source element can be edited.
		/// </summary>
		/// <param name="source">The element to check.</param>
		/// <returns>True, if the source element can be edited; otherwise, false.</returns>
		bool CanEditText(FrameworkElement source);
		
		/// <summary>
		/// Makes the given source element editable.
		/// </summary>
		/// <param name="source">The source element to edit.</param>
		FrameworkElement EditText(FrameworkElement source);

		/// <summary>
		/// Does any customization of the given text box needed to run the editable interface (such as attaching style types, etc)
		/// </summary>
		/// <param name="box">The text box to customize</param>
		void CustomizeTextBox(TextBox box);
		
		/// <summary>
		/// Gets the text of the given element.
		/// </summary>
		/// <param name="source">The element</param>
		/// <returns>String</returns>
		string GetText(FrameworkElement source);

		/// <summary>
		/// Sets the text of the given element.
		/// </summary>
		/// <param name="source">The element</param>
		/// <param name="value">The text of the element</param>
		void SetText(FrameworkElement source, string value);

		/// <summary>
		/// Makes the given source element editable using the specified navigation.
		/// </summary>
		/// <param name="source">The source element to edit.</param>
		/// <param name="navigate">The direction to move when the editor's complete.</param>
		FrameworkElement EditText(FrameworkElement source, TextEditorNavigation navigate);

		/// <summary>
		/// Indicates that the editor should be closed.
		/// </summary>
		/// <param name="source">The source element to edit.</param>
		void  FinishEdit(FrameworkElement source);
	}
}
