/*
 * Represents a configurable matrix multiply, C = A × B with A of M×L and B of L×N, as a dataflow
 * node that the compiler processes in stages. Type propagation sets the input and output terminal
 * types from the input and output patterns. It then recomputes the cached singleton properties
 * that later transforms read: full product type, DSP fit, resolution, pipeline stage split and
 * implementation option. For hardware, the node becomes a reentrant sub-diagram around a
 * frame-based core node with valid and ready handshakes. For behavioral simulation, floating-point
 * C is rebuilt as nested For loops of dot products, while fixed-point C inlines a template VI
 * whose dot-product call is swapped for a low- or high-resolution variant chosen by the full
 * product's bit width.
 */
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.Fpga.Compiler;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Restricted.Fpga;
using NationalInstruments.Restricted.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler;
using NationalInstruments.Restricted.Fpga.Compiler.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Interfaces;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using System;
using System.Linq;
using System.Threading.Tasks;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Dfir
{
    /// <summary>
    /// MatrixMultiplyNode Class
    /// </summary>
    public class MatrixMultiplyNode : NodeExtension, IElementsPerTokenNode, IAsyncDspNodeDfirTransform,
        IAnalysisOverrides, IFixedPointOperationInformation
    {
        /// <summary>
        /// Template names for fixed-point behavioral simulation.
        /// GetMatrixMultiplySimulationDfirRootAsync picks the high-resolution one when the real
        /// part of FullAMultiplyBType is wider than MaxWordLength bits, and the low-resolution one
        /// otherwise.
        /// </summary>
        static readonly string _lowResEmulationVIName = LocalizationHelpers.NotLocalized("DSPD_MatrixMultiply_SimTemplateVinVout_BehavioralSimulation.gvi"); //$NON-NLS-1$
        static readonly string _highResEmulationVIName = LocalizationHelpers.NotLocalized("DSPD_MatrixMultiply_SimTemplateVinVout_BehavioralSimulation_HiRes.gvi"); //$NON-NLS-1$

        /// <summary>
        /// User-visible terminal names on the emulation template for the real and imaginary parts
        /// of A and B. WireUpInputsOfEmulationVI looks terminals up by these strings, so they must
        /// match the template's labels exactly.
        /// </summary>
        static readonly string _inputNameAr = LocalizationHelpers.NotLocalized("Ar"); //$NON-NLS-1$
        static readonly string _inputNameAi = LocalizationHelpers.NotLocalized("Ai"); //$NON-NLS-1$
        static readonly string _inputNameBr = LocalizationHelpers.NotLocalized("Br"); //$NON-NLS-1$
        static readonly string _inputNameBi = LocalizationHelpers.NotLocalized("Bi"); //$NON-NLS-1$
        /// <summary>
        /// The cluster name is read only by CreateSimConfigClusterSrcTerminal. The array name is
        /// the configuration input that WireUpInputsOfEmulationVI wires.
        /// </summary>
        static readonly string _inputNameSimConfigCluster = LocalizationHelpers.NotLocalized("MatrixMultiplyConfigCluster"); //$NON-NLS-1$
        static readonly string _inputNameSimConfigArray = LocalizationHelpers.NotLocalized("MatrixMultiplyConfigArray"); //$NON-NLS-1$

        /// <summary>
        /// Output names on the emulation template. Cr carries the real part of C, or all of C when
        /// C is real, and Ci carries the imaginary part. The overflow name gives the flag that
        /// replaces OperationOverflowTerminal.
        /// </summary>
        static readonly string _outputNameCr = LocalizationHelpers.NotLocalized("Cr"); //$NON-NLS-1$
        static readonly string _outputNameCi = LocalizationHelpers.NotLocalized("Ci"); //$NON-NLS-1$
        static readonly string _outputNameOverflow = LocalizationHelpers.NotLocalized("operation overflow"); //$NON-NLS-1$

        /// <summary>
        /// Name of the dot-product call inside the low-resolution template.
        /// GetMatrixMultiplySimulationDfirRootAsync finds the MethodCall whose last name identifier
        /// equals this string and inlines a retyped copy of this template in its place.
        /// </summary>
        static readonly string _lowResDotProductVIName = LocalizationHelpers.NotLocalized("DSPD_MatrixMultiply_CalculateDotProduct_BehavioralSimulation.gvi"); //$NON-NLS-1$

        /// <summary>
        /// The only way to get at the Vi to call for high resolution moment times, but
        /// this is based on the one chosen for the functional emulation for DFXP
        /// and shouldn't be changed. If it must be changed, that is a fundamental change
        /// that indicates behavioral simulation has been changed for this primitive.
        /// </summary>
        public static readonly string HighResDotProductVIName = LocalizationHelpers.NotLocalized("MatrixMultiply_DfxpCalculateDotProductInt64.gvi"); //$NON-NLS-1$

        /// <summary>
        /// Bit-width limit shared by two places: the high-resolution judgement in
        /// UpdateInternalStateValue and the template choice in
        /// GetMatrixMultiplySimulationDfirRootAsync. For example, a 70-bit real full product type
        /// exceeds it and selects the high-resolution template.
        /// </summary>
        const short MaxWordLength = 64;

        /// <summary>
        /// Initializes a new instance of the <see cref="MatrixMultiplyNode" /> class.
        /// </summary>
        /// <param name="matrixMultiplyConfig"> The config class containing info about the node. </param>
        /// <param name="parentDiagram"> Parent diagram. </param>
        protected MatrixMultiplyNode(IMatrixMultiplyConfig matrixMultiplyConfig, Diagram parentDiagram)
            : base(parentDiagram)
        {
            // Add a behavior to the node
            AddSupportForLayer(DefinedLayers.BehavioralSimulation | DefinedLayers.FrameBased);

            // Two inputs and two outputs, so Terminals[0] and [1] are A and B, and Terminals[2]
            // and [3] are C and the overflow flag. The terminal properties below index into this
            // fixed order.
            AllocateAllTerminals(2, 2);

            // These initial types come from the config. DoTypePropagationAsync later replaces the
            // input types from the wiring or the defaults, and derives C from them.
            ATerminal.DataType = matrixMultiplyConfig.InputATerminal.DataType;
            BTerminal.DataType = matrixMultiplyConfig.InputBTerminal.DataType;
            CTerminal.DataType = matrixMultiplyConfig.OutputCTerminal.DataType;
            OperationOverflowTerminal.DataType = PFTypes.Boolean;

            // The scalar properties must be assigned before UpdateInternalStateValue runs, because
            // it reads M, L, N, the conjugate flags, the patterns, InitiationInterval and
            // PipelineStages to derive the cached values.
            M = matrixMultiplyConfig.M;
            L = matrixMultiplyConfig.L;
            N = matrixMultiplyConfig.N;
            ConjugateA = matrixMultiplyConfig.ConjugateA;
            ConjugateB = matrixMultiplyConfig.ConjugateB;
            InputPatternA = matrixMultiplyConfig.InputPatternA;
            InputPatternB = matrixMultiplyConfig.InputPatternB;
            InitiationInterval = matrixMultiplyConfig.InitiationInterval;
            OutputPatternC = matrixMultiplyConfig.OutputPatternC;
            PipelineStages = matrixMultiplyConfig.PipelineStages;

            // Pre-calculate for all the singleton properties
            UpdateInternalStateValue();
        }

        /// <summary>
        /// This constructor will be called during Diagram.Clone().
        /// </summary>
        /// <param name="parentDiagram"> Diagram which will contain this new instance of the node. </param>
        /// <param name="copyInfo"> Clone context. </param>
        /// <param name="nodeToCopy"> The node to be copied. </param>
        protected MatrixMultiplyNode(Diagram parentDiagram, MatrixMultiplyNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentDiagram, nodeToCopy, copyInfo)
        {
            // The clone copies the derived values (full product type, DSP fit, resolution, stage
            // counts, implementation option) together with the configuration. It therefore matches
            // the source without calling UpdateInternalStateValue, and any derived property added
            // to that method must also be copied here.
            ConjugateA = nodeToCopy.ConjugateA;
            ConjugateB = nodeToCopy.ConjugateB;
            M = nodeToCopy.M;
            L = nodeToCopy.L;
            N = nodeToCopy.N;
            InputPatternA = nodeToCopy.InputPatternA;
            InputPatternB = nodeToCopy.InputPatternB;
            InitiationInterval = nodeToCopy.InitiationInterval;
            ImplementationDetails = nodeToCopy.ImplementationDetails;
            OutputPatternC = nodeToCopy.OutputPatternC;
            PipelineStages = nodeToCopy.PipelineStages;
            FullAMultiplyBType = nodeToCopy.FullAMultiplyBType;
            IsFitInDSP48 = nodeToCopy.IsFitInDSP48;
            IsHighResolution = nodeToCopy.IsHighResolution;
            InputStages = nodeToCopy.InputStages;
            MultiplyStages = nodeToCopy.MultiplyStages;
            AddSubStages = nodeToCopy.AddSubStages;
        }

        /// <summary>
        /// Creates the node.
        /// </summary>
        /// <param name="config">The config class containing info about the node.</param>
        /// <param name="parentDiagram">The diagram in which the node will be created.</param>
        /// <returns>The new instance of the node.</returns>
        public static MatrixMultiplyNode Create(IMatrixMultiplyConfig config, Diagram parentDiagram)
        {
            // Public entry point to the protected constructor. The returned node already has its
            // cached singleton properties computed from the config's terminal types.
            return new MatrixMultiplyNode(config, parentDiagram);
        }

        /// <summary>
        /// Copies node into another diagram.
        /// </summary>
        /// <param name="newParentNode"> New parent node. </param>
        /// <param name="copyInfo"> The NodeCopyInfo structure. </param>
        /// <returns> Copy of MatrixMultiplyNode node. </returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Used when a diagram is cloned. The new parent must be a Diagram, since the cast
            // throws for any other node type.
            return new MatrixMultiplyNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets a value indicating whether matrix A should be conjugated.
        /// Conjugated means the imaginary part of element is negated.
        /// </summary>
        public bool ConjugateA { get; private set; }

        /// <summary>
        /// Gets a value indicating whether matrix B should be conjugated.
        /// Conjugated means the imaginary part of element is negated.
        /// </summary>
        public bool ConjugateB { get; private set; }

        /// <summary>
        /// Gets the number of rows for matrix A and C.
        /// </summary>
        public uint M { get; private set; }

        /// <summary>
        /// Gets the number of columns for matrix A and rows for matrix B.
        /// </summary>
        public uint L { get; private set; }

        /// <summary>
        /// Gets the number of columns for matrix B and C.
        /// </summary>
        public uint N { get; private set; }

        /// <summary>
        /// Gets the pattern of input matrix A.
        /// </summary>
        public uint InputPatternA { get; private set; }

        /// <summary>
        /// Gets the pattern of input matrix B.
        /// </summary>
        public uint InputPatternB { get; private set; }

        /// <summary>
        /// Gets the II (initiation interval).
        /// II is the minimum number of clock cycles between successive multiplications.
        /// </summary>
        public uint InitiationInterval { get; private set; }

        /// <summary>
        /// Gets the output pattern of matrix C.
        /// </summary>
        public uint OutputPatternC { get; private set; }

        /// <summary>
        /// Gets the desired pipeline stages.
        /// </summary>
        public uint PipelineStages { get; private set; }

        /// <summary>
        /// Gets the data type of full result of matrix A times matrix B.
        /// </summary>
        public ValriTor FullAMultiplyBType { get; private set; }

        /// <summary>
        /// Gets a value indicating whether matrix multiply fits in DSP48s.
        /// </summary>
        public bool IsFitInDSP48 { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the node will use high resolution.
        /// </summary>
        public bool IsHighResolution { get; private set; }

        /// <summary>
        /// Gets the number of pipeline stages of input matrix.
        /// </summary>
        public uint InputStages { get; private set; }

        /// <summary>
        /// Gets the number of pipeline stages of multipliers.
        /// </summary>
        public uint MultiplyStages { get; private set; }

        /// <summary>
        /// Gets the number of pipeline stages of all adders and subtractors.
        /// </summary>
        public uint AddSubStages { get; private set; }

        /// <summary>
        /// Gets the core implementation details.
        /// </summary>
        public LinearAlgebraMatrixMultiplyConstants.ImplementationOption ImplementationDetails { get; private set; }

        /// <summary>
        /// Gets the A terminal.
        /// </summary>
        public Terminal ATerminal => Terminals[0];

        /// <summary>
        /// Gets the B terminal.
        /// </summary>
        public Terminal BTerminal => Terminals[1];

        /// <summary>
        /// Gets the C terminal.
        /// </summary>
        public Terminal CTerminal => Terminals[2];

        /// <summary>
        /// Gets the overflow of operation.
        /// </summary>
        public Terminal OperationOverflowTerminal => Terminals[3];

        /// <summary>
        /// Gets the number of elements per token for the given terminal as implemented on FPGA.
        /// </summary>
        /// <param name="terminal">Input or output terminal on the node.</param>
        /// <returns>Number of elements per token in a 2-d array</returns>
        public uint GetElementsPerTokenForTerminal(Terminal terminal)
        {
            // Default elements per token is 1
            uint elementsPerToken = 1;

            // Scalar terminals, including the Boolean overflow output, keep the default of one
            // element per token. Only array-typed terminals take a size from the patterns.
            if (terminal.DataType.IsArray())
            {
                // For A, a row carries L elements and a column carries M. Any other pattern, such
                // as Element, leaves the count at one. Example: M = 4, L = 3 with row input gives
                // 3 elements per token.
                if (terminal == ATerminal)
                {
                    if (InputPatternA == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Row)
                    {
                        elementsPerToken = L;
                    }
                    else if (InputPatternA == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Column)
                    {
                        elementsPerToken = M;
                    }
                }
                else if (terminal == BTerminal)
                {
                    // Device, by [row]/column/element, always decreases rank of array by one dimension.
                    // Row is the only input pattern that preserves the rank of array.
                    if (InputPatternB == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Row)
                    {
                        // The rank of A is 2, while rank of B is also 2.
                        elementsPerToken = N;
                    }
                    else if (InputPatternB == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Column)
                    {
                        // The rank of A is 2, while rank of B is 1
                        elementsPerToken = L;
                    }
                }
                else if (terminal == CTerminal)
                {
                    // For C, a row output holds N elements and a column output holds M. With M =
                    // 4, N = 2 and column output the count is 4, while a scalar pattern stays at
                    // 1.
                    if (OutputPatternC == (uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.Row)
                    {
                        elementsPerToken = N;
                    }
                    else if (OutputPatternC == (uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.Column)
                    {
                        elementsPerToken = M;
                    }
                }
            }

            return elementsPerToken;
        }

        /// <summary>
        /// Type given to an input terminal that is not wired during type propagation. It is used
        /// either as a scalar or as a fixed-size array of the pattern's length.
        /// </summary>
        public static ValriTor DefaultInputType => PFTypes.Factory.MakeFixedPoint(true, 1, 15);

        public static ValriTor DefaultOutputType => PFTypes.Factory.MakeFixedPoint(true, 3, 30);

        /// <summary>
        /// Central node type propagation
        /// </summary>
        /// <param name="node"> the node to do type propagation for</param>
        /// <param name="typePropagationAccessor"> 
        /// The type propagation accessor used to query information about the terminals.
        /// This will be null in situations where only one terminal has its data type set (e.g. Interactive configuration OM)
        /// </param>
        /// <param name="cancellationToken"> The cancellation token for the async task. </param>
        /// <returns> The Task.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // If both inputs are arrays, then output is also an array, but it can't be a 2-d array.
            bool arrayOutput = (InputPatternA == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Row ||
                 InputPatternA == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Column) && 
                 (InputPatternB == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Row ||
                 InputPatternB == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Column);

            // Per-token array lengths. A by row carries L values and otherwise M; B by row carries
            // N and otherwise L. Example: M = 4, L = 3, N = 2 with A by row and B by column gives
            // arrays of 3 and 3. These sizes matter only when arrayOutput is true, that is when
            // both A and B arrive by row or by column.
            uint arraySizeA = InputPatternA == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Row ? L : M;
            uint arraySizeB = InputPatternB == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Row ? N : L;

            // A wired input pulls its type from its source and is coerced to a scalar or to a
            // fixed-size array of arraySizeA. An unwired input takes the default type, so later
            // steps still see a numeric element type.
            if (SemanticAnalysisTools.TestRequiredTerminalConnected(ATerminal))
            {
                UpdateTerminalType(ATerminal, arrayOutput, arraySizeA);
            }
            else
            {
                // An unwired input gets the default fixed-point type, wrapped in a fixed-size
                // array of the expected length when both patterns are array patterns. With M = 4,
                // L = 3 and A by column, that is an array of 4.
                ATerminal.DataType = arrayOutput ? DefaultInputType.MakeFixedSizeArray(arraySizeA) : DefaultInputType;
            }

            if (SemanticAnalysisTools.TestRequiredTerminalConnected(BTerminal))
            {
                UpdateTerminalType(BTerminal, arrayOutput, arraySizeB);
            }
            else
            {
                BTerminal.DataType = arrayOutput ? DefaultInputType.MakeFixedSizeArray(arraySizeB) : DefaultInputType;
            }

            // The error covers a 1×1 A (M and L both 1) or a 1×1 B (L and N both 1). It is only
            // reported: propagation continues so C still receives a type. Example: M = 1, L = 1, N
            // = 5 trips the first condition.
            if ((M == 1 && L == 1) || (L == 1 && N == 1))
            {
                // Matrix multiply core can not accept vectors on both of the input terminals.
                // It can accept one vector input port at a time.
                node.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,
                    FpgaTargetErrorMessage.MatrixMultiplyCannotAccept1By1, null);
            }

            // Update node's singleton properties.
            UpdateInternalStateValue();

            // Propagate the type to the output terminals of this node
            // Use the helper method BinaryTypePropagation.CorrectInputsCalculateOutput to compute
            // implicit promotion and output type

            // Create multiply primitive to calculate types
            MultiplyPrimitive multiply = MultiplyPrimitive.Create(node.ParentDiagram);

            // Only element types feed the multiply rules, so array and scalar inputs with the same
            // element type produce the same C element type. The input types here are the ones just
            // set above, after the state refresh.
            ValriTor typeA = ATerminal.DataType.GetElementType();
            ValriTor typeB = BTerminal.DataType.GetElementType();

            // The temporary multiply primitive only lends its terminals to the binary propagation
            // helper. It is removed from the graph before returning, so it does not remain in the
            // diagram.
            multiply.XTerminal.DataType = typeA;
            multiply.YTerminal.DataType = typeB;

            ValriTor multiplyOutputType;
            // Floating-point inputs clear any override on C and use the generic real and complex
            // multiply formulas. The resulting type then replaces FullAMultiplyBType, which
            // UpdateInternalStateValue had just set to A's element type for this case.
            if (typeA.IsFloatingPoint() || typeB.IsFloatingPoint())
            {
                CTerminal.ClearOverride();
                multiplyOutputType = BinaryTypePropagation.CorrectInputsCalculateOutput(
                    typePropagationAccessor,
                    multiply.XTerminal,
                    typeA,
                    multiply.YTerminal,
                    typeB,
                    new BinaryTypesStrategy(
                    BinaryTypePropagation.AttachFixedPointVerifier(
                    BinaryTypePropagation.BinaryNumericArrayClusterTypeVerifier,
                    FixedPointOutputFormula.RealMultiplyFormula,
                    FixedPointOutputFormula.ComplexMultiplyFormulaNoInternalWordLengthLimit),
                    BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(
                    node.GetFixedPointParameters(),
                    CTerminal.GetDesiredOutputLimits(),
                    node.GetFixedPointParameters().DefaultOutputLimitsForMultiply,
                    CTerminal.GetDesiredTypeOrUnset(),
                    FixedPointOutputFormula.RealMultiplyFormula,
                    FixedPointOutputFormula.ComplexMultiplyFormulaNoInternalWordLengthLimit)),
                    multiply.XTimesYTerminal);

                // For floating point the full product type is therefore the propagated multiply
                // type, not a widened dot-product type.
                FullAMultiplyBType = multiplyOutputType;
            }
            else
            {
                // All-fixed-point inputs take their default output limits and output formula from
                // FullAMultiplyBType, the dot-product full type computed by
                // UpdateInternalStateValue a few steps earlier. That is why the state update has
                // to precede this call; without it, C would get limits from the previous input
                // types.
                multiplyOutputType = BinaryTypePropagation.CorrectInputsCalculateOutput(
                    typePropagationAccessor,
                    multiply.XTerminal,
                    typeA,
                    multiply.YTerminal,
                    typeB,
                    new BinaryTypesStrategy(
                    BinaryTypePropagation.BinaryNumericScalarTypeVerifier,
                    BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(
                    node.GetFixedPointParameters(),
                    CTerminal.GetDesiredOutputLimits(),
                    LinearAlgebraUtilities.GetDefaultFixedPointOutputLimits(FullAMultiplyBType),
                    CTerminal.GetDesiredTypeOrUnset(),
                    LinearAlgebraUtilities.GetFixedPointOutputFormula(FullAMultiplyBType)
                    )),
                    multiply.XTimesYTerminal);
            }

            // Set the output type
            if (OutputPatternC == (uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.Scalar)
            {
                // A scalar output pattern gives C the element type directly, with no array
                // wrapper.
                CTerminal.DataType = multiplyOutputType;
            }
            else
            {
                // Row output makes C a fixed-size array of N, and any other array pattern an array
                // of M. For M = 4 and N = 2, a row output is 2 long and a column output is 4.
                uint arraySize = OutputPatternC == (uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.Scalar ||
                    OutputPatternC == (uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.Row ?
                    N : M;
                CTerminal.DataType = multiplyOutputType.MakeFixedSizeArray(arraySize);
            }

            // The scratch multiply is unwired and removed. All work above is synchronous, so an
            // already completed task is returned.
            multiply.RemoveFromGraphWithUnwire();
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Inputs must have a fixed-point or floating-point element type. Anything else makes
        /// UpdateTerminalType raise a wire-breaking error on the terminal.
        /// </summary>
        private static bool IsValidElementType(ValriTor elementType)
        {
            return elementType.IsAnyFixedPoint() || elementType.IsFloatingPoint();
        }

        private static bool UpdateTerminalType(Terminal term, bool isArrayInput, uint arraySize)
        {
            // Both the whole original type and its element type are kept. The first is used to
            // restore or compare against, the second as the fallback element type when the pulled
            // type is unusable.
            var originalType = term.DataType;
            var originalElementType = term.DataType.GetElementType();

            // this ensures that for one char wire breakers, the input terminal type gets updated
            SemanticAnalysisTools.PullInputType(term);

            // An ephemeral pulled type is not applied. The original type is restored and false is
            // returned, so the terminal keeps its previous type until a concrete type arrives.
            if (PFTypes.IsEphemeral(term.DataType))
            {
                term.DataType = originalType;
                return false;
            }

            var elementType = term.DataType.GetElementType();
            var validDataType = IsValidElementType(elementType);

            // A valid pulled element type becomes the element type to rebuild with. An invalid one
            // leaves the pre-pull element type in place, so the terminal reverts to its previous
            // numeric element instead of taking, for example, a Boolean.
            if (validDataType)
            {
                originalElementType = elementType;
            }

            // The error is raised for an invalid element type, or when array-ness disagrees with
            // the patterns, for example a scalar wired while both patterns are row or column. The
            // terminal is still reshaped below so propagation can go on.
            if (validDataType == false || term.DataType.IsArray() != isArrayInput)
            {
                if (isArrayInput)
                {
                    term.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking,
                        DspDiagramErrorMessage.MustBeRealOrComplexFixedPointOrFloatingPointArray);
                }
                else
                {
                    term.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking,
                        DspDiagramErrorMessage.MustBeRealOrComplexFixedPointOrFloatingPointScalar);
                }
            }

            // Array inputs that are not fixed-size become a plain array of the element type, and
            // fixed-size ones are configured to arraySize. Scalar inputs are reduced to their
            // element type, so an array wired where a scalar is expected ends up scalar-typed.
            if (isArrayInput)
            {
                if (!term.DataType.IsFixedSizeArray())
                {
                    term.DataType = originalElementType.MakeArray();
                }
                else
                {
                    term.ConfigureFixedSizeArrayInputType(arraySize);
                }
            }
            else
            {
                term.DataType = originalElementType;
            }

            // Reports whether the terminal type changed. Both callers in this class ignore the
            // result.
            return !term.DataType.Equals(originalType);
        }

        /// <summary>
        /// Updates the singleton properties of this node.
        /// Singleton properties are the ones that depend on scalar property values and input
        /// data types.
        /// Even though some singleton properties can be calculated at the scheduling time (because
        /// all input terminals are connected at the time), pre-calculating before any transforms
        /// allows constant folding to be performed based on the static nature of the properties.
        /// </summary>
        private void UpdateInternalStateValue()
        {
            // Reads element types, so it behaves the same for scalar and array terminals. Any
            // floating-point input short-circuits: A's element type becomes the full type, DSP fit
            // and high resolution are false, each pipeline gets one stage and no implementation
            // option is chosen. Type propagation then overwrites the full type for floating point.
            ValriTor typeA = ATerminal.DataType.GetElementType();
            ValriTor typeB = BTerminal.DataType.GetElementType();
            if (typeA.IsFloatingPoint() || typeB.IsFloatingPoint())
            {
                FullAMultiplyBType = typeA;
                IsFitInDSP48 = false;
                IsHighResolution = false;
                InputStages = 1;
                MultiplyStages = 1;
                AddSubStages = 1;
                ImplementationDetails = LinearAlgebraMatrixMultiplyConstants.ImplementationOption.NotChosen;
                return;
            }

            // For fixed point, the full type comes from A and B, the conjugate flags and the inner
            // dimension L. The DSP fit and high-resolution flags are judged from A, B and that
            // full type, with high resolution tested against the 64-bit MaxWordLength.
            FullAMultiplyBType = DspdLinearAlgebraUtilities.GetDotProductFullType(typeA, typeB, ConjugateA, ConjugateB, L);
            IsFitInDSP48 = typeA.ProductFitInDsp48(typeB, FullAMultiplyBType);
            IsHighResolution = typeA.HighResolutionJudgeMatrixMultiply(typeB, L, MaxWordLength);

            // Determine the stages of each pipeline depending on the specified overall pipeline stages.
            uint inputStages;
            uint multiplyStages;
            uint addSubStages;
            // The requested PipelineStages is first turned into an effective count by
            // CalculatePipelineStages, given the DSP fit and the constants 2 and 5. That count is
            // then split into input, multiply and add/subtract stages, and the split also depends
            // on the DSP fit.
            LinearAlgebraUtilities.MatrixMultiplyStageMap(
                LinearAlgebraUtilities.CalculatePipelineStages(PipelineStages, IsFitInDSP48, 2, 5),
                IsFitInDSP48, out inputStages, out multiplyStages, out addSubStages);

            InputStages = inputStages;
            MultiplyStages = multiplyStages;
            AddSubStages = addSubStages;

            // The implementation option depends on M, L, N, the initiation interval, the output
            // pattern, and whether A's pattern is a vector interface. B's pattern is not passed.
            ImplementationDetails = LinearAlgebraUtilities.GetMatrixMultiplyCoreImplementationDetails(
                M,
                L,
                N,
                InitiationInterval,
                (LinearAlgebraMatrixMultiplyConstants.OutputPattern)OutputPatternC,
                LinearAlgebraUtilities.IsVectorInterface((LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternA));
        }

        /// <summary>
        /// Converts the matrix multiply node into FPGA code.
        /// </summary>
        /// <param name="compileInfo">The compile information.</param>
        /// <returns>FPGA target DFIR subroutine to insert in the main dfir.</returns>
        public Task<DfirRoot> FPGATransformAsync(DspDiagramCompileInfo compileInfo)
        {
            // Builds a sub-DFIR from a named template, marks it reentrant and returns it, so the
            // caller can insert it into the main DFIR in place of this node.
            DfirRoot templateDfir = DSPDHelpers.CreateSubDfirRoot(LocalizationHelpers.NotLocalized("MatrixMultiplyTemplate.vi"), ParentDiagram);
            templateDfir.Reentrancy = Reentrancy.Reentrant;
            Diagram diagram = templateDfir.BlockDiagram;

            // Data items follow the cycle-accurate label scheme: A and B are data inputs 0 and 1,
            // and C and the overflow flag are data outputs 0 and 1, each with a valid flag. Valid
            // flags default to false and ready flags to true, so nothing counts as valid until
            // driven and the inputs report ready.
            DataItem ADataItem = templateDfir.CreateDataItem(CycleAccurateHelpers.DataInLabel(0), ATerminal.DataType);
            DataItem ADataValidItem = templateDfir.CreateDataItem(CycleAccurateHelpers.DataInValidLabel(0), PFTypes.Boolean, false);
            DataItem AReadyDataItem = templateDfir.CreateDataItem(CycleAccurateHelpers.ReadyForInputLabel(0), PFTypes.Boolean, true);

            DataItem BDataItem = templateDfir.CreateDataItem(CycleAccurateHelpers.DataInLabel(1), BTerminal.DataType);
            DataItem BDataValidItem = templateDfir.CreateDataItem(CycleAccurateHelpers.DataInValidLabel(1), PFTypes.Boolean, false);
            DataItem BReadyDataItem = templateDfir.CreateDataItem(CycleAccurateHelpers.ReadyForInputLabel(1), PFTypes.Boolean, true);

            // Firing start uses a literal name rather than a helper label. It feeds the core's
            // InputFrameStart and the second AND below.
            DataItem FiringStartDataItem = templateDfir.CreateDataItem("Firing start", PFTypes.Boolean, false); //$NON-NLS-1$

            DataItem CDataItem = templateDfir.CreateDataItem(CycleAccurateHelpers.DataOutLabel(0), CTerminal.DataType);
            DataItem CDataValidItem = templateDfir.CreateDataItem(CycleAccurateHelpers.DataOutValidLabel(0), PFTypes.Boolean, false);
            DataItem OverflowDataItem = templateDfir.CreateDataItem(CycleAccurateHelpers.DataOutLabel(1), OperationOverflowTerminal.DataType, false);
            DataItem OverflowDataValidItem = templateDfir.CreateDataItem(CycleAccurateHelpers.DataOutValidLabel(1), PFTypes.Boolean, false);

            // inputs
            DataAccessor ADataAccessor = DataAccessor.Create(diagram, ADataItem, Direction.Output);
            // Accessors the diagram reads from (data, valid and firing start) are created with
            // Direction.Output, because they act as sources on the diagram. Accessors it writes
            // (ready, C, overflow and their valid flags) use Direction.Input.
            DataAccessor ADataValidAccessor = DataAccessor.Create(diagram, ADataValidItem, Direction.Output);
            DataAccessor AReadyDataAccessor = DataAccessor.Create(diagram, AReadyDataItem, Direction.Input);

            DataAccessor BDataAccessor = DataAccessor.Create(diagram, BDataItem, Direction.Output);
            DataAccessor BDataValidAccessor = DataAccessor.Create(diagram, BDataValidItem, Direction.Output);
            DataAccessor BReadyDataAccessor = DataAccessor.Create(diagram, BReadyDataItem, Direction.Input);

            DataAccessor FiringStartAccessor = DataAccessor.Create(diagram, FiringStartDataItem, Direction.Output);

            // outputs
            DataAccessor CDataAccessor = DataAccessor.Create(diagram, CDataItem, Direction.Input);
            DataAccessor CDataValidAccessor = DataAccessor.Create(diagram, CDataValidItem, Direction.Input);
            DataAccessor OverflowDataAccessor = DataAccessor.Create(diagram, OverflowDataItem, Direction.Input);
            DataAccessor OverflowDataValidAccessor = DataAccessor.Create(diagram, OverflowDataValidItem, Direction.Input);

            // The frame-based core receives the same configuration as this node, including
            // PipelineStages. Its terminals are then typed to match this node's resolved terminal
            // types.
            LinearAlgebraMatrixMultiplyFrameBasedNode LaMatMulCoreNode = new LinearAlgebraMatrixMultiplyFrameBasedNode(
                templateDfir.BlockDiagram, 
                ConjugateA, 
                ConjugateB, 
                M, 
                L, 
                N,
                InputPatternA, 
                InputPatternB, 
                InitiationInterval, 
                OutputPatternC, 
                PipelineStages);

            // A, B and C on the core take this node's propagated types, so the core sees the same
            // array-ness and fixed-size lengths.
            LaMatMulCoreNode.A.DataType = ATerminal.DataType;
            LaMatMulCoreNode.B.DataType = BTerminal.DataType;
            LaMatMulCoreNode.C.DataType = CTerminal.DataType;

            // A delegated overflow parameter is only present for fixed point type,
            // and fixed point types does not allow direct overrides
            OverrideAttributes.CopyAttributes(CTerminal, LaMatMulCoreNode.C);

            // Two Boolean ANDs: the first computes A valid AND B valid, and the second combines
            // firing start with that result.
            AndPrimitive andPrim1 = AndPrimitive.Create(diagram);
            AndPrimitive andPrim2 = AndPrimitive.Create(diagram);

            andPrim1.XTerminal.DataType = PFTypes.Boolean;
            andPrim1.YTerminal.DataType = PFTypes.Boolean;
            andPrim1.IsXAndYTerminal.DataType = PFTypes.Boolean;

            andPrim2.XTerminal.DataType = PFTypes.Boolean;
            andPrim2.YTerminal.DataType = PFTypes.Boolean;
            andPrim2.IsXAndYTerminal.DataType = PFTypes.Boolean;

            // A valid and B valid are the two inputs of the first AND.
            WiringHelpers.WireTogether(andPrim1.XTerminal, ADataValidAccessor.Terminal);
            WiringHelpers.WireTogether(andPrim1.YTerminal, BDataValidAccessor.Terminal);

            WiringHelpers.WireTogether(andPrim2.XTerminal, FiringStartAccessor.Terminal);

            // wire them to the andPrim1 directly for the second boolean expression
            WiringHelpers.WireTogether(andPrim2.YTerminal, andPrim1.IsXAndYTerminal);

            // connect inputs to iDfirRoot
            WiringHelpers.WireTogether(LaMatMulCoreNode.A, ADataAccessor.Terminal);
            WiringHelpers.WireTogether(LaMatMulCoreNode.B, BDataAccessor.Terminal);

            // Firing start drives both the core's frame-start input and the second AND. The core's
            // Enable is tied to a true constant, so it is never gated off.
            WiringHelpers.WireTogether(LaMatMulCoreNode.InputFrameStart, FiringStartAccessor.Terminal);

            WiringHelpers.WireTogether(LaMatMulCoreNode.Enable, Constant.Create(diagram, true).OutputTerminal);

            // outputs
            WiringHelpers.WireTogether(LaMatMulCoreNode.C, CDataAccessor.Terminal);
            // The core's overflow output goes to data output 1, alongside C on data output 0.
            WiringHelpers.WireTogether(LaMatMulCoreNode.OperationOverflow, OverflowDataAccessor.Terminal);

            // A single OutputValid drives both output valid flags, so C and the overflow flag are
            // reported valid on the same cycles.
            WiringHelpers.WireTogether(LaMatMulCoreNode.OutputValid, CDataValidAccessor.Terminal);
            WiringHelpers.WireTogether(LaMatMulCoreNode.OutputValid, OverflowDataValidAccessor.Terminal);

            // assert always true ready
            WiringHelpers.WireTogether(AReadyDataAccessor.Terminal, Constant.Create(diagram, true).OutputTerminal);
            // Ready is tied high on both inputs, so the wrapper never applies backpressure to
            // whatever produces A and B.
            WiringHelpers.WireTogether(BReadyDataAccessor.Terminal, Constant.Create(diagram, true).OutputTerminal);

            // Nothing is awaited here; the finished root is wrapped in a completed task.
            return Task.FromResult(templateDfir);
        }

        /// <summary>
        /// Converts node into its behavioral simulation representation.
        /// </summary>
        /// <param name="dfirRoot">Behavioral simulation subVI is inserted in this Dfir root.</param>
        /// <param name="compileInfo">The configuration defining how the diagram will be compiled.</param>
        /// <returns>Task which GetBehavioralSimulationDfirRoot will run on.</returns>
        public async Task BehavioralSimulationTransformAsync(DfirRoot dfirRoot, DspDiagramCompileInfo compileInfo)
        {
            // C's type is captured before A and B are changed, and only its element type selects
            // the path: fixed-point C takes the template path, and any other type takes the
            // loop-based floating-point path.
            ValriTor cTerminalType = CTerminal.DataType;
            // Scalar A and B are promoted to arrays in place, so both simulation paths can treat
            // every input as an array whatever the input pattern.
            if (!ATerminal.DataType.IsArray())
            {
                ATerminal.DataType = ATerminal.DataType.MakeArray();
            }

            if (!BTerminal.DataType.IsArray())
            {
                BTerminal.DataType = BTerminal.DataType.MakeArray();
            }

            // The fixed-point helper removes the node itself once its wires have moved to the
            // inlined template.
            if (LinearAlgebraUtilities.GetElementType(cTerminalType).IsAnyFixedPoint())
            {
                await BehavioralSimulationFixedPointTransformAsync(this, compileInfo);
            }
            else
            {
                // The floating-point path builds no overflow logic. The overflow output is rewired
                // to a false constant, and the node is removed because its outputs now come from
                // the built graph.
                BehavioralSimulationFloatingPointTransform(dfirRoot);
                Constant newOverflowTerminalValue = Constant.Create(ParentDiagram, false);
                BehavioralSimulationUtilities.ReplaceOutputTerminal(OperationOverflowTerminal, newOverflowTerminalValue.OutputTerminal);
                RemoveFromGraphWithUnwire();
            }
        }

        /// <summary>
        /// Transform the matrix multiply for floating point use into its BD representation.
        /// </summary>
        /// <param name="vi">The VI to add its BD representation to.</param>
        public void BehavioralSimulationFloatingPointTransform(DfirRoot vi)
        {
            // Reshapes A to an M×L and B to an L×N row-major matrix and conjugates complex inputs
            // when asked. It then multiplies with nested loops, flattens the M×N result according
            // to the output pattern, and moves C's consumers onto it. C's element type is read
            // before any rewiring.
            Terminal terminalA = ATerminal;
            Terminal terminalB = BTerminal;
            ValriTor elementTypeC = CTerminal.DataType.GetElementType();

            // Each reshape takes over the input's source wire, so after these calls terminalA and
            // terminalB refer to the new 2D outputs, not to the node's own terminals.
            terminalA = ReshapeInputTerminalIntoRowwise2DArray(
                ParentDiagram,
                terminalA,
                (LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternA,
                M,
                L);
            terminalB = ReshapeInputTerminalIntoRowwise2DArray(
                ParentDiagram,
                terminalB,
                (LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternB,
                L,
                N);

            // Conjugation inserts a node only for complex elements. A real input passes through
            // unchanged even when ConjugateA or ConjugateB is set.
            if (ConjugateA)
            {
                terminalA = ConjugateInputTerminal(ParentDiagram, terminalA);
            }

            if (ConjugateB)
            {
                terminalB = ConjugateInputTerminal(ParentDiagram, terminalB);
            }

            // The product is built in the node's parent diagram with C's element type for the sums
            // and the result matrix.
            Terminal resultTerminal = DoMatrixMultiply(ParentDiagram, terminalA, terminalB, elementTypeC);

            // The M×N matrix is flattened to the 1D layout that the output pattern implies before
            // it replaces C.
            resultTerminal = ReshapeOutputTerminalInto1DArray(
                ParentDiagram,
                resultTerminal,
                (LinearAlgebraMatrixMultiplyConstants.OutputPattern)OutputPatternC,
                M,
                N);

            // C's consumers now read the flattened product. The overflow output is handled by the
            // caller.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(CTerminal, resultTerminal);
        }

        private Terminal DoMatrixMultiply(Diagram diagram, Terminal terminalA, Terminal terminalB, ValriTor elementTypeC)
        {
            // Builds C[i, j] = sum over k of A[i, k] × B[k, j] with an outer loop over A's rows
            // and an inner loop over B's N columns. Example: M = 2, L = 3, N = 2 runs the outer
            // loop twice and the inner loop twice per row; each step multiplies two 3-element
            // vectors elementwise and sums the three products.
            ValriTor elementTypeA = terminalA.DataType.GetElementType();

            // terminalAType is A as an M×L matrix. terminalBType is the M×N matrix of C's element
            // type that types the outer loop's output tunnel.
            ValriTor terminalAType = elementTypeA.MakeFixedSizeArray(M, L);
            ValriTor terminalBType = elementTypeC.MakeFixedSizeArray(M, N);

            // The outer loop gets no explicit count; its iterations follow the A tunnel below,
            // which supplies one row per iteration.
            ForLoop rowForLoop = BehavioralSimulationUtilities.CreateNode<ForLoop>(diagram, this, null, ForLoop.Create);
            Diagram rFLDiagram = rowForLoop.Diagram;

            // Output tunnel: each outer iteration delivers a 1D row of C's element type inside,
            // and the outer side is the M×N matrix, so rows are collected in order.
            Tunnel newMatrixBInnerTerminal = rowForLoop.CreateTunnel(
                Direction.Output,
                TunnelMode.Simple,
                terminalBType,
                elementTypeC.MakeArray());

            // Input tunnel: the M×L matrix outside and one row of A's element type inside per
            // iteration, so the outer loop steps through A's rows.
            Tunnel matrixInnerTerminal = rowForLoop.CreateTunnel(
                Direction.Input,
                TunnelMode.Simple,
                terminalAType,
                elementTypeA.MakeArray());

            // Wire terminalA to the rFLDiagram
            BehavioralSimulationUtilities.ConnectTerminals(terminalA, matrixInnerTerminal.GetOuterTerminal(0));

            // column for loop
            ForLoop columnForLoop = BehavioralSimulationUtilities.CreateNode<ForLoop>(rFLDiagram, this, null, ForLoop.Create);
            // The inner loop sits inside the outer loop's diagram, so each of its iterations sees
            // the current row of A.
            Diagram cFLDiagram = columnForLoop.Diagram;

            Tunnel valuesInnerTerminal = columnForLoop.CreateTunnel(
                Direction.Output,
                TunnelMode.Simple,
                elementTypeC.MakeArray(),
                elementTypeC);

            // The inner loop count is the constant N, with one iteration per column of B and of C.
            BehavioralSimulationUtilities.CreateAndConnectConstant(rFLDiagram, (int)N, PFTypes.Int32, columnForLoop.LoopMax.Terminals[0]);

            // The index node takes the 2D B with the inner loop index wired to the index terminal
            // at (0, 1), selecting one column of B per iteration. B's source is connected straight
            // into the inner loop's diagram.
            var indexRowAccessor = ArrayIndexNode.Create(cFLDiagram, 2, 1);
            BehavioralSimulationUtilities.ConnectTerminals(terminalB, indexRowAccessor.ArrayInTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(columnForLoop.LoopIndex.GetInnerTerminal(0), indexRowAccessor.GetIndexTerminal(0, 1));

            // Multiplying the A row by the B column elementwise gives L products, and
            // AddArrayElements sums them into the scalar C[i, j].
            MultiplyPrimitive multiply = BehavioralSimulationUtilities.CreateNode<MultiplyPrimitive>(cFLDiagram, this);
            BehavioralSimulationUtilities.ConnectTerminals(matrixInnerTerminal.GetInnerTerminal(0), multiply.XTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(indexRowAccessor.GetElementOutTerminal(0), multiply.YTerminal);

            AddArrayElementsPrimitive addSub = BehavioralSimulationUtilities.CreateNode<AddArrayElementsPrimitive>(cFLDiagram, this);

            BehavioralSimulationUtilities.ConnectTerminals(multiply.XTimesYTerminal, addSub.NumericArrayTerminal);
            // The inner output tunnel collects the N sums into one row of C.
            BehavioralSimulationUtilities.ConnectTerminals(addSub.SumTerminal, valuesInnerTerminal.GetInnerTerminal(0));

            // That row feeds the outer output tunnel, whose outer side is the finished M×N matrix
            // this method returns.
            BehavioralSimulationUtilities.ConnectTerminals(valuesInnerTerminal.GetOuterTerminal(0), newMatrixBInnerTerminal.GetInnerTerminal(0));

            return newMatrixBInnerTerminal.GetOuterTerminal(0);
        }

        private Terminal ConjugateInputTerminal(Diagram diagram, Terminal terminal)
        {
            // Returns the conjugated output for complex elements and the input terminal otherwise.
            // Callers reassign their terminal variable to the result, so later nodes wire to
            // whichever one applies.
            ValriTor elementType = terminal.DataType.GetElementType();

            if (elementType.IsComplex())
            {
                ComplexConjugatePrimitive complexConjugatePrimitive = BehavioralSimulationUtilities.
                    CreateNode<ComplexConjugatePrimitive>(diagram, this);

                BehavioralSimulationUtilities.ConnectTerminals(terminal, complexConjugatePrimitive.XPlusIyTerminal);

                terminal = complexConjugatePrimitive.XMinusIyTerminal;
            }

            return terminal;
        }

        private Terminal ReshapeInputTerminalIntoRowwise2DArray(
            Diagram diagram,
            Terminal inTerminal,
            LinearAlgebraMatrixMultiplyConstants.InputPattern pattern,
            uint numberOfRows,
            uint numberOfColumns)
        {
            // Column and Element patterns deliver data column by column, so the flat values are
            // reshaped with swapped dimensions and then transposed to rows × columns. Example: B
            // with L = 3, N = 2 by column is reshaped to 2×3 and transposed to 3×2; by row it is
            // reshaped to 3×2 directly.
            bool shouldTranspose =
                pattern == LinearAlgebraMatrixMultiplyConstants.InputPattern.Column
                || pattern == LinearAlgebraMatrixMultiplyConstants.InputPattern.Element;

            ValriTor inputElementType = inTerminal.DataType.GetElementType();
            int firstDimension = (int)(shouldTranspose ? numberOfColumns : numberOfRows);
            int secondDimension = (int)(shouldTranspose ? numberOfRows : numberOfColumns);

            ReshapeArrayNode reshape = ReshapeArrayNode.Create(diagram, 2);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, firstDimension, PFTypes.Int32, reshape.GetDimensionSizeTerminal(0));
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, secondDimension, PFTypes.Int32, reshape.GetDimensionSizeTerminal(1));

            // The source that fed inTerminal is moved onto the reshape input, placing the reshape
            // between the original wire and the rest of the simulation graph.
            BehavioralSimulationUtilities.ReplaceInputTerminal(inTerminal, reshape.ArrayInTerminal);

            Terminal outTerminal = reshape.ArrayOutTerminal;
            if (shouldTranspose)
            {
                Transpose2DArrayPrimitive transposeNode = BehavioralSimulationUtilities.CreateNode
                    <Transpose2DArrayPrimitive>(diagram, this);

                BehavioralSimulationUtilities.ConnectTerminals(reshape.ArrayOutTerminal, transposeNode.TwoDArrayTerminal);

                outTerminal = transposeNode.TransposedArrayTerminal;
            }

            // The result is typed as a 2D array of the input element type, whichever branch
            // produced it.
            outTerminal.DataType = inputElementType.MakeArray(2);
            return outTerminal;
        }

        private Terminal ReshapeOutputTerminalInto1DArray(
            Diagram diagram,
            Terminal the2DArrayTerminal,
            LinearAlgebraMatrixMultiplyConstants.OutputPattern pattern,
            uint numberOfRows,
            uint numberOfColumns)
        {
            // Column output is transposed first, so that row-major flattening lists C column by
            // column. Row and scalar patterns flatten row by row.
            Terminal traveller = the2DArrayTerminal;
            if (pattern == LinearAlgebraMatrixMultiplyConstants.OutputPattern.Column)
            {
                Transpose2DArrayPrimitive transpose2dArrayNode = BehavioralSimulationUtilities
                    .CreateNode<Transpose2DArrayPrimitive>(diagram, this);

                BehavioralSimulationUtilities.ConnectTerminals(the2DArrayTerminal, transpose2dArrayNode.TwoDArrayTerminal);

                traveller = transpose2dArrayNode.TransposedArrayTerminal;
            }

            // Reshaping to 1 × (M·N) and taking row 0 turns the matrix into a 1D array. Example: M
            // = 2, N = 3 gives a 1×6 array and then six values.
            ReshapeArrayNode reshape = ReshapeArrayNode.Create(diagram, 2);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, 1, PFTypes.Int32, reshape.GetDimensionSizeTerminal(0));
            BehavioralSimulationUtilities.CreateAndConnectConstant(
                diagram,
                (int)(numberOfRows * numberOfColumns),
                PFTypes.Int32,
                reshape.GetDimensionSizeTerminal(1));

            BehavioralSimulationUtilities.ConnectTerminals(traveller, reshape.ArrayInTerminal);

            // Get 1D array from reshaped array.
            // Matrix multiply only supports 1 element in the dimension of first dimension, see CAR#548675 (don't support 1 by 1).
            // Use the first row directly.
            ArrayIndexNode selectRowFrom1DArray = ArrayIndexNode.Create(diagram, 2, 1);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, 0, PFTypes.Int32, selectRowFrom1DArray.GetIndexTerminal(0, 0));

            BehavioralSimulationUtilities.ConnectTerminals(reshape.ArrayOutTerminal, selectRowFrom1DArray.ArrayInTerminal);

            return selectRowFrom1DArray.GetElementOutTerminal(0);
        }

        private static async Task BehavioralSimulationFixedPointTransformAsync(MatrixMultiplyNode matrixMultiply, DspDiagramCompileInfo compileInfo)
        {
            // The template is fed only the real parts. Real versus complex is decided on the full
            // terminal types, and only the real part types are passed on, because the template
            // works on separate real and imaginary arrays.
            Diagram diagram = matrixMultiply.ParentDiagram;

            Terminal terminalA = matrixMultiply.ATerminal;
            Terminal terminalB = matrixMultiply.BTerminal;
            Terminal terminalC = matrixMultiply.CTerminal;

            ValriTor dataTypeA = terminalA.DataType;
            ValriTor dataTypeB = terminalB.DataType;
            ValriTor dataTypeC = terminalC.DataType;

            bool isAReal = !LinearAlgebraSimulationUtilities.IsAnyComplexFixedPointDataType(dataTypeA);
            bool isBReal = !LinearAlgebraSimulationUtilities.IsAnyComplexFixedPointDataType(dataTypeB);

            ValriTor realADataType = LinearAlgebraSimulationUtilities.GetRealDataType(dataTypeA);
            ValriTor realBDataType = LinearAlgebraSimulationUtilities.GetRealDataType(dataTypeB);
            ValriTor realCDataType = LinearAlgebraSimulationUtilities.GetRealDataType(dataTypeC);

            // The numeric profiling flag is read from the attribute of the root that contains this
            // node's diagram. It decides whether the high-resolution dot product reports overflow
            // status.
            bool isNumericProfiling = ((DfirElement)diagram).DfirRoot.GetIncludeInNumericProfilingAttribute()[((DfirElement)diagram).DfirRoot];

            // Get matrix multiply template vi.
            DfirRoot templateDfirRoot = await GetMatrixMultiplySimulationDfirRootAsync(compileInfo, matrixMultiply, isNumericProfiling);
            // Order matters: the call is created and wired before the template is inlined, because
            // inlining replaces that call node, so its terminals must already carry the node's
            // wires. The node itself is removed last, after all its connections have moved.
            MethodCall script = ScriptMatrixMultiplyEmulationVI(diagram, templateDfirRoot);

            WireUpInputsOfEmulationVI(
                diagram,
                matrixMultiply,
                script,
                templateDfirRoot,
                isAReal,
                realADataType,
                isBReal,
                realBDataType);

            WireUpOutputsOfEmulationVI(diagram, matrixMultiply, script, templateDfirRoot, realCDataType);

            // Inlining puts the template's contents into the diagram in place of the call.
            InlineSubroutineTransform.ReplaceNodeWithSubroutine(script, templateDfirRoot, diagram);

            // Remove node
            matrixMultiply.RemoveFromGraphWithUnwire();
        }

        private static void WireUpOutputsOfEmulationVI(
            Diagram diagram,
            MatrixMultiplyNode matrixMultiply,
            MethodCall templateMethodCall,
            DfirRoot templateDfir,
            ValriTor outCDataType)
        {
            // Complex C is rebuilt from the template's Cr and Ci outputs through a
            // re/im-to-complex node whose parts use the real C type. Real C takes Cr directly, and
            // Ci is left unwired.
            Terminal cTerminal = matrixMultiply.CTerminal;
            ValriTor elementTypeC = cTerminal.DataType.GetElementType();
            Terminal operationOverflowTerminal = matrixMultiply.OperationOverflowTerminal;

            if (elementTypeC.IsAnyComplexFixedPoint())
            {
                ReOrImToComplexPrimitive reOrImToComplexPrimitive = ReOrImToComplexPrimitive.Create(diagram);
                reOrImToComplexPrimitive.XTerminal.DataType = outCDataType;
                reOrImToComplexPrimitive.YTerminal.DataType = outCDataType;

                reOrImToComplexPrimitive.XPlusIyTerminal.DataType = cTerminal.DataType;

                Terminal cr = templateMethodCall.GetTerminalByUserVisibleName(_outputNameCr, templateDfir);
                Terminal ci = templateMethodCall.GetTerminalByUserVisibleName(_outputNameCi, templateDfir);

                BehavioralSimulationUtilities.ConnectTerminals(cr, reOrImToComplexPrimitive.XTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(ci, reOrImToComplexPrimitive.YTerminal);

                BehavioralSimulationUtilities.ReplaceOutputTerminal(cTerminal, reOrImToComplexPrimitive.XPlusIyTerminal);
            }
            else
            {
                Terminal cr = templateMethodCall.GetTerminalByUserVisibleName(_outputNameCr, templateDfir);
                BehavioralSimulationUtilities.ReplaceOutputTerminal(cTerminal, cr);
            }

            // The template's overflow flag replaces the node's overflow output in both cases.
            Terminal op = templateMethodCall.GetTerminalByUserVisibleName(_outputNameOverflow, templateDfir);
            BehavioralSimulationUtilities.ReplaceOutputTerminal(operationOverflowTerminal, op);
        }

        private static void WireUpInputsOfEmulationVI(
            Diagram diagram,
            MatrixMultiplyNode matrixMultiply,
            MethodCall templateMethodCall,
            DfirRoot templateDfir,
            bool isAReal, 
            ValriTor dataTypeA, 
            bool isBReal, 
            ValriTor dataTypeB)
        {
            // Add the configuration input
            Terminal simConfigTerminalValue = CreateSimConfigArraySrcTerminal(diagram, matrixMultiply);
            // The configuration array goes to the template's array input, not its cluster input.
            Terminal simConfigTerminal = templateMethodCall.GetTerminalByUserVisibleName(_inputNameSimConfigArray, templateDfir);
            BehavioralSimulationUtilities.ConnectTerminals(simConfigTerminalValue, simConfigTerminal);

            Terminal terminalArValue = matrixMultiply.ATerminal;

            Terminal terminalArInput = templateMethodCall.GetTerminalByUserVisibleName(_inputNameAr, templateDfir);
            Terminal terminalAiInput = templateMethodCall.GetTerminalByUserVisibleName(_inputNameAi, templateDfir);

            // A real A feeds Ar directly, and Ai receives an all-zero array of M·L elements, so
            // the template's complex arithmetic runs unchanged. Example: M = 2, L = 3 gives six
            // zeros.
            if (isAReal)
            {
                int matrixASize = (int)(matrixMultiply.M * matrixMultiply.L);

                // For the imaginary input
                InitializeArrayNode initialValueAi = InitializeArrayNode.Create(diagram, 1);

                // The zero is converted to the unsigned fixed-point type built here, so the
                // constant's value matches its declared type.
                ValriTor uint1 = PFTypes.Factory.MakeUnsignedFixedPoint(1, 0);
                object zeroAsLVFixed = DataServices.ConvertData(0, uint1);
                BehavioralSimulationUtilities.CreateAndConnectConstant(
                    diagram,
                    zeroAsLVFixed,
                    uint1,
                    initialValueAi.ValueInTerminal);

                BehavioralSimulationUtilities.CreateAndConnectConstant(
                    diagram,
                    matrixASize,
                    PFTypes.Int32,
                    initialValueAi.GetDimensionSizeTerminal(0));

                Terminal aiTermValue = initialValueAi.ArrayOutTerminal;

                // A's incoming wire moves to Ar, and the generated zero array is connected to Ai.
                BehavioralSimulationUtilities.ReplaceInputTerminal(terminalArValue, terminalArInput);
                BehavioralSimulationUtilities.ConnectTerminals(aiTermValue, terminalAiInput);
            }
            else
            {
                // A complex A is split into real and imaginary parts, both typed with A's real
                // part type. The split node takes over A's incoming wire, and its parts feed Ar
                // and Ai.
                ComplexToReOrImPrimitive complexToReOrImNode = ComplexToReOrImPrimitive.Create(diagram);
                complexToReOrImNode.XTerminal.DataType = dataTypeA;
                complexToReOrImNode.YTerminal.DataType = dataTypeA;

                complexToReOrImNode.XPlusIyTerminal.DataType = terminalArValue.DataType;

                BehavioralSimulationUtilities.ReplaceInputTerminal(terminalArValue, complexToReOrImNode.XPlusIyTerminal);

                BehavioralSimulationUtilities.ConnectTerminals(complexToReOrImNode.XTerminal, terminalArInput);
                BehavioralSimulationUtilities.ConnectTerminals(complexToReOrImNode.YTerminal, terminalAiInput);
            }

            Terminal terminalBrValue = matrixMultiply.BTerminal;
            Terminal terminalBrInput = templateMethodCall.GetTerminalByUserVisibleName(_inputNameBr, templateDfir);
            Terminal terminalBiInput = templateMethodCall.GetTerminalByUserVisibleName(_inputNameBi, templateDfir);

            if (isBReal)
            {
                // B gets the same treatment as A, with the zero imaginary array sized L·N, for
                // example 3 · 2 = 6 elements.
                int matrixBSize = (int)(matrixMultiply.L * matrixMultiply.N);

                // For the imaginary portion input
                InitializeArrayNode initialValueBi = InitializeArrayNode.Create(diagram, 1);

                ValriTor uint1 = PFTypes.Factory.MakeUnsignedFixedPoint(1, 0);
                object zeroAsLVFixed = DataServices.ConvertData(0, uint1);

                BehavioralSimulationUtilities.CreateAndConnectConstant(
                    diagram,
                    zeroAsLVFixed,
                    uint1,
                    initialValueBi.ValueInTerminal);

                BehavioralSimulationUtilities.CreateAndConnectConstant(
                    diagram,
                    matrixBSize,
                    PFTypes.Int32,
                    initialValueBi.GetDimensionSizeTerminal(0));

                Terminal biTermValue = initialValueBi.ArrayOutTerminal;

                BehavioralSimulationUtilities.ReplaceInputTerminal(terminalBrValue, terminalBrInput);
                BehavioralSimulationUtilities.ConnectTerminals(biTermValue, terminalBiInput);
            }
            else
            {
                ComplexToReOrImPrimitive complexToReOrImNode = ComplexToReOrImPrimitive.Create(diagram);
                complexToReOrImNode.XTerminal.DataType = dataTypeB;
                complexToReOrImNode.YTerminal.DataType = dataTypeB;

                complexToReOrImNode.XPlusIyTerminal.DataType = terminalBrValue.DataType;

                BehavioralSimulationUtilities.ReplaceInputTerminal(terminalBrValue, complexToReOrImNode.XPlusIyTerminal);

                BehavioralSimulationUtilities.ConnectTerminals(complexToReOrImNode.XTerminal, terminalBrInput);
                BehavioralSimulationUtilities.ConnectTerminals(complexToReOrImNode.YTerminal, terminalBiInput);
            }
        }

        /// <summary>
        /// Creates the call node that represents the template in the diagram until it is inlined.
        /// </summary>
        private static MethodCall ScriptMatrixMultiplyEmulationVI(Diagram diagram, DfirRoot templateDfir)
        {
            return MethodCall.Create(diagram, templateDfir);
        }

        private static async Task<DfirRoot> GetMatrixMultiplySimulationDfirRootAsync(DspDiagramCompileInfo compileInfo, 
            MatrixMultiplyNode matrixMultiply,
            bool isNumericProfiling)
        {
            Terminal termX = matrixMultiply.ATerminal;
            Terminal termY = matrixMultiply.BTerminal;
            Terminal termZ = matrixMultiply.CTerminal;

            // Element types are reduced to their real parts, because the dot-product templates are
            // typed per part.
            ValriTor tempElementTypeA = termX.DataType.GetElementType();
            ValriTor tempElementTypeB = termY.DataType.GetElementType();
            ValriTor tempElementTypeC = termZ.DataType.GetElementType();
            ValriTor fullCDataType = matrixMultiply.FullAMultiplyBType;

            ValriTor realAElementType = LinearAlgebraSimulationUtilities.GetRealDataType(tempElementTypeA);
            ValriTor realBElementType = LinearAlgebraSimulationUtilities.GetRealDataType(tempElementTypeB);
            ValriTor realCElementType = LinearAlgebraSimulationUtilities.GetRealDataType(tempElementTypeC);
            // The full type is also reduced to its real part before its bit width is checked.
            fullCDataType = LinearAlgebraSimulationUtilities.GetRealDataType(fullCDataType);

            // The template choice uses the bit width of the real full product type, not
            // IsHighResolution. For example, 48 bits selects the low-resolution template and 80
            // bits the high-resolution one.
            bool hiRes = fullCDataType.GetSizeOfTypeInBits() > MaxWordLength;

            DfirRoot templateDfir = await compileInfo.GetDfirFromTemplateAsync(
                hiRes ? _highResEmulationVIName : _lowResEmulationVIName,
                matrixMultiply.ParentDiagram);

            if (hiRes)
            {
                // The high-resolution dot product is loaded by qualified name from the linear
                // algebra package. It receives the real A, B and C element types and the profiling
                // flag.
                DfirRoot dotDfir = await GetHighResDotProductDfirRootAsync(
                    compileInfo, 
                    templateDfir.BlockDiagram, 
                    FpgaPackageHelper.FpgaLinearAlgebraPackageName.Add(HighResDotProductVIName),
                    realAElementType, 
                    realBElementType, 
                    realCElementType, 
                    isNumericProfiling);
                
                // First throws if the template has no call whose last name matches, so the
                // template and the name constant have to agree. The matched call is inlined in the
                // diagram that contains it.
                MethodCall dotMethod = templateDfir.BlockDiagram.GetAllNodes().OfType<MethodCall>()
                    .First(node => node.TargetName.GetLastStringIdentifier() == HighResDotProductVIName);
                InlineSubroutineTransform.ReplaceNodeWithSubroutine(dotMethod, dotDfir, dotMethod.ParentDiagram);
            }
            else
            {
                // The low-resolution variant also receives the full product type, passed between
                // the B and C types.
                DfirRoot dotDfir = await GetLowResDotProductDfirRootAsync(compileInfo, 
                    templateDfir.BlockDiagram, 
                    realAElementType, 
                    realBElementType,
                    fullCDataType, 
                    realCElementType);
                
                MethodCall sampleDotMethodCall = templateDfir.BlockDiagram.GetAllNodes().OfType<MethodCall>()
                    .First(node => node.TargetName.GetLastStringIdentifier() == _lowResDotProductVIName);
                // The retyped dot product replaces the sample call inside the template, so the
                // returned root is ready to inline.
                InlineSubroutineTransform.ReplaceNodeWithSubroutine(sampleDotMethodCall, dotDfir, sampleDotMethodCall.ParentDiagram);
            }

            return templateDfir;
        }

        private static async Task<DfirRoot> GetLowResDotProductDfirRootAsync(DspDiagramCompileInfo compileInfo, 
            Diagram diagram, 
            ValriTor xRealDataType, 
            ValriTor yRealDataType, 
            ValriTor fullDataType,
            ValriTor zRealDataType)
        {
            DfirRoot dotDfir = await compileInfo.GetDfirFromTemplateAsync(_lowResDotProductVIName, diagram);

            // The sim manager is the first four-input build-cluster node. The source constants of
            // its terminals 1 to 4 are retyped to the x, y, full and z types in that order, so the
            // template's arithmetic takes these widths.
            Node preShiftSimManager = dotDfir.BlockDiagram.GetAllNodes().OfType<BuildClusterNode>().First(Node => Node.NumberOfInputs == 4);
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantDataType(preShiftSimManager.Terminals[1], xRealDataType);
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantDataType(preShiftSimManager.Terminals[2], yRealDataType);
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantDataType(preShiftSimManager.Terminals[3], fullDataType);
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantDataType(preShiftSimManager.Terminals[4], zRealDataType);

            return dotDfir;
        }

        /// <summary>
        /// Retrieves the high resolution dot product dfr root
        /// </summary>
        /// <param name="compileInfo"> information about the context of the compilation </param>
        /// <param name="diagram"> the diagram the dot product is contained in</param>
        /// <param name="highResDotProductVIQualifiedName"> the qualified name of the vi to call </param>
        /// <param name="xRealDataType"> the data type of the x input</param>
        /// <param name="yRealDataType"> the data type of the y input</param>
        /// <param name="zRealDataType"> the data type of the z output</param>
        /// <param name="isNumericProfiling"> whether or not the node should be numeric profiling</param>
        /// <returns>the high resolution dot product diagram</returns>
        public static async Task<DfirRoot> GetHighResDotProductDfirRootAsync(DspDiagramCompileInfo compileInfo,
            Diagram diagram,
            QualifiedName highResDotProductVIQualifiedName,
            ValriTor xRealDataType,
            ValriTor yRealDataType,
            ValriTor zRealDataType,
            bool isNumericProfiling)
        {
            DfirRoot dotDfir = await compileInfo.GetDfirFromTemplateAsync(highResDotProductVIQualifiedName, diagram);

            // The high-resolution sim manager is the first ten-input build-cluster node. Terminals
            // 1–3, 4–6 and 7–9 receive the signedness, total bit size and integer bit count of x,
            // y and z, and terminal 10's source constant is retyped to z.
            var templateSimManager = 
                dotDfir.BlockDiagram.GetAllNodes().OfType<BuildClusterNode>().First(node => node.NumberOfInputs == 10);

            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantNodeValue(
                templateSimManager.Terminals[1], xRealDataType.IsSigned());
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantNodeValue(
                templateSimManager.Terminals[2], xRealDataType.GetSizeOfTypeInBits());
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantNodeValue(
                templateSimManager.Terminals[3], xRealDataType.GetNumberOfIntegerBits());

            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantNodeValue(
                templateSimManager.Terminals[4], yRealDataType.IsSigned());
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantNodeValue(
                templateSimManager.Terminals[5], yRealDataType.GetSizeOfTypeInBits());
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantNodeValue(
                templateSimManager.Terminals[6], yRealDataType.GetNumberOfIntegerBits());

            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantNodeValue(
                templateSimManager.Terminals[7], zRealDataType.IsSigned());
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantNodeValue(
                templateSimManager.Terminals[8], zRealDataType.GetSizeOfTypeInBits());
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantNodeValue(
                templateSimManager.Terminals[9], zRealDataType.GetNumberOfIntegerBits());
            LinearAlgebraSimulationUtilities.SetUltimateSourceConstantDataType(
                templateSimManager.Terminals[10], zRealDataType);

            // With profiling on, xr and xi are rerouted through overflow-status nodes typed as z.
            // Their sources are captured before unwiring, since unwiring removes the links used to
            // find them.
            if (isNumericProfiling)
            {
                var xr = dotDfir.BlockDiagram.GetAllNodes().OfType<DataAccessor>().First(accessor => accessor.DataItem.Name == "xr").Terminal;
                var xrSource = BehavioralSimulationUtilities.GetSourceTerminal(xr);
                var xi = dotDfir.BlockDiagram.GetAllNodes().OfType<DataAccessor>().First(accessor => accessor.DataItem.Name == "xi").Terminal;

                var xiSource = BehavioralSimulationUtilities.GetSourceTerminal(xi);

                // The cluster feeding the overflow accessor is found through its ultimate source.
                // Its first and second inputs provide the overflow flags for xr and xi.
                var overflowCluster = dotDfir.BlockDiagram.GetAllNodes().OfType<DataAccessor>().First(accessor => accessor.DataItem.Name == "overflow").Terminal.GetUltimateSourceTerminal().ParentNode;
                var overFlowFromCluster = BehavioralSimulationUtilities.GetSourceTerminal(overflowCluster.InputTerminals.ElementAt(0));
                var overFlowFromCluster2 = BehavioralSimulationUtilities.GetSourceTerminal(overflowCluster.InputTerminals.ElementAt(1));

                xr.Unwire();
                xi.Unwire();

                // Each overflow-status node joins one value with one overflow flag: xr with the
                // cluster's first input and xi with its second. The combined values are wired back
                // to xr and xi.
                var xrIncludeOP = IncludeFixedPointOverflowStatus.Create(dotDfir.BlockDiagram, zRealDataType);
                var xiIncludeOP = IncludeFixedPointOverflowStatus.Create(dotDfir.BlockDiagram, zRealDataType);

                //connect xr to xr include OP
                BehavioralSimulationUtilities.ConnectTerminals(xrSource, xrIncludeOP.FixedPointTerminal);
                //connect xi to xi include OP
                BehavioralSimulationUtilities.ConnectTerminals(xiSource, xiIncludeOP.FixedPointTerminal);

                //connect overflow source to xr include OP
                BehavioralSimulationUtilities.ConnectTerminals(overFlowFromCluster, xrIncludeOP.OverflowTerminal);
                //connect overflow source to xi include OP
                BehavioralSimulationUtilities.ConnectTerminals(overFlowFromCluster2, xiIncludeOP.OverflowTerminal);

                //connect xr include OP to xr
                BehavioralSimulationUtilities.ConnectTerminals(xrIncludeOP.FixedPointWithOverflowTerminal, xr);
                //connect xi include OP to xi
                BehavioralSimulationUtilities.ConnectTerminals(xiIncludeOP.FixedPointWithOverflowTerminal, xi);
            }

            return dotDfir;
        }

        private static Terminal CreateSimConfigClusterSrcTerminal(
            Diagram diagram,
            MatrixMultiplyNode matrixMultiply,
            MethodCall templateMethodCall,
            DfirRoot templateDfir)
        {
            // Populate a matrix multiply configuration (it just an array of booleans which tells
            // the DFXP code what the configuration of the node is.
            ValriTor simConfigCluster = templateMethodCall.GetTerminalByUserVisibleName(_inputNameSimConfigCluster, templateDfir).DataType;

            // Defines an eleven-field cluster: three UInt32 sizes, five Boolean flags, two UInt32
            // modes and a final Boolean. Field order must match the element terminals wired below.
            NIClusterBuilder simConfigClusterBuilder = PFTypes.Factory.DefineCluster();

            simConfigClusterBuilder.DefineField(PFTypes.UInt32, "M");
            simConfigClusterBuilder.DefineField(PFTypes.UInt32, "L");
            simConfigClusterBuilder.DefineField(PFTypes.UInt32, "N");
            simConfigClusterBuilder.DefineField(PFTypes.Boolean, "kConjugatesA");
            simConfigClusterBuilder.DefineField(PFTypes.Boolean, "kConjugatesB");
            simConfigClusterBuilder.DefineField(PFTypes.Boolean, "kColumnwiseA");
            simConfigClusterBuilder.DefineField(PFTypes.Boolean, "kColumnwiseB");
            simConfigClusterBuilder.DefineField(PFTypes.Boolean, "kColumnwiseC");
            simConfigClusterBuilder.DefineField(PFTypes.UInt32, "overflow mode");
            simConfigClusterBuilder.DefineField(PFTypes.UInt32, "rounding mode");
            simConfigClusterBuilder.DefineField(PFTypes.Boolean, "primitive?");

            ValriTor simConfigIOBundleType = simConfigClusterBuilder.CreateType();

            // Add a cluster node to the DFIR
            BuildClusterNode bundleSimConfigInputs = BuildClusterNode.Create(diagram, 11);
            // The bundle node's output is given the defined cluster type, and each element input
            // is typed to match its field.
            bundleSimConfigInputs.ClusterOutTerminal.DataType = simConfigIOBundleType;

            Terminal simConfigInMInValue = bundleSimConfigInputs.GetElementInTerminal(0);
            Terminal simConfigInLInValue = bundleSimConfigInputs.GetElementInTerminal(1);
            Terminal simConfigInNInValue = bundleSimConfigInputs.GetElementInTerminal(2);

            Terminal simConfigInTransAInValue = bundleSimConfigInputs.GetElementInTerminal(3);
            Terminal simConfigInTransBInValue = bundleSimConfigInputs.GetElementInTerminal(4);

            Terminal simConfigInColASInValue = bundleSimConfigInputs.GetElementInTerminal(5);
            Terminal simConfigInColBInValue = bundleSimConfigInputs.GetElementInTerminal(6);
            Terminal simConfigInColCInValue = bundleSimConfigInputs.GetElementInTerminal(7);

            Terminal simConfigInOverflowInValue = bundleSimConfigInputs.GetElementInTerminal(8);
            Terminal simConfigInQuantInValue = bundleSimConfigInputs.GetElementInTerminal(9);

            Terminal simConfigInPrimitiveInValue = bundleSimConfigInputs.GetElementInTerminal(10);

            simConfigInMInValue.DataType = PFTypes.UInt32;
            simConfigInLInValue.DataType = PFTypes.UInt32;
            simConfigInNInValue.DataType = PFTypes.UInt32;

            simConfigInTransAInValue.DataType = PFTypes.Boolean;
            simConfigInTransBInValue.DataType = PFTypes.Boolean;

            simConfigInColASInValue.DataType = PFTypes.Boolean;
            simConfigInColBInValue.DataType = PFTypes.Boolean;
            simConfigInColCInValue.DataType = PFTypes.Boolean;

            simConfigInOverflowInValue.DataType = PFTypes.UInt32;
            simConfigInQuantInValue.DataType = PFTypes.UInt32;

            simConfigInPrimitiveInValue.DataType = PFTypes.Boolean;

            // constant nodes to give config terminals their values.
            bool rowWiseA = matrixMultiply.InputPatternA == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Element
                || matrixMultiply.InputPatternA == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Column;
            // The row-wise flags are true for Element or Column input patterns and for Column
            // output. Row, Scalar and any other pattern give false.
            bool rowWiseB = matrixMultiply.InputPatternB == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Element
                || matrixMultiply.InputPatternB == (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Column;
            bool rowWiseC = matrixMultiply.OutputPatternC == (uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.Column;

            Terminal cTerm = matrixMultiply.CTerminal;
            // Overflow and rounding modes come from C's fixed-point settings, translated into the
            // codes used by the simulation. The last field carries IsHighResolution.
            uint overflowMode = LinearAlgebraSimulationUtilities.TranslateOverflowMode(cTerm.GetOverflowMode());
            uint roundingMode = LinearAlgebraSimulationUtilities.TranslateQuantizationMode(cTerm.GetQuantizationMode());
            bool isHighRes = matrixMultiply.IsHighResolution;

            // Each field gets its own constant node, connected below in field order.
            Terminal mOutValue = Constant.Create(diagram, matrixMultiply.M, PFTypes.UInt32).OutputTerminal;
            Terminal lOutValue = Constant.Create(diagram, matrixMultiply.L, PFTypes.UInt32).OutputTerminal;
            Terminal nOutValue = Constant.Create(diagram, matrixMultiply.N, PFTypes.UInt32).OutputTerminal;

            Terminal conjugatesAOutValue = Constant.Create(diagram, matrixMultiply.ConjugateA, PFTypes.Boolean).OutputTerminal;
            Terminal conjugatesBOutValue = Constant.Create(diagram, matrixMultiply.ConjugateB, PFTypes.Boolean).OutputTerminal;
            Terminal rowWiseAOutValue = Constant.Create(diagram, rowWiseA, PFTypes.Boolean).OutputTerminal;
            Terminal rowWiseBOutValue = Constant.Create(diagram, rowWiseB, PFTypes.Boolean).OutputTerminal;
            Terminal rowWiseCOutValue = Constant.Create(diagram, rowWiseC, PFTypes.Boolean).OutputTerminal;

            Terminal overflowCondOutValue = Constant.Create(diagram, overflowMode, PFTypes.UInt32).OutputTerminal;
            Terminal roundingModeOutValue = Constant.Create(diagram, roundingMode, PFTypes.UInt32).OutputTerminal;

            Terminal isHighResOutValue = Constant.Create(diagram, isHighRes, PFTypes.Boolean).OutputTerminal;

            // Connect all the terminals, M constant to M of cluster, L constant to L of cluster.
            BehavioralSimulationUtilities.ConnectTerminals(mOutValue, simConfigInMInValue);
            BehavioralSimulationUtilities.ConnectTerminals(lOutValue, simConfigInLInValue);
            BehavioralSimulationUtilities.ConnectTerminals(nOutValue, simConfigInNInValue);
            BehavioralSimulationUtilities.ConnectTerminals(conjugatesAOutValue, simConfigInTransAInValue);
            BehavioralSimulationUtilities.ConnectTerminals(conjugatesBOutValue, simConfigInTransBInValue);
            BehavioralSimulationUtilities.ConnectTerminals(rowWiseAOutValue, simConfigInColASInValue);
            BehavioralSimulationUtilities.ConnectTerminals(rowWiseBOutValue, simConfigInColBInValue);
            BehavioralSimulationUtilities.ConnectTerminals(rowWiseCOutValue, simConfigInColCInValue);
            BehavioralSimulationUtilities.ConnectTerminals(overflowCondOutValue, simConfigInOverflowInValue);
            BehavioralSimulationUtilities.ConnectTerminals(roundingModeOutValue, simConfigInQuantInValue);
            BehavioralSimulationUtilities.ConnectTerminals(isHighResOutValue, simConfigInPrimitiveInValue);

            return bundleSimConfigInputs.ClusterOutTerminal;
        }
        
        private static Terminal CreateSimConfigArraySrcTerminal(
            Diagram diagram,
            MatrixMultiplyNode matrixMultiply)
        {
            // Populate a matrix multiply configuration (it just an array of booleans which tells
            // the DFXP code what the configuration of the node is.
            BuildArrayNode buildSimArray =
                BuildArrayNode.Create(diagram, 12, true);

            // The array has twelve UInt32 elements read by position: M, L, N, the two conjugate
            // flags, the three row-wise flags, overflow mode, rounding mode, the high-resolution
            // flag and the output scalar/vector code.
            Terminal simConfigInMInValue = buildSimArray.GetElementInTerminal(0);
            Terminal simConfigInLInValue = buildSimArray.GetElementInTerminal(1);
            Terminal simConfigInNInValue = buildSimArray.GetElementInTerminal(2);

            Terminal simConfigInTransAInValue = buildSimArray.GetElementInTerminal(3);
            Terminal simConfigInTransBInValue = buildSimArray.GetElementInTerminal(4);

            Terminal simConfigInColASInValue = buildSimArray.GetElementInTerminal(5);
            Terminal simConfigInColBInValue = buildSimArray.GetElementInTerminal(6);
            Terminal simConfigInColCInValue = buildSimArray.GetElementInTerminal(7);

            Terminal simConfigInOverflowInValue = buildSimArray.GetElementInTerminal(8);
            Terminal simConfigInQuantInValue = buildSimArray.GetElementInTerminal(9);

            Terminal simConfigInPrimitiveInValue = buildSimArray.GetElementInTerminal(10);

            Terminal simConfigInOutputVectorInValue = buildSimArray.GetElementInTerminal(11);

            // constant nodes to give config terminals their values.
            uint conjugatesAValue = matrixMultiply.ConjugateA ? (uint)1 : 0;
            // Booleans are encoded as 1 or 0, so every element shares the UInt32 type.
            uint conjugatesBValue = matrixMultiply.ConjugateB ? (uint)1 : 0;
            // A and B count as row-wise elements for Element or Column patterns, and C for Column
            // output. Row and Scalar give 0.
            bool isArrayElementA = matrixMultiply.InputPatternA == 
                (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Element ||
                matrixMultiply.InputPatternA ==
                (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Column;
            bool isArrayElementB = matrixMultiply.InputPatternB ==
                (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Element ||
                matrixMultiply.InputPatternB ==
                (uint)LinearAlgebraMatrixMultiplyConstants.InputPattern.Column;
            bool isArrayElementC = matrixMultiply.OutputPatternC ==
                (uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.Column;

            Terminal cTerm = matrixMultiply.CTerminal;
            uint overflowValue =
                LinearAlgebraSimulationUtilities.TranslateOverflowMode(cTerm.GetOverflowMode());
            uint quantValue =
                LinearAlgebraSimulationUtilities.TranslateQuantizationMode(cTerm.GetQuantizationMode());

            bool isHighRes = matrixMultiply.IsHighResolution;

            // The final element encodes, through the helper's translation, whether C has any
            // non-scalar pattern.
            uint colWiseCVal = LinearAlgebraSimulationUtilities.TranslateOutputScalarVector(
                matrixMultiply.OutputPatternC != (uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.Scalar);

            // Constants are created in the same order as the element inputs above, and each is
            // wired to the element at its position.
            Terminal mOutValue = Constant.Create(diagram, matrixMultiply.M, PFTypes.UInt32).OutputTerminal;
            Terminal lOutValue = Constant.Create(diagram, matrixMultiply.L, PFTypes.UInt32).OutputTerminal;
            Terminal nOutValue = Constant.Create(diagram, matrixMultiply.N, PFTypes.UInt32).OutputTerminal;

            Terminal conjugatesAOutValue = Constant.Create(diagram, conjugatesAValue, PFTypes.UInt32).OutputTerminal;
            Terminal conjugatesBOutValue = Constant.Create(diagram, conjugatesBValue, PFTypes.UInt32).OutputTerminal;
            Terminal rowWiseAOutValue = Constant.Create(diagram, isArrayElementA ? (uint)1 : (uint)0, PFTypes.UInt32).OutputTerminal;
            Terminal rowWiseBOutValue = Constant.Create(diagram, isArrayElementB ? (uint)1 : (uint)0, PFTypes.UInt32).OutputTerminal;
            Terminal rowWiseCOutValue = Constant.Create(diagram, isArrayElementC ? (uint)1 : (uint)0, PFTypes.UInt32).OutputTerminal;

            Terminal overflowCondOutValue = Constant.Create(diagram, overflowValue, PFTypes.UInt32).OutputTerminal;
            Terminal roundingModeOutValue = Constant.Create(diagram, quantValue, PFTypes.UInt32).OutputTerminal;
            Terminal isHighResOutValue = Constant.Create(diagram, isHighRes ? (uint)1 : (uint)0, PFTypes.UInt32).OutputTerminal;

            Terminal outputVectorOutValue = Constant.Create(diagram, colWiseCVal, PFTypes.UInt32).OutputTerminal;

            // Connect all the terminals, M constant to M of cluster, L constant to L of cluster.
            BehavioralSimulationUtilities.ConnectTerminals(mOutValue, simConfigInMInValue);
            BehavioralSimulationUtilities.ConnectTerminals(lOutValue, simConfigInLInValue);
            BehavioralSimulationUtilities.ConnectTerminals(nOutValue, simConfigInNInValue);
            BehavioralSimulationUtilities.ConnectTerminals(conjugatesAOutValue, simConfigInTransAInValue);
            BehavioralSimulationUtilities.ConnectTerminals(conjugatesBOutValue, simConfigInTransBInValue);
            BehavioralSimulationUtilities.ConnectTerminals(rowWiseAOutValue, simConfigInColASInValue);
            BehavioralSimulationUtilities.ConnectTerminals(rowWiseBOutValue, simConfigInColBInValue);
            BehavioralSimulationUtilities.ConnectTerminals(rowWiseCOutValue, simConfigInColCInValue);
            BehavioralSimulationUtilities.ConnectTerminals(overflowCondOutValue, simConfigInOverflowInValue);
            BehavioralSimulationUtilities.ConnectTerminals(roundingModeOutValue, simConfigInQuantInValue);
            BehavioralSimulationUtilities.ConnectTerminals(isHighResOutValue, simConfigInPrimitiveInValue);
            BehavioralSimulationUtilities.ConnectTerminals(outputVectorOutValue, simConfigInOutputVectorInValue);

            // Returns the built array's output, which the caller wires to the template's
            // configuration array input.
            return buildSimArray.ArrayOutTerminal;
        }

        #region Analysis overrides

        /// <summary>
        /// Gets a value indicating whether or not a diagram containing this node is configurable.
        /// If false, then we do not use the IConfigurableTypePropagation interface, and we do not allow configuration of this node.
        /// </summary>
        public ConfigurableTerminalOperatorClass OperatorClass => ConfigurableTerminalOperatorClass.HighPrecisionMultiplyAndSubAndAdd;

        /// <summary>
        /// Gets a value indicating whether whether or not configurable types should be chosen for this node.
        /// This property is an easier-to-use alias that does not require that the diagram be configurable.
        /// It also indicates that we can configure the node interactively, using the Interactive Datatype OM.
        /// </summary>
        /// <remarks> This property and the OperatorClass must either both be set on a configurable node or unset
        /// on a non-configurable node. Other combinations will yield undetermined or test breaking behavior.
        /// </remarks>
        public bool IsConfigurable => true;

        /// <summary>
        /// Determines if a node should be "grouped" with other nodes (eg. part of a clump)
        /// </summary>
        /// <param name="implementationMode"> The implementation mode (eg Simulation or FPGA) </param>
        /// <returns> True </returns>
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            // Returns true for every implementation mode, so the node is reported as not
            // clumpable.
            return true;
        }
        #endregion
    }
}
