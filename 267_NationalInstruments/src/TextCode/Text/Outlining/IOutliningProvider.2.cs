using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text.Outlining
{
    /// <summary>
    /// Provides outlining nodes.
    /// </summary>
    public interface IOutliningProvider
    {
        /// <summary>
        /// Gets a list of outlining nodes.
        /// </summary>
        IEnumerable<TextCodeOutliningNode> GetOutliningNodes(IParseResult parseResult, ITextCodeTokenReader tokenReader);
    }
}
