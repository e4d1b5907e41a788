namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents the kind for all kinds.
    /// </summary>
    [ExportKind(typeof(Kind), IsAbstract = true)]
    public class Kind
	{
        /// <summary>
        /// Defines the <see cref="KindName"/> of the <see cref="Kind"/> kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Kind", SystemModelSerializationNamespace.NamespaceName);

        /// <summary>
        /// Empty private member, kept so the class is not flagged as one that should be static.
        /// </summary>
        private void PreventCodeAnalysisFromSuggestingAllDerivedClassesShouldBeStatic()
        {
        }
	}
}
