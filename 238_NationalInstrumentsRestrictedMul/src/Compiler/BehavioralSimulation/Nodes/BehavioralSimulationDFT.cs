/*
 * Lowers each DFT node into ordinary diagram nodes so it can run in behavioral simulation, then
 * removes the original node. When any input or output terminal is floating point, the node is
 * replaced by a call to a floating-point template diagram. Otherwise it becomes a native
 * fixed-point call. The raw bits of the fixed-point data are moved into Int32 arrays for that
 * call, and its results are rebuilt into complex fixed-point values. Those values are then scaled
 * by the returned block exponent and converted to the node's output type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Contains methods to handle CoreGenDFTNode in Behavioral Simulation.
    /// </summary>
    public static class BehavioralSimulationDFT
    {
        /// <summary>
        /// Transforms CoreGenDFT nodes: A NI Real or Complex input or output to the node shall remain same.
        /// Also, there's no requirement to project the inputs/outputs to Native types.
        /// </summary>
        /// <param name="dfirRoot">The root.</param>
        /// <param name="allNodes">All nodes.</param>
        /// <param name="compileInfo">The compile information.</param>
        public static async Task TransformDftNodesAsync(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes, DspDiagramCompileInfo compileInfo)
        {
            foreach (DftNode dft in allNodes.OfType<DftNode>())
            {
                // A single floating-point terminal on either side is enough to send the whole node
                // down the template path, even if the other side is fixed point.
                if (dft.InputTerminals.Any(terminal => terminal.DataType.IsFloatingPoint()) || dft.OutputTerminals.Any(terminal => terminal.DataType.IsFloatingPoint()))
                {
                    // The node is removed only after the template call has taken over its wiring,
                    // so the surrounding wires stay connected.
                    if (await TransformFloatingPointDftAsync(dft, compileInfo, dfirRoot))
                    {
                        dft.RemoveFromGraphWithUnwire();
                        continue;
                    }

                    // If the template cannot be loaded, the whole pass stops here. This node and
                    // every later DFT node in the collection stay untransformed.
                    return;
                }

                // Any node without floating-point terminals is treated as fixed point. The node is
                // rewired first and removed afterwards.
                TransformFxpDft(dft);
                dft.RemoveFromGraphWithUnwire();
            }
        }

        private static async Task<bool> TransformFloatingPointDftAsync(DftNode dftNode, DspDiagramCompileInfo compileInfo, DfirRoot dfirRoot)
        {
            Diagram diagram = dftNode.ParentDiagram;
            // Item1 reports whether the template diagram was obtained, and Item2 is that diagram,
            // which is used only when Item1 is true.
            Tuple<bool, DfirRoot> templateResult = await compileInfo.GetDfirFromTemplateAsync("DSPD_DFT_FloatingPoint_BehavioralSimulation.gvi", diagram, dfirRoot);

            if (!templateResult.Item1)
            {
                return false;
            }

            DfirRoot dftTemplate = templateResult.Item2;
            MethodCall dftMethodCall = MethodCall.Create(diagram, dftTemplate);
            // The template's terminals are looked up by their user-visible names, so these strings
            // must match the template's own names.
            Terminal dataInTerminal = dftMethodCall.GetTerminalByUserVisibleName("DataIn", dftTemplate);
            Terminal inverseTerminal = dftMethodCall.GetTerminalByUserVisibleName("Inverse", dftTemplate);
            Terminal dataOutTerminal = dftMethodCall.GetTerminalByUserVisibleName("DataOut", dftTemplate);

            ToDoublePrecisionComplexPrimitive toComplexPrimitive = ToDoublePrecisionComplexPrimitive.Create(diagram);
            // The template takes an inverse flag, so a forward transform wires a constant false
            // and an inverse transform wires true.
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, !dftNode.IsForward, PFTypes.Boolean, inverseTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(toComplexPrimitive.DoublePrecisionComplexTerminal, dataInTerminal);

            // The DFT's upstream source now feeds the double-precision complex conversion, which
            // in turn feeds the template's DataIn. DataOut takes over the DFT's downstream wires.
            BehavioralSimulationUtilities.ReplaceInputTerminal(dftNode.Input, toComplexPrimitive.NumberTerminal);
            BehavioralSimulationUtilities.ReplaceOutputTerminal(dftNode.Output, dataOutTerminal);

            return true;
        }

        private static void CreateNativeMethodCall(Diagram diagram, DftNode dftNode, out Terminal realInTerminal, out Terminal imagInTerminal, out Terminal realOutTerminal, out Terminal imagOutTerminal, out Terminal blkExpTerminal)
        {
            // The native entry point returns an Int32 status code. Its seven parameters are added
            // in a fixed order, and the terminal indices used below depend on that order: 0
            // instance id, 1 configuration, 2–3 input real and imaginary, 4–5 output real and
            // imaginary, 6 block exponent.
            NativeMethodTypeBuilder builder = new NativeMethodTypeBuilder(SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls, "CoreGenDFTFixedPoint", CallingConvention.Cdecl)
            {
                ReturnType = PFTypes.Int32,
            };
            builder.AddParameter(PFTypes.UInt32, "Instance Identifier");
            builder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, "Configuration");
            builder.AddParameter(PFTypes.Int32Array1D, "Input Real Data");
            builder.AddParameter(PFTypes.Int32Array1D, "Input Imaginary Data");
            builder.AddParameter(PFTypes.Int32Array1D, "Output Real Data");
            builder.AddParameter(PFTypes.Int32Array1D, "Output Imaginary Data");
            builder.AddParameter(PFTypes.UInt32.MakePointer(), "Blk Exp");
            ValriTor nativeMethodPrototype = builder.CreateNativeMethodType();
            MethodCall dftMethodCall = MethodCall.CreateWithErrorTerminals(diagram, nativeMethodPrototype, NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(NativeMethodType.GetExtendedQualifiedName(nativeMethodPrototype)));
            BehavioralSimulationUtilities.SetSourceModelId(dftMethodCall, dftNode);

            IList<TerminalInfo> dftMethodCallTerminal = BehavioralSimulationUtilities.GetTerminals(dftMethodCall);
            BehavioralSimulationUtilities.CreateCoreGenInstanceIdentifier(dftMethodCallTerminal[0].Input);
            // The node's configuration object is passed by value as a constant of its own type,
            // matching the adapt-to-type parameter.
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, dftNode.Configuration, dftNode.Configuration.GetValriTor(), dftMethodCallTerminal[1].Input);
            uint fftLength = (uint)dftNode.TransformLength;
            // The output parameters are seeded with constant Int32 arrays of TransformLength
            // elements, for example 256 elements when the length is 256. The results are read back
            // from the output side of terminals 4 and 5.
            Constant realInputConstant = BehavioralSimulationUtilities.CreateArrayConstant(diagram, dftNode, PFTypes.Int32, fftLength);
            Constant imagInputConstant = BehavioralSimulationUtilities.CreateArrayConstant(diagram, dftNode, PFTypes.Int32, fftLength);
            BehavioralSimulationUtilities.ConnectTerminals(realInputConstant.OutputTerminal, dftMethodCallTerminal[4].Input);
            BehavioralSimulationUtilities.ConnectTerminals(imagInputConstant.OutputTerminal, dftMethodCallTerminal[5].Input);
            // The block exponent parameter starts at 0. Its value after the call is returned
            // through terminal 6.
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, 0, PFTypes.Int32, dftMethodCallTerminal[6].Input);

            Terminal returnValueTerminal = BehavioralSimulationUtilities.GetReturnValueTerminal(dftMethodCall);
            // A nonzero status from the native call is reported through the status check, using
            // the named message function for the text.
            BehavioralSimulationUtilities.CreateStatusCheck(diagram, dftNode, "CoreGenDFTGetStatusMessage", returnValueTerminal, true);

            // The input data terminals are left unwired so the caller can attach the conversion
            // loops. Only the output side of the array and exponent parameters is handed back.
            realInTerminal = dftMethodCallTerminal[2].Input;
            imagInTerminal = dftMethodCallTerminal[3].Input;
            realOutTerminal = dftMethodCallTerminal[4].Output;
            imagOutTerminal = dftMethodCallTerminal[5].Output;
            blkExpTerminal = dftMethodCallTerminal[6].Output;
        }

        private static Terminal CreateInputConversion(Diagram diagram, DftNode dftNode, Terminal methodCallTerminal, ValriTor inputType)
        {
            ForLoop loop = BehavioralSimulationUtilities.CreateNode<ForLoop>(diagram, dftNode, null, ForLoop.Create);
            Diagram loopDiagram = ((Loop)loop).Diagram;

            // A scalar fixed-point element type is built from the incoming type's signedness and
            // its two width values. This lets the auto-indexing tunnel take one fixed-point
            // element per iteration.
            ValriTor negInputType = PFTypes.Factory.MakeFixedPoint(inputType.IsSigned(), inputType.GetLeft(), inputType.GetRight());
            Tunnel inputDataTunnel  = loop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, negInputType.MakeArray(), negInputType);
            Tunnel outputDataTunnel = loop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, PFTypes.Int32Array1D, PFTypes.Int32);

            // Going through a boolean array copies each element's bit pattern. The native call
            // therefore receives the raw fixed-point word as an Int32, not a rounded numeric
            // conversion.
            NumberToBooleanArrayPrimitive convertNumberToBa = BehavioralSimulationUtilities.CreateNode<NumberToBooleanArrayPrimitive>(loopDiagram, dftNode, null, NumberToBooleanArrayPrimitive.Create);
            BooleanArrayToNumberPrimitive convertBaToNumber = BehavioralSimulationUtilities.CreateNode<BooleanArrayToNumberPrimitive>(loopDiagram, dftNode, null, BooleanArrayToNumberPrimitive.Create);
            // Without this override, the boolean-array-to-number conversion would not produce
            // Int32. The output tunnel is declared as Int32, so the types would not match.
            convertBaToNumber.NumberTerminal.OverrideUnsafe(PFTypes.Int32);

            BehavioralSimulationUtilities.ConnectTerminals(inputDataTunnel.GetInnerTerminal(), convertNumberToBa.NumberTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(convertNumberToBa.BooleanArrayTerminal, convertBaToNumber.BooleanArrayTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(convertBaToNumber.NumberTerminal, outputDataTunnel.GetInnerTerminal());
            BehavioralSimulationUtilities.ConnectTerminals(outputDataTunnel.GetOuterTerminal(), methodCallTerminal);

            // The caller wires the fixed-point array to this outer terminal. The loop then runs
            // once per array element.
            return inputDataTunnel.GetOuterTerminal();
        }

        private static Terminal CreateOutputConversion(Diagram diagram, DftNode dftNode, Terminal methodCallTerminal, ValriTor outputType)
        {
            ForLoop loop = BehavioralSimulationUtilities.CreateNode<ForLoop>(diagram, dftNode, null, ForLoop.Create);
            Diagram loopDiagram = ((Loop)loop).Diagram;

            ValriTor negOutputType = PFTypes.Factory.MakeFixedPoint(outputType.IsSigned(), outputType.GetLeft(), outputType.GetRight());
            // This mirrors the input conversion. The Int32 array from the native call is
            // auto-indexed into the loop, and the fixed-point array is collected on the way out.
            Tunnel outputDataTunnel = loop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, PFTypes.Int32Array1D, PFTypes.Int32);
            Tunnel inputDataTunnel = loop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, negOutputType.MakeArray(), negOutputType);

            NumberToBooleanArrayPrimitive convertNumberToBa = BehavioralSimulationUtilities.CreateNode<NumberToBooleanArrayPrimitive>(loopDiagram, dftNode, null, NumberToBooleanArrayPrimitive.Create);
            BooleanArrayToNumberPrimitive convertBaToNumber = BehavioralSimulationUtilities.CreateNode<BooleanArrayToNumberPrimitive>(loopDiagram, dftNode, null, BooleanArrayToNumberPrimitive.Create);
            // The boolean array is reinterpreted as the fixed-point element type, so each Int32
            // result's bits become one fixed-point word.
            convertBaToNumber.NumberTerminal.OverrideUnsafe(negOutputType);

            BehavioralSimulationUtilities.ConnectTerminals(outputDataTunnel.GetOuterTerminal(), methodCallTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(outputDataTunnel.GetInnerTerminal(), convertNumberToBa.NumberTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(convertNumberToBa.BooleanArrayTerminal, convertBaToNumber.BooleanArrayTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(convertBaToNumber.NumberTerminal, inputDataTunnel.GetInnerTerminal());

            // The returned terminal is the outer side of the loop's output tunnel, which carries
            // the rebuilt fixed-point array.
            return inputDataTunnel.GetOuterTerminal();
        }

        private static void TransformFxpDft(DftNode dftNode)
        {
            Diagram diagram = dftNode.ParentDiagram;
            CreateNativeMethodCall(diagram, dftNode,
                out Terminal realInTerm, out Terminal imagInTerm, out Terminal realOutTerm, out Terminal imagOutTerm, out Terminal blkExpTerm);

            // Both conversions take their fixed-point format from the node's input type, so the
            // real and imaginary arrays share one format.
            realInTerm = CreateInputConversion(diagram, dftNode, realInTerm, dftNode.Input.DataType);
            imagInTerm = CreateInputConversion(diagram, dftNode, imagInTerm, dftNode.Input.DataType);
            // The outputs are also rebuilt with the input's fixed-point format. The block-exponent
            // scaling below then gives the true magnitude.
            realOutTerm = CreateOutputConversion(diagram, dftNode, realOutTerm, dftNode.Input.DataType);
            imagOutTerm = CreateOutputConversion(diagram, dftNode, imagOutTerm, dftNode.Input.DataType);

            // Split complex value into real and imaginary parts.
            ComplexToReOrImPrimitive complexSplit = BehavioralSimulationUtilities.CreateNode<ComplexToReOrImPrimitive>(diagram, dftNode, null, ComplexToReOrImPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(complexSplit.XTerminal, realInTerm);
            BehavioralSimulationUtilities.ConnectTerminals(complexSplit.YTerminal, imagInTerm);

            // Join the output terminals to create the complex number.
            ReOrImToComplexPrimitive complexJoin = BehavioralSimulationUtilities.CreateNode<ReOrImToComplexPrimitive>(diagram, dftNode, null, ReOrImToComplexPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(complexJoin.XTerminal, realOutTerm);
            BehavioralSimulationUtilities.ConnectTerminals(complexJoin.YTerminal, imagOutTerm);

            // The rejoined complex data is first widened to the node's full-precision output type,
            // so the power-of-two scaling below loses no bits.
            ToComplexFixedPointPrimitive toComplexFxp = ToComplexFixedPointPrimitive.Create(diagram);
            BehavioralSimulationUtilities.ConnectTerminals(complexJoin.XPlusIyTerminal, toComplexFxp.ValueInTerminal);
            toComplexFxp.ValueOutTerminal.OverrideUnsafe(dftNode.FullPrecisionFixedPointOutputType);

            ToSigned32BitIntegerPrimitive toSigned32BitsInteger = ToSigned32BitIntegerPrimitive.Create(diagram);
            // The block exponent comes back unsigned and is converted to a signed 32-bit integer
            // to serve as the power n. For example, an exponent of 3 multiplies each value by 2^3
            // = 8.
            BehavioralSimulationUtilities.ConnectTerminals(blkExpTerm, toSigned32BitsInteger.NumberTerminal);
            ScaleByPowerOf2Primitive scaleByPower = ScaleByPowerOf2Primitive.Create(diagram);
            BehavioralSimulationUtilities.ConnectTerminals(toSigned32BitsInteger.ThirtyTwoBitIntegerTerminal, scaleByPower.NTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(toComplexFxp.ValueOutTerminal, scaleByPower.XTerminal);

            ToComplexFixedPointPrimitive toOutputComplexFxp = ToComplexFixedPointPrimitive.Create(diagram);
            BehavioralSimulationUtilities.ConnectTerminals(scaleByPower.XTimesTwoToTheNTerminal, toOutputComplexFxp.ValueInTerminal);
            // Unlike the earlier unsafe overrides, this final conversion applies the output
            // terminal's overflow and quantization modes when narrowing to the node's output type.
            toOutputComplexFxp.ValueOutTerminal.Override(dftNode.Output.DataType, dftNode.Output.GetOverflowMode(), dftNode.Output.GetQuantizationMode());

            // Now re-wire the old node.
            BehavioralSimulationUtilities.ReplaceInputTerminal(dftNode.InputTerminals.ElementAt(0), complexSplit.XPlusIyTerminal);
            // Only the first input and output terminals are rewired. The caller removes the DFT
            // node once this method returns.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(dftNode.OutputTerminals.ElementAt(0), toOutputComplexFxp.ValueOutTerminal);
        }
    }
}
