using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// The namespace URI and the version given here must stay identical to ParsableNamespaceName
    /// and CurrentVersion below. The constants hold the same literals as this attribute, so editing
    /// only one of them splits them apart. The type is exported as a shared part, so one instance
    /// serves every lookup of this schema.
    /// </summary>
    [ParsableNamespaceSchema("http://www.ni.com/DrateMex.SystemDesigner/SystemDiagram", CurrentVersion)]
    [PreserveAttribute(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]

    [SuppressMessage("Microsoft.Design",
        "CA1053:StaticHolderTypesShouldNotHaveConstructors",
        Justification = Justifications.ShouldNotHaveConstructors_Namespace)]
    [SuppressMessage("Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = Justifications.ExcessiveClassCoupling_PersistenceSchema)]
    public sealed class DrateMexSystemDesignerSystemDiagramNamespaceSchema : NamespaceSchema
    {
        // Namespace must be unique and match the ParsableNamespaceSchemaAttribute and RequireNamespaceAttribute usages.

        /// <summary>
        /// The Parsable Namespace Name.
        /// </summary>
        public const string ParsableNamespaceName = @"http://www.ni.com/DrateMex.SystemDesigner/SystemDiagram";

        /// <summary>
        /// Namespace Schema Layer Name
        /// </summary>
        public const string NamespaceSchemaLayerName = @"http://www.ni.com/DrateMex.SystemDesigner";

        // Version must match the ParsableNamespaceSchemaAttribute usages.
        /// <summary>
        /// Version of namespace
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="DrateMexSystemDesignerSystemDiagramNamespaceSchema"/> class.
        /// </summary>
        public DrateMexSystemDesignerSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version must match both the ParsableNamespaceSchemaAttribute and RequiredNamespaceAttribute
            Version = VersionExtensions.Parse(CurrentVersion);
            // OldestCompatibleVersion is set equal to Version. As a result, files saved under any
            // version other than "5.1.0f0" fall outside the declared compatible range. Raising
            // CurrentVersion without revisiting this line also moves the oldest compatible version
            // up to the new value.
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <inheritdoc/>
        public override string FeatureSetName
        {
            // The feature-set name comes from localized resources, so the displayed name depends
            // on the UI culture.
            get { return LocalizedStrings.DrateMexSystemDesignerSystemDiagramFeatureName; }
        }

        #region ISchemaComplete Members

        /// <inheritdoc/>
        public override string NamespaceName
        {
            // Returns the same constant that the ParsableNamespaceSchema attribute uses, so the
            // two stay in agreement.
            get { return ParsableNamespaceName; }
        }

        /// <inheritdoc/>
        public string LayerName
        {
            // The layer URI is the namespace URI without its "/SystemDiagram" suffix. This
            // property is not an override.
            get { return NamespaceSchemaLayerName; }
        }

        #endregion
    }
}
