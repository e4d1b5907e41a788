using System;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI;
using NationalInstruments.SourceModel.Persistence;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.LabVIEW.HtmlVI.Resources;
using System.ComponentModel.Composition;

namespace NationalInstruments.HtmlVI.SystemModel
{
    /// <summary>
    /// Namespace Schema information for the LabVIEW HTML VI namespace on disk.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class HtmlVISystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The parsable namespace name for Html VIs on disk.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/HTMLVi";

        /// <summary>
        /// The parsable namespace current version for Html VIs on disk.
        /// </summary>
        public const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Namespace Schema information for the LabVIEW HTML VI namespace on disk.
        /// </summary>
        public HtmlVISystemModelNamespaceSchema() :
            base(Assembly.GetExecutingAssembly())
        {
            // Parsed from the same constant given to the ParsableNamespaceSchema attribute, so the
            // attribute and the schema report one version.
            Version = VersionExtensions.Parse(CurrentVersion);
            // Lower bound this schema declares compatible, given in the same version string format
            // as CurrentVersion.
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }
        /// <summary>
        /// Namespace schema name.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;

        /// <summary>
        /// The namespace schema feature set name.
        /// </summary>
        public override string FeatureSetName => LocalizedStrings.HtmlVISystemModelNamespaceSchema_FeatureSetName;

        /// <summary>
        /// The Html VI VI XML System Model Namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);
    }
}
