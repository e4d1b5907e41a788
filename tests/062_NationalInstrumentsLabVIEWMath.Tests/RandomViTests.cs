namespace NationalInstruments.LabVIEW.Math.Tests
{
    using System.Collections.Generic;
    using System.Threading;
    using Xunit;

    public class RandomViTests
    {
        [Fact]
        public void InvokeOnAFreshThreadGivesVaryingValuesInUnitInterval()
        {
            // The compiler binds typeof(RandomVi).GetMethod("Invoke"); the generator is per thread,
            // so a new thread must create its own before the first value.
            var values = new List<double>();
            var thread = new Thread(() =>
            {
                for (int i = 0; i < 100; i++)
                {
                    values.Add((double)typeof(RandomVi).GetMethod("Invoke").Invoke(null, null));
                }
            });
            thread.Start();
            thread.Join();

            Assert.Equal(100, values.Count);
            Assert.All(values, v => Assert.InRange(v, 0.0, 0.9999999999999999));
            Assert.True(new HashSet<double>(values).Count > 1);
        }
    }
}
