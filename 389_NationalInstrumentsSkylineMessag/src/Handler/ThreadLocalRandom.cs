/*
 * Gives each thread its own Random instance, seeded from the start-up tick count plus a shared
 * increment. Threads therefore never share one unsynchronised generator.
 */
using System;
using System.Threading;

namespace NationalInstruments.Skyline.MessageBus.Handler
{
    public static class ThreadLocalRandom
    {
        private static int _seed = Environment.TickCount;
        private static readonly ThreadLocal<Random> _randomGenerator =
                    new ThreadLocal<Random>(() => new Random(Interlocked.Increment(ref _seed)));

        public static int NextInteger()
        {
            return _randomGenerator.Value.Next();
        }

        public static int NextInteger(int upperBound) {
            // Returns a value from 0 to upperBound - 1, and Random throws for a negative bound.
            return _randomGenerator.Value.Next(upperBound);
        }

        public static int NextInteger(int lowerBound, int upperBound) {
            return _randomGenerator.Value.Next(lowerBound, upperBound);
        }
    }
}
