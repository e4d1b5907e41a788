/*
 * Attaches error-severity messages under one shared category to a DfirRoot or a NonDiagramNode, so
 * compile errors for the component target can be recognized and grouped by that category.
 */
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extension methods to assist setting target compile error.
    /// </summary>
    public static class ComponentTargetCompileErrorHelpers
    {
        /// <summary>
        /// The error category for target compile errors.
        /// </summary>
        internal const string ComponentTargetCompileErrorTransformCategory = "ComponentTargetCompileErrorTransformCategory";
        
        /// <summary>
        /// Records the descriptor as an error on the whole DFIR graph rather than on a single node.
        /// </summary>
        public static void SetComponentTargetCompileError(this DfirRoot dfirRoot, MessageDescriptor descriptor)
        {
            dfirRoot.SetDfirMessage(new DfirMessage(MessageSeverity.Error, ComponentTargetCompileErrorTransformCategory, descriptor));
        }

        /// <summary>
        /// Same as the root overload, but the message also carries one title/value attribute pair,
        /// passed through to DfirMessage unchanged.
        /// </summary>
        public static void SetComponentTargetCompileError(this DfirRoot dfirRoot, MessageDescriptor descriptor, string attributeTitle, string attributeValue)
        {
            dfirRoot.SetDfirMessage(new DfirMessage(MessageSeverity.Error, ComponentTargetCompileErrorTransformCategory, descriptor, attributeTitle, attributeValue));
        }

        /// <summary>
        /// Node-level variant: the error is tied to this node instead of to the root.
        /// </summary>
        public static void SetComponentTargetCompileError(this NonDiagramNode nonDiagramNode, MessageDescriptor descriptor)
        {
            nonDiagramNode.SetDfirMessage(new DfirMessage(MessageSeverity.Error, ComponentTargetCompileErrorTransformCategory, descriptor));
        }
    }
}
