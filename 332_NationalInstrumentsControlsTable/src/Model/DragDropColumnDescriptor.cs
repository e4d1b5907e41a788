namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// An extension to the <see cref="ColumnDescriptor"/> class for <see cref="DragDropColumn"/>.
    /// </summary>
    public sealed class DragDropColumnDescriptor : ColumnDescriptor
    {
        /// <summary>
        /// Constructs an instance of the <see cref="DragDropColumnDescriptor"/> class.
        /// </summary>
        internal DragDropColumnDescriptor(DragDropColumn column) : base(column)
        {
            // Typed copy of the base column, so callers reach the drag-drop column without a cast.
            DragDropColumn = column;
        }

        /// <summary>
        /// Gets the associated instance of <see cref="DragDropColumn"/> column.
        /// </summary>
        public DragDropColumn DragDropColumn { get; private set; }

        /// <summary>
        /// Creates a new instance of <see cref="DragDropColumnDescriptor"/> with the specified <see cref="DragDropColumn"/>.
        /// </summary>
        /// <returns>New instance of the associated drag-drop column descriptor.</returns>
        public static DragDropColumnDescriptor CreateNewDescriptor(DragDropColumn dragDropColumn)
        {
            return new DragDropColumnDescriptor(dragDropColumn);
        }

        /// <summary>
        /// Gets the value from the drag-ddrop column.
        /// </summary>
        /// <param name="component">The data source reference.</param>
        /// <returns>Will always return null for the drag-drop column.</returns>
        public override object GetValue(object component)
        {
            // Blank Column.
            return null;
        }
    }
}
