/*
 * Checks how the GaldaLor driver's numeric status codes become exceptions and how its warning
 * numbers become warnings. CreateException picks an exception type for each status and puts the
 * driver name in front of the driver's text. CreateWarning turns a driver warning number into a
 * warning with a fixed Guid code, and the warnings print and compare by that code.
 */
using System;
using Ivi.Driver;
using Ivi.Swtch;
using NationalInstruments.ModularInstruments.GaldaLor.Internal;
using Xunit;

namespace NationalInstruments.ModularInstruments.GaldaLor.Tests
{
    /// <summary>How the driver's status codes become exceptions and warnings.</summary>
    public class ErrorTests
    {
        [Theory]
        [InlineData(0xBFFA2004, typeof(EmptyScanListException))]
        [InlineData(0xBFFA2003, typeof(ResourceInUseException))]
        [InlineData(0xBFFA2001, typeof(InvalidSwitchPathException))]
        [InlineData(0xBFFA0020, typeof(SelectorNameException))]
        [InlineData(0xBFFA0044, typeof(SelectorNameRequiredException))]
        [InlineData(0xBFFA0002, typeof(System.IO.IOException))]
        [InlineData(0xBFFA1001, typeof(TriggerNotSoftwareException))]
        [InlineData(0xBFFA0051, typeof(OutOfRangeException))]
        [InlineData(0xBFFA0055, typeof(IviCDriverException))]
        public void EachStatusBecomesItsException(uint status, Type expected)
        {
            // The statuses are written as unsigned hex and cast unchecked to the negative int that
            // CreateException takes.
            Exception e = SwitchImpl.CreateException(unchecked((int)status), "what the driver said");

            // IsType requires the exact type, not a subclass.
            Assert.IsType(expected, e);
            // Every exception type gets the same "GaldaLor: " prefix before the driver's text.
            Assert.Equal("GaldaLor: what the driver said", e.Message);
        }

        [Theory]
        [InlineData(1073356801L, "2733A6B6-13E2-4480-9D60-B97FC11B68FC")]
        [InlineData(1073356802L, "C18A9B2D-C352-4331-A8B5-79BC532923CE")]
        [InlineData(1073356803L, "9E568AC9-7D95-406d-8971-D98185DE921C")]
        public void DriverWarningsGetTheirCodes(long driverCode, string code)
        {
            SwitchWarning warning = SwitchWarning.CreateWarning(driverCode, "path remains");

            // The Guid is parsed from the string, so upper-case and lower-case digits compare the
            // same.
            Assert.Equal(new Guid(code), warning.Code);
            Assert.Equal("path remains", warning.Message);
        }

        [Fact]
        public void AWarningPrintsItsCodeAndMessageUnderTheirLabels()
        {
            SwitchWarning warning = SwitchWarning.CreateWarning(1073356801L, "path remains");

            // Guid.ToString writes lower-case hex, and the two labelled lines are joined with
            // Environment.NewLine.
            Assert.Equal("Code: 2733a6b6-13e2-4480-9d60-b97fc11b68fc" + Environment.NewLine + "Message: path remains", warning.ToString());
        }

        [Fact]
        public void AWarningComparedByCodeAloneIsUnequalToNoWarning()
        {
            SwitchWarning warning = SwitchWarning.CreateWarning(1073356801L, "path remains");

            // The second argument asks for comparison by code alone; a null warning is unequal
            // rather than an error.
            Assert.False(warning.Equals(null, true));
            // A different message does not matter when only the codes are compared.
            Assert.True(warning.Equals(SwitchWarning.CreateWarning(1073356801L, "other text"), true));
        }
    }
}
