using System.Windows;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A struct that stores info for the addition of data points to a dataset
    /// </summary>
    internal struct AddDataInfo
    {
        /// <summary>
        /// These values only describe one add operation. They are set once in the constructor and
        /// never change.
        /// </summary>
        private readonly int _previousIndex;
        private readonly int _addCount;
        private readonly int _updatedCount;
        private readonly int _actualStartIndex;

        /// <summary>
        /// Initializes a new instance of <see cref="AddDataInfo"/>.
        /// </summary>
        /// <param name="actualStartIndex">The starting index.</param>
        /// <param name="previousIndex">The previous count.</param>
        /// <param name="addCount">The amount added.</param>
        /// <param name="updatedCount">The new count.</param>
        public AddDataInfo(
            int actualStartIndex,
            int previousIndex,
            int addCount,
            int updatedCount)
        {
            // Note that the constructor's parameter order (start index first) differs from the
            // field order, so callers must pass arguments by position with care.
            _previousIndex = previousIndex;
            _addCount = addCount;
            _updatedCount = updatedCount;
            _actualStartIndex = actualStartIndex;
        }

        /// <summary>
        /// Gets the starting index for addition.
        /// </summary>
        public int ActualStartIndex
        {
            get { return _actualStartIndex; }
        }

        /// <summary>
        /// Gets the previous count of data points.
        /// </summary>
        public int PreviousIndex
        {
            // Despite its name, the documentation describes this value as the count before the
            // add, not as an index.
            get { return _previousIndex; }
        }

        /// <summary>
        /// Gets the number of points added.
        /// </summary>
        public int AddCount
        {
            get { return _addCount; }
        }

        /// <summary>
        /// Gets the new count of data points.
        /// </summary>
        public int UpdatedCount
        {
            get { return _updatedCount; }
        }
    }
}
