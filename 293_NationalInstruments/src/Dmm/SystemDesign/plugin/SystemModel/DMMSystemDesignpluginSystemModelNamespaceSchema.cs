using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.ComponentModel.Composition;
using System.Reflection;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// Represents the system model namespace of this plugin
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class DMMSystemDesignpluginSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Namespace name
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel";

        /// <summary>
        /// Layer name
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/DMM.SystemDesign.plugin";
        /// <summary>
        /// The persisted schema version for this namespace; changing it changes both the written
        /// version and the oldest version this schema accepts.
        /// </summary>
        private const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Constructor
        /// </summary>
        public DMMSystemDesignpluginSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and oldest compatible version are the same value, so files written under any
            // earlier version string are not treated as compatible.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// Feature set name to show when showing the source model and its version number
        /// </summary>
        public override string FeatureSetName
        {
            get { return LocalizedStrings.DMMSystemDesignpluginSystemModelFeatureName; }
        }

        /// <summary>
        /// Namespace name
        /// </summary>
        public override string NamespaceName
        {
            // Returns the same constant the catalog items use for their XNames, so their qualified
            // names fall in this namespace.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Layer name
        /// </summary>
        public string LayerName
        {
            get { return NamespaceSchemaLayerName; }
        }
    }
}
