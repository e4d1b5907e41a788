namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// The code-analysis categories, rule ids and justifications this assembly's SuppressMessage attributes name
    /// (written new: each assembly of the program holds its own internal copy).
    /// </summary>
    internal static class FxCopRules
    {
        public const string CategoryMicrosoftDesign = "Microsoft.Design";
        public const string AvoidUncalledPrivateCode = "CA1811:AvoidUncalledPrivateCode";
        public const string DesignCategory = "Microsoft.Design";
        public const string DesignFxCopSa06410 = "FxCopSa06410";
        public const string DesignFxCopSa06410Justification = "The type is used as designed.";
        public const string DesignFxCopSa06415 = "FxCopSa06415";
        public const string DesignFxCopSa06415Justification = "The type is used as designed.";
        public const string NamespaceNames = "NationalInstruments.Naming";
        public const string NamespaceNamesFxCopSa130Suppression = "FxCopSa130";
        public const string NamespaceNamesFxCopSa130SuppressionJustification = "The namespace is named as designed.";
        public const string NationalInstrumentsDesignCategory = "NationalInstruments.Design";
        public const string NationalInstrumentsDesignFxCopSa130 = "FxCopSa130";
        public const string NationalInstrumentsDesignFxCopSa130Justification = "The type is used as designed.";
    }
}
