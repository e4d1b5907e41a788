using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The DistributionOutputType export for building a directory.
    /// </summary>
    [ExportDistributionOutputType(Identifier, "directory",
        typeof(DirectoryDistributionOutputType),
        null, 0.1,
        new[] { Identifier })]
    [PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
    [PartMetadata("LicenseIdentifier", new[] { "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}" })]
    public sealed class DirectoryDistributionOutputType : DistributionOutputTypeBase
    {
        /// <summary>
        /// The identifier for this output strategy.
        /// </summary>
        public const string Identifier = "DistributionOutputType:Directory";

        /// <summary>
        /// Export id.
        /// </summary>
        public const string ExportIdentifierGuid = "{2F0323A6-F06C-453A-B351-E358BE8811E1}";

        /// <inheritdoc />
        public override IDistributionOutputStrategy CreateOutputStrategy()
        {
            // Each call returns a new strategy instance, so no output state is shared between
            // builds.
            return new DirectoryDistributionOutputStrategy();
        }
    }
}
