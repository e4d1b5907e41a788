using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DataManagement;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.DataComms.SystemModel
{
    /// <summary>
    /// Namespace schema for the DataComms SystemModel library.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    sealed class DataCommsSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace of the schema.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/DataComms/SystemDesigner/SystemModel";

        /// <summary>
        /// The current version of the schema as a string. 
        /// REMEMBER to update this when changing the schema!
        /// </summary>
        public const string CurrentVersion = "4.8.0f0";

        /// <summary>
        /// The XML namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// Construct the namespace schema.
        /// </summary>
        public DataCommsSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Initialize the version and oldest compatible version properties. 
            Version = CurrentVersion.Parse();
            // Lower bound of the versions this schema accepts, with CurrentVersion as the upper
            // bound. It must parse with the same rules as CurrentVersion.
            OldestCompatibleVersion = "4.8.0d0".Parse();
        }

        public override string FeatureSetName
        {
            get
            {
                return LocalizedStrings.DataComms_System_Diagram_Plugin_FeatureName;
            }
        }

        /// <summary>
        /// Must equal ParsableNamespaceName, which the attribute and XmlNamespace also use.
        /// Otherwise names built from XmlNamespace, such as TagProxyCatalogItem.Name, would not
        /// resolve to this schema.
        /// </summary>
        public override string NamespaceName
        {
            get
            {
                return ParsableNamespaceName;
            }
        }
    } 
}
