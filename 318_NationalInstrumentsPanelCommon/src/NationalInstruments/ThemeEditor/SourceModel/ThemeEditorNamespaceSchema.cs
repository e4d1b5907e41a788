using System;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ThemeEditor.SourceModel
{
    /// <summary>
    /// This class defines the syntax for the ThemeTemplate namespace that extends the Panel Schema.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public class ThemeEditorNamespaceSchema : NamespaceSchema
    {
        /// <summary> The namespace name for the ThemeTemplate namespace. </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/PanelCommon/ThemeTemplate";
        /// <summary>
        /// Written as the Version of this schema; files in this namespace are described by this
        /// version string.
        /// </summary>
        private const string CurrentVersion = "4.8.0f0";

        /// <summary>
        /// This constructor creates a new instance of this schema using the current version.
        /// </summary>
        public ThemeEditorNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion together bound the range of saved versions that
            // this schema accepts, from 4.8.0d0 up to CurrentVersion.
            Version = VersionExtensions.Parse(CurrentVersion);
            // Raising this value drops support for files saved with versions older than it.
            OldestCompatibleVersion = VersionExtensions.Parse("4.8.0d0");
        }

        /// <summary> The name of this namespace as declared in the source model. </summary>
        public override string NamespaceName => ParsableNamespaceName;

        /// <summary> The name of this namespace's feature set. </summary>
        public override string FeatureSetName => "Theme Editor";
    }
}
