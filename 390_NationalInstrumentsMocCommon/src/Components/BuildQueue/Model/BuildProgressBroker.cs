using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventHandler = System.EventHandler;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    // This broker's purpose is to pass along ProgressTokenEventArgs to progress notifiers created which share the same
    // ProgressToken object. An example would be a compile job which compiles two versions of a component for two cRIO targets.
    // The same ProgressToken (from Compiler::BeginProgress) would be passed to two component "build envoys". The component's
    // build envoy implementation of the BuildAsync method then computes ProgressTokenEventArgs using the ProgressToken
    // (from Compiler::ComputeProgressTokenEventArgsForToken) based on its definitions. The "shared" ProgressToken's Progressed
    // event would be fired using informationa re: both targets, which the critical path service uses to track build jobs.
    // When the envoys compile and build the files, each progress token corresponds solely to its particular component compile
    // and build on each target. So calling Compiler::ReportProgressUsingTokenEventArgs() in the build envoy implementations for each
    // component fires the ProgressToken to only "notify" build jobs which relate to the specific task, in this case the particular
    // component on the particular target.
    //
    // However, since we're informed of ProgressTokenEventArgs of all kinds creating the build queue popup, there's an issue where
    // the build queue will inevitably deadlock. Component A requires component B, which requires component A, and the broker
    // (lacking information about definitions) just tries to compile both and so deadlocks. To resolve this, this type has an
    // additional responsibility: don't listen to these notifications unless the definition is loaded (the brokered handler
    // passed to BuildProgressBroker via ForwardProgressNotificationsOfInterest). One caveat to this doctrine is multiple notifiers
    // may listen to the same token. If the build envoys which created the ProgressToken itself do not include one of the defintiions
    // in question, the broker won't unnecessarily load it.
    internal class BuildProgressBroker
    {
        /// <summary>
        /// Guards _notifiers, _unregisterActions and the _processingPendingNotifications flag. The
        /// handler subscriptions and the loads themselves run outside it.
        /// </summary>
        private readonly PrivateMemberLock _lock = new PrivateMemberLock(nameof(BuildProgressBroker));
        private readonly Project _project;
        private readonly Func<ProgressTaskId, bool> _shouldLoadDefinition;
        private readonly Dictionary<ProgressToken, ProgressNotifier> _notifiers = new Dictionary<ProgressToken, ProgressNotifier>();
        private readonly ConcurrentQueue<Func<Task>> _notificationQueue = new ConcurrentQueue<Func<Task>>();
        private readonly List<Action> _unregisterActions = new List<Action>();
        /// <summary>
        /// Keyed by source name. An entry is added before its load starts, so an empty list means
        /// the load was attempted but nothing loaded.
        /// </summary>
        private readonly Dictionary<QualifiedName, List<ILockedSourceFile>> _loadedDefinitions =
            new Dictionary<QualifiedName, List<ILockedSourceFile>>();
        /// <summary>
        /// True while exactly one FlushPendingNotificationsAsync call is draining the queue. Other
        /// callers just enqueue and leave.
        /// </summary>
        bool _processingPendingNotifications = false;

        public BuildProgressBroker(Project project, Func<ProgressTaskId, bool> shouldLoadDefinition)
        {
            _project = project;
            _shouldLoadDefinition = shouldLoadDefinition;
        }

        // Returns the notifier for this token.
        // If one exists for this token already, return the existing one.
        // If we create one, connect the created progressed handler to the token. 
        public ProgressNotifier GetOrCreateNotifierForToken(ProgressToken token)
        {
            EventHandler<ProgressTokenEventArgs> newProgressedHandler = null;

            ProgressNotifier notifier;

            // A token gets exactly one notifier, so every listener sharing that token shares its
            // notifications.
            using (_lock.Acquire())
            {
                if (!_notifiers.TryGetValue(token, out notifier))
                {
                    notifier = new ProgressNotifier();
                    newProgressedHandler = CreateBrokeredProgressedHandler(notifier);
                    _notifiers[token] = notifier;
                    _unregisterActions.Add(() => token.Progressed -= newProgressedHandler);
                }
            }

            // We've acquired the notifier (possibly created a new one). We're sure the notifier is either new or existing;
            // if it is new, connect the progressed handler that was created inside the lock.
            if (newProgressedHandler != null)
            {
                // Subscribing happens outside the lock, so a Progressed event raised during
                // subscription cannot re-enter the lock from this thread. Only the caller that
                // created the notifier subscribes.
                token.Progressed += newProgressedHandler;
            }
            return notifier;
        }

        // Unregister the brokered progressed handler for all the notifiers that were created here,
        // disconnect the handlers we connected from the tokens notifiers were listening for
        // and release the loaded definitions.
        public void Unregister()
        {
            List<Action> unregisterActions;
            List<ILockedSourceFile> lockedSourceFiles;

            using (_lock.Acquire())
            {
                // The lists are copied and cleared under the lock, then the handlers are run and
                // the files disposed outside it. A second Unregister call finds nothing left to
                // do.
                unregisterActions = _unregisterActions.ToList();
                _unregisterActions.Clear();
                lockedSourceFiles =
                    _loadedDefinitions.SelectMany(pair => pair.Value).ToList();
                _loadedDefinitions.Clear();
                _notifiers.Clear();
            }

            try
            {
                foreach (var action in unregisterActions)
                {
                    action();
                }
            }
            finally
            {
                // Loaded source files are released even if removing a handler throws.
                foreach (var lockedSourceFile in lockedSourceFiles)
                {
                    lockedSourceFile.Dispose();
                }
            }
        }

        private EventHandler<ProgressTokenEventArgs> CreateBrokeredProgressedHandler(ProgressNotifier notifier)
        {
            return (sender, args) =>
            {
                // The originating token also gets a notifier, so its own progress is brokered too.
                // A notification that needs a load is deferred to the queue instead of loading on
                // the raising thread.
                if (NeedsLoad(args.TaskId))
                {
                    GetOrCreateNotifierForToken(args.OriginatingProgressToken);
                    EnqueueLoadAndNotifyProgressed(sender, args, notifier);
                }
                else
                {
                    EnqueueNotifyProgressed(sender, args, notifier);
                }
                // Fire and forget: whichever caller wins the processing flag drains the queue,
                // including entries enqueued by other threads.
                AsyncHelpers.IgnoreAwait(FlushPendingNotificationsAsync());
            };
        }

        private void EnqueueLoadAndNotifyProgressed(object sender, ProgressTokenEventArgs args, ProgressNotifier notifier)
        {
            _notificationQueue.Enqueue(async () =>
            {
                var sourceName = args.TaskId.CompilableDefinitionNameForTaskItem.SourceName;
                // The load is attempted at most once per source name. Later notifications for the
                // same name skip straight to the IsLoaded check.
                if (NeedsLoad(args.TaskId) && !HasAttemptedLoad(args.TaskId))
                {
                    await LoadAsync(sourceName);
                }
                // If the load produced no source files, the notification is dropped rather than
                // forwarded.
                if (IsLoaded(args.TaskId))
                {
                    notifier.OnProgressed(sender, args);
                }
            });
        }

        private bool HasAttemptedLoad(ProgressTaskId taskId)
        {
            using (_lock.Acquire())
            {
                return _loadedDefinitions.ContainsKey(taskId.CompilableDefinitionNameForTaskItem.SourceName);
            }
        }

        private bool IsLoaded(ProgressTaskId taskId)
        {
            using (_lock.Acquire())
            {
                return _loadedDefinitions.TryGetValue(taskId.CompilableDefinitionNameForTaskItem.SourceName, out var lockedEnvoys) && lockedEnvoys.Count > 0;
            }
        }

        private bool NeedsLoad(ProgressTaskId taskId) =>
            _shouldLoadDefinition(taskId);

        private async Task LoadAsync(QualifiedName sourceName)
        {
            var loadedSourceFiles = new List<ILockedSourceFile>();
            // The entry is registered before the first await, so a later queued item sees the load
            // as already attempted.
            using (_lock.Acquire())
            {
                _loadedDefinitions.Add(sourceName, loadedSourceFiles);
            }
            var envoys = await _project.ResolveAsync(sourceName);
            foreach (var envoy in envoys)
            {
                // Each envoy is loaded independently, so one failure or cancellation does not stop
                // the others.
                try
                {
                    var sourceFile = await envoy.LoadAsync();
                    bool tracked;
                    using (_lock.Acquire())
                    {
                        tracked = _loadedDefinitions.TryGetValue(sourceName, out var current) && current == loadedSourceFiles;
                        if (tracked)
                        {
                            loadedSourceFiles.Add(sourceFile);
                        }
                    }
                    if (!tracked)
                    {
                        sourceFile.Dispose();
                    }
                }
                catch (OperationCanceledException)
                {
                    // Be infallible; progress notifications are best-effort.
                }
                catch (EnvoyLoadException)
                {

                }
            }
        }

        private void EnqueueNotifyProgressed(object sender, ProgressTokenEventArgs args, ProgressNotifier notifier)
        {
            _notificationQueue.Enqueue(() =>
            {
                notifier.OnProgressed(sender, args);
                return Task.CompletedTask;
            });
        }

        private async Task FlushPendingNotificationsAsync()
        {
            bool processingHere = false;
            Func<Task> pendingNotification = null;
            // Items run one at a time in FIFO order. Each dequeue takes the lock, but awaiting the
            // item does not hold it.
            while (true)
            {
                using (_lock.Acquire())
                {
                    // Another caller is already draining, so this one leaves its items to that
                    // caller.
                    if (_processingPendingNotifications && !processingHere)
                    {
                        break;
                    }
                    processingHere = _notificationQueue.TryDequeue(out pendingNotification);
                    // The flag is cleared in the same locked step that finds the queue empty. A
                    // later enqueue then starts a fresh drain.
                    _processingPendingNotifications = processingHere;
                    if (!processingHere)
                    {
                        break;
                    }
                }

                try
                {
                    await pendingNotification();
                }
                catch
                {
                    using (_lock.Acquire())
                    {
                        _processingPendingNotifications = false;
                    }
                    throw;
                }
            }
        }
    }
}
