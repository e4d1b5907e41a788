using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Interfaces;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel;
using NationalInstruments.Restricted.Fpga.Compiler.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Direction = NationalInstruments.Dfir.Direction;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Dfir
{
    /// <summary>
    /// Matrix Transpose node
    /// </summary>
    public class MatrixTransposeNode : NodeExtension, IElementsPerTokenNode, IAsyncDspNodeDfirTransform, IDeferredSDFActorMOC, IAnalysisOverrides, IFixedPointOperationInformation
    {
        #region Properties

        /// <summary>
        /// Gets the Matrix Transpose input pattern
        /// </summary>
        public LinearAlgebraMatrixTransposeConstants.InputPatternType InputPattern { get; private set; }

        /// <summary>
        /// Gets the Matrix Transpose Resource Option
        /// </summary>
        public LinearAlgebraMatrixTransposeConstants.ResourceOptionType ResourceOption { get; private set; }

        /// <summary>
        /// Gets the Number of Columns of the input X matrix
        /// </summary>
        public UInt32 ColumnSize { get; private set; }

        /// <summary>
        /// Gets the Number of Rows of the input X matrix
        /// </summary>
        public UInt32 RowSize { get; private set; }

        /// <summary>
        /// Indicates whether or not the input X is to be conjugated
        /// </summary>
        public bool IsConjugation { get; private set; }

        /// <summary>
        /// Indicates whether or not the input X is an array
        /// </summary>
        public bool IsVector { get; private set; }

        /// <summary>
        /// The Ideal Data Type of Output Y based on input X
        /// </summary>
        public ValriTor FullType { get; private set; }

        /// <summary>
        /// Indicates whether or not overflow is possible
        /// </summary>
        public bool OverflowPossible { get; private set; }

        /// <summary>
        /// Indicates whether or not rounding on the output is necessary
        /// </summary>
        public bool RoundingNeeded { get; private set; }

        /// <summary>
        /// Indicates whether or not high resolution is needed
        /// </summary>
        public bool IsHighResolution { get; private set; }

        /// <summary>
        /// Reference to the X terminal
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                // Terminal indexes come from AllocateAllTerminals(1, 2) in the constructor: X is
                // 0, Y is 1 and overflow is 2.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Reference to the Y terminal
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Reference to the Operation Overflow terminal
        /// </summary>
        public Terminal OperationOverflowTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is protected.
        /// Use the static Create method to construct a new node of this type
        /// </summary>
        /// <param name="matrixTransposeActor">The MatrixTransposeActor to base this node on</param>
        /// <param name="parentDiagram">The parent diagram to create the node in</param>
        protected MatrixTransposeNode(
            IMatrixTransposeConfig matrixTransposeActor,
            Diagram parentDiagram
            ) : base(parentDiagram)
        {
            AddSupportForLayer(DefinedLayers.UserOne);
            // This allocation order fixes the indexes read by XTerminal, YTerminal and
            // OperationOverflowTerminal. The type assignments below need these terminals to exist.
            AllocateAllTerminals(1, 2);   //One input terminal, two output terminals.

            XTerminal.DataType = matrixTransposeActor.InputXTerminal.DataType;
            YTerminal.DataType = matrixTransposeActor.OutputYTerminal.DataType;
            OperationOverflowTerminal.DataType = PFTypes.Boolean;

            RowSize = matrixTransposeActor.RowSize;
            ColumnSize = matrixTransposeActor.ColumnSize;
            IsConjugation = matrixTransposeActor.IsConjugation;
            InputPattern = matrixTransposeActor.InputPattern;
            ResourceOption = matrixTransposeActor.ResourceOption;

            // This must follow the X type assignment, since IsVector, FullType and the resolution
            // state all read it.
            IsVector = XTerminal.DataType.IsArray();
            FullType = GetFullType();

            UpdateHighResolutionState();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentDiagram"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="copyInfo"></param>
        protected MatrixTransposeNode(
            Diagram parentDiagram,
            MatrixTransposeNode nodeToCopy,
            NodeCopyInfo copyInfo
            ) : base(parentDiagram, nodeToCopy, copyInfo)
        {
            RowSize = nodeToCopy.RowSize;
            ColumnSize = nodeToCopy.ColumnSize;
            IsConjugation = nodeToCopy.IsConjugation;
            InputPattern = nodeToCopy.InputPattern;
            ResourceOption = nodeToCopy.ResourceOption;

            // Derived state is copied as is rather than recomputed from terminal types.
            IsVector = nodeToCopy.IsVector;
            FullType = nodeToCopy.FullType;
            IsHighResolution = nodeToCopy.IsHighResolution;
            OverflowPossible = nodeToCopy.OverflowPossible;
            RoundingNeeded = nodeToCopy.RoundingNeeded;
        }

        /// <summary>
        /// Static factory method to create and initialized a new Matrix Transpose node
        /// </summary>
        /// <param name="config">The Matrix Transpose configuration actor</param>
        /// <param name="parentDiagram">The parent diagram to create this node in</param>
        /// <returns>The new Matrix Transpose Node</returns>
        public static MatrixTransposeNode Create(
            IMatrixTransposeConfig config,
            Diagram parentDiagram)
        {
            return new MatrixTransposeNode(config, parentDiagram);
        }

        /// <summary>
        /// This method is called by NationalInstruments.Dfir.Node.Copy and
        /// must be overridden in every subclass.  It must create a new node
        /// with the specified parent diagram that performs the same function
        /// as the current node.  When its called, it is passed the new
        /// parent node and some information about how the nodes will be rewired
        /// and has a chance to take that information into account when copying
        /// nodes.  This function must call the copy constructor of its base
        /// class to handle copying of attached wires.
        /// </summary>
        /// <param name="newParentNode">The parent node for the new node.</param>
        /// <param name="copyInfo">Extra information about the isolation of 
        /// nodes being copied during cut/paste or copy/paste operations.
        /// This object has nothing to do with the clipboard or the data type
        /// on the clipboard, but is used to determine how certain kinds of
        /// references are repaired.
        /// </param>
        /// <returns>The new node which is a copy of this node</returns>
        protected override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            return new MatrixTransposeNode((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the High Resolution State of the MT node.
        /// </summary>
        private void UpdateHighResolutionState()
        {
            // A 64-bit fixed-point element type counts as high resolution. Floating point never
            // does, whatever its size.
            var elementType = LinearAlgebraUtilities.GetElementType(XTerminal.DataType);
            if (elementType.IsFloatingPoint())
            {
                IsHighResolution = false;
            }
            else
            {
                IsHighResolution = elementType.GetSizeOfTypeInBits() == 64;
            }
        }

        /// <summary>
        /// Returns the actual latency of the node.
        /// </summary>
        /// <returns>Returns an integer with the actual latency of the node.</returns>
        public int GetMatrixTransposeLatency(
            uint rowSize,
            uint columnSize,
            bool isConjugation,
            LinearAlgebraMatrixTransposeConstants.InputPatternType inputPattern,
            Terminal inputXTerminal,
            bool showEnable)
        {
            uint latency;
            uint transposeDimensionSize;
            uint loopCountDimensionSize;

            // In Row pattern the input streams row by row, so the transpose dimension is the
            // column count and the loop count is the row count. Column pattern swaps the two.
            if (inputPattern == LinearAlgebraMatrixTransposeConstants.InputPatternType.Row)
            {
                transposeDimensionSize = columnSize;
                loopCountDimensionSize = rowSize;
            }
            else
            {
                transposeDimensionSize = rowSize;
                loopCountDimensionSize = columnSize;
            }

            // Worked example for a 3-row by 4-column matrix in Row pattern, where the transpose
            // dimension is 4 and the loop count is 3. With enable, array input gives 3 + 1 = 4 and
            // scalar input gives 12 + 4 = 16. Without enable, array input gives 3 * 2 = 6 and
            // scalar input gives 12 * 2 + 3 = 27. Conjugation adds one more to each.
            if (showEnable)
            {
                if (inputXTerminal.DataType.IsArray())
                {
                    latency = loopCountDimensionSize + 1U;
                }
                else
                {
                    latency = (transposeDimensionSize * loopCountDimensionSize) + 4U;
                }
            }
            else
            {
                if (inputXTerminal.DataType.IsArray())
                {
                    latency = loopCountDimensionSize * 2U;
                }
                else
                {
                    latency = (transposeDimensionSize * loopCountDimensionSize * 2U) + 3U;
                }
            }

            if (isConjugation)
            {
                latency++;
            }

            // The arithmetic above is unsigned, and the result is narrowed to int only here.
            return (int)latency;
        }

        /// <summary>
        /// Returns the ISDFActorMOC of this node.
        /// </summary>
        /// <param name="device">Provides the target device, can be null.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The ISDFActorMOC for this node.</returns>
        public ISDFActorMOC CalculateActorMOC(DeviceCharacteristics device, CompileCancellationToken cancellationToken)
        {
            int latency;
            if (XTerminal.DataType.IsArray())
            {
                // For array input the second value is the larger dimension, e.g. 4 for a 3x4
                // matrix. For scalar input it is every element, 12 for the same matrix.
                latency = (int)(RowSize > ColumnSize ? RowSize : ColumnSize);
            }
            else
            {
                latency = (int)(RowSize * ColumnSize);
            }
            // The first value always uses the enable form (showEnable true) of the latency
            // formula.
            return new SDFActorMOC(GetMatrixTransposeLatency(RowSize, ColumnSize, IsConjugation, InputPattern, XTerminal, true), latency);
        }

        /// <summary>
        /// Returns the active number of elements per token for a given terminal.
        /// Returns a default of 1 when a terminal is specified that does not match a source
        /// or sink for an aggregate token structure.
        /// </summary>
        /// <param name="terminal">Terminal</param>
        /// <returns>The active elements per token for a given terminal.</returns>
        public UInt32 GetElementsPerTokenForTerminal(Terminal terminal)
        {
            if (terminal.DataType.IsArray())
            {
                if (terminal == XTerminal)
                {
                    // In Row pattern each input token holds one row (ColumnSize elements) and each
                    // output token holds one row of the transpose (RowSize elements). Column
                    // pattern swaps them. Scalar terminals, and any terminal other than X or Y,
                    // report 1.
                    return (InputPattern != LinearAlgebraMatrixTransposeConstants.InputPatternType.Row) ? RowSize : ColumnSize;
                }
                else if (terminal == YTerminal)
                {
                    return (InputPattern != LinearAlgebraMatrixTransposeConstants.InputPatternType.Row) ? ColumnSize : RowSize;
                }
            }
            return 1;
        }

        /// <summary>
        /// Sets token counts and node overrides
        /// </summary>
        private void SetExecutionProperties()
        {
            uint xCount, yCount;
            // These counts must agree with GetElementsPerTokenForTerminal. A 3x4 matrix in Row
            // pattern arrives as 3 array tokens of 4 elements and leaves as 4 tokens of 3. Scalar
            // streams move all 12 elements as 12 tokens on each side.
            if (XTerminal.DataType.IsArray())
            {
                if (InputPattern == LinearAlgebraMatrixTransposeConstants.InputPatternType.Row)
                {
                    xCount = RowSize;
                    yCount = ColumnSize;
                }
                else
                {
                    xCount = ColumnSize;
                    yCount = RowSize;
                }                
            }
            else
            {
                xCount = yCount = RowSize * ColumnSize;
            }

            //Set token counts
            DspDiagramDfirUtilities.SetTokenCount(XTerminal, xCount);
            DspDiagramDfirUtilities.SetTokenCount(YTerminal, yCount);

            // The same xCount and yCount go both onto the terminals and into the compile info, so
            // the two records stay equal.
            DspDiagramCompileInfoAttributeHelper.GetCompileInfo(DfirRoot).CalculatedTokenCounts[XTerminal] = StaticTokenCount.Create(xCount);
            DspDiagramCompileInfoAttributeHelper.GetCompileInfo(DfirRoot).CalculatedTokenCounts[YTerminal] = StaticTokenCount.Create(yCount);
        }

        /// <summary>
        /// This is the type propagation logic based on input X.
        /// This logic determines input X Terminal's type, the output Y Terminal's type, and the full type.
        /// It also determines whether or not underflow/overflow is possible and output rounding is necessary.
        /// </summary>
        /// <param name="node">The node to examine</param>
        /// <param name="typePropagationAccessor">Provides access to type information</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Asynchronous Task; the result must be an error-free list of fully resolved data types.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            //Check if the required Terminal is properly wired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);

            //Pull Required Fixed or Floating Point Input Type.
            DspdLinearAlgebraUtilities.PullRequiredFixedOrFloatingPointInputType(XTerminal, typePropagationAccessor);

            // A 1x1 matrix is reported as a semantic error, but propagation still continues so
            // that Y and the flags below get types.
            if (RowSize == 1 && ColumnSize == 1)
            {
                DfirMessageHelper.SetDfirMessage(
                    node,
                    MessageSeverity.Error,
                    BuiltInMessageCategory.Semantic,
                    FpgaTargetErrorMessage.MatrixTransposeCannotAccept1By1,
                    null);
            }

            // The fixed array length of X is one row in Row pattern (ColumnSize) or one column in
            // Column pattern (RowSize).
            uint inputSize = (InputPattern == LinearAlgebraMatrixTransposeConstants.InputPatternType.Row) ? ColumnSize : RowSize;
            LinearAlgebraUtilities.ConfigureFixedSizeArrayInputType(XTerminal, inputSize);

            // The pull and the fixed-size configuration above can change X's type. The vector
            // flag, full type and resolution state are therefore recomputed here instead of kept
            // from construction.
            IsVector = XTerminal.DataType.IsArray();
            FullType = GetFullType();
            UpdateHighResolutionState();

            ValriTor elementType = LinearAlgebraUtilities.GetElementType(XTerminal.DataType);

            // This temporary increment primitive only supplies a terminal that carries the element
            // type through the unary type calculation. It is removed below once outputType is
            // known.
            var incrementNode = IncrementPrimitive.Create(node.ParentDiagram);
            incrementNode.XTerminal.DataType = elementType;

            ValriTor outputType;

            // Floating point uses the add default limits and the increment formula. Fixed point
            // takes its limits and formula from FullType, which depends on the conjugation
            // setting.
            if (elementType.IsFloatingPoint())
            {
                // Floating-point output drops any user override on Y, so Y follows the calculated
                // type.
                YTerminal.ClearOverride();
                outputType = UnaryTypePropagation.CorrectInputCalculateOutput(
                    typePropagationAccessor,
                    incrementNode.XTerminal,
                    elementType,
                    new UnaryTypesStrategy(
                            UnaryTypePropagation.UnaryNumericOrEnumArrayClusterTypeVerifier,
                            UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                                node.GetFixedPointParameters(),
                                YTerminal.GetDesiredOutputLimits(),
                                node.GetFixedPointParameters().DefaultOutputLimitsForAdd,
                                YTerminal.GetDesiredTypeOrUnset(),
                                FixedPointOutputFormula.IncrementFormula)));
            }
            else
            {
                outputType = UnaryTypePropagation.CorrectInputCalculateOutput(
                 typePropagationAccessor,
                 incrementNode.XTerminal,
                 elementType,
                 new UnaryTypesStrategy(
                         UnaryTypePropagation.UnaryNumericScalarTypeVerifier,
                         UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                             node.GetFixedPointParameters(),
                             YTerminal.GetDesiredOutputLimits(),
                             FullType.GetDefaultFixedPointOutputLimits(),
                             YTerminal.GetDesiredTypeOrUnset(),
                             FullType.GetFixedPointOutputFormula())));
            }

            //Type propagation on output Y.
            YTerminal.DataType = (XTerminal.DataType.IsArray()) ?
                outputType.MakeFixedSizeArray(
                (InputPattern == LinearAlgebraMatrixTransposeConstants.InputPatternType.Row) ? RowSize : ColumnSize)
                : outputType;

            //Determine Conditions: Is rounding necessary? / Is overflow or Underflow possible?
            if (outputType.IsAnyFixedPoint())
            {
                // Without an override on Y, or with an override whose desired type is unset,
                // RemoveBits is the quantization mode used when judging overflow.
                QuantizationMode quantizationMode =
                    (!YTerminal.IsOverridden() || YTerminal.GetDesiredType().IsUnset()) ?
                    QuantizationMode.RemoveBits : YTerminal.GetQuantizationMode();

                OverflowPossible = LinearAlgebraUtilities.OverflowPossible(FullType, outputType, quantizationMode);
                RoundingNeeded = LinearAlgebraUtilities.RoundingNeeded(FullType, outputType);
            }
            else
            {
                // Floating-point output never reports overflow or rounding.
                OverflowPossible = false;
                RoundingNeeded = false;
            }
            // The increment node can be removed only after CorrectInputCalculateOutput has used
            // its terminal.
            incrementNode.RemoveFromGraphWithUnwire();

            // This runs last because the token counts depend on X's final array-ness.
            SetExecutionProperties();

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Returns the Ideal Data Type of Output Y based on input X
        /// </summary>
        /// <returns>The Ideal Data Type of Output Y based on input X</returns>
        private ValriTor GetFullType()
        {
            return LinearAlgebraUtilities.GetMatrixTransposeFullType(LinearAlgebraUtilities.GetElementType(XTerminal.DataType), IsConjugation);
        }

        /// <summary>
        /// Returns the element data type of the specified type.
        /// If the specifed type is a cluster, then that type is the returned type.
        /// </summary>
        /// <param name="type">Input Type</param>
        /// <returns>Returns the element data type of the specified type.</returns>
        private static ValriTor GetElementType(ValriTor type)
        {
            // Non-array types are returned as is.
            return (!type.IsArray()) ? type : type.GetElementType();
        }

        #endregion

        #region IAsyncDspNodeDfirTransform members

        /// <summary>
        /// Gets the cycle-accurate transform DFIR for the node
        /// </summary>
        /// <param name="compileInfo">Contains the compile info used for the transform.</param>
        /// <returns>Returns the transform DFIR for the node.</returns>
        public Task<DfirRoot> FPGATransformAsync(DspDiagramCompileInfo compileInfo)
        {
            DfirRoot vi = DSPDHelpers.CreateSubDfirRoot(LocalizationHelpers.NotLocalized("MatrixTransposeTemplate.vi"), ParentDiagram);
            vi.Reentrancy = Reentrancy.NonReentrant;
            Diagram baseBD = vi.BlockDiagram;
            //Data-in Data Item/Accessor.
            DataItem dataInDataItem = vi.CreateDataItem(CycleAccurateHelpers.DataInLabel(0), XTerminal.DataType);
            DataAccessor dataInAccessor = DataAccessor.Create(baseBD, dataInDataItem, Direction.Output);
            //Data-in Valid Data Item/Accessor.
            DataItem dataInValidDataItem = vi.CreateDataItem(CycleAccurateHelpers.DataInValidLabel(0), PFTypes.Boolean, false);
            DataAccessor dataInValidAccessor = DataAccessor.Create(baseBD, dataInValidDataItem, Direction.Output);
            //Ready for Input Data Item/Accessor.
            DataItem readyForInputDataItem = vi.CreateDataItem(CycleAccurateHelpers.ReadyForInputLabel(0), PFTypes.Boolean, true);
            DataAccessor readyForInputAccessor = DataAccessor.Create(baseBD, readyForInputDataItem, Direction.Input);
            //Firing Start Data Item/Accessor.
            DataItem firingStartDataItem = vi.CreateDataItem(LocalizationHelpers.NotLocalized("Firing start"), PFTypes.Boolean, false);
            DataAccessor firingStartAccessor = DataAccessor.Create(baseBD, firingStartDataItem, Direction.Output);
            //Data-out Data Item/Accessor.
            DataItem dataOutDataItem = vi.CreateDataItem(CycleAccurateHelpers.DataOutLabel(0), YTerminal.DataType);
            DataAccessor dataOutAccessor = DataAccessor.Create(baseBD, dataOutDataItem, Direction.Input);
            //Data-out Valid Data Item/Accessor.
            DataItem dataOutValidDataItem = vi.CreateDataItem(CycleAccurateHelpers.DataOutValidLabel(0), PFTypes.Boolean, false);
            DataAccessor dataOutValidAccessor = DataAccessor.Create(baseBD, dataOutValidDataItem, Direction.Input);
            //Operation Over-flow Data Item/Accessor.
            DataItem operationOverflowDataItem = vi.CreateDataItem(CycleAccurateHelpers.DataOutLabel(1), OperationOverflowTerminal.DataType, false);
            DataAccessor operationOverflowAccessor = DataAccessor.Create(baseBD, operationOverflowDataItem, Direction.Input);
            //Operation Over-flow Valid Data Item/Accessor.
            DataItem operationOverflowValidDataItem = vi.CreateDataItem(CycleAccurateHelpers.DataOutValidLabel(1), PFTypes.Boolean, false);
            DataAccessor operationOverflowValidAccessor = DataAccessor.Create(baseBD, operationOverflowValidDataItem, Direction.Input);
            LinearAlgebraMatrixTransposeFrameBasedNode matrixTransposeNode = new LinearAlgebraMatrixTransposeFrameBasedNode(
                vi.BlockDiagram,
                InputPattern,
                ResourceOption,
                RowSize,
                ColumnSize,
                IsConjugation);
            // The inner node's terminal types mirror this node's. Its Y also takes over Y's
            // override attributes, so the output rounding and overflow settings carry into the
            // hardware template.
            matrixTransposeNode.X.DataType = XTerminal.DataType;
            matrixTransposeNode.Y.DataType = YTerminal.DataType;
            OverrideAttributes.CopyAttributes(YTerminal, matrixTransposeNode.Y);

            //Define Callee Logic (invalid data gating using "And Primitive")
            var and = AndPrimitive.Create(baseBD);
            WiringHelpers.WireTogether(and.XTerminal, dataInValidAccessor.Terminal);
            WiringHelpers.WireTogether(and.YTerminal, dataInValidAccessor.Terminal);
            WiringHelpers.WireTogether(matrixTransposeNode.X, dataInAccessor.Terminal);
            // Each firing start marks the start of an input frame for the inner node.
            WiringHelpers.WireTogether(matrixTransposeNode.InputFrameStart, firingStartAccessor.Terminal);
            // Enable is tied to a true constant.
            WiringHelpers.WireTogether(matrixTransposeNode.Enable, Constant.Create(baseBD, true).OutputTerminal);
            WiringHelpers.WireTogether(matrixTransposeNode.Y, dataOutAccessor.Terminal);
            WiringHelpers.WireTogether(matrixTransposeNode.OperationOverflow, operationOverflowAccessor.Terminal);
            // One OutputValid drives both valid flags, so the result and its overflow flag are
            // always marked valid together.
            WiringHelpers.WireTogether(matrixTransposeNode.OutputValid, dataOutValidAccessor.Terminal);
            WiringHelpers.WireTogether(matrixTransposeNode.OutputValid, operationOverflowValidAccessor.Terminal);
            // Ready for input is tied true, so the template never holds back input.
            WiringHelpers.WireTogether(readyForInputAccessor.Terminal, Constant.Create(baseBD, true).OutputTerminal);

            return Task.FromResult(vi);
        }
        #endregion

        #region IAsyncDspNodeDfirTransform BehavioralSimulation

        private static readonly string _emulationVIName = LocalizationHelpers.NotLocalized("DSPD_MatrixTranspose_SimTemplateVectorIn_BehavioralSimulation.gvi");
        private static readonly string _inputNameXr = LocalizationHelpers.NotLocalized("real data in");
        private static readonly string _inputNameXi = LocalizationHelpers.NotLocalized("imaginary data in");

        private static readonly string _inputNameSimConfigArray = LocalizationHelpers.NotLocalized("MatrixTransposeConfigArray");
        private static readonly string _inputNameFullType = LocalizationHelpers.NotLocalized("full type");
        private static readonly string _inputNameRsltType = LocalizationHelpers.NotLocalized("rslt type");

        private static readonly string _outputNameYr = LocalizationHelpers.NotLocalized("real data out");
        private static readonly string _outputNameYi = LocalizationHelpers.NotLocalized("imaginary data out");
        private static readonly string _outputNameOverflow = LocalizationHelpers.NotLocalized("overflow");

        /// <summary>
        /// Defines the transformation of the node during behavioral simulation.
        /// This includes calling a template VI to implement a subroutine for this node.
        /// </summary>
        /// <param name="dfirRoot">This node's Dfir root.</param>
        /// <param name="compileInfo">Compile settings for the project that is currently being compiled.</param>
        /// <returns>Returns a task that has the replacement node for this node.</returns>
        public async Task BehavioralSimulationTransformAsync(DfirRoot dfirRoot, DspDiagramCompileInfo compileInfo)
        {
            // Y's type is read before X may be rewritten into an array below. It alone decides
            // between the fixed-point and the floating-point path.
            ValriTor outputType = YTerminal.DataType;

            if (!XTerminal.DataType.IsArray())
            {
                // Scalar input is turned into a 1D array so both simulation paths can reshape or
                // split it as an array.
                XTerminal.DataType = XTerminal.DataType.MakeArray();
            }

            if (GetElementType(outputType).IsAnyFixedPoint())
            {
                await BehavioralSimulationFixedPointTransformAsync(this, compileInfo);
            }
            else
            {
                BehavioralSimulationFloatingPointTransform(dfirRoot);

                // The floating-point simulation has no overflow, so the overflow output is
                // replaced by a constant false.
                Constant overflow = Constant.Create(ParentDiagram, false);
                BehavioralSimulationUtilities.ReplaceOutputTerminal(OperationOverflowTerminal, overflow.OutputTerminal);

                // The node is removed only after its Y and overflow outputs have been redirected.
                RemoveFromGraphWithUnwire();
            }
        }

        /// <summary>
        /// Defines the transformation of the matrix transpose node during behavioral simulation
        /// when the data used is in floating point format.
        /// </summary>
        /// <param name="vi">This node's VI.</param>
        public void BehavioralSimulationFloatingPointTransform(DfirRoot vi)
        {
            uint rowSize = RowSize;
            uint columnSize = ColumnSize;

            // load input
            Terminal inReshaped = XTerminal; // inReshaped is input after it has been reshaped to ROW,COL

            // The result is always row-wise. For example, a 2x3 matrix sent by column arrives as 6
            // values, is reshaped to 3x2 and is then transposed to 2x3.
            inReshaped = ReshapeInputTerminalIntoRowwise2DArray(ParentDiagram, inReshaped, InputPattern, rowSize, columnSize);

            if (IsConjugation)
            {
                // Conjugation happens before transposing. Real element types pass through
                // unchanged.
                inReshaped = ConjugateInputTerminal(ParentDiagram, inReshaped);
            }

            // The transpose has ColumnSize rows, so columnSize is passed below as the row count.
            Terminal transposedArray = DoMatrixTranspose(ParentDiagram, inReshaped);

            // reshape output to be back in original pattern
            Terminal output = ReshapeOutputTerminalInto1DArray(ParentDiagram, transposedArray, InputPattern, columnSize, rowSize);

            BehavioralSimulationUtilities.ReplaceOutputTerminal(YTerminal, output);
        }

        #region Floating Point SM
        /// <summary>
        /// This methods takes an input 2D array and applies a matrix transpose operation 
        /// by wiring the 2D array through a tranpose node.
        /// </summary>
        /// <param name="diagram">Diagram to place the nodes in.</param>
        /// <param name="terminalX">Input Matrix, Assumed to be in Row-Wise Pattern</param>
        /// <returns>2D array terminal that transposes Input X.</returns>
        private Terminal DoMatrixTranspose(Diagram diagram, Terminal terminalX)
        {
            Transpose2DArrayPrimitive node = BehavioralSimulationUtilities.CreateNode<Transpose2DArrayPrimitive>(
                diagram, this, null, Transpose2DArrayPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(terminalX, node.TwoDArrayTerminal);
            return node.TransposedArrayTerminal;
        }

        /// <summary>
        /// Creates a "Complex Conjugate Primitive" node and connects it to a terminal if the input type is complex.
        /// </summary>
        /// <param name="diagram">Parent Diagram</param>
        /// <param name="terminal">Input Terminal</param>
        /// <returns>Returns the conjugate generated terminal.</returns>
        private Terminal ConjugateInputTerminal(Diagram diagram, Terminal terminal)
        {
            // Only complex elements are conjugated. A terminal with real elements is returned as
            // is.
            if (GetElementType(terminal.DataType).IsComplex())
            {
                ComplexConjugatePrimitive node = BehavioralSimulationUtilities.CreateNode<ComplexConjugatePrimitive>(
                    diagram, this, null, ComplexConjugatePrimitive.Create);
                BehavioralSimulationUtilities.ConnectTerminals(terminal, node.XPlusIyTerminal);
                terminal = node.XMinusIyTerminal;
            }
            return terminal;
        }

        /// <summary>
        /// Creates a "Reshape Array" node and, for a column-wise pattern, a "Transpose 2D Array" node
        /// to reorganize the data array.
        /// </summary>
        /// <param name="diagram">Diagram to place the nodes in.</param>
        /// <param name="inTerminal">Input Array with unshaped configuration.</param>
        /// <param name="pattern">Input array pattern, (Row or Column)<see cref="LinearAlgebraMatrixTransposeConstants.InputPatternType"/></param>
        /// <param name="numberOfRows">Number of rows in the matrix (M)</param>
        /// <param name="numberOfColumns">Number of columns in the matrix (N)</param>
        /// <returns>2D array terminal holding Input X in row-wise order.</returns>
        private Terminal ReshapeInputTerminalIntoRowwise2DArray(Diagram diagram, Terminal inTerminal, LinearAlgebraMatrixTransposeConstants.InputPatternType pattern, uint numberOfRows, uint numberOfColumns)
        {
            var isPatternColumnWise = pattern == LinearAlgebraMatrixTransposeConstants.InputPatternType.Column;
            var elementType = GetElementType(inTerminal.DataType);

            // In Column pattern the array holds one column after another. It is first read as
            // ColumnSize rows and then transposed back to RowSize rows.
            int numRows = (int)(isPatternColumnWise ? numberOfColumns : numberOfRows);
            int numColumns = (int)(isPatternColumnWise ? numberOfRows : numberOfColumns);

            ReshapeArrayNode node1 = ReshapeArrayNode.Create(diagram, 2);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, numRows, PFTypes.Int32, node1.GetDimensionSizeTerminal(0));
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, numColumns, PFTypes.Int32, node1.GetDimensionSizeTerminal(1));

            BehavioralSimulationUtilities.ReplaceInputTerminal(inTerminal, node1.ArrayInTerminal);

            Terminal transposedArray = node1.ArrayOutTerminal;
            if (isPatternColumnWise)
            {
                Transpose2DArrayPrimitive node2 = BehavioralSimulationUtilities.CreateNode<Transpose2DArrayPrimitive>(
                    diagram, this, null, Transpose2DArrayPrimitive.Create);
                BehavioralSimulationUtilities.ConnectTerminals(node1.ArrayOutTerminal, node2.TwoDArrayTerminal);
                transposedArray = node2.TransposedArrayTerminal;
            }
            // The result type is set explicitly to a 2D array of the input element type.
            transposedArray.DataType = elementType.MakeArray(2);
            return transposedArray;
        }

        /// <summary>
        /// Creates the reshape and the "Transpose 2D Array node" for a given 2D array output. 
        /// </summary>
        /// <param name="diagram">Diagram to place the nodes in.</param>
        /// <param name="the2DArrayTerminal">[Number of Columns x Number of rows] matrix terminal.</param>
        /// <param name="pattern">Input array pattern, (Row or Column)<see cref="LinearAlgebraMatrixTransposeConstants.InputPatternType"/></param>
        /// <param name="numberOfRows">Number of rows in the matrix (M)</param>
        /// <param name="numberOfColumns">Number of columns in the matrix (N)</param>
        /// <returns>1D array element terminal of the reshaped input array in the specified row based format.</returns>
        private Terminal ReshapeOutputTerminalInto1DArray(Diagram diagram, Terminal the2DArrayTerminal, LinearAlgebraMatrixTransposeConstants.InputPatternType pattern, uint numberOfRows, uint numberOfColumns)
        {
            Terminal OutTerminal = the2DArrayTerminal;

            // Column pattern transposes back, so flattening gives column-after-column order, the
            // same order the input arrived in.
            if (pattern == LinearAlgebraMatrixTransposeConstants.InputPatternType.Column)
            {
                Transpose2DArrayPrimitive node1 = BehavioralSimulationUtilities.CreateNode<Transpose2DArrayPrimitive>(
                   diagram, this, null, Transpose2DArrayPrimitive.Create);
                BehavioralSimulationUtilities.ConnectTerminals(the2DArrayTerminal, node1.TwoDArrayTerminal);
                OutTerminal = node1.TransposedArrayTerminal;
            }

            // Reshaping to 1 x (rows * columns) and then indexing row 0 flattens to 1D. For
            // example, a 4x3 transpose becomes a 1x12 array and then 12 elements.
            ReshapeArrayNode node2 = ReshapeArrayNode.Create(diagram, 2);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, 1, PFTypes.Int32, node2.GetDimensionSizeTerminal(0));
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, (int)(numberOfRows * numberOfColumns), PFTypes.Int32, node2.GetDimensionSizeTerminal(1));

            BehavioralSimulationUtilities.ConnectTerminals(OutTerminal, node2.ArrayInTerminal);

            ArrayIndexNode node3 = ArrayIndexNode.Create(diagram, 2, 1);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, 0, PFTypes.Int32, node3.GetIndexTerminal(0, 0));

            BehavioralSimulationUtilities.ConnectTerminals(node2.ArrayOutTerminal, node3.ArrayInTerminal);

            return node3.GetElementOutTerminal(0);
        }
        #endregion
        #region Fixed Point SM

        /// <summary>
        /// Defines the transformation of the matrix transpose node during behavioral simulation
        /// when the data in is fixed point and calls a gvi to do the fixed point operation.
        /// </summary>
        /// <param name="matrixTranspose">The MatrixTranspose node to do the transformation on.</param>
        /// <param name="compileInfo">Compile settings for the project that is currently being compiled.</param>
        /// <returns>Returns the transform dfir for the node.</returns>
        private async Task BehavioralSimulationFixedPointTransformAsync(MatrixTransposeNode matrixTranspose, DspDiagramCompileInfo compileInfo)
        {
            Diagram diagram = matrixTranspose.ParentDiagram;
            Terminal inTerminal = matrixTranspose.XTerminal;
            Terminal outTerminal = matrixTranspose.YTerminal;

            ValriTor outputType = inTerminal.DataType;
            ValriTor inputType = outTerminal.DataType;

            // Here outputType holds X's type and inputType holds Y's. realInDataType comes from X
            // and realOutDataType from Y.
            bool isInReal = !LinearAlgebraSimulationUtilities.IsAnyComplexFixedPointDataType(outputType);
            ValriTor realInDataType = LinearAlgebraSimulationUtilities.GetRealDataType(outputType);
            ValriTor realOutDataType = LinearAlgebraSimulationUtilities.GetRealDataType(inputType);

            //call the emulation routine
            DfirRoot templateVI = await compileInfo.GetDfirFromTemplateAsync(_emulationVIName, matrixTranspose.ParentDiagram);
            // The template is called as a subroutine. Its inputs and outputs are wired before it
            // is inlined, and the original node is removed last.
            MethodCall templateMethodCall = MethodCall.Create(diagram, templateVI);

            WireUpInputsOfEmulationVI(diagram, matrixTranspose, templateMethodCall, templateVI, isInReal, realInDataType);
            WireUpOutputsOfEmulationVI(diagram, matrixTranspose, templateMethodCall, templateVI, realOutDataType);
            InlineSubroutineTransform.ReplaceNodeWithSubroutine(templateMethodCall, templateVI, diagram);

            matrixTranspose.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// Wires the outputs of the Emulation VI to connect to the original that is being transformed.
        /// </summary>
        /// <param name="diagram">The diagram to contain new nodes</param>
        /// <param name="matrixTranspose">The Matrix Transpose node being transformed</param>
        /// <param name="templateMethodCall">The template node that will replace the original node.</param>
        /// <param name="templateDfir">The DfirRoot for the template VI.</param>
        /// <param name="outDataType">The Output of the Emulation VI</param>
        private static void WireUpOutputsOfEmulationVI(Diagram diagram, MatrixTransposeNode matrixTranspose, MethodCall templateMethodCall, DfirRoot templateDfir, ValriTor outDataType)
        {
            //wire up the output signals
            Terminal outTerminal = matrixTranspose.YTerminal;
            ValriTor elementType = LinearAlgebraUtilities.GetElementType(outTerminal.DataType);

            Terminal originalOverflowTerminal = matrixTranspose.OperationOverflowTerminal;
            Terminal overflowTerminal;

            // The template returns real and imaginary parts separately. A complex Y is rebuilt
            // from both, while a real Y takes only the real output.
            if (elementType.IsAnyComplexFixedPoint())
            {
                ReOrImToComplexPrimitive combineRealAndImag = ReOrImToComplexPrimitive.Create(diagram);
                combineRealAndImag.XTerminal.DataType = outDataType;
                combineRealAndImag.YTerminal.DataType = outDataType;
                combineRealAndImag.XPlusIyTerminal.DataType = outTerminal.DataType;

                Terminal realTerminal = templateMethodCall.GetTerminalByUserVisibleName(_outputNameYr, templateDfir);
                Terminal imagTerminal = templateMethodCall.GetTerminalByUserVisibleName(_outputNameYi, templateDfir);
                BehavioralSimulationUtilities.ConnectTerminals(realTerminal, combineRealAndImag.XTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(imagTerminal, combineRealAndImag.YTerminal);

                BehavioralSimulationUtilities.ReplaceOutputTerminal(outTerminal, combineRealAndImag.XPlusIyTerminal);
            }
            else
            {
                Terminal simulationOutput = templateMethodCall.GetTerminalByUserVisibleName(_outputNameYr, templateDfir);
                BehavioralSimulationUtilities.ReplaceOutputTerminal(outTerminal, simulationOutput);
            }

            // In the fixed-point path, overflow always comes from the template.
            overflowTerminal = templateMethodCall.GetTerminalByUserVisibleName(_outputNameOverflow, templateDfir);
            BehavioralSimulationUtilities.ReplaceOutputTerminal(originalOverflowTerminal, overflowTerminal);
        }

        /// <summary>
        /// Wires the inputs of the original node to the inputs of the Emulation VI
        /// </summary>
        /// <param name="diagram">The diagram to contain new nodes</param>
        /// <param name="matrixTranspose">The Matrix Transpose node being transformed</param>
        /// <param name="templateMethodCall">The template node that will replace the original node.</param>
        /// <param name="templateDfir">The DfirRoot for the template VI.</param>
        /// <param name="isXReal">True if the input x is real, false if input is complex.</param>
        /// <param name="dataTypeX">The input type of the Emulation VI, which is either equal to the input x or a portion of input x if input x is complex.</param>
        private void WireUpInputsOfEmulationVI(Diagram diagram, MatrixTransposeNode matrixTranspose, MethodCall templateMethodCall, DfirRoot templateDfir, bool isXReal, ValriTor dataTypeX)
        {
            Terminal outputSimCacheArray = CreateSimConfigArraySrcTerminal(diagram, matrixTranspose);
            Terminal emuListSimCacheArrayDst = templateMethodCall.GetTerminalByUserVisibleName(_inputNameSimConfigArray, templateDfir);
            BehavioralSimulationUtilities.ConnectTerminals(outputSimCacheArray, emuListSimCacheArrayDst);

            //add full type
            ValriTor resultDataType = LinearAlgebraUtilities.GetElementType(matrixTranspose.YTerminal.DataType);
            // These constants carry the real parts of FullType and of Y's element type. Their
            // values are defaults, so they convey only types.
            ValriTor realFullType = LinearAlgebraSimulationUtilities.GetRealDataType(matrixTranspose.FullType);
            ValriTor realResultType = LinearAlgebraSimulationUtilities.GetRealDataType(resultDataType);
            Terminal fullTypeSrc = Constant.Create(diagram, realFullType.CreateDefaultValue(), realFullType).OutputTerminal;
            Terminal rsltTypeSrc = Constant.Create(diagram, realResultType.CreateDefaultValue(), realResultType).OutputTerminal;
            Terminal fullTypeDst = templateMethodCall.GetTerminalByUserVisibleName(_inputNameFullType, templateDfir);
            BehavioralSimulationUtilities.ConnectTerminals(fullTypeSrc, fullTypeDst);
            Terminal rsltTypeDst = templateMethodCall.GetTerminalByUserVisibleName(_inputNameRsltType, templateDfir);
            BehavioralSimulationUtilities.ConnectTerminals(rsltTypeSrc, rsltTypeDst);

            Terminal inXReal = matrixTranspose.XTerminal;
            Terminal ntyXReal = templateMethodCall.GetTerminalByUserVisibleName(_inputNameXr, templateDfir);
            Terminal ntyXImag = templateMethodCall.GetTerminalByUserVisibleName(_inputNameXi, templateDfir);

            if (isXReal)
            {
                // For real input the template still needs an imaginary input. A zero array of
                // RowSize * ColumnSize one-bit unsigned fixed-point elements is supplied, e.g. 12
                // zeros for a 3x4 matrix.
                int arraySize = (int)(matrixTranspose.RowSize * matrixTranspose.ColumnSize);
                InitializeArrayNode lSundryInitArray = InitializeArrayNode.Create(diagram, 1);
                ValriTor nyArrayElementTypeInt32 = PFTypes.Factory.MakeUnsignedFixedPoint(1, 0);
                object defaultValue = DataServices.ConvertData(0, nyArrayElementTypeInt32);
                BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, defaultValue, nyArrayElementTypeInt32, lSundryInitArray.ValueInTerminal);
                BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, arraySize, PFTypes.Int32, lSundryInitArray.GetDimensionSizeTerminal(0));

                Terminal lSundryArray = lSundryInitArray.ArrayOutTerminal;

                BehavioralSimulationUtilities.ReplaceInputTerminal(inXReal, ntyXReal);
                BehavioralSimulationUtilities.ConnectTerminals(lSundryArray, ntyXImag);
            }
            else
            {
                // Complex input is split into real and imaginary arrays, each typed as the real
                // part of X.
                ComplexToReOrImPrimitive decomposeComplex = ComplexToReOrImPrimitive.Create(diagram);
                decomposeComplex.XTerminal.DataType = dataTypeX;
                decomposeComplex.YTerminal.DataType = dataTypeX;
                decomposeComplex.XPlusIyTerminal.DataType = inXReal.DataType;

                BehavioralSimulationUtilities.ReplaceInputTerminal(inXReal, decomposeComplex.XPlusIyTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(decomposeComplex.XTerminal, ntyXReal);
                BehavioralSimulationUtilities.ConnectTerminals(decomposeComplex.YTerminal, ntyXImag);

                if (IsConjugation)
                {
                    // The conjugate node is spliced between X's original source and the
                    // decomposer, so conjugation happens before splitting. Its input is typed as
                    // FullType and its output is overridden to that same type.
                    Terminal decomposeSrc = WiringHelpers.GetImmediateSourceTerminal(decomposeComplex.XPlusIyTerminal);
                    ComplexConjugatePrimitive conjugateNode = BehavioralSimulationUtilities.CreateNode<ComplexConjugatePrimitive>(
                        diagram, this, null, ComplexConjugatePrimitive.Create);
                    BehavioralSimulationUtilities.ConnectTerminals(decomposeSrc, conjugateNode.XPlusIyTerminal);
                    BehavioralSimulationUtilities.ConnectTerminals(conjugateNode.XMinusIyTerminal, decomposeComplex.XPlusIyTerminal);
                    conjugateNode.XPlusIyTerminal.DataType = FullType;
                    conjugateNode.XMinusIyTerminal.Override(conjugateNode.XPlusIyTerminal);
                }
            }
        }

        private static Terminal CreateSimConfigArraySrcTerminal(Diagram diagram, MatrixTransposeNode matrixTranspose)
        {
            //The ConfigArray is generated with all the immediates that are fed to the emulation VI
            BuildArrayNode srcBuilder = BuildArrayNode.Create(diagram, 7, true);

            // The template reads seven UInt32 entries in this fixed index order: row count, column
            // count, a constant 0, the pattern flag (1 for Column), overflow mode, quantization
            // mode and the vector flag.
            Terminal xDimSizeDst = srcBuilder.GetElementInTerminal(0);
            Terminal yDimSizeDst = srcBuilder.GetElementInTerminal(1);
            Terminal matrixTransposeOrderDst = srcBuilder.GetElementInTerminal(2);
            Terminal isConjDst = srcBuilder.GetElementInTerminal(3);
            Terminal overflowModeDst = srcBuilder.GetElementInTerminal(4);
            Terminal quantModeDst = srcBuilder.GetElementInTerminal(5);
            Terminal returnVectorDst = srcBuilder.GetElementInTerminal(6);

            bool IsPatternColumnWise = matrixTranspose.InputPattern == LinearAlgebraMatrixTransposeConstants.InputPatternType.Column;

            Terminal yTerminal = matrixTranspose.YTerminal;

            UInt32 overflowMode = LinearAlgebraSimulationUtilities.TranslateOverflowMode(yTerminal.GetOverflowMode());
            UInt32 quantMode = LinearAlgebraSimulationUtilities.TranslateQuantizationMode(yTerminal.GetQuantizationMode());
            // The vector flag is taken from Y's type.
            UInt32 resultingIsVectorInt = LinearAlgebraSimulationUtilities.TranslateOutputScalarVector(yTerminal.DataType.IsArray());

            Terminal xDimSizeSrc = Constant.Create(diagram, matrixTranspose.RowSize, PFTypes.UInt32).OutputTerminal;
            Terminal yDimSizeSrc = Constant.Create(diagram, matrixTranspose.ColumnSize, PFTypes.UInt32).OutputTerminal;
            Terminal matrixTransposeOrderSrc = Constant.Create(diagram, 0U, PFTypes.UInt32).OutputTerminal;
            Terminal isConjSrc = Constant.Create(diagram, (IsPatternColumnWise ? 1U : 0U), PFTypes.UInt32).OutputTerminal;
            Terminal overflowModeSrc = Constant.Create(diagram, overflowMode, PFTypes.UInt32).OutputTerminal;
            Terminal quantModeSrc = Constant.Create(diagram, quantMode, PFTypes.UInt32).OutputTerminal;
            Terminal returnVectorSrc = Constant.Create(diagram, resultingIsVectorInt, PFTypes.UInt32).OutputTerminal;

            BehavioralSimulationUtilities.ConnectTerminals(xDimSizeSrc, xDimSizeDst);
            BehavioralSimulationUtilities.ConnectTerminals(yDimSizeSrc, yDimSizeDst);
            BehavioralSimulationUtilities.ConnectTerminals(matrixTransposeOrderSrc, matrixTransposeOrderDst);
            BehavioralSimulationUtilities.ConnectTerminals(isConjSrc, isConjDst);
            BehavioralSimulationUtilities.ConnectTerminals(overflowModeSrc, overflowModeDst);
            BehavioralSimulationUtilities.ConnectTerminals(quantModeSrc, quantModeDst);
            BehavioralSimulationUtilities.ConnectTerminals(returnVectorSrc, returnVectorDst);

            //return bundle terminal
            return srcBuilder.ArrayOutTerminal;
        }
        #endregion
        #endregion

        #region IConfigurableTerminalOperator

        /// <summary>
        /// Returns an operator class describing the operation performed by Matrix Transpose node.
        /// </summary>
        public ConfigurableTerminalOperatorClass OperatorClass
        {
            get { return ConfigurableTerminalOperatorClass.MatrixTransposeNode; }
        }

        /// <summary>
        /// Matrix Transposeode operation modes do not depend on the input data type, so return true.
        /// </summary>
        public bool IsConfigurable
        {
            get { return true; }
        }

        /// <summary>
        /// Matrix transpose node is never clumpable
        /// </summary>
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            // The node is never clumpable, whatever the implementation mode.
            return true;
        }
        
        #endregion
    }
}
