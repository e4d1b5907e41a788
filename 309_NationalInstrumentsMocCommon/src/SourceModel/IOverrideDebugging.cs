/*
 * Lets a component take over stepping while debugging. Each step kind pairs a Can check with an
 * action, and both are keyed by the pending node's extended qualified name.
 */
using System.Collections.Generic;
using NationalInstruments.Linking;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Overrides the stepping behavior while debugging.
    /// </summary>
    public interface IOverrideDebugging
    {
        bool CanStepIn(ExtendedQualifiedName pendingNodeId);

        IEnumerable<ExtendedQualifiedName> StepIn(ExtendedQualifiedName pendingNodeId);

        bool CanStepOver(ExtendedQualifiedName pendingNodeId);

        IEnumerable<ExtendedQualifiedName> StepOver(ExtendedQualifiedName pendingNodeId);

        /// <summary>
        /// levels is the number of levels to step out. StepOut returns a single name, unlike step
        /// in and step over.
        /// </summary>
        bool CanStepOut(ExtendedQualifiedName pendingNodeId, int levels);

        ExtendedQualifiedName StepOut(ExtendedQualifiedName pendingNodeId, int levels);

        IEnumerable<ExtendedQualifiedName> AllDebugIds();
    }
}
