/*
 * Runs a standalone VI import into a project. The constructor builds a conversion manager with its
 * main-thread dependencies initialized, plus a progress dialog. RunAsync shows that dialog,
 * follows conversion phases through the shared entry manager's event, times and logs the import,
 * then closes the dialog. A converted result finalizes its report and shows the completion dialog.
 * A failure shows the first message in an error box with a help link, unless the message is a
 * missing or wrong password.
 */
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Resources;
using NationalInstruments.Restricted.Conversion.Launcher.View;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Launcher.View
{
    /// <summary>
    /// Converter runner for converting a standalone labview file.
    /// </summary>
    internal class ImportStandaloneVIConversionRunner
    {
        /// <summary>
        /// Relative path joined to the product base URL to form the help link in the error dialog.
        /// </summary>
        const string StandaloneConversionTopicPath = "lv-vi-to-nxg/";

        readonly StandaloneFileConversionManager _conversionManager;
        readonly ImportStandaloneVIProgressDialog _progressDialog;
        readonly ICompositionHost _host;

        /// <summary>
        /// Uri resolution replaces the base's last path segment unless the base ends in a slash, so
        /// the base URL's form decides the final link.
        /// </summary>
        static readonly Uri _moreInfoUri = new Uri(ConversionWizardHelpers.GetBaseProductUrl(), StandaloneConversionTopicPath);

        public ImportStandaloneVIConversionRunner(Project project, LVPath pathToImport)
        {
            _host = project.Host;
            // CreateConversionManager reads _host, so the host must be assigned before this line.
            _conversionManager = CreateConversionManager(project, pathToImport);
            _progressDialog = new ImportStandaloneVIProgressDialog();
        }

        public async Task RunAsync()
        {
            // The progress dialog is shown first, so later phase changes have a dialog to update.
            await ShowProgressDialogAsync();

            var entryManager = _host.GetSharedExportedValue<ConversionEntryManager>();

            // Subscribed only for the duration of the import and removed afterward, since the
            // entry manager is shared.
            entryManager.ConversionEntryPhaseChanged += OnConversionEntryPhaseChanged;

            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var result = await _conversionManager.ImportStandaloneFileAsync();
            timer.Stop();
            ConversionImportUsageEvent.LogStandaloneVI(result, timer.ElapsedMilliseconds);
            entryManager.ConversionEntryPhaseChanged -= OnConversionEntryPhaseChanged;

            _progressDialog.Close();

            if ((result.Converted))
            {
                // The report is finalized before the completion dialog opens, because that
                // dialog's View Report option shows it.
                UpdateReport(result);
                var dialog = new StandaloneConversionCompleteDialog(_conversionManager.PathToImport, result.ConvertedFileQualifiedName);
                var documentEditSite = DocumentEditSite.GuessEditSite(_host);
                dialog.ShowModal(documentEditSite.RootVisual);
            }
            else
            {
                // A failed result must carry at least one message, since First throws on an empty
                // sequence.
                var conversionMessage = result.Messages.First();

                // A missing or incorrect password produces no error box; any other failure shows
                // the first message's text.
                if (!conversionMessage.MessageId.Equals("FilePasswordMissingOrIncorrect"))
                    ShowImportErrorDialog(conversionMessage.Text);
            }
        }

        /// <summary>
        /// Updates the report for standalone conversion
        /// </summary>
        /// <param name="result"></param>
        void UpdateReport(StandaloneFileConversionResult result)
        {
            _host.GetSharedExportedValue<GenerateOutput>().FinalizeReports(result.ConversionEntry.ToEnumerable());
        }

        async Task ShowProgressDialogAsync()
        {
            var documentEditSite = DocumentEditSite.GuessEditSite(_host);

            // Each poll waits 100 ms and then reports whether the progress dialog is still
            // visible.
            var pollingActivity = new BasicAsyncFuncActivity(
                ActivityResourceAffinities.None,
                AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority,
                "Show conversion progress dialog",
                () => true,
                async cancellationToken =>
                {
                    await Task.Delay(100);
                    return _progressDialog.IsVisible;
                });
            await documentEditSite.ShowBusyDialogAsync(_progressDialog, pollingActivity);
        }

        void OnConversionEntryPhaseChanged(object sender, ConversionEntryEventArgs args)
        {
            // The phase enum's numeric value is used directly as the progress step, so phase order
            // must match the dialog's steps.
            _progressDialog.Step = (int)(args.Entry.Phase);
        }

        /// <summary>
        /// Show the conversion error dialog
        /// </summary>
        /// <param name="conversionError"></param>
        static void ShowImportErrorDialog(string conversionError)
        {
            var messageBoxShowOptions = new MessageBoxShowOptions
            {
                Caption = ClassicResources.ImportStandaloneVIErrorDialog_Title,
                HyperlinkButtonText = ClassicResources.ImportStandaloneVIErrorDialog_MoreInfoLinkText,
                Hyperlink = _moreInfoUri,
                MessageBoxText = conversionError,
                Button = NationalInstruments.Core.NIMessageBoxButton.OK,
            };
            var nationalInstrumentsMessageBoxWindow = new NIMessageBoxWindow(null, messageBoxShowOptions, System.Windows.MessageBoxResult.OK);
            nationalInstrumentsMessageBoxWindow.ShowModal();
        }

        /// <summary>
        /// Create Conversion Manager
        /// </summary>
        StandaloneFileConversionManager CreateConversionManager(Project project, LVPath pathToImport)
        {
            var conversionManager = StandaloneFileConversionManager.CreateConversionManager(_host, project, pathToImport);
            // Main-thread dependencies are initialized in the constructor, before RunAsync starts
            // any awaited work.
            conversionManager.InitializeMainThreadDependencies(_host);
            return conversionManager;
        }
    }
}
