using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Common TextCode extensions.
    /// </summary>
    public static class TextCodeExtensions
    {
        /// <summary>
        /// Gets the <typeparamref name="TextCodeContent"/> for the <paramref name="content"/>. If <paramref name="content"/>
        /// does not provide a document, <c>null</c> is returned.
        /// </summary>
        /// <param name="content">The <typeparamref name="Content"/> to get the <typeparamref name="TextCodeContent"/> from.</param>
        /// <returns>The <typeparamref name="TextCodeContent"/> for the <paramref name="content"/>.</returns>
        public static ITextCodeContent GetTextCodeContent(this Content content)
        {
            ITextCodeContentDocumentProvider provider = content as ITextCodeContentDocumentProvider;
            // Content that is not a document provider yields null instead of throwing.
            return provider == null ? null : provider.TextCodeContentDocument;
        }

        /// <summary>
        /// Gets the <typeparamref name="IParseResult"/> for the <paramref name="content"/>. If <paramref name="content"/>
        /// does not provide a document, <c>null</c> is returned.
        /// </summary>
        /// <param name="content">The <typeparamref name="ITextCodeElement"/> to get the <typeparamref name="IParseResult"/> from.</param>
        /// <returns>The <typeparamref name="IParseResult"/> for the <paramref name="content"/>.</returns>
        public static IParseResult GetParseResult(this ITextCodeElement content)
        {
            // Returns null both for elements that are not providers and for providers without
            // parse data.
            if (!(content is ITextCodeContentDocumentProvider provider)) return null;

            return provider.ParseData != null ? provider.ParseData.ParseResult : null;
        }

        /// <summary>
        /// Creates a breakpoint with the given source range
        /// </summary>
        /// <param name="content"></param>
        /// <param name="initiatingOffset"></param>
        /// <param name="startOffset"></param>
        /// <param name="endOffset"></param>
        /// <returns></returns>
        public static TextCodeBreakpoint CreateBreakpoint(this Content content, int initiatingOffset, int startOffset, int endOffset)
        {
            // The range is bound to the content's text document; content without one gives a null
            // document, and the breakpoint constructor needs an ITextDocument.
            DocumentRange range = new DocumentRange(startOffset, endOffset, content.GetTextCodeContent());
            return TextCodeBreakpoint.CreateTextCodeBreakpoint(initiatingOffset, range, content);
        }

        /// <summary>
        /// Creates a breakpoint with the given source range
        /// </summary>
        /// <param name="content"></param>
        /// <param name="initiatingOffset"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static TextCodeBreakpoint CreateBreakpoint(this Content content, int initiatingOffset, int offset)
        {
            // A single offset gives a zero-length range, which makes a line breakpoint.
            DocumentRange range = new DocumentRange(offset, content.GetTextCodeContent());
            return TextCodeBreakpoint.CreateTextCodeBreakpoint(initiatingOffset, range, content);
        }

        /// <summary>
        /// Gets the offset range from the content
        /// </summary>
        public static DocumentRange GetOffsetRangeFromPositionRange(this Content content, PositionRange range)
        {
            return GetOffsetRangeFromPositionRange(content.GetTextCodeContent(), range);
        }
        
        /// <summary>
        /// Gets the offset range from the content
        /// </summary>
        public static DocumentRange GetOffsetRangeFromPositionRange(this ITextCodeContent content, PositionRange range)
        {
            // Both ends are converted separately, so the result keeps the order of Start and End
            // as given.
            int startOffset = content.PositionToOffset(range.Start);
            int endOffset = content.PositionToOffset(range.End);
            return new DocumentRange(startOffset, endOffset, content);
        }
    }
}
