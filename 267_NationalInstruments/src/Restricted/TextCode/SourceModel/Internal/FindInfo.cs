/*
 * Holds the parameters of a find or replace operation, adding a wrap-around flag and a search
 * range to the editor's search options; Clone builds a new FindInfo carrying the same settings, so
 * a copy can be kept while the original changes.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    /// <summary>
    /// Legacy TextCode class that stores the search parameters for a find operation.
    /// </summary>
    internal class FindInfo : EditorSearchOptions, IFindInfo
    {
        // ------------------------------------------------------------------------
        //                      Properties
        // ------------------------------------------------------------------------

        /// <inheritdoc />
        public bool CanWrap { get; set; }

        /// <inheritdoc />
        public TextRange SearchRange { get; set; }

        // ------------------------------------------------------------------------
        //                      Methods
        // ------------------------------------------------------------------------

        /// <inheritdoc />
        public override object Clone()
        {
            // An object initializer fills the copy, so any base option not assigned here keeps its
            // default on the clone rather than taking the source's value.
            return new FindInfo
            {
                Scope = Scope,
                CanWrap = CanWrap,
                SearchUp = SearchUp,
                FindText = FindText,
                MatchCase = MatchCase,
                ReplaceText = ReplaceText,
                SearchRange = SearchRange,
                MatchWholeWord = MatchWholeWord,
                PatternProvider = PatternProvider
            };
        }
    }
}
