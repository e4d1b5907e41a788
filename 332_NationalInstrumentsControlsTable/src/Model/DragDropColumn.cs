using System.Xml.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// An extension to the <see cref="DataColumn"/> class which contains a reference to an associated column.
    /// </summary>
    public class DragDropColumn : DataColumn
    {
        /// <summary>
        /// Creates an instance of the <see cref="DragDropColumn"/>.
        /// </summary>
        /// <param name="associatedDataColumn">The data column with which to associate the drag-drop column.</param>
        public DragDropColumn(IDataColumn associatedDataColumn) :
            base(XName.Get("dragdrop_" + associatedDataColumn.Name.LocalName, DataColumn.SctNamespace), string.Empty, typeof(void), isReadOnly: true)
        {
            AssociatedDataColumn = associatedDataColumn;
        }

        /// <summary>
        /// Gets the data column with which this drag-drop column is associated.
        /// </summary>
        public IDataColumn AssociatedDataColumn { get; }

        /// <inheritdoc />
        public override bool IsSortable => false;

        /// <inheritdoc />
        public override bool IsBatchEditable => false;

        /// <inheritdoc />
        public override object DefaultValue => null;
    }
}
