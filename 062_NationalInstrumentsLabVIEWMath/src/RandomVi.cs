namespace NationalInstruments.LabVIEW.Math
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Contains extension methods over the System.Random object.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vi", Justification = "TODO")]
    public static class RandomVi
    {
        /// <summary>
        /// A Thread static instance of Random so the random number
        /// generator is unique per thread.
        /// </summary>
        [ThreadStatic]
        private static Random _random;

        /// <summary>
        /// Get a random double.
        /// It must be between 0.0 and 1.0.
        /// </summary>
        /// <returns>A random value between 0.0 and 1.0</returns>
        public static double Invoke()
        {
            // A [ThreadStatic] field starts as null on every thread, so each thread creates its
            // own Random the first time it calls this. No Random instance is ever shared between
            // threads, so no locking is needed.
            if (_random == null)
            {
                _random = new Random();
            }

            // NextDouble returns a value in [0.0, 1.0), so 1.0 itself is never produced.
            return _random.NextDouble();
        }
    }
}
