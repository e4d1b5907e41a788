using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Provides a generic "value-type key" equatable to compare data type value
    /// </summary>
    public struct TabularCellDataKey : IEquatable<TabularCellDataKey>
    {
        private readonly ReadOnlyDictionary<string, object> _dataBag;

        /// <summary>
        /// This empty bag is shared by every key that has no bag, so a null bag and an empty one
        /// compare and hash the same. default(TabularCellDataKey) has null Data and this empty bag.
        /// </summary>
        private static readonly ReadOnlyDictionary<string, object> _emptyDictionary = new ReadOnlyDictionary<string, object>(new Dictionary<string, object>());
        private ReadOnlyDictionary<string, object> SafeDataBag
        {
            get { return _dataBag ?? _emptyDictionary; }
        }

        /// <inheritdoc/>
        public bool Equals(TabularCellDataKey other)
        {
            return EqualsCore(other);
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        ///
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        ///
        /// <returns>
        /// The result of the operation.
        /// </returns>
        public static bool operator ==(TabularCellDataKey left, TabularCellDataKey right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        ///
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        ///
        /// <returns>
        /// The result of the operation.
        /// </returns>
        public static bool operator !=(TabularCellDataKey left, TabularCellDataKey right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        ///
        /// <param name="obj">
        /// The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.
        /// </param>
        ///
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current
        /// <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is TabularCellDataKey && Equals((TabularCellDataKey)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return GetHashCodeCore();
        }

        /// <summary>
        /// Creates a key out of an cell's data.
        /// </summary>
        /// <param name="data">cell's data bound value</param>
        public TabularCellDataKey(object data) : this(data, null)
        {
        }

        /// <summary>
        /// Creates a new key out of an cell's bound value and a property bag of differentiating properties
        /// </summary>
        /// <param name="data">cell's data bound value</param>
        /// <param name="dataBag">key/value property pairs that further differentiate this cell's data from others</param>
        /// <remarks>
        /// If dataBag is not a ReadOnlyDictionary, it is wrapped and stored as a ReadOnlyDictionary in the DataBag property.
        /// </remarks>
        public TabularCellDataKey(object data, IDictionary<string, object> dataBag)
        {
            Data = data;

            // A bag that is already a ReadOnlyDictionary is stored as given.
            _dataBag = dataBag as ReadOnlyDictionary<string, object>;
            if (_dataBag == null && dataBag != null)
            {
                // ReadOnlyDictionary wraps rather than copies. Later changes to the passed
                // dictionary change this key's equality and hash, so keep it unchanged while the
                // key sits in a hash set.
                _dataBag = new ReadOnlyDictionary<string, object>(dataBag);
            }
        }

        /// <summary>
        /// The data represented by this instance
        /// </summary>
        public object Data { get; }
        /// <summary>
        /// The key-pairs that qualify this instance's data
        /// </summary>
        public ReadOnlyDictionary<string, object> DataBag { get { return SafeDataBag; } }
        /// <inheritdoc />
        public override string ToString()
        {
            return "(Data={0}; {1})".FormatWithCurrentCulture(Data is string ? Log.Format(Data as string) : Data, string.Join("; ", SafeDataBag));
        }

        private int GetHashCodeCore()
        {
            int hashCode = Data.SafeGetHashCode();
            if (SafeDataBag.Count > 0)
            {
                // Entries are ordered by name so the hash does not depend on dictionary
                // enumeration order. Only values are mixed in, so bags with equal values under
                // different names hash alike, while Equals still tells them apart.
                hashCode = SafeDataBag.OrderBy(kvp => kvp.Key).Aggregate(hashCode, (cumulativeHash, kvp)=> MathUtility.CombineHashCodes(cumulativeHash, kvp.Value.SafeGetHashCode()));
            }
            return hashCode;
        }

        private bool EqualsCore(TabularCellDataKey other)
        {
            var dataBag = SafeDataBag;
            var otherDataBag = other.SafeDataBag;
            // Static object.Equals handles null Data on either side, and two nulls are equal.
            if (!Equals(Data, other.Data) || dataBag.Count != otherDataBag.Count)
            {
                return false;
            }
            else if (dataBag.Count > 0)
            {
                // Equal counts plus every name of this bag found in the other with an equal value
                // means both bags hold the same entries.
                foreach (var kvp in dataBag)
                {
                    var propertyName = kvp.Key;
                    object otherBagValue;
                    if (!otherDataBag.TryGetValue(propertyName, out otherBagValue) || !Equals(kvp.Value, otherBagValue))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
