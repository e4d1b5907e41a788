using System.Collections.Concurrent;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Implements IExecutionTime through <see cref="StaticParameterizedAttributeValue{T}"/> with int type.
    /// </summary>
    public sealed class StaticExecutionTime : StaticParameterizedAttributeValue<int>, IExecutionTime
    {
        /// <summary>
        /// Constructor that sets execution time through base constructor
        /// </summary>
        /// <param name="executionTime">Execution time value</param>
        private StaticExecutionTime(int executionTime)
            : base(executionTime)
        {
        }

        #region Private Variables

        /// <summary>
        /// Map of execution time values and corresponding interfaces 
        /// </summary>
        private static ConcurrentDictionary<int, IExecutionTime> _cachedExecutionTimes =
            new ConcurrentDictionary<int, IExecutionTime>();

        #endregion

        /// <summary>
        /// Gets the default execution time <see cref="DefaultValue"/> through <see cref="Create"/>
        /// </summary>
        /// <returns>Default execution time interface </returns>
        public static IExecutionTime Default => Create(DefaultValue);

        /// <summary>
        /// Create a mapping of execution time value and execution time interface
        /// </summary>
        /// <param name="executionTime">Execution time value</param>
        /// <returns>Execution time interface </returns>
        public static IExecutionTime Create(int executionTime)
        {
            // GetOrAdd keeps one shared instance per value, so equal execution times from Create
            // are the same object. Under contention the factory may run more than once, but only
            // one result is stored and returned.
            return _cachedExecutionTimes.GetOrAdd(executionTime, time => new StaticExecutionTime(time));
        }

        /// <summary>
        /// Gets the default execution time value
        /// </summary>
        public static readonly int DefaultValue = 1;
    }
}
