using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.VI.SourceModel.Mutations;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// The Data Communications namespace schema
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class DataCommsNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The name of the Data Communications namespace
        /// </summary>
        public const string ParsableNamespaceName = @"http://www.ni.com/LabVIEW.DataComms";

        /// <summary>
        /// The current version of the Data Communications schema
        /// </summary>
        public const string CurrentVersion = @"5.1.0f0";

        /// <summary>
        /// The XML namespace for the Data Communications namespace schema.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        readonly IXmlMutation[] _mutations;

        /// <summary>
        /// Initializes a new instance of the Data Communications schema
        /// </summary>
        public DataCommsNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version is parsed from the same constant the ParsableNamespaceSchema attribute
            // carries, so the attribute and the instance cannot disagree.
            Version = CurrentVersion.Parse();
            // Lower bound of the compatible range; it must stay at or below CurrentVersion, and
            // raising it drops the versions in between.
            OldestCompatibleVersion = "5.1.0d0".Parse();
            // The close mutation gives its own version and date; the terminal rename mutation takes them from its
            // caller, and the tree gives none, so it is not listed.
            _mutations = new IXmlMutation[] { new TcpUdpCloseMutation() };
        }

        /// <summary>
        /// Gets the name of the namespace.
        /// </summary>
        /// <value>The name of the namespace.</value>
        public override string NamespaceName => ParsableNamespaceName;

        /// <summary>
        /// Gets the name of the feature set.
        /// </summary>
        /// <value>The name of the feature set.</value>
        public override string FeatureSetName => @"Data Communication";

        /// <inheritdoc/>
        public override IEnumerable<IXmlMutation> Mutations
        {
            get { return _mutations; }
        }
    }
}
