/*
 * Supplies the settings for the hardware report's CSV save dialog by overriding the base
 * file-prompt helper's properties: the filter description, the dialog title, the suggested file
 * name and the key under which the last chosen folder is stored. The title and the default name
 * come from the view selection given at construction: Design uses the design-view strings, and
 * every other value uses the live-view ones.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Globalization;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class HardwareReportFilePromptHelper : CreateFilePromptHelper
    {
        /// <summary>
        /// The last save folder is stored under this key, so renaming it would stop an earlier
        /// saved folder from being found.
        /// </summary>
        private const string HardwareReportLastSaveDirectorySetting = "HardwareReportLastSaveDirectory";

        private readonly SystemDesignerViewSelection _viewSelection;

        public HardwareReportFilePromptHelper(Project project, SystemDesignerViewSelection viewSelection)
            : base(project)
        {
            _viewSelection = viewSelection;
        }

        protected override string FileNameFilterDescription
        {
            get
            {
                return CsvConstants.FileNameFilterDescription;
            }
        }

        protected override string DialogTitle
        {
            get
            {
                // Any selection other than Design gets the live view title.
                return _viewSelection == SystemDesignerViewSelection.Design ?
                    LocalizedStrings.HardwareReport_DesignViewFilePickerTitle :
                    LocalizedStrings.HardwareReport_LiveViewFilePickerTitle;
            }
        }

        protected override string DefaultFileName
        {
            get
            {
                string projectNameWithoutExtension = LongPath.GetFileNameWithoutExtension(Project.ProjectFileName);
                string defaultFileName = _viewSelection == SystemDesignerViewSelection.Design ?
                    LocalizedStrings.HardwareReport_DefaultDesignViewReportNameFormat :
                    LocalizedStrings.HardwareReport_DefaultLiveViewReportNameFormat;

                // The project name fills the localized format, for example "Rig" from Rig.lvproj.
                // The CSV extension is then applied to the result.
                defaultFileName = string.Format(CultureInfo.CurrentCulture, defaultFileName, projectNameWithoutExtension);
                defaultFileName = LongPath.ChangeExtension(defaultFileName, CsvConstants.DefaultFileExtension);

                return defaultFileName;
            }
        }

        protected override string LastSaveDirectoryPersistenceKey
        {
            get
            {
                return HardwareReportLastSaveDirectorySetting;
            }
        }
    }
}
