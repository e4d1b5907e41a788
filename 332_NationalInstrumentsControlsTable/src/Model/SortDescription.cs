using System.ComponentModel;

#pragma warning disable CS0660 // Type defines operator == or operator != but does not override Object.Equals(object o)
#pragma warning disable CS0661 // Type defines operator == or operator != but does not override Object.GetHashCode()
namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Data for sorting paths by a given column and direction.
    /// </summary>
    public sealed class SortDescription
    {
        /// <summary>
        /// Column and direction are fixed at construction. Only AssociatedGroup can change
        /// afterwards.
        /// </summary>
        private readonly ColumnDescriptor _columnDescriptor;
        private readonly ListSortDirection _direction;

        /// <summary>
        /// Gets the associated <see cref="ColumnDescriptor"/>.
        /// </summary>
        public ColumnDescriptor ColumnDescriptor
        {
            get { return _columnDescriptor; }
        }

        /// <summary>
        /// Gets the associated <see cref="IDataColumn" />.
        /// </summary>
        public IDataColumn Column
        {
            // A null descriptor yields a null column instead of throwing.
            get { return ColumnDescriptor?.Column; }
        }

        /// <summary>
        /// Gets the <see cref="ListSortDirection"/>.
        /// </summary>
        public ListSortDirection Direction
        {
            get { return _direction; }
        }

        /// <summary>
        /// Gets or sets the <see cref="GroupDescription"/>, indicating which group a given
        /// sort description belongs to.
        /// </summary>
        public GroupDescription AssociatedGroup { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SortDescription"/> class.
        /// </summary>
        /// <param name="columnDescriptor">The <see cref="ColumnDescriptor"/> containing the column and its metadata.</param>
        /// <param name="direction">Direction.</param>
        public SortDescription(ColumnDescriptor columnDescriptor, ListSortDirection direction) : this(columnDescriptor, direction, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SortDescription"/> class.
        /// </summary>
        /// <param name="columnDescriptor">The <see cref="ColumnDescriptor"/> containing the column and its metadata.</param>
        /// <param name="direction">Direction.</param>
        /// <param name="associatedGroup">The <see cref="GroupDescription"/>, indicating which group a given
        /// sort description belongs to. May be null.</param>
        public SortDescription(ColumnDescriptor columnDescriptor, ListSortDirection direction, GroupDescription associatedGroup)
        {
            _columnDescriptor = columnDescriptor;
            _direction = direction;
            // May be null.
            AssociatedGroup = associatedGroup;
        }

        /// <inheritdoc />
        public static bool operator ==(SortDescription first, SortDescription second)
        {
            // ReferenceEquals runs first, so null == null is true. A null first operand with a
            // non-null second gives false without calling Equals.
            return ReferenceEquals(first, second) ||
                (!(first is null) &&
                 first.Equals(second));
        }

        /// <inheritdoc />
        public static bool operator !=(SortDescription sortDescription1,
            SortDescription sortDescription2)
        {
            return !(sortDescription1 == sortDescription2);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var otherSortDescription = obj as SortDescription;
            // Columns are compared by reference because == on an interface is reference equality.
            // Groups are compared through EqualsNameAndValue, and direction must match.
            return otherSortDescription != null &&
                   otherSortDescription.Column == Column &&
                   otherSortDescription.Direction == Direction &&
                   GroupDescriptionExtensions.EqualsNameAndValue(otherSortDescription.AssociatedGroup, AssociatedGroup);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // AssociatedGroup is left out of the hash, so changing it later does not move an
            // instance in a hashed collection. Equal instances share column and direction, so
            // their hashes still agree.
            int hashCode = 17 * 23 + Direction.GetHashCode();
            hashCode = hashCode * 23 + Column.GetHashCode();
            return hashCode;
        }
    }
}
#pragma warning restore CS0660 // Type defines operator == or operator != but does not override Object.Equals(object o)
#pragma warning restore CS0661 // Type defines operator == or operator != but does not override Object.GetHashCode()
