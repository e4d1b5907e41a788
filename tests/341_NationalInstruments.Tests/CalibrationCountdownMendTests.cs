using System;
using System.Globalization;
using System.Reflection;
using NationalInstruments.SystemDiagram.Design;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The calibration banner counts down in hours, minutes and seconds, and a wait of a day or more keeps its whole hours.
    /// </summary>
    public class CalibrationCountdownMendTests
    {
        [Fact]
        public void AWaitOfMoreThanADayShowsAllItsHours()
        {
            var previous = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var build = typeof(CalibrationCountdownTracker).GetMethod("BuildCountdownString", BindingFlags.NonPublic | BindingFlags.Static);
                var now = new DateTime(2024, 3, 1, 8, 0, 0);

                Assert.Equal("25:02:03", build.Invoke(null, new object[] { now.Add(new TimeSpan(25, 2, 3)), now }));
                Assert.Equal("1:02:03", build.Invoke(null, new object[] { now.Add(new TimeSpan(1, 2, 3)), now }));
            }
            finally
            {
                CultureInfo.CurrentCulture = previous;
            }
        }
    }
}
