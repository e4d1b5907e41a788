using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler.CompilationExtensions;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.CommonModel;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Multiply Accumulate node
    /// </summary>
    public class MultiplyAccumulateNode : PluginNode, IFixedPointOperationInformation
    {
        /// <summary>
        /// Name of the x terminal
        /// </summary>
        public const string XTerminalName = "x";

        /// <summary>
        /// Name of the y terminal
        /// </summary>
        public const string YTerminalName = "y";

        /// <summary>
        /// Name of the result terminal
        /// </summary>
        public const string ResultTerminalName = "result";

        /// <summary>
        /// Name of the initial value terminal
        /// </summary>
        public const string InitValueTerminalName = "initial value";

        /// <summary>
        /// Name of the enable Init? terminal
        /// </summary>
        public const string EnableInitTerminalName = "initialize?";

        internal static ValriTor _NullType;

        private readonly AccumulatorMode _accumulatorMode;
        private readonly Terminal _xTerminal;
        private readonly Terminal _yTerminal;
        private readonly Terminal _initValueTerminal;
        private readonly Terminal _enableInitTerminal;
        private readonly Terminal _result;
        private ValriTor _multiplyOutputType;

        /// <summary>
        /// Primitive constructor.  Requires a selection type.  
        /// </summary>
        /// <param name="parentNode">Parent node of this node</param>
        /// <param name="terminalInfo">Collection of (constructor) terminal data used to create terminals for this node.</param>
        /// <param name="accumulatorMode">Mode this multiply and accumulate operator </param>
        public MultiplyAccumulateNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, AccumulatorMode accumulatorMode)
            : base(parentNode, terminalInfo)
        {
            _accumulatorMode = accumulatorMode;
            // These indexes follow the order of the list in GeneratePluginNodeTerminalInfo: x, y,
            // initial value, initialize?, result. Reordering that list breaks this mapping.
            _xTerminal = Terminals[0]; // "x"
            _yTerminal = Terminals[1]; // "y"
            _initValueTerminal = Terminals[2]; // "initial value"
            _enableInitTerminal = Terminals[3]; // "initialize?"
            _result = Terminals[4]; // "result"
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="parentNode">Parent node for node copy</param>
        /// <param name="nodeToCopy">Original node to copy</param>
        /// <param name="nodeCopyInfo">Context information on the copied node.</param>
        public MultiplyAccumulateNode(Node parentNode, MultiplyAccumulateNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _accumulatorMode = nodeToCopy._accumulatorMode;
            // The product type is copied so that a copy made after type propagation can still be
            // decomposed without running propagation again.
            _multiplyOutputType = nodeToCopy._multiplyOutputType;
            // Copies look terminals up by the original's index, so they keep the same mapping even
            // if the terminal info changes order.
            _xTerminal = (Terminal)Terminals[nodeToCopy._xTerminal.Index];
            _yTerminal = (Terminal)Terminals[nodeToCopy._yTerminal.Index];
            _initValueTerminal = (Terminal)Terminals[nodeToCopy._initValueTerminal.Index];
            _enableInitTerminal = (Terminal)Terminals[nodeToCopy._enableInitTerminal.Index];
            _result = (Terminal)Terminals[nodeToCopy._result.Index];
        }

        /// <summary>
        /// Primitive constructor, for creation of new primitive for program diagram. 
        /// No logical analysis is done during this node constructor.
        /// </summary>
        /// <param name="parentNode">Parent node of this node</param>
        /// <param name="accumulatorMode">Mode this multiply and accumulate operator </param>
        public MultiplyAccumulateNode(Node parentNode, AccumulatorMode accumulatorMode)
            : this(parentNode, GeneratePluginNodeTerminalInfo(), accumulatorMode)
        {
        }

        /// <summary>
        /// Generates the terminal information for a node.
        /// </summary>
        /// <returns>Terminal information.</returns>
        private static PluginNodeTerminalInfo GeneratePluginNodeTerminalInfo() 
        {
            // The signed FXP type with word length 8 and integer word length 8 is only a
            // placeholder type for new nodes. Type propagation replaces it.
            ValriTor fixedPointType = PFTypes.Factory.MakeFixedPoint(true, 8, 8);
            return new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    Name = XTerminalName,
                    Direction = Direction.Input,
                    DataType = fixedPointType
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = YTerminalName,
                    Direction = Direction.Input,
                    DataType = fixedPointType
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = InitValueTerminalName,
                    Direction = Direction.Input,
                    DataType = fixedPointType
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = EnableInitTerminalName,
                    Direction = Direction.Input,
                    DataType = PFTypes.Boolean
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = ResultTerminalName,
                    Direction = Direction.Output,
                    DataType = fixedPointType
                },
            });
        }

        /// <summary>
        /// Accumulator Mode for the Fixed Point Accumulator Node
        /// Determines whether to add or subtract the multiplication result from the value in the accumulator
        /// </summary>
        public AccumulatorMode AccumulatorMode => _accumulatorMode;

        /// <summary>
        /// Input terminal associated with the x value to be multiplied
        /// </summary>
        public Terminal XTerminal => _xTerminal;


        /// <summary>
        /// Input terminal associated with the y value to be multiplied
        /// </summary>
        public Terminal YTerminal => _yTerminal;


        /// <summary>
        /// Input terminal associated with the value to be place in the accumulator
        /// when enabled
        /// </summary>
        public Terminal InitValueTerminal => _initValueTerminal;

        /// <summary>
        /// Input terminal associated with the boolean which decides when
        /// to overwrite the accumulator with the input initialization value
        /// </summary>
        public Terminal EnableInitTerminal => _enableInitTerminal;


        /// <summary>
        /// Output terminal for final result
        /// </summary>
        public Terminal Result => _result;

        /// <summary>
        /// Tells editor not to break the run arrow into sections across structures. Node runs in all iterations.
        /// </summary>
        public override bool SynchronizeAtNodeBoundaries => false;

        /// <summary>
        /// Creates a new node and copies the original node into the new node.
        /// </summary>
        /// <param name="newParentNode">Owner of the new node</param>
        /// <param name="copyInfo">Context information about the copy.</param>
        /// <returns>Newly copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MultiplyAccumulateNode(newParentNode, this, copyInfo);
        }
        
        /// <summary>
        /// Types are worked out in three stages: the product of x and y, then the accumulator type
        /// from the product and the initial value, and last the result type. Decomposition reads
        /// all three, so it must run after this method.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor, 
            CompileCancellationToken cancellationToken)
        {
            //Get the useful parameters from the DFIR node          
            var xyParameters = node.GetFixedPointParameters();
            // xyParameters comes from this node's own fixed-point settings. The defaults are used
            // for the accumulator select stage and for the target word-length limit.
            var defaultTypeParameters = FixedPointParameters.Defaults;

            // check for connections on the input terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
            // Only x and y must be wired. Both initialize inputs are optional, and decomposition
            // puts constants in place of any that are left unwired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);

            // pull input types. Be careful about the source for them.
            SemanticAnalysisTools.PullInputType(XTerminal);
            SemanticAnalysisTools.PullInputType(YTerminal);
            // The initial value is pulled now, but its type is replaced further down with the
            // accumulator type.
            SemanticAnalysisTools.PullInputType(InitValueTerminal);

            // Methods for calculating the multiplication
            ValriTor defaultX = PFTypes.Double;
            // If the wired type is ephemeral, the Double fallback is made ephemeral too, so the
            // fallback does not count as a firm type choice.
            if (XTerminal.DataType.IsEphemeral())
                defaultX = defaultX.MakeEphemeral();
            ValriTor newXType = typePropagationAccessor.Target.GetDefaultNumericType(XTerminal, defaultX);

            // This is the same fallback rule as for x.
            ValriTor defaultY = PFTypes.Double;
            if (YTerminal.DataType.IsEphemeral())
                defaultY = defaultY.MakeEphemeral();
            ValriTor newYType = typePropagationAccessor.Target.GetDefaultNumericType(YTerminal, defaultY);

            // Calculate output types
            _multiplyOutputType = BinaryTypePropagation.CorrectInputsCalculateOutput(typePropagationAccessor,
                XTerminal, newXType, YTerminal, newYType,
                new BinaryTypesStrategy(
                    BinaryTypePropagation.BinaryNumericScalarTypeVerifier,
                    BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(xyParameters, (Result.GetDesiredOutputLimits() != null || !Result.GetDesiredTypeOrUnset().IsUnset())?FixedPointOutputLimits.None:null, FixedPointOutputLimits.None,ValriTor.Unset, FixedPointOutputFormula.RealMultiplyFormula, FixedPointOutputFormula.ComplexMultiplyFormula)), Result);

            //Check to see if the multiplication output type will exceed the max targeted wordlength.
            if (_multiplyOutputType.HasUnboundedWordLength(defaultTypeParameters))
            {
                // The message is set but propagation goes on, so the later types are still worked
                // out from the oversized product.
                Result.SetDfirMessage(CommonNodeUserMessages.CreateInternalFixedPointTypeExceededTargetMaximumWordLengthMessage(_multiplyOutputType, defaultTypeParameters.TargetMaximumWordLength));
            }

            // Desired limits on the result terminal win. Only their guard bits are used for the
            // accumulator stage below.
            FixedPointOutputLimits outputLimits = Result.GetDesiredOutputLimits() ?? xyParameters.DefaultOutputLimitsForMultiplyAccumulate;

            // Handle the propogation for the init value input to the select function for fixed point types only
            var selectResultType = BinaryTypePropagation.CorrectInputsCalculateOutput(typePropagationAccessor,
                null, _multiplyOutputType, InitValueTerminal, _multiplyOutputType,
                new BinaryTypesStrategy(
                    BinaryTypePropagation.BinaryNumericScalarTypeVerifier,
                    BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(defaultTypeParameters, null, FixedPointOutputLimits.Create(TypeOverrideKind.Overflow, FixedPointOutputLimitsStrategy.UseAsProvided, 0, FixedPointWordLengthLimit.UseFullWordLength, 0, outputLimits.GuardBits), ValriTor.Unset, FixedPointOutputFormula.IdentityFormula)), Result);

            //Check to see if the select output type will exceed the max targeted wordlength.
            if (selectResultType.HasUnboundedWordLength(defaultTypeParameters))
            {
                // The target word-length check comes first. The accumulator size check only runs
                // when the type is bounded, so at most one of the two messages comes from this
                // step.
                Result.SetDfirMessage(CommonNodeUserMessages.CreateInternalFixedPointTypeExceededTargetMaximumWordLengthMessage(selectResultType, defaultTypeParameters.TargetMaximumWordLength));
            }
            else
            {
                // Check to see if the select output type will exceed the max accumulator size
                if (!selectResultType.FindUnboundedWordLength(xyParameters.MaximumAccumulatorSize).IsUnset())
                {
                    // The accumulator size limit comes from this node's own parameters, not from
                    // the defaults.
                    Result.SetDfirMessage(CommonNodeUserMessages.CreateInternalFixedPointTypeExceededMaximumAccumulatorSizeMessage(selectResultType, xyParameters.MaximumAccumulatorSize));
                }
            }

            // During this stage, the init value type will be used for feedback nodes, so it has to be
            // overridden to the select output type.
            InitValueTerminal.DataType = selectResultType;

            // Even if the types have been affected by the desired type on the output terminal, it won't trigger recompilation.
            // This is because the child DFIR nodes (add, select, feedback) don't communicate to the parent about the new types.
            // Until then the original result value is based on the maximized result of the adder, which may in turn check the
            // overriden type of the value being initially stored in the accumulator.
            // Any order of restriction of these types will still flip flop between eachother unless we do this step.
            ValriTor runResult = Result.GetDesiredTypeOrUnset();
            // A desired output type overrides the computed type outright, so that the type stops
            // changing between the parent and the decomposed child nodes.
            if (!runResult.IsUnset())
            {
                // A complex input might being connected to a complex fixed pointer type. If the desired type of
                // output is a complex float, then there will be complex fixed point type. To handle this, the output type is promoted.
                if (_multiplyOutputType.IsComplex() || selectResultType.IsComplex())
                    Result.DataType = PFTypes.PromoteToComplex(runResult);
                else
                    Result.DataType = runResult;
            }
            else if (_multiplyOutputType.IsAnyFixedPoint() && selectResultType.IsAnyFixedPoint())
            {
                // The output limits are typically None or the customized output limit.
                Result.DataType = outputLimits.Apply(_multiplyOutputType, XTerminal.DataType, YTerminal.DataType, xyParameters);
                // If the accumulator is complex but the limited product is real, the result is
                // promoted so it can hold the complex sum.
                if (selectResultType.IsAnyComplexFixedPoint() && !Result.DataType.IsAnyComplexFixedPoint())
                {
                    ValriTor newType = PFTypes.PromoteToComplex(Result.DataType);
                    // Example: a real FXP result with a complex FXP accumulator becomes the
                    // matching complex FXP type.
                    Result.DataType = newType;
                }
            }
            else
            {
                // For non-fixed-point types, such as floats or integers, the result is simply the
                // accumulator type.
                Result.DataType = selectResultType;
            }

            return AsyncHelpers.CompletedTask;
        }

        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.DecomposeAfterTypePropagation;
        }

        private void AddCoercionPrimitive(Diagram diagram, ValriTorKind typeKind, ref Terminal newResult)
        {
            // Inserts a conversion from the accumulator type to Result.DataType, using the
            // result's overflow and quantization modes. newResult is moved to the converted
            // output. For kinds not listed here, newResult stays unchanged.
            switch (typeKind)
            {
                case ValriTorKind.FixedPointComplex8:
                case ValriTorKind.FixedPointComplex16:
                case ValriTorKind.FixedPointComplex32:
                    {
                        var returnToFPNode = ToFixedPointPrimitive.Create(diagram);
                        // For complex fixed point, a single To Fixed-Point node converts straight
                        // to the complex result type.
                        newResult.WireTo(returnToFPNode.NumberTerminal, SourceModelIds);
                        returnToFPNode.FixedPointTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToFPNode.FixedPointTerminal;
                    }
                    break;
                case ValriTorKind.ComplexSingle:
                case ValriTorKind.ComplexDouble:
                case ValriTorKind.ComplexFloatExt:
                    {
                        var complexToReImNode =
                            ComplexToReOrImPrimitive.Create(diagram);

                        // The complex float result is handled per part. Each part is converted to
                        // the real version of the result type, and the parts are then joined into
                        // a complex value again.
                        var dtType = PFTypes.DemoteComplexToReal(Result.DataType);

                        var convertReToFixedPntNode =
                            ToFixedPointPrimitive.Create(diagram);
                        complexToReImNode.XTerminal.WireTo(convertReToFixedPntNode.NumberTerminal, SourceModelIds);
                        convertReToFixedPntNode.FixedPointTerminal.Override(dtType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());

                        var convertImToFixedPntNode =
                            ToFixedPointPrimitive.Create(diagram);
                        complexToReImNode.YTerminal.WireTo(convertImToFixedPntNode.NumberTerminal, SourceModelIds);
                        convertImToFixedPntNode.FixedPointTerminal.Override(dtType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());

                        var reImToComplexNode =
                            ReOrImToComplexPrimitive.Create(diagram);
                        convertReToFixedPntNode.FixedPointTerminal.WireTo(reImToComplexNode.XTerminal, SourceModelIds);
                        convertImToFixedPntNode.FixedPointTerminal.WireTo(reImToComplexNode.YTerminal, SourceModelIds);
                        // The unconverted accumulator feeds the splitter, and the joined output
                        // becomes the new result terminal.
                        newResult.WireTo(complexToReImNode.XPlusIyTerminal, SourceModelIds);
                        newResult = reImToComplexNode.XPlusIyTerminal;
                    }
                    break;
                case ValriTorKind.UnsignedInteger64:
                    {
                        var returnToUInt64 = ToUnsigned64BitIntegerPrimitive.Create(diagram);
                        newResult.WireTo(returnToUInt64.NumberTerminal, SourceModelIds);
                        returnToUInt64.UnsignedSixtyFourBitIntegerTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToUInt64.UnsignedSixtyFourBitIntegerTerminal;
                    }
                    break;
                case ValriTorKind.UnsignedInteger32:
                    {
                        var returnToUInt32 = ToUnsigned32BitIntegerPrimitive.Create(diagram);
                        newResult.WireTo(returnToUInt32.NumberTerminal, SourceModelIds);
                        returnToUInt32.UnsignedThirtyTwoBitIntegerTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToUInt32.UnsignedThirtyTwoBitIntegerTerminal;
                    }
                    break;
                case ValriTorKind.UnsignedInteger16:
                    {
                        var returnToUInt16 = ToUnsigned16BitIntegerPrimitive.Create(diagram);
                        newResult.WireTo(returnToUInt16.NumberTerminal, SourceModelIds);
                        returnToUInt16.UnsignedSixteenBitIntegerTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToUInt16.UnsignedSixteenBitIntegerTerminal;
                    }
                    break;
                case ValriTorKind.UnsignedInteger8:
                    {
                        var returnToUInt8 = ToUnsigned8BitIntegerPrimitive.Create(diagram);
                        newResult.WireTo(returnToUInt8.NumberTerminal, SourceModelIds);
                        returnToUInt8.UnsignedEightBitIntegerTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToUInt8.UnsignedEightBitIntegerTerminal;
                    }
                    break;
                case ValriTorKind.SignedInteger64:
                    {
                        var returnToInt64 = ToSigned64BitIntegerPrimitive.Create(diagram);
                        newResult.WireTo(returnToInt64.NumberTerminal, SourceModelIds);
                        returnToInt64.SixtyFourBitIntegerTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToInt64.SixtyFourBitIntegerTerminal;
                    }
                    break;
                case ValriTorKind.SignedInteger32:
                    {
                        var returnToInt32 = ToSigned32BitIntegerPrimitive.Create(diagram);
                        newResult.WireTo(returnToInt32.NumberTerminal, SourceModelIds);
                        returnToInt32.ThirtyTwoBitIntegerTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToInt32.ThirtyTwoBitIntegerTerminal;
                    }
                    break;
                case ValriTorKind.SignedInteger16:
                    {
                        var returnToInt16 = ToSigned16BitIntegerPrimitive.Create(diagram);
                        newResult.WireTo(returnToInt16.NumberTerminal, SourceModelIds);
                        returnToInt16.SixteenBitIntegerTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToInt16.SixteenBitIntegerTerminal;
                    }
                    break;
                case ValriTorKind.SignedInteger8:
                    {
                        var returnToInt8 = ToSigned8BitIntegerPrimitive.Create(diagram);
                        newResult.WireTo(returnToInt8.NumberTerminal, SourceModelIds);
                        returnToInt8.EightBitIntegerTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToInt8.EightBitIntegerTerminal;
                    }
                    break;
                case ValriTorKind.FloatDouble:
                    {
                        var returnToFloat = ToDoublePrecisionFloatPrimitive.Create(diagram);
                        newResult.WireTo(returnToFloat.NumberTerminal, SourceModelIds);
                        returnToFloat.DoublePrecisionFloatTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToFloat.DoublePrecisionFloatTerminal;
                    }
                    break;
                case ValriTorKind.FloatSingle:
                    {
                        var returnToFloat = ToSinglePrecisionFloatPrimitive.Create(diagram);
                        newResult.WireTo(returnToFloat.NumberTerminal, SourceModelIds);
                        returnToFloat.SinglePrecisionFloatTerminal.Override(Result.DataType,
                            Result.GetOverflowMode(), Result.GetQuantizationMode());
                        newResult = returnToFloat.SinglePrecisionFloatTerminal;
                    }
                    break;
            }
        }

        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)

        {
            var mulAccMethodData = MultiplyAccumulateNodeDecomposition(diagram);
            foreach (var terminal in mulAccMethodData)
            {
                // All cases make the same call. Names that are not listed would be silently
                // skipped.
                switch (terminal.Item1)
                {
                    case XTerminalName:
                        terminalAssociator.AssociateTerminalByName(terminal.Item1, terminal.Item2); //"x"
                        break;
                    case YTerminalName:
                        terminalAssociator.AssociateTerminalByName(terminal.Item1, terminal.Item2); // "y"
                        break;
                    case ResultTerminalName:
                        terminalAssociator.AssociateTerminalByName(terminal.Item1, terminal.Item2); // "result"
                        break;
                    case InitValueTerminalName:
                        terminalAssociator.AssociateTerminalByName(terminal.Item1, terminal.Item2); // "initial value"
                        break;
                    case EnableInitTerminalName:
                        terminalAssociator.AssociateTerminalByName(terminal.Item1, terminal.Item2); // "initialize?"
                        break;
                }
            }
            return AsyncHelpers.CompletedTask;
        }

        public IList<Tuple<string, Terminal>> MultiplyAccumulateNodeDecomposition(Diagram diagram)
        {
            Primitive OperatorNodePrimitive;
            // A multiply Accumulate node can either accumulate or subtract. Select the correct primitive based on that.
            if (_accumulatorMode == AccumulatorMode.MultiplyAndAccumulate)
            {
                OperatorNodePrimitive = AddPrimitive.Create(diagram);
                OperatorNodePrimitive.SetSourceModelId(SourceModelIds);
            }
            else
            {
                OperatorNodePrimitive = SubtractPrimitive.Create(diagram);
                OperatorNodePrimitive.SetSourceModelId(SourceModelIds);
            }

            // The first operator terminal is used as the node's result, and the feedback node is
            // wired to it. Each sum is therefore both the output and the accumulator value for the
            // next run.
            Terminal secondPrimitiveTerminal = OperatorNodePrimitive.Terminals[0];
            // Set the dependent terminal `secondPrimitiveTerminal` to the type `InitValueTerminal.DataType'
            // Since this is a circular dependency, this setting is completely valid.
            secondPrimitiveTerminal.Override(InitValueTerminal.DataType);

            if (secondPrimitiveTerminal.DataType.IsAnyFixedPoint())
            {// Fixed Point operations (MultiplyPrimitive) handles complex overflow shadow terminals correctly. Howeve, 
             // AddPrimitive and SubtractPrimitive do not since they can be unary operations.
             // So if a complex multiplication could have an overflow, the shadow terminals will be the non-complex version.
                secondPrimitiveTerminal.DataType = secondPrimitiveTerminal.DataType.SetOverflowIncluded();
            }

            // A coercion is needed only when the result type differs from the accumulator type. It
            // changes secondPrimitiveTerminal and not Terminals[0], so the feedback path keeps the
            // full accumulator type.
            if (!Result.DataType.Equals(InitValueTerminal.DataType))
            {
                AddCoercionPrimitive(diagram, Result.DataType.GetKind(), ref secondPrimitiveTerminal);
            }

            //Multiplication Primitive Node
            var multiplyNode = MultiplyPrimitive.Create(diagram);
            multiplyNode.SetSourceModelId(SourceModelIds);

            // The _multiplyOutputType may be fixed-point and the terminals does not know it.
            // This step makes it known.
            multiplyNode.XTimesYTerminal.Override(_multiplyOutputType);

            var selectPrimitive = SelectPrimitive.Create(diagram);
            selectPrimitive.SetSourceModelId(SourceModelIds);

            // "Tf" feedback node
            // Setting the output type using InitValueTerminal.DataType takes care of
            // any coercion automatically from the preceding `AddCoercionPrimitive'
            var feedbackInput = FeedbackInputNode.Create(diagram, properDelay: false, delayCount: 1,
                initStyle: InitStyle.None, initLoop: null, initalType: InitValueTerminal.DataType);
            feedbackInput.SetSourceModelId(SourceModelIds);
            var feedbackOutput = feedbackInput.OutputNode;
            feedbackOutput.SetSourceModelId(SourceModelIds);

            // The operator works out accumulator plus or minus the product. The product goes to
            // Terminals[1], and the select output goes to Terminals[2].
            multiplyNode.XTimesYTerminal.WireTo(OperatorNodePrimitive.Terminals[1], SourceModelIds);
            feedbackInput.FeedbackTerminal.WireTo(OperatorNodePrimitive.Terminals[0], SourceModelIds);
            // On the select, false takes the previous accumulator value and true takes the initial
            // value.
            feedbackOutput.OutputTerminal.WireTo(selectPrimitive.FTerminal, SourceModelIds);
            selectPrimitive.SelectTrueOrFalseTerminal.WireTo(OperatorNodePrimitive.Terminals[2],
                SourceModelIds);

            // x, y and result are always in this list. The initial value and initialize? entries
            // are added only when those terminals are wired, because unwired ones get constants
            // instead.
            IList<Tuple<string, Terminal>> terminalList = new List<Tuple<string, Terminal>>
            {
                {Tuple.Create(XTerminalName, multiplyNode.XTerminal)},
                {Tuple.Create(YTerminalName, multiplyNode.YTerminal)},
                {Tuple.Create(ResultTerminalName, secondPrimitiveTerminal)}
            };

            if (InitValueTerminal.IsConnected)
            {
                // A complex fixed-point initial value is split into its real and imaginary parts.
                // Each part is converted to the real accumulator type using the result's overflow
                // and quantization modes, and the parts are joined again before reaching the
                // select.
                if (InitValueTerminal.DataType.IsAnyComplexFixedPoint())
                {
                    var tType = InitValueTerminal.DataType;
                    var overflowMode = Result.GetOverflowMode();
                    var qm = Result.GetQuantizationMode();

                    var complexToReImNode = ComplexToReOrImPrimitive.Create(diagram);

                    var convertReToFixedPntNode = ToFixedPointPrimitive.Create(diagram);
                    convertReToFixedPntNode.FixedPointTerminal.Override(tType.DemoteComplexToReal(), overflowMode,
                        qm);
                    complexToReImNode.XTerminal.WireTo(convertReToFixedPntNode.NumberTerminal, SourceModelIds);

                    var convertImToFixedPntNode = ToFixedPointPrimitive.Create(diagram);
                    convertImToFixedPntNode.FixedPointTerminal.Override(tType.DemoteComplexToReal(), overflowMode,
                        qm);
                    complexToReImNode.YTerminal.WireTo(convertImToFixedPntNode.NumberTerminal, SourceModelIds);

                    var reImToComplexNode = ReOrImToComplexPrimitive.Create(diagram);
                    convertReToFixedPntNode.FixedPointTerminal.WireTo(reImToComplexNode.XTerminal, SourceModelIds);
                    convertImToFixedPntNode.FixedPointTerminal.WireTo(reImToComplexNode.YTerminal, SourceModelIds);

                    reImToComplexNode.XPlusIyTerminal.WireTo(selectPrimitive.TTerminal, SourceModelIds);
                    // The outer initial value wire is linked to the splitting node, not to the
                    // select itself.
                    terminalList.Add(Tuple.Create(InitValueTerminalName, complexToReImNode.XPlusIyTerminal));
                }
                else
                {
                    terminalList.Add(Tuple.Create(InitValueTerminalName, selectPrimitive.TTerminal));
                }
            }
            else
            {
                // This reuses a helper method that handles the numerous numeric types that might appear in `InitValueTerminal`
                object defaultCompileTimeValue = InitValueTerminal.DataType.CreateDefaultValue();
                var initValueConstant = Constant.Create(diagram, defaultCompileTimeValue, InitValueTerminal.DataType);
                initValueConstant.SetSourceModelId(SourceModelIds);
                initValueConstant.OutputTerminal.WireTo(selectPrimitive.TTerminal, SourceModelIds);
            }

            if (EnableInitTerminal.IsConnected)
            {
                terminalList.Add(Tuple.Create(EnableInitTerminalName, selectPrimitive.STerminal));
            }
            else
            {
                // With initialize? unwired, the select always takes the feedback value. The
                // accumulator then starts from the feedback node's own start state.
                var sConstantFalse = Constant.Create(diagram, false, PFTypes.Boolean);
                sConstantFalse.SetSourceModelId(SourceModelIds);
                sConstantFalse.OutputTerminal.WireTo(selectPrimitive.STerminal, SourceModelIds);
            }

            return terminalList;
        }

        /// <summary>
        /// Marks this node as an accumulator-class operator whose terminal types can be configured.
        /// </summary>
        public ConfigurableTerminalOperatorClass OperatorClass => ConfigurableTerminalOperatorClass.Accumulator;

        public bool IsConfigurable => true;
    }
}
