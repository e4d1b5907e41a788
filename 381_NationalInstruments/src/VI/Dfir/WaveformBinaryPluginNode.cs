using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// An abstract base class that is subclassed to add new Analog Waveform primitives
    /// </summary>
    /// <remarks>
    /// This class is supplied for plugin developers to use as a starting point to create new binary analog waveform primitives.
    /// Typical uses are to use it as a starting point for a numeric binary analog waveform primitive, or to use it as a
    /// starting point for a NaN-friendly binary analog waveform primitive, or to use it as a starting point for a
    /// primitive that returns a boolean result
    /// </remarks>
    public abstract class WaveformBinaryPluginNode : PluginNode
    {
        /// <summary>
        /// Name of the Y input/input-output terminal that is used as the numeric input/output of the primitive
        /// </summary>
        private readonly string _resultTerminalName;

        /// <summary>
        /// The kind of decomposition chosen during type propagation
        /// </summary>
        private ScriptingType _decompositionScriptingType;

        /// <summary>
        /// This enum represent 7 possible input combinations for 2 dimensional waveform primitives supporting auto-unroll
        /// </summary>
        private enum ScriptingType
        {
            /// <summary>
            /// Both X and Y input are 2 dimensional analog waveform as show in ASCII art below
            ///------ y -----
            ///x---------- z ----
            /// </summary>
            WaveformAndWaveform = 0,

            /// <summary>
            /// One input is 2 dimensional array of analog waveform and another one is of numeric type as shown in ASCII art below
            ///		|-----Numeric--------|
            ///x--y----[ ][ ][ ][ ][ ][ ]|--z---|
            /// </summary>
            WaveformAndNumeric = 1,

            /// <summary>
            /// The first input is a 2-dimesional array of numeric type and another input is of analog waveform type as shown in ASCII art below
            ///		   |----Numeric----|    |-------Waveform--------|
            ///x--y--   [ ][ ][ ][ ][ ][ |    |                       |--z--|
            /// </summary>
            NDArrayOfNumericAndWaveform = 2,

            /// <summary>
            /// One input is a 2-dimesional array of analog waveforms and another one is of numeric type as shown in ASCII art below
            ///		   |-----Waveform-----|   |----Numeric----|
            ///x--y--   [ ][ ][ ][ ][ ][ |    |                |--z--|
            /// </summary>
            NDArrayOfWaveformAndNumeric = 3,

            /// <summary>
            /// The first input is a two-dimensional array of analog waveform type and another one is of analog waveform as shown in ASCII art below
            ///		   |-----Waveform-----|   |----Waveform---|
            ///x--y--   [ ][ ][ ][ ][ ][ |    |               |--z--|
            /// </summary>
            NDArrayOfWaveformAndWaveform = 4,

            /// <summary>
            /// One input is a 2-dimesional array of analog waveforms and another one is of a scalar numeric type as shown in ASCII art below
            ///		   |-----Waveform--------|	|----Numeric----|
            ///x--y--   [ ][ ][ ][ ][ ][ |	  |               |--z--|
            /// </summary>
            NDArrayOfWaveformAndNDArrayOfNumeric = 5,

            /// <summary>
            /// Both input are 2 dimensional analog waveform as show in ASCII art below
            ///		   |-----Waveform--------|	|----Waveform----|
            ///x--y--   [ ][ ][ ][ ][ ][ |	  |                |--z--|
            /// </summary>
            NDArrayOfWaveformAndNDArrayOfWaveform = 6
        };

        /// <summary>
        /// This structure holds the names of the three terminals on the primitive being decomposed
        /// </summary>
        private struct XYResultTerminals
        {
            public Terminal XTerminal;
            public Terminal YTerminal;
            public Terminal ResultTerminal;
        };

        /// <summary>
        /// This is used in the dt-mismatch error text.
        /// </summary>
        protected abstract string Name { get; }

        /// <summary>
        /// Adds the code that performs the analog waveform operations to given diagram, this method is called once per instance of primitive being
        /// decomposed
        /// </summary>
        /// <param name="diagram">Inside this diagram one should wire up the code to perform the actual operation in the analog waveform domain</param>
        /// <param name="xTerminal">Terminal on the function being decomposed that is connected to the operation's x input</param>
        /// <param name="yTerminal">Terminal on the function being decomposed that is connected to the operation's y input</param>
        /// <param name="resultTerminal">Terminal on the function being decomposed that is connected to the operation's result output</param>
        protected abstract void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal resultTerminal);

        /// <summary>
        /// A helper function, used for creating the plugin node -- it creates the default terminals for common analog waveform primitives
        /// </summary>
        /// <param name="resultName">You must supply the name that the primitive uses as it's numeric input/output (most other terminal names are provided for you)</param>
        /// <param name="terminalData">The terminal data that specifies the base terminal configuration for analog waveform primitives (most other terminal names are provided for you)</param>
        protected static void InitializeTerminalData(string resultName, out PluginNodeTerminalInfo terminalData)
        {
            // The order of this list fixes the Terminals indices used by the terminal properties,
            // so reordering it breaks those properties.
            List<CommonPluginNodeTerminalInfo> terminals = new List<CommonPluginNodeTerminalInfo>()
            {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = resultName,
                    Direction = Direction.Output,
                    DataType = PFTypes.DoubleAnalogWaveform
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "x",
                    Direction = Direction.Input,
                    DataType = PFTypes.DoubleAnalogWaveform
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "y",
                    Direction = Direction.Input,
                    DataType = PFTypes.DoubleAnalogWaveform
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "error in",
                    Direction = Direction.Input,
                    DataType = PFTypes.Error
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "error out",
                    Direction = Direction.Output,
                    DataType = PFTypes.Error
                }
            };
            terminalData = new PluginNodeTerminalInfo(terminals);
        }

        protected WaveformBinaryPluginNode(Diagram diagram, PluginNodeTerminalInfo terminals, string resultTerminalName)
            : base(diagram, terminals)
        {
            _resultTerminalName = resultTerminalName;
        }

        protected WaveformBinaryPluginNode(Diagram newParentDiagram, PluginNode nodeToCopy, NodeCopyInfo copyInfo, string resultTerminalName)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _resultTerminalName = resultTerminalName;
        }

        #region Terminal Properties

        /// <summary>
        /// Gets the output terminal.
        /// </summary>
        public Terminal ResultTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the y terminal.
        /// </summary>
        public Terminal YTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Gets the x terminal.
        /// </summary>
        public Terminal XTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal { get { return Terminals[3]; } }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal { get { return Terminals[4]; } }

        /// <summary>
        /// Determines the location of the specified <paramref name="terminal"/>.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>
        /// The side index of the specified <paramref name="terminal"/>.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">Unknown terminal with name  + <paramref name="terminal.Name"/></exception>
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // Matching is done by terminal name. The mapping places x, y and error in at left
            // slots 0 to 2, and the result and error out at right slots 0 and 2.
            if (terminal.Name == XTerminal.Name)
            {
                return new SideIndex(TerminalSide.Left, 0);
            }
            else if (terminal.Name == YTerminal.Name)
            {
                return new SideIndex(TerminalSide.Left, 1);
            }
            else if (terminal.Name == ResultTerminal.Name)
            {
                return new SideIndex(TerminalSide.Right, 0);
            }
            else if (terminal.Name == ErrorInTerminal.Name)
            {
                return new SideIndex(TerminalSide.Left, 2);
            }
            else if (terminal.Name == ErrorOutTerminal.Name)
            {
                return new SideIndex(TerminalSide.Right, 2);
            }
            else
            {
                throw new InvalidOperationException("Unknown terminal with name " + terminal.Name);
            }
        }
        #endregion

        #region PluginNode Overrides

        /// <summary>
        /// Decompose ASAP
        /// </summary>
        /// <param name="targetInfo">Target information</param>
        /// <returns>ASAP, always</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.ASAP;
        }

        /// <summary>
        /// Sets the data types of the node's terminals based on the current input types.
        /// </summary>
        /// <param name="node">The current primitive being propagated</param>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">Token used to signal asynchronous operation cancellation.</param>
        /// <returns>Task object to wait for completion. The task will never fail, the success or failure is reported by posting dfir messages to the typePropagationAccessor</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Connection state is read before the input types are pulled. Unconnected inputs then
            // default to Double, so a lone waveform input is handled as a waveform-and-numeric
            // case.
            bool xTerminalConnected = SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
            bool yTerminalConnected = SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);

            /// Pull the types of everything in
            SemanticAnalysisTools.PullInputTypes(this);

            ValriTor outputType = PFTypes.Double;

            ResultTerminal.DataType = PFTypes.Double;
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;
            if (!yTerminalConnected)
            {
                YTerminal.DataType = PFTypes.Double;
            }
            if (!xTerminalConnected)
            {
                XTerminal.DataType = PFTypes.Double;
            }

            ValriTor xInputDataType = XTerminal.DataType.GetElementTypeIfArray();
            ValriTor yInputDataType = YTerminal.DataType.GetElementTypeIfArray();

            #region Scalar AnalogWaveform and AnalogWaveform/Numeric OR Scalar AnalogWaveform/Numeric and AnalogWaveform cases

            /// treating the analog waveform as the binary operand of the analog waveform and numeric polymorphish to be consistent with
            /// the analog waveform and numeric polymorphism
            if (yInputDataType.IsAnalogWaveform()
                && ((!xInputDataType.IsNumeric() && !xInputDataType.IsAnalogWaveform())
                    || xInputDataType.IsAnyFixedPoint()))
            {
                /// if x is connected then the other input type determines what the data types of the output will be
                if (xInputDataType.IsAnyFixedPoint())
                {
                    /// If the y input isn't an analog waveform then we are done.
                    YTerminal.DataType = XTerminal.DataType;
                    outputType = XTerminal.DataType;
                }
                /// if the other operand is an analog waveform then thats the output's type
                else if (YTerminal.DataType.IsArray())
                {
                    XTerminal.DataType = yInputDataType;
                    outputType = YTerminal.DataType;
                }
                else
                {
                    /// otherwise if neither terminal is connected or only the analog waveform terminal is connected then the output type is analog waveform
                    XTerminal.DataType = PFTypes.Double;
                    // Widening with the double waveform gives a waveform at least as wide as
                    // double.
                    outputType = WidenVisitor.Widen(YTerminal.DataType, PFTypes.DoubleAnalogWaveform);
                }

                ResultTerminal.DataType = outputType;
                if (node is WaveformScaleByPowerOf2PluginNode)
                {
                    YTerminal.DataType = PFTypes.Int16;
                }
                    return AsyncHelpers.CompletedTask;
            }

            // This is the mirror case for x, except that a scalar waveform on x reports a type
            // conflict on y instead of coercing silently.
            if (xInputDataType.IsAnalogWaveform()
                && ((!yInputDataType.IsNumeric() && !yInputDataType.IsAnalogWaveform())
                    || yInputDataType.IsAnyFixedPoint()))
            {
                if (XTerminal.DataType.IsArray())
                {
                    YTerminal.DataType = xInputDataType;
                    outputType = XTerminal.DataType;
                }
                else
                {
                    /// If y isn't an array and the X is a logical type there is a type conflict.
                    DfirMessageHelper.SetDfirMessage(YTerminal, TerminalUserMessages.CreateTypeConflictMessage(YTerminal.DataType,
                        PFTypes.Double));
                    /// otherwise if neither terminal is connected or only the analog waveform terminal is connected then the output type is analog waveform
                    YTerminal.DataType = PFTypes.Double;
                    outputType = WidenVisitor.Widen(XTerminal.DataType, PFTypes.DoubleAnalogWaveform);
                }

                ResultTerminal.DataType = outputType;
                if (node is WaveformScaleByPowerOf2PluginNode)
                {
                    YTerminal.DataType = PFTypes.Int16;
                }
                return AsyncHelpers.CompletedTask;
            }

            #endregion

            #region Array of AnalogWaveform Cases

            /// Treating the analog waveform as the array element and the numeric types as the scalar types to be consistent
            /// with the behaviour of primitives on arrays of numeric values

            /// Both x and y are array of analog waveform
            if (XTerminal.DataType.IsArray()
                && XTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform()
                && YTerminal.DataType.IsArray()
                && YTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform())
            {
                /// Number of dimensions should match, otherwise it's a type conflict
                if (XTerminal.DataType.GetRank() != YTerminal.DataType.GetRank())
                {
                    YTerminal.DataType = XTerminal.DataType;
                    ResultTerminal.DataType = XTerminal.DataType;
                    if (node is WaveformScaleByPowerOf2PluginNode)
                    {
                        YTerminal.DataType = PFTypes.Int16;
                    }
                        return AsyncHelpers.CompletedTask;
                }

                outputType = WidenVisitor.Widen(XTerminal.DataType, YTerminal.DataType);

                _decompositionScriptingType = ScriptingType.NDArrayOfWaveformAndNDArrayOfWaveform;
            }
            /// x or y or both are arrays of AnalogWaveform
            else if ((XTerminal.DataType.IsArray()
                     && XTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform())
                    || (YTerminal.DataType.IsArray()
                     && YTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform()))
            {
                // When both inputs are arrays of waveforms the earlier branch has already handled
                // them, so exactly one side qualifies here.
                Terminal inputArrayOfWaveformTerminal = XTerminal.DataType.IsArray()
                        && XTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform()
                    ? XTerminal
                    : YTerminal;

                Terminal inputNonArrayOfWaveformTerminal = XTerminal.DataType.IsArray()
                        && XTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform()
                    ? YTerminal
                    : XTerminal;

                ValriTor inputNonArrayOfWaveformDataType = inputNonArrayOfWaveformTerminal.DataType.IsArray() ? inputNonArrayOfWaveformTerminal.DataType.GetElementType() : inputNonArrayOfWaveformTerminal.DataType;
                // The sample type is widened with the other operand's element type. For example, a
                // double waveform array with an int32 array gives double samples.
                ValriTor sampleType = WidenVisitor.Widen(inputArrayOfWaveformTerminal.DataType.GetElementType().GetAnalogWaveformSampleType(), inputNonArrayOfWaveformDataType);
                if (inputNonArrayOfWaveformTerminal.DataType.IsArray())
                {
                    /// Arrays of dimension mismatch are not allowed
                    if (inputNonArrayOfWaveformTerminal.DataType.GetRank() != inputArrayOfWaveformTerminal.DataType.GetRank())
                    {
                        YTerminal.DataType = XTerminal.DataType.GetElementTypeUsingEphemeral().IsAnalogWaveform()
                            ? xInputDataType
                            : XTerminal.DataType;

                        ResultTerminal.DataType = XTerminal.DataType;
                        if (node is WaveformScaleByPowerOf2PluginNode)
                        {
                            YTerminal.DataType = PFTypes.Int16;
                        }
                            return AsyncHelpers.CompletedTask;
                    }

                    _decompositionScriptingType = ScriptingType.NDArrayOfWaveformAndNDArrayOfNumeric;
                }
                else if (inputNonArrayOfWaveformTerminal.DataType.IsAnalogWaveform())
                {
                    sampleType = WidenVisitor.Widen(sampleType, inputNonArrayOfWaveformTerminal.DataType.GetAnalogWaveformSampleType());
                    _decompositionScriptingType = ScriptingType.NDArrayOfWaveformAndWaveform;
                }
                else
                {
                    _decompositionScriptingType = ScriptingType.NDArrayOfWaveformAndNumeric;
                }

                // The result is an array of waveforms with the same rank as the waveform array
                // input.
                outputType = sampleType.GetAnalogWaveformFromSample().MakeArray(inputArrayOfWaveformTerminal.DataType.GetRank());
            }
            else if ((XTerminal.DataType.IsArray()
                     && xInputDataType.IsNumeric()
                     && YTerminal.DataType.IsAnalogWaveform())
                    || (YTerminal.DataType.IsArray()
                        && yInputDataType.IsNumeric()
                        && XTerminal.DataType.IsAnalogWaveform()))
            {
                Terminal inputArrayTerminal = XTerminal.DataType.IsArray()
                    ? XTerminal
                    : YTerminal;

                // The scalar side here is always the waveform, so its sample type drives the
                // widening.
                ValriTor sampleType = (XTerminal.DataType.IsArray()
                    ? YTerminal
                    : XTerminal).DataType.GetAnalogWaveformSampleType();

                /// Widen the numeric output type of scalar analog waveform primitive with the array element type to get the number type for the 
                /// result array output
                sampleType = WidenVisitor.Widen(sampleType, inputArrayTerminal.DataType.GetElementType());
                outputType = sampleType.GetAnalogWaveformFromSample().MakeArray(inputArrayTerminal.DataType.GetRank());
                _decompositionScriptingType = ScriptingType.NDArrayOfNumericAndWaveform;
            }

            #endregion

            else if (XTerminal.DataType.IsAnalogWaveform() || YTerminal.DataType.IsAnalogWaveform())
            {
                Terminal aWTerminal = XTerminal.DataType.IsAnalogWaveform()
                    ? XTerminal
                    : YTerminal;

                Terminal otherTerminal = XTerminal.DataType.IsAnalogWaveform()
                    ? YTerminal
                    : XTerminal;

                ValriTor sampleType = aWTerminal.DataType.GetAnalogWaveformSampleType();
                sampleType = WidenVisitor.Widen(sampleType, otherTerminal.DataType.IsAnalogWaveform() ?
                    otherTerminal.DataType.GetAnalogWaveformSampleType() : otherTerminal.DataType);
                outputType = sampleType.GetAnalogWaveformFromSample();
                // Two scalar waveforms need dt matching, while a waveform and a numeric do not.
                _decompositionScriptingType = otherTerminal.DataType.IsAnalogWaveform() ? ScriptingType.WaveformAndWaveform : ScriptingType.WaveformAndNumeric;
            }
            else
            {
                /// Both the inputs are junk
                /// set everything to default analog waveform type 
                XTerminal.DataType = PFTypes.DoubleAnalogWaveform;
                YTerminal.DataType = PFTypes.DoubleAnalogWaveform;
                outputType = PFTypes.DoubleAnalogWaveform;
            }

            // The power-of-2 scale node always takes an Int16 exponent on y, whatever was wired.
            // This override is applied last so that nothing above can undo it.
            if (node is WaveformScaleByPowerOf2PluginNode)
            {
                YTerminal.DataType = PFTypes.Int16;
            }

            /// Discard dimension/type as we have already used dimension information in above computations
            ResultTerminal.DataType = outputType;
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Static helper function used by the decomposition algorithm to create a case structure (complete with two boolean cases) inside of another diagram
        /// </summary>
        /// <param name="diagram">The diagram in which you wish to add the case structure</param>
        /// <param name="trueDiagram">This parameter will be set to point to the diagram that matches "true" in the case structure</param>
        /// <param name="falseDiagram">This parameter will be set to point to the diagram that matches "false" in the case structure</param>
        /// <returns>All the nodes created by the function should be children of the returned diagram</returns>
        private static CaseStructure CreateBooleanCaseStructure(Diagram diagram, out Diagram trueDiagram, out Diagram falseDiagram)
        {
            CaseStructure caseStructure = CaseStructure.Create(diagram);
            // The created structure is taken to hold exactly two diagrams, indexed 0 and 1, once
            // this call returns.
            caseStructure.CreateDiagram();
            trueDiagram = caseStructure.Diagrams[0];
            falseDiagram = caseStructure.Diagrams[1];

            /// Configure the selector for use with booleans
            caseStructure.Selector.SetDataType(PFTypes.Boolean);
            /// Assign some normal range behavior to the different cases
            caseStructure.Selector.CreateRange(trueDiagram.Index, DataRange.CreateSingleValueRange(true));
            caseStructure.Selector.CreateRange(falseDiagram.Index, DataRange.CreateSingleValueRange(false));

            return caseStructure;
        }

        /// <summary>
        /// Static helper function used by the decomposition algorithm to create a for-loop structure inside of another diagram with just one parallel dimension
        /// </summary>
        /// <param name="diagram">The diagram in which you wish to add the FL</param>
        /// <param name="outerTerminals">The terminals of the operation outside of the structure that you wish to tunnel to the input terminals of the new FL structure</param>
        /// <param name="innerTerminals">This parameter will be set to point to the inner terminals of the tunnels created inside by the operation</param>
        /// <returns>Created FOR LOOP</returns>
        private static Diagram CreateForLoopStructure (Diagram diagram, XYResultTerminals outerTerminals, out XYResultTerminals innerTerminals)
        {
            Tunnel xTunnel = null;
            Tunnel yTunnel = null;
            Tunnel outputTunnel= null;
            ForLoop forLoop = null;

            /// Compute the number of parallel dimensions to enable
            int parallelDimensions = Math.Max(outerTerminals.XTerminal.DataType.IsArray()? outerTerminals.XTerminal.DataType.GetRank() : 0, 
                                              outerTerminals.YTerminal.DataType.IsArray()? outerTerminals.YTerminal.DataType.GetRank() : 0);

            // A non-array input enters each loop through a last-value tunnel, so the same scalar
            // is reused on every iteration while the array input is indexed.
            TunnelMode xTunnelMode = outerTerminals.XTerminal.DataType.IsArray() ? TunnelMode.Unordered : TunnelMode.LastValue;
            TunnelMode yTunnelMode = outerTerminals.YTerminal.DataType.IsArray() ? TunnelMode.Unordered : TunnelMode.LastValue;

            for (int i = 0; i < parallelDimensions; i++)
            {
                /// Create tunnels 
                forLoop = ForLoop.Create(diagram);
                Tunnel xInputTunnel = forLoop.CreateTunnel(Direction.Input, xTunnelMode,  PFTypes.DoubleAnalogWaveformArray1D, PFTypes.DoubleAnalogWaveform);
                Tunnel yInputTunnel = forLoop.CreateTunnel(Direction.Input, yTunnelMode, PFTypes.DoubleAnalogWaveformArray1D, PFTypes.DoubleAnalogWaveform);
                Tunnel outputTunnel1 = forLoop.CreateTunnel(Direction.Output, TunnelMode.Unordered, PFTypes.DoubleAnalogWaveform, PFTypes.DoubleAnalogWaveformArray1D);

                // Only the outermost loop is wired to the outer terminals. Each deeper loop is
                // wired to the inner tunnel terminals of the loop that encloses it.
                if (xTunnel != null && yTunnel != null && outputTunnel != null)
                {
                    /// Wire up the middle tunnels
                    WiringHelpers.WireTogether(xTunnel.GetInnerTerminal(), xInputTunnel.GetOuterTerminal(), SourceModelIdSource.Auto);
                    WiringHelpers.WireTogether(yTunnel.GetInnerTerminal(), yInputTunnel.GetOuterTerminal(), SourceModelIdSource.Auto);
                    WiringHelpers.WireTogether(outputTunnel1.GetOuterTerminal(), outputTunnel.GetInnerTerminal(), SourceModelIdSource.Auto);
                }
                else
                {
                    /// Wire up the first tunnel to the outside world   
                    WiringHelpers.WireTogether(outerTerminals.XTerminal, xInputTunnel.GetOuterTerminal(), SourceModelIdSource.CorrespondingNode);
                    WiringHelpers.WireTogether(outerTerminals.YTerminal, yInputTunnel.GetOuterTerminal(), SourceModelIdSource.CorrespondingNode);
                    WiringHelpers.WireTogether(outputTunnel1.GetOuterTerminal(), outerTerminals.ResultTerminal, SourceModelIdSource.Auto);
                }

                /// Remember the first tunnel that was created
                xTunnel = xInputTunnel;
                yTunnel = yInputTunnel;
                outputTunnel = outputTunnel1;

                /// Change the diagram where the next FL will be created
                diagram = forLoop.Diagram;
            }

            // These are the inner terminals of the innermost loop, where the per-element operation
            // gets scripted.
            innerTerminals.XTerminal = xTunnel.GetInnerTerminal();
            innerTerminals.YTerminal = yTunnel.GetInnerTerminal();
            innerTerminals.ResultTerminal = outputTunnel.GetInnerTerminal();

            /// return the last diagram where the original operation is to be created 
            return forLoop.Diagram;
        }

        /// <summary>
        /// Static helper function used by the decomposition algorithm to create a "default" case structure inside of another diagram to encapsulate
        /// waveform operation
        /// </summary>
        /// <param name="diagram">The diagram in which you wish to add the FL</param>
        /// <param name="errorInTerminal">Terminal that is connected to error cluster coming into the waveform operation</param>
        /// <param name="errorOutTerminal">Terminal that represent the output of error cluster from the waveform operation</param>
        /// <param name="innerTerminals">This parameter will be set to point to the inner terminals of the tunnels created inside by the operation</param>
        /// <returns>Structure encapsulting the waveform operation to be added</returns>
        private Diagram CreateErrorHandleStructure(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, out Terminal errorInTerminal,
                                             out Terminal errorOutTerminal, out XYResultTerminals innerTerminals)
        {
            Diagram trueDiagram;
            Diagram falseDiagram;

            CaseStructure caseStructure = CreateBooleanCaseStructure(diagram, out trueDiagram, out falseDiagram);

            Tunnel errorCaseTunnel = caseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            Tunnel errorInputTunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);

            Tunnel aWInputTunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, XTerminal.DataType, XTerminal.DataType);
            Tunnel numInputTunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, YTerminal.DataType, YTerminal.DataType);
            Tunnel outputTunnel = caseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, ResultTerminal.DataType, ResultTerminal.DataType);
            // In the error case the result tunnel is left unwired, so a default value is output.
            outputTunnel.UseDefaultIfUnwired = true;

            Terminal errorStatusTerminal;
            /// Test is the input error is connected
            if (ErrorInTerminal.IsConnected)
            {
                errorStatusTerminal = GetErrorStatus(diagram, terminalAssociator, errorInputTunnel.GetOuterTerminal());
            }
            else
            {
                /// Bundle up default values to create a "no" error cluster
                Terminal defaultErrorTerminal = BundleError(diagram, 0, String.Empty, 0);
                errorStatusTerminal = GetErrorStatus(diagram, terminalAssociator, errorInputTunnel.GetOuterTerminal(), defaultErrorTerminal);
            }

            /// Wire up the conditional parts
            WiringHelpers.WireTogether(errorStatusTerminal, caseStructure.Selector.GetOuterTerminal(0), SourceModelIdSource.CorrespondingNode);
            // Outer terminals are bound by name, so these strings must match the names given in
            // InitializeTerminalData, and the result must use _resultTerminalName.
            terminalAssociator.AssociateTerminalByName("error out", errorCaseTunnel.GetOuterTerminal());
            WiringHelpers.WireTogether(errorInputTunnel.GetInnerTerminal(trueDiagram.Index), errorCaseTunnel.GetInnerTerminal(trueDiagram.Index), SourceModelIdSource.CorrespondingNode);
            terminalAssociator.AssociateTerminalByName("x", aWInputTunnel.GetOuterTerminal());
            terminalAssociator.AssociateTerminalByName("y", numInputTunnel.GetOuterTerminal());
            terminalAssociator.AssociateTerminalByName(_resultTerminalName, outputTunnel.GetOuterTerminal());

            errorInTerminal = errorInputTunnel.GetInnerTerminal(falseDiagram.Index);
            errorOutTerminal = errorCaseTunnel.GetInnerTerminal(falseDiagram.Index);
            innerTerminals.XTerminal = aWInputTunnel.GetInnerTerminal(falseDiagram.Index);
            innerTerminals.YTerminal = numInputTunnel.GetInnerTerminal(falseDiagram.Index);
            innerTerminals.ResultTerminal = outputTunnel.GetInnerTerminal(falseDiagram.Index);
            return falseDiagram;
        }

        /// <summary>
        /// Add a property node to given <paramref name="diagram"/> to carve out error in with given <paramref name="errorOutput"/> cluster
        /// </summary>
        /// <param name="diagram">Diagram in which the error terminal carving property node should be added</param>
        /// <param name="terminalAssociator">Terminal associator for decomposition on the primitive being decomposed</param>
        /// <param name="errorOutput">ErrorOutTerminal on waveform operation</param>
        /// <param name="errorIn">[Optional] Error input terminal connected to the waveform operation being decomposed</param>
        /// <returns>Error terminal inside propery node that represents the 'status' field of error cluster being carved</returns>
        private static Terminal GetErrorStatus(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal errorOutput, Terminal errorIn = null)
        {
            /// Create property node to carve out the "status" member
            PropertyNode errorPropertyNode = PropertyNode.Create(diagram, PFTypes.Error, false);
            // The instance type is fixed to Error rather than taken from the wire, so the status
            // read always has a Boolean type.
            errorPropertyNode.PullInstanceTypeFromConnectedTerminal = false;
            errorPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.Boolean, "status");
            EnumerableView<Terminal> errorTerminals = errorPropertyNode.Terminals;
            int statusTerminalOffset = errorPropertyNode.PropertyItemsTerminalOffset;

            if (errorIn == null)
            {
                // Without an explicit source, the node's own error in terminal is bound directly
                // to the property node's instance input.
                terminalAssociator.AssociateTerminalByName("error in", errorPropertyNode.InstanceInTerminal);
            }
            else
            {
                WiringHelpers.WireTogether(errorIn, errorPropertyNode.InstanceInTerminal, SourceModelIdSource.CorrespondingNode);
            }

            WiringHelpers.WireTogether(errorPropertyNode.InstanceOutTerminal, errorOutput, SourceModelIdSource.CorrespondingNode);
            return errorTerminals[statusTerminalOffset];
        }

        /// <summary>
        /// Bundle up given <paramref name="id"/>, <paramref name="text"/>, <paramref name="severity"/> to create error cluster and insert it in
        /// given <paramref name="diagram"/>
        /// </summary>
        /// <param name="diagram">Diagram in which the error cluster should be created</param>
        /// <param name="id">ID of error</param>
        /// <param name="text">Message of error</param>
        /// <param name="severity">Severity level of error</param>
        /// <returns>Error terminal inside error cluster</returns>
        private static Terminal BundleError(Diagram diagram, int id, string text, int severity)
        {
            // Only severity 1 produces an error status. Any other value produces a non-error
            // cluster.
            ICluster defaultError = DataServices.CreateErrorCluster(severity == 1, id, text);
            Constant constant = Constant.Create(diagram, defaultError, PFTypes.Error);
            return constant.OutputTerminal;
        }

        /// <summary>
        /// Add the scripting code that implements the operation for dealing with two input waveforms
        /// </summary>
        /// <param name="diagram">The diagram in which the code should be added</param>
        /// <param name="terminalAssociator">Used to wire up the inputs and outputs of the node to the outside world</param>
        /// <param name="errorInTerminal">The terminal for an error input that is required by all subVIs</param>
        /// <param name="errorOutTerminal">The terminal for an error output that is required by all subVIs</param>
        /// <param name="XYResultTerminals">The terminals for inputs and outputs of the node</param>
        private void ScriptWaveformAndWaveformCode(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal errorInTerminal,
                                             Terminal errorOutTerminal, XYResultTerminals XYResultTerminals)
        {
            /// 1) unbundle both the dts and datas of the two input waveforms
            /// 2) concatenate the t0 and make it a global variable, binary operate both sets of datas
            /// 3) build a waveform using the new data and dts and bundle the error dts and t0 back in

            /// Create a property node to unbundle the individual pieces of the input waveforms
            PropertyNode xWaveformPropertyNode = PropertyNode.Create(diagram, XTerminal.DataType.GetElementTypeIfArray(), false);
            xWaveformPropertyNode.PullInstanceTypeFromConnectedTerminal = true;
            xWaveformPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, XTerminal.DataType.GetElementTypeIfArray().GetAnalogWaveformSampleType().MakeArray(), "Y");
            xWaveformPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.Double, LocalizationHelpers.NotLocalized("dt"));

            PropertyNode yWaveformPropertyNode = PropertyNode.Create(diagram, YTerminal.DataType.GetElementTypeIfArray(), false);
            yWaveformPropertyNode.PullInstanceTypeFromConnectedTerminal = true;
            yWaveformPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, YTerminal.DataType.GetElementTypeIfArray().GetAnalogWaveformSampleType().MakeArray(), "Y");
            yWaveformPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.Double, LocalizationHelpers.NotLocalized("dt"));

            PropertyNode resultWaveformPropertyNode = PropertyNode.Create(diagram, ResultTerminal.DataType.GetElementTypeIfArray(), false);
            resultWaveformPropertyNode.PullInstanceTypeFromConnectedTerminal = false;
            resultWaveformPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Write, ResultTerminal.DataType.GetElementTypeIfArray().GetAnalogWaveformSampleType().MakeArray(), "Y");

            /// Attach property propertyNodes to X and Y
            WiringHelpers.WireTogether(xWaveformPropertyNode.InstanceOutTerminal, resultWaveformPropertyNode.InstanceInTerminal, SourceModelIdSource.CorrespondingNode);

            /// Do the binary operation
            ScriptPrimitiveCode(diagram, xWaveformPropertyNode.PropertyItems[0].Terminal, yWaveformPropertyNode.PropertyItems[0].Terminal, resultWaveformPropertyNode.PropertyItems[0].Terminal);

            /// Link us up to the outside world
            WiringHelpers.WireTogether(XYResultTerminals.XTerminal, xWaveformPropertyNode.InstanceInTerminal, SourceModelIdSource.CorrespondingNode);
            WiringHelpers.WireTogether(XYResultTerminals.YTerminal, yWaveformPropertyNode.InstanceInTerminal, SourceModelIdSource.CorrespondingNode);

            /// Check if XDts and YDts are different
            IsNotEqualPrimitive isNotEqualPrimitive = IsNotEqualPrimitive.Create(diagram);
            WiringHelpers.WireTogether(xWaveformPropertyNode.PropertyItems[1].Terminal, isNotEqualPrimitive.XTerminal, SourceModelIdSource.CorrespondingNode);
            WiringHelpers.WireTogether(yWaveformPropertyNode.PropertyItems[1].Terminal, isNotEqualPrimitive.YTerminal, SourceModelIdSource.CorrespondingNode);

            /// Add a case structure and attach it to the condition terminal
            Diagram trueDiagram;
            Diagram falseDiagram;
            CaseStructure caseStructure = CreateBooleanCaseStructure(diagram, out trueDiagram, out falseDiagram);
            WiringHelpers.WireTogether(isNotEqualPrimitive.IsXNotEqualToYTerminal, caseStructure.Selector.GetOuterTerminal(0), SourceModelIdSource.CorrespondingNode);

            /// Inside the False case add a property propertyNode to create a new waveform and attach it to the result of the binary operation
            /// and just pass that out.              
            Tunnel inputWaveformTunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.DoubleAnalogWaveform, PFTypes.DoubleAnalogWaveform);
            Tunnel dtOutputTunnel = caseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.DoubleAnalogWaveform, PFTypes.DoubleAnalogWaveform);
            // In the true case (dt mismatch) the output is left unwired, so the result is a
            // default waveform rather than partial data.
            dtOutputTunnel.UseDefaultIfUnwired = true;

            WiringHelpers.WireTogether(inputWaveformTunnel.GetOuterTerminal(), resultWaveformPropertyNode.InstanceOutTerminal, SourceModelIdSource.CorrespondingNode);
            WiringHelpers.WireTogether(XYResultTerminals.ResultTerminal, dtOutputTunnel.GetOuterTerminal(), SourceModelIdSource.CorrespondingNode);
            WiringHelpers.WireTogether(inputWaveformTunnel.GetInnerTerminal(falseDiagram.Index), dtOutputTunnel.GetInnerTerminal(falseDiagram.Index), SourceModelIdSource.CorrespondingNode);
            
            Tunnel mergedErrorTunnel = caseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            mergedErrorTunnel.UseDefaultIfUnwired = true;

            /// Add an error for the case where the dt values of the two waveforms differ
            string instrumentName = string.Empty;
            // SourceModelIds may be empty, for example on a node created by scripting. The
            // instrument name then stays empty and is still formatted into the message.
            if ((SourceModelIds.Any() && SourceModelIds.First().Any()))
            {
                instrumentName = SourceModelIds.First().First().Name.ToString();
            }
            // This error is produced only in the true case, that is, when the two dt values
            // differ. Severity 1 makes BundleError build an error rather than a warning. Under the
            // false case the tunnel default is used, so a matching dt yields no error.
            WiringHelpers.WireTogether(BundleError(trueDiagram, -1802,
                String.Format(CultureInfo.CurrentCulture, LocalizedStrings.WaveformOverloadingBasePrimitive_ScriptWaveformErrorFormat, Name, instrumentName), 1),
                mergedErrorTunnel.GetInnerTerminal(trueDiagram.Index), SourceModelIdSource.CorrespondingNode);

            /// Merge this (possibly... one of these instances of this error code will happen) instance of the 
            /// wf mismatch error with the error coming in.
            MergeErrorsNode errorMergeNode = MergeErrorsNode.Create(diagram, 2);
            WiringHelpers.WireTogether(mergedErrorTunnel.GetOuterTerminal(), errorMergeNode.Terminals[1], SourceModelIdSource.CorrespondingNode);
            WiringHelpers.WireTogether(errorInTerminal, errorMergeNode.Terminals[2], SourceModelIdSource.CorrespondingNode);
            WiringHelpers.WireTogether(errorMergeNode.ErrorOutTerminal, errorOutTerminal, SourceModelIdSource.CorrespondingNode);
        }
        /// <summary>
        /// Add the scripting code that implements the operation for dealing with a waveform and a numeric
        /// </summary>
        /// <param name="diagram">The diagram in which the code should be added</param>
        /// <param name="terminalAssociator">Used to wire up the inputs and outputs of the node to the outside world</param>
        /// <param name="errorInTerminal">The terminal for an error input that is required by all subVIs</param>
        /// <param name="errorOutTerminal">The terminal for an error output that is required by all subVIs</param>
        /// <param name="XYResultTerminals">The terminals for inputs and outputs of the node</param>
        private void ScriptWaveformAndNumericCode(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal errorInTerminal,
                                             Terminal errorOutTerminal, XYResultTerminals XYResultTerminals)
        {
            /// 1) unbundle the data of the first input waveform
            /// 2) binary operate the data
            /// 3) build a waveform using the new data and bundle the error back in

            /// Create a property node to unbundle the data from the input waveform
            PropertyNode waveformPropertyNode = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform, false);
            waveformPropertyNode.PullInstanceTypeFromConnectedTerminal = true;
            waveformPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.DoubleArray1D, "Y");

            PropertyNode resultWaveformPropertyNode = PropertyNode.Create(diagram, ResultTerminal.DataType.GetElementTypeIfArray(), false);
            resultWaveformPropertyNode.PullInstanceTypeFromConnectedTerminal = false;

            resultWaveformPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.DoubleArray1D, "Y");

            WiringHelpers.WireTogether(waveformPropertyNode.InstanceOutTerminal, resultWaveformPropertyNode.InstanceInTerminal, SourceModelIdSource.CorrespondingNode);

            // Whichever input is numeric is fed to the operation directly, and the other input
            // supplies the waveform's Y array. The x/y order given to ScriptPrimitiveCode is
            // therefore kept, which matters for operations that are not commutative.
            Terminal xTerminal = XTerminal.DataType.GetElementTypeIfArray().IsNumeric() ? XYResultTerminals.XTerminal : waveformPropertyNode.PropertyItems[0].Terminal;
            Terminal yTerminal = YTerminal.DataType.GetElementTypeIfArray().IsNumeric() ? XYResultTerminals.YTerminal : waveformPropertyNode.PropertyItems[0].Terminal;

            ScriptPrimitiveCode(diagram, xTerminal, yTerminal, resultWaveformPropertyNode.PropertyItems[0].Terminal);
            WiringHelpers.WireTogether(XYResultTerminals.ResultTerminal, resultWaveformPropertyNode.InstanceOutTerminal, SourceModelIdSource.CorrespondingNode);

            // The waveform input also serves as the template for the result, so its instance must
            // be the one wired into the unbundling node.
            if (XTerminal.DataType.GetElementTypeIfArray().IsNumeric())
            {
                WiringHelpers.WireTogether(XYResultTerminals.YTerminal, waveformPropertyNode.InstanceInTerminal, SourceModelIdSource.CorrespondingNode);
            }
            else
            {
                WiringHelpers.WireTogether(XYResultTerminals.XTerminal, waveformPropertyNode.InstanceInTerminal, SourceModelIdSource.CorrespondingNode);
            }

            // Error in passes straight through. A waveform with a numeric raises no error of its
            // own.
            WiringHelpers.WireTogether(errorInTerminal, errorOutTerminal, SourceModelIdSource.CorrespondingNode);
        }

        /// <summary>
        /// Add the scripting code that simply passes the data along without changing it
        /// </summary>
        /// <param name="errorInTerminal">The terminal for an error input that is required by all subVIs</param>
        /// <param name="errorOutTerminal">The terminal for an error output that is required by all subVIs</param>
        /// <param name="XYResultTerminals">The terminals for inputs and outputs of the node</param>
        private void ScriptIgnoreCode(Terminal errorInTerminal, Terminal errorOutTerminal, XYResultTerminals XYResultTerminals)
        {
            WiringHelpers.WireTogether(errorInTerminal, errorOutTerminal, SourceModelIdSource.CorrespondingNode);
            // The result is x unchanged. This path is used only when the result is unwired, so the
            // value is never observed.
            WiringHelpers.WireTogether(XYResultTerminals.XTerminal, XYResultTerminals.ResultTerminal, SourceModelIdSource.CorrespondingNode);
        }

        /// <summary>
        /// Add the scripting code that implements the binary operation when the input given is 2 dimensional array of waveform and numeric
        /// </summary>
        /// <param name="diagram">The diagram in which the code should be added</param>
        /// <param name="terminalAssociator">Used to wire up the inputs and outputs of the node to the outside world</param>
        /// <param name="errorInTerminal">The terminal for an error input that is required by all subVIs</param>
        /// <param name="errorOutTerminal">The terminal for an error output that is required by all subVIs</param>
        /// <param name="XYResultTerminals">The terminals for inputs and outputs of the node</param>
        private void ScriptWaveformAndNumericCodeForNDArrayInput(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal errorInTerminal,
                                             Terminal errorOutTerminal, XYResultTerminals XYResultTerminals)
        {
            /// 1) Create as many parallel dimensions as we have dimensions in the input arrays
            /// 2) Inside the nested for loop apply the waveform and scaler operation on earch AG and number
            XYResultTerminals innerTerminals;
            Diagram decompositionDiagram = CreateForLoopStructure (diagram, XYResultTerminals, out innerTerminals);
            ScriptWaveformAndNumericCode(decompositionDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, innerTerminals);
        }

        /// <summary>
        /// Add the scripting code that implements the binary operation when the input given is 2 dimensional array of waveform
        /// </summary>
        /// <param name="diagram">The diagram in which the code should be added</param>
        /// <param name="terminalAssociator">Used to wire up the inputs and outputs of the node to the outside world</param>
        /// <param name="errorInTerminal">The terminal for an error input that is required by all subVIs</param>
        /// <param name="errorOutTerminal">The terminal for an error output that is required by all subVIs</param>
        /// <param name="XYResultTerminals">The terminals for inputs and outputs of the node</param>
        private void ScriptWaveformAndWaveformCodeForNDArrayInput(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal errorInTerminal,
                                             Terminal errorOutTerminal, XYResultTerminals XYResultTerminals)
        {
            /// 1) Create as many parallel dimensions as we have dimensions in the input arrays
            /// 2) Inside the nested for loop apply the waveform and scaler operation on earch AG and number  
            XYResultTerminals innerTerminals;
            Diagram decompositionDiagram = CreateForLoopStructure (diagram, XYResultTerminals, out innerTerminals);
            ScriptWaveformAndWaveformCode(decompositionDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, innerTerminals);
        }

        /// <summary>
        /// Calls the appropriate private decomposition function based on the scripting type
        /// </summary>
        /// <param name="diagram">The diagram in which the code should be added</param>
        /// <param name="terminalAssociator">Used to wire up the inputs and outputs of the node to the outside world</param>
        /// <param name="targetInfo">Target information.</param>
        /// <param name="cancellationToken">Cancellation token used to signal asynchronous operation cancellation.</param>
        /// <returns>Task object to wait for completion</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            Terminal errorInTerminal;
            Terminal errorOutTerminal;
            XYResultTerminals innerTerminals;
            // Everything scripted below goes into the false case of the error structure, so the
            // operation runs only when the incoming error status is false. The true case forwards
            // the incoming error and outputs the default result.
            Diagram decompositionDiagram = CreateErrorHandleStructure(diagram, terminalAssociator, out errorInTerminal, out errorOutTerminal, out innerTerminals);
            
            // The error case structure is built before this check so that error in still reaches
            // error out when the result is unwired. In that case x is passed straight to the
            // result and no operation is scripted.
            if (!ResultTerminal.IsConnected)
            {
                ScriptIgnoreCode(errorInTerminal, errorOutTerminal, innerTerminals);
                return AsyncHelpers.CompletedTask;
            }

            // _decompositionScriptingType is set only by DoTypePropagationAsync, so type
            // propagation must run before decomposition. The early-return paths there leave the
            // previous value in place, and the field defaults to WaveformAndWaveform (0) when no
            // branch has set it.
            switch (_decompositionScriptingType)
            {
                case ScriptingType.WaveformAndWaveform:
                    ScriptWaveformAndWaveformCode(decompositionDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, innerTerminals);
                    break;
                case ScriptingType.WaveformAndNumeric:
                    ScriptWaveformAndNumericCode(decompositionDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, innerTerminals);
                    break;

                case ScriptingType.NDArrayOfNumericAndWaveform:
                case ScriptingType.NDArrayOfWaveformAndNumeric:
                case ScriptingType.NDArrayOfWaveformAndNDArrayOfNumeric:
                    ScriptWaveformAndNumericCodeForNDArrayInput(decompositionDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, innerTerminals);
                    break;

                case ScriptingType.NDArrayOfWaveformAndWaveform:
                case ScriptingType.NDArrayOfWaveformAndNDArrayOfWaveform:
                    ScriptWaveformAndWaveformCodeForNDArrayInput(decompositionDiagram, terminalAssociator, errorInTerminal, errorOutTerminal, innerTerminals);
                    break;
            }
            return AsyncHelpers.CompletedTask;
        }
        #endregion
    }
}
