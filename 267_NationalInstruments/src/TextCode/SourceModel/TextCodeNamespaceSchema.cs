using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.Resources;
using System.ComponentModel.Composition;
using System.Reflection;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// A version one namespace schema.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class TextCodeNamespaceSchema : NamespaceSchema
    {
        #region Constructors

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        public TextCodeNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Files written with any version from OldestCompatibleVersion up to CurrentVersion are
            // accepted by this schema.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        #endregion

        #region Public Members

        /// <inheritdoc/>
        public override string FeatureSetName => LocalizedStrings.ParsableNamespaceFeatureName;

        #endregion

        #region Internal Members

        /// <summary>
        /// The name of the namespace.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.vendor.example/TextCode.Editor";

        /// <summary>
        /// The current version.
        /// </summary>
        public const string CurrentVersion = "4.5.0f0"; // The most current version

        /// <inheritdoc/>
        public override string NamespaceName => ParsableNamespaceName;

        #endregion
    }
}
