/*
 * Checks that the document manager, given a freshly created unnamed project as its active project
 * file, reports a save-as as not done when no window is there to name the project. Each test
 * instance gets its own temporary directory and composition host: the constructor creates them and
 * Dispose removes them.
 */
using System;
using System.IO;
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Shell.Tests
{
    // The document manager's saving of the project.
    public sealed class DocumentManagerSaveTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "shelldocs" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public DocumentManagerSaveTests()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
        }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void SavingAnUnnamedProjectWithNoWindowToNameItReportsItUnsaved()
        {
            var manager = new DocumentManager();
            // ActiveProjectFile is set through reflection rather than by direct assignment. Its
            // value is a new project built on this test's host.
            typeof(DocumentManager).GetProperty("ActiveProjectFile").SetValue(manager, Project.CreateNewProject(_host, null));
            bool? saved = null;
            // The callback stores its first argument. If the callback never runs, saved stays null
            // and Assert.False fails, so the test also shows that the callback is invoked.
            manager.SaveUnsavedProjectAs((done, error) => saved = done);
            Assert.False(saved);
        }
    }
}
