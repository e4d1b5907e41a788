using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// ParameterizedFiringsPerIteration class handles values of attribute FiringsPerIteration.
    /// It provides an indexer to access these values corresponding to a specific parameter configuration.
    /// </summary>
    public class ParameterizedFiringsPerIteration : IFiringsPerIteration
    {
        #region Private Variables

        /// <summary>
        /// An array that holds the values, one value for each parameter configuration.
        /// </summary>
        private readonly uint[] _firingsPerIteration;
        #endregion

        /// <summary>
        /// Constructor that takes an array of FiringsPerIteration, one for each parameter configuration.
        /// </summary>
        /// <param name="firingsPerIteration"> FiringsPerIteration array</param>
        public ParameterizedFiringsPerIteration(uint[] firingsPerIteration)
        {
            // The caller's array is kept as is, not copied, so later writes to it show up here.
            // Its length is the domain size.
            _firingsPerIteration = firingsPerIteration;
        }

        /// <summary>
        /// Gives FiringsPerIteration value for a scecified configuration index
        /// </summary>
        /// <param name="configurationIndex">Index of parameter configuration</param>
        /// <returns>FiringsPerIteration value</returns>
        public uint ForConfigurationIndex(int configurationIndex)
        {
            // There is no range check here. An index outside the array throws
            // IndexOutOfRangeException, unlike the InvalidOperationException of the other
            // attribute classes.
            return _firingsPerIteration[configurationIndex];
        }

        
        /// <summary>
        /// Gets the single FiringsPerIteration value of a non-parameterized actor <see cref="DSPDHelpers.GetParameterSingleValue{T}"/>
        /// </summary>
        /// <returns> FiringsPerIteration value</returns>
        public uint SingleValue => DSPDHelpers.GetParameterSingleValue(this);

        /// <summary>
        /// Gets the maximum FiringsPerIteration value for a parameterized actor <see cref="Enumerable.Max{T}(IEnumerable{T})"/>
        /// </summary>
        /// <returns> FiringsPerIteration value</returns>
        public uint MaximumValue => _firingsPerIteration.Max();

        /// <summary>
        /// Gets flag that determines whether FiringsPerIteration value is parameterized.
        /// </summary>
        public bool IsParameterized => true;

        /// <summary>
        /// Gets number of configurations available for ParameterizedFiringsPerIteration
        /// </summary>
        public int ParameterDomainSize => _firingsPerIteration.Count();
    }
}
