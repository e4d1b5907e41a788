using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.VI;
using NationalInstruments.Restricted.Conversion.Classic.VI.Parsers;
using NationalInstruments.Restricted.Conversion.CommandLine;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    public class ConversionStartTests
    {
        [Fact]
        public void ToolModeIsChosenFromTheCommandLineAndTheOtherArgumentsPassOn()
        {
            Assert.True(CommandLineUtilities.TryParseConversionToolModeArgument(
                new[] { "--Mode=MigrateAPI", "--AutoRun", "folder" }, null, out var mode, out var rest));
            Assert.Equal(ConversionToolMode.MigrateAPI, mode);
            Assert.Equal(new[] { "--AutoRun", "folder" }, rest.ToArray());

            Assert.True(CommandLineUtilities.TryParseConversionToolModeArgument(new string[0], null, out mode, out rest));
            Assert.Equal(ConversionToolMode.Convert, mode);
        }

        // The convert mode's command line as --AutoRun gives it: an older project file named on the line is taken as a
        // file to convert, with AutoRun set and nothing logged; a leftover that looks like an option (on Unix every
        // absolute path starts with "/") ends the run with the help text, which is written to the run's log.
        [Fact]
        public void AutoRunTakesTheProjectFileAndAnOptionLikeLeftoverWritesTheHelpToTheLog()
        {
            var lines = new List<string>();
            var log = NationalInstruments.Core.Log.Global.AddChildLog("conv133");
            log.LineAppended += (s, e) => lines.Add(e.Message);
            var dirs = new List<LVPath>();
            var files = new List<LVPath>();
            var settings = new ConversionUISettings();

            Assert.True(ConvertToolMode.TryParseCommandLineArguments(
                new Collection<string> { "--AutoRun", "Old.lvproj" }, dirs, files, log, settings));
            Assert.True(settings.AutoRun);
            Assert.Empty(dirs);
            Assert.Equal("Old.lvproj", Assert.IsType<RelativePath>(Assert.Single(files)).ToString());
            Assert.Empty(lines);

            Assert.False(ConvertToolMode.TryParseCommandLineArguments(
                new Collection<string> { "--AutoRun", "/tmp/Old" }, new List<LVPath>(), new List<LVPath>(), log, new ConversionUISettings()));
            Assert.Contains(lines, l => l.Contains("Converts LabVIEW files") && l.Contains("--AutoRun"));
        }

        // A run that starts in the same second as an earlier one: the check that its timestamped output folder can be made
        // removes only what it made, so the earlier run's folder keeps its files.
        [Fact]
        public void AnExistingTimestampedOutputFolderKeepsItsFiles()
        {
            var dir = Path.Combine(Path.GetTempPath(), "conv133", System.Guid.NewGuid().ToString("N"));
            var earlier = Directory.CreateDirectory(Path.Combine(dir, "2024_03_05_14_07_09")).FullName;
            File.WriteAllText(Path.Combine(earlier, "Old.gproj"), string.Empty);

            typeof(ConversionHelper).GetMethod("ComputeOutputDirectoryWithTimestamp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { new AbsolutePath(dir), new System.DateTime(2024, 3, 5, 14, 7, 9), Log.Global });
            Assert.True(File.Exists(Path.Combine(earlier, "Old.gproj")));
        }

        [Fact]
        public void StoredPasswordRefusesEveryPasswordAndNoStoredPasswordIsOpen()
        {
            var version = LabVIEWVersion.CreateFromVersionNumber(0x13008000);
            var stored = new PasswordResourceData(new byte[16]);
            Assert.False(Password.CheckPassword(stored, null, VirtualInstrumentBaseParser.BlankPasswordHash, version));
            Assert.False(Password.CheckPassword(stored, null, new byte[16], version));
            Assert.True(Password.CheckPassword(null, null, VirtualInstrumentBaseParser.BlankPasswordHash, version));
        }
    }
}
