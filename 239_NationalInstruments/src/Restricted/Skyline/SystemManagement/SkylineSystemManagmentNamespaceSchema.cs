using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.Skyline.SystemManagement
{
    /// <summary>
    /// This namespace schema defines the version of the Skyline.SystemManagement namespace used in DataModel.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class SkylineSystemManagmentNamespaceSchema : NamespaceSchema
    {
        #region Fields
        /// <summary>
        /// XML namespace for the Skyline.SystemManagment DataModel project.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// String that represents the parsable namespace name used to save elements associated with system management.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Skyline/SystemManagement";

        /// <summary>
        /// The current version of this namespace.
        /// </summary>
        public const string CurrentVersion = "1.0.0f0";
        #endregion FeatureSetDefinition

        #region Constructors
        /// <summary>
        /// Initializes a new instane of the <see cref="SkylineSystemManagmentNamespaceSchema"/> class.
        /// </summary>
        public SkylineSystemManagmentNamespaceSchema()
            : base(System.Reflection.Assembly.GetExecutingAssembly())
        {
            // Both are parsed from the same constant, so changing CurrentVersion moves both
            // together. Older versions then have no upgrade path unless Mutations supplies one.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Name of the feature set. Used to display the feature to the user.
        /// </summary>
        public override string FeatureSetName
        {
            get
            {
                // Shown to the user as the feature name, so it is user-visible text.
                return "Skyline system managment";
            }
        }

        /// <summary>
        /// Name of the namespace. Usually, this should always be a URI.
        /// </summary>
        public override string NamespaceName
        {
            get
            {
                // Must stay identical to the name given in the ParsableNamespaceSchema attribute,
                // which uses the same constant.
                return ParsableNamespaceName;
            }
        }

        /// <summary>
        /// Gets the mutations for upgrading from versions of this namespace earlier than CurrentVersion.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations
        {
            get
            {
                // Empty because only one namespace version exists. A later CurrentVersion with an
                // older OldestCompatibleVersion needs mutations added here.
                return Enumerable.Empty<IXmlMutation>();
            }
        }
        #endregion
    }
}
