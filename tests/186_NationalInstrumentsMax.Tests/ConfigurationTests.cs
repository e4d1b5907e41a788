using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using NationalInstruments.Max;
using NationalInstruments.Max.Internal;
using Xunit;

namespace NationalInstruments.Max.Tests
{
    /// <summary>Copying configuration and generating reports: the argument checks, then the host's native libraries.</summary>
    public class ConfigurationTests
    {
        [Fact]
        public void ACopy_ChecksSourceThenDestination_AndThenCallsTheHostsLibrary()
        {
            var error = Assert.Throws<ArgumentException>(() => Configuration.Copy("", ""));
            Assert.Contains("source", error.Message);
            error = Assert.Throws<ArgumentException>(() => Configuration.Copy("Private Data: 127.0.0.1;", null, CopyOptions.ReplaceDestination));
            Assert.Contains("destination", error.Message);

            // The product may be null; without the host's copy library the call reports it missing.
            Assert.Throws<DllNotFoundException>(() => Configuration.Copy("Private Data: 127.0.0.1;", Path.Combine(Path.GetTempPath(), "backup.nce")));
        }

        [Fact]
        public void AReport_NeedsAFileName_AndThenCallsTheReportLauncher()
        {
            var error = Assert.Throws<ArgumentException>(() => Configuration.GenerateReport(null, ReportType.Html));
            Assert.Contains("outputFilename", error.Message);

            Assert.Throws<DllNotFoundException>(() => Configuration.GenerateReport("report.xml", ReportType.Xml, ReportOptions.FailIfOverwritingReport, null));
        }
    }

    /// <summary>How a status of the host's libraries becomes an exception.</summary>
    public class StatusTests
    {
        [Fact]
        public void ZeroAndWarnings_Pass_AndTheInvalidArgumentStatusIsAnArgumentError()
        {
            ExceptionBuilder.CheckErrorAndThrow(0);
            ExceptionBuilder.CheckErrorAndThrow(5);

            var error = Assert.Throws<ArgumentException>(() => ExceptionBuilder.CheckErrorAndThrow(ExceptionBuilder.MaxErrorInvalidArgument));
            Assert.Contains("invalid", error.Message);
        }

        [Fact]
        public void AFailure_IsAMaxExceptionWithItsCode_AndItsMessageWhereTheCodeIsKnown()
        {
            // Timeout stands 32 places after CannotOpenFile in the enumeration, so its value follows from its position.
            var timeout = Assert.Throws<MaxException>(() => ExceptionBuilder.CheckErrorAndThrow(-2147220448));
            Assert.Equal(-2147220448, timeout.ErrorCode);
            Assert.Equal("The operation timed out.", timeout.Message);

            var overwrite = Assert.Throws<MaxException>(() => ExceptionBuilder.CheckErrorAndThrow(-2147220551));
            Assert.Contains("FailIfOverwritingReport", overwrite.Message);

            // A code between the report codes that the enumeration skips: the raw code is kept, the message is generic.
            var unknown = Assert.Throws<MaxException>(() => ExceptionBuilder.CheckErrorAndThrow(-2147220555));
            Assert.Equal(-2147220555, unknown.ErrorCode);
            Assert.StartsWith("Unknown error.", unknown.Message);
        }

        [Fact]
        public void AMaxException_KeepsItsCodeThroughSerialization()
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, new MaxException("copy failed", -2147220480));
                stream.Position = 0;
                var copy = (MaxException)formatter.Deserialize(stream);
                Assert.Equal(-2147220480, copy.ErrorCode);
                Assert.Equal("copy failed", copy.Message);
            }
        }
    }
}
