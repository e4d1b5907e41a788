/*
 * Maps view names to user-facing properties in a dictionary keyed by view name. It answers reverse
 * lookups by scanning every entry for properties that match a given symbol or symbol name.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <inheritdoc />
    public class PropertyMapper<T> : IPropertyMapper<T>
    {
        /// <summary>
        /// Each view name maps to at most one property, and keys use the dictionary's default
        /// string comparison, so names are case-sensitive.
        /// </summary>
        private readonly Dictionary<string, IUserFacingProperty<T>> _dataMapping;

        /// <summary>
        /// Constructs a <see cref="PropertyMapper{T}"/>
        /// </summary>
        public PropertyMapper()
        {
            _dataMapping = new Dictionary<string, IUserFacingProperty<T>>();
        }

        private IEnumerable<string> GetViewNamesHelper(System.Func<IUserFacingProperty<T>, bool> matchFunction)
        {
            // ToList returns a snapshot, so later SetMapping or RemoveMapping calls do not change
            // a result that has already been returned.
            return _dataMapping.Where((pair) => matchFunction(pair.Value)).Select((pair) => pair.Key).ToList();
        }

        /// <inheritdoc/>
        public IEnumerable<string> ViewNames => _dataMapping.Keys;

        /// <inheritdoc/>
        public void SetMapping(string viewName, IUserFacingProperty<T> userFacingProperty)
        {
            // Assigning through the indexer replaces any existing mapping for the same name
            // instead of throwing.
            _dataMapping[viewName] = userFacingProperty;
        }

        /// <inheritdoc/>
        public void RemoveMapping(string viewName)
        {
            // Removing a name that has no mapping does nothing.
            _dataMapping.Remove(viewName);
        }

        /// <inheritdoc/>
        public IUserFacingProperty<T> GetPropertyFromViewName(string viewName)
        {
            // A missing view name leaves result at its default, so the method returns null rather
            // than throwing.
            _dataMapping.TryGetValue(viewName, out var result);
            return result;
        }

        /// <inheritdoc/>
        public IEnumerable<string> GetViewNamesForSymbol(DynamicPropertySymbol symbol) => GetViewNamesHelper((resourceProperty) => resourceProperty.MatchesSymbol(symbol));

        /// <inheritdoc/>
        public IEnumerable<string> GetViewNamesForSymbol(string symbolName) => GetViewNamesHelper((resourceProperty) => resourceProperty.MatchesSymbol(symbolName));
    }
}
