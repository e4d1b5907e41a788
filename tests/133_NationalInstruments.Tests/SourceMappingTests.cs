using System.Collections.Generic;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    public class SourceMappingTests
    {
        // A mapping file's version range may give the year form of a version; it counts by its last two digits.
        [Fact]
        public void AVersionRangeWithAYearStartIsRead()
        {
            VersionRange range;
            Assert.True(VersionRange.TryParseVersionRange("2015:", out range));
            Assert.Equal(15, range.Start);
            Assert.Equal(VersionRange.MaxVersion, range.End);
        }

        // A mapping file that fails to load during a session: its error reaches the session's conversion log.
        [Fact]
        public void AMappingFileErrorIsWrittenToTheConversionLog()
        {
            var lines = new List<string>();
            var log = NationalInstruments.Core.Log.Global.AddChildLog("mapping133");
            log.LineAppended += (s, e) => lines.Add(e.Message);
            var logManager = new ConversionLogManager();
            logManager.Initialize(log);
            var errorManager = new MappingFileErrorManager { ConversionLogManager = logManager };

            errorManager.LogError(LVPathHelper.CreateLVPath("/tmp/A.gconversion"),
                MappingDefinitionErrorFactory.ExceptionLoadingMappingFile("/tmp/A.gconversion", "unreadable"));
            Assert.Contains(lines, l => l.Contains("Failed to load mapping file at path \"/tmp/A.gconversion\""));
        }
    }
}
