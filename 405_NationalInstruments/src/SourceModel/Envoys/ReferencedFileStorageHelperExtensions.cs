using NationalInstruments.Core;
using System;
using System.IO;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Helper extentions for <see cref="IReferencedFileStorageHelper"/>s.
    /// </summary>
    public static class ReferencedFileStorageHelperExtensions
    {
        /// <summary>
        /// Starts loading the referenced file, then immediately returns a <see cref="ILockedSourceFile"/> with provisional
        /// results, while it waits for the load to complete.
        /// </summary>
        public static ILockedSourceFile BeginLoad(
            this IReferencedFileStorageHelper storageHelper,
            PlatformDispatcher dispatcher,
            EnvoyLoadOptions loadOptions,
            Action<ILockedSourceFile, Exception> loadComplete)
        {
            // The provisional file is handed back at once; the same instance is later passed to
            // loadComplete.
            return BeginLoadCore(storageHelper, dispatcher, loadOptions, loadComplete
                , options => storageHelper.LoadAsync(options));
        }

        /// <summary>
        /// Starts loading the referenced file from a stream, then immediately returns a <see cref="ILockedSourceFile"/> with provisional
        /// results, while it waits for the load to complete.
        /// </summary>
        /// <remarks>Passing in an active stream, such as <see cref="System.IO.MemoryStream"/> is highly recommended.</remarks>
        public static ILockedSourceFile BeginLoadFromStream(
            this IReferencedFileStorageHelper storageHelper,
            Stream stream,
            PlatformDispatcher dispatcher,
            EnvoyLoadOptions loadOptions,
            Action<ILockedSourceFile, Exception> loadComplete)
        {
            return BeginLoadCore(storageHelper, dispatcher, loadOptions, loadComplete
                , options => storageHelper.LoadFromStreamAsync(stream, options));
        }

        /// <summary>
        /// Shared body of both loads: checks the envoy has a referenced file service, forces
        /// async-friendly load options, starts the load and wires the completion callback to the
        /// dispatcher. The returned file is null when the service is gone after the load starts.
        /// </summary>
        private static ILockedSourceFile BeginLoadCore(
            IReferencedFileStorageHelper storageHelper,
            PlatformDispatcher dispatcher,
            EnvoyLoadOptions options,
            Action<ILockedSourceFile, Exception> loadComplete,
            Func<EnvoyLoadOptions, Task<ILockedSourceFile>> loadAsync)
        {
            // Checked up front because storageHelper.Envoy is read before anything else.
            if (storageHelper == null) { throw new ArgumentNullException("storageHelper"); }

            // This first lookup only guards the precondition; the service is read again after the
            // load starts.
            var referencedFileService = ReferencedFileServiceHelpers.GetReferencedFileService(storageHelper.Envoy);
            if (referencedFileService == null)
            { throw new InvalidOperationException("The referenced file storageHelper's Envoy must have a referenced file service"); }

            ILockedSourceFile lsf = null;
            // A null options argument is replaced, so the compatibility setting below is always
            // attached.
            options = options ?? new EnvoyLoadOptions();
            // Lets envoy initialization await during this load, which must not block the caller.
            options.AttachService(new LoadCompatibilitySettings { AllowAwaitDuringEnvoyInitialization = true });

            var loadTask = loadAsync(options);

            // Read again after starting the load, because the load can replace the service on the
            // envoy.
            referencedFileService = ReferencedFileServiceHelpers.GetReferencedFileService(storageHelper.Envoy); /* load may stash it away in an envoy overwriting the existing service */
            try
            {
                // If the load left no service, lsf stays null and that null is what the caller and
                // loadComplete receive.
                if (referencedFileService != null)
                    lsf = referencedFileService.KeepReferencedFileInMemory();

                Action<Task<ILockedSourceFile>> createLoadCompleteActionForCompletedTask;
                // With no real dispatcher, loadComplete runs on whatever thread completes the
                // task.
                if (dispatcher == null || dispatcher == PlatformDispatcher.EmptyDispatcher)
                {
                    // if we're on the same dispatcher, can just call directly
                    createLoadCompleteActionForCompletedTask =
                        completedLoadTask => CallLoadCompleteForCompletedTask(lsf, completedLoadTask, loadComplete);
                }
                else
                {
                    // Uses the higher of the envoy's worker priority and the requested open
                    // priority for the callback.
                    var priority = AsyncTaskPriorityHelpers.MaxPriority(storageHelper.Envoy.AssociatedWorkerPriority,
                        options.OpenPriority);
                    // if a lack of more specific options, propagate the worker priority
                    createLoadCompleteActionForCompletedTask =
                        completedLoadTask => dispatcher.BeginInvokeIfNecessary(priority.Priority, PlatformDispatcher.AsyncOperationAlwaysValid,
                            () => CallLoadCompleteForCompletedTask(lsf, completedLoadTask, loadComplete)
                            , nameof(BeginLoadCore));
                }

                // A task that already finished is handled inline rather than through a
                // continuation.
                if (loadTask.IsCompleted)
                { // load might complete synchronously; invoke right away so we don't add a continuation
                    createLoadCompleteActionForCompletedTask(loadTask);
                }
                else
                {
                    // ExecuteSynchronously keeps the hop to the dispatcher on the completing
                    // thread, without an extra thread-pool step.
                    loadTask
                        .ContinueWith(createLoadCompleteActionForCompletedTask, TaskContinuationOptions.ExecuteSynchronously)
                        .IgnoreAwait();
                }
                return lsf;
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                // On failure the provisional file is released before rethrowing, so the caller
                // never owns it.
                lsf?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Unwraps the load result, disposes any other file the load produced, and always calls the
        /// client callback, with either a null exception or the base exception of the failure.
        /// </summary>
        private static void CallLoadCompleteForCompletedTask(ILockedSourceFile clientLockedSourceFile, Task<ILockedSourceFile> completedLoadTask, Action<ILockedSourceFile, Exception> clientLoadComplete)
        {
            Exception loadException = null;
            ILockedSourceFile resultFile = null;

            try
            {
                // Result throws AggregateException when the task faulted or was cancelled.
                resultFile = completedLoadTask.Result;
            }
            catch (AggregateException aggregateException)
            {
                // Reports the innermost exception instead of the aggregate wrapper.
                loadException = aggregateException.GetBaseException();
            }
            finally
            {
                // Ensure that a different locked source file gets disposed if not returned from the callback.
                if (resultFile != clientLockedSourceFile)
                {
                    // A file equal to the one handed to the client is kept alive, since the client
                    // owns it.
                    resultFile?.Dispose();
                }

                // now let the caller know we're done
                clientLoadComplete?.Invoke(clientLockedSourceFile, loadException);
            }
        }
    }
}
