/*
 * Backs a debug tooltip that shows the value of a source expression while execution is paused. The
 * constructor subscribes weakly to the context's property changes and to the debugger's execution
 * state, then starts an asynchronous evaluation. The debugger's callback completes a
 * TaskCompletionSource, and that task is kept in _evaluateTask. The expression text and the shown
 * value are cached strings that are set to null to force recomputation. A range change or a pause
 * clears them, starts a new evaluation and raises PropertyChanged, so the DebugValue getter then
 * waits for the fresh task.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;

using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Editor.Text.CodeAssist;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.CodeAssist
{
    internal sealed class DebugInfoViewModel : INotifyPropertyChanged, IWeakEventListener
    {
        /// <summary>
        /// The context must be stored before the execution-state subscription and BeginEvaluate,
        /// because Debugger and the range lookups read it through Context. Weak listeners keep the
        /// context and the debugger from holding this view model alive.
        /// </summary>
        public DebugInfoViewModel(DebugInfoContext context)
        {
            PropertyChangedEventManager.AddListener(context, this, String.Empty);
            _context = context;
            ExecutionStateChangedEventManager.AddListener(Debugger, this);

            BeginEvaluate();
        }

        public String Expression
        {
            get
            {
                // Reads the source text under the context's range lazily. Null here means
                // ReEvaluateExpression cleared the cache; an empty string is kept as a valid
                // cached value.
                if (_expression == null)
                {
                    var content = Context.Element.TextCodeContent;
                    DocumentRange range = Context.ContentRange.ToRangeInDocument(content);
                    _expression = range.Text;
                }
                return _expression;
            }
            set
            {
                if (value != _expression)
                {
                    _expression = value;
                    _debugValue = null; // Force evaluation

                    // The new evaluation starts before listeners are notified, so a listener that
                    // reads DebugValue waits on the task for this expression rather than the old
                    // one.
                    BeginEvaluate();
                    OnPropertyChanged(nameof(Expression));
                }
            }
        }

        public String DebugValue
        {
            get
            {
                // Blocks for at most two seconds on the current evaluation. If the task has not
                // finished, or its value is null, the cached text becomes an empty string, and
                // that text stays until something clears _debugValue again.
                if (_debugValue == null)
                {
                    DebugValue value = null;
                    if (_evaluateTask.Wait(TimeSpan.FromSeconds(2)))
                        value = _evaluateTask.Result;
                    _debugValue = value == null ? String.Empty : value.ToString();
                }
                return _debugValue;
            }
            set
            {
                if (value != _debugValue)
                {
                    _debugValue = value;
                    OnPropertyChanged(nameof(DebugValue));
                }
            }
        }

        public DebugInfoContext Context => _context;

        public TextCodeDebugger Debugger => Context.Debugger;

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnDetailedExecutionStateChanged(Object sender, CurrentStateChangedEventArgs<IDetailedExecutionState> e)
        {
            // Only a paused running state triggers a refresh; any other state change keeps the
            // last value shown.
            if (e.NewExecutionState.IsRunningButPaused())
            {
                // Clearing the cached value first makes the next DebugValue read wait for the new
                // task instead of returning stale text.
                _debugValue = null;
                ReEvaluateExpression();
                OnPropertyChanged(nameof(DebugValue));
            }
        }

        private void ReEvaluateExpression()
        {
            // Dropping the cached expression makes BeginEvaluate read the text again from the
            // current range through the Expression getter.
            _expression = null;
            BeginEvaluate();
        }

        private void OnPropertyChanged(String propertyName)
        {
            var eh = PropertyChanged;
            if (eh != null)
            {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void HandlePropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (sender is DebugInfoContext && e.PropertyName == nameof(Context.ContentRange))
            {
                _debugValue = null;
                ReEvaluateExpression();
                OnPropertyChanged(nameof(Expression));
                OnPropertyChanged(nameof(DebugValue));
            }
        }

        private void BeginEvaluate()
        {
            // A previous task that finishes within 10 ms is disposed. One still running is simply
            // replaced, and its late callback completes only that orphaned task.
            if (_evaluateTask != null && _evaluateTask.Wait(TimeSpan.FromMilliseconds(10)))
                _evaluateTask.Dispose();

            var content = Context.Element.TextCodeContent;
            DocumentRange range = Context.ContentRange.ToRangeInDocument(content);
            var taskCompletionSource = new TaskCompletionSource<DebugValue>();
            // The callback is the completion source's SetResult, so the task completes whenever
            // the debugger reports the value. The start of the range serves as the evaluation
            // position.
            Debugger.Evaluate(Expression, range.StartPosition, Context.Element,
                taskCompletionSource.SetResult);
            _evaluateTask = taskCompletionSource.Task;
        }

        private readonly DebugInfoContext _context;
        private Task<DebugValue> _evaluateTask;
        private String _expression;
        private String _debugValue;

        #region IWeakEventListener members

        /// <summary>
        /// Dispatches by manager type and returns true to tell the weak event manager the event was
        /// handled.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, Object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                HandlePropertyChanged(sender, (PropertyChangedEventArgs)e);
            }
            if (managerType == typeof(ExecutionStateChangedEventManager))
            {
                OnDetailedExecutionStateChanged(sender,
                    (CurrentStateChangedEventArgs<IDetailedExecutionState>)e);
            }
            return true;
        }

        #endregion
    }
}
