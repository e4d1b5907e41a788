using System;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Uncompressed file structure suitable for MAX Component or vipm.io Component distribution.
    /// </summary>
    [PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
    [PartMetadata("LicenseIdentifier", new[] { "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}" })]
    [ExportDistributionOutputType(Identifier, "directory", typeof(DirectoryDistributionOutputType), null, 0.1, new []{ "DistributionOutputType:Directory" })]
    public sealed class DirectoryDistributionOutputType : NationalInstruments.MocCommon.Distributions.SourceModel.DistributionOutputType
    {
        /// <summary>
        /// Identifier of this export source service.
        /// </summary>
        public const string Identifier = "DistributionOutputType:Directory";

        /// <summary>
        /// The Guid associated with this exported object.
        /// </summary>
        public const string ExportIdentifierGuid = "{2F0323A6-F06C-453A-B351-E358BE8811E1}";

        /// <summary>
        /// Gets a new instance of this distribution output type's IDistributionOutputStrategy.
        /// </summary>
        public override NationalInstruments.MocCommon.Distributions.DistributionBuild.IDistributionOutputStrategy CreateOutputStrategy(DistributionOutput distributionOutput)
        {
            // Each call returns a new strategy, so no strategy state carries over from one
            // distribution build to the next. The exported Identifier constant must stay equal to
            // the identifier given in the export attribute, or lookups by identifier will not find
            // this type.
            return new DirectoryDistributionOutputStrategy();
        }
    }
}
