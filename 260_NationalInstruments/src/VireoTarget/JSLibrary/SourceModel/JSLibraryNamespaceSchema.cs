using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// A namespace schema for the external code CLIP. This handles the versioning of the XML format.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class JSLibraryNamespaceSchema : NamespaceSchema
    {

        /// <summary>
        /// ParsableNamespaceName used to uniquely identify this Definition.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/JavaScriptLibrary";

        /// <summary>
        /// CurrentVersion of the CLIP
        /// </summary>
        public const string CurrentVersion = "6.4.0f0";

        readonly IXmlMutation[] _mutations;
        /// <summary>
        /// Creates a new instance of the Schema
        /// </summary>
        public JSLibraryNamespaceSchema()
            :base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion both parse CurrentVersion, so changing that one
            // constant moves both values together.
            Version = CurrentVersion.Parse();
            // Because this equals Version, no earlier version of the namespace is declared
            // compatible.
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// Used to inform the user why their CLIP is incompatible.
        /// </summary>
        public override string FeatureSetName => "JavaScript Library";

        /// <summary>
        /// The unique identifier for this CLIP.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;

        /// <summary>
        /// The XML mutations of this schema.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations => _mutations;
    }
}
