using System.Linq;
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
