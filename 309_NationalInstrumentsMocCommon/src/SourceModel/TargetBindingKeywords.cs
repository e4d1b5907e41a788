namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Common target binding keywords.
    /// </summary>
    public static class TargetBindingKeywords
    {
        /// <summary>
        /// Indicates a target component that is applicable to any target.
        /// </summary>
        public const string AnyTargetKeyword = "AnyTarget";
    }
}
