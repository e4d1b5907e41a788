/*
 * Looks up the comparable-value converter registered for a property symbol, using converters
 * gathered from the composition host. The lookup table is built lazily on first use from every
 * shared exported IComparableValueConverter, keyed by its SupportedSymbol, so Host must be
 * imported before a non-null symbol is queried.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter
{
    /// <summary>
    /// Provides the ability to convert the control property value to comparable value.
    /// </summary>
    [Export(typeof(IComparableValueConverterManager))]
    public class ComparableValueConverterManager
        : IComparableValueConverterManager
    {
        #region Public Properties
        /// <summary>
        /// The <see cref="ICompositionHost"/>.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }
        #endregion

        #region Private Properties
        private Dictionary<PropertySymbol, IComparableValueConverter> ComparableValueConverters
        {
            get
            {
                // An empty table is treated like a missing one, so when no converters are exported
                // the host is queried again on every access.
                if (_comparableValueConverters == null
                    || _comparableValueConverters.IsEmpty())
                {
                    _comparableValueConverters =
                        new Dictionary<PropertySymbol, IComparableValueConverter>();
                    foreach (var convert in Host.GetSharedExportedValues<IComparableValueConverter>())
                    {
                        // Add throws when a second converter exports the same SupportedSymbol, so
                        // each symbol may have only one converter.
                        _comparableValueConverters.Add(convert.SupportedSymbol, convert);
                    }
                }
                return _comparableValueConverters;
            }
        }

        #endregion

        #region Private Fields
        private Dictionary<PropertySymbol, IComparableValueConverter> _comparableValueConverters;
        #endregion

        #region IComparableValueConverterManager Implementation

        /// <summary>
        /// Gets the best comparable value converter.
        /// </summary>
        /// <param name="propertySymbol">The property symbol.</param>
        /// <returns><see cref="IComparableValueConverter"/></returns>
        public IComparableValueConverter GetBestComparableValueConverter(PropertySymbol propertySymbol)
        {
            IComparableValueConverter converter = null;
            // A null symbol skips the table. Otherwise TryGetValue leaves converter null when
            // nothing is registered, so callers get null in both cases rather than an exception.
            if (propertySymbol != null)
            {
                ComparableValueConverters.TryGetValue(propertySymbol, out converter);
            }
            return converter;
        }

        #endregion
    }
}
