using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report
{
    /// <summary>
    /// Exports an <see cref="IReportGenerator"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportReportGeneratorAttribute : ExportAttribute, IReportGeneratorMetaData
    {
        /// <summary>
        /// Gets the file extension.
        /// </summary>
        /// <value>
        /// The file extension.
        /// </value>
        public string FileExtension { get; }

        /// <summary>
        /// Gets the name of the document type this report generator supports.
        /// </summary>
        /// <value>
        /// The name of the document type this report generator supports.
        /// </value>
        public string DocumentTypeName { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportReportGeneratorAttribute"/> class.
        /// </summary>
        /// <param name="fileExtension">The file extension.</param>
        /// <param name="documentTypeName">The name of the document type this report generator supports.</param>
        public ExportReportGeneratorAttribute(string fileExtension, string documentTypeName)
            : base(typeof(IReportGenerator))
        {
            // Through MetadataAttribute, these two values become the export's metadata, read via
            // IReportGeneratorMetaData. AllowMultiple is false, so each generator class declares
            // exactly one extension and one document type.
            FileExtension = fileExtension;
            DocumentTypeName = documentTypeName;
        }
    }
}
