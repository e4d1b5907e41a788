using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Represents a change in bounds.
    /// </summary>
    /// <typeparam name="T">The type of the element that has a bounds change.</typeparam>
    /// <threadsafety static="true" instance="false"/>
    public class BoundsChange<T>
        where T : class
    {
        private T _target;
        private Rect _oldBounds;
        private Rect _newBounds;
        private PropertyTransactionItem _item;

        /// <summary>
        /// Initializes an instance of the <see cref="BoundsChange{T}"/> class.
        /// </summary>
        public BoundsChange(T target, Rect oldBounds, Rect newBounds, PropertyTransactionItem item)
        {
            _target = target;
            _oldBounds = oldBounds;
            _newBounds = newBounds;
            _item = item;
        }

        /// <summary>
        /// Gets the transaction item corresponding to this bounds change.
        /// </summary>
        public PropertyTransactionItem TransactionItem
        {
            get { return _item; }
        }

        /// <summary>
        /// Gets the element that had the bounds change.
        /// </summary>
        public T TargetElement
        {
            get { return _target; }
        }

        /// <summary>
        /// Gets the old bounds of the element.
        /// </summary>
        public Rect OldBounds
        {
            get { return _oldBounds; }
        }

        /// <summary>
        /// Gets the new bounds of the element.
        /// </summary>
        public Rect NewBounds
        {
            get { return _newBounds; }
        }

        /// <summary>
        /// Gets the difference of the old bounds with the new bounds.
        /// </summary>
        public RectDifference Difference
        {
            // This is the old bounds minus the new bounds, in that order.
            get { return _oldBounds.Subtract(_newBounds); }
        }

        /// <summary>
        /// Gets a value indicating whether the bounds change was a move.
        /// </summary>
        public bool IsMove
        {
            // A change can be both a move and a resize. Only position is compared for a move and
            // only size for a resize.
            get { return _oldBounds.X != _newBounds.X || _oldBounds.Y != _newBounds.Y; }
        }

        /// <summary>
        /// Gets a value indicating whether the bounds change was a resize.
        /// </summary>
        public bool IsResize
        {
            get { return _oldBounds.Width != _newBounds.Width || _oldBounds.Height != _newBounds.Height; }
        }
    }
}
