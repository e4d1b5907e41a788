/*
 * Turns each primitive node of the VI source model into the matching Dfir primitive, with one
 * visitor override per source node type. Every override here takes the same two steps. First it
 * calls the static Create method of the Dfir type whose name matches the visited type, placing the
 * new primitive on this._currentDiagram. Then it passes the source node and that new primitive to
 * MapNodeAndTerminals. The target diagram comes from builder state at the moment of the visit, so
 * whatever walks the source model must set _currentDiagram to the diagram that owns the node
 * before dispatching here. None of these overrides reads the source node's properties, returns a
 * value or stores the created primitive in a field.
 */
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.DfirBuilder
{
    public partial class VIDfirBuilder : VirtualInstrumentVisitor, NationalInstruments.Dfir.Plugin.IMapPluginNodeTerminalAssociators
    {
        #region Methods

        /// <summary>
        /// This override is the template for all that follow. The Dfir type is picked only by the
        /// static type of the visited node, so an InverseCosine always yields an
        /// InverseCosinePrimitive, and nothing on the source node changes that choice.
        /// </summary>
        public override void VisitInverseCosine(NationalInstruments.VI.SourceModel.InverseCosine inverseCosine)
        {
            // Create gets the builder's current diagram, not one found from inverseCosine. A node
            // inside a structure therefore lands in whichever diagram the traversal last stored in
            // _currentDiagram, and this method cannot detect a stale value.
            NationalInstruments.Dfir.InverseCosinePrimitive current = NationalInstruments.Dfir.InverseCosinePrimitive.Create(this._currentDiagram);
            // Mapping has to follow Create because it consumes the new instance. Without this call
            // the method would make no link between the two nodes, and the local would simply go
            // out of scope on return.
            this.MapNodeAndTerminals(inverseCosine, current);
        }
        /// <summary>
        /// The source node passes through unchanged, so its terminals and data types are left to
        /// MapNodeAndTerminals rather than handled in this override.
        /// </summary>
        public override void VisitInverseCotangent(NationalInstruments.VI.SourceModel.InverseCotangent inverseCotangent)
        {
            NationalInstruments.Dfir.InverseCotangentPrimitive current = NationalInstruments.Dfir.InverseCotangentPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseCotangent, current);
        }
        /// <summary>
        /// Nothing here checks whether this node was already translated. Visiting the same
        /// InverseHyperbolicCosecant twice calls Create twice and yields two separate Dfir
        /// primitives on the diagram.
        /// </summary>
        public override void VisitInverseHyperbolicCosecant(NationalInstruments.VI.SourceModel.InverseHyperbolicCosecant inverseHyperbolicCosecant)
        {
            NationalInstruments.Dfir.InverseHyperbolicCosecantPrimitive current = NationalInstruments.Dfir.InverseHyperbolicCosecantPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseHyperbolicCosecant, current);
        }
        /// <summary>
        /// The parameter is not null-checked. With a null inverseHyperbolicCosine, Create still
        /// runs and adds a primitive before MapNodeAndTerminals receives the null.
        /// </summary>
        public override void VisitInverseHyperbolicCosine(NationalInstruments.VI.SourceModel.InverseHyperbolicCosine inverseHyperbolicCosine)
        {
            NationalInstruments.Dfir.InverseHyperbolicCosinePrimitive current = NationalInstruments.Dfir.InverseHyperbolicCosinePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseHyperbolicCosine, current);
        }
        /// <summary>
        /// Only the type pair differs from its neighbours. The shown overrides pair source and Dfir
        /// names one for one, with the Dfir name carrying a Primitive suffix.
        /// </summary>
        public override void VisitInverseHyperbolicCotangent(NationalInstruments.VI.SourceModel.InverseHyperbolicCotangent inverseHyperbolicCotangent)
        {
            NationalInstruments.Dfir.InverseHyperbolicCotangentPrimitive current = NationalInstruments.Dfir.InverseHyperbolicCotangentPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseHyperbolicCotangent, current);
        }
        /// <summary>
        /// The created primitive lives only in a local. This method holds no reference to it once
        /// it returns.
        /// </summary>
        public override void VisitInverseHyperbolicSecant(NationalInstruments.VI.SourceModel.InverseHyperbolicSecant inverseHyperbolicSecant)
        {
            NationalInstruments.Dfir.InverseHyperbolicSecantPrimitive current = NationalInstruments.Dfir.InverseHyperbolicSecantPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseHyperbolicSecant, current);
        }
        /// <summary>
        /// _currentDiagram is read once, at the moment Create is called. If the traversal changes
        /// it between visits, successive nodes go to different diagrams.
        /// </summary>
        public override void VisitInverseHyperbolicSine(NationalInstruments.VI.SourceModel.InverseHyperbolicSine inverseHyperbolicSine)
        {
            NationalInstruments.Dfir.InverseHyperbolicSinePrimitive current = NationalInstruments.Dfir.InverseHyperbolicSinePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseHyperbolicSine, current);
        }
        /// <summary>
        /// The method changes no builder field directly. Any effects beyond the local come from
        /// Create and MapNodeAndTerminals.
        /// </summary>
        public override void VisitInverseHyperbolicTangent(NationalInstruments.VI.SourceModel.InverseHyperbolicTangent inverseHyperbolicTangent)
        {
            NationalInstruments.Dfir.InverseHyperbolicTangentPrimitive current = NationalInstruments.Dfir.InverseHyperbolicTangentPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseHyperbolicTangent, current);
        }
        /// <summary>
        /// Same create-then-map sequence. Create is the only factory used, so no constructor
        /// parameters or options are passed besides the diagram.
        /// </summary>
        public override void VisitInverseSecant(NationalInstruments.VI.SourceModel.InverseSecant inverseSecant)
        {
            NationalInstruments.Dfir.InverseSecantPrimitive current = NationalInstruments.Dfir.InverseSecantPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseSecant, current);
        }
        /// <summary>
        /// Like every sibling, this method creates exactly one Dfir node per visit, however many
        /// terminals the source node exposes.
        /// </summary>
        public override void VisitInverseSine(NationalInstruments.VI.SourceModel.InverseSine inverseSine)
        {
            NationalInstruments.Dfir.InverseSinePrimitive current = NationalInstruments.Dfir.InverseSinePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseSine, current);
        }
        /// <summary>
        /// The call order matters. Create must finish first, because MapNodeAndTerminals is handed
        /// the instance Create returned.
        /// </summary>
        public override void VisitInverseTangent(NationalInstruments.VI.SourceModel.InverseTangent inverseTangent)
        {
            NationalInstruments.Dfir.InverseTangentPrimitive current = NationalInstruments.Dfir.InverseTangentPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseTangent, current);
        }
        /// <summary>
        /// The name suggests more than one operand, yet the override is identical to the
        /// single-operand ones. Pairing any extra terminal is entirely up to MapNodeAndTerminals.
        /// </summary>
        public override void VisitInverseTangentXY(NationalInstruments.VI.SourceModel.InverseTangentXY inverseTangentXY)
        {
            NationalInstruments.Dfir.InverseTangentXYPrimitive current = NationalInstruments.Dfir.InverseTangentXYPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(inverseTangentXY, current);
        }
        /// <summary>
        /// The character-class tests, starting here, each get their own Dfir primitive type. No
        /// shared primitive is reused with a mode flag.
        /// </summary>
        public override void VisitIsDecimalDigit(NationalInstruments.VI.SourceModel.IsDecimalDigit isDecimalDigit)
        {
            NationalInstruments.Dfir.IsDecimalDigitPrimitive current = NationalInstruments.Dfir.IsDecimalDigitPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isDecimalDigit, current);
        }
        /// <summary>
        /// No check of array type or rank happens at build time here. The source node is mapped
        /// exactly as given.
        /// </summary>
        public override void VisitIsEmptyArray(NationalInstruments.VI.SourceModel.IsEmptyArray isEmptyArray)
        {
            NationalInstruments.Dfir.IsEmptyArrayPrimitive current = NationalInstruments.Dfir.IsEmptyArrayPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isEmptyArray, current);
        }
        /// <summary>
        /// A single primitive stands for the string-or-path test. This override does not split it
        /// into separate string and path nodes.
        /// </summary>
        public override void VisitIsEmptyStringOrPath(NationalInstruments.VI.SourceModel.IsEmptyStringOrPath isEmptyStringOrPath)
        {
            NationalInstruments.Dfir.IsEmptyStringOrPathPrimitive current = NationalInstruments.Dfir.IsEmptyStringOrPathPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isEmptyStringOrPath, current);
        }
        /// <summary>
        /// The comparisons with zero each map to a dedicated primitive. No constant-zero node and
        /// no general comparison node is created here.
        /// </summary>
        public override void VisitIsEqualTo0(NationalInstruments.VI.SourceModel.IsEqualTo0 isEqualTo0)
        {
            NationalInstruments.Dfir.IsEqualTo0Primitive current = NationalInstruments.Dfir.IsEqualTo0Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isEqualTo0, current);
        }
        /// <summary>
        /// This is handled exactly like the arithmetic primitives. The override does no per-call or
        /// per-VI bookkeeping of its own.
        /// </summary>
        public override void VisitIsFirstCall(NationalInstruments.VI.SourceModel.IsFirstCall isFirstCall)
        {
            NationalInstruments.Dfir.IsFirstCallPrimitive current = NationalInstruments.Dfir.IsFirstCallPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isFirstCall, current);
        }
        /// <summary>
        /// Follows the same pattern as IsEqualTo0, with the specific comparison fixed by the Dfir
        /// type chosen.
        /// </summary>
        public override void VisitIsGreaterOrEqualTo0(NationalInstruments.VI.SourceModel.IsGreaterOrEqualTo0 isGreaterOrEqualTo0)
        {
            NationalInstruments.Dfir.IsGreaterOrEqualTo0Primitive current = NationalInstruments.Dfir.IsGreaterOrEqualTo0Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isGreaterOrEqualTo0, current);
        }
        /// <summary>
        /// A source IsGreaterThan0 always becomes an IsGreaterThan0Primitive. The comparison's
        /// direction is never inferred from anything on the source node.
        /// </summary>
        public override void VisitIsGreaterThan0(NationalInstruments.VI.SourceModel.IsGreaterThan0 isGreaterThan0)
        {
            NationalInstruments.Dfir.IsGreaterThan0Primitive current = NationalInstruments.Dfir.IsGreaterThan0Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isGreaterThan0, current);
        }
        /// <summary>
        /// Same factory-then-map sequence as IsDecimalDigit. The only variation is the pair of
        /// types involved.
        /// </summary>
        public override void VisitIsHexadecimalDigit(NationalInstruments.VI.SourceModel.IsHexadecimalDigit isHexadecimalDigit)
        {
            NationalInstruments.Dfir.IsHexadecimalDigitPrimitive current = NationalInstruments.Dfir.IsHexadecimalDigitPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isHexadecimalDigit, current);
        }
        /// <summary>
        /// This is the reverse-direction counterpart of IsGreaterOrEqualTo0 and is built the same
        /// way.
        /// </summary>
        public override void VisitIsLessOrEqualTo0(NationalInstruments.VI.SourceModel.IsLessOrEqualTo0 isLessOrEqualTo0)
        {
            NationalInstruments.Dfir.IsLessOrEqualTo0Primitive current = NationalInstruments.Dfir.IsLessOrEqualTo0Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isLessOrEqualTo0, current);
        }
        /// <summary>
        /// Each visit adds one node to _currentDiagram. Drawing it on the wrong diagram only
        /// follows from stale traversal state, never from this method.
        /// </summary>
        public override void VisitIsLessThan0(NationalInstruments.VI.SourceModel.IsLessThan0 isLessThan0)
        {
            NationalInstruments.Dfir.IsLessThan0Primitive current = NationalInstruments.Dfir.IsLessThan0Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isLessThan0, current);
        }
        /// <summary>
        /// Several input kinds appear in the name, but one source node still maps to one primitive.
        /// Kinds are not separated into different Dfir nodes here.
        /// </summary>
        public override void VisitIsNotANumberOrPathOrRefnum(NationalInstruments.VI.SourceModel.IsNotANumberOrPathOrRefnum isNotANumberOrPathOrRefnum)
        {
            NationalInstruments.Dfir.IsNotANumberOrPathOrRefnumPrimitive current = NationalInstruments.Dfir.IsNotANumberOrPathOrRefnumPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isNotANumberOrPathOrRefnum, current);
        }
        /// <summary>
        /// This completes the comparison-with-zero set, each member mapped by its own override with
        /// no shared helper beyond MapNodeAndTerminals.
        /// </summary>
        public override void VisitIsNotEqualTo0(NationalInstruments.VI.SourceModel.IsNotEqualTo0 isNotEqualTo0)
        {
            NationalInstruments.Dfir.IsNotEqualTo0Primitive current = NationalInstruments.Dfir.IsNotEqualTo0Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isNotEqualTo0, current);
        }
        /// <summary>
        /// Same as the decimal and hexadecimal digit tests. Only the target Dfir type changes.
        /// </summary>
        public override void VisitIsOctalDigit(NationalInstruments.VI.SourceModel.IsOctalDigit isOctalDigit)
        {
            NationalInstruments.Dfir.IsOctalDigitPrimitive current = NationalInstruments.Dfir.IsOctalDigitPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isOctalDigit, current);
        }
        /// <summary>
        /// The character tests share no state. Visiting them in any order produces the same set of
        /// primitives.
        /// </summary>
        public override void VisitIsPrintable(NationalInstruments.VI.SourceModel.IsPrintable isPrintable)
        {
            NationalInstruments.Dfir.IsPrintablePrimitive current = NationalInstruments.Dfir.IsPrintablePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isPrintable, current);
        }
        /// <summary>
        /// Nothing about which characters count is configured here. The override only creates the
        /// node and hands it to the mapping step.
        /// </summary>
        public override void VisitIsWhiteSpace(NationalInstruments.VI.SourceModel.IsWhiteSpace isWhiteSpace)
        {
            NationalInstruments.Dfir.IsWhiteSpacePrimitive current = NationalInstruments.Dfir.IsWhiteSpacePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(isWhiteSpace, current);
        }
        /// <summary>
        /// Follows the uniform pattern. The source parameter is used only as the first argument to
        /// MapNodeAndTerminals.
        /// </summary>
        public override void VisitLexicalClass(NationalInstruments.VI.SourceModel.LexicalClass lexicalClass)
        {
            NationalInstruments.Dfir.LexicalClassPrimitive current = NationalInstruments.Dfir.LexicalClassPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(lexicalClass, current);
        }
        /// <summary>
        /// Each logarithm base has its own primitive type, chosen here by overload resolution on
        /// the visitor, not by reading a base value.
        /// </summary>
        public override void VisitLogarithmBase10(NationalInstruments.VI.SourceModel.LogarithmBase10 logarithmBase10)
        {
            NationalInstruments.Dfir.LogarithmBase10Primitive current = NationalInstruments.Dfir.LogarithmBase10Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(logarithmBase10, current);
        }
        /// <summary>
        /// Identical to LogarithmBase10 apart from the types. No shared base-selection code exists
        /// in these overrides.
        /// </summary>
        public override void VisitLogarithmBase2(NationalInstruments.VI.SourceModel.LogarithmBase2 logarithmBase2)
        {
            NationalInstruments.Dfir.LogarithmBase2Primitive current = NationalInstruments.Dfir.LogarithmBase2Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(logarithmBase2, current);
        }
        /// <summary>
        /// The variable-base form differs from the fixed-base ones only in type. This override does
        /// not add a base input or constant itself.
        /// </summary>
        public override void VisitLogarithmBaseX(NationalInstruments.VI.SourceModel.LogarithmBaseX logarithmBaseX)
        {
            NationalInstruments.Dfir.LogarithmBaseXPrimitive current = NationalInstruments.Dfir.LogarithmBaseXPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(logarithmBaseX, current);
        }
        /// <summary>
        /// The shift amount and direction are not inspected here. Whatever the source node carries
        /// reaches the Dfir side only through MapNodeAndTerminals.
        /// </summary>
        public override void VisitLogicalShift(NationalInstruments.VI.SourceModel.LogicalShift logicalShift)
        {
            NationalInstruments.Dfir.LogicalShiftPrimitive current = NationalInstruments.Dfir.LogicalShiftPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(logicalShift, current);
        }
        /// <summary>
        /// A node whose name suggests two results still gets a single Create and a single mapping
        /// call. How the outputs match up is decided in MapNodeAndTerminals.
        /// </summary>
        public override void VisitMantissaAndExponent(NationalInstruments.VI.SourceModel.MantissaAndExponent mantissaAndExponent)
        {
            NationalInstruments.Dfir.MantissaAndExponentPrimitive current = NationalInstruments.Dfir.MantissaAndExponentPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(mantissaAndExponent, current);
        }
        /// <summary>
        /// No pattern text is read or validated while building. The override only makes the
        /// primitive and maps the node.
        /// </summary>
        public override void VisitMatchPattern(NationalInstruments.VI.SourceModel.MatchPattern matchPattern)
        {
            NationalInstruments.Dfir.MatchPatternPrimitive current = NationalInstruments.Dfir.MatchPatternPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(matchPattern, current);
        }
        /// <summary>
        /// Array reductions like this one are mapped the same way as scalar primitives, with no
        /// element-type handling in this method.
        /// </summary>
        public override void VisitMultiplyArrayElements(NationalInstruments.VI.SourceModel.MultiplyArrayElements multiplyArrayElements)
        {
            NationalInstruments.Dfir.MultiplyArrayElementsPrimitive current = NationalInstruments.Dfir.MultiplyArrayElementsPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(multiplyArrayElements, current);
        }
        /// <summary>
        /// Same two steps as the base-10 and base-2 logarithms, with its own primitive type.
        /// </summary>
        public override void VisitNaturalLogarithm(NationalInstruments.VI.SourceModel.NaturalLogarithm naturalLogarithm)
        {
            NationalInstruments.Dfir.NaturalLogarithmPrimitive current = NationalInstruments.Dfir.NaturalLogarithmPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(naturalLogarithm, current);
        }
        /// <summary>
        /// This is a distinct Dfir type from NaturalLogarithm, not NaturalLogarithm plus an added
        /// node for the increment.
        /// </summary>
        public override void VisitNaturalLogarithmXPlus1(NationalInstruments.VI.SourceModel.NaturalLogarithmXPlus1 naturalLogarithmXPlus1)
        {
            NationalInstruments.Dfir.NaturalLogarithmXPlus1Primitive current = NationalInstruments.Dfir.NaturalLogarithmXPlus1Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(naturalLogarithmXPlus1, current);
        }
        /// <summary>
        /// A unary source node maps to one unary primitive. No subtraction-from-zero node is
        /// produced in its place.
        /// </summary>
        public override void VisitNegate(NationalInstruments.VI.SourceModel.Negate negate)
        {
            NationalInstruments.Dfir.NegatePrimitive current = NationalInstruments.Dfir.NegatePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(negate, current);
        }
        /// <summary>
        /// The visited variable is named not, which is a legal C# identifier since "not" is only a
        /// contextual keyword.
        /// </summary>
        public override void VisitNot(NationalInstruments.VI.SourceModel.Not not)
        {
            NationalInstruments.Dfir.NotPrimitive current = NationalInstruments.Dfir.NotPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(not, current);
        }
        /// <summary>
        /// Conversions between numbers and other representations follow the same pattern. No
        /// bit-width or element-count value is read from the source node here.
        /// </summary>
        public override void VisitNumberToBooleanArray(NationalInstruments.VI.SourceModel.NumberToBooleanArray numberToBooleanArray)
        {
            NationalInstruments.Dfir.NumberToBooleanArrayPrimitive current = NationalInstruments.Dfir.NumberToBooleanArrayPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(numberToBooleanArray, current);
        }
        /// <summary>
        /// The number-to-string conversions, starting here, each map to their own primitive. No
        /// width, precision or padding is copied from the source node by the override.
        /// </summary>
        public override void VisitNumberToDecimalString(NationalInstruments.VI.SourceModel.NumberToDecimalString numberToDecimalString)
        {
            NationalInstruments.Dfir.NumberToDecimalStringPrimitive current = NationalInstruments.Dfir.NumberToDecimalStringPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(numberToDecimalString, current);
        }
        /// <summary>
        /// Same as NumberToDecimalString. The specific format comes only from which Dfir type is
        /// created.
        /// </summary>
        public override void VisitNumberToEngineeringString(NationalInstruments.VI.SourceModel.NumberToEngineeringString numberToEngineeringString)
        {
            NationalInstruments.Dfir.NumberToEngineeringStringPrimitive current = NationalInstruments.Dfir.NumberToEngineeringStringPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(numberToEngineeringString, current);
        }
        /// <summary>
        /// Identical structure. Adding another format variant needs a new VisitX override paired
        /// with its own XPrimitive.Create call.
        /// </summary>
        public override void VisitNumberToExponentialString(NationalInstruments.VI.SourceModel.NumberToExponentialString numberToExponentialString)
        {
            NationalInstruments.Dfir.NumberToExponentialStringPrimitive current = NationalInstruments.Dfir.NumberToExponentialStringPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(numberToExponentialString, current);
        }
        /// <summary>
        /// Like its siblings, this creates the node on _currentDiagram, so it belongs to the
        /// diagram that was current during the visit.
        /// </summary>
        public override void VisitNumberToFractionalString(NationalInstruments.VI.SourceModel.NumberToFractionalString numberToFractionalString)
        {
            NationalInstruments.Dfir.NumberToFractionalStringPrimitive current = NationalInstruments.Dfir.NumberToFractionalStringPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(numberToFractionalString, current);
        }
        /// <summary>
        /// The radix is fixed by the primitive type rather than passed as an argument. Create
        /// receives only the diagram.
        /// </summary>
        public override void VisitNumberToHexadecimalString(NationalInstruments.VI.SourceModel.NumberToHexadecimalString numberToHexadecimalString)
        {
            NationalInstruments.Dfir.NumberToHexadecimalStringPrimitive current = NationalInstruments.Dfir.NumberToHexadecimalStringPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(numberToHexadecimalString, current);
        }
        /// <summary>
        /// Same as the hexadecimal variant, with only the type pair changed.
        /// </summary>
        public override void VisitNumberToOctalString(NationalInstruments.VI.SourceModel.NumberToOctalString numberToOctalString)
        {
            NationalInstruments.Dfir.NumberToOctalStringPrimitive current = NationalInstruments.Dfir.NumberToOctalStringPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(numberToOctalString, current);
        }
        /// <summary>
        /// This is the reverse direction of NumberToOctalString and uses the same single-call
        /// construction.
        /// </summary>
        public override void VisitOctalStringToNumber(NationalInstruments.VI.SourceModel.OctalStringToNumber octalStringToNumber)
        {
            NationalInstruments.Dfir.OctalStringToNumberPrimitive current = NationalInstruments.Dfir.OctalStringToNumberPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(octalStringToNumber, current);
        }
        /// <summary>
        /// This array reduction is built like MultiplyArrayElements. The empty-array case is not
        /// special-cased in this override.
        /// </summary>
        public override void VisitOrArrayElements(NationalInstruments.VI.SourceModel.OrArrayElements orArrayElements)
        {
            NationalInstruments.Dfir.OrArrayElementsPrimitive current = NationalInstruments.Dfir.OrArrayElementsPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(orArrayElements, current);
        }
        /// <summary>
        /// Follows the uniform pattern. The source node passes through to mapping without any of
        /// its properties being read.
        /// </summary>
        public override void VisitPickLine(NationalInstruments.VI.SourceModel.PickLine pickLine)
        {
            NationalInstruments.Dfir.PickLinePrimitive current = NationalInstruments.Dfir.PickLinePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(pickLine, current);
        }
        /// <summary>
        /// The complex-number conversions, starting here, each have a dedicated primitive. This
        /// code never builds one conversion from two others.
        /// </summary>
        public override void VisitPolarToComplex(NationalInstruments.VI.SourceModel.PolarToComplex polarToComplex)
        {
            NationalInstruments.Dfir.PolarToComplexPrimitive current = NationalInstruments.Dfir.PolarToComplexPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(polarToComplex, current);
        }
        /// <summary>
        /// This node's name suggests two outputs, yet it gets one primitive and one mapping call,
        /// the same as single-output nodes.
        /// </summary>
        public override void VisitPolarToRealAndImaginary(NationalInstruments.VI.SourceModel.PolarToRealAndImaginary polarToRealAndImaginary)
        {
            NationalInstruments.Dfir.PolarToRealAndImaginaryPrimitive current = NationalInstruments.Dfir.PolarToRealAndImaginaryPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(polarToRealAndImaginary, current);
        }
        /// <summary>
        /// Each power base has its own primitive type, picked only by the overload the visitor
        /// dispatches to.
        /// </summary>
        public override void VisitPowerOf10(NationalInstruments.VI.SourceModel.PowerOf10 powerOf10)
        {
            NationalInstruments.Dfir.PowerOf10Primitive current = NationalInstruments.Dfir.PowerOf10Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(powerOf10, current);
        }
        /// <summary>
        /// Identical to PowerOf10 apart from the types involved.
        /// </summary>
        public override void VisitPowerOf2(NationalInstruments.VI.SourceModel.PowerOf2 powerOf2)
        {
            NationalInstruments.Dfir.PowerOf2Primitive current = NationalInstruments.Dfir.PowerOf2Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(powerOf2, current);
        }
        /// <summary>
        /// The variable-base form differs from the fixed-base forms only in type. No extra exponent
        /// or base node is added here.
        /// </summary>
        public override void VisitPowerOfX(NationalInstruments.VI.SourceModel.PowerOfX powerOfX)
        {
            NationalInstruments.Dfir.PowerOfXPrimitive current = NationalInstruments.Dfir.PowerOfXPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(powerOfX, current);
        }
        /// <summary>
        /// Class information on the source node is not examined here. It is mapped like any
        /// arithmetic primitive.
        /// </summary>
        public override void VisitPreserveRunTimeClass(NationalInstruments.VI.SourceModel.PreserveRunTimeClass preserveRunTimeClass)
        {
            NationalInstruments.Dfir.PreserveRunTimeClassPrimitive current = NationalInstruments.Dfir.PreserveRunTimeClassPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(preserveRunTimeClass, current);
        }
        /// <summary>
        /// Two results are implied by the name, yet construction is one Create and one mapping
        /// call. Output pairing is handled by MapNodeAndTerminals.
        /// </summary>
        public override void VisitQuotientAndRemainder(NationalInstruments.VI.SourceModel.QuotientAndRemainder quotientAndRemainder)
        {
            NationalInstruments.Dfir.QuotientAndRemainderPrimitive current = NationalInstruments.Dfir.QuotientAndRemainderPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(quotientAndRemainder, current);
        }
        /// <summary>
        /// The builder creates no seed or per-node state for this primitive. Each visit simply adds
        /// one new RandomNumberPrimitive.
        /// </summary>
        public override void VisitRandomNumber(NationalInstruments.VI.SourceModel.RandomNumber randomNumber)
        {
            NationalInstruments.Dfir.RandomNumberPrimitive current = NationalInstruments.Dfir.RandomNumberPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(randomNumber, current);
        }
        /// <summary>
        /// This is the inverse direction of PolarToRealAndImaginary-style conversions and is built
        /// the same way.
        /// </summary>
        public override void VisitRealAndImaginaryToComplex(NationalInstruments.VI.SourceModel.RealAndImaginaryToComplex realAndImaginaryToComplex)
        {
            NationalInstruments.Dfir.RealAndImaginaryToComplexPrimitive current = NationalInstruments.Dfir.RealAndImaginaryToComplexPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(realAndImaginaryToComplex, current);
        }
        /// <summary>
        /// Same two steps as the other complex-number conversions, with its own primitive type.
        /// </summary>
        public override void VisitRealAndImaginaryToPolar(NationalInstruments.VI.SourceModel.RealAndImaginaryToPolar realAndImaginaryToPolar)
        {
            NationalInstruments.Dfir.RealAndImaginaryToPolarPrimitive current = NationalInstruments.Dfir.RealAndImaginaryToPolarPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(realAndImaginaryToPolar, current);
        }
        /// <summary>
        /// This is a dedicated primitive, not a division node with a constant one as its numerator.
        /// </summary>
        public override void VisitReciprocal(NationalInstruments.VI.SourceModel.Reciprocal reciprocal)
        {
            NationalInstruments.Dfir.ReciprocalPrimitive current = NationalInstruments.Dfir.ReciprocalPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(reciprocal, current);
        }
        /// <summary>
        /// The string operations, starting here, are mapped as opaque primitives, so no offsets or
        /// lengths are read from the source node.
        /// </summary>
        public override void VisitReplaceSubstring(NationalInstruments.VI.SourceModel.ReplaceSubstring replaceSubstring)
        {
            NationalInstruments.Dfir.ReplaceSubstringPrimitive current = NationalInstruments.Dfir.ReplaceSubstringPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(replaceSubstring, current);
        }
        /// <summary>
        /// Same pattern as the other 1D array primitives. Whether the input is empty is not checked
        /// here.
        /// </summary>
        public override void VisitReverse1DArray(NationalInstruments.VI.SourceModel.Reverse1DArray reverse1DArray)
        {
            NationalInstruments.Dfir.Reverse1DArrayPrimitive current = NationalInstruments.Dfir.Reverse1DArrayPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(reverse1DArray, current);
        }
        /// <summary>
        /// This maps to a separate primitive type from Reverse1DArray, even though both names
        /// describe reversal.
        /// </summary>
        public override void VisitReverseString(NationalInstruments.VI.SourceModel.ReverseString reverseString)
        {
            NationalInstruments.Dfir.ReverseStringPrimitive current = NationalInstruments.Dfir.ReverseStringPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(reverseString, current);
        }
        /// <summary>
        /// This is a distinct type from Rotate1DArray and RotateString. Each rotate source type has
        /// its own override and Dfir primitive.
        /// </summary>
        public override void VisitRotate(NationalInstruments.VI.SourceModel.Rotate rotate)
        {
            NationalInstruments.Dfir.RotatePrimitive current = NationalInstruments.Dfir.RotatePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(rotate, current);
        }
        /// <summary>
        /// The rotation amount is not inspected here. Only the Dfir type and the diagram are fixed
        /// by this override.
        /// </summary>
        public override void VisitRotate1DArray(NationalInstruments.VI.SourceModel.Rotate1DArray rotate1DArray)
        {
            NationalInstruments.Dfir.Rotate1DArrayPrimitive current = NationalInstruments.Dfir.Rotate1DArrayPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(rotate1DArray, current);
        }
        /// <summary>
        /// The carry variants, starting here, each map to their own primitive, with no carry
        /// handling in the builder itself.
        /// </summary>
        public override void VisitRotateLeftWithCarry(NationalInstruments.VI.SourceModel.RotateLeftWithCarry rotateLeftWithCarry)
        {
            NationalInstruments.Dfir.RotateLeftWithCarryPrimitive current = NationalInstruments.Dfir.RotateLeftWithCarryPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(rotateLeftWithCarry, current);
        }
        /// <summary>
        /// This is the mirror of RotateLeftWithCarry and is built in exactly the same way.
        /// </summary>
        public override void VisitRotateRightWithCarry(NationalInstruments.VI.SourceModel.RotateRightWithCarry rotateRightWithCarry)
        {
            NationalInstruments.Dfir.RotateRightWithCarryPrimitive current = NationalInstruments.Dfir.RotateRightWithCarryPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(rotateRightWithCarry, current);
        }
        /// <summary>
        /// Same as the other rotate overrides. The primitive type alone fixes that strings are the
        /// operand.
        /// </summary>
        public override void VisitRotateString(NationalInstruments.VI.SourceModel.RotateString rotateString)
        {
            NationalInstruments.Dfir.RotateStringPrimitive current = NationalInstruments.Dfir.RotateStringPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(rotateString, current);
        }
        /// <summary>
        /// The rounding modes each have their own primitive type. The mode is never stored as an
        /// option on a shared node.
        /// </summary>
        public override void VisitRoundToNearest(NationalInstruments.VI.SourceModel.RoundToNearest roundToNearest)
        {
            NationalInstruments.Dfir.RoundToNearestPrimitive current = NationalInstruments.Dfir.RoundToNearestPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(roundToNearest, current);
        }
        /// <summary>
        /// Identical in structure to RoundToNearest, with only the type pair changed.
        /// </summary>
        public override void VisitRoundTowardNegativeInfinity(NationalInstruments.VI.SourceModel.RoundTowardNegativeInfinity roundTowardNegativeInfinity)
        {
            NationalInstruments.Dfir.RoundTowardNegativeInfinityPrimitive current = NationalInstruments.Dfir.RoundTowardNegativeInfinityPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(roundTowardNegativeInfinity, current);
        }
        /// <summary>
        /// This completes the three rounding overrides, all built by the same create-then-map
        /// sequence.
        /// </summary>
        public override void VisitRoundTowardPositiveInfinity(NationalInstruments.VI.SourceModel.RoundTowardPositiveInfinity roundTowardPositiveInfinity)
        {
            NationalInstruments.Dfir.RoundTowardPositiveInfinityPrimitive current = NationalInstruments.Dfir.RoundTowardPositiveInfinityPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(roundTowardPositiveInfinity, current);
        }
        /// <summary>
        /// This is a dedicated type, not PowerOf2 followed by a multiply node.
        /// </summary>
        public override void VisitScaleByPowerOf2(NationalInstruments.VI.SourceModel.ScaleByPowerOf2 scaleByPowerOf2)
        {
            NationalInstruments.Dfir.ScaleByPowerOf2Primitive current = NationalInstruments.Dfir.ScaleByPowerOf2Primitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(scaleByPowerOf2, current);
        }
        /// <summary>
        /// The start index and search element are not read here. The source node is mapped as a
        /// whole.
        /// </summary>
        public override void VisitSearch1DArray(NationalInstruments.VI.SourceModel.Search1DArray search1DArray)
        {
            NationalInstruments.Dfir.Search1DArrayPrimitive current = NationalInstruments.Dfir.Search1DArrayPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(search1DArray, current);
        }
        /// <summary>
        /// One source node maps to one primitive, even though the name covers both searching and
        /// splitting.
        /// </summary>
        public override void VisitSearchOrSplitString(NationalInstruments.VI.SourceModel.SearchOrSplitString searchOrSplitString)
        {
            NationalInstruments.Dfir.SearchOrSplitStringPrimitive current = NationalInstruments.Dfir.SearchOrSplitStringPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(searchOrSplitString, current);
        }
        /// <summary>
        /// Same pattern as InverseSecant and the other trigonometric overrides, with its own
        /// primitive type.
        /// </summary>
        public override void VisitSecant(NationalInstruments.VI.SourceModel.Secant secant)
        {
            NationalInstruments.Dfir.SecantPrimitive current = NationalInstruments.Dfir.SecantPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(secant, current);
        }
        /// <summary>
        /// No branching is done at build time. The node is turned into a SelectPrimitive like any
        /// other operation.
        /// </summary>
        public override void VisitSelect(NationalInstruments.VI.SourceModel.Select select)
        {
            NationalInstruments.Dfir.SelectPrimitive current = NationalInstruments.Dfir.SelectPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(select, current);
        }
        /// <summary>
        /// Follows the uniform pattern. The source parameter is only forwarded to
        /// MapNodeAndTerminals.
        /// </summary>
        public override void VisitSign(NationalInstruments.VI.SourceModel.Sign sign)
        {
            NationalInstruments.Dfir.SignPrimitive current = NationalInstruments.Dfir.SignPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(sign, current);
        }
        /// <summary>
        /// This is a separate primitive from Sine. The builder does not compose it from Sine and a
        /// division.
        /// </summary>
        public override void VisitSinc(NationalInstruments.VI.SourceModel.Sinc sinc)
        {
            NationalInstruments.Dfir.SincPrimitive current = NationalInstruments.Dfir.SincPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(sinc, current);
        }
        /// <summary>
        /// This follows the same two steps, and the node lands on the diagram that is current at
        /// the moment of the call.
        /// </summary>
        public override void VisitSine(NationalInstruments.VI.SourceModel.Sine sine)
        {
            NationalInstruments.Dfir.SinePrimitive current = NationalInstruments.Dfir.SinePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(sine, current);
        }
        /// <summary>
        /// A combined result is implied by the name, yet it still gets one primitive, not separate
        /// Sine and Cosine nodes.
        /// </summary>
        public override void VisitSineAndCosine(NationalInstruments.VI.SourceModel.SineAndCosine sineAndCosine)
        {
            NationalInstruments.Dfir.SineAndCosinePrimitive current = NationalInstruments.Dfir.SineAndCosinePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(sineAndCosine, current);
        }
        /// <summary>
        /// Sort order and element type are not examined here. Only the Dfir type is fixed by this
        /// override.
        /// </summary>
        public override void VisitSort1DArray(NationalInstruments.VI.SourceModel.Sort1DArray sort1DArray)
        {
            NationalInstruments.Dfir.Sort1DArrayPrimitive current = NationalInstruments.Dfir.Sort1DArrayPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(sort1DArray, current);
        }
        /// <summary>
        /// The split index is not read from the source node. Like the other array overrides, the
        /// method only creates the node and maps it.
        /// </summary>
        public override void VisitSplit1DArray(NationalInstruments.VI.SourceModel.Split1DArray split1DArray)
        {
            NationalInstruments.Dfir.Split1DArrayPrimitive current = NationalInstruments.Dfir.Split1DArrayPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(split1DArray, current);
        }
        /// <summary>
        /// This is a dedicated primitive rather than a multiply node with the same input wired
        /// twice.
        /// </summary>
        public override void VisitSquare(NationalInstruments.VI.SourceModel.Square square)
        {
            NationalInstruments.Dfir.SquarePrimitive current = NationalInstruments.Dfir.SquarePrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(square, current);
        }
        /// <summary>
        /// Negative inputs are not special-cased at build time. This override only creates the node
        /// and maps it.
        /// </summary>
        public override void VisitSquareRoot(NationalInstruments.VI.SourceModel.SquareRoot squareRoot)
        {
            NationalInstruments.Dfir.SquareRootPrimitive current = NationalInstruments.Dfir.SquareRootPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(squareRoot, current);
        }
        /// <summary>
        /// This is treated as an ordinary primitive. The override adds no control-flow handling of
        /// its own beyond creating and mapping the node.
        /// </summary>
        public override void VisitStop(NationalInstruments.VI.SourceModel.Stop stop)
        {
            NationalInstruments.Dfir.StopPrimitive current = NationalInstruments.Dfir.StopPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(stop, current);
        }
        /// <summary>
        /// The same create-then-map steps apply. The source node passes straight through to
        /// mapping.
        /// </summary>
        public override void VisitStringLength(NationalInstruments.VI.SourceModel.StringLength stringLength)
        {
            NationalInstruments.Dfir.StringLengthPrimitive current = NationalInstruments.Dfir.StringLengthPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(stringLength, current);
        }
        /// <summary>
        /// Offset and length are not checked here. Any handling of out-of-range values happens
        /// outside this override.
        /// </summary>
        public override void VisitStringSubset(NationalInstruments.VI.SourceModel.StringSubset stringSubset)
        {
            NationalInstruments.Dfir.StringSubsetPrimitive current = NationalInstruments.Dfir.StringSubsetPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(stringSubset, current);
        }
        /// <summary>
        /// This is the counterpart to the number-to-string conversions and is built the same way.
        /// </summary>
        public override void VisitStringToByteArray(NationalInstruments.VI.SourceModel.StringToByteArray stringToByteArray)
        {
            NationalInstruments.Dfir.StringToByteArrayPrimitive current = NationalInstruments.Dfir.StringToByteArrayPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(stringToByteArray, current);
        }
        /// <summary>
        /// This is the last override in this part and follows the same rule: one primitive per
        /// visit, placed on _currentDiagram and then mapped.
        /// </summary>
        public override void VisitSubtract(NationalInstruments.VI.SourceModel.Subtract subtract)
        {
            NationalInstruments.Dfir.SubtractPrimitive current = NationalInstruments.Dfir.SubtractPrimitive.Create(this._currentDiagram);
            this.MapNodeAndTerminals(subtract, current);
        }
        #endregion
    }
}
