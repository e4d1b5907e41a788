/*
 * Shows the debugger's current execution position as a single outline control on its own adornment
 * layer. The constructor listens weakly to the execution-position tag aggregator and to the view's
 * text-area layout. A tag change removes the old adornment and builds a new one from the outline
 * of the position's range. Layout passes either rebuild the adornment or move it vertically. The
 * static internal overloads let other code drive the same layer with its own adornment reference,
 * and the asserts expect at most one adornment in the layer.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.Design;
using System;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// Manages execution position adornments on a SyntaxEditor
    /// </summary>
    internal class ExecutionPositionAdornmentManager : AdornmentManagerBase<IEditorView>
    {
        private IAdornment _currentAdornment;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">The view on which to draw adornments</param>
        /// <param name="aggregator">The aggregator from which to extract execution position tags</param>
        public ExecutionPositionAdornmentManager(IEditorView view, ITagAggregator<ExecutionPosition> aggregator)
            : base(view, EditorAdornmentLayerDefinitions.ExecutionPosition, true)
        {
            // Weak listeners keep the aggregator and the view from holding the manager alive. Each
            // detach action unsubscribes from the same source the listener was added to.
            var tagsChangedListener = new WeakEventListener<ExecutionPositionAdornmentManager, TagsChangedEventArgs>(this)
            {
                OnEventAction = (instance, source, eventArgs) => instance.OnExecutionPositionChanged(source, eventArgs),
                OnDetachAction = weakEventListener => { aggregator.TagsChanged -= weakEventListener.OnEvent; }
            };

            aggregator.TagsChanged += tagsChangedListener.OnEvent;

            var textAreaLayoutListener = new WeakEventListener<ExecutionPositionAdornmentManager, TextViewTextAreaLayoutEventArgs>(this)
            {
                OnEventAction = (instance, source, eventArgs) => instance.OnTextAreaLayout(source, eventArgs),
                OnDetachAction = weakEventListener => { view.TextAreaLayout -= weakEventListener.OnEvent; }
            };
            view.TextAreaLayout += textAreaLayoutListener.OnEvent;
        }

        /// <summary>
        /// Called when the execution position that we are showing the highlight for has changed
        /// </summary>
        private void OnExecutionPositionChanged(object sender, TagsChangedEventArgs e)
        {
            //Remove any existing adornment
            RemoveAdornment(AdornmentLayer, ref _currentAdornment);

            // The sender is cast back to the aggregator, and only the changed snapshot range is
            // queried.
            var tags = ((ITagAggregator<ExecutionPosition>)sender).GetTags(new[] { e.SnapshotRange }).ToList();

            //If we no longer have an execution position to display we are done
            if (!tags.Any())
                return;

            Log.Assert(tags.Count == 1, "Should only ever be one execution position tag!");
            var executionPosition = tags[0].Tag;

            // Translating to the current snapshot shifts the range for edits made since the tag
            // was produced.
            var toShow = executionPosition.Range.TranslateTo(View.CurrentSnapshot);

            //If the execution position is zero length, there is nothing to show
            if (toShow.IsZeroLength)
                return;

            EditorViewHelpers.EnsureRangeVisibility(View, toShow);

            _currentAdornment = AddAdornment(toShow, AdornmentLayer);

            // The extra text highlight is drawn only for statuses that require it, and only while
            // the editor's visual element is shown.
            if (executionPosition.Status.RequiresHighlight() && View.VisualElement.IsVisible)
                EditorViewHelpers.HighlightTextRange(View, toShow, false);
        }

        internal static IAdornmentLayer GetAdornmentLayer(ITextView view)
        {
            return view.GetAdornmentLayer(EditorAdornmentLayerDefinitions.ExecutionPosition);
        }

        internal static IAdornment AddAdornment(TextSnapshotRange range, IEditorView view)
        {
            return AddAdornment(range, GetAdornmentLayer(view));
        }

        private static IAdornment AddAdornment(TextSnapshotRange range, IAdornmentLayer layer)
        {
            var view = (IEditorView)layer.View;
            var control = new ExecutionPositionControl();
            // Outline points are converted to text-area coordinates, and their bounding rectangle
            // gives the control's size and placement.
            var points = EditorViewHelpers.GetOutliningPoints(view, range, false).Select(p => view.TransformToTextArea(p));
            var rect = EditorViewHelpers.GetBoundingRect(points);

            // Points are made relative to the bounding rectangle's corner, where the control
            // sits.
            control.Points = new System.Windows.Media.PointCollection(points.Select(p => new Point(p.X - rect.X, p.Y - rect.Y)));
            // For example, outline points (10,20), (50,20), (50,36) and (10,36) give a rectangle
            // at (10,20) sized 40 by 16. The relative points are then (0,0), (40,0), (40,16) and
            // (0,16), and the control is 40 wide, 16 high and placed at (10,20).
            control.Height = rect.Height;
            control.Width = rect.Width;

            // The adornment keeps the range it was added for, which HandleTextAreaLayout later
            // reads back through SnapshotRange.
            var adornment = layer.AddAdornment(control, new Point(rect.X, rect.Y), true, range, TextRangeTrackingModes.Default);

            Log.Assert(layer.Adornments.Count == 1, "Too many adornments in the layer");
            return adornment;
        }

        internal static void RemoveAdornment(IEditorView view, ref IAdornment adornment)
        {
            RemoveAdornment(GetAdornmentLayer(view), ref adornment);
        }

        private static void RemoveAdornment(IAdornmentLayer layer, ref IAdornment adornment)
        {
            // A null reference means nothing is shown, so removing does nothing. After a removal
            // the ref argument is cleared, so the caller's field does not keep pointing at a
            // removed adornment.
            if (adornment == null)
                return;

            layer.RemoveAdornment(adornment);
            adornment = null;

            Log.Assert(layer.Adornments.Count == 0, "We should not longer have any adornments");
        }

        private void OnTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e)
        {
            HandleTextAreaLayout(AdornmentLayer, e, ref _currentAdornment);
        }

        internal static void HandleTextAreaLayout(TextViewTextAreaLayoutEventArgs e, ref IAdornment currentAdornment)
        {
            HandleTextAreaLayout(GetAdornmentLayer(e.View), e, ref currentAdornment);
        }

        private static void HandleTextAreaLayout(IAdornmentLayer layer, TextViewTextAreaLayoutEventArgs e, ref IAdornment currentAdornment)
        {
            // Nothing is adjusted when no adornment is shown. The assert fires only for an
            // adornment that has no tracking range.
            if (currentAdornment == null || currentAdornment.SnapshotRange == null)
            {
                Log.Assert(currentAdornment == null || currentAdornment.SnapshotRange != null, "Our adornment should always have a text range for tracking");
                return;
            }
            var range = currentAdornment.SnapshotRange.Value;

            //If any of the added, updated lines are affected by our range, we need to fix it
            if (e.AddedOrUpdatedViewLines.Any(l => l.TextRange.IntersectsWith(range)))
            {
                // A re-laid-out line under the range can change the outline's shape, so the
                // adornment is rebuilt from scratch at the range it tracked.
                RemoveAdornment(layer, ref currentAdornment);
                currentAdornment = AddAdornment(range, layer);
            }
            else
            {
                //If the translated lines indicate we have shifted, move our range by the expected amount
                var translatedLine = e.TranslatedViewLines.FirstOrDefault(l => l.TextRange.IntersectsWith(range));
                if (translatedLine != null)
                {
                    // Lines that only moved shift the outline vertically by the first overlapping
                    // line's offset. With no overlapping moved line, the adornment stays where it
                    // is.
                    currentAdornment.Translate(0, translatedLine.TranslationY);
                }
            }
        }
    }
}
