/*
 * Holds string constants for code-analysis suppressions. FxCopRules gives each rule as a category
 * string followed by a check identifier, and SuppressReason gives the justification sentences. The
 * two classes are not linked in code.
 */
namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>Category and check identifiers of the code-analysis rules this library suppresses.</summary>
    internal static class FxCopRules
    {
        /// <summary>
        /// Each pair is a category first and then a check identifier in the "CAnnnn:Name" form.
        /// </summary>
        public const string TypesShouldBeSealed = "Microsoft.Design";
        public const string SuppressTypesShouldBeSealed = "CA1052:StaticHolderTypesShouldBeSealed";
        /// <summary>
        /// Several pairs share the category "Microsoft.Design", so only the check identifier tells
        /// them apart.
        /// </summary>
        public const string ValidateArgumentsOfPublicMethods = "Microsoft.Design";
        public const string ValidateArgumentsAndCheckThreadAffinity = "CA1062:ValidateArgumentsOfPublicMethods";
        public const string UsePropertiesWhereAppropriate = "Microsoft.Design";
        public const string UseMethodsWhereAppropriate = "CA1024:UsePropertiesWhereAppropriate";
        /// <summary>
        /// This pair is the one that uses the "Microsoft.Performance" category.
        /// </summary>
        public const string PerformanceAvoidUncalledPrivateCode = "Microsoft.Performance";
        public const string SuppressPerformanceAvoidUncalledPrivateCode = "CA1811:AvoidUncalledPrivateCode";
        public const string ImplementIDisposableCorrectly = "Microsoft.Design";
        public const string SuppressImplementIDisposableCorrectly = "CA1063:ImplementIDisposableCorrectly";
        public const string AvoidExcessiveParameters = "Microsoft.Design";
        public const string SuppressAvoidExcessiveParameters = "CA1026:DefaultParametersShouldNotBeUsed";
    }

    /// <summary>The justifications given with those suppressions.</summary>
    internal static class SuppressReason
    {
        /// <summary>
        /// Each constant is a complete sentence of justification text. None of them refers to a
        /// constant in FxCopRules.
        /// </summary>
        public const string SealedDataType = "The data type is sealed by design.";
        public const string ValidationViaConditionalAttribute = "Arguments are validated by conditionally compiled guards.";
        public const string AccessibleAfterDisposed = "The member stays usable after the object is disposed.";
        public const string RuntimeCodeGenerationFalsePositive = "The member is called through code generated at run time.";
        public const string ThrowsTouchInDisposalStatus = "Touching a disposed object throws by design.";
        public const string ParametersMakeSense = "Each parameter is needed by the operation.";
        public const string LockForConsistency = "The lock keeps the result consistent with the data store.";
        public const string RefcountDisposalPattern = "Disposal releases a reference count rather than resources.";
    }
}
