/*
 * Replaces each FFTNode with behavioral-simulation logic. Floating-point nodes become one call per
 * input/output pair into a template diagram that is loaded asynchronously. Data is converted to
 * double-precision complex going in and back to the output's complex type coming out. Fixed-point
 * nodes become one native method call per channel, which takes separate real and imaginary double
 * arrays and is wrapped in fixed-point reinterpret conversions. Either path can add a cyclic
 * prefix taken from the tail of each transform. An FFT node is unwired and removed once it has
 * been replaced, but a failed template load ends the walk early.
 */
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    public static class BehavioralSimulationFFT
    {
        public static async Task TransformFftNodesAsync(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes, DspDiagramCompileInfo compileInfo)
        {
            foreach (var fftNode in allNodes.OfType<FFTNode>())
            {
                if (fftNode.UseFloatingPointBehavioralSimulation)
                {
                    // We must await since this is the only place an async/awaitable method call is being made and the dfir can't continue
                    // to be built as they may depend on the nodes generated here.
                    if (!await TransformFloatingPointFftAsync(fftNode, compileInfo, dfirRoot))
                    {
                        // Ends the whole walk, so this FFT node and any later ones are neither
                        // replaced nor removed.
                        return;
                    }
                }
                else
                {
                    TransformFxpFft(fftNode);
                }
                // Reached only after the node's inputs and outputs have been replaced.
                fftNode.RemoveFromGraphWithUnwire();
            }
        }

        /// <summary>
        /// This function transforms the floating point FFT Node to calls of the floating point behavioral simulation
        /// template, one per channel.
        /// </summary>
        private static async Task<bool> TransformFloatingPointFftAsync(FFTNode fftNode, DspDiagramCompileInfo compileInfo, DfirRoot dfirRoot)
        {
            var dfirDiagram = fftNode.ParentDiagram;
           
            // A false first item makes this method return false. The second item is the template
            // root that every method call created below invokes.
            var tuple = await compileInfo.GetDfirFromTemplateAsync("DSPD_FFT_FloatingPoint_BehavioralSimulation.gvi", dfirDiagram, dfirRoot);
            if (!tuple.Item1)
            {
                return false;
            }

            var dfirRootSubVI = tuple.Item2;

            // The outputs are stepped in parallel with the inputs, so the nth input is paired with
            // the nth output. This assumes there are at least as many outputs as inputs.
            var outputEnumerator = fftNode.OutputTerminals.GetEnumerator();
            foreach (var inputTerminal in fftNode.InputTerminals)
            {
                outputEnumerator.MoveNext();
                // Each input/output pair gets its own call of the same template.
                var methodCall = MethodCall.Create(dfirDiagram, dfirRootSubVI);
                var dataIn =  methodCall.GetTerminalByUserVisibleName("DataIn", dfirRootSubVI);
                var inverse = methodCall.GetTerminalByUserVisibleName("Inverse", dfirRootSubVI);
                var shift = methodCall.GetTerminalByUserVisibleName("Shift", dfirRootSubVI);
                var dataOut = methodCall.GetTerminalByUserVisibleName("DataOut", dfirRootSubVI);

                var toDoublePrecisionComplexPrimitive = ToDoublePrecisionComplexPrimitive.Create(dfirDiagram);

                // The template expects an Inverse flag, so the node's Forward setting is negated.
                BehavioralSimulationUtilities.CreateAndConnectConstant(dfirDiagram, !fftNode.Forward, PFTypes.Boolean, inverse);
                BehavioralSimulationUtilities.CreateAndConnectConstant(dfirDiagram, fftNode.Shift, PFTypes.Boolean, shift);

                // The template's DataIn is fed through a double-precision complex conversion, and
                // the FFT input's wiring moves onto that conversion's input.
                BehavioralSimulationUtilities.ConnectTerminals(toDoublePrecisionComplexPrimitive.DoublePrecisionComplexTerminal, dataIn);
                BehavioralSimulationUtilities.ReplaceInputTerminal(inputTerminal, toDoublePrecisionComplexPrimitive.NumberTerminal);

                if (fftNode.CyclicPrefixLength > 0) 
                {
                    // The prefix is added to the template's output before any type conversion, so
                    // it is built in double-precision complex.
                    dataOut = CreateCyclicPrefixHandler(dfirDiagram, (uint) fftNode.TransformLength, (uint) fftNode.CyclicPrefixLength, dataOut);
                }

                if (outputEnumerator.Current.DataType.IsAnyComplexFixedPoint())
                {
                    // Overflow and quantization modes come from the first output and apply to
                    // every channel's conversion.
                    var overflowMode = fftNode.OutputTerminals.First().GetOverflowMode();
                    var quantizationMode = fftNode.OutputTerminals.First().GetQuantizationMode();
                    var toComplexFixedPointPrimitive = ToComplexFixedPointPrimitive.Create(dfirDiagram);
                    toComplexFixedPointPrimitive.ValueOutTerminal.Override(fftNode.OutputTypeSourceLevel,
                        overflowMode, quantizationMode);
                    BehavioralSimulationUtilities.ConnectTerminals(dataOut, toComplexFixedPointPrimitive.ValueInTerminal);
                    dataOut = toComplexFixedPointPrimitive.ValueOutTerminal;
                }
                else if (outputEnumerator.Current.DataType.IsComplexSingle())
                {
                    // Complex single outputs get a narrowing conversion. Outputs of any other type
                    // take the template output unchanged.
                    var toSinglePrecisionComplexPrimitive = ToSinglePrecisionComplexPrimitive.Create(dfirDiagram);
                    BehavioralSimulationUtilities.ConnectTerminals(dataOut, toSinglePrecisionComplexPrimitive.NumberTerminal);
                    dataOut = toSinglePrecisionComplexPrimitive.SinglePrecisionComplexTerminal;
                }

                BehavioralSimulationUtilities.ReplaceOutputTerminal(outputEnumerator.Current, dataOut);
            }

            return true;
        }

        /// <summary>
        /// Builds one native FFT call per channel. The call is wrapped so that complex fixed-point
        /// input is split into real and imaginary parts, converted to doubles, transformed,
        /// converted back to fixed point and recombined into a complex value.
        /// </summary>
        private static void TransformFxpFft(FFTNode fftNode)
        {
            var numberOfChannels = fftNode.ChannelCount;
            var transformLength = (uint) fftNode.TransformLength;
            var cyclicPrefixLength = (uint) fftNode.CyclicPrefixLength;
            var dfirDiagram = fftNode.ParentDiagram;

            for (int i = 0; i < numberOfChannels; i++)
			{
                // These terminals belong to the native call itself. The lines that follow replace
                // them with the far ends of the conversion chains, where channel data must be
                // connected.
                CreateNativeMethodCall(dfirDiagram, fftNode, out var realInTerminal, out var imagInTerminal, out var realOutTerminal, out var imagOutTerminal);

                realInTerminal = CreateInputConversion(dfirDiagram, realInTerminal, fftNode);
                imagInTerminal = CreateInputConversion(dfirDiagram, imagInTerminal, fftNode);
                realOutTerminal = CreateOutputConversion(dfirDiagram, realOutTerminal, fftNode);
                imagOutTerminal = CreateOutputConversion(dfirDiagram, imagOutTerminal, fftNode);

                if(fftNode.CyclicPrefixLength > 0) // Do not create cyclic prefix if Cyclic Prefix Length is 0
                {
                    realOutTerminal = CreateCyclicPrefixHandler(dfirDiagram, transformLength, cyclicPrefixLength, realOutTerminal);
                    imagOutTerminal = CreateCyclicPrefixHandler(dfirDiagram, transformLength, cyclicPrefixLength, imagOutTerminal);
                }

                // Splits the channel's complex input into real and imaginary parts for the two
                // input chains.
                var complexToReOrImageNode = ComplexToReOrImPrimitive.Create(dfirDiagram);
                BehavioralSimulationUtilities.ConnectTerminals(complexToReOrImageNode.XTerminal, realInTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(complexToReOrImageNode.YTerminal, imagInTerminal);

                var reOrImageToComplexPrimitive = ReOrImToComplexPrimitive.Create(dfirDiagram);
                BehavioralSimulationUtilities.SetSourceModelId(reOrImageToComplexPrimitive, fftNode);
                // The recombined output carries the source model IDs of this channel's original
                // output terminal.
                reOrImageToComplexPrimitive.XPlusIyTerminal.SetSourceModelIds(fftNode.OutputTerminals.ElementAt(i).SourceModelIds);
                BehavioralSimulationUtilities.ConnectTerminals(reOrImageToComplexPrimitive.XTerminal, realOutTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(reOrImageToComplexPrimitive.YTerminal, imagOutTerminal);
                // Channel i uses the ith input and output terminals, so channel count and terminal
                // count must agree.
                BehavioralSimulationUtilities.ReplaceInputTerminal(fftNode.InputTerminals.ElementAt(i), complexToReOrImageNode.XPlusIyTerminal);
                BehavioralSimulationUtilities.ReplaceOutputTerminal(fftNode.OutputTerminals.ElementAt(i), reOrImageToComplexPrimitive.XPlusIyTerminal);
            }
        }

        /// <summary>
        /// Declares a cdecl native function named CoreGenFFT that returns an Int32 status code. It
        /// adds a call to that function with error terminals and wires its instance ID,
        /// configuration and preallocated output arrays. The real and imaginary input and output
        /// terminals are handed back to the caller.
        /// </summary>
        private static void CreateNativeMethodCall(Diagram diagram, FFTNode fftNode, out Terminal realInTerminal, out Terminal imagInTerminal, out Terminal realOutTerminal, out Terminal imagOutTerminal)
        {
            // NativeMethods have two sets of attribute builders: one for .Net and one for Labview. The native methods are required to have
            // .Net attributes. We then use these attributes to generate the Labview attributes.
            var methodCallTypeBuilder = new NativeMethodTypeBuilder(SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls, "CoreGenFFT", System.Runtime.InteropServices.CallingConvention.Cdecl);
            // The native method return value is an integer that indicates success (0) or failure(non zero).
            // NativeMethodType requires that we specify the return type.
            methodCallTypeBuilder.ReturnType = PFTypes.Int32;
            // The order in which parameters are added fixes the terminalInfos indexes used below:
            // 0 is the identifier, 1 the configuration, 2 and 3 xn_re and xn_im, and 4 and 5 xk_re
            // and xk_im.
            methodCallTypeBuilder.AddParameter(PFTypes.UInt32, "Instance Identifier"); // COM+ serializer does not like natively typed CoreGen instance identifiers
            methodCallTypeBuilder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, "Configuration");
            methodCallTypeBuilder.AddParameter(PFTypes.DoubleArray1D, "xn_re");
            methodCallTypeBuilder.AddParameter(PFTypes.DoubleArray1D, "xn_im");
            methodCallTypeBuilder.AddParameter(PFTypes.DoubleArray1D, "xk_re");
            methodCallTypeBuilder.AddParameter(PFTypes.DoubleArray1D, "xk_im");
            var nativeMethodType = methodCallTypeBuilder.CreateNativeMethodType();
            var coreGenFFTMethodCall = MethodCall.CreateWithErrorTerminals(diagram, nativeMethodType, NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(NativeMethodType.GetExtendedQualifiedName(nativeMethodType)));
            BehavioralSimulationUtilities.SetSourceModelId(coreGenFFTMethodCall, fftNode);

            var terminalInfos = BehavioralSimulationUtilities.GetTerminals(coreGenFFTMethodCall);

            // To ensure each .gvi instance has a unique InstanceIdentifier, the coreGenIdentifier constant is unique per actor instance.
            BehavioralSimulationUtilities.CreateCoreGenInstanceIdentifier(terminalInfos[0].Input);
            // Connect fftConfiguration to the method call.
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, fftNode.Configuration, fftNode.Configuration.GetValriTor(), terminalInfos[1].Input);
            // Output arrays are fixed sized to the transform length.
            var transformLength = (uint) fftNode.TransformLength;
            // The xk parameters get preallocated arrays of TransformLength doubles on their
            // inputs. The transformed data is read from the output side of the same parameters.
            var xkRe = BehavioralSimulationUtilities.CreateArrayConstant(diagram, fftNode, PFTypes.Double, transformLength);
            var xkIm = BehavioralSimulationUtilities.CreateArrayConstant(diagram, fftNode, PFTypes.Double, transformLength);
            BehavioralSimulationUtilities.ConnectTerminals(xkRe.OutputTerminal, terminalInfos[4].Input);
            BehavioralSimulationUtilities.ConnectTerminals(xkIm.OutputTerminal, terminalInfos[5].Input);

            var returnValue = BehavioralSimulationUtilities.GetReturnValueTerminal(coreGenFFTMethodCall);
            // The Int32 return value is passed to a status check along with the name
            // CoreGenFFTGetStatusMessage.
            BehavioralSimulationUtilities.CreateStatusCheck(diagram, fftNode, "CoreGenFFTGetStatusMessage", returnValue, true);

            realInTerminal = terminalInfos[2].Input;
            imagInTerminal = terminalInfos[3].Input;
            realOutTerminal = terminalInfos[4].Output;
            imagOutTerminal = terminalInfos[5].Output;
        }

        /// <summary>
        /// Builds, in reverse order, the chain conversion to the node's real input fixed-point
        /// type, then reinterpretation as the scaled type, then conversion to double, then the
        /// method input. The bits are kept and only the binary point moves. The returned terminal
        /// is where the caller connects the channel's real or imaginary part.
        /// </summary>
        private static Terminal CreateInputConversion(Diagram diagram, Terminal methodCallTerminal, FFTNode sourceDfirNode)
        {
            var reinterpretNumber = ReinterpretNumber.Create(diagram);
            var inputFixedPointType = sourceDfirNode.InputTypeSourceLevel.DemoteComplexToReal();
            var scaledInputFixedPointType = GetScaledInputDataType(inputFixedPointType);
            // The default value only supplies the target type for the reinterpretation. Its
            // contents are never used.
            var nullConstant = Constant.Create(diagram, scaledInputFixedPointType.CreateDefaultValue(), scaledInputFixedPointType);
            var toDoublePrecisionFloatPrimitive = ToDoublePrecisionFloatPrimitive.Create(diagram);
            BehavioralSimulationUtilities.ConnectTerminals(nullConstant.OutputTerminal, reinterpretNumber.TypeTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(reinterpretNumber.ValueOutTerminal, toDoublePrecisionFloatPrimitive.NumberTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(toDoublePrecisionFloatPrimitive.DoublePrecisionFloatTerminal, methodCallTerminal);
            
            // Assumed valid because we directly calculated the inputFixedPointType from the original dfir node
            return BehavioralSimulationUtilities.CreateAndConnectToFixedPointPrimitive(diagram, reinterpretNumber.ValueInTerminal, inputFixedPointType);
        }

        /// <summary>
        /// Builds the output path: an optional division, then conversion to the scaled internal
        /// type with Wrap and Floor, then reinterpretation as the Xilinx-level output type, then
        /// conversion to the source-level output type. The returned terminal carries the final
        /// fixed-point value.
        /// </summary>
        private static Terminal CreateOutputConversion(Diagram diagram, Terminal outputTerminal, FFTNode sourceDfirNode)
        {
            if (!sourceDfirNode.Forward) //If we need inverse, we simply have to divide by transform length for batch FFTs
            {
                var dividePrimitive = DividePrimitive.Create(diagram);
                BehavioralSimulationUtilities.ConnectTerminals(outputTerminal, dividePrimitive.XTerminal);
                // For an inverse transform of length 64, each output is divided by 64 before it
                // returns to fixed point.
                BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, (double)sourceDfirNode.TransformLength, PFTypes.Double, dividePrimitive.YTerminal);
                outputTerminal = dividePrimitive.XOrYTerminal;
            }

            var inputFixedPointType = sourceDfirNode.InputTypeSourceLevel.DemoteComplexToReal();
            var outputFixedPointBeforeReinterpret = sourceDfirNode.OutputTypeXilinxLevel.DemoteComplexToReal();
            var outputFixedPointType = sourceDfirNode.OutputTypeSourceLevel.DemoteComplexToReal();

            // The Xilinx-level output's left limit is shifted by the same amount the input's was
            // shifted when it was scaled, so that reinterpreting afterwards restores the intended
            // scaling.
            var scaledOutputFixedPointBeforeReinterpret = GetScaledOutputDataType(inputFixedPointType, outputFixedPointBeforeReinterpret);
            var toInternalFixedPointPrimitive = ToFixedPointPrimitive.Create(diagram);
            BehavioralSimulationUtilities.ConnectTerminals(outputTerminal, toInternalFixedPointPrimitive.ValueInTerminal);

            // When the FFT rounds, it rounds to Floor and it overflows to Wrap
            toInternalFixedPointPrimitive.ValueOutTerminal.Override(scaledOutputFixedPointBeforeReinterpret, new WordLengthReductionMode(OverflowMode.Wrap, QuantizationMode.Floor));
            var reinterpretNumber = ReinterpretNumber.Create(diagram);
            // As on the input side, this constant only provides the type that the reinterpretation
            // targets.
            var nullConstant = Constant.Create(diagram, outputFixedPointBeforeReinterpret.CreateDefaultValue(), outputFixedPointBeforeReinterpret);
            BehavioralSimulationUtilities.ConnectTerminals(reinterpretNumber.ValueInTerminal, toInternalFixedPointPrimitive.ValueOutTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(reinterpretNumber.TypeTerminal, nullConstant.OutputTerminal);
            var toFixedPointPrimitive = ToFixedPointPrimitive.Create(diagram);
            BehavioralSimulationUtilities.ConnectTerminals(reinterpretNumber.ValueOutTerminal, toFixedPointPrimitive.ValueInTerminal);
            // Modes are taken from the first output and shared by every channel and by both the
            // real and imaginary paths.
            var overflowMode = sourceDfirNode.OutputTerminals.First().GetOverflowMode();
            var quantizationMode = sourceDfirNode.OutputTerminals.First().GetQuantizationMode();
            toFixedPointPrimitive.ValueOutTerminal.Override(outputFixedPointType, overflowMode, quantizationMode);
            return toFixedPointPrimitive.ValueOutTerminal;
        }

        /// <summary>
        /// Keeps signedness and total bit count but sets the left limit to 1. For a 16-bit input
        /// the result has left limit 1 and right limit 15.
        /// </summary>
        private static ValriTor GetScaledInputDataType(ValriTor inputType)
        {
            return ValriTorExtensions.MakeFixedPoint(PFTypes.Factory, inputType.IsSigned(), 1,
                (short)(inputType.GetSizeOfTypeInBits() - 1));
        }

        /// <summary>
        /// For example, a 16-bit input with left limit 4 scales to left limit 1, a difference of
        /// -3. A 24-bit output with left limit 10 then becomes left limit 7 and right limit 17.
        /// </summary>
        private static ValriTor GetScaledOutputDataType(ValriTor inputType, ValriTor outputType)
        {
            var scaledInputDataType = GetScaledInputDataType(inputType);
            var diffInLeftLimit = scaledInputDataType.GetLeft() - inputType.GetLeft();
            var newLeftLimit = outputType.GetLeft() + diffInLeftLimit;
            var newRightLimit = outputType.GetSizeOfTypeInBits() - newLeftLimit;

            return ValriTorExtensions.MakeFixedPoint(PFTypes.Factory, inputType.IsSigned(), (short) newLeftLimit, (short)newRightLimit);
        }

        /// <summary>
        /// This function returns the output terminal of the cyclic prefix handler which can be connected to
        /// the procceding handlers or set to the source terminal for the FFT output.
        /// </summary>
        private static Terminal CreateCyclicPrefixHandler(Diagram diagram, uint transformLength, uint cyclicPrefixLength, Terminal upstreamTerminal)
        {
            // With transform length 64 and prefix length 16, elements 48 to 63 go into the first
            // slot of the build array and the whole upstream array into the second. The prefix
            // therefore comes before the transform.
            var buildArray = BuildArrayNode.Create(diagram, 2, true);
            var arraySubset = ArraySubsetNode.Create(diagram, 1);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, (int)(transformLength - cyclicPrefixLength),
                                                                   PFTypes.Int32, arraySubset.GetIndexTerminal(0));
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, (int)cyclicPrefixLength,
                                                                   PFTypes.Int32, arraySubset.GetLengthTerminal(0));
            BehavioralSimulationUtilities.ConnectTerminals(upstreamTerminal, buildArray.GetElementInTerminal(1));
            BehavioralSimulationUtilities.ConnectTerminals(upstreamTerminal, arraySubset.ArrayInTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(arraySubset.ArrayOutTerminal, buildArray.GetElementInTerminal(0));
            return buildArray.ArrayOutTerminal;
        }
    }
}
