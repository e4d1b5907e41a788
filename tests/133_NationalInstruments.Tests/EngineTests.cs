using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    // The tool's host below its window (the conversion background task's): the feature set's components, the
    // assemblies beside the program.
    public sealed class ToolHost
    {
        public ICompositionHost Host { get; }

        public ToolHost()
        {
            var featureSet = new ConversionApplicationFeatureSet();
            Host = CompositionHost.InitializeNewHost(featureSet, new[] { new ComponentLocation(AppDomain.CurrentDomain.BaseDirectory) });
            ShellApplication.SetupHost(Host, featureSet);
        }
    }

    public class EngineTests : IClassFixture<ToolHost>
    {
        private readonly ICompositionHost _host;

        public EngineTests(ToolHost toolHost)
        {
            _host = toolHost.Host;
        }

        // The runner made from the command line's files, its manager's load. The engine takes Windows paths only (a
        // "/" is a name's character), so the older project is named by a path without a root, which the engine reads
        // beside the current directory.
        [Fact]
        public void OlderProjectLoadsIntoAPackageForTheNewerProject()
        {
            var dir = Path.Combine(Path.GetTempPath(), "conv133", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Old.lvproj"),
                "<?xml version='1.0'?><Project Type=\"Project\" LVVersion=\"18008000\"><Item Name=\"My Computer\" Type=\"My Computer\">" +
                "<Item Name=\"Missing.vi\" Type=\"VI\" URL=\"../Missing.vi\"/></Item></Project>");
            Environment.CurrentDirectory = dir;
            _host.GetSharedExportedValue<ConvertSettings>().UserSpecifiedRawOutputDirectory = new AbsolutePath(Path.Combine(dir, "out"));
            var path = new InMemoryFilePath("Old.lvproj");
            var runner = ConversionHelper.CreateConversionRunner(Log.Global, new List<LVPath> { path }, new List<LVPath>(), null, _host, false);
            var manager = runner.ProjectConversionManager;
            manager.InitializeMainThreadDependencies(_host);
            manager.LoadAsync(_host).GetAwaiter().GetResult();

            Assert.True(_host.GetSharedExportedValue<ClassicFileManager>().TryFindFile(path, out var project));
            Assert.Equal(LoadResult.Success, project.LoadResult);
            var package = Assert.Single(manager.AllConversionPackages);
            Assert.Equal("Old", package.ProjectName);
            Assert.EndsWith(Path.Combine("out", "Shared", "Old.lvproject"), Assert.Single(package.AllEntries).NextGenFilePath.ToString());
        }

        // A VI's resource file made by hand (big-endian, as the engine reads it) holding only its save record: the load
        // reads the record first and reports a priority the newer VIs don't have, then fails on the missing types.
        [Fact]
        public void SaveRecordWithHighPriorityIsReportedOnLoad()
        {
            var record = new byte[112];
            new byte[] { 0x18, 0x00, 0x80, 0x00 }.CopyTo(record, 0);
            record[33] = (byte)NationalInstruments.Restricted.Conversion.Classic.VI.VirtualInstrumentPriority.HighPriority;
            record[35] = (byte)NationalInstruments.Restricted.Conversion.Classic.VI.VIType.Standard;
            var vi = _host.GetSharedExportedValue<ClassicVIType>().CreateFile(_host, new InMemoryFilePath("High.vi"));

            var result = vi.LoadFromStreamAsync(new MemoryStream(ResourceFile(0x4C565352, record))).GetAwaiter().GetResult();

            Assert.Equal(LoadResult.ParseFailure, result);
            Assert.Contains(vi.ErrorLog.Messages, m => m.ToString().Contains("VIPriorityNotSupported"));
        }

        // A library locked with a password (the hash of one no one gave): the load refuses the run's passwords and
        // reports it password-protected, so it is not converted; an automatic run doesn't prompt.
        [Fact]
        public void LockedLibraryIsReportedPasswordProtected()
        {
            ((NationalInstruments.Restricted.Conversion.Classic.Runner.InteractivePasswordPrompter)_host.GetSharedExportedValue<NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordPrompt>()).PromptForPasswords = false;
            _host.GetSharedExportedValue<NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordStore>().AddPassword("*", "guess");
            var path = new InMemoryFilePath("Locked.lvlib");
            var library = FileHelper.DetermineClassicFileTypeBasedOnExtension(path, _host).CreateFile(_host, path);
            var xml = "<?xml version='1.0'?><Library LVVersion=\"18008000\"><Property Name=\"NI.Lib.Locked\" Type=\"Str\">" +
                new string('1', 32) + "</Property></Library>";

            Assert.Equal(LoadResult.PasswordProtected, library.LoadFromStreamAsync(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(xml))).GetAwaiter().GetResult());
        }

        private static byte[] ResourceFile(int resourceType, byte[] data)
        {
            var stream = new MemoryStream();
            void Int(int value) => stream.Write(Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray(), 0, 4);
            void Header()
            {
                stream.Write(new byte[] { (byte)'R', (byte)'S', (byte)'R', (byte)'C', 0x0D, 0x0A, 0, 3 }, 0, 8);
                Int(0x4C56494E); // a VI
                Int(0);
                Int(36 + data.Length); // the map, after the data
                Int(72);
                Int(32);
                Int(4 + data.Length);
            }
            Header();
            Int(data.Length);
            stream.Write(data, 0, data.Length);
            Header();
            Int(0);
            Int(0);
            Int(0);
            Int(52); // the type list, from the map
            Int(72);
            Int(0); // one type
            Int(resourceType);
            Int(0); // one instance
            Int(16);
            Int(0);
            Int(-1);
            Int(0);
            Int(0);
            Int(0);
            return stream.ToArray();
        }
    }
}
