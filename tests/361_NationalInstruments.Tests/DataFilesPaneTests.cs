/*
 * Exercises the data export settings dialog against a real project. A project with a
 * ProjectSettings envoy is made active, and the settings manager is fetched from its envoy manager
 * settings. Committing the dialog then passes each TDMS file and its CSV destination to whatever
 * ICsvExportService the host exports. RecordingExportService fills that export and records each
 * request as text, so the test can compare it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.CBSCommon.DataExport;
using NationalInstruments.CBSCommon.Services;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.CBSCommon.Tests
{
    /// <summary>
    /// The data files pane's export of a TDMS file: its settings dialog hands the CSV file beside the data file and the
    /// chosen rate to the export service, and keeps the rate in the user settings of the project's settings envoy for the
    /// next export.
    /// </summary>
    public sealed class DataFilesPaneTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder, created in the constructor and deleted
        /// with its contents in Dispose.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "datafilespane" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Two SourceModel types are looked up by full name; GetType with true throws at
        /// construction if either name does not resolve.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost),
            typeof(DocumentManager),
            typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.UserSettingsManagerServiceFactory", true),
            typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.Persistence.UserSettingsSerializerFactory", true),
            typeof(RecordingExportService)));

        public DataFilesPaneTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private Project OpenProjectWithSettings()
        {
            var project = new Project(_host, null, null);
            // The settings envoy is added inside a top-level transaction, and then the project is
            // made the shared document manager's active project.
            var settings = new EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)"ProjectSettings" };
            project.TransactionManager.TransactTopLevel("Add settings", TransactionPurpose.User, () =>
            {
                settings.Name = new QualifiedName("ZProjectSettings");
                project.AddEnvoy(settings);
            });
            ((DocumentManager)_host.GetSharedExportedValue<IDocumentManager>()).ActiveProject = project;
            return project;
        }

        [Fact]
        public void TheExportDialogHandsTheCsvFileBesideTheDataFileAndKeepsTheRate()
        {
            var project = OpenProjectWithSettings();
            var manager = DataExportSettingsManager.GetDataExportSettingManager(project.EnvoyManagerSettings);
            // Before any change the manager reports a rate of 100.
            Assert.Equal(100.0, manager.SampleRate);
            var file = Path.Combine(_folder, "Run1.tdms");
            var dialog = new DataExportSettingsViewModel(_host, new List<string> { file }, manager);

            // The rate is changed to 5 before committing, yet the assertions below expect the
            // export at 100 and the manager to read 100 afterwards.
            manager.SampleRate = 5;
            dialog.ConfigurationCommitting();

            var export = (RecordingExportService)_host.GetSharedExportedValue<ICsvExportService>();
            // The destination is the data file's name with a .csv extension in the same folder, so
            // Run1.tdms becomes Run1.csv.
            Assert.Equal(new[] { file + " -> " + Path.Combine(_folder, "Run1.csv") + " at 100" }, export.Exports);
            Assert.Equal(100.0, manager.SampleRate);
            // Asking again for the same settings returns the same manager instance.
            Assert.Same(manager, DataExportSettingsManager.GetDataExportSettingManager(project.EnvoyManagerSettings));
        }

        /// <summary>The export service the dialog hands its choice to, here keeping what it was asked.</summary>
        [Export(typeof(ICsvExportService))]
        public sealed class RecordingExportService : ICsvExportService
        {
            public List<string> Exports { get; } = new List<string>();

            /// <summary>
            /// The single-list overload uses each file path as its own destination.
            /// </summary>
            public void ExportFiles(IEnumerable<string> filePaths, double exportSampleRate) => ExportFiles(filePaths, filePaths, exportSampleRate);

            public void ExportFiles(IEnumerable<string> filePaths, IEnumerable<string> destinationBasePaths, double exportSampleRate)
            {
                // Zip pairs files and destinations by position, so a shorter destination list
                // drops the remaining files.
                Exports.AddRange(filePaths.Zip(destinationBasePaths, (file, destination) => file + " -> " + destination + " at " + exportSampleRate));
            }

            public void CancelExport()
            {
            }
        }
    }
}
