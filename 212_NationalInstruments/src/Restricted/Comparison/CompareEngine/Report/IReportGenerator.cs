using System.Threading.Tasks;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report
{
    /// <summary>
    /// Writes the report of a comparison into a file (exported with <see cref="ExportReportGeneratorAttribute"/>).
    /// </summary>
    public interface IReportGenerator
    {
        /// <summary>Writes the report of the compare document.</summary>
        Task GenerateReportAsync(CompareDocument compareDocument, IStorageManager storageManager);
    }
}
