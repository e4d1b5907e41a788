using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using NationalInstruments;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Text.AutoCompletion;
using NationalInstruments.Restricted.TextCode.Design.Internal;

namespace NationalInstruments.Restricted.TextCode.Text.AutoCompletion
{
    // Could be converted to public but we'll hold off until the design settles.
    internal class ParameterInfoProvider : ParameterInfoProviderBase,
        IEditorDocumentTextChangeEventSink,
        IEditorViewSelectionChangeEventSink
    {
        private readonly ITextCodeParameterInfoProvider _parameterInfoProvider;
        /// <summary>
        /// Static, so the tracked session is shared by every instance of this provider, not kept
        /// per editor.
        /// </summary>
        private static ParameterInfoSession _session;
        private InvokeReason _invokeReason;

        public ParameterInfoProvider(ITextCodeParameterInfoProvider parameterInfoProvider)
        {
            _parameterInfoProvider = parameterInfoProvider;
        }

        /// <summary>
        /// Requests the session.
        /// </summary>
        /// <param name="view">The editor view.</param>
        /// <returns>true if session was requested; otherwise, false.</returns>
        public override bool RequestSession(IEditorView view)
        {
            ITextCodeTokenReader tokenReader = new TextCodeTokenReader(view.CurrentSnapshot.GetReader(view.Selection.EndSnapshotOffset));
            tokenReader.Offset = view.Selection.StartOffset;
            // The pending reason is read before the reset below, so the current request reports
            // why it was triggered.
            var parameterInfoItems = GetParameterInfoItems(view, _parameterInfoProvider, tokenReader, _invokeReason).ToSafeEnumerable().ToList();

            _invokeReason = InvokeReason.Explicit;
            // TokenStartOffset anchors the popup; GetParameterInfoItems throws when it is unset
            // while items exist, so .Value is set when items are present.
            return (!parameterInfoItems.IsEmpty()) && CreateAndShowSession(view, parameterInfoItems, (_parameterInfoProvider.TokenStartOffset.Value));
        }

        /// <summary>
        /// Creates and shows the session.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="items">The items.</param>
        /// <param name="startOffset">The start offset.</param>
        private static bool CreateAndShowSession(IEditorView view, IEnumerable<ITextCodeParameterInfoItem> items, int startOffset)
        {
            ParameterInfoSession session = new ParameterInfoSession();
            // IndexOf gives the first item marked Selected; if none is marked, no index matches
            // and the session keeps its default selection.
            var selectedIndex = items.IndexOf(item => item.Selected);
            foreach (var signature in items.Select((item, index) => new {contentProvider = new TextNodeHtmlContentProvider(item.Description), index}))
            {
                var signatureItem = new SignatureItem(signature.contentProvider);
                session.Items.Add(signatureItem);
                if (signature.index == selectedIndex)
                {
                    session.Selection = signatureItem;
                }
            }
            // Caps the popup width at 500 so long signatures wrap instead of growing the popup
            // across the editor.
            session.MaxWidth = 500;
            session.Open(view, new TextRange(startOffset));
            _session = session;
            return true;
        }

        /// <summary>
        /// Gets the parameter info items.
        /// Only returns parameters if this one provider is able to provide the parameter info.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="tokenReader">The token reader.</param>
        /// <param name="invokeReason">The invoke reason.</param>
        private static IEnumerable<ITextCodeParameterInfoItem> GetParameterInfoItems(IEditorView view, ITextCodeParameterInfoProvider provider, ITextCodeTokenReader tokenReader, InvokeReason invokeReason)
        {
            var parseResult = view.GetParseResult();
            // Saved so the reader position can be restored after the provider reads ahead.
            var tokenReaderOffset = tokenReader.Offset;

            var parameterInfoItems = provider.GetParameterInfoItems(parseResult, tokenReader, invokeReason).ToSafeEnumerable().ToList();
            // Restore, incase someone moved the reader forward
            if (!parameterInfoItems.IsEmpty())
            {
                tokenReader.Offset = tokenReaderOffset;
                // Any provider that returns items must also set TokenStartOffset, because callers
                // use it to position and match the session.
                if (!provider.TokenStartOffset.HasValue)
                {
                    throw new ArgumentException("LanguageTeams must provide a TokenStartOffset");
                }
            }
            return parameterInfoItems;
        }


        /// <summary>
        /// Rewrites signature text in place and reports whether any changed; expects items to be at
        /// least as many as session.Items and in the same order.
        /// </summary>
        protected virtual bool UpdateCurrentParameter(IParameterInfoSession session, IEnumerable<ITextCodeParameterInfoItem> items)
        {
            bool changed = false;
            int index = 0;
            var list = items.ToList();
            foreach (var signatureItem in session.Items)
            {
                var node = signatureItem.ContentProvider as TextNodeHtmlContentProvider;
                var parameterInfoItem = list[index++];
                // Only TextNodeHtmlContentProvider content can be updated; other providers are
                // skipped but still use up an index.
                if (node != null && !node.HtmlSnippet.Equals(parameterInfoItem.Description))
                {
                    node.HtmlSnippet = parameterInfoItem.Description;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Cancels the session.
        /// </summary>
        public void CancelSession()
        {
            if ((_session != null) && _session.IsOpen)
            {
                _session.Close(true);
            }
        }

        /// <summary>
        /// Determines whether the session is open.
        /// </summary>
        /// <returns>true if the session is open; otherwise, false.</returns>
        internal bool IsSessionOpen()
        {
            if ((_session != null) && _session.IsOpen)
            {
                return true;
            }
            return false;
        }

        public void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            // Also skips changes that another handler has already taken.
            if (editor == null || e == null || e.Handled)
            {
                return;
            }
            if (e.TextChange.Source != editor.ActiveView)
            {
                return;
            }
            if (e.IsWordStart())
            {
                _invokeReason = InvokeReason.WordStart;
            }
            else if (e.TypedText != null)
            {
                _invokeReason = InvokeReason.Typing;
            }
            else
            {
                return;
            }
            // A session is requested only when the reader is positioned on a token.
            if (editor.ActiveView.GetReader().Token != null)
            {
                RequestSession(editor.ActiveView);
            }
        }

        public void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
        }

        public void NotifySelectionChanged(IEditorView view, EditorViewSelectionEventArgs e)
        {
            if (e.Source != view)
            {
                return;
            }

            // Asks the editor for its open parameter session instead of using _session, so a
            // session opened by someone else is also updated.
            var session = view.SyntaxEditor.IntelliPrompt.Sessions[IntelliPromptSessionTypes.ParameterInfo] as IParameterInfoSession;
            if (session == null || !session.IsOpen || view != session.View)
            {
                // Session is not open in this view
                return;
            }

            // Get new parameter info items
            var provider = _parameterInfoProvider;
            ITextCodeTokenReader tokenReader = new TextCodeTokenReader(view.Selection.EndSnapshotOffset.Snapshot.GetReader(view.Selection.EndSnapshotOffset));
            // Items are read at the caret, not at the selection start, so the current parameter
            // follows the caret.
            tokenReader.Offset = view.SyntaxEditor.Caret.Offset;
            var parameterInfoItems = GetParameterInfoItems(view, provider, tokenReader, InvokeReason.SelectionChange).ToSafeEnumerable().ToList();
            
            bool hideAndRecreate = false;

            if (!parameterInfoItems.IsEmpty())
            {
                // Active session must have same number of signatures, kind of OK only if #of signatures --> 1
                if (session.Items.Count == parameterInfoItems.Count)
                {
                    // Check to ensure that the text range supplied matches
                    if (session.SnapshotRange.StartOffset == provider.TokenStartOffset.Value)
                    {
                        if (UpdateCurrentParameter(session, parameterInfoItems))
                        {
                            // Refresh is used to cause the session to be redrawn
                            // because we only made changes to the signature text
                            session.Refresh();
                        }
                        // Returns with the session still open, so the close below is skipped.
                        return;
                    }
                }
                hideAndRecreate = true;
            }
            // Also runs when no items come back, so moving out of the call hides the popup.
            session.Close(true);
            if (hideAndRecreate)
            {
                // Uses the reason left from the last request or Explicit, not SelectionChange.
                RequestSession(view);
            }
        }
    }
}
