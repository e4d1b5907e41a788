using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Text
{
    /// <summary>
    /// Runs the language's auto formatter for explicit format requests and when a trigger character
    /// is typed.
    /// </summary>
    internal sealed class TextFormatter : ITextFormatter, IEditorDocumentTextChangeEventSink, ITextViewLifecycleEventSink
    {
        private readonly ITextCodeAutoTextFormatter _formatter;
        private ITextView _textView;

        public TextFormatter(ITextCodeAutoTextFormatter formatter)
        {
            _formatter = formatter;
        }

        private void DoFormatting(ITextSnapshot snapshot, ICodeDocument document, int startOffset, int endOffset, FormatterTriggerType triggerType, char triggerChar)
        {
            string text = snapshot.Text;
            int tabSize = document.TabSize;
            bool useSpacesForTabs = document.AutoConvertTabsToSpaces;

            TextCodeAutoTextFormatterData formatterData = new TextCodeAutoTextFormatterData()
            {
                AutoConvertTabsToSpaces = useSpacesForTabs,
                TabSize = tabSize,
                StartOffset = startOffset,
                EndOffset = endOffset,
                TriggerType = triggerType,
                TriggerCharacter = triggerChar,
                DocumentText = snapshot.Text,
                HeaderText = snapshot.HeaderText,
                FooterText = snapshot.FooterText
            };

            // The change is tagged as AutoFormat and keeps the current selection across the edit.
            var options = new TextChangeOptions
            {
                OffsetDelta = TextChangeOffsetDelta.AfterChange,
                RetainSelection = true
            };
            // Built here but applied only if the formatter calls Apply on it; nothing in this
            // class applies it.
            ITextCodeTextChange textChange = new TextCodeTextChange(document.CreateTextChange(TextChangeTypes.AutoFormat, options));

            TextCodeTokenReader tokenReader = new TextCodeTokenReader(snapshot.GetReader(startOffset)) { Offset = startOffset };
            TextCodeEditorDocument doc = document as TextCodeEditorDocument;
            IParseResult pResult = null;
            // Prefers the parse result of the attached view, and falls back to the document's own
            // result when no view is attached.
            if (_textView != null)
            {
                pResult = _textView.SyntaxEditor.ActiveView.GetParseResult();
            }
            else
            {
                pResult = doc.ParseResult;
            }
            _formatter.Format(textChange, tokenReader, formatterData, pResult);
        }

        /// <summary>
        /// Reformats the text for a range in the host document.
        /// </summary>
        /// <param name="snapshotRange">The range to format in <see cref="TextSnapshotRange.Snapshot"/></param>
        /// <remarks>
        /// <para>
        /// You should use this method for specialized use cases.  In most cases, you will not need to call this method directly, 
        /// as formatting is done automatically depending on the <see cref="FormattingBehavior"/> property of the language's <see cref="QuaneniaSoftware.Text.Languages.LanguageData"/>.
        /// </para>
        /// </remarks>
        public void Format(TextSnapshotRange snapshotRange)
        {
            ITextSnapshot snapshot = snapshotRange.Snapshot;
            if (snapshot == null)
            {
                return;
            }

            ICodeDocument document = snapshot.Document as ICodeDocument;
            if (document == null)
            {
                return;
            }

            FormatterTriggerType type = FormatterTriggerType.FullDocument;
            // Anything short of the whole snapshot counts as a selection. For a 100-character
            // snapshot, 0..100 is FullDocument and 5..100 is Selection.
            if (snapshotRange.StartOffset != 0 || snapshotRange.EndOffset != snapshotRange.Snapshot.SnapshotRange.EndOffset)
            {
                type = FormatterTriggerType.Selection;
            }
            // The null character marks that no typed character triggered this request.
            DoFormatting(snapshot, document, snapshotRange.StartOffset, snapshotRange.EndOffset, type, '\0');
        } 

        /// <summary>
        /// Notifies that the content of the document the instance is attached to has changed.
        /// </summary>
        /// <param name="editor">The owning <see cref="SyntaxEditor" />.</param>
        /// <param name="e">An <see cref="EditorSnapshotChangedEventArgs" /> that contains the event data.</param>
        public void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            if ((editor == null) || (e == null) || e.Handled)
            {
                return;
            }

            // Only edits made through the active view can trigger formatting.
            if (e.TextChange.Source != editor.ActiveView)
            {
                return;
            }

            string text = e.TypedText;
            if (text == null)
            {
                return;
            }

            // A formatter with no trigger characters never formats on typing.
            if (!_formatter.TriggerCharacters.Any())
            {
                return;
            }

            // Only the first typed character is tested, so a multi-character insertion triggers on
            // its leading character alone.
            if (!_formatter.TriggerCharacters.Contains(e.TypedText.First()))
            {
                return;
            }

            ITextSnapshot snapshot = e.NewSnapshot;
            if (snapshot == null)
            {
                return;
            }

            ICodeDocument document = snapshot.Document as ICodeDocument;
            if (document == null)
            {
                return;
            }
        
            // Formats the active view's selection range in the new snapshot, after the typed text
            // is in place.
            DoFormatting(snapshot, document, editor.ActiveView.Selection.StartOffset, editor.ActiveView.Selection.EndOffset, FormatterTriggerType.CharacterTyped, e.TypedText.First());
        }

        /// <summary>
        /// Notifies that the content of the document the instance is attached to is changing.
        /// </summary>
        /// <param name="editor">The owning <see cref="SyntaxEditor" />.</param>
        /// <param name="e">An <see cref="EditorSnapshotChangingEventArgs" /> that contains the event data.</param>
        public void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
            // Do nothing
        }

        /// <summary>
        /// This method is called when the view is attached.  The service should use this method instead of <see cref="ITextView.Attaching" />, since that event will have already fired.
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
