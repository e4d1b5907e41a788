/*
 * Base for presenters that keep visual elements in sync with one ScaleDivisions object read from a
 * scale property. Each presenter is tied to the ScaleDivisions instance it was built with and
 * reports incompatibility when the scale holds a different one. ScheduleUpdate queues
 * PerformScheduledUpdate on the dispatcher at Render priority through an UpdateAction. That method
 * runs InitializeElements inside a scoped flag, so updates requested while elements are being
 * built are ignored. PerformUpdate flushes a pending update at once, and two shared converters
 * serve label-cursor and end-label-visibility bindings.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>Base class for presenters of scale divisions.</summary>
    internal abstract class ScaleDivisionsPresenter : ScaleComponentPresenter
    {
        /// <summary>
        /// Both converters are built lazily on first access and are shared by all presenters.
        /// </summary>
        private static MatchedValueConverter _editableLabelCursorConverter;
        private static MatchedValueConverter _endLabelVisibilityConverter;

        /// <summary>For recording the presence and reason for scheduled update invocations.</summary>
        private readonly ScopedVariable<string> _initializingElements = new ScopedVariable<string>("Initializing Elements");

        /// <summary>
        /// Created on first access through PendingUpdate, with this presenter passed as its
        /// dispatch target.
        /// </summary>
        private UpdateAction _pendingUpdate;

        protected ScaleDivisionsPresenter(ScaleDivisions scaleDivisions, DependencyProperty sourceProperty)
        {
            ScaleDivisions = scaleDivisions;
            SourceProperty = sourceProperty;
        }

        public ScaleDivisions ScaleDivisions { get; }

        public DependencyProperty SourceProperty { get; }

        private UpdateAction PendingUpdate
        {
            get
            {
                if (_pendingUpdate == null)
                {
                    _pendingUpdate = new UpdateAction(this);
                }

                return _pendingUpdate;
            }

            set
            {
                if (_pendingUpdate != value)
                {
                    _pendingUpdate = value;
                }
            }
        }

        /// <summary>Gets the scale divisions object stored in a property of a scale.</summary>
        /// <param name="scale">Scale instance from which to retrieve divisions object.</param>
        /// <param name="property">Property of the scale that holds the divisions object.</param>
        public static ScaleDivisions GetScaleDivisions(IScale scale, DependencyProperty property)
        {
            return scale.AssertType<DependencyObject>().GetValue(property).AssertTypeOrNull<ScaleDivisions>();
        }

        /// <summary>Gets the scale divisions object that this presenter serves from a particular scale object.</summary>
        /// <param name="scale">Scale instance from which to retrieve divisions object.</param>
        /// <returns>The scale divisions object associated with <paramref name="scale"/> for this presenter.</returns>
        protected virtual ScaleDivisions GetScaleDivisions(IScale scale)
        {
            return GetScaleDivisions(scale, SourceProperty);
        }

        /// <inheritdoc />
        protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
        {
            ScaleDivisions scaleDivisions = GetScaleDivisions(scale);
            // A different ScaleDivisions in the property makes this presenter incompatible, so the
            // host needs a presenter built for the new instance; a null value fails unless the
            // presenter itself holds null.
            bool sameDivisions = scaleDivisions == ScaleDivisions;

            if (!sameDivisions)
            {
                Log.Warning(
                    LogCategory,
                    "Scale divisions presenter is incompatible with new {0} instance: {1}",
                    typeof(ScaleDivisions),
                    scaleDivisions);
            }

            return sameDivisions;
        }

        protected static RelativeScalePanel GetDivisionsPanel(ScaleHost host)
        {
            // Depends on the panel tree built by an earlier component; the result is null when the
            // host panel has no nested RelativeScalePanel.
            return host.Child.AssertType<RelativeScalePanel>("Host panel should have been initialized by earlier component.")
                .Children
                .OfType<RelativeScalePanel>()
                .FirstOrDefault();
        }

        /// <summary>Starts updating all of the elements.</summary>
        protected virtual void InitializeElements()
        {
            // A direct call outside a scheduled update makes any queued update redundant, so the
            // queued update is aborted; during PerformScheduledUpdate the flag is set and the
            // pending action is left alone.
            if (!_initializingElements.IsSet)
            {
                PendingUpdate.Abort();
            }
        }

        protected void ScheduleUpdate(string reason)
        {
            // Requests raised while elements are being rebuilt are dropped, which keeps an update
            // from rescheduling itself.
            if (_initializingElements.IsSet)
            {
                return;
            }

            // While State[0] already holds a reason, later calls reschedule but keep that first
            // reason.
            PendingUpdate.ChangeUpdateAction(PerformScheduledUpdate, reason);
        }

        /// <summary>Performs any needed scheduled update immediately.</summary>
        protected void PerformUpdate()
        {
            // When the current operation can still be aborted, the queued update runs now with the
            // stored reasons and is then cancelled. If the last invocation was aborted instead, a
            // new update is scheduled so the work is not lost.
            if (PendingUpdate.CurrentOperation.CanAbort)
            {
                PerformScheduledUpdate(PendingUpdate.State);
                PendingUpdate.Abort();
            }
            else if (PendingUpdate.InvokeAborted)
            {
                ScheduleUpdate("Previous Update Aborted");
            }
        }

        internal static MatchedValueConverter EditableLabelCursorConverter
        {
            get
            {
                if (_editableLabelCursorConverter == null)
                {
                    // Maps true to the IBeam cursor and anything else to UnsetValue, so a label
                    // that cannot be edited keeps its normal cursor.
                    _editableLabelCursorConverter = new MatchedValueConverter
                    {
                        DefaultValue = false,
                        DefaultResult = DependencyProperty.UnsetValue
                    };
                    _editableLabelCursorConverter.Matches.Add(new MatchPair { Value = true, Result = Cursors.IBeam });
                }

                return _editableLabelCursorConverter;
            }
        }

        internal static MatchedValueConverter EndLabelVisibilityConverter
        {
            get
            {
                if (_endLabelVisibilityConverter == null)
                {
                    _endLabelVisibilityConverter = new MatchedValueConverter
                    {
                        DefaultValue = Visibility.Visible,
                        DefaultResult = Visibility.Visible,
                    };
                    // Hidden and Collapsed both map to Hidden, and other values map to Visible, so
                    // an end label never collapses and always keeps its layout space.
                    _endLabelVisibilityConverter.Matches.Add(new MatchPair { Value = Visibility.Hidden, Result = Visibility.Hidden });
                    _endLabelVisibilityConverter.Matches.Add(new MatchPair { Value = Visibility.Collapsed, Result = Visibility.Hidden });
                }

                return _endLabelVisibilityConverter;
            }
        }

        /// <summary>Informs this presenter that something has happened that might require updating the elements.</summary>
        /// <param name="reasons">Describes the reason for the update. Passed to presenter to aid in debugging.</param>
        private void PerformScheduledUpdate(string[] reasons)
        {
            // Exits after Uninitialize has cleared Host, so a late dispatcher callback does
            // nothing.
            string reason = reasons[0];
            if (Host == null)
            {
                return;
            }

            // For the duration of the using block, ScheduleUpdate ignores new requests and
            // InitializeElements skips its abort.
            using (_initializingElements.SetValue(reason))
            {
                Log.Verbose(LogCategory, "Performing scheduled update ({0}).", reason);

                InitializeElements();
            }
        }

        #region UpdateAction sub-class

        /// <summary>
        /// Holds a one-slot string array as state, storing the first reason. It also records
        /// whether the last invocation was aborted, so that PerformUpdate can reschedule.
        /// </summary>
        private sealed class UpdateAction : ScheduledAction<string[]>
        {
            public bool InvokeAborted { get; private set; }

            public UpdateAction(IDispatchTarget target)
                : base(target, DispatcherPriority.Render)
            {
            }

            public void ChangeUpdateAction(Action<string[]> update, string reason)
            {
                // A new request clears the aborted flag, so PerformUpdate does not reschedule a
                // second time.
                InvokeAborted = false;

                if (State[0] == null)
                {
                    State[0] = reason;
                }

                base.ChangeUpdateAction(update, 1);
            }

            protected override void OnInvokeAborted(object sender, EventArgs e)
            {
                base.OnInvokeAborted(sender, e);

                InvokeAborted = true;
            }

            public override string LogCategory => null;   /*Disabled*/

            protected override object DisplayState()
            {
                return State[0];
            }

            protected override string[] CreateState()
            {
                return new string[1];
            }

            protected override void ClearState(string[] state)
            {
                state[0] = null;
            }

            protected override void LogUpdateAction(bool? scheduling)
            {
                // do nothing
            }
        }

        #endregion
    }
}
