using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
	/// <summary>
	/// Interface for the parameter info provider.  This is usually .NET parameter info since
	/// a model tool will use the reference and .NET as a way of specifying its public API.
	/// </summary>
	public interface ITextCodeParameterInfoProvider
	{
		/// <summary>
		/// Returns the start offset of the token that started the ParameterInfo.  This is useful if you
		/// want to use your language's IParseResult to disambiguate some tokens.  For instance, '(' can either
		/// be an open paren or a symbolic token indicating the start of parameter info.  Use this to return the
		/// start offset of the '(' token if you need a way to disambiguate the IParseResult.ParseTokens; 
		/// otherwise, return null.
		/// </summary>
		int? TokenStartOffset { get; }
		
		/// <summary>
		/// Iterates the results of the provider
		/// </summary>
		/// <param name="parseResult">The current parse Results</param>
		/// <param name="reader">
		/// Iterator over the text. The offset of the reader will be located at the end  
		/// of the last param, as determined relative to Invoking. Don't modify this reader.
		/// </param>
		/// <param name="invokeReason">
		/// Reason this was called, for such things as membership operator will trigger 
		/// parameter info.  Explicitly means Ctrl-P. 
		/// </param>
		/// <returns>An ITextCodeParameterInfoItem or null if there wasn't one</returns>
		IEnumerable<ITextCodeParameterInfoItem> GetParameterInfoItems(IParseResult parseResult, ITextCodeTokenReader reader, InvokeReason invokeReason);		
	}
}
