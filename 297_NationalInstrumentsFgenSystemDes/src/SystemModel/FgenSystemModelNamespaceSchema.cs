/*
 * Registers the persistence schema for the FGEN system model namespace. The attribute, the
 * constant and NamespaceName all carry the same URI, which the catalog item names in this plug-in
 * also use. CurrentVersion feeds both the attribute and the constructor. The Shared creation
 * policy gives one instance per composition container.
 */
namespace NationalInstruments.Fgen.SystemDesign.SystemModel
{
    /// <summary>
    /// Schema for the FGEN SystemModel
    /// </summary>
    [global::Foundation.PreserveAttribute(AllMembers = true)]
    [global::System.ComponentModel.Composition.PartCreationPolicy(global::System.ComponentModel.Composition.CreationPolicy.Shared)]
    [global::NationalInstruments.SourceModel.Persistence.ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
	public sealed class FgenSystemModelNamespaceSchema : global::NationalInstruments.SourceModel.Persistence.NamespaceSchema
    {
        /// <summary>
        /// The namespace's URI
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel";

		/// <summary>
		/// Changing this value moves the version in the attribute and both versions set in the
		/// constructor together. It must stay in a form that VersionExtensions.Parse accepts.
		/// </summary>
		private const string CurrentVersion = "5.1.0f0";

    /// <summary>
    /// Initializes new instance of FgenSystemModelNamespaceSchema class
    /// </summary>
    public FgenSystemModelNamespaceSchema()
        : base(typeof(FgenSystemModelNamespaceSchema).Assembly)
    {
        Version = global::NationalInstruments.DynamicProperties.VersionExtensions.Parse(CurrentVersion);
        // OldestCompatibleVersion is set equal to Version, so the compatible range is the current
        // version alone.
        OldestCompatibleVersion = global::NationalInstruments.DynamicProperties.VersionExtensions.Parse(CurrentVersion);
    }

    /// <inheritdoc Cref="global::NationalInstruments.SourceModel.Persistence.NamespaceSchema.FeatureSetName" />
    public override string FeatureSetName
    {
        get
        {
            return global::NationalInstruments.Fgen.SystemDesign.Resources.LocalizedStrings.FgenSystemDesignpluginSystemModelFeatureName;
        }
    }

    /// <inheritdoc Cref="global::NationalInstruments.SourceModel.Persistence.NamespaceSchema.NamespaceName" />
    public override string NamespaceName
    {
        get
        {
            // This literal must stay identical to ParsableNamespaceName, since it repeats the URI
            // rather than referring to the constant.
            return "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel";
        }
    }

    }
}
