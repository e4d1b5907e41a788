/*
 * Tests CviProjectUpdater against mocked EnvDTE projects whose Globals hold a single value in
 * _lastUpdate, whatever variable name is used. VariableExists is true exactly when _lastUpdate is
 * set, and the indexer reads and writes that field, so a test can preset or inspect the stored
 * update time directly. ProjectWith builds a project with one item listing the given files, and
 * Touch creates empty files with a chosen write time. Placing a UIR file before or after the
 * stored time decides whether a refresh is attempted.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using EnvDTE;
using Moq;
using NationalInstruments.VSDesigner.Cvi;
using NationalInstruments.VSDesigner.ErrorHandling;
using Xunit;

namespace NationalInstruments.VSDesigner.Tests
{
    public class CviProjectUpdaterTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
        private readonly Mock<Globals> _globals = new Mock<Globals>();
        private string _lastUpdate;

        public CviProjectUpdaterTests()
        {
            Directory.CreateDirectory(_dir);
            _globals.Setup(g => g.get_VariableExists(It.IsAny<string>())).Returns(() => _lastUpdate != null);
            _globals.Setup(g => g[It.IsAny<string>()]).Returns(() => _lastUpdate);
            // The stored value is cast to string; the timestamp test later parses it back with
            // DateTime.Parse.
            _globals.SetupSet(g => g[It.IsAny<string>()] = It.IsAny<object>()).Callback<string, object>((name, value) => _lastUpdate = (string)value);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        // A project whose one item holds the given files.
        private Project ProjectWith(params string[] files)
        {
            var noItems = new Mock<ProjectItems>();
            // The item has no sub-items, so any walk below it finds nothing more.
            noItems.Setup(i => i.GetEnumerator()).Returns(() => new object[0].GetEnumerator());
            var item = new Mock<ProjectItem>();
            item.Setup(i => i.FileCount).Returns((short)files.Length);
            // File names are 1-based: index n returns files[n - 1], matching FileCount =
            // files.Length.
            item.Setup(i => i.get_FileNames(It.IsAny<short>())).Returns<short>(n => files[n - 1]);
            item.Setup(i => i.ProjectItems).Returns(noItems.Object);
            var items = new Mock<ProjectItems>();
            items.Setup(i => i.GetEnumerator()).Returns(() => new[] { item.Object }.GetEnumerator());
            var project = new Mock<Project>();
            project.Setup(p => p.ProjectItems).Returns(items.Object);
            project.Setup(p => p.Globals).Returns(_globals.Object);
            // The project file sits in _dir, the folder checked at the end of the first test for
            // an unwritten callback table.
            project.Setup(p => p.FullName).Returns(Path.Combine(_dir, "app.vcproj"));
            return project.Object;
        }

        private string Touch(string name, DateTime written)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, "");
            // Writing the file sets its time to now, so the chosen time has to be applied
            // afterwards.
            File.SetLastWriteTime(path, written);
            return path;
        }

        [Fact]
        public void TheCallbackTableIsRefreshedOnlyWhenAUirFileIsNewerThanTheLastUpdate()
        {
            // No UIR file: nothing to do.
            CviProjectUpdater.HandleCallbackTable(ProjectWith(Touch("main.c", DateTime.Now)));
            Assert.Null(_lastUpdate);

            // Up to date: the UIR file is older than the last update (an update would read it and fail here).
            string uir = Touch("panel.uir", DateTime.Now.AddHours(-2));
            // Stored in current-culture format: an update an hour ago, with the UIR file two hours
            // old, counts as up to date, so no exception is raised.
            _lastUpdate = DateTime.Now.AddHours(-1).ToString(CultureInfo.CurrentCulture);
            CviProjectUpdater.HandleCallbackTable(ProjectWith(uir));

            // Stale: refreshing reads the UIR file, which takes the CVI run-time engine, not installed here.
            File.SetLastWriteTime(uir, DateTime.Now);
            Assert.Throws<MStudioException>(() => CviProjectUpdater.HandleCallbackTable(ProjectWith(uir)));

            // Never refreshed: the same.
            _lastUpdate = null;
            Assert.Throws<MStudioException>(() => CviProjectUpdater.HandleCallbackTable(ProjectWith(uir)));
            // A failed refresh leaves no callback table file behind.
            Assert.False(File.Exists(Path.Combine(_dir, CviUiResource.UirCallbackFile)));
        }

        [Fact]
        public void TheUpdateTimeIsKeptWithTheProject()
        {
            Project project = ProjectWith();

            CviProjectUpdater.UpdateCallbackTimestamp(project);

            // The stored time is parsed back in the current culture and must fall within the last
            // minute.
            Assert.InRange(DateTime.Parse(_lastUpdate), DateTime.Now.AddMinutes(-1), DateTime.Now);
            // The variable is marked to persist, and the project is flagged Saved afterwards.
            _globals.Verify(g => g.set_VariablePersists(It.IsAny<string>(), true));
            Mock.Get(project).VerifySet(p => p.Saved = true);
        }
    }
}
