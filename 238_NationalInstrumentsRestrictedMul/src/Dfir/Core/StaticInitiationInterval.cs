using System.Collections.Concurrent;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Implements IInitiationInterval through <see cref="StaticParameterizedAttributeValue{T}"/> with int type.
    /// </summary>
    public sealed class StaticInitiationInterval : StaticParameterizedAttributeValue<int>, IInitiationInterval
    {
        /// <summary>
        /// Constructor that sets initiation interval through base constructor
        /// </summary>
        /// <param name="initiationInterval">Initiation interval value</param>
        private StaticInitiationInterval(int initiationInterval)
            : base(initiationInterval)
        {
        }

        #region Private Variables

        /// <summary>
        /// Map of initiation interval values and corresponding interfaces 
        /// </summary>
        private static ConcurrentDictionary<int, IInitiationInterval> _cachedInitiationIntervals =
            new ConcurrentDictionary<int, IInitiationInterval>();

        #endregion

        /// <summary>
        /// Gets the default initiation interval <see cref="DefaultValue"/> through <see cref="Create"/>
        /// </summary>
        /// <returns>Default initiation interval interface </returns>
        public static IInitiationInterval Default => Create(DefaultValue);

        /// <summary>
        /// Create a mapping of initiation interval value and initiation interval interface
        /// </summary>
        /// <param name="initiationInterval">Initiation interval value</param>
        /// <returns>Initiation interval interface </returns>
        public static IInitiationInterval Create(int initiationInterval)
        {
            // The cache makes Create return the same object for the same interval, even with
            // concurrent callers. An extra instance built during a race is dropped.
            return _cachedInitiationIntervals.GetOrAdd(initiationInterval, interval => new StaticInitiationInterval(interval));
        }

        /// <summary>
        /// Gets the default initiation interval value
        /// </summary>
        public static readonly int DefaultValue = 1;
    }
}
