using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Extension methods that transform a DDSNode into a BehavioralSimulationDDS.
    /// </summary>
    public static class BehavioralSimulationDDS
    {
        /// <summary>
        /// Creates a behavioral simulation node for each CoreGen DDS node.
        /// </summary>
        public static async Task TransformDdsNodesAsync(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes, DspDiagramCompileInfo compileInfo)
        {
            // Each DDS node is replaced in place. Floating-point and fixed-point nodes take
            // different paths: a template call, or a call into native code.
            foreach (var ddsNode in allNodes.OfType<DDSNode>())
            {
                if (ddsNode.UseFloatingPointBehavioralImplementation)
                {
                    var transformed = await TransformFloatingPointDdsAsync(ddsNode, compileInfo, dfirRoot);
                    // The first template failure stops the whole pass, so any DDS nodes after it
                    // in allNodes stay untransformed.
                    if (!transformed) return; // an error occured. Exit.
                }
                else
                {
                    TransformFixedPointDds(ddsNode);
                }
            }
        }

        /// <summary>
        /// Transform DDS with floating point behavior into a reference behavioral simulation.
        /// </summary>
        private static async Task<bool> TransformFloatingPointDdsAsync(DDSNode ddsNode, DspDiagramCompileInfo compileInfo, DfirRoot dfirRoot)
        {
            var diagram = ddsNode.ParentDiagram;

            // Replace the matched node with a Template
            var template = await compileInfo.GetDfirFromTemplateAsync("DSPD_DDS_FloatingPoint_BehavioralSimulation.gvi", diagram, dfirRoot);
            // Item1 false means the template could not be produced. The caller is told through the
            // return value only, and nothing is thrown.
            if (!template.Item1) // false if there was an error, throw nothing up though.
            {
                return false;
            }

            var tempDfirRoot = template.Item2;

            // Terminals are looked up by their user-visible names, so these strings must match the
            // terminal names in the template.
            var hostMethodCall = MethodCall.Create(diagram, tempDfirRoot);
            var phaseInc = hostMethodCall.GetTerminalByUserVisibleName("phase inc", tempDfirRoot);
            var phaseOffset = hostMethodCall.GetTerminalByUserVisibleName("phase offset", tempDfirRoot);
            var sinOut = hostMethodCall.GetTerminalByUserVisibleName("sin value", tempDfirRoot);
            var cosOut = hostMethodCall.GetTerminalByUserVisibleName("cos value", tempDfirRoot);

            // A constant increment becomes a double constant. Otherwise the upstream wire is moved
            // onto the template input.
            if (ddsNode.IsPhaseIncrementConstant)
            {
                // Still connect phase inc terminal
                Constant.Create(diagram, ddsNode.PhaseIncrement, PFTypes.Double).OutputTerminal
                        .ConnectTerminals(phaseInc);
            }
            else // We know it's continuous because of the TransformationPre which allows this behavior, see note there. 
            {
                ddsNode.PhaseIn.ReplaceInputTerminal(phaseInc);
            }

            // The template outputs doubles. For fixed-point or single output types, sinOut and
            // cosOut are redirected to coercion nodes, so the replacement below hands consumers
            // the node's own output type.
            if (ddsNode.OutputType.IsAnyFixedPoint())
            {
                var sinCoerce = ToFixedPointPrimitive.Create(diagram);
                var cosCoerce = ToFixedPointPrimitive.Create(diagram);
                sinCoerce.ValueOutTerminal.OverrideUnsafe(ddsNode.OutputType);
                cosCoerce.ValueOutTerminal.OverrideUnsafe(ddsNode.OutputType);

                sinOut.ConnectTerminals(sinCoerce.ValueInTerminal);
                cosOut.ConnectTerminals(cosCoerce.ValueInTerminal);
                sinOut = sinCoerce.ValueOutTerminal;
                cosOut = cosCoerce.ValueOutTerminal;
            }
            else if (ddsNode.OutputType.IsSingle())
            {
                var sinCoerce = ToSinglePrecisionFloatPrimitive.Create(diagram);
                var cosCoerce = ToSinglePrecisionFloatPrimitive.Create(diagram);

                sinOut.ConnectTerminals(sinCoerce.NumberTerminal);
                cosOut.ConnectTerminals(cosCoerce.NumberTerminal);
                sinOut = sinCoerce.SinglePrecisionFloatTerminal;
                cosOut = cosCoerce.SinglePrecisionFloatTerminal;
            }

            // Matches original DDS EXACTLY
            // Constant phase offsets are subtracted by 2* phase increment because the
            // simulation executes once up front before the loop.
            var phaseOffsetConstant = ddsNode.IsPhaseIncrementConstant
                ? ddsNode.PhaseOffset - (ddsNode.PhaseIncrement * 2)
                : ddsNode.PhaseOffset;

            // Only a constant increment shifts the offset. For example, offset 0.5 with increment
            // 0.1 gives 0.5 - 0.2 = 0.3.
            Constant.Create(diagram, phaseOffsetConstant, PFTypes.Double).OutputTerminal
                    .ConnectTerminals(phaseOffset);

            // Now replace the cosine and sine terminals to the ones on the method call.

            ddsNode.Sin.ReplaceOutputTerminal(sinOut);
            ddsNode.Cos.ReplaceOutputTerminal(cosOut);

            // This is safe only after all four terminals have been rewired onto the method call.
            ddsNode.RemoveFromGraphWithUnwire();

            return true;
        }

        /// <summary>
        /// Create the calling method for calling a fixed-point implementation of the DDS.
        /// </summary>
        /// <param name="diagram">diagram that the MethodCall is created in </param>
        /// <param name="ddsNode">DDS Node </param>
        /// <param name="piccTerminal"> Phase Increment Terminal on the Call to the Method </param>
        /// <param name="poffTerminal"> Phase Offset Terminal on the Call to the Method </param>
        /// <param name="sinOutTerminal">Sin output terminal on the Call to the Method </param>
        /// <param name="cosOutTerminal"> Cos output terminal on the Call to the Method </param>
        private static void CreateFixedPointSimulationMethodCall(
            NationalInstruments.Dfir.Diagram diagram,
            DDSNode ddsNode,
            out Terminal piccTerminal,
            out Terminal poffTerminal,
            out Terminal sinOutTerminal,
            out Terminal cosOutTerminal)
        {
            // Cdecl native entry point whose Int32 return value feeds a status check.
            var builder = new NativeMethodTypeBuilder(SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls, "CoreGenDDSFixedPoint", System.Runtime.InteropServices.CallingConvention.Cdecl)
            {
                ReturnType = PFTypes.Int32
            };

            // The order of these parameters fixes the terminal indexes used below: 0 instance id,
            // 1 configuration, 2 increment, 3 offset, 4 sin, 5 cos.
            builder.AddParameter(PFTypes.UInt32, "Instance Identifier");
            builder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, "Configuration");
            builder.AddParameter(PFTypes.DoubleArray1D, "Phase increment");
            builder.AddParameter(PFTypes.DoubleArray1D, "Phase offset");
            builder.AddParameter(PFTypes.DoubleArray1D, "Sin data out");
            builder.AddParameter(PFTypes.DoubleArray1D, "Cos data out");
            var nativeTargetType = builder.CreateNativeMethodType();

            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, nativeTargetType, NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(nativeTargetType.GetExtendedQualifiedName()));
            methodCall.SetSourceModelId(ddsNode);
            var terminals = methodCall.GetTerminals();
            BehavioralSimulationUtilities.CreateCoreGenInstanceIdentifier(terminals[0].Input);

            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, ddsNode.Configuration, ddsNode.Configuration.GetValriTor(), terminals[1].Input);
            // These constants are wired to parameters 4 and 5, the sin and cos arrays. Those
            // terminals' outputs become sinOutTerminal and cosOutTerminal.
            var phaseInc = BehavioralSimulationUtilities.CreateArrayConstant(diagram, ddsNode, PFTypes.Double, 1);
            var phaseOffset = BehavioralSimulationUtilities.CreateArrayConstant(diagram, ddsNode, PFTypes.Double, 1);

            phaseInc.OutputTerminal.ConnectTerminals(terminals[4].Input);
            phaseOffset.OutputTerminal.ConnectTerminals(terminals[5].Input);

            // The native return value goes to a status check named with the native function used
            // to fetch the message text.
            var statusCheckIn = methodCall.GetTerminalInfo(nativeTargetType.GetReturnType()).First;
            BehavioralSimulationUtilities.CreateStatusCheck(diagram, ddsNode, "CoreGenDDSGetStatusMessage", statusCheckIn, true);

            // Inputs 2 and 3 are left unwired for the caller to feed through
            // CreateInputConversion.
            piccTerminal = terminals[2].Input;
            poffTerminal = terminals[3].Input;
            sinOutTerminal = terminals[4].Output;
            cosOutTerminal = terminals[5].Output;
        }

        /// <summary>
        /// Create nodes to convert the specified input type to a double-precision floating-point value.
        /// </summary>
        /// <param name="diagram">diagram where we create nodes needed for conversion</param>
        /// <param name="ddsNode">original DDSNode from CoreGen</param>
        /// <param name="methodCallTerminal"> Incoming terminal of previously created Method call</param>
        /// <param name="inputType">input type for which we need conversion</param>
        /// <returns>
        /// The input terminal of the method call to which this input was connected.
        /// </returns>
        private static Terminal CreateInputConversion(
            NationalInstruments.Dfir.Diagram diagram,
            DDSNode ddsNode,
            Terminal methodCallTerminal,
            ValriTor inputType)
        {
            // The chain is reinterpret to an unsigned fixed-point type of the input's bit width,
            // then convert to double, then wrap in a one-element array, because the native
            // parameters are 1D double arrays.
            var reinterpretNode = BehavioralSimulationUtilities.CreateNode<ReinterpretNumber>(diagram, ddsNode, null, ReinterpretNumber.Create);

            var fixedPointType = PFTypes.Factory.MakeFixedPoint(false, inputType.GetSizeOfTypeInBits(), 0);
            reinterpretNode.ValueOutTerminal.OverrideUnsafe(fixedPointType);
            var toDblNode = BehavioralSimulationUtilities.CreateNode<ToDoublePrecisionFloatPrimitive>(diagram, ddsNode, null, ToDoublePrecisionFloatPrimitive.Create);

            reinterpretNode.ValueOutTerminal.ConnectTerminals(toDblNode.NumberTerminal);
            var buildArr = BuildArrayNode.Create(diagram, 1, false);

            toDblNode.DoublePrecisionFloatTerminal.ConnectTerminals(buildArr.GetElementInTerminal(0));

            buildArr.ArrayOutTerminal.ConnectTerminals(methodCallTerminal);

            // The caller wires the source value into this reinterpret input, which is the head of
            // the chain.
            return reinterpretNode.ValueInTerminal;
        }

        /// <summary>
        /// Create nodes to convert the DDS sine or cosine output to the specified output type.
        /// </summary>
        /// <param name="diagram">diagram where we create nodes needed for conversion</param>
        /// <param name="ddsNode">original DDSNode from CoreGen</param>
        /// <param name="methodCallTerminal"> Outgoing terminal of previously created Method call</param>
        /// <param name="outputType">desired output type</param>
        /// <returns>
        /// The output terminal of the node that represents the converted DDS output.
        /// </returns>
        private static Terminal CreateOutputConversion(
            NationalInstruments.Dfir.Diagram diagram,
            DDSNode ddsNode,
            Terminal methodCallTerminal,
            ValriTor outputType)
        {
            // Only element 0 of the native output array is used.
            var arrayIndex = ArrayIndexNode.Create(diagram, 1, 1);
            arrayIndex.SetSourceModelId(ddsNode);
            Constant.Create(diagram, 0, PFTypes.Int32).OutputTerminal.ConnectTerminals(arrayIndex.GetIndexTerminal(0, 0));
            methodCallTerminal.ConnectTerminals(arrayIndex.ArrayInTerminal);

            var toFxp = BehavioralSimulationUtilities.CreateNode<ToFixedPointPrimitive>(diagram, ddsNode, null, ToFixedPointPrimitive.Create);
            var fixedPointType = PFTypes.Factory.MakeFixedPoint(false, outputType.GetSizeOfTypeInBits(), 0);

            arrayIndex.GetElementOutTerminal(0).ConnectTerminals(toFxp.ValueInTerminal);
            // Saturate and Round make out-of-range or fractional doubles clamp and round rather
            // than wrap or truncate before the bits are reinterpreted.
            toFxp.ValueOutTerminal.Override(fixedPointType, new WordLengthReductionMode(OverflowMode.Saturate, QuantizationMode.RoundToNearest));

            var reinterpretNode = BehavioralSimulationUtilities.CreateNode<ReinterpretNumber>(diagram, ddsNode, null, ReinterpretNumber.Create);
            // Only the type of this default-value constant matters. It sets the type the
            // reinterpret node produces.
            Constant.Create(diagram, outputType.CreateDefaultValue(), outputType).OutputTerminal.ConnectTerminals(reinterpretNode.TypeTerminal);

            toFxp.ValueOutTerminal.ConnectTerminals(reinterpretNode.ValueInTerminal);
            return reinterpretNode.ValueOutTerminal;
        }

        /// <summary>
        /// Replaces a fixed-point DDS with a native call wrapped in type conversions on every input
        /// and output.
        /// </summary>
        private static void TransformFixedPointDds(DDSNode ddsNode)
        {
            var diagram = ddsNode.ParentDiagram;
            CreateFixedPointSimulationMethodCall(diagram, ddsNode, out Terminal phaseIncrementTerm, out Terminal phaseOffsetTerm, out Terminal sineOutTerm, out Terminal cosineOutTerm);

            // Create nodes to convert the inputs to the type expected by the simulation code, e.g.  double.
            var convertedPhaseIncTerminal = CreateInputConversion(diagram, ddsNode, phaseIncrementTerm, ddsNode.InternalPhaseIncrementType);
            var convertedPhaseOffsetTerminal = CreateInputConversion(diagram, ddsNode, phaseOffsetTerm, ddsNode.InternalPhaseOffsetType);

            // Create nodes to convert the simulation code's output to the type expected by the consumer of this node. The consumer typically
            // is another SSN, but it could also be a constant or control.
            var convertedOutputSin = CreateOutputConversion(diagram, ddsNode, sineOutTerm, ddsNode.OutputType);
            var convertedOutputCos = CreateOutputConversion(diagram, ddsNode, cosineOutTerm, ddsNode.OutputType);

            if (ddsNode.IsPhaseIncrementConstant)
            {
                // The quantized increment is coerced to the internal type, so it enters the
                // conversion chain with the same bit width as a wired value would.
                var phaseIncQuantized = Numbers.Coerce(Number.Create(ddsNode.PhaseIncrementQuantized), ddsNode.InternalPhaseIncrementType);
                Constant.Create(diagram, phaseIncQuantized, ddsNode.InternalPhaseIncrementType).OutputTerminal.ConnectTerminals(convertedPhaseIncTerminal);
            }
            else
            {
                // The first input terminal is treated as the phase increment. Its upstream wire is
                // moved onto a to-fixed-point node of the internal type.
                var inputToFxp = BehavioralSimulationUtilities.CreateAndConnectToFixedPointPrimitive(diagram, convertedPhaseIncTerminal, ddsNode.InternalPhaseIncrementType);
                ddsNode.InputTerminals.ElementAt(0).ReplaceInputTerminal(inputToFxp);
            }

            // The phase offset is always a constant here, taken from the adjusted quantized value.
            var phaseOffQuantized = Numbers.Coerce(Number.Create(ddsNode.PhaseOffsetAdjustedQuantized), ddsNode.InternalPhaseOffsetType);
            Constant.Create(diagram, phaseOffQuantized, ddsNode.InternalPhaseOffsetType).OutputTerminal.ConnectTerminals(convertedPhaseOffsetTerminal);

            // Outputs are taken by position: 0 is sine and 1 is cosine.
            ddsNode.OutputTerminals.ElementAt(0).ReplaceOutputTerminal(convertedOutputSin);
            ddsNode.OutputTerminals.ElementAt(1).ReplaceOutputTerminal(convertedOutputCos);
            ddsNode.RemoveFromGraphWithUnwire();
        }
    }
}
