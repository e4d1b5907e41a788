using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using ErrorReportedEventArgs = NationalInstruments.ExecutionFramework.ErrorReportedEventArgs;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using System;
using System.ComponentModel;
using EventTracing = NationalInstruments.Restricted.NativeTarget.Runtime.EventTracing;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Base class for NativeFunction and other native compiled items
    /// </summary>
    public abstract class NativeExecutable : IExecutable, INotifyPropertyChanged
    {
        private readonly PlatformDispatcher _uiDispatcher;
        private PropertyChangedEventHandler _propertyChangedEventSubscriberList;
        private readonly CompilableDefinitionName _editTimeName;
        private readonly string _runtimeName;
        private readonly object _eventSubscriberListsLock = new object();

        /// <summary>
        /// Create a new instance of NativeExecutable
        /// </summary>
        protected NativeExecutable(CompilableDefinitionName editTimeName, string runtimeName, INativeRuntimeExecutionTarget target, PlatformDispatcher uiDispatcher)
        {
            // The name used in the edit time is not checked, although ThrowIfDisposed formats it
            // into its message.
            Verifier.VerifyArgumentIsNotNullOrEmpty(runtimeName, "runtimeName");
            Verifier.VerifyArgumentIsNotNull(target, "target");
            Verifier.VerifyArgumentIsNotNull(uiDispatcher, "uiDispatcher");
            _editTimeName = editTimeName;
            _runtimeName = runtimeName;
            _uiDispatcher = uiDispatcher;
            Target = target;
            CreatedDate = DateTime.Now;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        protected NativeExecutable(NativeExecutable otherExecutable)
        {
            // The copy shares the target and dispatcher and keeps the original creation time.
            // State, subscribers and disposal flags start fresh.
            Target = otherExecutable.Target;
            CreatedDate = otherExecutable.CreatedDate;
            _uiDispatcher = otherExecutable._uiDispatcher;
            _editTimeName = otherExecutable._editTimeName;
            _runtimeName = otherExecutable._runtimeName;
        }

        /// <summary>
        /// Gets whether this executable matches its unmodified source.
        /// </summary>
        public abstract bool MatchesUnmodifiedSource { get; }

        /// <summary>
        /// Gets the fully qualified name of the compiled entity. Used for diagnostic purposes.
        /// </summary>
        public CompilableDefinitionName CompiledName
        {
            get
            {
                ThrowIfDisposed();
                return _editTimeName;
            }
        }

        /// <summary>
        /// Runtime name of the owning component.
        /// </summary>
        public string CompiledOwningComponentRuntimeName
        {
            get
            {
                ThrowIfDisposed();
                return CompiledName.OwningComponentRuntimeName;
            }
        }

        /// <summary>
        /// Gets the runtime name of the compiled VI.
        /// </summary>
        public string RuntimeName
        {
            get
            {
                ThrowIfDisposed();
                return _runtimeName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the native VI is valid.
        /// </summary>
        protected bool IsValid()
        {
            // Passed to the dispatcher as the validity check, so notifications queued before
            // disposal are dropped once the object is disposed.
            return !IsDisposed;
        }

        /// <summary>
        /// Destory the native ID associated with this NativeCompiledDefinition.
        /// </summary>
        protected internal void Dispose()
        {
            // Repeat calls are ignored, so DisposeCore runs at most once.
            if (IsDisposed)
            {
                return;
            }

            EventTracing.NativeTargetRuntimeEventSource.Log.NativeExecutableDispose(this);
            DisposeCore();
            // The flag is set only after DisposeCore returns, so an exception there leaves the
            // object undisposed and a later Dispose retries.
            IsDisposed = true;
        }

        /// <summary>
        /// Destroys the native resources of this instance.
        /// </summary>
        protected virtual void DisposeCore()
        {
        }

        /// <summary>
        /// Gets whether this object is attached to its execution state.
        /// </summary>
        protected bool IsDetached { get; private set; }

        /// <summary>
        /// Mark this object as detached from execution state so that it does not
        /// poll execution state when instance is created.
        /// </summary>
        protected virtual void SetDetached()
        {
            IsDetached = true;
        }

        private void OnExecutionStateChanging(DefaultExecutionState oldState,
            DefaultExecutionState newState,
            ExecutionStateChangeReason reason)
        {
            // Only transitions that change the simple state are reported, so internal state
            // changes that look the same to subscribers raise no events.
            if (!EasySimpleExecutionStateEquality.ReportsSameExecutionState(oldState, newState))
            {
                var changeEventArgs = new CurrentStateChangedEventArgs<ISimpleExecutionState>(ExecutionTarget,
                    this,
                    oldState,
                    newState);

                if (CurrentSimpleExecutionStateChanging is not null)
                {
                    CurrentSimpleExecutionStateChanging(this, changeEventArgs);
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="CurrentSimpleExecutionStateChanged"/> and <see cref="PropertyChanged"/> events.
        /// </summary>
        protected virtual void OnExecutionStateChanged(DefaultExecutionState oldState,
            DefaultExecutionState newState,
            ExecutionStateChangeReason reason)
        {
            if (!EasySimpleExecutionStateEquality.ReportsSameExecutionState(oldState, newState))
            {
                var changeEventArgs = new CurrentStateChangedEventArgs<ISimpleExecutionState>(ExecutionTarget,
                    this,
                    oldState,
                    newState);

                if (CurrentSimpleExecutionStateChanged is not null)
                {
                    CurrentSimpleExecutionStateChanged(this, changeEventArgs);
                }

                // The property name must match the CurrentSimpleExecutionState property exactly
                // for bindings to refresh.
                OnPropertyChanged("CurrentSimpleExecutionState");
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler;
            lock (_eventSubscriberListsLock)
            {
                // A snapshot of the handler is taken under the lock and invoked outside it, so
                // subscribers cannot deadlock against add or remove.
                handler = _propertyChangedEventSubscriberList;
            }

            if (handler is not null)
            {
                // Notifications go to the UI thread asynchronously, so handlers may run after the
                // state has changed again.
                _uiDispatcher.BeginInvoke(IsValid,
                    delegate
                    {
                        handler(this, new PropertyChangedEventArgs(propertyName));
                    });
            }
        }

        /// <summary>
        /// Occurs when an error occurs on another thread (e.g., this is a warning or an error that was sent to a queue).
        /// </summary>
        public event EventHandler<ErrorReportedEventArgs> ErrorReported;

        /// <summary>
        /// Raise the ErrorReported event.  This event is raised from another thread.
        /// </summary>
        /// <param name="args">Error information</param>
        public virtual void OnExecutionError(ErrorReportedEventArgs args)
        {
            // Runs on the reporting thread, not the UI thread; handlers must marshal their own
            // work.
            ErrorReported?.Invoke(this, args);
        }

        /// <summary>
        /// Gets the target that this <see cref="IExecutable"/> is targeted to run on.
        /// </summary>
        public IExecutionTarget ExecutionTarget { get { return Target as IExecutionTarget; } }

        private INativeRuntimeExecutionTarget Target { get; }

        /// <inheritdoc />
        public IRuntimeExecutionTarget RuntimeExecutionTarget
        {
            get { return NativeRuntimeExecutionTarget; }
        }

        /// <summary>
        /// Native execution target as the native target implementation
        /// </summary>
        public INativeRuntimeExecutionTarget NativeRuntimeExecutionTarget
        {
            get
            {
                return this.Target;
            }
        }

        /// <summary>
        /// Gets the date and time at which this IExecutable was created.
        /// </summary>
        public DateTime CreatedDate { get; private set; }

        private DefaultExecutionState _currentState = DefaultExecutionState.Idle;

        /// <summary>
        /// Gets the current state of exection as a simple execution state. This returns <see cref="DefaultExecutionState"/> objects.
        /// </summary>
        public ISimpleExecutionState CurrentSimpleExecutionState { get { return _currentState; } }

        /// <summary>
        /// Gets the current <see cref="DefaultExecutionState"/> for the exe.
        /// </summary>
        public DefaultExecutionState CurrentState
        {
            get
            {
                return _currentState;
            }
        }

        /// <summary>
        /// Sets the current state and fires execution state events to notify subscribers.
        /// </summary>
        /// <param name="newState">The new state</param>
        /// <param name="reason">The reason that the state changed</param>
        protected internal virtual void SetCurrentState(DefaultExecutionState newState,
            ExecutionStateChangeReason reason = ExecutionStateChangeReason.NotSpecified)
        {
            ThrowIfDisposed();
            var oldState = _currentState;
            // Setting the same state again is a no-op and raises no events or trace.
            if (Equals(oldState, newState))
            {
                return;
            }

            EventTracing.NativeTargetRuntimeEventSource.Log.NativeExecutableSetCurrentState(CompiledName,
                oldState,
                newState,
                reason);
            // The Changing event fires while the old state is still current, so subscribers can
            // read the value that is about to be replaced.
            OnExecutionStateChanging(oldState, newState, reason);

            // The field is updated before the Changed events, so handlers observe the new state.
            _currentState = newState;
            OnExecutionStateChanged(oldState, _currentState, reason);
        }

        /// <summary>
        /// True if the item has been initialized.
        /// </summary>
        public virtual bool IsInitialized
        {
            get
            {
                return Target is not null;
            }
        }

        /// <summary>
        /// Gets whether this object has been disposed.
        /// </summary>
        protected bool IsDisposed { get; private set; }

        /// <summary>
        /// Occurs when the current state has changed.
        /// </summary>
        public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanged;


        /// <summary>
        /// Occurs when the current state is about to change.
        /// </summary>
        public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanging;


        /// <summary>
        /// Occurs when a property is added, changed, or removed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Adding a handler after disposal throws, but removing one stays allowed so
                // cleanup code never fails.
                ThrowIfDisposed();
                lock (_eventSubscriberListsLock)
                {
                    _propertyChangedEventSubscriberList += value;
                }
            }

            remove
            {
                lock (_eventSubscriberListsLock)
                {
                    _propertyChangedEventSubscriberList -= value;
                }
            }
        }

        /// <summary>
        /// Check if the execution status has been disposed and throw a ObjectDisposeException is so.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(String.Format("{0} \"{1}\".",
                    nameof(NativeExecutable),
                    _editTimeName));
            }
        }

        /// <summary>
        /// Simple check to see if basic object invariants are in place.  
        /// This is called at the beginning and end of the constructor and 
        /// after some key public APIs.  
        /// Feel free to update this as you see fit.
        /// </summary>
        protected virtual void CheckObjectInvariants()
        {
            Verifier.VerifyValueIsNotNull(_uiDispatcher, "_uiDispatcher");
            Verifier.VerifyValueIsNotNull(_currentState, "_currentState");
            Verifier.VerifyValueIsNotNull(_eventSubscriberListsLock, "_eventSubscriberListsLock");
        }
    }
}
