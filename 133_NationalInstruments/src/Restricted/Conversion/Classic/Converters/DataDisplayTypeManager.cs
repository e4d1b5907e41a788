/*
 * Keeps one TypeMapper per DataDisplay in a dictionary. Registering a display again replaces its
 * earlier mapper. GetTypeMapper throws KeyNotFoundException for an unregistered display, while
 * TryGetTypeMapper returns false instead.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    internal class DataDisplayTypeManager
    {
        private readonly Dictionary<DataDisplay, TypeMapper> _typeMappers = new Dictionary<DataDisplay, TypeMapper>();

        public IEnumerable<DataDisplay> DataDisplays
        {
            // Lists only the displays registered so far, in dictionary order.
            get { return _typeMappers.Keys; }
        }

        public void RegisterTypeMapper(DataDisplay dataDisplay, TypeMapper typeMapper)
        {
            _typeMappers[dataDisplay] = typeMapper;
        }

        public TypeMapper GetTypeMapper(DataDisplay dataDisplay)
        {
            return _typeMappers[dataDisplay];
        }

        public bool TryGetTypeMapper(DataDisplay dataDisplay, out TypeMapper typeMapper)
        {
            return _typeMappers.TryGetValue(dataDisplay, out typeMapper);
        }
    }
}
