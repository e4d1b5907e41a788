using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using PartMetadata = System.ComponentModel.Composition.PartMetadataAttribute;


namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Interface for opackage distribution output files.
    /// </summary>
    [PartMetadata("CodeReadiness", CodeReadiness.RC3)]
    [PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
    [ExportDistributionOutputType(Identifier, "opackage", typeof(OPackageDistributionOutputType), null, minimumComponentEditorVersion: 0.5, applicablePackageDependencies: Identifier)]
    public sealed class OPackageDistributionOutputType : DistributionOutputTypeBase
    {
        /// <summary>
        /// The completion handler identifier for this output type.
        /// </summary>
        public new const string Identifier = "DistributionOutputType:OPackage";

        /// <summary>
        /// The export identifier guid as string in POSIX format.
        /// </summary>
        public new const string ExportIdentifierGuid = "{FB5A459F-BAF9-4DB2-B112-D57D4CD2496F}";

        /// <inheritdoc />
        public override IDistributionOutputStrategy CreateOutputStrategy()
        {
            // This type supplies no output strategy; callers receive null and must handle that.
            return null;
        }
    }
}
