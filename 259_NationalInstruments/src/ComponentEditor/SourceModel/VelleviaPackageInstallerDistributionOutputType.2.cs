using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VELLEVIA;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using PartMetadata = System.ComponentModel.Composition.PartMetadataAttribute;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// NI Package Installer distribution output file type.
    /// </summary>
    [PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
    [ExportDistributionOutputType(
        Identifier,
        "nipackageinstaller",
        typeof(VelleviaPackageInstallerDistributionOutputType),
        null,
        0.3,
        VelleviaPackageInstallerDistributionOutputType.Identifier)]
    [ExposeAttachedProperties(typeof(VelleviaPackageInstallerDistributionOutputType), GComponentDocument.GComponentDocumentNamespace,
        VelleviaPackageInstallerDistributionOutputType.Identifier)]
    public sealed class VelleviaPackageInstallerDistributionOutputType : VelleviaPackageDistributionOutputTypeBase
    {
        /// <summary>
        /// The completion handler identifier for this output type.
        /// </summary>
        public new const string Identifier = "DistributionOutputType:NiPackageInstaller";

        /// <summary>
        /// The export identifier guid as string in POSIX format.
        /// </summary>
        public new const string ExportIdentifierGuid = "{2A53FA19-F88F-4A6D-BAE6-663841F2B0AA}";

        #region IncludeDependenciesInInstaller

        /// <summary>
        /// XName for the include dependencies attached property.
        /// </summary>
        public const string IncludeDependenciesInInstallerPropertyName = "IncludeDependenciesInInstaller";

        /// <summary>
        /// The default value for the IncludeDependenciesInInstaller property.
        /// </summary>
        public const bool IncludeDependenciesInInstallerDefaultValue = true;

        /// <summary>
        /// Property expression representing the whether or not to include content and dependencies in the package.
        /// </summary>
        public static readonly PropertySymbol IncludeDependenciesInInstallerPropertySymbol =
            ExposeEnlistedDistributionOutputProperty(XName.Get(IncludeDependenciesInInstallerPropertyName, GComponentDocument.GComponentDocumentNamespace),
                PropertySerializers.BooleanSerializer,
                EnlistAttachedPropertyChanged,
                IncludeDependenciesInInstallerDefaultValue,
                typeof(bool));

        #endregion

        #region IncludeNiCertificatesPackage

        /// <summary>
        /// XName for the include NI certificates package property.
        /// </summary>
        public const string IncludeNiCertificatesPackagePropertyName = "IncludeNiCertificatesPackage";

        /// <summary>
        /// The default value for the IncludeNiCertificatesPackage property.
        /// </summary>
        public const bool IncludeNiCertificatesPackageDefaultValue = true;

        /// <summary>
        /// Property expression representing whether or not the NI Certificates package is included.
        /// </summary>
        public static readonly PropertySymbol IncludeNiCertificatesPackagePropertySymbol =
            ExposeEnlistedDistributionOutputProperty(XName.Get(IncludeNiCertificatesPackagePropertyName, GComponentDocument.GComponentDocumentNamespace),
                PropertySerializers.BooleanSerializer,
                EnlistIncludeNiCertificatesPackagePropertyChanged,
                IncludeNiCertificatesPackageDefaultValue,
                typeof(bool));

        #endregion

        /// <inheritdoc/>
        public override void Initialize(DistributionOutput distributionOutput)
        {
            // The dependency is added only when the flag is set at initialization. Later changes
            // are handled by the property-changed handler.
            if (distributionOutput.GetIncludeNiCertificatesPackage())
            {
                distributionOutput.DistributionDefinition.AddNiCertificatesDependency();
            }
        }

        /// <inheritdoc/>
        public override void Uninitialize(DistributionOutput distributionOutput)
        {
            // Removal happens unconditionally, whatever the flag's value, so leaving this output
            // type never leaves the certificates dependency behind.
            distributionOutput.DistributionDefinition.RemoveNiCertificatesDependency();
        }

        /// <inheritdoc />
        public override IDistributionOutputStrategy CreateOutputStrategy()
        {
            return new VelleviaPackageInstallerOutputStrategy();
        }

        /// <summary>
        /// Change handler that keeps the certificates dependency in the distribution definition in
        /// step with the flag.
        /// </summary>
        private static void EnlistIncludeNiCertificatesPackagePropertyChanged(object target, PropertySymbolChangedEventArgs e)
        {
            // The standard enlistment runs first, so the property change is recorded like any
            // other before the definition is modified.
            EnlistAttachedPropertyChanged(target, e);

            var distributionOutput = target as DistributionOutput;

            // Only enlisted outputs are synced here; before enlistment, Initialize adds the
            // dependency instead.
            if (distributionOutput != null && distributionOutput.State == ElementState.Enlisted)
            {
                // NewValue is cast directly; this property is registered as bool, with a bool
                // serializer.
                if ((bool)e.NewValue)
                {
                    distributionOutput.DistributionDefinition.AddNiCertificatesDependency();
                }
                else
                {
                    distributionOutput.DistributionDefinition.RemoveNiCertificatesDependency();
                }
            }
        }
    }
}
