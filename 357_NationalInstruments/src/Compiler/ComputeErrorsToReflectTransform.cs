using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This transform visits a <see cref="DfirRoot" /> and examines each element to determine if the elements
    /// errors or warnings should propagate upward so that they reflect onto parent constructs. For example,
    /// an error messages applied to a child SCTR DFIR element can propagate to a parent TopLevelSequence
    /// DFIR element so the Source Model can place message markers on the TopLevelSequenceEnvoy such that the 
    /// user is sees the messages there instead of only inside the child diagram (which in this example might be
    /// behind a tab in the front panel of a VI).
    /// </summary>
    public sealed class ComputeErrorsToReflectTransform : IDfirTransform
    {
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation is checked before any work so a cancelled compile stores no partial
            // message list.
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            if (dfirRoot == null)
            {
                return;
            }

            var messagesToCopy = new List<DfirElementAndMessages>();

            var visitor = new MocMessagesReflectorVisitor();
            // The callback receives each element with the messages to reflect onto it; only
            // non-empty sets are kept.
            visitor.ReflectMessages(
                dfirRoot,
                (dfirElement, dfirMessages) => AddIfNonEmpty(dfirElement, dfirMessages, messagesToCopy));

            // Overwrites any list stored earlier on this root by a previous run.
            ComputeErrorsToReflectTransformHelper.SetAllCollectedMessages(dfirRoot, messagesToCopy);
        }

        private void AddIfNonEmpty(DfirElement dfirElement, IEnumerable<DfirMessage> dfirMessages, List<DfirElementAndMessages> messagesToCopy)
        {
            // Elements with no messages are skipped, so the stored list holds only elements that
            // carry something to show.
            if (dfirMessages.Any())
            {
                messagesToCopy.Add(new DfirElementAndMessages(dfirElement, dfirMessages));
            }
        }
    }

    internal static class ComputeErrorsToReflectTransformHelper
    {
        public static IEnumerable<DfirElementAndMessages> GetAllCollectedMessages(DfirRoot root)
        {
            return root.GetOrCreateNamedSparseAttributeToken<List<DfirElementAndMessages>>(_messageTokenName).GetAttribute(root);
        }

        internal static void ClearCollectedMessages(DfirRoot root)
        {
            // Storing null drops the list; afterwards GetAllCollectedMessages returns whatever the
            // attribute yields for null.
            root.GetOrCreateNamedSparseAttributeToken<List<DfirElementAndMessages>>(_messageTokenName).SetAttribute(root, null);
        }

        internal static void SetAllCollectedMessages(DfirRoot root, List<DfirElementAndMessages> messages)
        {
            root.GetOrCreateNamedSparseAttributeToken<List<DfirElementAndMessages>>(_messageTokenName).SetAttribute(root, messages);
        }

        /// <summary>
        /// One descriptor shared by get, set and clear, so all three always reach the same
        /// attribute on the root.
        /// </summary>
        private static readonly AttributeDescriptor _messageTokenName = new AttributeDescriptor($"{nameof(NationalInstruments)}.{nameof(Compiler)}.{nameof(ComputeErrorsToReflectTransform)}", true);
    }
}
