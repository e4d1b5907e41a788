/*
 * Builds, on first request, a second composition host for previewing test panels and opens a
 * private copy of a support project in it. CreateTestPanelHostAsync runs three steps in order: it
 * creates the filtered host, copies the project folder to a new temporary directory, then opens
 * that copy as a UI activity. Later calls reuse the stored host. Dispose asks the project to
 * close, and that close callback disposes the project's envoy manager and deletes the temporary
 * directory; Dispose then disposes and clears the host.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System.ComponentModel;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    [Export(typeof(TestPanelHostProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class TestPanelHostProvider : INotifyPropertyChanged, IDisposable
    {
        public TestPanelHostProvider()
        {
        }
        [Import]
        public ICompositionHost Host { get; set; }

        private ICompositionHost _testPanelHost;
        private string _projectFile;
        private string _newTempDir;

        public async Task<ICompositionHost> CreateTestPanelHostAsync()
        {
            // The host field is set in the first step, so once creation has started a later call
            // returns the stored host directly.
            if (_testPanelHost == null)
            {
                InitializeTestPanelHost();
                // The copy has to exist before the open step, because OpenPreviewProject reads
                // _projectFile, and this method sets that field.
                CopyTestPanelPreviewProjectToTempDirectory();
                await Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync("Open test panel preview project", async () => await OpenPreviewProject());
            }
            return _testPanelHost;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void Dispose()
        {
            if (_testPanelHost == null)
            {
                return;
            }
            IDocumentManager documentManagerService = _testPanelHost.GetSharedExportedValue<IDocumentManager>();
            // The callback ignores its success flag, so the envoy manager is disposed and the
            // temporary folder deleted whatever the close reports.
            documentManagerService.CloseProject(false, success =>
            {
                ((SourceModel.Envoys.EnvoyManager) documentManagerService.ActiveProject).Dispose();
                LongPathDirectory.Delete(_newTempDir, true);
            });
            if (_testPanelHost != null)
            {
                // Clearing the field lets a later CreateTestPanelHostAsync build a new host and a
                // new project copy.
                _testPanelHost.Dispose ();
                _testPanelHost = null;
            }
        }

        #region Member Methods

        private void InitializeTestPanelHost()
        {
            var filter = new TestPanelCompositionFilter();
            // The TestPanelCompositionFilter limits the new host to the exports it requires, while
            // the component directories come from the parent host.
            _testPanelHost = CompositionHost.InitializeNewHost(filter, Host.ComponentDirectories);
            IApplicationFeatureSet hostFeatures = Host.GetSharedExportedValue<IApplicationFeatureSet>().Clone();
            ShellApplication.SetupHost(_testPanelHost, hostFeatures);
        }

        private void CopyTestPanelPreviewProjectToTempDirectory()
        {
            var previewProject = LongPath.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Providers", "TPSupport", "TestPanelSupport.lvproject");
            // A random file name with its extension removed, plus "TPSupport", gives a fresh
            // folder name under the temp path for each host this provider creates.
            _newTempDir = LongPath.Combine (LongPath.GetTempPath (), LongPath.GetFileNameWithoutExtension (LongPath.GetRandomFileName ()) + "TPSupport");
            _projectFile = LongPath.Combine(_newTempDir, LongPath.GetFileName(previewProject));
            
            FileUtilities.DirectoryCopy (LongPath.GetDirectoryName (previewProject), _newTempDir, true);

            // Clearing the read-only flag on every copied file, subfolders included, lets the
            // files be changed and lets the recursive delete in Dispose remove them.
            foreach (string file in LongPathDirectory.GetFiles(_newTempDir, "*.*", System.IO.SearchOption.AllDirectories))
            {
                LongPathFile.SetReadOnly (file, false);
            }
        }

        private async Task OpenPreviewProject()
        {
            var openOptions = new OpenProjectOptions {ProjectStorageName = _projectFile, AddToRecentProjects = false};
            // The storage type is taken from the parent host's exports by unique id; if no export
            // matches, FirstOrDefault returns null and reading Value throws.
            var envoy = await _testPanelHost.GetSharedExportedValue<IDocumentManager>().OpenProjectAsync(false, 
                Host.GetExports<IStorageType, IStorageTypeInfo>().FirstOrDefault(lazy => lazy.Metadata.UniqueId == "{D0DB184B-DE37-4616-8C10-8FCB5D0F5665}").Value, openOptions);
            envoy.DisableEagerCompile();
        }

        #endregion 
    }
}
