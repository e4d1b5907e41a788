using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using SimulationOperations = NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.SimulationOperations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Performs prepass transformation for data probe nodes
    /// </summary>
    /// <remarks>
    /// Simulating Data Probe
    /// ==================
    /// It simulates data probe by converting it to a native method call node.
    /// </remarks>
    /// <example>
    /// <code>
    ///+---------------+            +----+    +---------------+
    ///|UpdateDataProbe|            |  1 |    |UpdateDataProbe|
    ///|      .IEV     |            +----+    |      .IEV     |
    ///|               |                  |   |               |
    ///|          (0)  |<--- SessionID ----+-> (0)           |
    ///|               |                      |               |
    ///|               |                      |               |
    ///|               |            +-----+   |               |
    ///|               |            |17236|   |               |
    ///|               |            +-----+   |               |
    ///|          (1)  |<--- ID -------+  |   |          (1)  |
    ///|               |              |  |   |               |
    ///|               |            +-----+   |               |
    ///|               |            |  1  |   |               |
    ///|               |            +-----+   |               |
    ///|          (2)  |<--- Type -----+  |   |          (2)  |
    ///|               |                 +--->               |
    ///|               |                     |               |
    ///|               |                     |               |
    ///|          (3)  |<--- Values          |          (3)  |
    ///+---------------+                     +---------------+
    /// </code>
    /// </example>
    public static class BehavioralSimulationDataProbe
    {
        /// <summary>
        /// Transform Data Probes
        /// </summary>
        /// <param name="dfirRoot">Dfir root</param>
        /// <param name="allNodes">Node list</param>
        public static void TransformDataProbes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {

            foreach (var dataProbeNode in allNodes.OfType<DataProbeNode>())
            {
                TransformDataProbe(dfirRoot, dataProbeNode);
            }
        }
        /// <summary>
        /// Replaces a probe with a native UpdateDataProbe call built inside an iteration harness.
        /// The probe is removed only after all of its inputs have been read.
        /// </summary>
        private static void TransformDataProbe(DfirRoot dfirRoot, DataProbeNode dataProbe)
        {
            var inputTerminal = dataProbe.InputTerminal;
            Terminal srcTerminal = inputTerminal.GetImmediateSourceTerminal();
            Terminal validityTerminal = inputTerminal.GetDataValidTerminal();
            // The probe type code passed to the call is derived from the element type, not the
            // full input type.
            var elementDataType = inputTerminal.DataType.GetElementDataType();
            // All new nodes go into the harness's node diagram, not the probe's parent diagram.
            // The harness is built from the validity terminal and these tokens per firing.
            var tokensPerFiring = dataProbe.OptimizedTokensPerFiring;

            // Input terminal could be array or scalar
            var diagram = BehavioralSimulationIterationControlHarness.Create(dfirRoot, dataProbe, dataProbe.ParentDiagram, validityTerminal, tokensPerFiring).NodeDiagram;

            // Token length may be 1, probe type takes array type, so, 1-length array is required if data type is scalar
            if (inputTerminal.GetElementsPerToken() * tokensPerFiring.MaximumValue == 1 && !inputTerminal.DataType.IsArray())
            {
                // Only a scalar input with exactly one element per firing is wrapped, e.g. 1
                // element per token × at most 1 token = 1. Array inputs are passed as they are.
                var initCompat = InitializeArrayNode.Create(diagram, 1);
                BehavioralSimulationUtilities.ConnectTerminals(srcTerminal, initCompat.ValueInTerminal);
                BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, 1, PFTypes.Int32, new Terminal[] { initCompat.GetDimensionSizeTerminal(0) });
                srcTerminal = initCompat.ArrayOutTerminal;
            }

            // From opaque implementation - SimulationSupportDllPathForScriptedMethodCalls, "UpdateDataProbe", CallingConvention.Cdecl
            NativeMethodTypeBuilder builder = new NativeMethodTypeBuilder(SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls, "UpdateDataProbe", CallingConvention.Cdecl);
            // "Cdecl" calling convention informs us that caller will clean up the stack
            builder.ReturnType = PFTypes.Void;
            // From opaque implementation, UpdateDataProbe(prbSessionId uint32, probeId str, probeType u32, probeValues iev)
            builder.AddParameter(PFTypes.UInt32, "Session ID");
            builder.AddParameter(NativeMethodParameterType.CString, "Probe ID");
            builder.AddParameter(PFTypes.UInt32, "Probe Type");
            // Parameter order fixes the terminal indices used below: 0 session ID, 1 probe ID, 2
            // probe type, 3 values. Reordering these calls means changing those indices.
            builder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, "Probe Values");

            // Native method call takes IEV, so, the probe values parameter adapts input data to a type handle by value.
            ValriTor methodCallType = builder.CreateNativeMethodType();
            // Generate Method Call node and configure sessionID, ID, type and IEV
            MethodCall methodCall = MethodCall.CreateWithErrorTerminals(diagram, methodCallType, NativeMethodType.GetExtendedQualifiedName(methodCallType).CreateCompilableDefinitionName());

            // Set DSA profile data
            BehavioralSimulationUtilities.SetSourceModelId(methodCall, dataProbe);

            var terminals = methodCall.GetTerminals();
            // Connect with Constant for ID and type
            var id = BehavioralSimulationUtilities.Identifier(dataProbe);
            // The probe ID is sent as the parsable string form of the probe's identifier.
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, id.ToParsableString(), PFTypes.String, new Terminal[] { terminals[1].Input });

            var dataType = BehavioralSimulationUtilities.MapToInteropType(elementDataType);
            // The interop type code is narrowed to uint to match the UInt32 probe type parameter.
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, (uint)dataType, PFTypes.UInt32, new Terminal[] { terminals[2].Input });

            // The session ID input, terminal 0, is left unwired here. It is registered with the
            // session ID mapper below so the value is supplied at runtime.
            BehavioralSimulationUtilities.ConnectTerminals(srcTerminal, terminals[3].Input);

            // Add Terminal to terminal mapper, so that, session id could be propagated at runtime
            dfirRoot.GetBehavioralSimulationAttributes().SessionIdTerminalMapper.AddSinkTerminal(terminals[0].Input);
            // Transformed data probe can be deleted
            dataProbe.RemoveFromGraphWithUnwire();
        }
    }
}
