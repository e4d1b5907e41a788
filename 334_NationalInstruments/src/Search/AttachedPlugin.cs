using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using System.Threading.Tasks;

namespace NationalInstruments.Search
{
    /// <summary>
    /// Provides attached document search functionality for a Project
    /// </summary>
    [Export(typeof(AttachedSearchBase))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SearchMetadata(
        new[] { "TextSearchAttachedPlugin" }, 
        new string[] { }, 
        new[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}",
                "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}",
                "{C4421260-2122-48A1-B7A8-3910667D2D0A}" }, // Plugin IDs of the documents/projects searched
        0,
        1.0)]
    public class AttachedPlugin : TextContentSearchBase
    {
        /// <summary>
        /// The name of the search plugin.
        /// </summary>
        public const string TextSearchAttachedPlugin = "TextSearchAttachedPlugin";

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import(typeof(ICompositionHost))]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Performs search.
        /// </summary>
        /// <param name="query">Query.</param>
        /// <returns>List of hits.</returns>
        protected override Task<IHitListHolder> SearchCoreAsync(IQuery query)
        {
            // Create hit list.
            var hitList = new HitList(TextSearchAttachedPlugin, query.Offset);

            // Add hits from search.
            hitList.AddRange(DoSearch(query.FlatQuery));

            // For partial searches, hit list may contain more hits than the group limit.
            // Add full size of hit list to the TotalNumber.
            hitList.TotalNumber = hitList.Count;

            // Create hit list holder.
            var resultList = new HitListHolder(query.FlatQuery);
            // The holder always contains exactly one list, which may be empty.
            resultList.Add(hitList);
            return Task.FromResult<IHitListHolder>(resultList);
        }

        /// <summary>
        /// Searches for the given query in the document.
        /// </summary>
        /// <param name="query">The query string.</param>
        /// <returns>
        /// The results of the search.
        /// </returns>
        private IEnumerable<IHit> DoSearch(string query)
        {
            // Line starts are computed once per search, so each match only needs a scan of this
            // list, not of the text.
            IReadOnlyList<int> lineOffsets = GetLineStartOffsets(Content);
            int matchOffset = 0;

            // Matching ignores case using the current culture. An empty Content gives no hits.
            while ((matchOffset = Content.IndexOf(query, matchOffset, StringComparison.CurrentCultureIgnoreCase)) != -1)
            {
                int lineIndex = 0, positionInLine = 0;

                // The scan starts at the first line for every match, so the cost grows with the
                // number of lines.
                for (int i = lineIndex; i < lineOffsets.Count; i++)
                {
                    // The final entry equals the content length, and every match starts before it,
                    // so this test always succeeds before i + 1 runs past the end. Example:
                    // "ab\r\ncd" with a "\r\n" newline gives offsets [0, 4, 6]. A match at 5 is on
                    // line 1, position 1.
                    if (matchOffset < lineOffsets[i + 1])
                    {
                        lineIndex = i;
                        positionInLine = matchOffset - lineOffsets[lineIndex];
                        break;
                    }
                }

                var textPosition = new TextPosition(lineIndex, positionInLine);
                var textOffsetRange = new TextOffsetRange(matchOffset, matchOffset + query.Length);

                yield return CreateHit(textPosition, textOffsetRange);

                // Advancing by one instead of by the query length reports overlapping matches. For
                // example, "aa" in "aaa" gives hits at offsets 0 and 1.
                matchOffset += 1;
            }
        }

        /// <summary>
        /// Calculates the offsets in the document given by <paramref name="content"/> at which the
        /// lines start.
        /// </summary>
        /// <param name="content">The source content.</param>
        /// <returns>
        /// An array of offsets such that the line at <c>lineOffsets[i]</c> has a zero-based index
        /// of <c>i</c>. The last item in the array is the length of the document (i.e. the next
        /// offset where a non-existent line would start).
        /// </returns>
        private static IReadOnlyList<int> GetLineStartOffsets(string content)
        {
            List<int> lineOffsets = new List<int>();

            // Line 0 always starts at offset 0, even for empty content.
            lineOffsets.Add(0);
            int lineBreakStart = 0;
            // Only Environment.NewLine counts as a line break. A lone "\n" does not start a new
            // line on platforms where the newline is "\r\n".
            while ((lineBreakStart = content.IndexOf(Environment.NewLine, lineBreakStart, StringComparison.Ordinal)) != -1)
            {
                lineBreakStart += Environment.NewLine.Length;
                lineOffsets.Add(lineBreakStart);
            }
            // The closing length entry gives the last line an upper bound for the lookup in
            // DoSearch.
            lineOffsets.Add(content.Length);

            return lineOffsets;
        }
    }
}
