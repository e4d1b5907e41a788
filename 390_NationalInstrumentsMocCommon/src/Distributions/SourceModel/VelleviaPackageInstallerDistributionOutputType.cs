namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    using NationalInstruments.Core;
    using DynamicProperties;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SourceModel;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// The output type for vellevia packages
    /// </summary>
    [ExportDistributionOutputTypeAttribute(Identifier, "nipackageinstaller",
        typeof(VelleviaPackageInstallerDistributionOutputType), null, 0.3, Identifier)]
    [PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
    [ExposeAttachedProperties(typeof(VelleviaPackageInstallerDistributionOutputType), GComponentSchema.XmlNamespace,
        Identifier)]
    public sealed class VelleviaPackageInstallerDistributionOutputType : VelleviaDistributionOutputType
    {
        /// <summary>
        /// The identifier for this output type
        /// </summary>
        public const string Identifier = "DistributionOutputType:NiPackageInstaller";
        
        /// <summary>
        /// The export identifier for this type instance
        /// </summary>
        public const string ExportIdentifierGuid = "{2A53FA19-F88F-4A6D-BAE6-663841F2B0AA}";

        /// <summary>
        /// Serialized element name; changing it breaks loading of saved installer definitions.
        /// </summary>
        private const string IncludeDependenciesInInstallerPropertyName = "IncludeDependenciesInInstaller";

        /// <summary>
        /// The <see cref="PropertySymbol"/> representing if the installer will include the depedencies in the installer
        /// </summary>
        internal static readonly PropertySymbol IncludeDependenciesInInstallerPropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(IncludeDependenciesInInstallerPropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.BooleanSerializer,
            EnlistAttachedPropertyChanged,
            IncludeDependenciesInInstallerDefaultValue,
            typeof(bool));

        /// <summary>
        /// The default value of the <see cref="IncludeDependenciesInInstallerPropertySymbol"/>
        /// </summary>
        internal const bool IncludeDependenciesInInstallerDefaultValue = true;

        private const string ForceStrictVersionInInstallerPropertyName = "ForceStrictVersionInInstaller";

        /// <summary>
        /// The <see cref="PropertySymbol"/> representing if the installer will use "==" strict version
        /// </summary>
        internal static readonly PropertySymbol ForceStrictVersionInInstallerPropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(ForceStrictVersionInInstallerPropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.BooleanSerializer,
            EnlistAttachedPropertyChanged,
            ForceStrictVersionInInstallerDefaultValue,
            typeof(bool));

        /// <summary>
        /// The default value of the <see cref="ForceStrictVersionInInstallerPropertySymbol"/>
        /// </summary>
        internal const bool ForceStrictVersionInInstallerDefaultValue = false;

        private const string IncludeNiCertificatesPackagePropertyName = "IncludeNiCertificatesPackage";

        /// <summary>
        /// The <see cref="PropertySymbol"/> representing if the installer will include the certificates package
        /// </summary>
        internal static readonly PropertySymbol IncludeNiCertificatesPackagePropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(IncludeNiCertificatesPackagePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.BooleanSerializer,
            EnlistIncludeNICertificatesPackagePropertyChanged,
            IncludeNiCertificatesPackageDefaultValue,
            typeof(bool));

        /// <summary>
        /// The default value of the <see cref="IncludeNiCertificatesPackagePropertySymbol"/>
        /// </summary>
        internal const bool IncludeNiCertificatesPackageDefaultValue = true;

        /// <inheritdoc/>
        public override void Initialize(DistributionOutput distributionOutput)
        {
            // The certificates dependency is added only when the flag is on; it defaults to true.
            if (distributionOutput.GetIncludeNiCertificatesPackage())
            {
                distributionOutput.DistributionDefinition.AddNICertificatesDependency();
            }
        }

        /// <inheritdoc/>
        public override void Uninitialize(DistributionOutput distributionOutput)
        {
            // The dependency is removed whatever the flag says, so switching away from this output
            // type always drops it.
            distributionOutput.DistributionDefinition.RemoveNICertificatesDependency();
        }

        /// <inheritdoc/>
        public override Distributions.DistributionBuild.IDistributionOutputStrategy CreateOutputStrategy(DistributionOutput distributionOutput)
        {
            using (distributionOutput.AcquireModelReadLock())
            {
                // The relative-file setting decides which package agent URL the build strategy
                // uses.
                var packageAgent = distributionOutput.GetIsRelativeFilePackage() ? VelleviaPackageAgentType.RelativeFileAgent : VelleviaPackageAgentType.FileAgent;
                return new Distributions.DistributionBuild.VelleviaPackageInstallerOutputStrategy(packageAgent);
            }
        }

        /// <summary>
        /// This callback provides additional behavior when the include certificates package value changes.
        /// </summary>
        private static void EnlistIncludeNICertificatesPackagePropertyChanged(object target, PropertySymbolChangedEventArgs e)
        {
            // The base handler must still run so the change is recorded like any other attached
            // property.
            DistributionOutputType.EnlistAttachedPropertyChanged(target, e);
            var distributionOutput = target as DistributionOutput;

            // Changes made while the output is still loading are ignored here, so deserializing
            // the flag does not add or remove dependencies; Initialize handles the loaded state
            // instead.
            if (distributionOutput != null && distributionOutput.State == NationalInstruments.SourceModel.ElementState.PersistedAndFullyLoaded)
            {
                if ((bool)e.NewValue)
                {
                    distributionOutput.DistributionDefinition.AddNICertificatesDependency();
                }
                else
                {
                    distributionOutput.DistributionDefinition.RemoveNICertificatesDependency();
                }
            }
        }
    }

    /// <summary>
    /// Contains extension methods and type information for working with properties on installer defintions.
    /// </summary>
    /// <seealso cref="DistributionOutput" />
    public static class VelleviaPackageInstallerDistributionOutputTypeHelpers
    {
        /// <summary>
        /// Helper method for getting the <see cref="VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static bool GetIncludeDependenciesInInstaller(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol);
        }

        /// <summary>
        /// Helper method for setting the <see cref="VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="includeDependencies">if set to <c>true</c> dependcs will be included.</param>
        public static void SetIncludeDependenciesInInstaller(this DistributionOutput distributionOutput,
            bool includeDependencies)
        {
            distributionOutput.SetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol, includeDependencies);
        }

        /// <summary>
        /// Helper method for getting the <see cref="VelleviaPackageInstallerDistributionOutputType.ForceStrictVersionInInstallerPropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static bool GetForceStrictVersionInInstaller(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.ForceStrictVersionInInstallerPropertySymbol);
        }

        /// <summary>
        /// Helper method for setting the <see cref="VelleviaPackageInstallerDistributionOutputType.ForceStrictVersionInInstallerPropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="forceStrictVersions">if set to <c>true</c> installer will force strict versions.</param>
        public static void SetForceStrictVersionInInstaller(this DistributionOutput distributionOutput,
            bool forceStrictVersions)
        {
            distributionOutput.SetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.ForceStrictVersionInInstallerPropertySymbol, forceStrictVersions);
        }

        /// <summary>
        /// Helper method for getting the <see cref="VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static bool GetIncludeNiCertificatesPackage(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol);
        }

        /// <summary>
        /// Helper method for setting the <see cref="VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="includeNiCertificatesPackage">if set to <c>true</c> certificates package will be included.</param>
        public static void SetIncludeNiCertificatesPackage(this DistributionOutput distributionOutput,
            bool includeNiCertificatesPackage)
        {
            distributionOutput.SetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol, includeNiCertificatesPackage);
        }
    }
}
