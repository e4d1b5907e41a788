using System.Collections.Concurrent;
using System.Globalization;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Implements ITokenCount through <see cref="StaticParameterizedAttributeValue{T}"/> with uint type.
    /// </summary>
    public class StaticTokenCount : StaticParameterizedAttributeValue<uint>, ITokenCount
    {
        /// <summary>
        /// Constructor that sets Token Count through base constructor
        /// </summary>
        /// <param name="tokenCount">Token Count value</param>
        private StaticTokenCount(uint tokenCount)
            : base(tokenCount)
        {
        }

        #region Private Variables

        /// <summary>
        /// Map of Token Count values and corresponding interfaces 
        /// </summary>
        private static ConcurrentDictionary<uint, ITokenCount> _cachedTokenCounts =
            new ConcurrentDictionary<uint, ITokenCount>();

        #endregion

        /// <summary>
        /// Gets the default Token Count <see cref="DefaultValue"/> through <see cref="Create"/>
        /// </summary>
        /// <returns>Default Token Count interface </returns>
        public static ITokenCount Default => Create(DefaultValue);

        /// <summary>
        /// Create a mapping of Token Count value and Token Count interface
        /// </summary>
        /// <param name="tokenCount">Token Count value</param>
        /// <returns>Token Count interface </returns>
        public static ITokenCount Create(uint tokenCount)
        {
            // Instances are cached per count, so Create(3) returns the same object on every call
            // and from every thread. Only the first stored instance is kept.
            return _cachedTokenCounts.GetOrAdd(tokenCount, count => new StaticTokenCount(count));
        }

        /// <summary>
        /// Gets the default Token Count value
        /// </summary>
        public static readonly uint DefaultValue = (uint)1;

        /// <summary>
        /// Token Count string representation
        /// </summary>
        /// <returns>Token Count value</returns>
        public override string ToString()
        {
            // Invariant culture keeps the text the same on every machine locale.
            return SingleValue.ToString(CultureInfo.InvariantCulture);
        }
    }
}
