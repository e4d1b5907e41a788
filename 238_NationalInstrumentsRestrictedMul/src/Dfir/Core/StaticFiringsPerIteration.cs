using System.Collections.Concurrent;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Implements IFiringsPerIteration through <see cref="StaticParameterizedAttributeValue{T}"/> with uint type.
    /// </summary>
    public sealed class StaticFiringsPerIteration : StaticParameterizedAttributeValue<uint>, IFiringsPerIteration
    {
        /// <summary>
        /// Constructor that sets FiringsPerIteration through base constructor
        /// </summary>
        /// <param name="firingsPerIteration">FiringsPerIteration value</param>
        private StaticFiringsPerIteration(uint firingsPerIteration)
            : base(firingsPerIteration)
        {
        }

        #region Private Variables

        /// <summary>
        /// Map of FiringsPerIteration values and corresponding interfaces 
        /// </summary>
        private static ConcurrentDictionary<uint, IFiringsPerIteration> _cachedFiringsPerIterations =
            new ConcurrentDictionary<uint, IFiringsPerIteration>();

        #endregion

        /// <summary>
        /// Gets the default FiringsPerIteration <see cref="DefaultValue"/> through <see cref="Create"/>
        /// </summary>
        /// <returns>Default FiringsPerIteration interface </returns>
        public static IFiringsPerIteration Default => Create(DefaultValue);

        /// <summary>
        /// Create a mapping of FiringsPerIteration value and FiringsPerIteration interface
        /// </summary>
        /// <param name="firingsPerIteration">FiringsPerIteration value</param>
        /// <returns>FiringsPerIteration interface </returns>
        public static IFiringsPerIteration Create(uint firingsPerIteration)
        {
            // Each firing count maps to one cached instance, shared by every caller that asks for
            // that value. The instance holds only a readonly value, so callers cannot change what
            // others see.
            return _cachedFiringsPerIterations.GetOrAdd(firingsPerIteration, firings => new StaticFiringsPerIteration(firings));
        }

        /// <summary>
        /// Gets the default FiringsPerIteration value
        /// </summary>
        public static readonly uint DefaultValue = (uint)1;
    }
}
