/*
 * Bundles two values of unrelated types into one mutable value, set together by the constructor
 * and read or replaced singly through properties.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.Internal
{
    /// <summary>
    /// As a struct, each copy of a Pair changes independently of its source.
    /// </summary>
    struct Pair<TFirst, TSecond>
    {
        TFirst _first;
        TSecond _second;

        public TFirst First
        {
            get { return _first; }
            set { _first = value; }
        }

        public TSecond Second
        {
            get { return _second; }
            set { _second = value; }
        }

        public Pair(TFirst first, TSecond second)
        {
            _first = first;
            _second = second;
        }
    }
}
