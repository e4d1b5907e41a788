using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Static helper class containing the methods for setting errors that occur during the target compile step
    /// of a component build.
    /// </summary>
    public static class ComponentTargetCompileErrorHelpers
    {
        /// <summary>
        /// The transform category in which errors occuring during component target build are displayed.
        /// </summary>
        internal const string ComponentTargetCompileErrorTransformCategory = "ComponentTargetCompileErrorTransformCategory";

        /// <summary>
        /// Set the error occuring during build at the dfir root.
        /// </summary>
        /// <param name="dfirRoot">The dfir root handle on which to set the error. Cannot be null.</param>
        /// <param name="descriptor">The message to set. Cannot be null.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when either the <paramref name="dfirRoot"/> or <paramref name="descriptor"/> is null.</exception>
        public static void SetComponentTargetCompileError(this DfirRoot dfirRoot, MessageDescriptor descriptor)
        {
            // Every error from this helper uses the same transform category, so target compile
            // errors are grouped together in display.
            MessageSeverity severity = MessageSeverity.Error;
            DfirMessageHelper.SetDfirMessage(dfirRoot, new DfirMessage(severity, ComponentTargetCompileErrorTransformCategory, descriptor));
        }

        /// <summary>
        /// Set the error occuring during build at the dfir root AND an attribute name and value by which to
        /// show additional information.
        /// </summary>
        /// <param name="dfirRoot">The dfir root handle on which to set the error. Cannot be null.</param>
        /// <param name="descriptor">The message to set. Cannot be null.</param>
        /// <param name="attributeTitle">The attribute name to display.  Cannot be null.</param>
        /// <param name="attributeValue">The attribute value to display.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when any of the three argument is null.</exception>
        public static void SetComponentTargetCompileError(this DfirRoot dfirRoot, MessageDescriptor descriptor, string attributeTitle, string attributeValue)
        {
            MessageSeverity severity = MessageSeverity.Error;
            // This overload adds one attribute title and value to the message for extra detail
            // shown with the error.
            DfirMessageHelper.SetDfirMessage(dfirRoot, new DfirMessage(severity, ComponentTargetCompileErrorTransformCategory, descriptor, attributeTitle, attributeValue));
        }

        /// <summary>
        /// Set the error occuring during build on a non diagram node.
        /// </summary>
        /// <param name="nonDiagramNode">The non diagram node handle on which to set the error. Cannot be null.</param>
        /// <param name="descriptor">The message to set. Cannot be null.</param>
        public static void SetComponentTargetCompileError(this NonDiagramNode nonDiagramNode, MessageDescriptor descriptor)
        {
            // Node-level errors use the same severity and category as DFIR-root errors, so they
            // are reported alongside them.
            DfirMessageHelper.SetDfirMessage(nonDiagramNode, new DfirMessage(MessageSeverity.Error, ComponentTargetCompileErrorTransformCategory, descriptor));
        }
    }
}
