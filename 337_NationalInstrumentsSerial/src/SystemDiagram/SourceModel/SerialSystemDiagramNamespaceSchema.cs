using System;
using System.ComponentModel.Composition;
using System.Reflection;
using Foundation;
using NationalInstruments.Common;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Serial.Resources;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class is used for creating an instance of the SystemDesigner NamespaceSchema which is used for describing 
    /// sub-elements, attributes, and value types of the the Serial System Diagram Definition elements in a system session.
    /// </summary>
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [Preserve(AllMembers = true)]
    public sealed class SerialSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// A URI that defines the namespace supported by this schema
        /// </summary>
        public const string ParsableNamespaceName = @"http://www.vendor.example/Serial.SystemDesign/SystemDiagram";

        /// <summary>
        /// Current version
        /// </summary>
        public const string CurrentVersion = @"17.0.0d0";

        /// <summary>
        /// Initializes a new instance of the NamespaceSchema. This constructor is used for MEF imports.
        /// </summary>
        public SerialSystemDiagramNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            Version = VersionExtensions.Parse(CurrentVersion);
            // The oldest compatible version is parsed from the same constant as Version, so
            // changing CurrentVersion moves both bounds together.
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <summary>
        /// Feature set name of the schema
        /// </summary>
        public override string FeatureSetName
        {
            get
            {
                // The name comes from localized resources, so its text follows the UI language.
                return LocalizedStrings.SerialSystemDiagramFeatureName;
            }
        }

        /// <summary>
        /// The namespace identifier
        /// </summary>
        public override string NamespaceName
        {
            get
            {
                // Returns the same constant passed to the ParsableNamespaceSchema attribute, which
                // keeps the attribute and this property on one namespace URI.
                return ParsableNamespaceName;
            }
        }
    }
}
