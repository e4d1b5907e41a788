using System;
using System.Globalization;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace NationalInstruments.ConfigurationUI.Controls
{
    /// <summary>
    /// Provides completion context for Formulas.
    /// </summary>
    public abstract class FormulaCompletionProviderBase : CompletionProviderBase, IEditorDocumentTextChangeEventSink
    {
        private readonly IFormulaDataService _dataService;
        private readonly Regex _charactersToOpenOn;
        private readonly Regex _charactersToCloseOn;
        private readonly Regex _charactersThatDelimitCompletionSelection;

        /// <summary>
        /// Gets the characters to open on.
        /// </summary>
        protected abstract string CharactersToOpenOn { get; }

        /// <summary>
        /// Gets the characters to close on.
        /// </summary>
        protected abstract string CharactersToCloseOn { get; }

        /// <summary>
        /// Gets the characters that delimit completion selection.
        /// </summary>
        protected abstract string CharactersThatDelimitCompletionSelection { get; }

        /// <summary>
        /// Gets the channel name delimiter.
        /// </summary>
        protected abstract char ChannelNameDelimiter { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaCompletionProviderBase"/> class.
        /// </summary>
        /// <param name="dataService">The data service.</param>
        protected FormulaCompletionProviderBase(IFormulaDataService dataService)
        {
            _dataService = dataService;
            // The abstract properties are read here in the base constructor, before the derived
            // constructor body runs. Their text is placed inside a regex character class, so it
            // must be valid there. The "^" anchor tests only the first character of the input.
            _charactersToOpenOn = new Regex(string.Format(CultureInfo.InvariantCulture, "^[{0}]", CharactersToOpenOn));
            _charactersToCloseOn = new Regex(string.Format(CultureInfo.InvariantCulture, "^[{0}]", CharactersToCloseOn));
            // Unanchored, because it is only ever matched against a single character.
            _charactersThatDelimitCompletionSelection = new Regex(string.Format(CultureInfo.InvariantCulture, "[{0}]", CharactersThatDelimitCompletionSelection));
        }

        /// <summary>
        /// Requests the session.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="canCommitWithoutPopup"> Indicates if can commit without popup.</param>
        /// <returns>
        /// True if successfully requests session, false otherwise.
        /// </returns>
        public override bool RequestSession(IEditorView view, bool canCommitWithoutPopup)
        {
            var session = new CompletionSession();
            session.AllowedCharacters = QuaneniaSoftware.Text.RegularExpressions.CharClass.All;
            session.CanFilterUnmatchedItems = true;
            session.CanCommitWithoutPopup = canCommitWithoutPopup;
            // With no commit characters, typing never commits the selected item.
            session.CommitCharacters.Clear();
            session.MatchOptions |= CompletionMatchOptions.TargetsDisplayText;
            // Dynamic items are listed before static items.
            foreach (var item in _dataService.DynamicItems)
            {
                session.Items.Add(item);
            }
            foreach (var item in _dataService.StaticItems)
            {
                session.Items.Add(item);
            }
            // The range found around the caret is the text that a committed item replaces.
            session.Open(view, DetermineStartAndEnd(view, session));
            return true;
        }

        private TextRange DetermineStartAndEnd(IEditorView view, CompletionSession session)
        {
            var reader = view.CurrentSnapshot.GetReader(view.Selection.EndOffset).BufferReader;
            int start, end;
            start = end = view.Selection.EndOffset;
            int currentOffset = start;
            // Returns true to keep extending the range. A doubled delimiter is taken as a pair
            // inside a name and the scan continues. A lone delimiter is moved over, so it is
            // included, and then the scan stops.
            Func<Func<char>, Func<char>, Action, bool> traversalFunction = (readOp, peekOp, moveOp) =>
            {
                char currentChar = readOp();
                // check for channel name delimiter, and move the cursor to the next position
                if (currentChar == ChannelNameDelimiter)
                {
                    moveOp();
                    // Peek looks one character further in the current direction, past the
                    // delimiter just read.
                    if (peekOp() != ChannelNameDelimiter)
                    {
                        return false;
                    }
                    readOp();
                    moveOp();
                    return true;
                }
                // Delimiting characters stop the scan without being included in the range.
                if (_charactersThatDelimitCompletionSelection.IsMatch(currentChar.ToString(CultureInfo.InvariantCulture)))
                {
                    return false;
                }
                moveOp();
                return true;
            };

            // The empty body is intended; the condition itself scans backward until the start of
            // the text or a stop.
            do
            {
            } while (reader.IsAtStart == false && traversalFunction(reader.ReadReverse, reader.PeekReverse, () => start--));

            // The backward scan moved the reader, so it must return to the caret before scanning
            // forward.
            reader.Offset = currentOffset;
            do
            {
            } while (reader.IsAtEnd == false && traversalFunction(reader.Read, reader.Peek, () => end++));
            return new TextRange(start, end);
        }


        #region IEditorDocumentTextChangeEventSink Members
        /// <summary>Notifies the sink that the text has changed.</summary>
        /// <param name="editor">The editor.</param>
        /// <param name="e">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditorSnapshotChangedEventArgs" /> instance containing the event data.</param>
        public void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            var active = editor.IntelliPrompt.Sessions.Count != 0;
            // Edits that are not typed have no TypedText and never open or close a session.
            if (e.TypedText == null)
            {
                return;
            }
            if (active)
            {
                // Only the last typed character decides whether open sessions close.
                if (_charactersToCloseOn.IsMatch(e.TypedText[e.TypedText.Length - 1].ToString(CultureInfo.InvariantCulture)))
                {
                    editor.IntelliPrompt.CloseAllSessions();
                }
            }
            else
            {
                // The open regex is anchored, so only the first character of the typed text can
                // open a session.
                if (_charactersToOpenOn.IsMatch(e.TypedText))
                {
                    RequestSession(editor.ActiveView, false);
                }
            }
        }


        /// <summary>Notifies the sink that the text is changing.</summary>
        /// <param name="editor">The editor.</param>
        /// <param name="e">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditorSnapshotChangingEventArgs" /> instance containing the event data.</param>
        public void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
        }
        #endregion

    }
}
