/*
 * Turns the breakpoints of one element into editor tags. When T is the classification tag it emits
 * classification tags for enabled breakpoints, and when T is BreakpointHighlightTag it emits
 * highlight tags whose colors come from two user settings. The constructor listens for property
 * changes on those settings and registers this tagger as an observer of the element's breakpoint
 * manager and of each existing breakpoint. OnClosed removes the same registrations and clears the
 * manager and element. Model notifications and setting changes both end in OnTagsChanged, so the
 * editor asks GetTags again for the affected range.
 */
using System.ComponentModel;
using System.Linq;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Text;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.TextCode.SourceModel;
using QuaneniaSoftware.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// An <see cref="ITagger{T}"/> that produces breakpoint highlight and classification tags for the breakpoints of an element.
    /// </summary>
    internal class BreakpointHighlightTagger<T> : TaggerBase<T>, IModelObserver, IWeakEventListener where T : QuaneniaSoftware.Text.Tagging.ITag
    {
        internal const string BreakpointTaggerKey = "BreakpointTagger";

        /// <summary>
        /// Places this tagger after the taggers named SemanticTagger and Token in tagger ordering.
        /// </summary>
        private static readonly Ordering[] _ordering = {
            new Ordering("SemanticTagger", OrderPlacement.After),
            new Ordering("Token", OrderPlacement.After)
        };

        /// <summary>
        /// Not readonly because OnClosed sets it and _element to null; either being null turns
        /// tagging off through IsBreakpointTaggingEnabled.
        /// </summary>
        private TextCodeBreakpointManager _manager;
        private Element _element;
        private readonly EditorDefinedSetting _breakpointEnabledHighlight;
        private readonly EditorDefinedSetting _breakpointDisabledHighlight;

        /// <summary>
        /// Initializes a new instance of the <see cref="BreakpointHighlightTagger{T}"/> class.
        /// </summary>
        public BreakpointHighlightTagger(ICodeDocument document, TextCodeBreakpointManager manager, EditorUserSettingsManager userSettings, Element element)
            : base(BreakpointTaggerKey, _ordering, document, true)
        {
            _manager = manager;
            _element = element;
            _breakpointEnabledHighlight = userSettings.BreakpointEnabledHighlight;
            _breakpointDisabledHighlight = userSettings.BreakpointDisabledHighlight;
            // An empty property name subscribes to every property change of each setting, and
            // OnBreakpointStylePropertyChanged then filters them. The weak event manager does not
            // let the setting objects keep this tagger alive.
            PropertyChangedEventManager.AddListener(_breakpointEnabledHighlight, this, string.Empty);
            PropertyChangedEventManager.AddListener(_breakpointDisabledHighlight, this, string.Empty);

            // Observers are registered only when both a manager and an element were given;
            // OnClosed checks the same condition so that it removes exactly what was added here.
            if (IsBreakpointTaggingEnabled)
            {
                var breakpointManager = BreakpointManager.GetBreakpointManager(Element);
                if (breakpointManager != null)
                {
                    breakpointManager.AddObserver(this);
                    // Breakpoints that already exist need their own observer so that their
                    // ModelPropertyChanged reaches this tagger; breakpoints added later are picked
                    // up in ComponentAdded.
                    AddObserverForExistingBreakpoints(breakpointManager);
                }
            }
        }

        /// <summary>
        /// Gets the breakpoint manger.
        /// </summary>
        /// <value>The breakpoint manger.</value>
        public TextCodeBreakpointManager Manager
        {
            get { return _manager; }
        }

        public bool IsBreakpointTaggingEnabled
        {
            // Becomes false after OnClosed, because it clears both fields; GetTags then yields
            // nothing.
            get { return _manager != null && Element != null; }
        }

        public Element Element
        {
            get { return _element; }
        }

        /// <summary>
        /// Receive events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">The type of the <see cref="T:System.Windows.WeakEventManager"/> calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            // Only PropertyChangedEventManager events are forwarded, and true is returned for
            // every event.
            if (managerType == typeof(PropertyChangedEventManager))
                this.OnBreakpointStylePropertyChanged(sender, (PropertyChangedEventArgs)e);
            return true;
        }

        /// <summary>
        /// Executes a handler to setting property change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The PropertyChangedEventArgs</param>
        private void OnBreakpointStylePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A color change can affect every breakpoint, so the whole current snapshot is
            // invalidated instead of single ranges.
            if (e.PropertyName == "Foreground" || e.PropertyName == "Background")
                this.OnTagsChanged(new TagsChangedEventArgs(Document.CurrentSnapshot.SnapshotRange));
        }

        private void AddObserverForExistingBreakpoints(BreakpointManager breakpointManager)
        {
            if (breakpointManager == null)
                return;
            foreach (Breakpoint breakpoint in breakpointManager.Breakpoints)
                breakpoint.AddObserver(this);
        }

        private void RemoveObserversFromExistingBreakpoints(BreakpointManager breakpointManager)
        {
            if (breakpointManager == null)
                return;
            foreach (Breakpoint breakpoint in breakpointManager.Breakpoints)
                breakpoint.RemoveObserver(this);
        }

        /// <summary>
        /// Gets the tags that intersect with the specified range of text.
        /// </summary>
        /// <param name="snapshotRanges">The <see cref="TextSnapshotRange"/> instances that specify the range of text to get tags for.</param>
        /// <param name="parameter">An optional parameter to pass to the tagger.</param>
        /// <returns>A list of <see cref="TagSnapshotRange"/> instances.</returns>
        public override System.Collections.Generic.IEnumerable<QuaneniaSoftware.Text.Tagging.TagSnapshotRange<T>> GetTags(QuaneniaSoftware.Text.NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            if (!this.IsBreakpointTaggingEnabled)
                yield break;
            // Breakpoints are looked up with the element cast to Content. Breakpoints without a
            // source range have no text to tag and are skipped.
            var breakpoints = Manager.GetBreakpoints(Element as Content);
            foreach (var bp in breakpoints.Where(b => b.HasSourceRange))
            {
                // Only the first requested range that intersects the breakpoint is used, so each
                // breakpoint produces at most one tag per call.
                var range = snapshotRanges.FirstOrDefault(r => bp.SnapshotRange.IntersectsWith(r));
                if (range != default(TextSnapshotRange))
                {
                    // The background follows the breakpoint's state, choosing the enabled or the
                    // disabled setting, while the border color is always taken from the enabled
                    // setting's background.
                    var backgroundHighlightBrush = bp.Enabled ? (SolidColorBrush)_breakpointEnabledHighlight.Background.GetBrushFromColor() : (SolidColorBrush)_breakpointDisabledHighlight.Background.GetBrushFromColor();
                    var borderHighlightBrush = (SolidColorBrush)_breakpointEnabledHighlight.Background.GetBrushFromColor();
                    var classificationType = bp.Enabled ? HighlightingClassifications.BreakpointEnabled : HighlightingClassifications.BreakpointDisabled;

                    // Clips the breakpoint to the requested range. For example, a breakpoint at
                    // offsets 10–30 with a requested range of 20–50 gives a tag over 20–30.
                    var tagRange = new TextSnapshotRange(bp.SnapshotRange.Snapshot, System.Math.Max(bp.SnapshotRange.StartOffset, range.StartOffset), System.Math.Min(bp.SnapshotRange.EndOffset, range.EndOffset));

                    // Classification tags are produced only for enabled breakpoints, so a disabled
                    // breakpoint yields nothing when T is the classification tag.
                    if (bp.Enabled && typeof(T) == typeof(QuaneniaSoftware.Text.Tagging.IClassificationTag))
                    {
                        // The as conversion yields a non-null value here because T was just
                        // checked to equal the constructed tag type.
                        yield return new QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IClassificationTag>(tagRange, new QuaneniaSoftware.Text.Tagging.Implementation.ClassificationTag(classificationType)) as QuaneniaSoftware.Text.Tagging.TagSnapshotRange<T>;
                    }
                    else if (typeof(T) == typeof(BreakpointHighlightTag))
                    {
                        // The Contains flags record whether clipping kept the breakpoint's own
                        // edges; in the 10–30 against 20–50 example, ContainsRangeBegin is false
                        // and ContainsRangeEnd is true.
                        var tag = new BreakpointHighlightTag()
                        {
                            ContainsRangeBegin = tagRange.StartOffset == bp.SnapshotRange.StartOffset,
                            ContainsRangeEnd = tagRange.EndOffset == bp.SnapshotRange.EndOffset,
                            TagBeginOffset = tagRange.StartOffset,
                            TagEndOffset = tagRange.EndOffset,
                            BackgroundHighlight = backgroundHighlightBrush.Color,
                            BorderHighlight = borderHighlightBrush.Color
                        };
                        yield return new QuaneniaSoftware.Text.Tagging.TagSnapshotRange<BreakpointHighlightTag>(tagRange, tag) as QuaneniaSoftware.Text.Tagging.TagSnapshotRange<T>;
                    }
                }

            }
        }
        protected override void OnClosed()
        {
            base.OnClosed();
            // Mirrors the constructor's registration so that the manager and the breakpoints stop
            // calling back into a closed tagger.
            if (IsBreakpointTaggingEnabled)
            {
                var breakpointManager = BreakpointManager.GetBreakpointManager(Element);
                if (breakpointManager != null)
                {
                    breakpointManager.RemoveObserver(this);
                    RemoveObserversFromExistingBreakpoints(breakpointManager);
                }
            }
            if (_breakpointEnabledHighlight != null)
                PropertyChangedEventManager.RemoveListener(_breakpointEnabledHighlight, this, string.Empty);
            if (_breakpointDisabledHighlight != null)
                PropertyChangedEventManager.RemoveListener(_breakpointDisabledHighlight, this, string.Empty);
            // Clearing these makes IsBreakpointTaggingEnabled false, so any later GetTags call
            // returns no tags.
            _element = null;
            _manager = null;
        }
        #region IModelObserver Implementation

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            //if a breakpoint position has changed or enabled state has changed, emit the changed event.
            TextCodeBreakpoint bp = modelElement as TextCodeBreakpoint;
            if (bp != null)
            {
                // Breakpoints whose range has been deleted raise no change event.
                if (!bp.SnapshotRange.IsDeleted)
                {
                    OnTagsChanged(new TagsChangedEventArgs(bp.SnapshotRange));
                }
            }
        }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            //if a breakpoint was added and belongs to this element, emit the changed events. 
            TextCodeBreakpoint bp = newComponent as TextCodeBreakpoint;
            // Only breakpoints of this element that have a source range are tracked. The observer
            // added below makes later position or enabled-state changes arrive through
            // ModelPropertyChanged.
            if (bp != null &&
                bp.Element == Element &&
                bp.HasSourceRange)
            {
                bp.AddObserver(this);

                OnTagsChanged(new TagsChangedEventArgs(bp.SnapshotRange));
            }
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            //if a breakpoint was removed and belongs to this element, emit the changed events. 
            TextCodeBreakpoint bp = oldComponent as TextCodeBreakpoint;
            if (bp != null &&
                bp.Element == Element)
            {
                bp.RemoveObserver(this);
                // The whole current snapshot is invalidated rather than the removed breakpoint's
                // own range.
                OnTagsChanged(new TagsChangedEventArgs(Document.CurrentSnapshot.SnapshotRange));
            }
        }
        public bool ModelDetached(Element modelElement)
        {
            // Returns true for every element.
            return true;
        }

        #endregion
    }
}
