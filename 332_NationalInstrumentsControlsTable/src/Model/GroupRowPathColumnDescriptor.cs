namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Descriptor for a <see cref="DataColumn"/>, containing metadata about that column.
    /// </summary>
    public class GroupRowPathColumnDescriptor : ColumnDescriptor
    {
        /// <summary>
        /// Creates a new instance of <see cref="GroupRowPathColumnDescriptor"/>.
        /// </summary>
        /// <param name="column">The column for which to create a descriptor.</param>
        public GroupRowPathColumnDescriptor(GroupRowPathColumn column)
            : base(column)
        {
        }
    }
}
