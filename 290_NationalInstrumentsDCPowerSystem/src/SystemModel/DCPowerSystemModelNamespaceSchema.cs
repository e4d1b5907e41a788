using NationalInstruments;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    /// <summary>This class is intended to provide metadata about the NamespaceSchema and is not intended to be used by application-level code</summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(DCPowerSystemModelNamespaceSchema.ParsableNamespaceName, DCPowerSystemModelNamespaceSchema.CurrentVersion)]
    public sealed class DCPowerSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Namespace handled by this schema.
        /// </summary>
        /// <seealso cref="NationalInstruments.SourceModel.Persistence.NamespaceSchemaAttribute.NamespaceName"/>
        public const string ParsableNamespaceName = "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel";
        
        /// <summary>
        /// Persisted files are stamped with this version. The constructor also uses it as the
        /// oldest compatible version, so raising it rejects files saved under any earlier version.
        /// </summary>
        private const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="DCPowerSystemModelNamespaceSchema" /> class.
        /// </summary>
        public DCPowerSystemModelNamespaceSchema()
            : base(typeof(DCPowerSystemModelNamespaceSchema).Assembly)
        {
            // Version and OldestCompatibleVersion are parsed from the same constant, so this
            // schema accepts only files written at exactly this version.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <summary>
        /// Gets the feature set name for this namespace.
        /// </summary>
        /// <value>
        /// The feature set name.
        /// </value>
        public override String FeatureSetName
        {
            // The feature set name is localized, so it may differ between UI languages and should
            // not be used as an identifier.
            get { return Resources.LocalizedStrings.DCPowerSystemDesignpluginSystemModelFeatureName; }
        }

        /// <summary>
        /// Gets the namespace handled by this <see cref="NamespaceSchema"/>.
        /// </summary>
        /// <seealso cref="DCPowerSystemModelNamespaceSchema.ParsableNamespaceName"/>
        public override String NamespaceName
        {
            // This returns the same constant that the ParsableNamespaceName attribute uses, so
            // parsing and reporting always agree on one namespace.
            get { return ParsableNamespaceName; }
        }
    }
}
