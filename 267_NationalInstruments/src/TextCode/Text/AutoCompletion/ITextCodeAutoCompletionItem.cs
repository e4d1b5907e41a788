using System.Windows.Media;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
	/// <summary>
	/// Interface of an auto completion item
	/// </summary>
	public interface ITextCodeAutoCompletionItem
	{
		/// <summary>
		/// Gets string containing the full name of the item such as "TextCodeFramework.Editor.TextCode.Internal.Autocompletion"
		/// </summary>
		string Name { get; }
		
		/// <summary>
		/// Gets string containing the autocompleted text; ex: if you type "TextCodeFramew" and hit enter, you get 
		/// "TextCodeFramework" in your document and the full name string as the auto complete text
		/// </summary>
		string AutoCompleteText { get; }
		
		/// <summary>
		/// Gets the optional description of the item for AutoCompletion box tooltip
		/// </summary>
		string Description { get; }
		
		/// <summary>
		/// Gets the optional image of the item for the AutoCompletion box
		/// </summary>
		ImageSource ImageSource { get; }
	}
}
