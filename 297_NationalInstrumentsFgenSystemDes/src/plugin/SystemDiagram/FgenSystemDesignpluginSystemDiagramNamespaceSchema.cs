namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel.Persistence;
    using System;
    using System.ComponentModel.Composition;
    using System.Reflection;

    /// <summary>
    /// The Namespace Schema for the Fgen.SystemDesign.plugin SystemDiagram layer.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class FgenSystemDesignpluginSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The parsable XML namespace for the Fgen.SystemDesign.plugin SystemDiagram layer.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Fgen.SystemDesign.plugin/SystemDiagram";

        /// <summary>
        /// The namespace schema class for the Fgen.SystemDesign.plugin SystemDiagram layer.
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/Fgen.SystemDesign.plugin";
        
        /// <summary>
        /// The current version of the Fgen.SystemDesign.plugin_SystemDiagram namespace schema, in string form.
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Constructor for FgenSystemDesignpluginSystemDiagramNamespaceSchema
        /// </summary>
        public FgenSystemDesignpluginSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion both come from CurrentVersion. Changing that
            // constant moves both together, and no earlier version is declared compatible.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <summary>
        /// Gets the feature set name
        /// </summary>
        public override string FeatureSetName
        {
            // The feature set name comes from the localized resources, not from the schema
            // constants.
            get { return LocalizedStrings.FgenSystemDesignpluginSystemDiagramFeatureName; }
        }

        /// <summary>
        /// Gets the namespace for the Fgen.SystemDesign.plugin SystemDiagram layer.
        /// </summary>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }
        
        /// <summary>
        /// Gets the layer name for the Fgen.SystemDesign.plugin SystemDiagram layer.
        /// </summary>
        public string LayerName
        {
            // Not an override. It returns the base URI without the "/SystemDiagram" suffix that
            // NamespaceName carries.
            get { return NamespaceSchemaLayerName; }
        }
    }
}
