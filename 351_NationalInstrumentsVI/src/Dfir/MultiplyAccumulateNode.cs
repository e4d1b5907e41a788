/*
 * Models a multiply-accumulate operation as a single plugin node with inputs x, y, initial value
 * and initialize?, and one output, result. Type propagation works in two steps. It first merges
 * the types of x and y into a product type, then merges that product type with the initial value
 * into an accumulator type. It sets the result type from the output's desired type or limits when
 * given, and from the accumulator type otherwise. Decomposition then replaces the node with a
 * multiply primitive, an add or subtract primitive, a select primitive and a feedback node pair.
 * The decomposition relies on the types stored during type propagation, so it has to run after it.
 * The feedback loop carries the running sum from one execution to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.CommonModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Node that represents the Multiply Accumulate node in VI.
    /// </summary>
    [AllowCrossPlatform]
    public sealed class MultiplyAccumulateNode : PluginNode, IFixedPointOperationInformation
    {
        /// <summary>
        /// Chosen at construction and never changed afterwards; decides whether the decomposition
        /// uses an add primitive or a subtract primitive.
        /// </summary>
        private readonly AccumulatorMode _accumulatorMode;
        private readonly Terminal _xTerminal;
        private readonly Terminal _yTerminal;
        private readonly Terminal _initialValueTerminal;
        private readonly Terminal _enableInitializeTerminal;
        private readonly Terminal _outputTerminal;

        //These are DFIR level terminals names and should not use resources.
        public const string XTerminalName = "x";
        public const string YTerminalName = "y";
        public const string OutputTerminalName = "result";
        public const string InitialValueTerminalName = "initial value";
        public const string EnableInitializeTerminalName = "initialize?";

        /// <summary>
        /// Static and shared by every instance of this node.
        /// </summary>
        internal static ValriTor _NullType;

        /// <summary>
        /// Product type computed by DoTypePropagationAsync and later forced onto the multiply
        /// primitive's output during decomposition; it stays null until type propagation runs,
        /// except when it is copied from another node.
        /// </summary>
        private ValriTor _multiplyOutputType;

        /// <inheritdoc />
        public MultiplyAccumulateNode(Node parentNode,
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo,
            AccumulatorMode accumulatorMode)
            : base(parentNode, terminalInfo)
        {
            // The terminal fields assume the order produced by GeneratePluginNodeTerminalInfo: 0
            // is x, 1 is y, 2 is initial value, 3 is initialize? and 4 is result.
            _accumulatorMode = accumulatorMode;

            _xTerminal = Terminals[0];
            _yTerminal = Terminals[1];
            _initialValueTerminal = Terminals[2];
            _enableInitializeTerminal = Terminals[3];
            _outputTerminal = Terminals[4];
        }

        /// <summary>
        /// The copy constructor carries over the mode and the product type, so a copy made after
        /// type propagation can still be decomposed without propagating again.
        /// </summary>
        public MultiplyAccumulateNode(Node parentNode, MultiplyAccumulateNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _accumulatorMode = nodeToCopy._accumulatorMode;
            _multiplyOutputType = nodeToCopy._multiplyOutputType;

            // Each terminal is found by its index on the source node rather than by a fixed
            // position; for example, if the source's result terminal has index 4, the copy uses
            // its own Terminals[4].
            _xTerminal = this.Terminals[nodeToCopy._xTerminal.Index];
            _yTerminal = this.Terminals[nodeToCopy._yTerminal.Index];
            _initialValueTerminal = this.Terminals[nodeToCopy._initialValueTerminal.Index];
            _enableInitializeTerminal = this.Terminals[nodeToCopy._enableInitializeTerminal.Index];
            _outputTerminal = this.Terminals[nodeToCopy._outputTerminal.Index];
        }

        /// <summary>
        /// Constructs the <see cref="MultiplyAccumulateNode"/>.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="accumulatorMode">The accumulation mode (add or subtract).</param>
        public MultiplyAccumulateNode(Node parentNode, AccumulatorMode accumulatorMode)
            : this(parentNode, GeneratePluginNodeTerminalInfo(), accumulatorMode)
        {
        }

        /// <summary>
        /// The declared order here sets the terminal indices that the first constructor reads
        /// positionally, so reordering entries would silently swap the terminal fields.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> GeneratePluginNodeTerminalInfo()
        {
            // One default fixed-point type is shared by x, y, initial value and result; type
            // propagation later replaces the types of initial value and result.
            ValriTor defaultFixedPointType = SolvaNia.Factory.MakeFixedPoint(true, 8, 8);

            return new[]
            {
                new CommonPluginNodeTerminalInfo { Name = XTerminalName, Direction = Direction.Input, DataType = defaultFixedPointType },
                new CommonPluginNodeTerminalInfo { Name = YTerminalName, Direction = Direction.Input, DataType = defaultFixedPointType },
                new CommonPluginNodeTerminalInfo { Name = InitialValueTerminalName, Direction = Direction.Input, DataType = defaultFixedPointType },
                new CommonPluginNodeTerminalInfo { Name = EnableInitializeTerminalName, Direction = Direction.Input, DataType = SolvaNia.Boolean },
                new CommonPluginNodeTerminalInfo { Name = OutputTerminalName, Direction = Direction.Output, DataType = defaultFixedPointType },
            };
        }

        /// <summary>
        /// Accumulates using add or subtract.
        /// </summary>
        public AccumulatorMode AccumulatorMode => _accumulatorMode;

        /// <summary>
        /// Gets the X terminal.
        /// </summary>
        public Terminal XTerminal => _xTerminal;

        /// <summary>
        /// Gets the Y terminal.
        /// </summary>
        public Terminal YTerminal => _yTerminal;

        /// <summary>
        /// Gets the Initial Value terminal.
        /// </summary>
        public Terminal InitialValueTerminal => _initialValueTerminal;

        /// <summary>
        /// Gets the Enable Initialize terminal.
        /// </summary>
        public Terminal EnableInitializeTerminal => _enableInitializeTerminal;

        /// <summary>
        /// Gets the output terminal.
        /// </summary>
        public Terminal OutputTerminal => _outputTerminal;

        /// <inheritdoc />
        public override bool SynchronizeAtNodeBoundaries => false;

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Delegates to the copy constructor, which maps terminals by index and keeps the
            // stored product type.
            return new MultiplyAccumulateNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Two sets of parameters are in play: the model options drive the product merge, the
            // default output limits and the accumulator-size check, while the library defaults
            // drive the accumulator merge and the target word-length checks.
            IFixedPointParameters modelOptions = this.GetFixedPointParameters();
            IFixedPointParameters defaultParameters = FixedPointParameters.Defaults;

            // Only the multiplicands are tested as required; an unconnected initial value or
            // initialize? is handled in the decomposition, which wires a constant in its place.
            SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);

            SemanticAnalysisTools.PullInputType(XTerminal);
            SemanticAnalysisTools.PullInputType(YTerminal);
            SemanticAnalysisTools.PullInputType(InitialValueTerminal);

            // An unconnected or untyped x falls back to the target's default numeric type, seeded
            // with Double. That seed is made ephemeral when the wired type is ephemeral, so the
            // fallback keeps the same ephemeral state as the input.
            ValriTor defaultNumericXInput = SolvaNia.Double;
            if (PFTypes.IsEphemeral(XTerminal.DataType))
            {
                defaultNumericXInput = PFTypes.MakeEphemeral(defaultNumericXInput);
            }

            ValriTor defaultInferredX = typePropagationAccessor.Target.GetDefaultNumericType(XTerminal, defaultNumericXInput);

            ValriTor defaultNumericYInput = SolvaNia.Double;
            if (PFTypes.IsEphemeral(YTerminal.DataType))
            {
                defaultNumericYInput = PFTypes.MakeEphemeral(defaultNumericYInput);
            }

            ValriTor defaultInferredY = typePropagationAccessor.Target.GetDefaultNumericType(YTerminal, defaultNumericYInput);

            // Merges x and y with the real or complex multiply formula. When the result terminal
            // already has desired limits or a desired type, FixedPointOutputLimits.None is passed
            // as the first limits argument; otherwise null is passed. The merged type is stored
            // because decomposition needs it for the multiply primitive.
            _multiplyOutputType = BinaryTypePropagation.CorrectInputsCalculateOutput(
                typePropagationAccessor,
                XTerminal,
                defaultInferredX,
                YTerminal,
                defaultInferredY,
                new BinaryTypesStrategy(
                    BinaryTypePropagation.BinaryNumericScalarTypeVerifier,
                    BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(
                        modelOptions,
                        OutputTerminal.GetDesiredOutputLimits() != null || !OutputTerminal.GetDesiredTypeOrUnset().IsUnset() ? FixedPointOutputLimits.None : null,
                        FixedPointOutputLimits.None,
                        ValriTor.Unset,
                        FixedPointOutputFormula.RealMultiplyFormula,
                        FixedPointOutputFormula.ComplexMultiplyFormula)),
                OutputTerminal);

            // A product wider than the target's maximum word length is reported on the result
            // terminal, and propagation continues.
            if (SemanticAnalysisTools.HasUnboundedWordLength(_multiplyOutputType, defaultParameters))
            {
                OutputTerminal.SetDfirMessage(CommonNodeUserMessages.CreateInternalFixedPointTypeExceededTargetMaximumWordLengthMessage(
                    _multiplyOutputType, defaultParameters.TargetMaximumWordLength));
            }

            // Desired limits on the result terminal take precedence over the model's default
            // limits for this node. The guard bits of whichever limits apply are reused when the
            // accumulator type is built.
            FixedPointOutputLimits allowedLimits = OutputTerminal.GetDesiredOutputLimits() ?? modelOptions.DefaultOutputLimitsForMultiplyAccumulate;

            // The first operand has no terminal of its own, so null is passed and only the product
            // type is given. The initial value terminal is the only input whose type is corrected,
            // and when it is unwired it defaults to the product type. The identity formula with
            // full-precision total limits plus the guard bits makes the accumulator type, as built
            // here, wide enough for the product and the initial value together.
            ValriTor sum = BinaryTypePropagation.CorrectInputsCalculateOutput(
                typePropagationAccessor,
                null,
                _multiplyOutputType,
                InitialValueTerminal,
                _multiplyOutputType,
                new BinaryTypesStrategy(
                    BinaryTypePropagation.BinaryNumericScalarTypeVerifier,
                    BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(
                        defaultParameters,
                        null,
                        FixedPointOutputLimits.Create(NationalInstruments.SourceModel.TypeOverrideKind.Total,
                            FixedPointOutputLimitsStrategy.FullPrecision, 0, FixedPointWordLengthLimit.FixedPointRange, 0, allowedLimits.GuardBits),
                        ValriTor.Unset,
                        FixedPointOutputFormula.IdentityFormula)),
                OutputTerminal);

            // At most one message is set. The target maximum word length is checked first, and the
            // model's maximum accumulator size is checked only when the first check passes.
            if (SemanticAnalysisTools.HasUnboundedWordLength(sum, defaultParameters))
            {
                OutputTerminal.SetDfirMessage(CommonNodeUserMessages.CreateInternalFixedPointTypeExceededTargetMaximumWordLengthMessage(
                    sum, defaultParameters.TargetMaximumWordLength));
            }
            else if (!SemanticAnalysisTools.FindUnboundedWordLength(sum, modelOptions.MaximumAccumulatorSize).IsUnset())
            {
                OutputTerminal.SetDfirMessage(CommonNodeUserMessages.CreateInternalFixedPointTypeExceededMaximumAccumulatorSizeMessage(
                    sum, modelOptions.MaximumAccumulatorSize));
            }

            // The initial value terminal is retyped to the accumulator type. The decomposition
            // reads this type back for the add result, the feedback node, the default constant and
            // the complex conversions, so this line must run before decomposition.
            InitialValueTerminal.DataType = sum;

            // A desired output type wins, promoted to complex when the product or accumulator is
            // complex so real and imaginary parts are both kept.
            var datatype = OutputTerminal.GetDesiredTypeOrUnset();
            if (!datatype.IsUnset())
            {
                OutputTerminal.DataType = _multiplyOutputType.IsComplex() || sum.IsComplex() ? datatype.PromoteToComplex() : datatype;
            }
            else if (_multiplyOutputType.IsAnyFixedPoint() && sum.IsAnyFixedPoint())
            {
                // When no type is desired and both the product and the accumulator are fixed
                // point, the result is the product type narrowed by the allowed limits, taking the
                // x and y types into account, not the full accumulator type.
                OutputTerminal.DataType = allowedLimits.Apply(_multiplyOutputType, XTerminal.DataType, YTerminal.DataType, modelOptions);

                // Applying the limits can yield a real type even when the accumulator is complex,
                // for example when the product is real and the initial value is complex. The
                // result is then promoted so the imaginary part is not lost.
                if (sum.IsAnyComplexFixedPoint() && !OutputTerminal.DataType.IsAnyComplexFixedPoint())
                {
                    ValriTor outputDataType = OutputTerminal.DataType.PromoteToComplex();
                    OutputTerminal.DataType = outputDataType;
                }
            }
            else
            {
                // For non-fixed-point types, for example Double x Double, the result simply takes
                // the accumulator type.
                OutputTerminal.DataType = sum;
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        /// <summary>
        /// Appends a conversion after newResult that converts to the result terminal's type, then
        /// moves newResult to the conversion's output, so the caller exposes the converted value.
        /// Kinds not listed here fall through the switch and leave newResult unchanged, with no
        /// conversion added.
        /// </summary>
        private void AddCoercionPrimitive(Diagram diagram, ValriTorKind typeKind, ref Terminal newResult)
        {
            switch (typeKind)
            {
                case ValriTorKind.FixedPoint:
                case ValriTorKind.SinglePrecisionFixedPoint:
                case ValriTorKind.DoublePrecisionFixedPoint:
                    var coercionPrim1 = ToFixedPointPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, coercionPrim1.ValueInTerminal, SourceModelIds);
                    // Every conversion takes its target type, overflow mode and quantization mode
                    // from the result terminal, so the user's output configuration applies to the
                    // converted value.
                    coercionPrim1.ValueOutTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = coercionPrim1.ValueOutTerminal;
                    break;
                case ValriTorKind.ComplexFixedPoint:
                case ValriTorKind.SinglePrecisionComplexFixedPoint:
                case ValriTorKind.DoublePrecisionComplexFixedPoint:
                    //Decompose the complex output to its real and imaginary parts
                    var complexToReal = ComplexToRealAndImaginaryPrimitive.Create(diagram);
                    //Coerce the Real part
                    var coercionPrimReal = ToFixedPointPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(complexToReal.RealTerminal, coercionPrimReal.ValueInTerminal, SourceModelIds);
                    // The real and imaginary parts are each converted to the real counterpart of
                    // the result type and then recombined, because a complex value is split before
                    // it is coerced.
                    coercionPrimReal.ValueOutTerminal.Override(OutputTerminal.DataType.DemoteComplexToReal(), OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    var coercionPrimImg = ToFixedPointPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(complexToReal.ImaginaryTerminal, coercionPrimImg.ValueInTerminal, SourceModelIds);
                    coercionPrimImg.ValueOutTerminal.Override(OutputTerminal.DataType.DemoteComplexToReal(), OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    //Make complex from coerced outputs
                    var complexCreationPrim = RealAndImaginaryToComplexPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(coercionPrimReal.ValueOutTerminal, complexCreationPrim.RealTerminal, SourceModelIds);
                    WiringHelpers.WireTogether(coercionPrimImg.ValueOutTerminal, complexCreationPrim.ImaginaryTerminal, SourceModelIds);
                    //Wire it up to newResult so type propagation sees the added coercion primitives.
                    WiringHelpers.WireTogether(newResult, complexToReal.ComplexInTerminal, SourceModelIds);
                    newResult = complexCreationPrim.ComplexOutTerminal;
                    break;
                case ValriTorKind.UInt64:
                    // Integer and floating-point kinds each get their matching conversion
                    // primitive; for example, an Int32 result inserts a
                    // ToSigned32BitIntegerPrimitive after the accumulator output.
                    var toUInt64 = ToUnsigned64BitIntegerPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, toUInt64.InputTerminal, SourceModelIds);
                    toUInt64.OutputTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = toUInt64.OutputTerminal;
                    break;
                case ValriTorKind.UInt32:
                    var toUInt32 = ToUnsigned32BitIntegerPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, toUInt32.InputTerminal, SourceModelIds);
                    toUInt32.OutputTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = toUInt32.OutputTerminal;
                    break;
                case ValriTorKind.UInt16:
                    var toUInt16 = ToUnsigned16BitIntegerPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, toUInt16.InputTerminal, SourceModelIds);
                    toUInt16.OutputTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = toUInt16.OutputTerminal;
                    break;
                case ValriTorKind.UInt8:
                    var toUInt8 = ToUnsigned8BitIntegerPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, toUInt8.InputTerminal, SourceModelIds);
                    toUInt8.OutputTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = toUInt8.OutputTerminal;
                    break;
                case ValriTorKind.Int64:
                    var toInt64 = ToSigned64BitIntegerPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, toInt64.InputTerminal, SourceModelIds);
                    toInt64.OutputTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = toInt64.OutputTerminal;
                    break;
                case ValriTorKind.Int32:
                    var toInt32 = ToSigned32BitIntegerPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, toInt32.InputTerminal, SourceModelIds);
                    toInt32.OutputTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = toInt32.OutputTerminal;
                    break;
                case ValriTorKind.Int16:
                    var toInt16 = ToSigned16BitIntegerPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, toInt16.InputTerminal, SourceModelIds);
                    toInt16.OutputTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = toInt16.OutputTerminal;
                    break;
                case ValriTorKind.Int8:
                    var toInt8 = ToSigned8BitIntegerPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, toInt8.InputTerminal, SourceModelIds);
                    toInt8.OutputTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = toInt8.OutputTerminal;
                    break;
                case ValriTorKind.Double:
                    var toDouble = ToDoublePrecisionFloatPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, toDouble.InputTerminal, SourceModelIds);
                    toDouble.OutputTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = toDouble.OutputTerminal;
                    break;
                case ValriTorKind.Single:
                    var toSingle = ToSinglePrecisionFloatPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(newResult, toSingle.InputTerminal, SourceModelIds);
                    toSingle.OutputTerminal.Override(OutputTerminal.DataType, OutputTerminal.GetOverflowMode(), OutputTerminal.GetQuantizationMode());
                    newResult = toSingle.OutputTerminal;
                    break;
            }
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Each name-terminal pair from the decomposition tells the associator which inner
            // terminal replaces the outer terminal of that name. Initial value and initialize?
            // appear only when they are wired on the outer node.
            foreach (var decomposition in MultiplyAccumulateNodeDecomposition(diagram))
            {
                // Every listed name is associated in the same way; a name outside these five would
                // be skipped.
                switch (decomposition.Item1)
                {
                    case XTerminalName:
                        terminalAssociator.AssociateTerminalByIdentifier(decomposition.Item1, decomposition.Item2);
                        break;
                    case YTerminalName:
                        terminalAssociator.AssociateTerminalByIdentifier(decomposition.Item1, decomposition.Item2);
                        break;
                    case OutputTerminalName:
                        terminalAssociator.AssociateTerminalByIdentifier(decomposition.Item1, decomposition.Item2);
                        break;
                    case InitialValueTerminalName:
                        terminalAssociator.AssociateTerminalByIdentifier(decomposition.Item1, decomposition.Item2);
                        break;
                    case EnableInitializeTerminalName:
                        terminalAssociator.AssociateTerminalByIdentifier(decomposition.Item1, decomposition.Item2);
                        break;
                }
            }

            // The work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Create the decomposed representation for Multiply Accumulate Node
        /// </summary>
        /// <param name="diagram">Diagram to insert primitives into</param>
        public IList<Tuple<string, Terminal>> MultiplyAccumulateNodeDecomposition(Diagram diagram)
        {
            Primitive add;
            // The mode picks the accumulating primitive; both choices are used through the same
            // terminal indices below.
            if (_accumulatorMode == AccumulatorMode.Add)
            {
                add = AddPrimitive.Create(diagram);
            }
            else
            {
                add = SubtractPrimitive.Create(diagram);
            }

            add.SetSourceModelIds(SourceModelIds);

            // Terminal 0 of the add or subtract primitive serves as the running sum. It is given
            // the accumulator type, feeds the feedback node, and is exposed as the node's result.
            var addX = add.Terminals[0];
            addX.Override(InitialValueTerminal.DataType);
            if(addX.DataType.IsAnyFixedPoint())
            {
                // For fixed-point accumulators, the accumulator type is marked as including
                // overflow before any conversion is added.
                addX.DataType = addX.DataType.SetOverflowIncluded();
            }
            // A conversion is added only when the result type chosen during type propagation
            // differs from the accumulator type. After this call addX may point to the
            // conversion's output, while the feedback wiring below still uses add.Terminals[0], so
            // the loop keeps the unconverted sum.
            if (!OutputTerminal.DataType.Equals(InitialValueTerminal.DataType))
            {
                AddCoercionPrimitive(diagram, OutputTerminal.DataType.GetKind(), ref addX);
            }

            var mult = MultiplyPrimitive.Create(diagram);
            mult.SetSourceModelIds(SourceModelIds);
            // The multiply output is pinned to the product type stored during type propagation, so
            // the product cannot be re-inferred at a different width.
            mult.OutputTerminal.Override(_multiplyOutputType);

            var select = SelectPrimitive.Create(diagram);
            select.SetSourceModelIds(SourceModelIds);

            // The feedback node pair is typed with the accumulator type; its output supplies the
            // previous sum on the next execution.
            var feedbackInNode = FeedbackInputNode.Create(diagram, false, 1, InitializationStyle.Constant, null,
                InitialValueTerminal.DataType);
            feedbackInNode.SetSourceModelIds(SourceModelIds);

            var feedbackOutNode = feedbackInNode.OutputNode;
            feedbackOutNode.SetSourceModelIds(SourceModelIds);

            // Wiring forms the loop: the product goes to input 1, and the sum goes to the feedback
            // node. The previous sum goes to the select's false input, and the select's output
            // goes to input 2. With initialize? true, the initial value takes the place of the
            // previous sum.
            WiringHelpers.WireTogether(mult.OutputTerminal, add.Terminals[1], SourceModelIds);
            WiringHelpers.WireTogether(feedbackInNode.FeedbackTerminal, add.Terminals[0], SourceModelIds);
            WiringHelpers.WireTogether(feedbackOutNode.OutputTerminal, select.FalseValueTerminal, SourceModelIds);
            WiringHelpers.WireTogether(select.OutputTerminal, add.Terminals[2], SourceModelIds);

            // Outer x and y map directly to the multiplier's inputs, and result maps to addX,
            // which may be the converted output.
            var terminals = new List<Tuple<string, Terminal>>
            {
                new Tuple<string, Terminal>(XTerminalName, mult.XTerminal),
                new Tuple<string, Terminal>(YTerminalName, mult.YTerminal),
                new Tuple<string, Terminal>(OutputTerminalName, addX)
            };

            if (InitialValueTerminal.IsConnected)
            {
                //This is a workaround because the coercion node does not support feeding complex fixed points through arrow casts.
                //Here we take in the complex fixed point, decompose it to real and imaginary, then coerce the real and imaginary separately.
                if (InitialValueTerminal.DataType.IsAnyComplexFixedPoint())
                {
                    // The conversion targets the accumulator type and uses the overflow and
                    // quantization modes from the result terminal, not from the initial value
                    // terminal.
                    ValriTor targetType = InitialValueTerminal.DataType;
                    OverflowMode mode = OutputTerminal.GetOverflowMode();
                    QuantizationMode quantizationMode = OutputTerminal.GetQuantizationMode();
                    var complexToReal = ComplexToRealAndImaginaryPrimitive.Create(diagram);
                    var convertReal = ToFixedPointPrimitive.Create(diagram);
                    convertReal.ValueOutTerminal.Override(targetType.DemoteComplexToReal(), mode, quantizationMode);
                    WiringHelpers.WireTogether(complexToReal.RealTerminal, convertReal.ValueInTerminal, SourceModelIds);
                    var convertImag = ToFixedPointPrimitive.Create(diagram);
                    convertImag.ValueOutTerminal.Override(targetType.DemoteComplexToReal(), mode, quantizationMode);
                    WiringHelpers.WireTogether(complexToReal.ImaginaryTerminal, convertImag.ValueInTerminal, SourceModelIds);

                    var realAndImaginaryToComplex = RealAndImaginaryToComplexPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(convertReal.ValueOutTerminal, realAndImaginaryToComplex.RealTerminal, SourceModelIds);
                    WiringHelpers.WireTogether(convertImag.ValueOutTerminal, realAndImaginaryToComplex.ImaginaryTerminal, SourceModelIds);
                    WiringHelpers.WireTogether(realAndImaginaryToComplex.ComplexOutTerminal, select.TrueValueTerminal, SourceModelIds);

                    // The outer initial value connects to the split's complex input, so the
                    // conversion chain sits between the caller's wire and the select.
                    terminals.Add(new Tuple<string, Terminal>(InitialValueTerminalName, complexToReal.ComplexInTerminal));
                }
                else
                {
                    // A non-complex initial value goes directly to the select's true input without
                    // conversion.
                    terminals.Add(new Tuple<string, Terminal>(InitialValueTerminalName, select.TrueValueTerminal));
                }
            }
            else
            {
                // When nothing is wired to initial value, a constant holding the accumulator
                // type's default value feeds the select's true input.
                var defaultValue = InitialValueTerminal.DataType.CreateDefaultValue();
                var defaultRefnum = NationalInstruments.Dfir.Constant.Create(diagram, defaultValue, InitialValueTerminal.DataType);
                defaultRefnum.SetSourceModelIds(SourceModelIds);
                WiringHelpers.WireTogether(defaultRefnum.OutputTerminal, select.TrueValueTerminal, SourceModelIds);
            }

            // An unwired initialize? becomes a constant false, so the select always passes the
            // previous sum from the feedback node.
            if (EnableInitializeTerminal.IsConnected)
            {
                terminals.Add(new Tuple<string, Terminal>(EnableInitializeTerminalName, select.SelectTerminal));
            }
            else
            {
                var constTerminal = NationalInstruments.Dfir.Constant.Create(diagram, false, SolvaNia.Boolean);
                constTerminal.SetSourceModelIds(SourceModelIds);
                WiringHelpers.WireTogether(constTerminal.OutputTerminal, select.SelectTerminal, SourceModelIds);
            }

            // The list always holds x, y and result, and holds initial value and initialize? only
            // when those terminals are wired.
            return terminals;
        }

        /// <inheritdoc />
        public ConfigurableTerminalOperatorClass OperatorClass => ConfigurableTerminalOperatorClass.MultiplyAccumulate;

        /// <inheritdoc />
        public bool IsConfigurable => true;
    }
}
