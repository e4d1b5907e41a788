/*
 * Provides the shared type propagation and dataflow decomposition for two-input waveform
 * primitives, whose subclasses supply only the operation through ScriptPrimitiveCode and a Name.
 * Type propagation inspects the x and y terminal types, sets the output type, and records in
 * _decompositionScriptingType which input combination it saw. DecomposeAsync runs after semantic
 * analysis and reads that field to choose how to script the replacement code. The replacement is a
 * Boolean case structure selected by the status of error in: the true case passes the error
 * through and the false case holds the operation. Array inputs are handled by nesting one
 * auto-indexing for loop per rank around the per-element code, and when the output terminal is
 * unwired only pass-through wires are scripted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Dfir
{
    // Base class for binary waveform operation primitives.
    public abstract class WaveformBinaryNode : PluginNode
    {
        /// <summary>
        /// The identifier (default name) of the output terminal.
        /// </summary>
        private readonly string _outputTerminalIdentifier;

        /// <summary>
        /// Records which input combination type propagation found; DecomposeAsync maps the five
        /// NDArray-related values onto two loop-wrapped scripting paths and the two scalar values
        /// onto direct scripting.
        /// </summary>
        private enum ScriptingType
        {
            WaveformAndWaveform,
            WaveformAndNumeric,
            NDArrayOfNumericAndWaveform,
            NDArrayOfWaveformAndNumeric,
            NDArrayOfWaveformAndWaveform,
            NDArrayOfWaveformAndNDArrayOfNumeric,
            NDArrayOfWaveformAndNDArrayOfWaveform
        }

        /// <summary>
        /// Bundles the x, y and output terminals handed between the scripting helpers; depending on
        /// the caller they are the false-case tunnel terminals of the error case structure or the
        /// innermost loop tunnel terminals from CreateForLoopStructure.
        /// </summary>
        private struct BinaryOperationTerminals
        {
            public Terminal XTerminal;
            public Terminal YTerminal;
            public Terminal OutputTerminal;
        }

        /// <summary>
        /// Written only by DoTypePropagationAsync and read by DecomposeAsync, so type propagation
        /// must run first. Branches that return early, and the final fallback branch, leave
        /// whatever value the field already held, which starts as WaveformAndWaveform.
        /// </summary>
        private ScriptingType _decompositionScriptingType = ScriptingType.WaveformAndWaveform;

        /// <summary>
        /// Operation name placed in the -1802 error message built by ScriptWaveformAndWaveformCode.
        /// </summary>
        protected abstract string Name { get; }

        /// <summary>
        /// Implemented by each subclass to script the actual operation. Callers pass the unbundled
        /// Y sample arrays, or a raw numeric terminal, as operands and the Y write item of the
        /// output bundle node as the result, so the implementation works on sample data rather than
        /// whole waveforms.
        /// </summary>
        protected abstract void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal outputTerminal); 

        /// <summary>
        /// Array order fixes the indices the terminal properties use: output 0, x 1, y 2, error in
        /// 3, error out 4. The names "x", "y", "error in" and "error out" must match the
        /// identifiers passed to AssociateTerminalByIdentifier during decomposition, and
        /// outputTerminalIdentifier must match the one given to the constructor.
        /// </summary>
        protected static void InitializeTerminalData(string outputTerminalIdentifier, out IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData) 
        {
            terminalData = new[]
            {
                new CommonPluginNodeTerminalInfo() { Name = outputTerminalIdentifier, Direction = Direction.Output, DataType = SolvaNia.DoubleAnalogWaveform },
                new CommonPluginNodeTerminalInfo() { Name = "x", Direction = Direction.Input, DataType = SolvaNia.DoubleAnalogWaveform },
                new CommonPluginNodeTerminalInfo() { Name = "y", Direction = Direction.Input, DataType = SolvaNia.DoubleAnalogWaveform },
                new CommonPluginNodeTerminalInfo() { Name = "error in", Direction = Direction.Input, DataType = SolvaNia.Error },
                new CommonPluginNodeTerminalInfo() { Name = "error out", Direction = Direction.Output, DataType = SolvaNia.Error }
            };
        }

        /// <summary>
        /// Keeps the output identifier so decomposition can associate the new output tunnel with
        /// this node's output.
        /// </summary>
        protected WaveformBinaryNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminals, string outputTerminalIdentifier) : base(diagram, terminals)
        {
            _outputTerminalIdentifier = outputTerminalIdentifier;
        }

        /// <summary>
        /// Copy constructor; the output identifier is supplied again by the caller rather than read
        /// from nodeToCopy.
        /// </summary>
        protected WaveformBinaryNode(Diagram newParentDiagram, PluginNode nodeToCopy, NodeCopyInfo copyInfo, string outputTerminalIdentifier) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _outputTerminalIdentifier = outputTerminalIdentifier;
        }

        // Output terminal. Can also be accessed with Terminals[0].
        public Terminal OutputTerminal 
        {
            get { return Terminals[0]; }
        }

        // Y(second input) terminal. Can also be accessed with Terminals[2].
        public Terminal YTerminal 
        {
            get { return Terminals[2]; }
        }

        // X(first input) terminal. Can also be accessed with Terminals[1].
        public Terminal XTerminal 
        {
            get { return Terminals[1]; }
        }

        // The Error input is used to dynamically choose a dataflow override
        // based on the wired status of the input.
        public Terminal ErrorInTerminal
        {
            // Index 3 matches the "error in" entry in InitializeTerminalData.
            get { return Terminals[3]; }
        }

        // The error output terminal. Can also be accessed with Terminals[4].
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[4]; }
        }

        // We want to decompose this node in dataflow so that we can use 
        // its dynamic override, which is choosen by checking the input error terminal's wired status.
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposing after semantic analysis means type propagation has already fixed the
            // terminal types and _decompositionScriptingType that DecomposeAsync depends on.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// Branches are tested in order and the first match wins; every exit forces y to Int16 for
        /// WaveformScaleByPowerOf2Node after the output type is chosen. For example, with x unwired
        /// and y a scalar waveform, x becomes Double, the first three branches fail, the
        /// scalar-waveform branch matches with y as the waveform input, and the scripting type
        /// becomes WaveformAndNumeric.
        /// </summary>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Connection state is read before PullInputTypes so the Double defaults below apply
            // only to inputs that have no wire.
            bool isXTerminalConnected = XTerminal.TestRequiredTerminalConnected();
            bool isYTerminalConnected = YTerminal.TestRequiredTerminalConnected();

            // pull the types from the input nodes
            this.PullInputTypes();

            // Working result type; each falling-through branch replaces it before it is copied to
            // the output at the end.
            var analogWaveformTypeDouble = SolvaNia.Double;

            // set the output to be the right type in case we fail before we do
            OutputTerminal.DataType = SolvaNia.Double;

            ErrorInTerminal.DataType = SolvaNia.Error;

            ErrorOutTerminal.DataType = SolvaNia.Error;

            // if the Y is not wired.
            if (!isYTerminalConnected)
            {
                YTerminal.DataType = SolvaNia.Double;
            }

            // if the X is not wired.
            if (!isXTerminalConnected)
            {
                XTerminal.DataType = SolvaNia.Double;
            }

            // Element types let the first two branches treat a scalar and an array of the same
            // element alike.
            var xInputType = XTerminal.DataType.GetElementTypeIfArray();
            var yInputType = YTerminal.DataType.GetElementTypeIfArray();

            // Matches when y's element is a waveform and x's element is neither numeric nor a
            // waveform, or is fixed-point. A fixed-point x gives y and the output x's whole type;
            // an array y gives x the waveform element type and the output y's array type;
            // otherwise x becomes Double and the output is y widened with a double waveform. This
            // path returns without setting _decompositionScriptingType.
            if (yInputType.IsAnalogWaveform() &&
                (!xInputType.IsNumeric() && !xInputType.IsAnalogWaveform() || xInputType.IsAnyFixedPoint()))
            {
                if (xInputType.IsAnyFixedPoint())
                {
                    YTerminal.DataType = XTerminal.DataType;
                    analogWaveformTypeDouble = XTerminal.DataType;
                }
                else if (YTerminal.DataType.IsArray())
                {
                    XTerminal.DataType = yInputType;
                    analogWaveformTypeDouble = YTerminal.DataType;
                }
                else
                {
                    XTerminal.DataType = SolvaNia.Double;
                    analogWaveformTypeDouble = WidenVisitor.Widen(YTerminal.DataType, SolvaNia.DoubleAnalogWaveform);
                }

                OutputTerminal.DataType = analogWaveformTypeDouble;
                // The Int16 override comes after the output type is set, so it changes y only and
                // not the output taken from the inputs.
                if (this is WaveformScaleByPowerOf2Node)
                {
                    YTerminal.DataType = SolvaNia.Int16;
                }
                return AsyncHelpers.CompletedTask;
            }

            // Mirror of the branch above for a waveform x, with no separate fixed-point case: an
            // array x gives y its waveform element type and the output x's array type, while a
            // scalar x flags a type conflict on y, resets y to Double and widens x with a double
            // waveform for the output. It also returns without touching
            // _decompositionScriptingType.
            if (xInputType.IsAnalogWaveform() &&
                (!yInputType.IsNumeric() && !yInputType.IsAnalogWaveform() || yInputType.IsAnyFixedPoint()))
            {
                if (XTerminal.DataType.IsArray())
                {
                    YTerminal.DataType = xInputType;
                    analogWaveformTypeDouble = XTerminal.DataType;
                }
                else
                {
                    DfirMessageHelper.SetDfirMessage(YTerminal,
                        TerminalUserMessages.CreateTypeConflictMessage(YTerminal.DataType, SolvaNia.Double));
                    YTerminal.DataType = SolvaNia.Double;
                    analogWaveformTypeDouble = WidenVisitor.Widen(XTerminal.DataType,
                        SolvaNia.DoubleAnalogWaveform);
                }

                OutputTerminal.DataType = analogWaveformTypeDouble;
                if (this is WaveformScaleByPowerOf2Node)
                {
                    YTerminal.DataType = SolvaNia.Int16;
                }
                return AsyncHelpers.CompletedTask;
            }

            // This means we have an NDArray of Analog Waveforms.
            if (XTerminal.DataType.IsArray() &&
                XTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform() &&
                YTerminal.DataType.IsArray() &&
                YTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform())
            {
                // With differing ranks, for example a 1D and a 2D waveform array, y and the output
                // take x's type and propagation ends without a scripting type. With equal ranks
                // the output is the widened array type and both inputs are looped element by
                // element.
                if (XTerminal.DataType.GetRank() != YTerminal.DataType.GetRank())
                {
                    YTerminal.DataType = XTerminal.DataType;
                    OutputTerminal.DataType = XTerminal.DataType;
                    if (this is WaveformScaleByPowerOf2Node)
                    {
                        YTerminal.DataType = SolvaNia.Int16;
                    }
                    return AsyncHelpers.CompletedTask;
                }

                analogWaveformTypeDouble = WidenVisitor.Widen(XTerminal.DataType, YTerminal.DataType);
                _decompositionScriptingType = ScriptingType.NDArrayOfWaveformAndNDArrayOfWaveform;
            }
            else if ((XTerminal.DataType.IsArray() && XTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform()) ||
                        (YTerminal.DataType.IsArray() && YTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform()))
            {
                // Exactly one input is an array of waveforms here, since the branch above takes
                // the case of both. nDArrayInput is that array and otherInput the remaining input,
                // whose element type (for an array), sample type (for a waveform) or plain type is
                // widened with the array's waveform sample type.
                var nDArrayInput = (XTerminal.DataType.IsArray() && XTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform()) ? XTerminal : YTerminal;
                var otherInput = (XTerminal.DataType.IsArray() && XTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform()) ? YTerminal : XTerminal;
                var otherType = otherInput.DataType.IsArray() ? otherInput.DataType.GetElementType()
                    : otherInput.DataType.IsAnalogWaveform() ? otherInput.DataType.GetAnalogWaveformSampleType() : otherInput.DataType;
                var widenedSampleType = WidenVisitor.Widen(nDArrayInput.DataType.GetElementType().GetAnalogWaveformSampleType(), otherType);

                // An array otherInput cannot have waveform elements, since that case matched the
                // branch above, so it is scripted as a numeric array.
                if (otherInput.DataType.IsArray())
                {
                    // On a rank mismatch y is set to x's waveform element type when x is the
                    // waveform array, or to x's whole type otherwise; the output takes x's type
                    // and propagation stops without a scripting type.
                    if (otherInput.DataType.GetRank() != nDArrayInput.DataType.GetRank())
                    {
                        YTerminal.DataType = XTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform() ? xInputType : XTerminal.DataType;
                        OutputTerminal.DataType = XTerminal.DataType;
                        if (this is WaveformScaleByPowerOf2Node)
                        {
                            YTerminal.DataType = SolvaNia.Int16;
                        }
                        return AsyncHelpers.CompletedTask;
                    }

                    _decompositionScriptingType = ScriptingType.NDArrayOfWaveformAndNDArrayOfNumeric;
                }
                else if (otherInput.DataType.IsAnalogWaveform())
                {
                    widenedSampleType = WidenVisitor.Widen(widenedSampleType, otherInput.DataType.GetAnalogWaveformSampleType());
                    _decompositionScriptingType = ScriptingType.NDArrayOfWaveformAndWaveform;
                }
                else
                {
                    _decompositionScriptingType = ScriptingType.NDArrayOfWaveformAndNumeric;
                }

                // The output is an array of waveforms of the widened sample type with the waveform
                // array's rank; a 2D waveform array with a scalar number gives a 2D waveform
                // array.
                analogWaveformTypeDouble = widenedSampleType.GetAnalogWaveformFromSample().MakeArray(nDArrayInput.DataType.GetRank());
            }
            else if ((XTerminal.DataType.IsArray() && xInputType.IsNumeric() && YTerminal.DataType.IsAnalogWaveform()) || (YTerminal.DataType.IsArray() && yInputType.IsNumeric() && XTerminal.DataType.IsAnalogWaveform()))        
            {
                // One input is an array of numerics and the other a scalar waveform; the array's
                // element type is widened with the waveform's sample type and the output becomes a
                // waveform array of the numeric array's rank.
                var nDArrayInput = XTerminal.DataType.IsArray() ? XTerminal : YTerminal;
                var widenedSampleType = WidenVisitor.Widen((XTerminal.DataType.IsArray() ? YTerminal : XTerminal).DataType.GetAnalogWaveformSampleType(), nDArrayInput.DataType.GetElementType());
                analogWaveformTypeDouble = widenedSampleType.GetAnalogWaveformFromSample().MakeArray(nDArrayInput.DataType.GetRank());
                _decompositionScriptingType = ScriptingType.NDArrayOfNumericAndWaveform;
            }
            else if (XTerminal.DataType.IsAnalogWaveform() || YTerminal.DataType.IsAnalogWaveform())
            {
                // Reached when at least one input is a scalar waveform and no earlier branch
                // matched. When both are waveforms x is taken as the waveform input and the two
                // sample types are widened; otherwise the waveform's sample type is widened with
                // the other input's type.
                var wavInput = XTerminal.DataType.IsAnalogWaveform() ? XTerminal : YTerminal;
                var otherInput = XTerminal.DataType.IsAnalogWaveform() ? YTerminal : XTerminal;
                var widenedSampleType = WidenVisitor.Widen(wavInput.DataType.GetAnalogWaveformSampleType(),otherInput.DataType.IsAnalogWaveform() 
                                        ? otherInput.DataType.GetAnalogWaveformSampleType() : otherInput.DataType);
                analogWaveformTypeDouble = widenedSampleType.GetAnalogWaveformFromSample();
                _decompositionScriptingType = otherInput.DataType.IsAnalogWaveform() ? ScriptingType.WaveformAndWaveform : ScriptingType.WaveformAndNumeric;
            }
            else
            {
                // No input is a waveform or array of waveforms, for example both unwired and
                // defaulted to Double above: both inputs and the output are set to a double
                // waveform, and _decompositionScriptingType keeps its previous value.
                XTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
                YTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
                analogWaveformTypeDouble = SolvaNia.DoubleAnalogWaveform;
            }

            // Same override as on the early-return paths, applied after every branch that falls
            // through.
            if (this is WaveformScaleByPowerOf2Node)
            {
                YTerminal.DataType = SolvaNia.Int16;
            }

            OutputTerminal.DataType = analogWaveformTypeDouble;
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// CreateErrorHandleStructure builds the error case structure and returns its false case,
        /// where the operation goes; the switch then picks a scripting helper from the type
        /// recorded during propagation. Scalar combinations are scripted directly in that case,
        /// while array combinations are first wrapped in nested for loops.
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            Terminal errorInTerminal;
            Terminal errorOutTerminal;
            BinaryOperationTerminals terminals;
            var innerDiagram = CreateErrorHandleStructure(diagram, terminalAssociator, out errorInTerminal, out errorOutTerminal, out terminals);

            // we want to create a dynamic override of the decomposition, in case OutputTerminal is not connected we should not have any compile errors.
            // if the output is not wired then we should see the error in error out terminal.
            // check if the output terminal is wired or not. If not we have to script two wire statement for:
            // error in to error out and x to output
            if (!OutputTerminal.IsConnected)
            {
                // Only the false-case tunnel terminals are used, so innerDiagram receives no
                // nodes; x passes through to the output tunnel.
                ScriptIgnoreCode(errorInTerminal, errorOutTerminal, terminals);
            }
            else
            {
                // The looped element code is chosen by what remains per element: waveform with
                // number goes to the numeric path, waveform with waveform to the waveform path.
                switch (_decompositionScriptingType)
                {
                    case ScriptingType.WaveformAndWaveform:
                        ScriptWaveformAndWaveformCode(innerDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, terminals);
                        break;
                    case ScriptingType.WaveformAndNumeric:
                        ScriptWaveformAndNumericCode(innerDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, terminals);
                        break;
                    case ScriptingType.NDArrayOfNumericAndWaveform:
                    case ScriptingType.NDArrayOfWaveformAndNumeric:
                    case ScriptingType.NDArrayOfWaveformAndNDArrayOfNumeric:
                        ScriptWaveformAndNumericCodeForNDArrayInput(innerDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, terminals);
                        break;
                    case ScriptingType.NDArrayOfWaveformAndWaveform:
                    case ScriptingType.NDArrayOfWaveformAndNDArrayOfWaveform:
                        ScriptWaveformAndWaveformCodeForNDArrayInput(innerDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, terminals);
                        break;
                }
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Creates a case structure with two diagrams and a Boolean selector, taking Diagrams[0] as
        /// the true case and Diagrams[1] as the false case and binding the single-value ranges true
        /// and false to their indices.
        /// </summary>
        private static CaseStructure CreateBooleanCaseStructure(Diagram diagram, out Diagram trueDiagram, out Diagram falseDiagram)
        {
            var boolCaseStruct = CaseStructure.Create(diagram);
            boolCaseStruct.CreateDiagram();
            trueDiagram = boolCaseStruct.Diagrams[0];
            falseDiagram = boolCaseStruct.Diagrams[1];

            // Configure the case tunnel to case cases based on boolean value.
            boolCaseStruct.Selector.SetDataType(SolvaNia.Boolean);
            boolCaseStruct.Selector.CreateRange(trueDiagram.Index, DataRange.CreateSingleValueRange((IComparable)true));
            boolCaseStruct.Selector.CreateRange(falseDiagram.Index, DataRange.CreateSingleValueRange((IComparable)false));
            return boolCaseStruct;
        }

        /// <summary>
        /// Nests one for loop per array rank, taking the larger rank when both inputs are arrays,
        /// so the innermost diagram sees single elements. Array inputs use auto-indexing tunnels,
        /// scalar inputs last-value tunnels that carry the same value down every level, and each
        /// output tunnel auto-indexes to rebuild the array. For a 2D waveform array and a scalar
        /// number, loopCount is 2: the outer loop walks rows, the inner loop walks elements, and
        /// the scalar passes through both. Returns the innermost loop diagram and its inner tunnel
        /// terminals.
        /// </summary>
        private static Diagram CreateForLoopStructure(Diagram diagram, BinaryOperationTerminals outerTerminals, out BinaryOperationTerminals innerTerminals)
        {
            // Tunnels of the loop made in the previous pass; they stay null until the first loop
            // exists, which is how the first pass is told apart.
            Tunnel previousXInputTunnel = null;
            Tunnel previousYInputTunnel = null;
            Tunnel previousOutputTunnel = null;

            ForLoop forLoop = null;

            int loopCount = Math.Max(outerTerminals.XTerminal.DataType.IsArray() ? outerTerminals.XTerminal.DataType.GetRank(): 0,
                                     outerTerminals.YTerminal.DataType.IsArray() ? outerTerminals.YTerminal.DataType.GetRank(): 0);

            var xInputMode = outerTerminals.XTerminal.DataType.IsArray() ? TunnelMode.AutoIndexing : TunnelMode.LastValue;
            var yInputMode = outerTerminals.YTerminal.DataType.IsArray() ? TunnelMode.AutoIndexing : TunnelMode.LastValue;

            for (int loopIndex = 0; loopIndex < loopCount; loopIndex++)
            {
                // Create a new for loop
                forLoop = ForLoop.Create(diagram);

                // Create input tunnels
                var xInputTunnel = forLoop.CreateTunnel(Direction.Input, xInputMode, SolvaNia.DoubleAnalogWaveformArray1D, SolvaNia.DoubleAnalogWaveform);
                var yInputTunnel = forLoop.CreateTunnel(Direction.Input, yInputMode, SolvaNia.DoubleAnalogWaveformArray1D, SolvaNia.DoubleAnalogWaveform);

                // Create output tunnel
                var outputTunnel = forLoop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, SolvaNia.DoubleAnalogWaveform, SolvaNia.DoubleAnalogWaveformArray1D);

                // Wire the inner terminals up
                // If this is not the first iteration, Wire this loop to previous loop.
                if (previousXInputTunnel != null && previousYInputTunnel != null && previousOutputTunnel != null)
                {
                    // Nested level: the outer side of each new tunnel connects to the inner side
                    // of the matching tunnel in the enclosing loop, and the output flows outward
                    // the same way.
                    WiringHelpers.WireTogether(previousXInputTunnel.GetInnerTerminal(), xInputTunnel.GetOuterTerminal(), SourceModelIdSource.InheritSourceModelIds);
                    WiringHelpers.WireTogether(previousYInputTunnel.GetInnerTerminal(), yInputTunnel.GetOuterTerminal(), SourceModelIdSource.InheritSourceModelIds);
                    WiringHelpers.WireTogether(outputTunnel.GetOuterTerminal(), previousOutputTunnel.GetInnerTerminal(), SourceModelIdSource.InheritSourceModelIds);
                }
                else // This is the first iteration of the loop, make sure there are outer wires for the first iteration.
                {
                    Log.Assert(221739389, xInputTunnel != null, "xInputTunnel != null");
                    // The outermost loop connects directly to the terminals passed in.
                    WiringHelpers.WireTogether(outerTerminals.XTerminal, xInputTunnel.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
                    Log.Assert(3933202817, yInputTunnel != null, "yInputTunnel != null");
                    WiringHelpers.WireTogether(outerTerminals.YTerminal, yInputTunnel.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
                    Log.Assert(2293171901, outputTunnel != null, "outputTunnel != null");
                    WiringHelpers.WireTogether(outputTunnel.GetOuterTerminal(), outerTerminals.OutputTerminal, SourceModelIdSource.InheritSourceModelIds);
                }

                previousXInputTunnel = xInputTunnel;
                previousYInputTunnel = yInputTunnel;
                previousOutputTunnel = outputTunnel;

                // The next loop is created inside this one.
                diagram = forLoop.Diagram;
            }

            Log.Assert(3300503388, previousXInputTunnel != null, "previousXInputTunnel != null");
            // Inner terminals of the last, innermost loop are where the element-level code is
            // scripted.
            innerTerminals.XTerminal = previousXInputTunnel.GetInnerTerminal();
            Log.Assert(2431310839, previousYInputTunnel != null, "previousYInputTunnel != null");
            innerTerminals.YTerminal = previousYInputTunnel.GetInnerTerminal();
            Log.Assert(238515537, previousOutputTunnel != null, "previousOutputTunnel != null");
            innerTerminals.OutputTerminal = previousOutputTunnel.GetInnerTerminal();

            return forLoop.Diagram;
        }

        /// <summary>
        /// Builds the case structure that gates the operation on the incoming error status. The
        /// selector is wired to the status read from error in; the true case wires the error
        /// straight through to error out, and the false case is returned for the caller to fill.
        /// The node's x, y, output and error out identifiers are associated with the outer tunnel
        /// terminals so the original wires attach to the structure, and the out parameters return
        /// the false-case inner terminals.
        /// </summary>
        private Diagram CreateErrorHandleStructure(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, out Terminal errorInTerminal, out Terminal errorOutTerminal, out BinaryOperationTerminals innerTerminals)
        {
            Diagram trueDiagram;
            Diagram falseDiagram;
            var boolCaseStruct = CreateBooleanCaseStructure(diagram, out trueDiagram, out falseDiagram);

            // Create case tunnels
            var errorOutTunnel = boolCaseStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, SolvaNia.Error, SolvaNia.Error);
            var errorInTunnel = boolCaseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, SolvaNia.Error, SolvaNia.Error);
            var xTunnel = boolCaseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, XTerminal.DataType, XTerminal.DataType);
            var yTunnel = boolCaseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, YTerminal.DataType, YTerminal.DataType);
            var outputAnalogWaveformTunnel = boolCaseStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, OutputTerminal.DataType, OutputTerminal.DataType);
            // The true case never wires the output, so it yields the default value when an error
            // arrives.
            outputAnalogWaveformTunnel.UseDefaultIfUnwired = true;

            Terminal errorWiringTerminal;

            // We need to wire to the error tunnel 
            if (ErrorInTerminal.IsConnected)
            {
                // With a wired error in, GetErrorStatus associates the node's "error in"
                // identifier with the status node's input.
                errorWiringTerminal = GetErrorStatus(diagram, terminalAssociator, errorInTunnel.GetOuterTerminal());
            }
            else
            {
                // If this terminal is not wired to a upstream Error wire, bundle a new error constant.
                var errorConstant = BundleError(diagram, 0, string.Empty, 0);

                // An unwired error in gets an error constant built with code 0, empty text and
                // severity 0, so the flag argument passed to CreateErrorClusterConstant is false;
                // that cluster feeds both the status read and the error in tunnel.
                errorWiringTerminal = GetErrorStatus(diagram,terminalAssociator, errorInTunnel.GetOuterTerminal(), errorConstant);
            }

            // Status drives the selector: true selects Diagrams[0], the pass-through case.
            WiringHelpers.WireTogether(errorWiringTerminal, boolCaseStruct.Selector.OuterTerminal, SourceModelIdSource.NoSourceModelId);

            // Create connectable terminal for error out upstream terminal
            terminalAssociator.AssociateTerminalByIdentifier("error out", errorOutTunnel.GetOuterTerminal());

            // Error case: error in goes unchanged to error out.
            WiringHelpers.WireTogether(errorInTunnel.GetInnerTerminal(trueDiagram.Index), errorOutTunnel.GetInnerTerminal(trueDiagram.Index), SourceModelIdSource.NoSourceModelId);
            terminalAssociator.AssociateTerminalByIdentifier("x", xTunnel.GetOuterTerminal());
            terminalAssociator.AssociateTerminalByIdentifier("y", yTunnel.GetOuterTerminal());
            terminalAssociator.AssociateTerminalByIdentifier(_outputTerminalIdentifier, outputAnalogWaveformTunnel.GetOuterTerminal());

            // False-case inner terminals are handed back for the scripting helpers.
            errorInTerminal = errorInTunnel.GetInnerTerminal(falseDiagram.Index);
            errorOutTerminal = errorOutTunnel.GetInnerTerminal(falseDiagram.Index);
            innerTerminals.XTerminal = xTunnel.GetInnerTerminal(falseDiagram.Index);
            innerTerminals.YTerminal = yTunnel.GetInnerTerminal(falseDiagram.Index);
            innerTerminals.OutputTerminal = outputAnalogWaveformTunnel.GetInnerTerminal(falseDiagram.Index);
            return falseDiagram;
        }

        /// <summary>
        /// Reads the Boolean "status" field of an error cluster with a property node and returns
        /// that field's terminal. The cluster input is associated with this node's "error in"
        /// identifier when errorIn is null, or wired from errorIn otherwise; the cluster also
        /// leaves through the property node's instance output into errorOutput, so the same error
        /// reaches the case structure's tunnel.
        /// </summary>
        private static Terminal GetErrorStatus(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal errorOutput, Terminal errorIn = null)
        {
            // Unbundle the error to get error status (second item).
            var propertyNode = PropertyNode.Create(diagram, SolvaNia.Error, false);
            // Keeps the instance type as the error type given at creation rather than taking it
            // from the wire.
            propertyNode.PullInstanceTypeFromConnectedTerminal = false;
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, SolvaNia.Boolean, "status");
            var propTerminals = propertyNode.Terminals;
            var status = propTerminals[propertyNode.PropertyItemsTerminalOffset];
           
            if (errorIn == null)
            {
                terminalAssociator.AssociateTerminalByIdentifier("error in", propertyNode.InstanceInTerminal);
            }
            else
            {
                WiringHelpers.WireTogether(errorIn, propertyNode.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);
            }

            WiringHelpers.WireTogether(propertyNode.InstanceOutTerminal, errorOutput, SourceModelIdSource.NoSourceModelId);
            return status;
        }

        /// <summary>
        /// Only severity 1 sets the Boolean argument, so callers pass 0 for the no-error constant
        /// and 1 for the -1802 error.
        /// </summary>
        private static Terminal BundleError(Diagram diagram, int id, string text, int severity)
        {
            return ErrorHelpers.CreateErrorClusterConstant(diagram, severity == 1, id, text);
        }

        /// <summary>
        /// Scripts a waveform-with-waveform operation for scalars or, inside loops, for elements. Y
        /// sample arrays and dt are read from both waveforms, the primitive combines the two Y
        /// arrays, and the result is written as the Y field of x's waveform through a bundle node,
        /// so the other fields come from x. If the two dt values differ, a case structure outputs a
        /// default waveform and a -1802 error instead; that error is merged with error in before
        /// reaching error out.
        /// </summary>
        void ScriptWaveformAndWaveformCode(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal errorInTerminal, Terminal errorOutTerminal, BinaryOperationTerminals terminals)
        {
            // Unbundle Y from the waveform.
            // Unbundle dt from the waveform
            var xPropertyNode = PropertyNode.Create(diagram, XTerminal.DataType.GetElementTypeIfArray(), false);
            xPropertyNode.PullInstanceTypeFromConnectedTerminal = true;
            xPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, XTerminal.DataType.GetElementTypeIfArray().GetAnalogWaveformSampleType().MakeArray(), "Y");
            xPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, SolvaNia.Double, "dt");
            // Unbundle Y from the waveform.
            // Unbundle dt from the waveform
            var yPropertyNode = PropertyNode.Create(diagram, YTerminal.DataType.GetElementTypeIfArray(), false);
            yPropertyNode.PullInstanceTypeFromConnectedTerminal = true;
            yPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, YTerminal.DataType.GetElementTypeIfArray().GetAnalogWaveformSampleType().MakeArray(), "Y");
            yPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, SolvaNia.Double, "dt");
            // Bundle Y to the waveform.
            var newPropertyNode = PropertyNode.Create(diagram, OutputTerminal.DataType.GetElementTypeIfArray(), false);
            // Instance type is set from the output element type instead of being pulled from the
            // wired x waveform.
            newPropertyNode.PullInstanceTypeFromConnectedTerminal = false;
            newPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Write, OutputTerminal.DataType.GetElementTypeIfArray().GetAnalogWaveformSampleType().MakeArray(), "Y");

            // wire x waveform to new waveform bundle node
            WiringHelpers.WireTogether(xPropertyNode.InstanceOutTerminal, newPropertyNode.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);

            // Operands are the two unbundled Y arrays; the result goes to the bundle's Y write
            // item.
            ScriptPrimitiveCode(diagram, xPropertyNode.PropertyItems[0].Terminal, yPropertyNode.PropertyItems[0].Terminal, newPropertyNode.PropertyItems[0].Terminal);
            
            // wire x input to bundle by name node
            WiringHelpers.WireTogether(terminals.XTerminal, xPropertyNode.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);

            // wire y input to bundle by name node
            WiringHelpers.WireTogether(terminals.YTerminal, yPropertyNode.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);

            // True from this comparison means the two sample intervals differ.
            var notEqualPrimitive = IsNotEqualPrimitive.Create(diagram);

            // wire x dt to is equal
            WiringHelpers.WireTogether(xPropertyNode.PropertyItems[1].Terminal, notEqualPrimitive.XTerminal, SourceModelIdSource.NoSourceModelId);

            // wire y dt to is equal
            WiringHelpers.WireTogether(yPropertyNode.PropertyItems[1].Terminal, notEqualPrimitive.YTerminal, SourceModelIdSource.NoSourceModelId);

            // Create case structure to set default for new waveform y
            Diagram trueDiagram;
            Diagram falseDiagram;
            // The true case, reached on mismatched dt, produces the error; the false case passes
            // the new waveform through.
            var boolCaseStruct = CreateBooleanCaseStructure(diagram, out trueDiagram, out falseDiagram);

            // wire not equal to case selector
            WiringHelpers.WireTogether(notEqualPrimitive.OutputTerminal, boolCaseStruct.Selector.OuterTerminal, SourceModelIdSource.NoSourceModelId);

            // Create case tunnels
            var newWaveformTunnel = boolCaseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, SolvaNia.DoubleAnalogWaveform, SolvaNia.DoubleAnalogWaveform);
            var outputAnalogWaveformTunnel = boolCaseStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, SolvaNia.DoubleAnalogWaveform, SolvaNia.DoubleAnalogWaveform);
            // Unwired in the true case, so mismatched dt yields a default waveform on the output.
            outputAnalogWaveformTunnel.UseDefaultIfUnwired = true;

            // wire new waveform to analog waveform tunnel
            WiringHelpers.WireTogether(newWaveformTunnel.GetOuterTerminal(), newPropertyNode.InstanceOutTerminal, SourceModelIdSource.NoSourceModelId);

            // wire analog waveform tunnel to output
            WiringHelpers.WireTogether(terminals.OutputTerminal, outputAnalogWaveformTunnel.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);

            // wire new waveform to output waveform tunnel
            WiringHelpers.WireTogether(newWaveformTunnel.GetInnerTerminal(falseDiagram.Index), outputAnalogWaveformTunnel.GetInnerTerminal(falseDiagram.Index), SourceModelIdSource.NoSourceModelId);

            // Create case tunnel for reporting error
            var errorOutTunnel = boolCaseStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, SolvaNia.Error, SolvaNia.Error);
            // The false case leaves this tunnel unwired, so matching dt yields a default error
            // here.
            errorOutTunnel.UseDefaultIfUnwired = true;

            // wire new waveform error to error out tunnel

            string functionName = string.Empty;
            // The function name comes from the first source model id's name when there is one;
            // otherwise the message gets an empty string.
            if (HasAnySourceModelIds && SourceModelIds.First().Any())
            {
                functionName = SourceModelIds.First().First().Name.ToUserVisibleString();
            }
            string errorString = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.WaveformOverloadingBasePrimitive_ScriptWaveformErrorFormat, Name, functionName);
            // Waveform error code is -1802
            var errorConstant = BundleError(boolCaseStruct.Diagrams[0], -1802, errorString , 1);

            // Diagrams[0] is the true case, so the -1802 constant exists only on the dt-mismatch
            // path.
            WiringHelpers.WireTogether(errorConstant, errorOutTunnel.GetInnerTerminal(trueDiagram.Index), SourceModelIdSource.NoSourceModelId);

            // Merge New Waveform Error with Arithmetic primitive's Error Out
            var multifunctionMergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
            var merge = multifunctionMergeErrorsNode.Terminals;
            // The case error goes to merge[1] and the incoming error to merge[2]; the merged
            // result drives error out.
            WiringHelpers.WireTogether(errorOutTunnel.GetOuterTerminal(), merge[1], SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(errorInTerminal, merge[2], SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(multifunctionMergeErrorsNode.ErrorOutTerminal, errorOutTerminal, SourceModelIdSource.NoSourceModelId);
        }

        /// <summary>
        /// Scripts a waveform-with-number operation. One property node reads Y from whichever input
        /// is the waveform, and a bundle node writes the result Y back into that waveform, so the
        /// output keeps its other fields. No dt check is made and error in is wired straight to
        /// error out.
        /// </summary>
        private void ScriptWaveformAndNumericCode(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal errorInTerminal, Terminal errorOutTerminal, BinaryOperationTerminals terminals)
        {
            // Unbundle Y from the waveform.
            var xPropertyNode = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            xPropertyNode.PullInstanceTypeFromConnectedTerminal = true;
            xPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, SolvaNia.DoubleArray1D, "Y");

            // Bundle Y to the waveform.
            var newPropertyNode = PropertyNode.Create(diagram, OutputTerminal.DataType.GetElementTypeIfArray(), false);
            newPropertyNode.PullInstanceTypeFromConnectedTerminal = false;
            newPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Write, SolvaNia.DoubleArray1D, "Y");

            WiringHelpers.WireTogether(xPropertyNode.InstanceOutTerminal, newPropertyNode.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);

            // Each operand slot takes the raw terminal when that input's element type is numeric
            // and the unbundled Y otherwise, keeping x and y in their positions; for a numeric x
            // and a waveform y, x is the number and y is the waveform's Y array.
            var inputXTerminal = XTerminal.DataType.GetElementTypeIfArray().IsNumeric() ? terminals.XTerminal : xPropertyNode.PropertyItems[0].Terminal;
            var inputYTerminal = YTerminal.DataType.GetElementTypeIfArray().IsNumeric() ? terminals.YTerminal : xPropertyNode.PropertyItems[0].Terminal;

            ScriptPrimitiveCode(diagram, inputXTerminal, inputYTerminal, newPropertyNode.PropertyItems[0].Terminal);
            WiringHelpers.WireTogether(terminals.OutputTerminal, newPropertyNode.InstanceOutTerminal, SourceModelIdSource.NoSourceModelId);

            // The waveform input is unbundled: y when x is numeric, x otherwise.
            if (XTerminal.DataType.GetElementTypeIfArray().IsNumeric())
            {
                WiringHelpers.WireTogether(terminals.YTerminal, xPropertyNode.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);
            }
            else
            {
                WiringHelpers.WireTogether(terminals.XTerminal, xPropertyNode.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);
            }

            WiringHelpers.WireTogether(errorInTerminal, errorOutTerminal, SourceModelIdSource.NoSourceModelId);
        }

        /// <summary>
        /// Used when the output is unwired: no operation is scripted, the error passes through and
        /// x is wired to the output tunnel.
        /// </summary>
        private void ScriptIgnoreCode(Terminal errorInTerminal, Terminal errorOutTerminal, BinaryOperationTerminals terminals)
        {
            WiringHelpers.WireTogether(errorInTerminal, errorOutTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(terminals.XTerminal, terminals.OutputTerminal, SourceModelIdSource.NoSourceModelId);
        }

        /// <summary>
        /// Wraps ScriptWaveformAndNumericCode in nested loops so it runs once per element; the
        /// error terminals passed on remain those of the enclosing case structure.
        /// </summary>
        private void ScriptWaveformAndNumericCodeForNDArrayInput(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal errorInTerminal, Terminal errorOutTerminal, BinaryOperationTerminals terminals)
        {
            BinaryOperationTerminals innerTerminals;
            var innerDiagram = CreateForLoopStructure(diagram, terminals, out innerTerminals);
            ScriptWaveformAndNumericCode(innerDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, innerTerminals);
        }

        /// <summary>
        /// Same wrapping for the waveform-with-waveform path, so the dt comparison and the -1802
        /// error are scripted per element.
        /// </summary>
        private void ScriptWaveformAndWaveformCodeForNDArrayInput(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal errorInTerminal, Terminal errorOutTerminal, BinaryOperationTerminals terminals)
        {
            BinaryOperationTerminals innerTerminals;
            var innerDiagram = CreateForLoopStructure(diagram, terminals, out innerTerminals);
            ScriptWaveformAndWaveformCode(innerDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, innerTerminals);
        }
    }
}
