using NationalInstruments.Core;
using NationalInstruments.SystemsManagement;
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Skyline.SystemManagement
{
    /// <summary>
    /// Lazy initializes a "local" System Management API Server / System Manager 
    /// </summary>
    [Export(typeof(SystemsManagerProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Foundation.Preserve(AllMembers = true)]
    internal class SystemsManagerProvider : Disposable
    {
        #region Fields
        /// <summary>
        /// Guards both creation and release, so a dispose cannot interleave with a first
        /// initialization request.
        /// </summary>
        private readonly object _lock = new object();
        private Task<ISystemsManager> _initializeTask;
        private SystemsManager _systemsManagerInstance;
        #endregion  Fields

        #region Public Methods
        public Task<ISystemsManager> InitializeLocalServerInstanceAsync()
        {
            ThrowIfDisposed();
            lock (_lock)
            {
                // Only the first caller starts the work. Later callers get the same task,
                // including a faulted one, until disposal clears it.
                if (_initializeTask == null)
                {
                    // InitManager here is paired with the ReleaseManager in
                    // DisposeManagedResources, which runs only when this branch has run.
                    var manager = PrioritizedTaskSchedulerManager.InitManager();
                    var taskScheduler = manager.GetTaskScheduler(AsyncTaskPriorityToken.WorkerNormal, nameof(InitializeLocalServerInstanceAsync));
                    // The same scheduler runs the startup and is handed to the manager, so later
                    // resource changes are scheduled on it too.
                    _initializeTask = Task.Factory.StartNew(() => GetSystemsManager(taskScheduler), CancellationToken.None, TaskCreationOptions.None, taskScheduler);
                }
                return _initializeTask;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Protected method that can be used instead of the static in System.Management api in order to get the instance of the system manager.
        /// This method will specify a task scheduler for the system manager instance, which will allow upper layers to properly schedule resource changes.
        /// </summary>
        /// <param name="scheduler">The scheduler to use for task scheduling.</param>
        /// <returns>The System Manager Instance</returns>
        protected virtual ISystemsManager GetSystemsManager(TaskScheduler scheduler)
        {
            // Stores the instance so disposal can drop its reference.
            _systemsManagerInstance = SystemsManager.InitializeLocalServerInstance();
            _systemsManagerInstance.TaskScheduler = scheduler;
            return _systemsManagerInstance;
        }

        protected virtual void ReleaseSystemsManager()
        {
            SystemsManager.ReleaseLocalServerInstance();
        }

        #endregion protected methods

        protected override void DisposeManagedResources()
        {
            lock (_lock)
            {
                // Skipping release when nothing was initialized keeps InitManager and
                // ReleaseManager calls balanced.
                if (_initializeTask != null)
                {
                    // Let a queued or running startup finish so the server it creates is released.
                    try { _initializeTask.Wait(); } catch (AggregateException) { }
                    _systemsManagerInstance = null;
                    _initializeTask = null;
                    // Fields are cleared first, so the provider holds no reference to the server
                    // while it is being released.
                    ReleaseSystemsManager();
                    PrioritizedTaskSchedulerManager.ReleaseManager();
                }
            }
        }
    }
}
