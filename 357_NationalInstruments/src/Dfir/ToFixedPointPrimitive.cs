/*
 * Defines a dataflow node that converts a real numeric value, an array of them, or (when enabled)
 * a timestamp to fixed-point, with a value input, a type input, a converted output and an overflow
 * flag. The constructors build or remap the four terminals. DoTypePropagationAsync then works in
 * order: it corrects the value input, derives a suggested fixed-point type from its element, and
 * picks the target type from the type terminal or the output's desired type. From that target it
 * computes the output and overflow types, and last it sets default overflow and quantization
 * modes.
 */
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This a primitive to convert a value to a fixed-point number.
    /// </summary>
    public sealed class ToFixedPointPrimitive : Node, ITypePropagationImplementation
    {
        private ToFixedPointPrimitive(Node parentNode) :
            base(parentNode)
        {
            // These starting types are placeholders: DoTypePropagationAsync assigns the DataType
            // of all four terminals.
            ValueInTerminal = CreateTerminal(Direction.Input, SolvaNia.Double);
            TypeTerminal = CreateTerminal(Direction.Input, SolvaNia.Factory.MakeFixedPoint(true, 16, 16));
            ValueOutTerminal = CreateTerminal(Direction.Output, SolvaNia.Factory.MakeFixedPoint(true, 16, 16));
            OverflowTerminal = CreateTerminal(Direction.Output, SolvaNia.Boolean);
        }

        private ToFixedPointPrimitive(Node parentNode, ToFixedPointPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(parentNode, nodeToCopy, copyInfo)
        {
            // Terminals are remapped through copyInfo so the copy's properties point at its own
            // terminals, not the source node's.
            ValueInTerminal = copyInfo.GetMappingFor(nodeToCopy.ValueInTerminal);
            TypeTerminal = copyInfo.GetMappingFor(nodeToCopy.TypeTerminal);
            ValueOutTerminal = copyInfo.GetMappingFor(nodeToCopy.ValueOutTerminal);
            OverflowTerminal = copyInfo.GetMappingFor(nodeToCopy.OverflowTerminal);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) =>
            new ToFixedPointPrimitive(newParentNode, this, copyInfo);

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitToFixedPointPrimitive(this);
        }

        /// <summary>
        /// Creates a primitive as a child of the indicated diagram.
        /// </summary>
        /// <param name="diagram">The diagram to create node within.</param>
        /// <returns>The newly created node.</returns>
        public static ToFixedPointPrimitive Create(Diagram diagram) =>
           new ToFixedPointPrimitive(diagram);

        /// <summary>
        /// Gets the ValueIn terminal.
        /// All terminals are defined by properties.
        /// </summary>
        public Terminal ValueInTerminal { get; private set; }

        /// <summary>
        /// Gets the Type terminal.
        /// All terminals are defined by properties.
        /// </summary>
        public Terminal TypeTerminal { get; private set; }

        /// <summary>
        /// Gets the ValueOut terminal.
        /// All terminals are defined by properties.
        /// </summary>
        public Terminal ValueOutTerminal { get; private set; }

        /// <summary>
        /// Gets the Overflow terminal.
        /// All terminals are defined by properties.
        /// </summary>
        public Terminal OverflowTerminal { get; private set; }

        /// <inheritdoc />
        public Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The readiness flag decides whether scalar timestamps pass the verifier alongside
            // real numerics and arrays.
            var unaryVerifier = CodeReadinessSupport.AllowReadiness(CodeReadiness.CompilerSupport_TypesAndMethods_ScalarArrayTimestampSupported)
                ? UnaryTypePropagation.UnaryRealNumericArrayOrTimestampScalarTypeVerifier
                : UnaryTypePropagation.UnaryRealNumericArrayTypeVerifier;
            
            this.PullInputTypes();
            ValueInTerminal.TestRequiredTerminalConnected();

            // Double is the fallback numeric type passed for the value input.
            var valueInType = typePropagationAccessor.CorrectInputCalculateOutput(
                ValueInTerminal,
                typePropagationAccessor.Target.GetDefaultNumericType(ValueInTerminal, SolvaNia.Double),
                new UnaryTypesStrategy(unaryVerifier));

            // The suggestion is built per element, so an array input and a scalar of the same
            // element type suggest the same fixed-point type.
            var valueInElementType = valueInType.IsArray() ? valueInType.GetElementType() : valueInType;
            if (valueInElementType.IsInteger())
            {
                // The integer's signedness and bit size are kept. For example, a signed 32-bit
                // integer becomes MakeFixedPoint(true, 32, 0).
                valueInElementType = SolvaNia.Factory.MakeFixedPoint(valueInElementType.IsSigned(), valueInElementType.GetSizeOfTypeInBits(), 0);
            }
            else if (!valueInElementType.IsAnyRealFixedPoint())
            {
                // A fixed-point input is kept as is. Floating point and timestamps get the fixed
                // suggestions below. Any other element type passes through unchanged.
                if (valueInElementType.IsFloatingPoint())
                {
                    valueInElementType = SolvaNia.Factory.MakeFixedPoint(true, 16, 16);
                }
                else if (valueInElementType.IsTimestamp())
                {
                    valueInElementType = SolvaNia.Factory.MakeFixedPoint(false, 34, 30);
                }
            }
            // The type terminal is corrected against the suggested type, which is used as a scalar
            // fixed-point strategy.
            var typeType = typePropagationAccessor.CorrectInputCalculateOutput(TypeTerminal, valueInElementType, UnaryTypesStrategy.FixedPointScalarStrategy);

            var ephemeralOutputFlag = false;
            // With no wired type, the output terminal's desired type takes precedence. The
            // suggestion is used only when no desired type is set.
            if (!TypeTerminal.IsConnected)
            {
                var desiredType = ValueOutTerminal.GetDesiredTypeOrUnset();
                if (desiredType.IsUnset())
                {
                    desiredType = typeType;
                    ephemeralOutputFlag = desiredType.IsEphemeral();
                    desiredType = desiredType.RemoveEphemeralIfIsEphemeral();
                }
                typeType = desiredType;
            }
            // The output follows the value input's shape with element type typeType. It uses the
            // identity formula and no output limits.
            var valueOutType = typePropagationAccessor.CorrectInputCalculateOutput(ValueInTerminal, typeType, new UnaryTypesStrategy(unaryVerifier, UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(this.GetFixedPointParameters(), FixedPointOutputLimits.None, FixedPointOutputLimits.None, typeType, FixedPointOutputFormula.IdentityFormula)));
            // The overflow flag mirrors the output's shape. A fixed-size array keeps its rank
            // sizes, a variable array keeps its rank, and a scalar stays Boolean.
            var isOutOfRangeType = SolvaNia.Boolean;
            if (valueOutType.IsFixedSizeArray())
            {
                isOutOfRangeType = isOutOfRangeType.MakeFixedSizeArray(valueOutType.GetRankSizes().ToArray());
            }
            else if (valueOutType.IsVariableArray())
            {
                isOutOfRangeType = isOutOfRangeType.MakeArray(valueOutType.GetRank());
            }

            ValueInTerminal.DataType = valueInType;
            TypeTerminal.DataType = typeType;
            ValueOutTerminal.DataType = ephemeralOutputFlag ? valueOutType.MakeEphemeral() : valueOutType;
            OverflowTerminal.DataType = isOutOfRangeType;

            // Set default overflow/quantization modes based on types.
            if (!ValueOutTerminal.IsOverridden() &&
                ValueOutTerminal.GetOverflowMode() == OverflowMode.Saturate &&
                ValueOutTerminal.GetQuantizationMode() == QuantizationMode.Truncate)
            {
                // Defaults are recomputed only while the modes are not overridden and still read
                // Saturate and Truncate. Element types are compared so that arrays are judged by
                // their elements.
                var inputType = GetElementDataType(ValueInTerminal);
                var outputType = GetElementDataType(ValueOutTerminal);
                // The starting modes come from the node's fixed-point parameters.
                var overflowMode = new WordLengthReductionMode(
                    this.GetFixedPointParameters().DefaultOverflowMode,
                    this.GetFixedPointParameters().DefaultQuantizationMode);
                // Only integer or fixed-point inputs are checked for overflow and quantization.
                // Floating-point and timestamp inputs keep the parameter defaults.
                if (inputType.IsIntegerOrFixedPoint())
                {
                    // The helper updates overflowMode in place from whether converting inputType
                    // to outputType can overflow or lose precision.
                    FixedPointHelperFunctions.ComputeOverflowAndQuantizationPossible(inputType, outputType, ref overflowMode);
                }
                ValueOutTerminal.SetOverflowMode(overflowMode.OverflowMode);
                ValueOutTerminal.SetQuantizationMode(overflowMode.QuantizationMode);
            }
            // All of the work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Gets the data type of the element in the input terminal
        /// </summary>
        /// <param name="term">Terminal to analyze.</param>
        /// <returns>The element data type. If the input terminal is an array, the element type is returned. Otherwise,
        /// the base terminal type is returned.</returns>
        public static ValriTor GetElementDataType(Terminal term)
        {
            // A scalar's type is returned unchanged, and an array yields its element type.
            return term.DataType.IsArray() ? term.DataType.GetElementType() : term.DataType;
        }
    }
}
