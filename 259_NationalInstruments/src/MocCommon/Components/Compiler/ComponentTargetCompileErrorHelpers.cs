using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ComponentEditor.Resources;
using static NationalInstruments.Core.HashCodeHelper;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Extension methods that allow MoC Component Target Compile Systems to add
    /// targetCompileError Messages to DfirRoots and NonDiagramNodes.
    /// </summary>
    public static class ComponentTargetCompileErrorHelpers
    {
        /// <summary>
        /// Every error set by these helpers carries this category and Error severity, so they can
        /// be recognised as target-compile errors.
        /// </summary>
        internal const string ComponentTargetCompileErrorTransformCategory = "ComponentTargetCompileErrorTransformCategory";

        /// <summary>
        /// Sets the component target error on the specified DfirRoot.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot.</param>
        /// <param name="descriptor">The descriptor.</param>
        public static void SetComponentTargetCompileError(this DfirRoot dfirRoot, MessageDescriptor descriptor)
        {
            // The overloads differ only in the payload; the category and severity are the same for
            // all of them.
            dfirRoot.SetDfirMessage(new DfirMessage(MessageSeverity.Error,
                ComponentTargetCompileErrorTransformCategory, descriptor));
        }

        /// <summary>
        /// Sets the component target error on the specified DfirRoot.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot.</param>
        /// <param name="descriptor">The descriptor.</param>
        /// <param name="attributeTitle">The attribute name of the attribute value.</param>
        /// <param name="attributeValue">The value of the attribute of this message.</param>
        public static void SetComponentTargetCompileError(this DfirRoot dfirRoot, MessageDescriptor descriptor,
            string attributeTitle, string attributeValue)
        {
            // The title and value travel with the message as a single attribute pair.
            dfirRoot.SetDfirMessage(new DfirMessage(MessageSeverity.Error,
                ComponentTargetCompileErrorTransformCategory, descriptor, attributeTitle, attributeValue));
        }

        /// <summary>
        /// Sets the component target error on the specified NonDiagramNode.
        /// Should only be used for CLR Dependencies.
        /// </summary>
        /// <param name="nonDiagramNode">The nonDiagramNode.</param>
        /// <param name="descriptor">The descriptor.</param>
        public static void SetComponentTargetCompileError(this NonDiagramNode nonDiagramNode, MessageDescriptor descriptor)
        {
            // Nodes get the same category and severity as roots, so errors on dependencies match
            // those on the build root.
            nonDiagramNode.SetDfirMessage(new DfirMessage(MessageSeverity.Error,
                ComponentTargetCompileErrorTransformCategory, descriptor));
        }
    }
}
