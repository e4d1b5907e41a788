using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.NativeTarget.Resources;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Namespace schema for the Native in-process desktop target definition.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class NativeTargetDefinitionNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace name of the parsable elements.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/LabVIEW.NativeBackEndCompiler";

        /// <summary>
        /// The current version of the namespace.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Creates a new namespace schema.
        /// </summary>
        public NativeTargetDefinitionNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Parsed from the same constant the attribute uses, so the attribute and the runtime
            // Version cannot disagree.
            Version = VersionExtensions.Parse(CurrentVersion);
            // The oldest version this schema treats as compatible. Keep it at or below
            // CurrentVersion.
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        /// <summary>
        /// Gets the feature set name.
        /// </summary>
        public override string FeatureSetName => LocalizedStrings.ParsableNamespaceFeatureName;

        /// <summary>
        /// Gets the namespace name.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
