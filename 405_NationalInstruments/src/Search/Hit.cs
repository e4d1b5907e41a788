/*
 * Represents a search hit with a title, an image path, a target object and a property bag that is
 * created on demand, and gives it one ordering that also drives equality. CompareTo orders hits by
 * title, then image path, then the target's hash code, then the properties, checked by count and
 * then by the hash of each entry in turn. Equals treats hits as equal when that comparison returns
 * zero.
 */
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Search
{
    public class Hit : IHit, IEquatable<IHit>
    {
        private IDictionary<string, object> _properties;

        public string Title
        {
            get;
            set;
        }

        public string ImagePath
        {
            get;
            set;
        }

        public object Target
        {
            get;
            set;
        }

        public IDictionary<string, object> Properties
        {
            get
            {
                // The dictionary is created on first read, so callers never get null here, and a
                // hit with no properties exposes an empty dictionary.
                if (_properties == null)
                {
                    _properties = new Dictionary<string, object>();
                }
                return _properties;
            }
        }

        public int CompareTo(IHit other)
        {
            if (other == null)
            {
                // A non-null hit always sorts after null.
                return 1;
            }

            if (Title != other.Title)
            {
                return string.Compare(Title, other.Title);
            }

            if (ImagePath != other.ImagePath)
            {
                return string.Compare(ImagePath, other.ImagePath);
            }

            // A null target counts as hash 0, and two different targets with equal hash codes fall
            // through to the property comparison.
            int thisTargetHashCode = Target?.GetHashCode() ?? 0;
            int otherTargetHashCode = other.Target?.GetHashCode() ?? 0;
            if (thisTargetHashCode != otherTargetHashCode)
            {
                return thisTargetHashCode.CompareTo(otherTargetHashCode);
            }

            return CompareCollections(Properties, other.Properties);
        }

        private static int CompareCollections(IDictionary<string, object> enumerableA, IDictionary<string, object> enumerableB)
        {
            if (enumerableA == null && enumerableB != null)
            {
                return -1;
            }
            if (enumerableA != null && enumerableB == null)
            {
                return 1;
            }

            int countA = enumerableA.Count();
            int countB = enumerableB.Count();
            if (countA != countB)
            {
                return countA.CompareTo(countB);
            }

            // Entries are paired by position in each dictionary's enumeration order, and the first
            // pair whose hashes differ decides the result.
            var enumeratorA = enumerableA.GetEnumerator();
            var enumeratorB = enumerableB.GetEnumerator();
            while (enumeratorA.MoveNext() && enumeratorB.MoveNext())
            {
                int compareValue = enumeratorA.Current.GetHashCode().CompareTo(enumeratorB.Current.GetHashCode());
                if (compareValue != 0)
                {
                    return compareValue;
                }
            }

            return 0;
        }

        public bool Equals(IHit other)
        {
            return this.CompareTo(other) == 0;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as IHit);
        }

        public override int GetHashCode()
        {
            // Only the property count enters the hash, so any two hits that CompareTo treats as
            // equal also share a hash code.
            return HashCodeHelper.CombineHashCodes(Title?.GetHashCode(), ImagePath?.GetHashCode(), Target?.GetHashCode(), Properties.Count);
        }
    }
}
