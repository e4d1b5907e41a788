namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Descriptor for a path column, containing metadata about that column.
    /// </summary>
    public class PathColumnDescriptor : ColumnDescriptor
    {
        /// <summary>
        /// Creates a new instance of <see cref="PathColumnDescriptor"/>.
        /// </summary>
        /// <param name="column">The column for which to create a descriptor.</param>
        public PathColumnDescriptor(PathColumn column)
            : base(column)
        {
        }
    }
}
