using System.Collections.Generic;
using NationalInstruments.ModularInstruments.ZalvaRen.Restricted;
using Xunit;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Tests
{
    public class Issue109Share8Tests
    {
        static DCPowerCachedLCRMeasurementResult Result()
        {
            return new DCPowerCachedLCRMeasurementResult(new ulong[] { 1, 2 }, new[] { 3 }, new[] { 4 }, new NILCRMeasurement[2]);
        }

        [Fact]
        public void CachedResultsWithEqualContentsAreOneSetEntry()
        {
            var set = new HashSet<DCPowerCachedLCRMeasurementResult> { Result() };

            Assert.True(Result() == Result());
            Assert.Contains(Result(), set);
            Assert.False(set.Add(Result()));
        }
    }
}
