using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that converts floating point or fixed point number to a fixed point complex number
    /// </summary>
    public sealed class ToComplexFixedPointPrimitive : Node, ITypePropagationImplementation
    {
        /// <summary>
        /// Terminal creation order sets the indexes used by the properties: value in 0, type 1,
        /// value out 2, overflow 3.
        /// </summary>
        private ToComplexFixedPointPrimitive(Node parentNode) : base(parentNode)
        {
            // input terminal for variable term
            CreateTerminal(Direction.Input, SolvaNia.Double);

            // input terminal for type to convert to
            CreateTerminal(Direction.Input, SolvaNia.Factory.MakeSignedComplexFixedPoint(16, 16));

            // output terminal for result
            CreateTerminal(Direction.Output, SolvaNia.Factory.MakeSignedComplexFixedPoint(16, 16));

            // ouput terminal for indication of overflow
            CreateTerminal(Direction.Output, SolvaNia.Boolean);
        }

        /// <summary>
        /// The copy does not rerun the constructor body; the base copy supplies the four terminals.
        /// </summary>
        private ToComplexFixedPointPrimitive(Node parentNode, ToComplexFixedPointPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentNode, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Copies a node into a diagram.
        /// This version has no nodes in it, and therefore it just creates a blank instance and return without copying anything.
        /// </summary>
        /// <param name="newParentNode">The parent node into which <see cref="this"/> should be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Unlike the Primitive-based nodes, no cast is made here: any Node can be the parent.
            return new ToComplexFixedPointPrimitive(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Create ToComplexFixedPointPrimitive instance
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static ToComplexFixedPointPrimitive Create(Diagram diagram)
        {
            // A Diagram is passed as the parent node.
            return new ToComplexFixedPointPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitToComplexFixedPointPrimitive(this);
        }

        /// <summary>
        /// Gets input for the variable term
        /// </summary>
        public Terminal ValueInTerminal => Terminals[0];

        /// <summary>
        /// Get input for a constant defining the type to convert to
        /// </summary>
        public Terminal TypeTerminal => Terminals[1];

        /// <summary>
        /// Output terminal fixed point number
        /// </summary>
        public Terminal ValueOutTerminal => Terminals[2];

        /// <summary>
        /// Output indicating overflow
        /// </summary>
        public Terminal OverflowTerminal => Terminals[3];

        /// <summary>
        /// implement for the ITypePropagationImplementation
        /// </summary>
        /// <param name="typePropagationAccessor"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Messages from the last pass are cleared first so that stale errors do not survive a
            // retyping.
            DfirMessageHelper.ClearDfirMessages(this);

            // Input types have to be pulled from the wires before they are read below.
            SemanticAnalysisTools.PullInputTypes(this);

            // The value input is required; the type input may be left unwired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(ValueInTerminal);

            // With nothing wired, the value input falls back to the target's default numeric type,
            // Double.
            var inputType = UnaryTypePropagation.CorrectInputCalculateOutput(
                typePropagationAccessor,
                ValueInTerminal,
                typePropagationAccessor.Target.GetDefaultNumericType(ValueInTerminal, SolvaNia.Double),
                new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayTypeVerifier));

            // Arrays are typed by their element, so an array input gives the same type constant as
            // a scalar.
            var elementType = inputType.IsArray() ? inputType.GetElementType() : inputType;

            // Integer and fixed-point inputs keep their own width, promoted to complex.
            if (elementType.IsIntegerOrFixedPoint())
            {
                elementType = elementType.PromoteToComplex();
            }
            else
            {
                // Float inputs have no fixed-point width to keep, so the default is signed complex
                // FXP with 16 and 16.
                elementType = SolvaNia.Factory.MakeSignedComplexFixedPoint(16, 16);
            }

            // The type terminal accepts only a complex fixed-point scalar; the element type worked
            // out above is its default.
            var typeInputType = UnaryTypePropagation.CorrectInputCalculateOutput(
                                            typePropagationAccessor,
                                            TypeTerminal,
                                            elementType,
                                            new UnaryTypesStrategy(UnaryTypePropagation.UnaryComplexFixedPointScalarTypeVerifier));

            // Tracks whether the inferred type was ephemeral, so that the output can carry the
            // marker again.
            var isFrontPanelObject = false;

            // With no type wired, the output type is inferred.
            if (!TypeTerminal.IsConnected)
            {
                var inferredType = ValueOutTerminal.GetDesiredTypeOrUnset();

                // Nothing desired downstream, so the type-terminal default is used, stripped of
                // its ephemeral marker.
                if (inferredType.IsUnset())
                {
                    inferredType = typeInputType;
                    isFrontPanelObject = inferredType.IsEphemeral();
                    inferredType = inferredType.RemoveEphemeralIfIsEphemeral();
                }
                else
                {
                    // A desired downstream type may be real fixed point, so it is promoted to
                    // complex.
                    inferredType = inferredType.PromoteToComplex();
                }
                typeInputType = inferredType;
            }

            // The value input is run through a second time, now with the chosen fixed-point type
            // as the output basis and identity formulas, so the output word length equals the
            // target type.
            var outputType = UnaryTypePropagation.CorrectInputCalculateOutput(
                typePropagationAccessor,
                ValueInTerminal,
                typeInputType,
                new UnaryTypesStrategy(
                    UnaryTypePropagation.UnaryNumericArrayTypeVerifier,
                    UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(
                        this.GetFixedPointParameters(),
                        FixedPointOutputLimits.None,
                        FixedPointOutputLimits.None,
                        typeInputType,
                        FixedPointOutputFormula.IdentityFormula,
                        FixedPointOutputFormula.IdentityFormula)));

            // Complex promotion is applied through any array nesting, down to the element.
            outputType = TypeConversion.RecursiveConvert(outputType, t => t.PromoteToComplex());

            ValueInTerminal.DataType = inputType;

            // The ephemeral marker is put back only when it was stripped from the inferred type
            // above.
            ValueOutTerminal.DataType = isFrontPanelObject ? outputType.MakeEphemeral() : outputType;

            // Set Overflow as Boolean
            var overType = SolvaNia.Boolean;
            // Overflow mirrors the output shape: one Boolean per element for arrays, a scalar
            // otherwise.
            if (outputType.IsFixedSizeArray())
            {
                overType = overType.MakeFixedSizeArray(outputType.GetRankSizes().ToArray());
            }
            else if (outputType.IsVariableArray())
            {
                overType = overType.MakeArray(outputType.GetRank());
            }

            OverflowTerminal.DataType = overType;

            // The type terminal is set last, after inference may have replaced typeInputType.
            TypeTerminal.DataType = typeInputType;

            // Default the WordLeghtReduction Mode.
            if (!ValueOutTerminal.IsOverridden() && ValueOutTerminal.GetOverflowMode() == OverflowMode.NotSet && ValueOutTerminal.GetQuantizationMode() == QuantizationMode.NotSet)
            {
                // Overflow and quantization modes are defaulted only when the user has set neither
                // and the output is not overridden.
                ValriTor inType = ToFixedPointPrimitive.GetElementDataType(ValueInTerminal);
                ValriTor outType = ToFixedPointPrimitive.GetElementDataType(ValueOutTerminal);
                var mode = new WordLengthReductionMode(this.GetFixedPointParameters().DefaultOverflowMode, this.GetFixedPointParameters().DefaultQuantizationMode);
                if (inType.IsIntegerOrFixedPoint())
                {
                    if (inType.IsAnyComplexFixedPoint())
                    {
                        // The complex parts are reduced to real fixed point with the same sign and
                        // word lengths, since the check works on real types.
                        inType = SolvaNia.Factory.MakeFixedPoint(inType.IsSigned(), inType.GetLeft(), inType.GetRight());
                    }
                    outType = SolvaNia.Factory.MakeFixedPoint(outType.IsSigned(), outType.GetLeft(), outType.GetRight());
                    // For integer or fixed-point input, the mode is narrowed to what the
                    // conversion from inType to outType can actually overflow or round; float
                    // input keeps the parameter defaults.
                    FixedPointHelperFunctions.ComputeOverflowAndQuantizationPossible(inType, outType, ref mode);
                }
                ValueOutTerminal.SetOverflowMode(mode.OverflowMode);
                ValueOutTerminal.SetQuantizationMode(mode.QuantizationMode);
            }

            // The work is synchronous; the completed task only satisfies the async interface.
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
