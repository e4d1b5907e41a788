using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
	/// <summary>
	/// This is an interface for an auto completion provider, such as .NET auto completion.  Implement this
	/// when you need to provide auto completion for a new language and register it in your ILanguageServiceProvider.
	///
	/// If you don't have your own lexer, you can rely on the TextCodeLexer object and just extract the information
	/// you need from the lexical tokens.  If you have your own lexer, then you will probably want to do something
	/// similar.
	/// 
	/// For a more complete example of how to implement auto completion, consult the EditorComplexSample.
	/// 
	/// For the EditorSkeleton, you would access this interface (if implemented) through the following line of code.  m_skeletonLanguageService 
	/// is of type ILanguageServiceProvider:
	///
	/// ITextCodeParameterInfoProvider autoCompleteInfo = 
	///					     m_skeletonLanguageService.CreateLanguageService&lt;ITextCodeParameterInfoProvider&gt().
	///
	/// If CreateLanguageService returns null, then language service is not registered.
	/// </summary>
	public interface ITextCodeAutoCompletionProvider
	{
		/// <summary>
		/// This is called when auto completion is invoked.  If you return null or an empty list, nothing will happen.
		/// It is up to you to filter items based on the reader location, the current offset, the word
		/// thats being completed, etc.
		/// 
		/// To see an example of filtering, look at the ModelParameterAutoCompletionProvider in EditorComplexSample.
		/// </summary>
		/// <param name="parseResult">The current parser results.</param>
		/// <param name="reader">This reader is positioned at the text offset where the IDE currently is.  Use this
		///                      to your advantage to extract context.  Set "EnsureCurrentOffsetIsNotComment" to true if
		///                      you need to ensure the current offset is outside of a comment.</param>
		/// <param name="invokeReason">
		/// This describes the reason this method was called.
		/// 1) AutoCompletion was manually invoked.  Usually this is done through ctrl+J
		/// 2) AutoCompletion was automatically invoked.  This is currently set to happen when the user types a "."
		/// If you want different behavior based on which context was chosen, use this flag to discriminate on the filtering.
		/// </param>
		/// <returns>An enumerable list of ITextCodeAutoCompletionItems.  Return null or an empty list if nothing
		///				 matched.</returns>
		IEnumerable<ITextCodeAutoCompletionItem> GetAutoCompletionItems(IParseResult parseResult, ITextCodeTokenReader reader, InvokeReason invokeReason);

		/// <summary>
		/// This is a string containing all chars which can be used to commit an auto complete item. If you
		/// don't implement this, then axKeyDownHandled by the framework.
		/// </summary>
		string CommitCharacters { get; }

		/// <summary>
		/// Determines whether enter key handled by host on commit or not
		/// </summary>
		bool IsEnterKeyHandledOnCommit { get; }
		
		/// <summary>
		/// Returns a string containing the characters that can be used to start completing a TextCode word
		/// For example, your language might define a word as being a pnemonic "mov" or a global variable 
		/// '%ChangeMe."  To have autotext work, you need to return "%" during autotext initialization.
		/// Otherwise, you will never get called when the '%' character is typed.
		/// </summary>
		string AdditionalWordStartCharacters { get; }
	}
}
