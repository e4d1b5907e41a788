/*
 * Registers the DAQmx system model parsable namespace at its current version and supplies the
 * mutation that upgrades older files. Its only mutation renames the old namespace to the plugin
 * namespace.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using Version = System.Version;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Describes the parsable xml namespace of the DAQmx system model and its mutations.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [System.Obsolete]
    public sealed class SystemDesignerNamespaceSchema : NamespaceSchema
    {
        public const string ParsableNamespaceName = "http://www.ni.com/DAQmx.SystemDesigner/SystemModel";
        public const string CurrentVersion = "4.0.0d1";
        private const string FeatureSet = "DAQmx Support for SystemDesigner";

        /// <summary>
        /// The mutation keeps no state, so one instance is created per schema and handed out each
        /// time Mutations is read.
        /// </summary>
        private readonly IXmlMutation[] statelessMutations = {
            new SystemDesignerPluginNamespaceMutation()
        };

        public SystemDesignerNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version is parsed from the same constant that the attribute uses, so the registered
            // version and this property always agree.
            Version = VersionExtensions.Parse(CurrentVersion);
        }

        public override string FeatureSetName { get { return FeatureSet; } }

        public override string NamespaceName { get { return ParsableNamespaceName; } }

        public override IEnumerable<IXmlMutation> Mutations
        {
            get
            {
                foreach (var mutation in statelessMutations)
                    yield return mutation;
            }
        }
    }
}
