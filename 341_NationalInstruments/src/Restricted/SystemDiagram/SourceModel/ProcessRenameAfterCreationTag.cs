using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Tag for renaming ProcessEditor after new Target/targetType is created.
    /// </summary>
    public class ProcessRenameAfterCreationTag : ITag
    {
       public static readonly string Tag = "ProcessRenameAfterCreation".NotLocalized();

        /// <summary>
        /// Initialize the ProcessRenameAfterCreationTag.
        /// </summary>
        public ProcessRenameAfterCreationTag()
        {

        }

        /// <summary>
        /// Determine whather the process should respond to a paste from source model
        /// or a rename the managed document editor. This is true by default.
        /// </summary>
        public bool RenameAddedDocumentModel => true;

        /// <summary>
        /// The Process Model
        /// </summary>
        public ISystemModelContent ProcessToRename { get; set; }

        /// <summary>
        /// The sytem document content that was pasted
        /// </summary>
        public IEnumerable<ISystemDocumentContent> AddedSystemDocumentContent { get; set; }
        /// <summary>
        /// The name of the process will be renamed according to TargetName or TargetTypeName.
        /// </summary>
        public string TagName => Tag;

        /// <summary>
        /// Marks this tag as participating in undo/redo.
        /// </summary>
        public bool ParticipatesInUndoRedo => true;

        /// <summary>
        /// Wait for whether process can be renamed until timeout.
        /// </summary>
        /// <param name="timeout">The timeout in milliseconds for the accumulated wait time for checking whether process can be renamed.</param>
        /// <param name="func">The function to check whether the process can be renamed.</param>
        public async Task<bool> WaitUntilCanRename(int timeout, System.Func<bool> func)
        {
            // The timeout is measured from the first check, and is compared only after a
            // dispatcher round-trip, so total wait can slightly exceed it.
            var start = System.DateTime.UtcNow;
            while (true)
            {
                // Returns true immediately when func already succeeds, without yielding.
                if (func())
                {
                    return true;
                }
                var t = new TaskCompletionSource<bool>();
                // Each loop yields once through the platform dispatcher so other queued work,
                // which may make renaming possible, can run before the next check.
                PlatformDispatcher.Current.BeginInvoke(default(AsyncTaskPriority), () => true, () => t.SetResult(true), "WaitUntilCanRename"); // post the continuation as an action
                await t.Task;
                var elapsed = (System.DateTime.UtcNow - start).TotalMilliseconds;
                if (elapsed > timeout)
                {
                    return false;
                }
            }
        }
    }
}
