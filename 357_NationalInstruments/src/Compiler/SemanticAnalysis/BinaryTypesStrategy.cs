using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Container class for a number of verification and merge strategies for binary operand semantic analysis.
    /// </summary>
    public sealed class BinaryTypesStrategy
    {
        /// <summary>
        /// Initializes a new instance of the BinaryTypesStrategy class.
        /// </summary>
        /// <param name="typeVerifier">The typeVerifier this BinaryTypesStrategy will use.</param>
        public BinaryTypesStrategy(BinaryTypeVerifier typeVerifier)
            : this(typeVerifier, BinaryTypePropagation.BasicNumericTypeMerger, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BinaryTypesStrategy class.
        /// </summary>
        /// <param name="typeVerifier">The typeVerifier this BinaryTypesStrategy will use.</param>
        /// <param name="numericMerger">The merger this BinaryTypesStrategy will use.</param>
        public BinaryTypesStrategy(BinaryTypeVerifier typeVerifier, NumericTypeMerger numericMerger)
            : this(typeVerifier, numericMerger, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BinaryTypesStrategy class.
        /// </summary>
        /// <param name="typeVerifier">The typeVerifier this BinaryTypesStrategy will use.</param>
        /// <param name="numericMerger">The merger this BinaryTypesStrategy will use.</param>
        /// <param name="replaceBadTypeWithOtherTerminal">
        /// If true, bad input types can be replaced with the other valid input type if they are the same data type.
        /// For example, if the function is Add and the inputs are a "Single" and an "Int32", then "Int32" can be replaced with "Single".
        /// "False" should be used if the replacement would violate structural typing rules.
        /// For example, the "Type Cast" node requires exact types at design time that match the instance type at runtime.
        /// </param>
        public BinaryTypesStrategy(BinaryTypeVerifier typeVerifier, NumericTypeMerger numericMerger, bool replaceBadTypeWithOtherTerminal)
            : this(typeVerifier, numericMerger, ArraySizeWideningStrategy.WidenChoosingMinimumFixedSizeForArrays, replaceBadTypeWithOtherTerminal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BinaryTypesStrategy class.
        /// </summary>
        /// <param name="typeVerifier">The typeVerifier this BinaryTypesStrategy will use.</param>
        /// <param name="arrayShapeMerger">The ArrayShapeMerger this BinaryTypesStrategy will use.</param>
        public BinaryTypesStrategy(BinaryTypeVerifier typeVerifier, ArrayShapeMerger arrayShapeMerger)
            : this(typeVerifier, BinaryTypePropagation.BasicNumericTypeMerger, arrayShapeMerger, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BinaryTypesStrategy class.
        /// </summary>
        /// <param name="typeVerifier">The typeVerifier this BinaryTypesStrategy will use.</param>
        /// <param name="numericMerger">The numeric merger this BinaryTypesStrategy will use.</param>
        /// <param name="arrayShapeMerger">The array merger this BinaryTypesStrategy will use.</param>
        public BinaryTypesStrategy(BinaryTypeVerifier typeVerifier, NumericTypeMerger numericMerger, ArrayShapeMerger arrayShapeMerger)
            : this(typeVerifier, numericMerger, arrayShapeMerger, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BinaryTypesStrategy class.
        /// </summary>
        /// <param name="typeVerifier">The typeVerifier this BinaryTypesStrategy will use.</param>
        /// <param name="numericMerger">The numeric merger this BinaryTypesStrategy will use.</param>
        /// <param name="arrayShapeMerger">The array merger this BinaryTypesStrategy will use.</param>
        /// <param name="replaceBadTypeWithOtherTerminal">
        /// If true, bad input types can be replaced with the other valid input type if they are the same data type.
        /// For example, if the function is Add and the inputs are a "Single" and an "Int32", then "Int32" can be replaced with "Single".
        /// "False" should be used if the replacement would violate structural typing rules.
        /// For example, the "Type Cast" node requires exact types at design time that match the instance type at runtime.
        /// </param>
        public BinaryTypesStrategy(BinaryTypeVerifier typeVerifier, NumericTypeMerger numericMerger, ArrayShapeMerger arrayShapeMerger, bool replaceBadTypeWithOtherTerminal)
        {
            // Every constructor overload ends here, so these four assignments are the only place
            // the strategy's state is set. Callers that omit arguments get the basic numeric
            // merger, minimum fixed size array widening and replacement allowed.
            this.TypeVerifier = typeVerifier;
            this.NumericMerger = numericMerger;
            this.ArrayMerger = arrayShapeMerger;
            this.ReplaceBadTypeWithOtherTerminal = replaceBadTypeWithOtherTerminal;
        }

        /// <summary>
        /// The verifier receives both types by reference, so it may rewrite either input type in
        /// place before merging. Callers should read typeX and typeY again after this call rather
        /// than reuse their earlier copies.
        /// </summary>
        internal BinaryTypeValidityFlags VerifyTypes(ISemanticAnalysisTargetInfo target, ref ValriTor typeX, ref ValriTor typeY, Terminal inputXTerminal, Terminal inputYTerminal)
        {
            // This forwards straight to the delegate and adds no null check. A strategy built with
            // a null verifier fails here, at first use, and not at construction.
            return TypeVerifier(target, ref typeX, ref typeY, inputXTerminal, inputYTerminal);
        }

        /// <summary>
        /// The merger may also rewrite both input types by reference. It reports problems through
        /// invalidFlags rather than by throwing, so callers must test the flags before trusting the
        /// returned type.
        /// </summary>
        internal ValriTor MergeNumericTypes(ref ValriTor typeX, ref ValriTor typeY, out BinaryTypeValidityFlags invalidFlags, Terminal inputX, Terminal inputY, Terminal outputTerminal)
        {
            // The output terminal is passed along with both inputs, so the merger can take the
            // output's current type into account when choosing the result.
            return NumericMerger(ref typeX, ref typeY, out invalidFlags, inputX, inputY, outputTerminal);
        }

        /// <summary>
        /// The element type is decided before this call and passed in. The merger only combines the
        /// array shapes of the two inputs around that element type.
        /// </summary>
        internal ValriTor MergeArrayTypes(ValriTor elementType, ValriTor typeX, ValriTor typeY)
        {
            // The default merger, set by the shorter constructors, widens to the minimum fixed
            // size when the two array shapes differ.
            return ArrayMerger(elementType, typeX, typeY);
        }

        /// <summary>
        /// The setter is private and is only called from the constructor, so the verifier does not
        /// change after the strategy is built.
        /// </summary>
        private BinaryTypeVerifier TypeVerifier { get; set; }

        private NumericTypeMerger NumericMerger { get; set; }

        private ArrayShapeMerger ArrayMerger { get; set; }

        /// <summary>
        /// This should be false where the exact design time types must be kept, as the constructor
        /// documentation describes for Type Cast.
        /// </summary>
        internal bool ReplaceBadTypeWithOtherTerminal { get; private set; } // True if we are allowed to replace a type that fails IsCreatableAs validation.

        /// <summary>
        /// Basic binary operations, e.g., addition.
        /// </summary>
        public static readonly BinaryTypesStrategy AddPrimitiveStrategy = new BinaryTypesStrategy(
            BinaryTypePropagation.BinaryNumericArrayClusterTypeVerifier,
            BinaryTypePropagation.BasicNumericTypeMerger);

        /// <summary>
        /// Basic binary multiply operations. An example would be multiply.
        /// </summary>
        public static readonly BinaryTypesStrategy MultiplyPrimitiveStrategy = new BinaryTypesStrategy(
            BinaryTypePropagation.BinaryNumericArrayClusterTypeVerifier,
            BinaryTypePropagation.BasicNumericTypeMerger);
    }
}
