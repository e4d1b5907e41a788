/*
 * Writes the compare engine's trace events through one shared instance, Log. Public [NonEvent]
 * methods take the engine's objects and check IsEnabled() first. They reduce each object to a
 * string (a storage path, the document's ToString text, or a type name, with null becoming an
 * empty string) and pass two strings to a private event method. Each private method carries an
 * event id and level and hands the same id to WriteEvent. Document, result and report events are
 * Informational, while the per-editor capture events are Verbose.
 */
using System.Diagnostics.Tracing;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// The trace events of the compare engine: comparisons started and reports generated.
    /// </summary>
    [EventSource(Name = "NationalInstruments-CompareEngine")]
    public sealed class CompareEngineEventSource : EventSourceBase
    {
        /// <summary>The event source.</summary>
        public static readonly CompareEngineEventSource Log = new CompareEngineEventSource();

        /// <summary>
        /// The constructor is private, so every caller shares the single Log instance.
        /// </summary>
        private CompareEngineEventSource()
        {
        }

        /// <summary>Traces a new compare document for two files.</summary>
        [NonEvent]
        public void CreateNewCompareDocument(ICompareFile sourceFile, ICompareFile targetFile)
        {
            // Checking IsEnabled first skips the path lookups and string work when no listener is
            // attached.
            if (IsEnabled())
            {
                // A null sourceFile or targetFile, or a null StoragePath, gives an empty string,
                // so every event always carries two strings.
                CompareDocumentCreated(sourceFile?.StoragePath ?? string.Empty, targetFile?.StoragePath ?? string.Empty);
            }
        }

        /// <summary>Traces the comparison of two files' definitions.</summary>
        [NonEvent]
        public void CompareDefinitionCreateCompareResult(ICompareFile sourceFile, ICompareFile targetFile)
        {
            if (IsEnabled())
            {
                CompareResultCreated(sourceFile?.StoragePath ?? string.Empty, targetFile?.StoragePath ?? string.Empty);
            }
        }

        /// <summary>Traces the start of a report.</summary>
        [NonEvent]
        public void ReportGenerationStarted(CompareDocument document, IReportGenerator reportGenerator)
        {
            if (IsEnabled())
            {
                // The document's ToString text stands for the document, and only the report
                // generator's short type name is recorded.
                ReportStarted(document?.ToString() ?? string.Empty, reportGenerator?.GetType().Name ?? string.Empty);
            }
        }

        /// <summary>Traces the end of a report.</summary>
        [NonEvent]
        public void ReportGenerationCompleted(CompareDocument document, IReportGenerator reportGenerator)
        {
            if (IsEnabled())
            {
                ReportCompleted(document?.ToString() ?? string.Empty, reportGenerator?.GetType().Name ?? string.Empty);
            }
        }

        /// <summary>Traces the start of an editor's screen capture.</summary>
        [NonEvent]
        public void ReportCaptureSubEditorStarted(DocumentEditControl subEditor, string path)
        {
            if (IsEnabled())
            {
                CaptureStarted(subEditor?.GetType().Name ?? string.Empty, path ?? string.Empty);
            }
        }

        /// <summary>Traces the end of an editor's screen capture.</summary>
        [NonEvent]
        public void ReportCaptureSubEditorCompleted(DocumentEditControl subEditor, string path)
        {
            if (IsEnabled())
            {
                CaptureCompleted(subEditor?.GetType().Name ?? string.Empty, path ?? string.Empty);
            }
        }

        /// <summary>
        /// The id in the Event attribute and the id passed to WriteEvent must be the same number;
        /// changing one without the other makes the event's declared id and its written data
        /// disagree.
        /// </summary>
        [Event(1, Level = EventLevel.Informational)]
        private void CompareDocumentCreated(string sourcePath, string targetPath) => WriteEvent(1, sourcePath, targetPath);

        [Event(2, Level = EventLevel.Informational)]
        private void CompareResultCreated(string sourcePath, string targetPath) => WriteEvent(2, sourcePath, targetPath);

        [Event(3, Level = EventLevel.Informational)]
        private void ReportStarted(string document, string reportGenerator) => WriteEvent(3, document, reportGenerator);

        [Event(4, Level = EventLevel.Informational)]
        private void ReportCompleted(string document, string reportGenerator) => WriteEvent(4, document, reportGenerator);

        /// <summary>
        /// Capture events are Verbose, so a listener at Informational level sees documents, results
        /// and reports but not each editor capture.
        /// </summary>
        [Event(5, Level = EventLevel.Verbose)]
        private void CaptureStarted(string editor, string path) => WriteEvent(5, editor, path);

        [Event(6, Level = EventLevel.Verbose)]
        private void CaptureCompleted(string editor, string path) => WriteEvent(6, editor, path);
    }
}
