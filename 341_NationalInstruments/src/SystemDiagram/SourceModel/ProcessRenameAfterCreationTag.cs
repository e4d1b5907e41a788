using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Tag requesting that a newly created process be renamed.
    /// </summary>
    internal sealed class ProcessRenameAfterCreationTag : ITag
    {
        /// <summary>
        /// The tag handle.
        /// </summary>
        public static readonly string Tag = "ProcessRenameAfterCreation";

        /// <summary>
        /// Signifies whether the added document model is renamed.
        /// </summary>
        public bool RenameAddedDocumentModel => true;

        /// <summary>
        /// The process to rename.
        /// </summary>
        public ISystemModelContent ProcessToRename { get; set; }

        /// <summary>
        /// SDCs that were added.
        /// </summary>
        public IEnumerable<ISystemDocumentContent> AddedSystemDocumentContent { get; set; }

        /// <inheritdoc />
        public string TagName => Tag;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => true;

        /// <summary>
        /// Waits, yielding to the dispatcher between checks, until <paramref name="predicate"/> holds or the timeout elapses.
        /// </summary>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="predicate">The condition to wait for.</param>
        /// <returns><c>true</c> if the condition was met before the timeout.</returns>
        public async Task<bool> WaitUntilCanRenameAsync(int timeout, Func<bool> predicate)
        {
            // The timeout is measured in wall clock milliseconds from the first check, and the
            // predicate is checked at least once even when the timeout is zero.
            var start = DateTime.UtcNow;
            do
            {
                if (predicate())
                {
                    return true;
                }
                // Each pass yields once to the dispatcher, so UI work can run before the predicate
                // is checked again.
                var yieldCompletion = new NITaskCompletionSource<bool>(nameof(WaitUntilCanRenameAsync));
                PlatformDispatcher.Current.BeginInvoke(
                    default(AsyncTaskPriority),
                    () => true,
                    () => yieldCompletion.SetResult(true),
                    nameof(WaitUntilCanRenameAsync));
                // The await keeps the UI thread free, and the loop resumes after the dispatcher
                // runs the queued callback.
                await yieldCompletion.Task;
            }
            while ((DateTime.UtcNow - start).TotalMilliseconds <= timeout);
            // Reached only after the timeout, because a passing check returns true at once.
            return false;
        }
    }
}
