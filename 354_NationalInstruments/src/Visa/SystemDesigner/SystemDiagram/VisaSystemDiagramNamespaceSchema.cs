using System;
using System.ComponentModel.Composition;
using System.Reflection;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Visa.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// This class defines the schema for Visa namespace in System Diagram.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParseableNamespaceName, CurrentVersion)]
    public sealed class VisaSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The XML namespace for the Visa System Diagram schema.
        /// </summary>
        public const string ParseableNamespaceName = "http://www.vendor.example/Visa.SystemDesigner/SystemDiagram";
        /// <summary>
        /// The version of the Visa System Diagram schema.
        /// </summary>
        public const string CurrentVersion = "1.0.0d0";

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaSystemDiagramNamespaceSchema"/> class.
        /// </summary>
        public VisaSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and oldest compatible version are the same, so files written by any other
            // schema version are not treated as compatible.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            get
            {
                // Localized name shown to the user for this schema's feature set.
                return LocalizedStrings.VisaSystemDesignerSystemDiagramFeatureName;
            }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get
            {
                // Must equal the namespace passed to the ParsableNamespaceSchema attribute, or
                // persisted files will not be matched to this schema.
                return ParseableNamespaceName;
            }
        }
    }
}
