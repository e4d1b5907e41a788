/*
 * Highlights the other occurrences of the text at the caret, found semantically by a
 * CurrentTextProvider, but only after the selection has been still for a delay. Each selection
 * change clears IsTimerInitiated and schedules NotifyAction. When the action runs,
 * NotifyTagsChanged sets the flag and raises TagsChanged for the whole document, and the editor
 * then calls GetTags, which yields HighlightTags only while the flag is set, the feature is
 * enabled and the view has focus. View-model events switch the feature on or off and recolour the
 * highlights. Dispose detaches everything and is guarded so it runs only once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.TextCode.Compiler;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Editor.Text.Tagging;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    internal sealed class CurrentTextTagger : TaggerBase<HighlightTag>, IDisposable, IFocusDependedTagger
    {
        readonly ITextEditorViewModel _viewModel;
        readonly CurrentTextProvider _textProvider;
        readonly IEditorView _view;

        bool _disposed;

        /// <summary>
        /// The delay passed to NotifyAction.Schedule after a selection change; it is 1000 unless
        /// changed.
        /// </summary>
        internal int TimerDelay { get; set; }
        /// <summary>
        /// This flag is false from a selection change until the scheduled notification runs, and
        /// GetTags returns nothing in that window.
        /// </summary>
        internal bool IsTimerInitiated { get; set; }
        internal bool IsEnabled { get; set; }

        IEditorView View => _view;

        IAutoCancelAction NotifyAction { get; set; }

        /// <summary>
        /// The provider is given this view, so the occurrences it reports come from this editor.
        /// The ordering places these tags before the "Token" tagger.
        /// </summary>
        public CurrentTextTagger(IEditorView view, ITextEditorViewModel viewModel, CurrentTextProvider provider)
            : base("Current Text Highlighter", new[] { new Ordering("Token", OrderPlacement.Before) }, view.SyntaxEditor.Document, true)
        {
            _textProvider = provider;
            _textProvider.View = view;
            _viewModel = viewModel;
            _view = view;

            View.SelectionChanged += OnViewSelectionChanged;

            NotifyAction = new SingleParameterAutoCancelAction<ICodeDocument>(ThreadAffinity.UIThread, NotifyTagsChanged, Document);

            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            TimerDelay = 1000;
            IsEnabled = viewModel.IsCurrentTextHighlightActive;
        }

        private void OnViewSelectionChanged(object sender, EditorViewSelectionEventArgs e)
        {
            IsTimerInitiated = false;

            NotifyAction.Schedule(TimerDelay);
        }

        /// <summary>
        /// This raises TagsChanged over the entire current snapshot, so every visible range is
        /// re-queried. It also marks the delay as elapsed, so callers outside the timer, such as a
        /// colour change or ResetTagger, show highlights at once.
        /// </summary>
        private void NotifyTagsChanged(ICodeDocument document)
        {
            IsTimerInitiated = true;
            OnTagsChanged(new TagsChangedEventArgs(new TextSnapshotRange(document.CurrentSnapshot, ((ITextRangeProvider)document.CurrentSnapshot).TextRange)));
        }

        /// <summary>
        /// Each non-empty requested range is searched separately. Every occurrence becomes a tag
        /// that carries its own start and end offsets and the current highlight colour, which is
        /// read by casting HighlightedTextColor to a SolidColorBrush.
        /// </summary>
        public override IEnumerable<TagSnapshotRange<HighlightTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            if (IsTimerInitiated && IsEnabled)
            {
                // We don't want to highlight in editor that is not active.
                if (!ViewHasFocus)
                {
                    yield break;
                }

                foreach (var range in snapshotRanges)
                {
                    if (!range.IsZeroLength)
                    {
                        var docRange = range.ToDocumentRange();
                        foreach (var currentText in _textProvider.GetAllCurrentTextOccurrences(docRange, CurrentTextReason.Semantic))
                        {
                            var tag = new HighlightTag(new CodeHighlightTag()
                            {
                                TagBeginOffset = currentText.StartOffset,
                                TagEndOffset = currentText.EndOffset,
                                Highlight = ((SolidColorBrush)_viewModel.HighlightedTextColor).Color
                            });
                            yield return new TagSnapshotRange<HighlightTag>(currentText.ToSnapshotRange(), tag);
                        }
                    }
                }
            }
        }

        protected override void OnClosed()
        {
            base.OnClosed();
            Dispose();
        }

        /// <summary>
        /// A colour change refreshes the tags straight away. Toggling the feature schedules the
        /// notification with zero delay, so highlights appear or disappear without waiting out
        /// TimerDelay.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HighlightedTextColor")
            {
                NotifyTagsChanged(Document);
            }
            if (e.PropertyName == "IsCurrentTextHighlightActive")
            {
                IsEnabled = _viewModel.IsCurrentTextHighlightActive;
                NotifyAction.Schedule(0);
            }
        }

        /// <summary>
        /// With no view, this reports false.
        /// </summary>
        public bool ViewHasFocus => View?.HasFocus ?? false;

        public void ResetTagger()
        {
            NotifyTagsChanged(Document);
        }

        /// <summary>
        /// Event handlers, the property-bag entry and the scheduled action are released before
        /// Close. The flag makes any second call return immediately.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            View.SelectionChanged -= OnViewSelectionChanged;
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;

            if (View.Properties.ContainsKey(typeof(CurrentTextTagger)))
            {
                View.Properties.Remove(typeof(CurrentTextTagger));
            }

            if (NotifyAction != null)
            {
                NotifyAction.Dispose();
                NotifyAction = null;
            }

            Close();
            _disposed = true;
        }
    }
}
