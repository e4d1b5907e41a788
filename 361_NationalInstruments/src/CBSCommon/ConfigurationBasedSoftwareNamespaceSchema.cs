using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.Mutations;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Defines the namespace schema
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ConfigurationBasedSoftwareNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Represents the actual namespace that is being parsed by the fragment parser.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/ConfigurationBasedSoftware.Core";
        /// <summary>
        /// Both Version and OldestCompatibleVersion are parsed from this one string.
        /// </summary>
        private const string CurrentVersion = "6.3.0f0";

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigurationBasedSoftwareNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// Gets the name of the features set that this schema represents.
        /// </summary>
        public override string FeatureSetName => "Configuration Based Software Core";

        /// <summary>
        /// Returns the namespace name for which this schema schema is responsible.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;

        /// <inheritDoc/>
        public override IEnumerable<IXmlMutation> Mutations
        {
            get
            {
                // Base mutations are yielded first, so they are applied ahead of this namespace's
                // own.
                foreach (var mutation in base.Mutations)
                {
                    yield return mutation;
                }

                // Moves the hyperlink control element from the LabVIEW controls namespace into
                // this namespace under a new name, marked Optional.
                yield return new ElementRenameMutation(
                    XName.Get("LVHyperlinkControl", "http://www.ni.com/Controls.LabVIEW.Design"),
                    XName.Get("HmiHyperlinkControl", ParsableNamespaceName),
                    "4.8.0f0".Parse(), new System.DateTime(2017, 6, 5),
                    MutationAttributes.Optional,
                    "5.1.0d0".Parse());

                // These are yielded in this fixed order after the rename.
                yield return new NumericDefaultDisplayFormatMutation();
                yield return new ChannelBooleanLEDBehaviorRangeMutation();
                yield return new HmiChartToLongHistoryGraphMutation();
                yield return new HeldGraphAxisAdjusterMutation();
            }
        }
    }
}
