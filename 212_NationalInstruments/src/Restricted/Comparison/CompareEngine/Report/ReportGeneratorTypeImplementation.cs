using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report
{
    /// <inheritdoc/>
    public class ReportGeneratorTypeImplementation : MetadataViewBase, IReportGeneratorMetaData
    {
        /// <inheritdoc/>
        public ReportGeneratorTypeImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <inheritdoc/>
        public string FileExtension { get; private set; }

        /// <inheritdoc/>
        public string DocumentTypeName { get; private set; }
    }
}
