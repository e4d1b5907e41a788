/*
 * Completion dialog for a standalone VI conversion. It binds to itself, builds its body text from
 * the imported and converted names, and keeps two checkbox choices in user preferences. OK shows
 * the conversion report window and opens the converted document as chosen, then closes. The
 * document is found by resolving the converted qualified name in the default build spec scope of
 * the active project's development system target.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.ConversionReport;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.Conversion.Launcher.View
{
    /// <summary>
    /// The dialog that is shown when a standalone VI has been converted
    /// </summary>
    public partial class StandaloneConversionCompleteDialog : BaseWindow
    {
        readonly LVPath _importedFilePath;
        readonly QualifiedName _convertedFileName;

        public StandaloneConversionCompleteDialog(LVPath importedFilePath, QualifiedName convertedFileName)
        {
            _importedFilePath = importedFilePath;
            _convertedFileName = convertedFileName;
            InitializeComponent();
            // DataContext is the dialog itself, so XAML bindings reach ViewReport, OpenVI,
            // BodyText and OkButtonCommand directly.
            DataContext = this;
            OkButtonCommand = new RelayCommand(OnOkButton);
        }

        public bool ViewReport
        {
            // Read from and written to preferences on every access, keyed by this type and the
            // option name and defaulting to true, so a choice carries over to the next dialog.
            get { return PreferencesHelper.GetPreference(typeof(StandaloneConversionCompleteDialog), "ViewReport", true); }
            set { PreferencesHelper.SetPreference(typeof(StandaloneConversionCompleteDialog), "ViewReport", value); }
        }

        public bool OpenVI
        {
            get { return PreferencesHelper.GetPreference(typeof(StandaloneConversionCompleteDialog), "OpenVI", true); }
            set { PreferencesHelper.SetPreference(typeof(StandaloneConversionCompleteDialog), "OpenVI", value); }
        }

        public string BodyText
        {
            get
            {
                var originalFileName = LVPathHelper.GetFileName(_importedFilePath);
                var convertedFileName = _convertedFileName.ToUserVisibleString();
                // Names are compared without extensions, so "Motor.vi" converted to "Motor.abc"
                // uses the plain body text, while a changed base name picks the name-change text.
                var body = IsSameFileName(originalFileName, convertedFileName) ?
                    ClassicResources.StandaloneFileConversionCompleteDialog_Body :
                    ClassicResources.StandaloneFileConversionCompleteDialog_Body_NameChange;
                // The original name is the first format argument and the converted name is the
                // second, for either template.
                return string.Format(CultureInfo.CurrentCulture, body, originalFileName, convertedFileName);
            }
        }

        private static bool IsSameFileName(string imported, string converted)
        {
            var importedFileName = LongPath.GetFileNameWithoutExtension(imported);
            var convertedFileName = LongPath.GetFileNameWithoutExtension(converted);
            // The comparison is ordinal and case-sensitive, so "Motor" and "motor" count as
            // different names.
            return importedFileName == convertedFileName;
        }

        public ICommand OkButtonCommand { get; }

        void OnOkButton(object parameter)
        {
            // The report window is shown before the document opens, and the dialog closes whether
            // or not either option is set.
            if (ViewReport)
                ConversionReportToolWindowHelper.ShowConversionReportWindow(this.GetHost());
            if (OpenVI)
                OpenConvertedDocument();
            Close();
        }

        private void OpenConvertedDocument()
        {
            var documentManager = this.GetHost().GetSharedExportedValue<IDocumentManager>();
            var envoyForConvertedFile = GetEnvoyForConvertedFile(documentManager);
            // If the name does not resolve, nothing opens and no error is shown.
            if (envoyForConvertedFile != null)
            {
                var newDocument = documentManager.BindDocument(envoyForConvertedFile);
                documentManager.EditDocument(newDocument, true);
            }
        }

        private Envoy GetEnvoyForConvertedFile(IDocumentManager documentManager)
        {
            var defaultBuildSpecScope = DevSystemUtilities
                .FindDevSystemTarget(documentManager.ActiveProject)
                .GetDefaultBuildSpecScope();
            return defaultBuildSpecScope
                .Scope
                .Resolve(_convertedFileName)
                .FirstOrDefault();
        }
    }
}
