using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a thrall map describing how input and output data nodes are connected in the VI.
    /// </summary>
    public sealed class ThrallMap : IEquatable<ThrallMap>
    {
        /// <summary>
        /// Represents a default thrall map.
        /// </summary>
        public static readonly ThrallMap DefaultValue = default(ThrallMap);
        /// <summary>
        /// Null for maps made with the parameterless constructor. Every member treats null as a map
        /// with no entries.
        /// </summary>
        private readonly ReadOnlyDictionary<string, ReadOnlySet<string>> _map;

        /// <summary>
        /// Creates the default thrall map, which describes no thralling relationships
        /// </summary>
        public ThrallMap() { }

        /// <summary>
        /// Creates a new thrall map using the given dictionary to represent thralling relationships
        /// </summary>
        /// <param name="thrallMap">The dictionary with the relationships between input and output nodes</param>
        public ThrallMap(Dictionary<string, HashSet<string>> thrallMap)
        {
            // This is a snapshot: the outer dictionary and the inner sets are rebuilt, so later
            // edits to the caller's dictionary do not show up in the map.
            _map = new ReadOnlyDictionary<string, ReadOnlySet<string>>(
                thrallMap.Keys.ToDictionary(key => key, key => new ReadOnlySet<string>(thrallMap[key])));
        }

        /// <summary>
        /// The number of mappings stored in this thrall map
        /// </summary>
        public int Count
        {
            get { return _map?.Count ?? 0; }
        }

        /// <summary>
        /// The output names used in the relationship names
        /// </summary>
        public IEnumerable<string> Keys
        {
            get { return _map?.Keys ?? Enumerable.Empty<string>(); }
        }

        /// <summary>
        /// Retrieves the set of input names associated with the given output name
        /// </summary>
        /// <param name="key">The given output name</param>
        /// <param name="values">The set of input names associated with <paramref name="key"/></param>
        /// <returns>Returns true if it can find <paramref name="key"/> in this thrall map; otherwise, returns false</returns>
        public bool TryGetValue(string key, out ReadOnlySet<string> values)
        {
            if (_map == null)
            {
                values = null;
                return false;
            }

            return _map.TryGetValue(key, out values);
        }

        /// <summary>
        /// Retrieves the set of input names associated with the given output name.
        /// </summary>
        /// <param name="key">The output name that is part of the thralling relationship</param>
        /// <returns>The set of input names associated with the given output name.</returns>
        public ReadOnlySet<string> this[string key]
        {
            get
            {
                ReadOnlySet<string> ret;
                // A missing key, or a null inner map, returns null rather than throwing, so
                // callers must check the result.
                TryGetValue(key, out ret);
                return ret;
            }
        }

        /// <summary>
        /// IEquatable implementation
        /// </summary>
        /// <param name="other">The other thrall map to check for equality</param>
        /// <returns>True, if the thrall maps are equivalent; false otherwise</returns>
        public bool Equals(ThrallMap other)
        {
            return ThrallMapHelper.AreThrallMapsEqual(this, other);
        }

        /// <summary>
        /// Overridden object.Equals
        /// </summary>
        /// <param name="obj">The other object to check for equality</param>
        /// <returns>>True, if the thrall maps are equivalent; false otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is ThrallMap && Equals((ThrallMap)obj);
        }

        /// <summary>
        /// Overridden object.HashCode, calculates based of contents of the thrall map.
        /// </summary>
        /// <returns>The hashcode for this object</returns>
        public override int GetHashCode()
        {
            if (_map == null)
            {
                return 0;
            }

            int hashCode = 0;
            // Keys are visited in sorted order so the hash does not depend on dictionary order.
            // Each set of input names is mixed in order-invariantly, because set order carries no
            // meaning.
            foreach (var kvp in _map.OrderBy(kvp => kvp.Key))
            {
                hashCode = HashCodeHelper.CombineHashCodes(hashCode, kvp.Key.GetHashCode());
                hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(
                    hashCode,
                    kvp.Value);
            }

            return hashCode;
        }

        /// <summary>
        /// Operator for ==
        /// </summary>
        /// <param name="left">The left operand of the ==</param>
        /// <param name="right">The right operand of the ==</param>
        /// <returns>True, if the left and right sides are the same; false otherwise</returns>
        public static bool operator ==(ThrallMap left, ThrallMap right)
        {
            // The reference check also covers both operands being null, which compare equal.
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (ReferenceEquals(left, null))
            {
                return false;
            }

            if (ReferenceEquals(right, null))
            {
                return false;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// Operator for !=
        /// </summary>
        /// <param name="left">The left operand of the !=</param>
        /// <param name="right">The right operand of the !=</param>
        /// <returns>False, if the left and right sides are the same; true otherwise</returns>
        public static bool operator !=(ThrallMap left, ThrallMap right)
        {
            return !(left == right);
        }
    }
}
