namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report
{
    /// <summary>
    /// The metadata of an <see cref="IReportGenerator"/> export: the report file's extension and type name.
    /// </summary>
    public interface IReportGeneratorMetaData
    {
        /// <summary>The report file's extension.</summary>
        string FileExtension { get; }

        /// <summary>The report file type's name.</summary>
        string DocumentTypeName { get; }
    }
}
