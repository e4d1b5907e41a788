/*
 * Keeps two dictionaries in step so that a value can be looked up from either side; Add inserts
 * into both, and collection-initializer syntax works because the class implements IEnumerable and
 * has an Add method.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Visa.Internal
{
    internal class BidirectionalMap<ForwardT, ReverseT> : IEnumerable
    {
        private Dictionary<ForwardT, ReverseT> forwardDict = new Dictionary<ForwardT, ReverseT>();
        private Dictionary<ReverseT, ForwardT> reverseDict = new Dictionary<ReverseT, ForwardT>();

        internal void Add(ForwardT first, ReverseT second)
        {
            if (first == null || second == null)
            {
                throw new ArgumentNullException();
            }

            // Both sides must be unique, so a pair is rejected if either of its values is already
            // present in its own direction.
            if (forwardDict.ContainsKey(first) || reverseDict.ContainsKey(second))
            {
                throw new ArgumentException("Attempt to insert duplicate value in the dictionary");
            }

            try
            {
                forwardDict.Add(first, second);
                reverseDict.Add(second, first);
            }
            catch (Exception)
            {
                forwardDict.Remove(first);
                reverseDict.Remove(second);
                throw;
            }
        }

        internal ReverseT this[ForwardT first]
        {
            get { return forwardDict[first]; }
        }

        internal ForwardT this[ReverseT second]
        {
            get { return reverseDict[second]; }
        }

        /// <summary>
        /// Enumeration yields only the forward dictionary's KeyValuePair entries.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return forwardDict.GetEnumerator();
        }
    }
}
