using System;
using ApiInternal = NationalInstruments.DAQmx.Api.Internal;
using Xunit;

namespace NationalInstruments.DAQmx.Tests
{
    /// <summary>A timestamp through the driver's time format and back, as the task's time properties pass it.</summary>
    public class TimeTests
    {
        [Fact]
        public void ATimestampKeepsItsTicksThroughTheDriversTimeFormat()
        {
            DateTime time = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Utc).AddTicks(7654321);

            ApiInternal.CVIAbsoluteTime driver = ApiInternal.DaqTypeConversion.DateTimeToCVIAbsoluteTime(time);

            Assert.Equal(time, ApiInternal.DaqTypeConversion.CVIAbsoluteTimeToDateTime(driver));
        }
    }
}
