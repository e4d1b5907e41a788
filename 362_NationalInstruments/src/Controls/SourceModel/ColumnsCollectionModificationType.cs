namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Specifies the supported types of changes to ColumnElementCollection's Columns property.
    /// </summary>
    public enum ColumnsCollectionModificationType
    {
        /// <summary>
        /// Specifies ColumnElement was added.
        /// </summary>
        Add,

        /// <summary>
        /// Specifies ColumnElement was removed.
        /// </summary>
        Remove,

        /// <summary>
        /// Specifies the types of one or more ColumnElements were changed.
        /// </summary>
        TypeChanged,

        /// <summary>
        /// Specifies the ordering of the ColumnElement colleciton changed.
        /// </summary>
        Moved,
    }
}
