using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.RemoteNativeTarget.SourceModel
{
    /// <summary>
    /// Namespace schema for Xml elements related to the Remote Native Target.
    /// </summary>
    [ParsableNamespaceSchema(XmlNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class RemoteNativeTargetNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Gets the Xml namespace for the schema.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(XmlNamespaceName);

        /// <summary>
        /// The Xml namespace for the schema.
        /// </summary>
        public const string XmlNamespaceName = "http://www.ni.com/LabVIEW.RemoteNativeTarget";

        /// <summary>
        /// The version written into saved files; it must stay at or above the oldest compatible
        /// version set in the constructor.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Element namespace of the Symbols element whose attributes the mutations rename.
        /// </summary>
        private const string SystemModelCoreNamespaceName = "http://www.ni.com/SystemDesigner/SystemModelCore";

        /// <summary>
        /// Target namespace for the renamed attributes; files saved before the mutation version
        /// carry them under the schema namespace instead.
        /// </summary>
        private const string SystemDesignerNamespaceName = "http://www.ni.com/LabVIEW.RemoteNativeTarget/SystemDesigner";

        /// <summary>
        /// Constructor for the schema.
        /// </summary>
        public RemoteNativeTargetNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Files newer than this version, or older than the oldest compatible version, are
            // outside what this schema declares it can read.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc />
        public override string NamespaceName => XmlNamespaceName;

        /// <inheritdoc />
        public override string FeatureSetName => "Remote Target";

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations => _mutations;

        // Mutations added for LV 2016 when topologies were introduced.
        private readonly IXmlMutation[] _mutations =
        {
            new AttributeRenameMutation(XName.Get("Symbols", SystemModelCoreNamespaceName), XName.Get("TargetAddress", XmlNamespaceName), XName.Get("TargetAddress", SystemDesignerNamespaceName), "4.0.0d0".Parse(), new System.DateTime(2015, 8, 26), MutationAttributes.Global, "4.0.0d0".Parse()),
            new AttributeRenameMutation(XName.Get("Symbols", SystemModelCoreNamespaceName), XName.Get("OperatingSystem", XmlNamespaceName), XName.Get("OperatingSystem", SystemDesignerNamespaceName), "4.0.0d0".Parse(), new System.DateTime(2015, 8, 26), MutationAttributes.Global, "4.0.0d0".Parse()),
            new AttributeRenameMutation(XName.Get("Symbols", SystemModelCoreNamespaceName), XName.Get("Processor", XmlNamespaceName), XName.Get("Processor", SystemDesignerNamespaceName),  "4.0.0d0".Parse(), new System.DateTime(2015, 8, 26) , MutationAttributes.Global, "4.0.0d0".Parse()),
            // Mutation added when we introduce the ConnectionStatus restricted property, since it changes
            // the serializable value type from string to bool (since they match anyways). Without this mutation, the
            // target would always have a disconnected state after opening the project.
            new AttributeRenameMutation(XName.Get("Symbols", SystemModelCoreNamespaceName), XName.Get("ConnectionStatus", XmlNamespaceName), XName.Get("ConnectionStatus", SystemDesignerNamespaceName),  "4.0.0d0".Parse(), new System.DateTime(2015, 8, 26) , MutationAttributes.Global, "4.0.0d0".Parse())
        };
    }
}
