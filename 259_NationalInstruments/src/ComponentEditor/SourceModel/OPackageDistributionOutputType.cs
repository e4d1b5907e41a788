/*
 * Registers an opackage distribution output type through its export attribute, giving it a fixed
 * identifier string and an export GUID in its part metadata. Beyond those constants it defines
 * only the strategy factory, which builds nothing.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Distribution output as a OPackage
    /// </summary>
    [ExportDistributionOutputType(Identifier, @"opackage", typeof(OPackageDistributionOutputType), null, 0.5, new []{Identifier})]
    [PartMetadata(@"CodeReadiness", CodeReadiness.Maintenance)]
    [PartMetadata(@"ExportIdentifier", ExportIdentifierGuid)]
    public sealed class OPackageDistributionOutputType : DistributionOutputTypeBase
    {
        /// <summary>
        /// The identifier for OPackage Output
        /// </summary>
        public const string Identifier = @"DistributionOutputType:OPackage";

        /// <summary>
        /// The export identifier.
        /// </summary>
        public const string ExportIdentifierGuid = @"{FB5A459F-BAF9-4DB2-B112-D57D4CD2496F}";

        /// <inheritdoc />
        public override IDistributionOutputStrategy CreateOutputStrategy()
        {
            // Callers asking this type for an output strategy always get null, whereas the
            // installer output type creates a new strategy object on each call.
            return null;
        }

    }
}
