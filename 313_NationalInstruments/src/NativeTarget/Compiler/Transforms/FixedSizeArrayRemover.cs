using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using LegacyPrimitive = NationalInstruments.NativeTarget.Compiler.Dfir.LegacyPrimitive;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Replaces all fixed size array wire labels as variable size
    /// wire labels to be programmatically compiled and optimized. The
    /// number of elements is lost for the compiled program.
    /// </summary>
    public sealed class FixedSizeArrayRemover: IDfirTransform
    {
        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
                CompileCanceledException.ThrowIt();
            
            // The node list is copied first because terminal types and event specs are changed
            // during the loop.
            var allNodes = dfirRoot.BlockDiagram.GetAllNodes().ToList();
            foreach (var node in allNodes)
            {
                // Skipping these nodes leaves their terminals fixed size, so wires into them can
                // keep mismatched array types.
                if (node is Constant || node is DataAccessor || node is MethodCall)
                {
                    // Constant, Variable and MethodCalls require different semantics, so we are not
                    // changing their data types here.
                    continue;
                }

                if (node is EventStructure eventStructure)
                {
                    RemoveFixedSizeArraysFromEventSpecs(eventStructure);
                    continue;
                }

                // The events occur and events register primitives interact with the event structure rather than
                // with event generators, so their fixed size arrays are left in place.
                const int eventsOccurOpID = 3135;
                const int eventsRegisterOpID = 3136;
                
                // Only these two legacy primitive resource IDs are exempt; all other legacy
                // primitives are converted like any other node.
                if(node is LegacyPrimitive legacyPrimitive
                   && (legacyPrimitive.ResourceId == eventsOccurOpID || legacyPrimitive.ResourceId == eventsRegisterOpID))
                    continue;

                // Handling the remaining DFIR primitives here
                foreach (var terminal in node.Terminals)
                {
                    // Only terminals whose type is or contains a fixed size array are reassigned,
                    // so other terminal types are left as they are.
                    if (terminal.DataType.IsOrContainsFixedSizeArray())
                        terminal.DataType = SemanticAnalysisExtensions.ChangeFixedSizeArrayToVariable(terminal.DataType);
                }
            }
        }

        private static void RemoveFixedSizeArraysFromEventSpecs(EventStructure eventStructure)
        {
            foreach (var spec in eventStructure.EventSpecs)
            {
                var eventDataType = spec.EventDataType;
                // Specs without a resolved event type, or that register no data with the runtime,
                // are left unchanged.
                if (eventDataType.IsUnset() ||
                    eventDataType.IsUnknown() ||
                    spec.GetDataTypeToBeRegisteredWithRuntime().IsVoid())
                    continue;

                var eventElementType = eventDataType.GetElementType();
                if (eventElementType.IsOrContainsFixedSizeArray())
                {
                    eventElementType = SemanticAnalysisExtensions.ChangeFixedSizeArrayToVariable(eventElementType);
                    // The event type is rebuilt around the converted element type under its
                    // original name, because only the element type is variable-sized.
                    spec.EventDataType = EventDataTypes.MakeEvent(eventElementType, spec.EventDataType.GetName());
                }
            }
        }
    }
}
