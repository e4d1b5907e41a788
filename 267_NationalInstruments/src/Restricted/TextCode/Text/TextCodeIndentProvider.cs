using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Text
{
    /// <summary>
    /// An <see cref="IIndentProvider" /> implementation that wraps
    /// the language's indent provider.
    /// </summary>
    internal class TextCodeIndentProvider : IIndentProvider, ITextViewLifecycleEventSink
    {
        private readonly ITextCodeIndent _languageIndentImplementation;
        private ITextView _textView;

        internal TextCodeIndentProvider(ITextCodeIndent languageIndentImplementation)
        {
            // A null implementation is rejected here, so the wrapped implementation is always
            // present.
            if (languageIndentImplementation == null)
            {
                throw new ArgumentNullException("languageIndentImplementation");
            }
            _languageIndentImplementation = languageIndentImplementation;
        }

        #region Helper Properties

        /// <summary>
        /// Gets the <see cref="ITextCodeIndent"/> implementation.
        /// </summary>
        /// <value>The <see cref="ITextCodeIndent"/> implementation.</value>
        private ITextCodeIndent LanguageIndentImplementation
        {
            get
            { return _languageIndentImplementation; }
        }

        #endregion

        /// <summary>
        /// Gets the indent amount for a <see cref="TextSnapshotOffset" /> using the language indent.
        /// </summary>
        /// <param name="snapshotOffset">The <see cref="TextSnapshotOffset" /> to evaluate.</param>
        /// <param name="defaultAmount">The default amount to use if the language indent implementation does not provide a value.</param>
        /// <returns>The indent amount.</returns>
        private int GetLanguageIndentAmount(TextSnapshotOffset snapshotOffset, int defaultAmount)
        {
            TextCodeEditorDocument snapshotDocument = snapshotOffset.Snapshot.Document as TextCodeEditorDocument;

            // Documents of any other type get the caller's default indent without the language
            // being consulted.
            if (snapshotDocument == null)
            {
                return defaultAmount;
            }

            TextCodeTokenReader tokenReader = new TextCodeTokenReader(snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset));
            int tabSize = snapshotDocument.TabSize;
            IParseResult pResult = null;
            // Prefers the attached view's parse result, and falls back to the document's own
            // result when no view showing this document is attached.
            if (_textView != null && _textView.SyntaxEditor.Document == snapshotDocument)
            {
                pResult = _textView.SyntaxEditor.ActiveView.GetParseResult();
            }
            else
            {
                pResult = snapshotDocument.ParseResult;
            }
            // The language computes the amount from the content document, a reader positioned at
            // the offset, the default, the tab size and the parse result.
            return LanguageIndentImplementation.GetIndentAmount(snapshotDocument.TextCodeContentDocument, tokenReader,
                defaultAmount, tabSize, pResult);
        }

        /// <summary>
        /// Gets the indent mode.
        /// </summary>
        /// <value>The indent mode.</value>
        public IndentMode Mode
        {
            get
            {
                // The constructor rejects null, so this always reports Smart.
                if (LanguageIndentImplementation == null)
                {
                    return IndentMode.Block;
                }
                return IndentMode.Smart;
            }
        }

        /// <summary>
        /// Gets the indent amount for the <see cref="TextSnapshotOffset" />.
        /// </summary>
        /// <param name="snapshotOffset">The <see cref="TextSnapshotOffset" /> to evaluate.</param>
        /// <param name="defaultAmount">The default amount to use if the indenter does not provide a value.</param>
        /// <returns>The indent amount.</returns>
        public int GetIndentAmount(TextSnapshotOffset snapshotOffset, int defaultAmount)
        {
            return GetLanguageIndentAmount(snapshotOffset, defaultAmount);
        }

        /// <summary>
        /// This method is called when the view is attached.  
        /// The service should use this method instead of <see cref="ITextView.Attaching" />, since that event will have already fired.
        /// </summary>
        /// <param name="view">The attached view.</param>
        public void NotifyViewAttached(ITextView view)
        {
            // The most recently attached view is the one used for parse results.
            _textView = view;
        }

        /// <summary>
        /// This method is called when the view is detached.
        /// </summary>
        /// <param name="view">The detached view.</param>
        public void NotifyViewDetached(ITextView view)
        {
            // Detaching any view clears the reference, which sends parse lookups back to the
            // document.
            _textView = null;
        }
    }
}
