using System;
using System.Reflection;
using System.ComponentModel.Composition;
using System.Runtime.Versioning;
using NationalInstruments.LabVIEW.VI.Resources;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SystemModel;
using XmlNamespace = System.Xml.Linq.XNamespace;

namespace NationalInstruments.Restricted.VI.SystemDiagram.SourceModel
{
    /// <summary>
    /// The Namespace schema which declares the namespace for the managed LabVIEW custom SD syntax.
    /// This class also has a static member that holds the XML namespace of this schema.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [Preserve(AllMembers = true)]
    public sealed class VISystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>The version of the namespace used in the xml declaration for LabVIEW's custom SD syntax.
        /// </summary>
        public const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// The ParsableNamespaceName used in the xml declaration for managed LabVIEW's custom SD syntax.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Vi/SystemDiagram";

        /// <summary>
        /// A constructor that also initializes the version of this namespace schema
        /// </summary>
        public VISystemDiagramNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Documents saved with this schema are stamped with CurrentVersion, and documents from
            // "4.5.0d0" onward are treated as compatible. Raising the oldest version rejects files
            // written between the old and new values.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <summary>
        /// The name of the Feature set
        /// </summary>
        public override string FeatureSetName
        {
            // This is the localized display name of the feature set. NamespaceName below must stay
            // the unlocalized URI, because it is what gets matched in the XML.
            get { return LocalizedStrings.VISystemDiagramNameSpaceSchema_FeatureSetName; }
        }

        /// <summary>
        /// The name of the namespace
        /// </summary>
        public override string NamespaceName
        {
            // This must equal the attribute's ParsableNamespaceName and the static XmlNamespace,
            // so that reading and writing resolve to the same schema.
            get { return ParsableNamespaceName; }
        }

        /// <summary>XML Namespace value of this namespace schema</summary>
        public static readonly XmlNamespace XmlNamespace = XmlNamespace.Get(ParsableNamespaceName);
    }
}
