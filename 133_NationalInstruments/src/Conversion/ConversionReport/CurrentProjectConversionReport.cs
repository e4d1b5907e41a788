using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.ConversionReport;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Conversion.ConversionReport
{
    /// <summary>
    /// This maintains the current project's conversion report, it's loaded as a singleton and thus
    /// will persist over multiple project opens, so must be reinitialized when necessary.
    /// </summary>
    [Export(typeof(CurrentProjectConversionReport))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    sealed class CurrentProjectConversionReport
    {
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        private ConversionReportStorage _reportStorage;
        public ConversionReportStorage ReportStorage
        {
            get { return _reportStorage; }
            // Moves the ReportSaved handler to the new storage and always raises a change, even
            // when set to null.
            private set
            {
                if (_reportStorage != null)
                {
                    _reportStorage.ReportSaved -= OnReportContentChanged;
                }
                _reportStorage = value;
                if (_reportStorage != null)
                {
                    _reportStorage.ReportSaved += OnReportContentChanged;
                }
                OnReportContentChanged(null, null);
            }
        }

        private Project _currentProject;

        public void InitializeWithProject(Project project)
        {
            // Calling again with the same project is allowed; a different project throws until
            // _currentProject is cleared.
            if (_currentProject != null && _currentProject != project)
            {
                throw new InvalidOperationException("Initialization has already happened with a different project.");
            }

            // Idempotent: once storage exists, later calls do nothing.
            if (this.ReportStorage != null)
            {
                return;
            }

            _currentProject = project;
            // we always load, could be to create a new one or to load a serialized existing one
            string storageDirectory = GetConversionReportDirectory(_currentProject);
            // With no report envoy in the project, storage stays null and a later call will try
            // again.
            if (!string.IsNullOrEmpty(storageDirectory))
            {
                this.ReportStorage = ConversionReportStorage.CreateOrLoad(storageDirectory);
            }
        }

        public event EventHandler ReportContentChanged;
        void OnReportContentChanged(object sender, EventArgs args)
        {
            this.ReportContentChanged?.Invoke(this, EventArgs.Empty);
        }

        static string GetConversionReportDirectory(Project project)
        {
            var conversionReportEnvoy = ConversionReportHelper.FindConversionReportEnvoy(project);

            if (conversionReportEnvoy == null)
            {
                return null;
            }

            // conversion report always references the containing directory
            // In any case where the storage path is incorrect we'll assume it's meant to be the directory it's in
            string reportDirectory = ((ConversionReportDefinition)conversionReportEnvoy.ReferenceDefinition).StoragePath;
            // A stored path that names the report file itself is turned into its directory;
            // anything else is taken as the directory.
            if (!ConversionReportHelper.IsReportFile(reportDirectory))
            {
                return reportDirectory;
            }

            return LongPath.GetDirectoryName(reportDirectory);
        }
    }
}
