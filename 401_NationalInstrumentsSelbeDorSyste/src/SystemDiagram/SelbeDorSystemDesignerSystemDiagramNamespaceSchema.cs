using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.ComponentModel.Composition;
using System.Reflection;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// A SystemDesigner-specific namespace schema for the SelbeDor namespace.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class SelbeDorSystemDesignerSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Gets the parsable namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SelbeDor.SystemDesigner/SystemDiagram";

        /// <summary>
        /// Gets the namespace's schema layer name.
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/SelbeDor.SystemDesigner";

        /// <summary>
        /// The current version.
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Initializes a new instance of SelbeDorSystemDesignerSystemDiagramNamespaceSchema.
        /// </summary>
        public SelbeDorSystemDesignerSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version comes from CurrentVersion, the same constant passed to the
            // ParsableNamespaceSchema attribute, so the two cannot drift apart when the version
            // string is changed.
            Version = VersionExtensions.Parse(CurrentVersion);
            // OldestCompatibleVersion equals the current version, so only content written with
            // exactly "5.1.0f0" counts as compatible. Raising CurrentVersion without lowering this
            // value also drops compatibility with earlier content.
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <summary>
        /// Gets the name of the feature set that this schema is a part of.
        /// </summary>
        public override string FeatureSetName
        {
            // The feature set name is read from resources on every access, so it follows
            // LocalizedStrings.Culture or the thread UI culture at that moment.
            get { return LocalizedStrings.SelbeDorSystemDesignerSystemDiagramFeatureName; }
        }

        /// <summary>
        /// Gets the name of the namespace that this schema describes.
        /// </summary>
        public override string NamespaceName
        {
            // This returns the same constant used in the schema attribute, so persisted elements
            // and schema lookup share one namespace string.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Gets the name of the namespace's schema layer.
        /// </summary>
        public string LayerName
        {
            get { return NamespaceSchemaLayerName; }
        }
    }
}
