/*
 * Drives editor auto-completion from a language-specific ITextCodeAutoCompletionProvider. Typing
 * events reach NotifyDocumentTextChanged, which either calls DoAutoCompletion at once or, when
 * Delay is 50 or more, schedules it as a cancellable action that a later keystroke or a caret jump
 * cancels. DoAutoCompletion records an invoke reason and calls RequestSession. RequestSession
 * reads the parse result and a token reader at the selection, asks the provider for items, turns
 * them into completion items and opens a session sorted by logical string order. The invoke reason
 * is used by one request only and then reset to Explicit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.TextCode.Compiler;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Text.AutoCompletion;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using CharClass = QuaneniaSoftware.Text.RegularExpressions.CharClass;

namespace NationalInstruments.Restricted.TextCode.Text.AutoCompletion
{
    // Could be converted to public but we'll hold off until the design settles.
    internal class AutoCompletionProvider : CompletionProviderBase,
        IEditorDocumentTextChangeEventSink,
        IEditorViewSelectionChangeEventSink
    {
        /// <summary>
        /// Written by DoAutoCompletion just before RequestSession, which reads it once and resets
        /// it to Explicit, so it describes only the next request.
        /// </summary>
        private InvokeReason _invokeReason;
        /// <summary>
        /// Last session opened by ShowSession; it is never cleared, so CancelSession and
        /// IsSessionOpen also check IsOpen.
        /// </summary>
        private CompletionSession _session;
        /// <summary>
        /// Pending delayed completion; set when a keystroke is scheduled and set back to null when
        /// it runs or is cancelled.
        /// </summary>
        private IAutoCancelAction _action;
        /// <summary>
        /// Carries a word-start keystroke across the delay: later letters, digits or underscores
        /// keep it, and any other typed text clears it. For example, a word start followed by "("
        /// before the delay expires runs as plain typing.
        /// </summary>
        private bool _isWordStartActive;
        private readonly ITextCodeAutoCompletionProvider _autoCompletionProvider;
        private readonly IComparer<ICompletionItem> _comparer = new AlphabeticalComparer();
        /// <summary>
        /// Below 50, completion runs on every keystroke; otherwise this value is passed to
        /// Schedule, so only the last keystroke within the delay triggers completion.
        /// </summary>
        public int Delay;

        public AutoCompletionProvider(ITextCodeAutoCompletionProvider autoCompletionProvider, int delay)
        {
            _autoCompletionProvider = autoCompletionProvider;
            Delay = delay;
        }

        public override bool RequestSession(IEditorView view, bool canCommitWithoutPopup)
        {
            var parseResult = view.GetParseResult();
            ITextCodeTokenReader tokenReader = new TextCodeTokenReader(view.CurrentSnapshot.GetReader(view.Selection.EndSnapshotOffset));
            tokenReader.Offset = view.Selection.StartOffset;

            // The reason is copied and reset before the provider is called, so the reset happens
            // even if the provider throws.
            var invokeReason = _invokeReason;
            _invokeReason = InvokeReason.Explicit;
            var autoCompletionItems = _autoCompletionProvider.GetAutoCompletionItems(parseResult, tokenReader, invokeReason).ToSafeEnumerable().ToList();
            CompletionSession session = new CompletionSession
            {
                CanCommitWithoutPopup = canCommitWithoutPopup,
                CanFilterUnmatchedItems = true
            };
            // Adds a case-insensitive substring matcher as the second entry in the session's
            // matcher order.
            session.ItemMatchers.Insert(1, new ContainsCompletionItemMatcher());
            FillSessionWithAutoCompletionItems(session, autoCompletionItems);
            return ShowSession(view, _autoCompletionProvider, session);
        }

        public void NotifySelectionChanged(IEditorView view, EditorViewSelectionEventArgs e)
        {
            if (_action == null)
            {
                return;
            }
            // Do not cancel the action if we moved cursor a single
            // character right/left. This action could be triggered by
            // pressing/unpressing any key.
            if (e.CaretPosition.Character == e.LastCaretPosition.Character + 1 ||
                e.CaretPosition.Character == e.LastCaretPosition.Character - 1)
            {
                return;
            }
            // Reached for a jump of more than one character, and also when the character position
            // is unchanged.
            _action.Cancel();
            _action = null;
            _isWordStartActive = false;
        }

        public void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            // Ignores edits that come from other views of the same document.
            if (e.TextChange.Source != editor.ActiveView)
            {
                return;
            }
            if (!(e.TextChange.Type == TextChangeTypes.Typing && e.TypedText != null))
            {
                // only request autocompletion based on typing
                return;
            }
            // Small delays skip scheduling entirely, and the word-start flag is not used on this
            // path.
            if (Delay < 50)
            {
                DoAutoCompletion(editor, e.IsWordStart(), e.TypedText);
            }
            else
            {
                if (e.IsWordStart())
                {
                    _isWordStartActive = true;
                }
                else if (!e.TypedText.All(c => char.IsLetterOrDigit(c) || c == '_'))
                {
                    _isWordStartActive = false;
                }

                // Each keystroke replaces the pending action, which gives the debounce.
                if (_action != null)
                {
                    _action.Cancel();
                    _action = null;
                }

                _action = AutoCancelAction.Create(
                    ThreadAffinity.UIThread,
                    () =>
                    {
                        // WordStart was typed, but we abort autocompletion if a '(' (or other function start char) is typed right after WordStart character
                        bool isWordStart = false;
                        // The flag is consumed before the Handled check, so a handled event still
                        // clears it.
                        if (_isWordStartActive)
                        {
                            isWordStart = true;
                            _isWordStartActive = false;
                        }
                        if (e.Handled)
                        {
                            return;
                        }
                        DoAutoCompletion(editor, isWordStart, e.TypedText);
                        _action = null;
                    });
                _action.Schedule(Delay);
            }
        }

        public void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
        }

        private void DoAutoCompletion(SyntaxEditor editor, bool isWordStart, string typedText)
        {
            if (isWordStart)
            {
                // A word start never opens a second completion session when one is already open.
                if (!editor.IntelliPrompt.Sessions.Contains(IntelliPromptSessionTypes.Completion))
                {
                    _invokeReason = InvokeReason.WordStart;
                    RequestSession(editor.ActiveView, false);
                }
            }
            else
            {
                // Plain typing requests completion only when the view's reader is positioned on a
                // token.
                if (typedText != null && editor.ActiveView.GetReader().Token != null)
                {
                    _invokeReason = InvokeReason.Typing;
                    RequestSession(editor.ActiveView, false);
                }
            }
        }

        private void FillSessionWithAutoCompletionItems(ICompletionSession session, List<ITextCodeAutoCompletionItem> autoCompletionItems)
        {
            foreach (var item in autoCompletionItems)
            {
                // The provider is built for every item but attached only when the description is
                // non-empty, so items without a description show no tooltip.
                var descriptionProvider = new HtmlContentProvider(item.Description);
                var completionItem = new CompletionItem
                {
                    Text = item.Name,
                    AutoCompletePreText = item.AutoCompleteText ?? item.Name,
                    ImageSourceProvider = item.ImageSource == null ? null : new DirectImageSourceProvider(item.ImageSource),
                };

                if (!String.IsNullOrEmpty(item.Description))
                {
                    completionItem.DescriptionProvider = descriptionProvider;
                }
                session.Items.Add(completionItem);
            }
        }

        private bool ShowSession(IEditorView view, ITextCodeAutoCompletionProvider provider, CompletionSession session)
        {
            // With no items no session opens, false is returned and _session keeps its previous
            // value.
            if (session.Items.Count <= 0)
            {
                return false;
            }
            // With no commit characters from the provider, the session's default commit characters are kept.
            CharClass charClass = session.CommitCharacters;
            if (!String.IsNullOrEmpty(provider.CommitCharacters))
            {
                charClass = new CharClass(provider.CommitCharacters);
            }
            session.CommitCharacters = charClass;
            session.IsEnterKeyHandledOnCommit = provider.IsEnterKeyHandledOnCommit;
            // StrCmpLogicalW orders digit runs numerically and ignores case, so "item2" sorts
            // before "item10".
            session.SortItems(_comparer);
            session.Open(view);
            _session = session;
            return true;
        }

        public void CancelSession()
        {
            // Cancelling is a no-op when no session has been opened or the last one has already
            // closed.
            if ((_session != null) && (_session.IsOpen))
            {
                _session.Cancel();
            }
        }

        internal bool IsSessionOpen()
        {
            return ((_session != null) && (_session.IsOpen));
        }

        private static class NativeMethods
        {
            /// <summary>
            /// Windows-only shell API used for natural, case-insensitive string ordering.
            /// </summary>
            [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
            internal static extern int StrCmpLogicalW(string x, string y);
        }

        private class AlphabeticalComparer : IComparer<ICompletionItem>
        {
            private int Compare(string x, string y)
            {
                return NativeMethods.StrCmpLogicalW(x, y);
            }

            public int Compare(ICompletionItem x, ICompletionItem y)
            {
                return Compare(x.Text, y.Text);
            }
        }

        private class ContainsCompletionItemMatcher : RegexCompletionItemMatcherBase
        {
            public override string Key
            {
                get { return "Contains".NotLocalized(); }
            }

            protected override Regex GetRegex(string text)
            {
                // The typed text is escaped so it matches literally, anywhere in the item text and
                // ignoring case. For example, "val" matches "GetValue".
                return new Regex(Regex.Escape(text), RegexOptions.IgnoreCase);
            }
        }
    }
}
