/*
 * A base component that owns one data-acquisition Task. It creates the task on first use through
 * the overridable CreateTask and disposes it together with the component. Derived components start
 * and stop the task and report through the TaskCreated, TaskStarting, TaskStarted, TaskStopping,
 * TaskStopped and Error events. Handlers for these events are kept in the base class's handler
 * list under static key objects. ISupportInitialize lets an instance built by a designer commit
 * its task once its properties are set. The IAsyncResult overloads of RaiseGenericEvent get back
 * the AsyncOperation that CreateAsyncOperation stored in an Internal.AsyncState.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace NationalInstruments.DAQmx.ComponentModel
{
    [DesignerAttribute(Internal.Utility.DesignNamespace +
        "DaqComponentDesigner" + Internal.Utility.DesignAssembly)]
    [ToolboxBitmapAttribute(typeof(DaqComponent), @"DaqComponent.bmp")]
    [ToolboxItemAttribute(Internal.Utility.DesignNamespace +
        "DaqComponentToolboxItem" + Internal.Utility.DesignAssembly)]
    [DefaultPropertyAttribute("AutoCommitTask")]
    [DesignerCategoryAttribute("Code")]
    [DefaultEventAttribute("Error")]
    public class DaqComponent : NationalInstruments.ComponentBase, ISupportInitialize
    {
        private const bool DefaultAutoCommitTask = false;
        private const bool DefaultIsTaskStarted = false;
        private const bool DefaultIsDisposing = false;
        /// <summary>
        /// These are keys compared only by identity, one per event and shared by all instances.
        /// They store and find handlers in the base class's handler list.
        /// </summary>
        private readonly static object EventError = new object();
        private readonly static object EventTaskCreated = new object();
        private readonly static object EventTaskStarting = new object();
        private readonly static object EventTaskStarted = new object();
        private readonly static object EventTaskStopping = new object();
        private readonly static object EventTaskStopped = new object();
        private readonly static Task DefaultTask = null;

        private bool _autoCommitTask;
        private bool _isTaskStarted;
        private Task _task;
        /// <summary>
        /// The field is volatile because completion callbacks, which may run on other threads, read
        /// IsDisposing while Dispose sets it.
        /// </summary>
        private volatile bool _isDisposing;

        public DaqComponent()
        {
            _autoCommitTask = DefaultAutoCommitTask;
            _isTaskStarted = DefaultIsTaskStarted;
            _task = DefaultTask;
            _isDisposing = DefaultIsDisposing;
        }

        [DefaultValueAttribute(false)]
        [CategoryAttribute("Behavior")]
        [DescriptionAttribute("A value that specifies if the task is committed when the component is initialized.")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool AutoCommitTask
        {
            get
            {
                return _autoCommitTask;
            }
            set
            {
                _autoCommitTask = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsTaskStarted
        {
            get
            {
                return _isTaskStarted;
            }
            protected set
            {
                _isTaskStarted = value;
            }
        }

        /// <summary>
        /// Tests the field without causing the lazy creation that the Task property performs.
        /// </summary>
        protected bool IsTaskCreated
        {
            get
            {
                return (_task != null);
            }
        }

        /// <summary>
        /// Creates the task on first access and throws if CreateTask returns null. Callback
        /// synchronization on the task itself is turned off before TaskCreated is raised, so
        /// handlers see the final setting.
        /// </summary>
        protected Task Task
        {
            get
            {
                // This check runs on every access, including when the task already exists.
                ThrowExceptionIfDisposed();
                if (!IsTaskCreated)
                {
                    _task = CreateTask();
                    if (_task == null)
                    {
                        throw Internal.ExceptionBuilder.CreateTaskMustReturnValidTask();
                    }
                    _task.SynchronizeCallbacks = false;
                    OnTaskCreated(EventArgs.Empty);
                }
                return _task;
            }
        }

        protected bool IsDisposing
        {
            get
            {
                return _isDisposing;
            }
            private set
            {
                _isDisposing = value;
            }
        }

        /// <summary>
        /// Override to return a configured task. Returning null makes the Task getter throw.
        /// </summary>
        protected virtual Task CreateTask()
        {
            return new Task();
        }

        /// <summary>
        /// Creates the task first if needed, then commits it through TaskAction.Commit.
        /// </summary>
        public void CommitTask()
        {
            Task.Control(TaskAction.Commit);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is set before the cleanup below, so callbacks that check IsDisposing stop
            // their work while the task is torn down.
            _isDisposing = disposing;

            if (disposing && !IsDisposed)
            {
                // IsTaskCreated is tested instead of Task, so disposal never creates a task just
                // to dispose it.
                if (IsTaskCreated)
                {
                    // A started task is aborted and then disposed, with the stopping and stopped
                    // events raised around both steps.
                    if (IsTaskStarted)
                    {
                        OnTaskStopping(EventArgs.Empty);
                        Task.Control(TaskAction.Abort);
                        Task.Dispose();
                        OnTaskStopped(EventArgs.Empty);
                    }
                    else
                    {
                        Task.Dispose();
                    }
                }
            }

            base.Dispose(disposing);
        }

        protected virtual void Initialize()
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void BeginInit()
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void EndInit()
        {
            // The commit is skipped in the designer. A commit failure is reported through Error
            // instead of being thrown from EndInit.
            if (!DesignMode && AutoCommitTask)
            {
                try
                {
                    CommitTask();
                }
                catch (Exception ex)
                {
                    OnError(new ErrorEventArgs(ex));
                }
            }
        }

        protected virtual void OnError(ErrorEventArgs e)
        {
            RaiseGenericEvent(EventError, e);
        }

        protected virtual void OnTaskCreated(EventArgs e)
        {
            RaiseGenericEvent(EventTaskCreated, e);
        }

        protected virtual void OnTaskStarting(EventArgs e)
        {
            RaiseGenericEvent(EventTaskStarting, e);
        }

        protected virtual void OnTaskStarted(EventArgs e)
        {
            RaiseGenericEvent(EventTaskStarted, e);
        }

        protected virtual void OnTaskStopping(EventArgs e)
        {
            RaiseGenericEvent(EventTaskStopping, e);
        }

        protected virtual void OnTaskStopped(EventArgs e)
        {
            RaiseGenericEvent(EventTaskStopped, e);
        }

        [DescriptionAttribute("Occurs when there is an error with the DAQ task of the component.")]
        [CategoryAttribute("Action")]
        public event EventHandler<ErrorEventArgs> Error
        {
            add { AddEventHandler(EventError, value); }
            remove { RemoveEventHandler(EventError, value); }
        }

        [DescriptionAttribute("Occurs when the DAQ task of the component is created.")]
        [CategoryAttribute("Action")]
        public event EventHandler<EventArgs> TaskCreated
        {
            add { AddEventHandler(EventTaskCreated, value); }
            remove { RemoveEventHandler(EventTaskCreated, value); }
        }

        [DescriptionAttribute("Occurs immediately before the DAQ task of the component is started.")]
        [CategoryAttribute("Action")]
        public event EventHandler<EventArgs> TaskStarting
        {
            add { AddEventHandler(EventTaskStarting, value); }
            remove { RemoveEventHandler(EventTaskStarting, value); }
        }

        [DescriptionAttribute("Occurs immediately after the DAQ task of the component is started.")]
        [CategoryAttribute("Action")]
        public event EventHandler<EventArgs> TaskStarted
        {
            add { AddEventHandler(EventTaskStarted, value); }
            remove { RemoveEventHandler(EventTaskStarted, value); }
        }

        [DescriptionAttribute("Occurs immediately before the DAQ task of the component is stopped.")]
        [CategoryAttribute("Action")]
        public event EventHandler<EventArgs> TaskStopping
        {
            add { AddEventHandler(EventTaskStopping, value); }
            remove { RemoveEventHandler(EventTaskStopping, value); }
        }

        [DescriptionAttribute("Occurs immediately after the DAQ task of the component is stopped.")]
        [CategoryAttribute("Action")]
        public event EventHandler<EventArgs> TaskStopped
        {
            add { AddEventHandler(EventTaskStopped, value); }
            remove { RemoveEventHandler(EventTaskStopped, value); }
        }

        protected void RaiseGenericEvent<TEventArgs>(IAsyncResult result,
            EventSynchronizationCallback<TEventArgs> callback,
            TEventArgs e) where TEventArgs : EventArgs
        {
            // A null result, or a state that is not an Internal.AsyncState, yields a null
            // operation, which is passed on as it is.
            AsyncOperation operation = GetAsyncOperation(result);
            RaiseGenericEvent(operation, callback, e);
        }

        protected void RaiseGenericEventAsync<TEventArgs>(IAsyncResult result,
            EventSynchronizationCallback<TEventArgs> callback,
            TEventArgs e) where TEventArgs : EventArgs
        {
            AsyncOperation operation = GetAsyncOperation(result);
            RaiseGenericEventAsync(operation, callback, e);
        }

        /// <summary>
        /// Returns null when SynchronizeCallbacks is false. Otherwise AsyncOperationManager
        /// captures the SynchronizationContext of the calling thread, so it is called on the thread
        /// that starts the operation.
        /// </summary>
        internal AsyncOperation CreateAsyncOperation()
        {
            AsyncOperation operation = null;
            if (SynchronizeCallbacks)
            {
                operation = AsyncOperationManager.CreateOperation(null);
            }
            return operation;
        }

        private static AsyncOperation GetAsyncOperation(IAsyncResult result)
        {
            Internal.AsyncState state = null;
            if (result != null)
            {
                state = result.AsyncState as Internal.AsyncState;
            }
            AsyncOperation operation = null;
            if (state != null)
            {
                operation = state.Operation;
            }
            return operation;
        }
    }
}
