namespace NationalInstruments.Core
{
    /// <summary>
    /// The code-analysis rule categories and identifiers that the tree's <c>SuppressMessage</c> attributes name (written new:
    /// no part held them; only the names the attributes use; each identifier's value is its name).
    /// </summary>
    public static class FxCop
    {
        public static class RuleCategories
        {
            public const string Naming = "Microsoft.Naming";
            public const string Performance = "Microsoft.Performance";
            public const string Reliability = "Microsoft.Reliability";
            public const string Maintainability = "Microsoft.Maintainability";
        }

        public static class RuleIdentifiers
        {
            public const string HungarianNotationForLongIdentifiersShouldNotBeFlagged = "HungarianNotationForLongIdentifiersShouldNotBeFlagged";
            public const string IdentifiersContainingTypeNames = "IdentifiersContainingTypeNames";
            public const string AvoidExcessiveComplexity = "AvoidExcessiveComplexity";
            public const string AvoidNull = "AvoidNull";
        }
    }

    /// <summary>The justifications the tree's suppressions share.</summary>
    public static class NIRoslynSuppressions
    {
        public const string FxCopUnderstoodWorkAround = "The analyzer's finding is understood and worked around.";
    }
}
