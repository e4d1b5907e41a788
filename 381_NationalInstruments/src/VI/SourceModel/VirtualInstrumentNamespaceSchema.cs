using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{

    /// <summary>
    /// LabVIEW Virtual Instrument namespace schema
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema("http://www.ni.com/LabVIEW.VI", "5.2.0f0")]
    public sealed class VirtualInstrumentNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The XML namespace
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get("http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// The parsible namespace name
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/LabVIEW.VI";

        /// <summary>
        /// Defines the current version of this namespace schema.
        /// </summary>
        public const string CurrentVersion = "5.2.0f0";

        /// <summary>
        /// Holds no mutations, so Mutations returns an empty sequence.
        /// </summary>
        private readonly IXmlMutation[] _mutations = new IXmlMutation[0];
        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualInstrumentNamespaceSchema"/> class.
        /// </summary>
        public VirtualInstrumentNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and the oldest compatible version are parsed from the same string form;
            // documents written before 5.2.0d9 fall outside the compatible range.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = "5.2.0d9".Parse();
        }

        /// <summary>
        /// The feature set name
        /// </summary>
        /// <value>The feature set name.</value>
        public override string FeatureSetName { get { return "LabVIEW Virtual Instrument"; } }

        /// <summary>
        /// Gets the namespace name.
        /// </summary>
        /// <value>The namespace name.</value>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Gets the mutations.
        /// </summary>
        /// <value>The mutations.</value>
        public override IEnumerable<IXmlMutation> Mutations
        {
            get 
            { 
                return _mutations; 
            }
        }
    }
}
