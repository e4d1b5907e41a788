using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Helpers for reporting compile errors for a particular transform.
    /// </summary>
    public static class ComponentTargetCompileErrorHelpers
    {
        /// <summary>
        /// Transform category name for compile errors
        /// </summary>
        public const string ComponentTargetCompileErrorTransformCategory = "ComponentTargetCompileErrorTransformCategory";

        /// <summary>
        /// Sets Compile error on a DfirRoot
        /// </summary>
        public static void SetComponentTargetCompileError(this DfirRoot dfirRoot, MessageDescriptor descriptor)
        {
            // All errors use the same transform category, so they can be found or cleared together
            // by that category.
            DfirMessageHelper.SetDfirMessage(dfirRoot, new DfirMessage(MessageSeverity.Error,
                ComponentTargetCompileErrorTransformCategory, descriptor));
        }

        /// <summary>
        /// Sets Compile error on a DfirRoot with an attached attribute
        /// </summary>
        public static void SetComponentTargetCompileError(this DfirRoot dfirRoot, MessageDescriptor descriptor,
            string attributeTitle, string attributeValue)
        {
            DfirMessageHelper.SetDfirMessage(dfirRoot, new DfirMessage(MessageSeverity.Error,
                ComponentTargetCompileErrorTransformCategory, descriptor, attributeTitle, attributeValue));
        }

        /// <summary>
        /// Sets Compile error on a NonDiagramNode
        /// </summary>
        public static void SetComponentTargetCompileError(this NonDiagramNode nonDiagramNode,
            MessageDescriptor descriptor)
        {
            // This overload attaches the message to the node rather than the whole graph, so the
            // error points at that node.
            DfirMessageHelper.SetDfirMessage(nonDiagramNode, new DfirMessage(MessageSeverity.Error,
                ComponentTargetCompileErrorTransformCategory, descriptor));
        }
    }
}
