/*
 * Keeps a fixed copy of key/value pairs and looks values up by scanning them in order.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values
{
    internal class ClassicMap
    {
        private readonly KeyValuePair<object, object>[] _values;

        public ClassicMap ( IEnumerable<KeyValuePair<object, object>> values )
        {
            _values = values.ToArray ();
        }

        public bool TryGetValue ( object key, out object value )
        {
            foreach ( var pair in _values )
            {
                // Keys are compared with Equals on the stored key, so if keys repeat, the earliest
                // pair wins.
                if ( pair.Key.Equals ( key ) )
                {
                    value = pair.Value;
                    return true;
                }
            }

            value = null;
            return false;
        }
    }
}
