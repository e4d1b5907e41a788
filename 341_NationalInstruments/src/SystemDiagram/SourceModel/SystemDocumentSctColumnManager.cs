using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Stores all columns to be displayed in the <see cref="SctSystemModelDocument"/>
    /// </summary>
    public class SystemDocumentSctColumnManager
    {
        /// <summary>
        /// Gets the tree column, shown the icon and name column in the SCT.
        /// </summary>
        public static readonly XName TreeColumnName = XName.Get("tree", DataColumn.SctNamespace);

        /// <summary>
        /// The path column which always exists at the end of a breadcrumb.
        /// </summary>
        public static readonly PathColumn PathColumn = new PathColumn();

        /// <summary>
        /// Descriptor for <see cref="PathColumn"/>.
        /// </summary>
        public static readonly PathColumnDescriptor PathColumnDescriptor = new PathColumnDescriptor(PathColumn);

        /// <summary>
        /// Maps each column to the set of kinds for which it is read-only; a column with no entry
        /// is editable for every kind.
        /// </summary>
        private readonly Dictionary<IDataColumn, HashSet<NationalInstruments.SourceModel.KindInfo>> _readOnlyColumns = new Dictionary<IDataColumn, HashSet<NationalInstruments.SourceModel.KindInfo>>();

        /// <summary>
        /// Symbol columns are created lazily, one per symbol, so repeated lookups return the same
        /// descriptor and column.
        /// </summary>
        private readonly Dictionary<NationalInstruments.SourceModel.DynamicPropertySymbol, ColumnDescriptor> _symbolToColumnMap = new Dictionary<NationalInstruments.SourceModel.DynamicPropertySymbol, ColumnDescriptor>();

        /// <summary>
        /// Holds descriptors for columns that are neither symbol, path nor tree columns.
        /// DataColumns lists these after the symbol columns.
        /// </summary>
        private readonly Dictionary<DataColumn, ColumnDescriptor> _dataColumnToColumnDescriptorMap = new Dictionary<DataColumn, ColumnDescriptor>();

        /// <summary>
        /// Cosntructe an instance of <see cref="SystemDocumentSctColumnManager"/>.
        /// </summary>
        /// <param name="isTreeColumnReadOnly"><c>True</c> if tree column in readonly.</param>
        public SystemDocumentSctColumnManager(bool isTreeColumnReadOnly)
        {
            // The tree column is owned by this instance, unlike the path column, which is static
            // and shared by all managers.
            TreeColumn = new TreeColumn(TreeColumnName, Restricted.SystemDesigner.Resources.LocalizedStrings.TreeColumnLabelHeader, isTreeColumnReadOnly);
            TreeColumnDescriptor = TreeColumnDescriptor.CreateNewDescriptor(TreeColumn);
        }

        /// <summary>
        /// Gets an enumerable of all columns managed by this instance.
        /// </summary>
        public IEnumerable<IDataColumn> DataColumns => _symbolToColumnMap.Values.Select(c => c.Column)
                                                                              .Concat(_dataColumnToColumnDescriptorMap.Keys);

        /// <summary>
        /// Returns readOnly columns and kind.
        /// </summary>
        public IReadOnlyDictionary<IDataColumn, HashSet<NationalInstruments.SourceModel.KindInfo>> ReadOnlyColumnForKinds => _readOnlyColumns;

        /// <summary>
        /// Gets the tree column for the SCT panel.
        /// </summary>
        /// <remarks>
        /// This column shows a checkbox, the element's icon and element's name.
        /// </remarks>
        public TreeColumn TreeColumn { get; }

        /// <summary>
        /// Gets the tree column descriptor.
        /// </summary>
        public TreeColumnDescriptor TreeColumnDescriptor { get; }

        /// <summary>
        /// Get <see cref="SystemDocumentSctDataColumn"/> corresponding to a specified <see cref="NationalInstruments.SourceModel.DynamicPropertySymbol"/>
        /// </summary>
        /// <param name="dynamicPropertySymbol">
        /// Dynamic Property Symbol for which corresponding column is required.
        /// </param>
        /// <returns><see cref="SystemDocumentSctDataColumn"/></returns>
        public DataColumn GetColumn(NationalInstruments.SourceModel.DynamicPropertySymbol dynamicPropertySymbol)
        {
            // The cast relies on every symbol descriptor wrapping a data column created in
            // GetColumnDescriptor.
            return (DataColumn)GetColumnDescriptor(dynamicPropertySymbol).Column;
        }

        /// <summary>
        /// This method returns the column descriptor corresponding to dynamicPropertySymbol.
        /// If the <see cref="SystemDocumentSctColumnManager._symbolToColumnMap"/> does not contain an
        /// instance, we create a new <see cref="ColumnDescriptor"/>, add an entry in the
        /// <see cref="SystemDocumentSctColumnManager._symbolToColumnMap"/> and then return it. Else, we return
        /// the stored value from <see cref="SystemDocumentSctColumnManager._symbolToColumnMap"/>.
        /// </summary>
        /// <param name="dynamicPropertySymbol">
        /// DynamicPropertySymbol which has been created to search the dictionary.
        /// </param>
        /// <returns>
        /// An instance of <see cref="ColumnDescriptor"/> corresponding to dynamicPropertySymbol.
        /// </returns>
        public ColumnDescriptor GetColumnDescriptor(NationalInstruments.SourceModel.DynamicPropertySymbol dynamicPropertySymbol)
        {
            if (!_symbolToColumnMap.TryGetValue(dynamicPropertySymbol, out var columnDescriptor))
            {
                // The column takes its value type from the symbol, so the column type matches the
                // property it shows.
                columnDescriptor = new ColumnDescriptor(new SystemDocumentSctDataColumn(dynamicPropertySymbol, dynamicPropertySymbol.ValueType));
                _symbolToColumnMap.Add(dynamicPropertySymbol, columnDescriptor);
            }
            return columnDescriptor;
        }

        /// <summary>
        /// Returns the descriptor of the given column, creating a previously unregistered column
        /// and descriptor if needed.
        /// </summary>
        /// <param name="dataColumn">The data column for which a descriptor is requested.</param>
        public ColumnDescriptor GetColumnDescriptor(DataColumn dataColumn)
        {
            if (dataColumn is SystemDocumentSctDataColumn symbolColumn)
            {
                // Symbol columns are resolved through the symbol map so that both overloads return
                // the same descriptor for one symbol.
                return GetColumnDescriptor(symbolColumn.DynamicPropertySymbol);
            }
            else if (dataColumn is PathColumn)
            {
                return PathColumnDescriptor;
            }
            else if (dataColumn is TreeColumn)
            {
                return TreeColumnDescriptor;
            }
            // Any other column type is registered on first request and reused afterwards.
            if (!_dataColumnToColumnDescriptorMap.TryGetValue(dataColumn, out var columnDescriptor))
            {
                columnDescriptor = new ColumnDescriptor(dataColumn);
                _dataColumnToColumnDescriptorMap.Add(dataColumn, columnDescriptor);
            }
            return columnDescriptor;
        }

        internal void SetReadOnlyColumn(NationalInstruments.SourceModel.KindInfo kind, IDataColumn dataColumn)
        {
            if (_readOnlyColumns.TryGetValue(dataColumn, out var value))
            {
                value.Add(kind);
            }
            else
            {
                // The first kind for a column creates its set; adding a kind twice has no effect
                // because a set is used.
                _readOnlyColumns[dataColumn] = new HashSet<NationalInstruments.SourceModel.KindInfo>() { kind };
            }
        }

        internal bool IsReadOnly(NationalInstruments.SourceModel.KindInfo kind, IDataColumn dataColumn)
        {
            bool isReadOnly = false;
            // A null kind is never read-only.
            if (kind != null && _readOnlyColumns.TryGetValue(dataColumn, out var value))
            {
                isReadOnly = value.Contains(kind);
            }
            return isReadOnly;
        }
    }
}
