using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    using System.ComponentModel.Composition;
    using NationalInstruments.Core;

    /// <summary>
    /// Placeholder output type which enables the O-package output type to be present in the Distribution tool UI.
    /// It holds no logic and supplies no output strategy.
    /// </summary>
    [ExportDistributionOutputType(Identifier, "opackage", typeof(OPackageDistributionOutputType), null, 0.5, Identifier)]
    [PartMetadata(nameof(CodeReadiness), CodeReadiness.Restricted)]
    [PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
    internal sealed class OPackageDistributionOutputType : DistributionOutputType
    {
        /// <summary>
        /// The identifier for this output type 
        /// </summary>
        public const string Identifier = "DistributionOutputType:OPackage";

        /// <summary>
        /// The export identifier for this type instance
        /// </summary>
        public const string ExportIdentifierGuid = "{FB5A459F-BAF9-4DB2-B112-D57D4CD2496F}";

        /// <inheritdoc/>
        /// <remarks>This is a placeholder implementation which supplies no strategy.</remarks>
        public override Distributions.DistributionBuild.IDistributionOutputStrategy CreateOutputStrategy(DistributionOutput distributionOutput)
        {
            // Returns null, so callers must not expect a build strategy from this type.
            return null;
        }
    }
}
