using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text.Outlining
{
    /// <summary>
    /// Provides an interface for providing logical hierarchical outlining nodes in a code file.
    /// </summary>
    public interface IOutliningProvider
    {
        /// <summary>
        /// Gets all outline nodes in the file.
        /// </summary>
        /// <param name="parseResult">An <see cref="IParseResult">IParseResult</see> that contains the results of the language's parse of the text.</param>
        /// <param name="tokenReader">An <see cref="ITextCodeTokenReader">ITextCodeTokenReader</see> object allows lexal traversal services by using an IParser.</param>
        /// <returns>The outline nodes for the document.</returns>
        /// <remarks>This method is automatically called by the editor's outlining and folding services. The <see cref="TextCodeOutliningNode">TextCodeOutliningNode</see> objects returned from this method can have a hierarchical relationship to each other.</remarks>
        IEnumerable<TextCodeOutliningNode> GetOutliningNodes(IParseResult parseResult, ITextCodeTokenReader tokenReader);
    }
}
