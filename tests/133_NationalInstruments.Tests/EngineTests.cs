using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    public class EngineTests
    {
        // The tool's run below its window: the conversion background task's host (the feature set's components: the
        // assemblies beside the program), the runner made from the command line's files, its manager's load. The
        // engine takes Windows paths only (a "/" is a name's character), so the older project is named by a path
        // without a root, which the engine reads beside the current directory.
        [Fact]
        public void OlderProjectLoadsIntoAPackageForTheNewerProject()
        {
            var dir = Path.Combine(Path.GetTempPath(), "conv133", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Old.lvproj"),
                "<?xml version='1.0'?><Project Type=\"Project\" LVVersion=\"18008000\"><Item Name=\"My Computer\" Type=\"My Computer\">" +
                "<Item Name=\"Missing.vi\" Type=\"VI\" URL=\"../Missing.vi\"/></Item></Project>");
            Environment.CurrentDirectory = dir;
            var featureSet = new ConversionApplicationFeatureSet();
            var host = CompositionHost.InitializeNewHost(featureSet, new[] { new ComponentLocation(AppDomain.CurrentDomain.BaseDirectory) });
            ShellApplication.SetupHost(host, featureSet);
            host.GetSharedExportedValue<ConvertSettings>().UserSpecifiedRawOutputDirectory = new AbsolutePath(Path.Combine(dir, "out"));
            var path = new InMemoryFilePath("Old.lvproj");
            var runner = ConversionHelper.CreateConversionRunner(Log.Global, new List<LVPath> { path }, new List<LVPath>(), null, host, false);
            var manager = runner.ProjectConversionManager;
            manager.InitializeMainThreadDependencies(host);
            manager.LoadAsync(host).GetAwaiter().GetResult();

            Assert.True(host.GetSharedExportedValue<ClassicFileManager>().TryFindFile(path, out var project));
            Assert.Equal(LoadResult.Success, project.LoadResult);
            var package = Assert.Single(manager.AllConversionPackages);
            Assert.Equal("Old", package.ProjectName);
            Assert.EndsWith(Path.Combine("out", "Shared", "Old.lvproject"), Assert.Single(package.AllEntries).NextGenFilePath.ToString());
        }
    }
}
