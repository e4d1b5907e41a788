#region Using directives

using NationalInstruments.Core;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Shell;

#endregion

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Interface for the CCodeViewModel
    /// </summary>
    public interface IDebuggableCCode
    {
        /// <summary>
        /// Gets the Location label for the node
        /// </summary>
        string LocationLabel { get; }

        /// <summary>
        /// Gets the source file name for the content.
        /// </summary>
        string DebuggingFileName { get; }

        /// <summary>
        /// Gets the TextCodeContent
        /// </summary>
        ITextCodeContent TextCodeContent { get; }

        /// <summary>
        /// Highlights the range of code and scrolls to it if it is not already in view, doing nothing if the mappers
        /// have not finished their cleanup yet.
        /// </summary>
        void HighlightRange(PositionRange range, DocumentEditSite editSite);
    }
}
