using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Provides an interface for describing and retrieving the parameters for code-completion elements such as types or methods.
    /// </summary>
    /// <remarks>The implementation of this interface is returned by the <see cref="Properties.TextCodeSourceCodeEditor.ParameterInfoProvider">ParameterInfoProvider</see> property.</remarks>
    public interface ITextCodeParameterInfoProvider
    {
        /// <summary>
        /// Gets the collection of parameters for the specified token.
        /// </summary>
        /// <param name="parseResult">The object that contains the results of the language's parse of the text.</param>
        /// <param name="reader">An interface for passively traversing tokens.</param>
        /// <param name="invokeReason">An <see cref="InvokeReason">InvokeReason</see> enumerator that describes the circumstances under which the code-completion overload list was shown.</param>
        /// <returns>An <see cref="IEnumerable{T}"/> of <see cref="ITextCodeParameterInfoItem"/> objects that represent the parameters for the current text position.</returns>
        IEnumerable<ITextCodeParameterInfoItem> GetParameterInfoItems(IParseResult parseResult, ITextCodeTokenReader reader, InvokeReason invokeReason);

        /// <summary>
        /// Gets the start offset in the editor of the list of entity declarations.
        /// </summary>
        int? TokenStartOffset { get; }
    }
}
