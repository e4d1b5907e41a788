// Written new (the service library the salt service names, not in the tree): helpers the salt service's
// conversions and retries call.
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;

namespace NationalInstruments.Skyline.Shared.Helper
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The value of the member's <see cref="EnumMemberAttribute"/>, or the member's name when it has none.
        /// </summary>
        public static string GetEnumMemberAttributeValue<T>(this T value)
        {
            var name = value.ToString();
            var member = value.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static);
            return member?.GetCustomAttribute<EnumMemberAttribute>()?.Value ?? name;
        }
    }

    /// <summary>
    /// Random numbers from a generator of the calling thread's own.
    /// </summary>
    public static class ThreadLocalRandom
    {
        private static int _seed = Environment.TickCount;
        private static readonly ThreadLocal<Random> Random = new ThreadLocal<Random>(() => new Random(Interlocked.Increment(ref _seed)));

        /// <summary>
        /// A number from 0 up to, not including, <paramref name="maxValue"/>.
        /// </summary>
        public static int NextInteger(int maxValue) => Random.Value.Next(maxValue);
    }
}
