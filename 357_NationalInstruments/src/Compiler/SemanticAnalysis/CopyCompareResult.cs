namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// How a value of one type copies into a place of another (a wire's source type into a sink terminal's type): as
    /// it is, with a coercion (a warning, shown as a coercion dot), or not at all (an error that breaks the wire). The
    /// coercions come after the results that need none and before the errors, least severe first.
    /// </summary>
    public enum CopyCompareResult
    {
        /// <summary>The types are the same.</summary>
        Equal = 0,

        /// <summary>
        /// The types hold the same data but differ in their layout (a variable-size array into a fixed-size one): no
        /// message, yet a coercion node bridges them where array sizes are considered.
        /// </summary>
        TypesEquivalent,

        /// <summary>A class widens to one of its base classes.</summary>
        ImplicitClassWidening,

        /// <summary>The destination asks for a narrower type than the source (the source adapts).</summary>
        RequestNarrowing,

        /// <summary>The source was widened and the destination asks for a narrower type.</summary>
        WidenedAndRequestNarrowing,

        /// <summary>The source was broadened and the destination asks for a narrower type.</summary>
        BroadenedAndRequestNarrowing,

        /// <summary>The types have no orientation to compare yet.</summary>
        NotOriented,

        /// <summary>The value widens to the destination type without loss.</summary>
        ImplicitWidening,

        /// <summary>The types are equivalent once coerced.</summary>
        TypesEquivalentWhenCoerced,

        /// <summary>The types are equal only when coerced.</summary>
        TypesOnlyEqualWhenCoerced,

        /// <summary>A single-cycle (clock-driven) value needs a coercion to the assignable type.</summary>
        RequiresCoercionSCCToAssignableType,

        /// <summary>An integer narrows or changes sign.</summary>
        NonWideningIntegerConversion,

        /// <summary>A number converts to a numeric type that doesn't hold all its values.</summary>
        NonWideningNumericConversion,

        /// <summary>A fixed-point number converts to a fixed-point type that doesn't hold all its values.</summary>
        NonWideningFixedPointConversion,

        /// <summary>A number converts to or from floating point.</summary>
        FloatingPointConversion,

        /// <summary>Fields of a cluster need different coercions.</summary>
        MultipleWarnings,

        /// <summary>The types are unrelated.</summary>
        Incompatible,

        /// <summary>The types differ in kind.</summary>
        TypeMismatch,

        /// <summary>The destination requires void.</summary>
        TypeConflictRequiredTypeVoid,

        /// <summary>Arrays of different numbers of dimensions.</summary>
        DimensionMismatch,

        /// <summary>Arrays whose ranks are incompatible.</summary>
        IncompatibleDueToArrayRank,

        /// <summary>Types whose widths or dimensions are incompatible.</summary>
        IncompatibleDueToWidthOrDims,

        /// <summary>Fixed-size arrays of different sizes.</summary>
        SizeMismatch,

        /// <summary>A scalar wired to an array.</summary>
        ScalarToArray,

        /// <summary>Clusters whose fields conflict.</summary>
        ClusterTypesConflict,

        /// <summary>Clusters of different numbers of fields.</summary>
        ClusterSizeMismatch,

        /// <summary>Enumerations of different items.</summary>
        EnumConflict,

        /// <summary>Error clusters that conflict.</summary>
        ErrorClusterConflict,

        /// <summary>Generic types that conflict.</summary>
        GenericConflict,

        /// <summary>Fields or members whose names conflict.</summary>
        NamingConflict,

        // Named by 351's UDR property node decomposition (its coercions of property values): the next free values; the
        // comparison above returns neither (number not in the tree).

        /// <summary>The types differ, and a coercion node converts one to the other.</summary>
        CoercionPossible,

        /// <summary>The types differ, and a type cast is needed before the coercion.</summary>
        TypecastAndCoerceRequired,
    }
}

namespace NationalInstruments.DataTypes
{
    using NationalInstruments.Compiler.SemanticAnalysis;

    /// <summary>
    /// The severity of a <see cref="CopyCompareResult"/> (beside <see cref="CompareDataTypes"/>, whose results it reads;
    /// the common model's literal helpers ask it so).
    /// </summary>
    public static class CopyCompareResultExtensions
    {
        /// <summary>Gets whether the copy is refused (the wire breaks).</summary>
        /// <param name="result">The result.</param>
        /// <returns>True for an error.</returns>
        public static bool IsError(this CopyCompareResult result)
        {
            return result >= CopyCompareResult.Incompatible;
        }

        /// <summary>Gets whether the copy needs a coercion (shown as a warning).</summary>
        /// <param name="result">The result.</param>
        /// <returns>True for a coercion.</returns>
        public static bool IsWarning(this CopyCompareResult result)
        {
            return result >= CopyCompareResult.ImplicitWidening && result < CopyCompareResult.Incompatible;
        }

        /// <summary>
        /// Gets whether the value must be coerced on its way: a coercion that isn't refused, or equivalent types of
        /// different layout.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>True when a coercion is needed.</returns>
        public static bool IsCoercionRequired(this CopyCompareResult result)
        {
            return result.IsWarning() || result == CopyCompareResult.TypesEquivalent;
        }

        /// <summary>
        /// Gets whether the copy is refused because the types are of different kinds: a type mismatch, unrelated
        /// classes, or a scalar into an array.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>True for such a conflict.</returns>
        public static bool IsTypeClassOrScalarToArrayConflict(this CopyCompareResult result)
        {
            return result == CopyCompareResult.TypeMismatch
                || result == CopyCompareResult.Incompatible
                || result == CopyCompareResult.ScalarToArray;
        }

        /// <summary>Gets the more severe of two results.</summary>
        /// <param name="result">One result.</param>
        /// <param name="other">The other result.</param>
        /// <returns>The more severe.</returns>
        public static CopyCompareResult SelectHighestSeverity(this CopyCompareResult result, CopyCompareResult other)
        {
            return other > result ? other : result;
        }
    }
}
