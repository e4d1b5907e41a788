using System.Threading.Tasks;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// Makes the report's screen captures of one kind of editor (exported with the editor types it supports,
    /// <see cref="IScreenCaptureGeneratorSupportedEditorType"/>).
    /// </summary>
    public interface IEditorScreenCaptureGenerator
    {
        /// <summary>Makes the executor that captures the root element's differences.</summary>
        ScreenCaptureExecutor CreateScreenCaptureExecutor(Element rootElement, IDefinitionContentInformation definitionContent, ScreenCaptureGenerator generator);

        /// <summary>Captures the whole editor into the file.</summary>
        Task GenerateOverviewScreenCaptureAsync(DocumentEditControl documentEditControl, ScreenCaptureGenerator screenCaptureGenerator, string screenCapturePath);
    }
}
