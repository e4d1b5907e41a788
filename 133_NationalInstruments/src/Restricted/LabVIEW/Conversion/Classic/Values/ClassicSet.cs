/*
 * Keeps a fixed copy of values; Contains scans it using default equality, so null values can be
 * stored and found.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values
{
    internal class ClassicSet
    {
        private readonly object[] _values;

        public ClassicSet ( IEnumerable<object> values )
        {
            _values = values.ToArray ();
        }

        public bool Contains ( object value )
        {
            return _values.Contains ( value );
        }
    }
}
