/*
 * Holds a snapshot of one tree-column cell: the row's display name and path depth taken from a
 * PathData, plus the child count, collapse state and message severities passed in by the caller.
 * Sorting looks only at the display name, while equality and hashing use every field, so two
 * values that CompareTo ranks as 0 can still be unequal. The relational operators build on == and
 * CompareTo, and they rank a null operand above every instance.
 */
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Data to give information on how to display the tree column.
    /// </summary>
    public class TreeData : IComparable, INotifyPropertyChanged
    {
        /// <summary>
        /// Depth of the source path, used only in equality and hashing, not in ordering.
        /// </summary>
        private readonly int _pathElementCount;
        private readonly int _childrenCount;
        private readonly bool _isCollapsed;
        /// <summary>
        /// Compared as a set, so neither order nor repeats affect Equals; it is never null after
        /// construction.
        /// </summary>
        private readonly IEnumerable<MessageSeverity> _messageSeverities;

        /// <summary>
        /// Gets the display name of the row.
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// Create a new instance of <see cref="TreeData"/>.
        /// </summary>
        /// <param name="pathData">The path of the row.</param>
        /// <param name="childrenCount">The number of children the row has.</param>
        /// <param name="isCollapsed"><see langword="true"/> if the children are collapsed.</param>
        /// <param name="messageSeverities">The severities of the row's messages.</param>
        public TreeData(PathData pathData, int childrenCount, bool isCollapsed, IEnumerable<MessageSeverity> messageSeverities)
        {
            DisplayName = pathData.DisplayName;
            _pathElementCount = pathData.ElementCount;
            _childrenCount = childrenCount;
            _isCollapsed = isCollapsed;
            // A null sequence becomes empty, so Equals and GetHashCode can enumerate it without
            // null checks.
            _messageSeverities = messageSeverities ?? Enumerable.Empty<MessageSeverity>();
        }

        /// <inheritdoc />
        public int CompareTo(object obj)
        {
            // Any object that is not a TreeData, null included, yields -1, so this instance sorts
            // before it.
            int value = -1;
            if (obj is TreeData right)
            {
                // Ordinal comparison is case-sensitive and culture-independent; for example "B"
                // sorts before "a" because code point 66 is below 97.
                value = string.Compare(DisplayName, right.DisplayName, StringComparison.Ordinal);
            }
            return value;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Severities are reduced to sets, so a sequence holding one severity twice equals one
            // holding it once; all other fields must match exactly.
            return obj is TreeData right
                && string.Equals(DisplayName, right.DisplayName, StringComparison.Ordinal)
                && _pathElementCount == right._pathElementCount
                && _isCollapsed == right._isCollapsed
                && _childrenCount == right._childrenCount
                && _messageSeverities.ToHashSet().SetEquals(right._messageSeverities);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Starts from a seed of 43 and folds in each field in turn; the severities come last
            // with an order-invariant combine, so reordering them does not change the hash.
            int hashCode = HashCodeHelper.CombineHashCodes(43, DisplayName.GetHashCode());
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, _pathElementCount.GetHashCode());
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, _isCollapsed.GetHashCode());
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, _childrenCount.GetHashCode());
            return HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, _messageSeverities);
        }

        /// <inheritdoc />
        public static bool operator ==(TreeData first, TreeData second)
        {
            // The same reference, including two nulls, is equal; otherwise a null left operand is
            // unequal to anything.
            return ReferenceEquals(first, second) ||
                   (!(first is null) && first.Equals(second));
        }

        /// <inheritdoc />
        public static bool operator !=(TreeData first, TreeData second)
        {
            return !(first == second);
        }

        /// <inheritdoc />
        public static bool operator <(TreeData first, TreeData second)
        {
            if (first == second)
            {
                return false;
            }
            // A null first operand gets here only when second is non-null, and the lifted
            // comparison of null with 0 is false, which keeps null ranked greatest.
            return first?.CompareTo(second) < 0;
        }

        /// <inheritdoc />
        public static bool operator >(TreeData first, TreeData second)
        {
            if (first == second)
            {
                return false;
            }
            // Null ranks above every instance, so null > x is true.
            if (first == null)
            {
                return true;
            }
            return first.CompareTo(second) > 0;
        }

        /// <inheritdoc />
        public static bool operator <=(TreeData first, TreeData second)
        {
            if (first == second)
            {
                return true;
            }
            // A null first operand with a non-null second gives a lifted null, so null <= x is
            // false.
            return first?.CompareTo(second) <= 0;
        }

        /// <inheritdoc />
        public static bool operator >=(TreeData first, TreeData second)
        {
            // Equal values and a null first operand both count as greater-or-equal, matching the
            // rule that null ranks greatest.
            if (first == second || first == null)
            {
                return true;
            }
            return first.CompareTo(second) >= 0;
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call raises nothing when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
