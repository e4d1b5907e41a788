/*
 * Replaces every FIR node in a behavioral-simulation graph with a subgraph of ordinary nodes, then
 * removes the FIR node with its wires. Nodes whose input or output type is floating point are
 * routed to a method call on a template diagram that is loaded per node, either the single-rate or
 * the multi-rate version. All other nodes are routed to a native method call on the simulation
 * support library, with type conversions added on both sides. In both routes each input port gets
 * its own call, and the conversion chain on the input side is built backwards from the call's data
 * input toward the original input terminal. The original terminal is then replaced by the chain's
 * first node, and the output side is converted and substituted for the matching output terminal.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// This class defines helper methods for transforming FIR nodes to regular nodes in behavioral simulation
    /// </summary>
    public static class BehavioralSimulationFIR
    {
        /// <summary>
        /// Extension method that takes DfirRoot as input and transforms the FIR nodes to regular nodes in behavioral simulation
        /// </summary>
        /// <param name="dfirRoot">Refers to the DfirRoot to be transformed</param>
        /// <param name="allNodes">Contains all the nodes in the Dfir</param>
        /// <param name="compileInfo">Refers to the DspDiagramCompileInfo instance containing all required data</param>
        public static async Task TransformFirNodesAsync(this DfirRoot dfirRoot,
            IReadOnlyCollection<Node> allNodes, DspDiagramCompileInfo compileInfo)
        {
            // find all the FIR nodes that need to be processed, and process each one
            foreach (var firNode in allNodes.OfType<FirNode>())
            {
                // The choice is made per node, so one graph can hold FIR nodes on both routes.
                if (UseFloatingPointImplementation(firNode))
                {
                    // A failed template load ends the whole pass right here: FIR nodes later in
                    // the sequence are left in the graph untransformed.
                    if (!await TransformFloatingPointFirAsync(firNode, compileInfo, dfirRoot))
                    {
                        return;
                    }
                }
                else
                {
                    TransformFIR(firNode);
                }
            }
        }

        /// <summary>
        /// A single floating-point side is enough to pick the template route, for example a
        /// fixed-point input paired with a single-precision output.
        /// </summary>
        private static bool UseFloatingPointImplementation(FirNode firNode)
        {
            return firNode.InputType.IsFloatingPoint() || firNode.OutputType.IsFloatingPoint();
        }

        /// <summary>
        /// Used only by the native route, which accepts real fixed-point or floating-point types; a
        /// complex type of either kind fails this check.
        /// </summary>
        private static bool IsSupportedType(ValriTor type)
        {
            return (type.IsAnyFixedPoint() || type.IsFloatingPoint()) && !type.IsComplex();
        }

        /// <summary>
        /// Returns false only when the template cannot be turned into Dfir, and in that case the
        /// FIR node is not touched; otherwise every port is rewired and the node is removed.
        /// </summary>
        private static async Task<bool> TransformFloatingPointFirAsync(FirNode firNode,
            DspDiagramCompileInfo compileInfo, DfirRoot dfirRoot)
        {
            Diagram diagram = firNode.ParentDiagram;
            // A decimation and interpolation factor of 1 each selects the single-rate template;
            // any other factor on either side selects the multi-rate one, which takes extra rate
            // inputs.
            bool isSingleRate = firNode.DecimationFactor == 1 && firNode.InterpolationFactor == 1;
            string templateName = isSingleRate
                ? "DSPD_FIR_SingleRate_FloatingPoint_BehavioralSimulation.gvi"
                : "DSPD_FIR_MultiRate_FloatingPoint_BehavioralSimulation.gvi";

            // Item1 reports success and Item2 carries the Dfir root that each MethodCall below is
            // created from.
            var results = await compileInfo.GetDfirFromTemplateAsync(templateName, diagram, dfirRoot);
            if (!results.Item1)
            {
                return false;
            }

            var dr = results.Item2;

            // Outputs are stepped in parallel with the inputs, so input N is paired with output N;
            // the result of MoveNext is not checked.
            var outputEnumerator = firNode.OutputTerminals.GetEnumerator();

            foreach (var input in firNode.InputTerminals)
            {
                outputEnumerator.MoveNext();

                // A fresh MethodCall is created for each input, so every port gets its own
                // instance of the template, its own constants and its own coefficient array.
                var methodCall = MethodCall.Create(diagram, dr);
                var dataIn = methodCall.GetTerminalByUserVisibleName("DataIn", dr);
                var dataOut = methodCall.GetTerminalByUserVisibleName("DataOut", dr);
                var coefficients = methodCall.GetTerminalByUserVisibleName("FIRCoefficients", dr);
                
                // The multi-rate template is fed the node's rates and a constant false reset,
                // while the single-rate template is fed only a constant true init.
                if (!isSingleRate)
                {
                    var decimationFactor = methodCall.GetTerminalByUserVisibleName("decimation", dr);
                    diagram.CreateAndConnectConstant(firNode.DecimationFactor, PFTypes.Int32, decimationFactor);

                    var interpolationFactor = methodCall.GetTerminalByUserVisibleName("interpolation", dr);
                    diagram.CreateAndConnectConstant(firNode.InterpolationFactor, PFTypes.Int32, interpolationFactor);

                    var reset = methodCall.GetTerminalByUserVisibleName("reset", dr);
                    diagram.CreateAndConnectConstant(false, PFTypes.Boolean, reset);
                }
                else
                {
                    var initTerminal = methodCall.GetTerminalByUserVisibleName("init", dr);
                    diagram.CreateAndConnectConstant(true, PFTypes.Boolean, initTerminal);
                }

                // dataIn expects an array. If we have a constant number type (uint32, etc.) connected to our FIR,
                // we need to wrap that single value in an array before connecting.
                Terminal dataInToDoublePrecisionIn;
                // The wrapping is decided by the decimation factor: with a factor of 1 the
                // converted input goes through a one-element BuildArray, otherwise it is connected
                // to DataIn directly.
                if (firNode.DecimationFactor == 1)
                {
                    var buildArrayNode = BuildArrayNode.Create(diagram, 1, false);
                    buildArrayNode.ArrayOutTerminal.ConnectTerminals(dataIn);
                    dataInToDoublePrecisionIn = buildArrayNode.GetElementInTerminal(0);
                }
                else
                {
                    dataInToDoublePrecisionIn = dataIn;
                }

                // Convert the input to double precision floating-point
                var toDoublePrecision = ToDoublePrecisionFloatPrimitive.Create(diagram);
                // The conversion's output feeds the DataIn chain, and the original input terminal
                // is then moved onto the conversion's number input.
                toDoublePrecision.DoublePrecisionFloatTerminal.ConnectTerminals(dataInToDoublePrecisionIn);
                input.ReplaceInputTerminal(toDoublePrecision.NumberTerminal);

                // Coefficients are copied into an object array of CoefficientLength entries,
                // because the array-constant helper takes untyped values; it creates a Double
                // array constant of that length.
                var coefficientValues = new object[firNode.CoefficientLength];
                for (int coefficientIndex = 0; coefficientIndex < firNode.CoefficientLength; coefficientIndex++)
                {
                    coefficientValues[coefficientIndex] = firNode.Coefficients[coefficientIndex];
                }

                var arrayConstant = BehavioralSimulationUtilities.CreateArrayConstant(diagram, firNode, PFTypes.Double,
                    (uint)firNode.CoefficientLength, coefficientValues);
                arrayConstant.OutputTerminal.ConnectTerminals(coefficients);
                
                // If the desired output is fixed-point, convert it using the overflow and quantization modes of the output.
                if (outputEnumerator.Current.DataType.IsAnyFixedPoint())
                {
                    // Overflow and quantization modes come from the first output terminal and the
                    // target type from firNode.OutputType, so every port is converted with those
                    // same settings.
                    var overrideOverflowMode = firNode.OutputTerminals.First().GetOverflowMode();
                    var overrideQuantizationMode = firNode.OutputTerminals.First().GetQuantizationMode();

                    var toFixedPointNode = ToFixedPointPrimitive.Create(diagram);
                    toFixedPointNode.ValueOutTerminal.Override(firNode.OutputType, overrideOverflowMode,
                        overrideQuantizationMode);
                    dataOut.ConnectTerminals(toFixedPointNode.ValueInTerminal);
                    dataOut = toFixedPointNode.ValueOutTerminal;
                }

                // If the desired output is single precision floating-point, 
                // we cannot connect double precision output directly to it.
                if (outputEnumerator.Current.DataType.IsSingle())
                {
                    var toSinglePrecision = ToSinglePrecisionFloatPrimitive.Create(diagram);
                    dataOut.ConnectTerminals(toSinglePrecision.NumberTerminal);
                    dataOut = toSinglePrecision.SinglePrecisionFloatTerminal;
                }
                
                // As in the native route, a port producing one element per firing gets a scalar
                // through an ArrayIndex at constant index 0 instead of a one-element array.
                if (outputEnumerator.Current.GetElementsPerFiring() == 1)
                {
                    var firNodePerformanceFactory = ArrayIndexNode.Create(diagram, 1, 1);
                    dataOut.ConnectTerminals(firNodePerformanceFactory.ArrayInTerminal);
                    diagram.CreateAndConnectConstant((byte)0, PFTypes.UInt8, firNodePerformanceFactory.GetIndexTerminal(0, 0));
                    dataOut = firNodePerformanceFactory.GetElementOutTerminal(0);
                }
                // The selected output terminal is moved onto the end of the chain, so downstream
                // wires now read from the template call's converted output.
                outputEnumerator.Current.ReplaceOutputTerminal(dataOut);
            }

            // Delete original node from graph
            firNode.RemoveFromGraphWithUnwire();
            return true;
        }

        /// <summary>
        /// The node must have at least as many output terminals as input terminals, because output
        /// N is taken for input N.
        /// </summary>
        private static void TransformFIR(FirNode firNode)
        {
            Diagram diagram = firNode.ParentDiagram;
            // One native call and one conversion chain are built per input port.
            uint inputLength = (uint)firNode.InputTerminals.Count();
            for (int iPort = 0; iPort < inputLength; iPort++)
            {
                ValriTor portInType = firNode.InputTerminals.ElementAt(iPort).DataType;
                ValriTor portOutType = firNode.OutputTerminals.ElementAt(iPort).DataType;
                // Both sides of the port are checked before any node is created, so a failing port
                // throws before its own subgraph is built; ports handled earlier in the loop have
                // already been rewired.
                if (!IsSupportedType(portInType) || !IsSupportedType(portOutType))
                {
                    throw new SimulationException("CoreGenFIR: Unsupported Data Type - Expected: Real float or FXP" +
                        "; Actual input: " + portInType + "; Actual output: " + portOutType);
                }

                Terminal nativeMethodCallDataInTerminal;
                Terminal nativeCallDataOutNewCoef;
                // Returns the call's array data input and the output side of its output-data
                // argument, which become the ends of the input and output chains.
                CreateNativeMethodCall(diagram, firNode, out nativeMethodCallDataInTerminal, out nativeCallDataOutNewCoef);
                
                // dataIn expects an array. If we have a constant number type (uint32, etc.) connected to our FIR,
                // we need to wrap that single value in an array before connecting.
                Terminal nativeMethodCallDataIn;
                // The wrap decision always reads the first input terminal's tokens per firing,
                // whichever port is being built.
                if (firNode.InputTerminals.ElementAt(0).GetTokensPerFiring() == 1)
                {
                    BuildArrayNode buildArrayNode = BuildArrayNode.Create(diagram, 1, false);
                    buildArrayNode.ArrayOutTerminal.ConnectTerminals(nativeMethodCallDataInTerminal);
                    nativeMethodCallDataIn = buildArrayNode.GetElementInTerminal(0);
                }
                else
                {
                    // Each step below connects a new node's output to the current head of the
                    // chain and then makes that node's input the new head, so the chain grows back
                    // toward the node input.
                    nativeMethodCallDataIn = nativeMethodCallDataInTerminal;
                }

                // If the method call expects floating-point types for the DataIn terminal,
                // the node input data needs to be converted
                if (portInType.IsAnyRealFixedPoint() || portInType.IsSingle())
                {
                    // Fixed-point or single inputs get an extra double conversion here, placed
                    // just before the array wrap in data-flow order.
                    var toDoublePrecision = diagram.CreateNode<ToDoublePrecisionFloatPrimitive>(firNode, null, ToDoublePrecisionFloatPrimitive.Create);
                    toDoublePrecision.DoublePrecisionFloatTerminal.ConnectTerminals(nativeMethodCallDataIn);
                    nativeMethodCallDataIn = toDoublePrecision.NumberTerminal;
                }

                // Fixed-point input is reinterpreted from its full word-length representation
                if (portInType.IsAnyRealFixedPoint())
                {
                    // The target type has the input's signedness and both word-length arguments
                    // set to its bit size, so the reinterpretation below keeps every bit of the
                    // input word.
                    ValriTor inFullPrecisionType = PFTypes.Factory.MakeFixedPointSpecifyWordLength(
                        firNode.InputTypeXilinxLevel.IsSigned(), (uint)firNode.InputTypeXilinxLevel.GetSizeOfTypeInBits(), (int)firNode.InputTypeXilinxLevel.GetSizeOfTypeInBits());
                    // The Constant only supplies the type through the TypeTerminal; its default
                    // value is never used as data.
                    var reinterpretNumberTo64 = ReinterpretNumber.Create(diagram);
                    var outReInt64 = Constant.Create(diagram, inFullPrecisionType.CreateDefaultValue(), inFullPrecisionType);
                    reinterpretNumberTo64.ValueOutTerminal.ConnectTerminals(nativeMethodCallDataIn);
                    outReInt64.OutputTerminal.ConnectTerminals(reinterpretNumberTo64.TypeTerminal);

                    // Replace the actual input terminal with the Dfir subgraph operations
                    nativeMethodCallDataIn = diagram.CreateAndConnectToFixedPointPrimitive(reinterpretNumberTo64.ValueInTerminal, portInType);
                }
                else
                {
                    // scale by the number of fractional bits
                    Constant consumptionFactorConstant = Constant.Create(diagram,
                        firNode.InputTypeXilinxLevel.GetNumberOfFractionalBits(), PFTypes.Int16);
                    // The head is connected to the scaler's x·2^n output and n is the number of
                    // fractional bits, so a value of 1.5 with 3 fractional bits reaches the call
                    // as 12.
                    var scaleByConsumption = ScaleByPowerOf2Primitive.Create(diagram);
                    scaleByConsumption.XTimesTwoToTheNTerminal.ConnectTerminals(nativeMethodCallDataIn);
                    consumptionFactorConstant.OutputTerminal.ConnectTerminals(scaleByConsumption.NTerminal);
                    nativeMethodCallDataIn = scaleByConsumption.XTerminal;

                    // The double conversion comes before the scaling in data-flow order, so the
                    // scaling is applied to a double value.
                    var toDoublePrecisionIn = diagram.CreateNode<ToDoublePrecisionFloatPrimitive>(firNode, null, ToDoublePrecisionFloatPrimitive.Create);
                    toDoublePrecisionIn.DoublePrecisionFloatTerminal.ConnectTerminals(nativeMethodCallDataIn);
                    nativeMethodCallDataIn = toDoublePrecisionIn.NumberTerminal;
                }

                // Replace the input terminal with the Dfir subgraph operations
                firNode.InputTerminals.ElementAt(iPort).ReplaceInputTerminal(nativeMethodCallDataIn);
                
                // Convert the native method call output to the type of the node output
                Terminal currentNodeOutputTerminal = firNode.OutputTerminals.ElementAt(iPort);
                // On the fixed-point output route the call's UInt64 data is turned back into the
                // port's type in steps: an optional signed reinterpretation, saturating and
                // rounding conversion, reinterpretation as FullPrecisionOutputType, then the
                // port's own conversion.
                if (!UseFloatingPointImplementation(firNode))
                {
                    // For signed inputs the UInt64 output bits are reinterpreted as Int64, so
                    // negative results keep their sign in the conversion that follows.
                    if (firNode.InputType.IsSigned())
                    {
                        var reinterpretForAbs = ReinterpretNumber.Create(diagram);
                        Constant inConstantType = Constant.Create(diagram,
                            PFTypes.Int64.CreateDefaultValue(), PFTypes.Int64);

                        nativeCallDataOutNewCoef.ConnectTerminals(reinterpretForAbs.ValueInTerminal);
                        inConstantType.OutputTerminal.ConnectTerminals(reinterpretForAbs.TypeTerminal);

                        nativeCallDataOutNewCoef = reinterpretForAbs.ValueOutTerminal;
                    }

                    // The intermediate type takes the input's signedness and
                    // FullPrecisionOutputType's bit size, and values outside it saturate and are
                    // rounded.
                    var bitShiftInt64 = diagram.CreateNode<ToFixedPointPrimitive>(firNode, null, ToFixedPointPrimitive.Create);
                    var nType = PFTypes.Factory.MakeFixedPoint(firNode.InputType.IsSigned(),
                        firNode.FullPrecisionOutputType.GetSizeOfTypeInBits(),
                        (short)0);
                    bitShiftInt64.ValueOutTerminal.Override(nType,
                        overflowMode: OverflowMode.Saturate,
                        quantizationMode: QuantizationMode.Round);
                    nativeCallDataOutNewCoef.ConnectTerminals(bitShiftInt64.ValueInTerminal);

                    // Reinterpret the result as the full precision output type
                    var reinterpretNumberToFullPrecision = ReinterpretNumber.Create(diagram);
                    // This Constant, like the earlier type constants, only supplies the
                    // reinterpretation's target type.
                    Constant inConstantTypeOutputFullPrecisionType = Constant.Create(diagram,
                        firNode.FullPrecisionOutputType.CreateDefaultValue(), firNode.FullPrecisionOutputType);
                    bitShiftInt64.ValueOutTerminal.ConnectTerminals(reinterpretNumberToFullPrecision.ValueInTerminal);
                    inConstantTypeOutputFullPrecisionType.OutputTerminal.ConnectTerminals(reinterpretNumberToFullPrecision.TypeTerminal);

                    var toFixedPoint = diagram.CreateNode<ToFixedPointPrimitive>(firNode,
                        null, ToFixedPointPrimitive.Create);
                    // The final conversion uses the output terminal's own type, overflow mode and
                    // quantization mode, so port-level settings are applied last.
                    var primitiveOverflowMode = currentNodeOutputTerminal.GetOverflowMode();
                    var primitiveQuantizationMode = currentNodeOutputTerminal.GetQuantizationMode();
                    toFixedPoint.ValueOutTerminal.Override(currentNodeOutputTerminal.DataType,
                        primitiveOverflowMode, primitiveQuantizationMode);
                    reinterpretNumberToFullPrecision.ValueOutTerminal.ConnectTerminals(toFixedPoint.ValueInTerminal);

                    nativeCallDataOutNewCoef = toFixedPoint.ValueOutTerminal;
                }
                else
                {
                    // scale back by the number of fractional bits
                    Constant productionFactorConstant = Constant.Create(diagram, (short)-firNode.InputTypeXilinxLevel.GetNumberOfFractionalBits(), PFTypes.Int16);
                    // The call's output is connected to the scaler's x input with n set to minus
                    // the fractional bits, which undoes the input scaling: 12 with 3 fractional
                    // bits becomes 1.5.
                    var scaleByProduction = ScaleByPowerOf2Primitive.Create(diagram);
                    nativeCallDataOutNewCoef.ConnectTerminals(scaleByProduction.XTerminal);
                    productionFactorConstant.OutputTerminal.ConnectTerminals(scaleByProduction.NTerminal);
                    nativeCallDataOutNewCoef = scaleByProduction.XTimesTwoToTheNTerminal;

                    if (portOutType.IsAnyFixedPoint())
                    {
                        var toFixedPoint = diagram.CreateNode<ToFixedPointPrimitive>(firNode, null, ToFixedPointPrimitive.Create);
                        var overflowMode = currentNodeOutputTerminal.GetOverflowMode();
                        var quantizationMode = currentNodeOutputTerminal.GetQuantizationMode();
                        toFixedPoint.ValueOutTerminal
                            .Override(portOutType, overflowMode, quantizationMode);
                        nativeCallDataOutNewCoef.ConnectTerminals(toFixedPoint.ValueInTerminal);
                        nativeCallDataOutNewCoef = toFixedPoint.ValueOutTerminal;
                    }
                }

                // For scalar datatypes (not array or cluster of arrays/scalar) in simulation if the DSP Core Token Count 
                // is 1 we generate array index node to get the value at that entire array index. This is done because 
                // the simulation will return 1xn array of doubles, and will produce an error when this value is written 
                // to a scalar fronpanel control. If we have one element, we want the scalar value of that element.
                if (currentNodeOutputTerminal.GetElementsPerFiring() == 1)
                {
                    // The element is read at constant index 0, so for one element per firing the
                    // output carries the first element of the call's output array.
                    var firNodePerformanceFactory = ArrayIndexNode.Create(diagram, 1, 1);
                    nativeCallDataOutNewCoef.ConnectTerminals(firNodePerformanceFactory.ArrayInTerminal);
                    diagram.CreateAndConnectConstant((byte)0, PFTypes.UInt8, firNodePerformanceFactory.GetIndexTerminal(0, 0));
                    nativeCallDataOutNewCoef = firNodePerformanceFactory.GetElementOutTerminal(0);
                }

                // Replace the output terminal with the Dfir subgraph operations
                currentNodeOutputTerminal.ReplaceOutputTerminal(nativeCallDataOutNewCoef);
            }

            // Delete original node from graph
            firNode.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// Each call creates its own native method call, instance identifier, configuration
        /// constant, output buffer and status check, so ports never share native state.
        /// </summary>
        private static void CreateNativeMethodCall(Diagram diagram, FirNode firNode,
            out Terminal dataInTerminal, out Terminal dataOutTerminal)
        {
            var typeInput = PFTypes.Double;
            // When called from TransformFIR, which only receives nodes failing
            // UseFloatingPointImplementation, this picks a UInt64 output array and the
            // CoreGenFIRFixedPoint entry point.
            var typeOutput = UseFloatingPointImplementation(firNode) ? PFTypes.Double : PFTypes.UInt64;
            string methodInternalName = UseFloatingPointImplementation(firNode) ? "CoreGenFIRDouble" :
                "CoreGenFIRFixedPoint";

            // The native type is built as a Cdecl call returning Int32 with four parameters in
            // order: instance identifier, configuration, input data and output data; the terminal
            // indices used below rely on that order.
            var nativeMethodFactory = new NativeMethodTypeBuilder(
                SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls, methodInternalName,
                CallingConvention.Cdecl)
            {
                ReturnType = PFTypes.Int32
            };
            nativeMethodFactory.AddParameter(PFTypes.UInt32, "Instance Identifier");
            nativeMethodFactory.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, "Configuration");
            nativeMethodFactory.AddParameter(typeInput.MakeArray(), "Input Data");
            nativeMethodFactory.AddParameter(typeOutput.MakeArray(), "Output Data");
            ValriTor nativeMethodDataType = nativeMethodFactory.CreateNativeMethodType();

            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, nativeMethodDataType,
                NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(NativeMethodType.GetExtendedQualifiedName(nativeMethodDataType)));
            methodCall.SetSourceModelId(firNode);
            IList<TerminalInfo> terminals = methodCall.GetTerminals();

            // The output buffer length is the first output terminal's tokens per firing, for every
            // port.
            var numberOfElementsOnMethodCallOut =
                firNode.OutputTerminals.ElementAt(0).GetTokensPerFiring();
            // create or connect the other inputs to the node
            var dataOutArrayConstant = BehavioralSimulationUtilities.CreateArrayConstant(diagram, firNode,
                typeOutput, numberOfElementsOnMethodCallOut);

            // Terminal 0 receives the instance identifier and terminal 1 the node's configuration,
            // typed from the configuration value itself.
            BehavioralSimulationUtilities.CreateCoreGenInstanceIdentifier(terminals[0].Input);

            // Create config constant
            diagram.CreateAndConnectConstant(firNode.Configuration,
                DataExtensions.GetValriTor(firNode.Configuration), terminals[1].Input);

            // The pre-sized constant is wired into the output-data argument, whose output side is
            // handed back as dataOutTerminal.
            dataOutArrayConstant.OutputTerminal.ConnectTerminals(terminals[3].Input);
            var returnValueTerminal = methodCall.GetReturnValueTerminal();

            // The Int32 return value is passed to a status check that refers to
            // CoreGenFIRGetStatusMessage and to the FIR node.
            diagram.CreateStatusCheck(firNode, "CoreGenFIRGetStatusMessage", returnValueTerminal, true);

            // Only the input side of the data argument and the output side of the output-data
            // argument leave this method; the caller builds both conversion chains from them.
            dataInTerminal = terminals[2].Input;
            dataOutTerminal = terminals[3].Output;
        }
    }
}
