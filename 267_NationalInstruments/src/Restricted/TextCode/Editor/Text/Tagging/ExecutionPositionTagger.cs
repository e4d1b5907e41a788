using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// Tags the execution position on the view
    /// </summary>
    internal class ExecutionPositionTagger : TaggerBase<ExecutionPosition>, IWeakEventListener
    {
        internal const string ExecutionPositionTaggerKey = nameof(ExecutionPositionTagger);

        /// <summary>
        /// Static, so every tagger uses the same ordering relative to the semantic and token
        /// taggers.
        /// </summary>
        private static readonly Ordering[] _ordering =
            {
                new Ordering("SemanticTagger", OrderPlacement.After),
                new Ordering("Token", OrderPlacement.After)
            };

        private readonly IExecutionMonitor _executionMonitor;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The view on which to draw execution positions</param>
        /// <param name="executionMonitor">The monitor for changes to execution position</param>
        public ExecutionPositionTagger(IEditorView view, IExecutionMonitor executionMonitor)
            : base(ExecutionPositionTaggerKey, _ordering, ((ITextView)view).SyntaxEditor.Document, false)
        {
            _executionMonitor = executionMonitor;
            // Starts as Invalid so that GetTags gives nothing until the monitor reports a
            // position.
            PositionToTag = ExecutionPosition.Invalid;

            ExecutionPositionChangedEventManager.AddListener(ExecutionMonitor, this);
        }

        /// <summary>
        /// The monitor for changes to execution position
        /// </summary>
        public IExecutionMonitor ExecutionMonitor
        {
            get { return _executionMonitor; }
        }

        /// <summary>
        /// The execution Position we will tag on the next call to <see cref="GetTags"/>
        /// </summary>
        public ExecutionPosition PositionToTag { get; private set; }

        /// <inheritdoc cref="ITagger{T}.GetTags"/>
        public override IEnumerable<TagSnapshotRange<ExecutionPosition>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            // Invalid marks that there is no position; it is also set again in OnClosed, so a
            // closed tagger yields nothing.
            if(PositionToTag.IsInvalid)
                yield break;

            //If the tag isn't in the requested range, ignore it
            if (!snapshotRanges.Any((r) => r.OverlapsWith(PositionToTag.Range)))
                yield break;

            yield return new TagSnapshotRange<ExecutionPosition>(PositionToTag.Range, PositionToTag);
        }

        /// <inheritdoc />
        protected override void OnClosed()
        {
            base.OnClosed();
            PositionToTag = ExecutionPosition.Invalid;
            ExecutionPositionChangedEventManager.RemoveListener(ExecutionMonitor, this);
        }

        /// <inheritdoc cref="IWeakEventListener.ReceiveWeakEvent"/>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(ExecutionPositionChangedEventManager))
                OnExecutionPositionChanged(sender, e);
            return true;
        }

        private void OnExecutionPositionChanged(object sender, EventArgs e)
        {
            var toTag = GetApplicablePosition();
            var oldPosition = PositionToTag;

            // No change event is raised when the position is unchanged, which avoids redrawing the
            // adornment.
            if (toTag == oldPosition)
                return;

            PositionToTag = toTag;
            // The old and new ranges are combined, so one event covers both clearing the old
            // outline and drawing the new one.
            var snapshotRange = PositionToTag.Range.CombineWith(oldPosition.Range);
            OnTagsChanged(new TagsChangedEventArgs(snapshotRange));
        }

        /// <summary>
        /// Gets the applicable execution position based off the source and current document.
        /// </summary>
        /// <returns>The applicable <see cref="ExecutionPosition"/></returns>
        private ExecutionPosition GetApplicablePosition()
        {
            // The first position in this document wins; positions in other documents are ignored.
            foreach (var p in ExecutionMonitor.ExecutionPositions)
            {
                if (p.Range.Snapshot.Document != Document)
                    continue;

                return p;
            }
            return ExecutionPosition.Invalid;
        }
    }
}
