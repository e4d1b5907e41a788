using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Represents a schema of a namespace.
    /// </summary>
    [Obsolete("This namespace was replaced by SystemDesignerPluginNamespaceMutation")]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class SystemDesignerNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// This is the old namespace. Its only mutation renames it to the Plugin namespace.
        /// </summary>
        private const string ParsableNamespaceName = "http://www.ni.com/DAQmx.SystemDesigner/SystemModel";
        /// <summary>
        /// This must equal the version after SystemDesignerPluginNamespaceMutation runs, or the
        /// mutation would not be selected to reach it.
        /// </summary>
        private const string CurrentVersion = "4.0.0d1";
        private const string FeatureSet = "DAQmx Support for SystemDesigner";

        private readonly IXmlMutation[] _statelessMutations = new IXmlMutation[]
        {
            new SystemDesignerPluginNamespaceMutation()
        };

        public SystemDesignerNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Parse is an extension from NationalInstruments.DynamicProperties that turns the
            // string into a Version.
            Version = CurrentVersion.Parse();
        }

        #region Properties
        /// <summary>
        /// Gets the feature set name.
        /// </summary>
        public override string FeatureSetName => FeatureSet;

        /// <summary>
        /// Gets the parsable namespace name.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;
        #endregion

        /// <summary>
        /// Enumerates the versions mapped to the mutations that changed the namespace to that version from one version
        /// earlier.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations
        {
            get
            {
                foreach (IXmlMutation statelessMutation in _statelessMutations)
                {
                    yield return statelessMutation;
                }
            }
        }
    }
}
