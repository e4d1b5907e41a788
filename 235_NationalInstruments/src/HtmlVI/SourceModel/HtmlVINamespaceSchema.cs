using System;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.HtmlVI.Resources;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// HtmlVINamespaceSchema contains information to register the Html VI parsable namespace.
    /// It denotes mutations required from previous to current versions (backward compatible),
    ///         mutations required from current to previous versions (forward compatible)
    /// </summary>
    [ParsableNamespaceSchema(
        ParsableNamespaceName,
        CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class HtmlVINamespaceSchema : NamespaceSchema
    {
        private readonly IXmlMutation[] _mutations;

        /// <summary>
        /// The parsable namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI";

        /// <summary>
        /// The current version of the NamespaceSchema. If schema changes require that the version of 
        /// this namespace changes, you need to update this version number accordingly.
        /// </summary>
        public const string CurrentVersion = "6.3.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlVINamespaceSchema"/> class.
        /// </summary>
        public HtmlVINamespaceSchema() 
            : base(Assembly.GetExecutingAssembly())
        {
            // Both values are parsed from CurrentVersion, so raising that constant raises the
            // oldest compatible version too. The two never differ here.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
            // The web VI's page mutations (the field was read and never set). Only the style class mutation's version and
            // date stand in the tree; the other two take the next free versions after it, in the order their pages need
            // (the front panel section becomes the custom element, then its control id goes), and its date.
            _mutations = new IXmlMutation[]
            {
                HtmlFrontPanelUpdatedRootPageMutations.AddNIStyleClass,
                new HtmlFrontPanelCustomElementMutation("4.5.0f1", new DateTime(2017, 8, 7)),
                new HtmlRemoveFrontPanelIdFromUpdatedRootPageMutation("4.5.0f2", new DateTime(2017, 8, 7))
            };
        }

        /// <summary>
        /// The namespace of the schema
        /// </summary>
        public override string NamespaceName { get { return ParsableNamespaceName; }  }

        /// <summary>
        /// The friendly name of this feature
        /// </summary>
        public override string FeatureSetName { get { return LocalizedStrings.HtmlVINamespaceSchema_FeatureSetName; } }

        /// <summary>
        /// The mutations supported by this schema version.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<IXmlMutation> Mutations { get { return _mutations; } }
    }
}
