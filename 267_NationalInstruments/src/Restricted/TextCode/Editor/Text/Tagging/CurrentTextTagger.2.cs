using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Editor.Text.Tagging;
using NationalInstruments.TextCode.Text;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// Responsible for retrieving raw character offsets from <see cref="CurrentTextProvider"/> and
    /// creating Syntax Editor tags (HighlightTags here).
    /// 
    /// This was taken from the VI Editor and adapted for textual code.
    /// the original uses Regex's.  Textual code uses the parser and can used matched tokens
    /// instead of plain text.
    /// </summary>
    internal sealed class CurrentTextTagger : TaggerBase<HighlightTag>, IDisposable, IFocusDependedTagger
    {
        /// <summary>
        /// Highlights are produced only once the delayed notification has run after the latest
        /// selection change, and only while the view has focus.
        /// </summary>
        private readonly ITextEditorViewModel _viewModel;
        private readonly CurrentTextProvider _textProvider;
        private readonly IEditorView _view;
        private bool _disposed;      

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentTextTagger"/> class.
        /// </summary>
        /// <param name="view">The associated editor view.</param>
        /// <param name="viewModel">The text editor view model.</param>
        /// <param name="provider">Query text provider.</param>
        public CurrentTextTagger(IEditorView view, ITextEditorViewModel viewModel, CurrentTextProvider provider) :
            base(@"Current Text Highlighter", new[] { new QuaneniaSoftware.Text.Utility.Ordering(@"Token", QuaneniaSoftware.Text.Utility.OrderPlacement.After), },
                view.SyntaxEditor.Document, true)
        {
            _textProvider = provider;
            _textProvider.View = view;
            _viewModel = viewModel;
            _view = view;

            // Every caret or selection move restarts the wait before occurrences are highlighted
            // again.
            View.SelectionChanged += OnViewSelectionChanged;

            // Raising TagsChanged is routed through this action on the UI thread, so Schedule can
            // delay it.
            NotifyAction = new NationalInstruments.TextCode.Compiler.SingleParameterAutoCancelAction<QuaneniaSoftware.Text.ICodeDocument>(NationalInstruments.TextCode.Compiler.ThreadAffinity.UIThread, NotifyTagsChanged, Document);
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            // Highlights appear about one second (1000 ms) after the selection stops changing.
            TimerDelay = 1000;
            IsEnabled = _viewModel.IsCurrentTextHighlightActive;
        }

        /// <summary>
        /// Delay in milliseconds to wait before querying tags.
        /// </summary>
        internal int TimerDelay { get; set; }

        /// <summary>
        /// Flag to check if schedule call for tag update already occured.
        /// </summary>
        internal bool IsTimerInitiated { get; set; }

        internal bool IsEnabled { get; set; }
        private IEditorView View => _view;
        private NationalInstruments.TextCode.Compiler.IAutoCancelAction NotifyAction { get; set; }

        /// <summary>
        /// The callback that will fire when the selection changes in the syntax editor.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The EditorViewSelectionEventAargs.</param>
        private void OnViewSelectionChanged(object sender, QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditorViewSelectionEventArgs e)
        {
            // Until the scheduled call runs, any tag query returns nothing, so occurrences for the
            // old caret position are not produced during the wait.
            IsTimerInitiated = false;
            NotifyAction.Schedule(TimerDelay);
        }

        private void NotifyTagsChanged(QuaneniaSoftware.Text.ICodeDocument document)
        {
            // Must be set before raising TagsChanged so that the GetTags call it triggers yields
            // tags.
            IsTimerInitiated = true;
            // The whole document is invalidated because occurrences of the current text can lie
            // anywhere in it.
            OnTagsChanged(new QuaneniaSoftware.Text.Tagging.TagsChangedEventArgs(new QuaneniaSoftware.Text.TextSnapshotRange(document.CurrentSnapshot, document.CurrentSnapshot.TextRange)));
        }

        /// <summary>
        /// Gets the tags for the specified snapshot ranges.
        /// </summary>
        /// <param name="snapshotRanges">The normalized snapshot ranges for which to get tags.</param>
        /// <param name="parameter">An optional parameter available during classification.</param>
        /// <returns>The tags, if any, for the specified snapshot ranges.</returns>
        public override IEnumerable<QuaneniaSoftware.Text.Tagging.TagSnapshotRange<HighlightTag>> GetTags(QuaneniaSoftware.Text.NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            if (IsTimerInitiated && IsEnabled)
            {
                // An unfocused view shows no occurrence highlights, even when highlighting is
                // enabled.
                if (!ViewHasFocus)
                    yield break;

                // Process each snapshot range...
                foreach (QuaneniaSoftware.Text.TextSnapshotRange activeSnapshotRange in snapshotRanges)
                {
                    // Zero-length ranges cannot contain an occurrence and are skipped.
                    if (!activeSnapshotRange.IsZeroLength)
                    {
                        // GetAll provides the current occurrences of text under the cursor(with the exception of a code element name)
                        var textRange = activeSnapshotRange.ToDocumentRange();
                        foreach (DocumentRange occurrence in _textProvider.GetAllCurrentTextOccurrences(textRange, CurrentTextReason.Semantic))
                        {
                            // HighlightedTextColor must be a SolidColorBrush; any other brush type
                            // makes this cast throw.
                            HighlightTag highlightTag = new HighlightTag(new CodeHighlightTag{TagBeginOffset = occurrence.StartOffset, TagEndOffset = occurrence.EndOffset,
                                                                                            Highlight = ((System.Windows.Media.SolidColorBrush)_viewModel.HighlightedTextColor).Color});
                            yield return new QuaneniaSoftware.Text.Tagging.TagSnapshotRange<HighlightTag>(occurrence.ToSnapshotRange(), highlightTag);
                        }
                    }
                }
            }
        }

        #region IDisposable

        /// <summary>
        /// When overridden in a derived class, performs cleanup when the <see cref="CloseableObject"/> closes.
        /// </summary>
        protected override void OnClosed()
        {
            base.OnClosed();
            Dispose();
        }

        /// <summary>
        /// Callback for ViewModel's Property Change.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The PropertyChangedEventArgs.</param>
        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == @"HighlightedTextColor")
            {
                // A colour change repaints at once, without the selection delay.
                NotifyTagsChanged(Document);
            }
            if (e.PropertyName == @"IsCurrentTextHighlightActive")
            {
                IsEnabled = _viewModel.IsCurrentTextHighlightActive;
                // A delay of 0 applies the new enabled state without waiting the usual second.
                NotifyAction.Schedule(0);
            }
        }

        /// <summary>
        /// Indicates whether the editor view has focus.
        /// </summary>
        public bool ViewHasFocus => View?.HasFocus ?? false;

        /// <summary>
        /// Re-runs the tagger on the current editor view.
        /// </summary>
        public void ResetTagger()
        {
            NotifyTagsChanged(Document);
        }                

        /// <summary>
        /// Releases the resources associated with this tagger.
        /// </summary>
        public void Dispose()
        {
            // Dispose can be reached both directly and through OnClosed, so repeated calls are
            // ignored.
            if (_disposed)
                return;

            View.SelectionChanged -= OnViewSelectionChanged;
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            // Drops the view's per-type registration so a new tagger can be attached to the same
            // view.
            if (View.Properties.ContainsKey(typeof(CurrentTextTagger)))
                View.Properties.Remove(typeof(CurrentTextTagger));
            if (NotifyAction != null)
            {
                NotifyAction.Dispose();
                // Cleared so later code sees that no action is pending.
                NotifyAction = null;
            }
            Close();
            _disposed = true;
        }
        #endregion // IDisposable
    }
}
