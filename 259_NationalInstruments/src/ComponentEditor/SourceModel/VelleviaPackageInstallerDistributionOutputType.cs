using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xn = System.Xml.Linq.XName;
using Xd = System.Xml.Linq.XDocument;
using Xe = System.Xml.Linq.XElement;
using PackageBuilderCommon = NationalInstruments.ComponentEditor.PackageBuilder.PackageBuildHelpers;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Distribution output as a VELLEVIA package installer.
    /// </summary>
    [ExportDistributionOutputType(
        Identifier,
        @"nipackageinstaller",
        typeof(VelleviaPackageInstallerDistributionOutputType),
        null,
        0.3,
        new[] { Identifier })]
    [ExposeAttachedProperties(typeof(VelleviaPackageInstallerDistributionOutputType), GComponentSchema.XmlNamespace,
       Identifier)]   //enable this attached property for VelleviaPackageInstallerDistributionOutputType
    [PartMetadata(@"ExportIdentifier", ExportIdentifierGuid)]
    public sealed class VelleviaPackageInstallerDistributionOutputType : VelleviaPackageDistributionOutputTypeBase
    {
        /// <summary>
        /// The identifier for VELLEVIA package installer distribution output.
        /// </summary>
        public const string Identifier = @"DistributionOutputType:NiPackageInstaller";

        /// <summary>
        /// <para>The export identifier.</para>
        /// Changing this ID will cause projects using the current ID to become invalid.
        /// </summary>
        public const string ExportIdentifierGuid = @"{2A53FA19-F88F-4A6D-BAE6-663841F2B0AA}";

        /// <summary>
        /// The name of the <see cref="IncludeDependenciesInInstallerPropertySymbol"/>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Design", @"CA1707:IdentifiersShouldNotContainUnderscores", Justification = @"Match the name format")]
        public const string IncludeDependenciesInInstallerPropertyName = @"IncludeDependenciesInInstaller";

        /// <summary>
        /// The default value for <see cref="IncludeDependenciesInInstallerPropertySymbol"/>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Design", @"CA1707:IdentifiersShouldNotContainUnderscores", Justification = @"Match the name format")]
        public const bool IncludeDependenciesInInstallerDefaultValue = true;

        /// <summary>
        /// The <see cref="PropertySymbol"/> for the property that represents the include dependencies in the distribution installer value.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Design", @"CA1707:IdentifiersShouldNotContainUnderscores", Justification = @"Match the name format")]
        public static readonly PropertySymbol IncludeDependenciesInInstallerPropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(IncludeDependenciesInInstallerPropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.BooleanSerializer, EnlistAttachedPropertyChanged, IncludeDependenciesInInstallerDefaultValue, typeof(bool));

        /// <summary>
        /// The name of the <see cref="ForceStrictVersionInInstallerPropertySymbol"/>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Design", @"CA1707:IdentifiersShouldNotContainUnderscores", Justification = @"Match the name format")]
        public const string ForceStrictVersionInInstallerPropertyName = "ForceStrictVersionInInstaller";

        /// <summary>
        /// The default value for <see cref="ForceStrictVersionInInstallerPropertySymbol"/>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Design", @"CA1707:IdentifiersShouldNotContainUnderscores", Justification = @"Match the name format")]
        public const bool ForceStrictVersionInInstallerDefaultValue = false;

        /// <summary>
        /// The <see cref="PropertySymbol"/> for the property that represents the force strict version in the installer value.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Design", @"CA1707:IdentifiersShouldNotContainUnderscores", Justification = @"Match the name format")]
        public static readonly PropertySymbol ForceStrictVersionInInstallerPropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(ForceStrictVersionInInstallerPropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.BooleanSerializer, EnlistAttachedPropertyChanged, ForceStrictVersionInInstallerDefaultValue, typeof(bool));

        /// <summary>
        /// <para>The name of the <see cref="IncludeNiCertificatesPackagePropertySymbol"/>.</para>
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Design", @"CA1707:IdentifiersShouldNotContainUnderscores", Justification = @"Match the schema rules name")]
        public const string IncludeNiCertificatesPackagePropertyName = @"IncludeNiCertificatesPackage";

        /// <summary>
        /// <para>The default value for <see cref="IncludeNiCertificatesPackagePropertySymbol"/>.</para>
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Design", @"CA1707:IdentifiersShouldNotContainUnderscores", Justification = @"Match the name format")]
        public const bool IncludeNiCertificatesPackageDefaultValue = true;

        /// <summary>
        /// <para>The <see cref="PropertySymbol"/> for the property that represents the include NI certificates value.</para>
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Design", @"CA1707:IdentifiersShouldNotContainUnderscores", Justification = @"Match the name format")]
        public static readonly PropertySymbol IncludeNiCertificatesPackagePropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(IncludeNiCertificatesPackagePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.BooleanSerializer, EnlistIncludeNiCertificatesPackagePropertyChanged, IncludeNiCertificatesPackageDefaultValue, typeof(bool));

        /// <inheritdoc />
        public override void Initialize(DistributionOutput distributionOutput)
        {
            // The dependency is added only when the certificates property is true, which is its
            // default.
            if (distributionOutput.GetIncludeNiCertificatesPackage())
            {
                distributionOutput.DistributionDefinition.AddNiCertificatesDependency();
            }
        }

        /// <inheritdoc />
        public override void Uninitialize(DistributionOutput distributionOutput)
        {
            // Removal is requested regardless of the property value, so leaving this output type
            // drops the certificates dependency from the definition.
            distributionOutput.DistributionDefinition.RemoveNiCertificatesDependency();
        }

        /// <inheritdoc />
        public override IDistributionOutputStrategy CreateOutputStrategy()
        {
            return new VelleviaPackageInstallerOutputStrategy();
        }

        // Change handler for the certificates property. Base enlisting runs first, then the
        // definition's dependency list is brought in line with the new value.
        private static void EnlistIncludeNiCertificatesPackagePropertyChanged(object target, PropertySymbolChangedEventArgs e)
        {
            DistributionOutputTypeBase.EnlistAttachedPropertyChanged(target, e);
            var distributionOutput = target as DistributionOutput;
            // An output that is not attached only records the new value; its definition's
            // dependency list is not touched.
            if (distributionOutput != null && distributionOutput.State == ElementState.Attached)
            {
                // NewValue is cast directly to bool, which relies on the symbol being registered
                // with typeof(bool) and the boolean serializer.
                if (((bool) e.NewValue))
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

    /// <summary>
    /// Provides static helper methods for the VelleviaPackageInstallerDistributionOutputType class
    /// </summary>
    public static class VelleviaPackageInstallerDistributionOutputTypeHelpers
    {
        /// <summary>
        /// Get the include dependencies component in package attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static bool GetIncludeDependenciesInInstaller(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol);
        }

        /// <summary>
        /// Sets the include dependencies in the installer attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="includeDependencies">The value to assign.</param>
        public static void SetIncludeDependenciesInInstaller(this DistributionOutput distributionOutput, bool includeDependencies)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol, includeDependencies);
        }

        /// <summary>
        /// Get the force strict versions in installer attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static bool GetForceStrictVersionInInstaller(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.ForceStrictVersionInInstallerPropertySymbol);
        }

        /// <summary>
        /// Sets the force strict versions attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="forceStrictVersions">The value to assign.</param>
        public static void SetForceStrictVersionInInstaller(this DistributionOutput distributionOutput, bool forceStrictVersions)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageInstallerDistributionOutputType.ForceStrictVersionInInstallerPropertySymbol, forceStrictVersions);
        }

        /// <summary>
        /// <para>Get the include NI certificates attached property value.</para>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static bool GetIncludeNiCertificatesPackage(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol);
        }

        /// <summary>
        /// <para>Sets the include NI certificates attached property value.</para>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="includeNiCertificatesPackage">The value to assign.</param>
        public static void SetIncludeNiCertificatesPackage(this DistributionOutput distributionOutput, bool includeNiCertificatesPackage)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol, includeNiCertificatesPackage);
        }
    }
}
