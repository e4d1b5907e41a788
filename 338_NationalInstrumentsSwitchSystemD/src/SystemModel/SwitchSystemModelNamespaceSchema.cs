/*
 * Declares the plug-in's namespace schema as a shared MEF part. It ties the namespace name used by
 * every symbol, kind and catalog name in this plug-in to a schema version and a localized
 * feature-set name.
 */
using System;

using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// The namespace schema for the namespace that this plug-in defines.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class SwitchSystemModelNamespaceSchema : NamespaceSchema
    {
        #region Fields
        /// <summary>
        /// The namespace name for this snippet table namespace.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel";

        #endregion // Fields

        #region Constructor
        /// <summary>
        /// Version and OldestCompatibleVersion are both parsed from this constant, so changing it
        /// moves the current and the oldest compatible version together.
        /// </summary>
        private const string CurrentVersion = "5.1.0f0";
        public SwitchSystemModelNamespaceSchema()
            : base(typeof(SwitchSystemModelNamespaceSchema).Assembly)
        {
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }
        #endregion

        #region NamespaceSchema overrides
        public override string FeatureSetName
        {
            get { return LocalizedStrings.SwitchSystemDesignpluginSystemModelFeatureName; }
        }

        /// <summary>
        /// Returns the same constant that is passed to the ParsableNamespaceSchema attribute,
        /// keeping the two in agreement.
        /// </summary>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }
        #endregion
    }
}
