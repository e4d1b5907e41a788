using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Design;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// This the base type of all TextCodes current text providers.
    /// </summary>
    public abstract class CurrentTextProvider : INamedLanguageService
    {
        /// <summary>
        /// Gets the LanguageIdentifier value.
        /// </summary>
        /// <value>The language identifier.</value>
        public abstract string LanguageIdentifier { get; }

        /// <summary>
        /// Gets the current text for the current selection in the view.
        /// </summary>
        /// <returns>Current text for the selection.</returns>
        public abstract string GetCurrentText(CurrentTextReason reason);

        /// <summary>
        /// Gets all current text occurrences.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <returns>The <see cref="DocumentRange"/> containing the occurances.</returns>
        public abstract IEnumerable<DocumentRange> GetAllCurrentTextOccurrences(DocumentRange range, CurrentTextReason reason);
        
        public DocumentRange CurrentSelection
        {
            get
            {
                return View.Selection.SnapshotRange.ToDocumentRange();
            }
        }
        internal IEditorView View { get; set; }

        internal ITextCodeContent TextCodeContent
        {
            get { return View.CurrentSnapshot.Document as ITextCodeContent; }
        }
        /// <summary>
        /// Gets the current text from the caret position.
        /// </summary>
        /// <returns></returns>
        protected string GetNonSemanticCurrentText()
        {
            if (View == null) return string.Empty; // This can happen in the Code CTL.

            Log.AssertIsNotNull(169471426, View.Selection, "The selection should never be null");

            string text = GetCurrentTextFromCaretPosition();

            if (MatchesWordCheck(text))
            {
                return text;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets all current text occurrences within the given range..
        /// </summary>
        /// <param name="range">The <see cref="DocumentRange"/> containing the nodes.</param>
        /// <returns>The <see cref="DocumentRange"/> containing the occurances.</returns>
        protected IEnumerable<DocumentRange> GetAllNonSemanticCurrentTextOccurrences(DocumentRange range)
        {
            string searchText = GetNonSemanticCurrentText();

            var portViewModel = EditorViewHelpers.GetEditorViewModel(View);

            if (!string.IsNullOrEmpty(searchText))
            {
                // No occurrences are produced without a view model. This is only checked once
                // there is text to search for.
                if (portViewModel == null)
                    yield break;
                bool isMatchStart = Char.IsLetterOrDigit(searchText[0]);
                bool isMatchEnd = Char.IsLetterOrDigit(searchText.Last());

                string before = isMatchStart ? LocalizationHelpers.NotLocalized(@"(?<=\W)") : string.Empty;
                string after = isMatchEnd ? LocalizationHelpers.NotLocalized(@"(?=\W)") : string.Empty;

                string matchStart = Regex.Escape(searchText); // Need to escape searchText so that it doesn't treat anything difficult as a regex specifier.

                // There are three alternatives: the text at the start of the range, between
                // non-word characters, or at the end of the range. Lookarounds are added only when
                // the search text starts or ends with a letter or digit. Searching "ab" in "ab+xab
                // ab" matches offsets 0 and 7 but not the "ab" inside "xab". Underscore counts as
                // a word character, so "_ab" is not matched either.
                Regex regex = new Regex(String.Format(CultureInfo.InvariantCulture, "^{1}{2}|{0}{1}{2}|{0}{1}$", before, matchStart, after), RegexOptions.Singleline);

                foreach (Match match in regex.Matches(range.Text))
                {
                    // Match indexes are relative to range.Text, so the range start offset is
                    // added.
                    int start = range.StartOffset + match.Index;
                    int end = range.StartOffset + match.Index + match.Length;

                    // Clamped to the end of the current snapshot, so an offset past the snapshot
                    // is never produced. Matches left empty by the clamp are skipped.
                    end = Math.Min(end, TextCodeContent.GetTextCodeEditorDocument().CurrentSnapshot.SnapshotRange.EndOffset);
                    if (start < end)
                    {
                        yield return new DocumentRange(start, end, TextCodeContent);
                    }
                }
            }
        }

        protected ITextCodeTokenReader GetTokenReader(int offset)
        {
            return new TextCodeTokenReader(View.CurrentSnapshot.GetReader(offset));
        }

        protected ITextCodeTokenReader GetTokenReader()
        {
            var selection = View.Selection;
            int startOffset = Math.Min(Math.Max(0, selection.StartOffset), Math.Max(0, selection.EndOffset));
            return GetTokenReader(startOffset);
        }

        protected ITextCodeBufferReader GetBufferReader(int offset)
        {
            return GetTokenReader(offset).BufferReader;
        }

        protected ITextCodeBufferReader GetBufferReader()
        {
            return GetTokenReader().BufferReader;
        }

        private string GetCurrentTextFromCaretPosition()
        {
            ITextBufferReader reader = View.GetReader().BufferReader;
            // Push and Pop save and restore the reader's position around the scan, even if a read
            // throws.
            reader.Push();
            try
            {
                // We skip backwards over all alphas, numerics, or underscores, then capture if we are at a word, work backwards to 0, chars, and then skip forwards
                // over all the alpha-stuff to find the word break.
                reader.ReadReverseUntilFalse(c =>
                                                     {
                                                         return Char.IsLetterOrDigit(c) || c == '_';
                                                     });

                // With the caret inside "foo_1" in "x foo_1+", the reverse scan stops before "f"
                // and the forward scan stops at "+", giving "foo_1".
                int beginning = reader.Offset;
                reader.ReadUntilFalse(c =>
                                          {
                                              return Char.IsLetterOrDigit(c) || c == '_';
                                          });
                int end = reader.Offset;

                return View.CurrentSnapshot.GetSubstring(new TextRange(beginning, end));
            }
            finally
            {
                reader.Pop();
            }
        }

        /// <summary>
        /// Checks to see if the given string is a valid text item.
        /// </summary>
        private static readonly Regex _validTextCheck = new Regex(@"\w+", RegexOptions.Compiled);
        private static bool MatchesWordCheck(string text)
        {
            var match = _validTextCheck.Match(text);
            // The whole string must be word characters. Empty text passes this check, but it
            // yields the same empty result either way.
            return (match != null && match.Index == 0 && match.Length == text.Length);
        }
    }
}
