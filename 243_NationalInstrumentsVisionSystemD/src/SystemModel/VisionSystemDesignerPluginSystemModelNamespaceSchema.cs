using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using Foundation;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel
{
/// <summary>
/// The namespace schema of the vision system model.
/// </summary>
[Preserve(AllMembers=true)]
[System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
[ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
public sealed class VisionSystemDesignerPluginSystemModelNamespaceSchema : NamespaceSchema
{
    /// <summary>
    /// The parsable namespace name.
    /// </summary>
    public const string ParsableNamespaceName = "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel";

    /// <summary>
    /// The layer name.
    /// </summary>
    public const string NamespaceSchemaLayerName = "http://www.ni.com/Vision.SystemDesigner.Plugin";

    /// <summary>
    /// The current version.
    /// </summary>
    public const string CurrentVersion = "5.1.0f0";

    /// <summary>
    /// Initializes a new instance of the <see cref="VisionSystemDesignerPluginSystemModelNamespaceSchema" /> class.
    /// </summary>
    public VisionSystemDesignerPluginSystemModelNamespaceSchema()
        : base(System.Reflection.Assembly.GetExecutingAssembly())
    {
        // Version and oldest compatible version are parsed from the same constant, so a file saved
        // under any other schema version is not treated as compatible; raising CurrentVersion
        // alone narrows what loads.
        Version = VersionExtensions.Parse(CurrentVersion);
        // Lowering this below CurrentVersion is what would let older saved files keep loading
        // after a version bump.
        OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
    }

    /// <inheritdoc />
    public override string FeatureSetName
    {
        // The feature name comes from resources, so it follows the UI culture set on
        // LocalizedStrings rather than being fixed text.
        get { return LocalizedStrings.VisionSystemDesignerPluginSystemModelFeatureName; }
    }

    /// <inheritdoc />
    public override string NamespaceName
    {
        // Must stay equal to the constant used in the ParsableNamespaceSchema attribute, or
        // lookups by attribute and by instance disagree.
        get { return ParsableNamespaceName; }
    }

    /// <summary>
    /// The layer name.
    /// </summary>
    public string LayerName
    {
        // Returns the layer constant, which is the namespace URI without its trailing segment.
        get { return NamespaceSchemaLayerName; }
    }
}
}
