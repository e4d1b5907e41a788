using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using NationalInstruments.GuidedHelpFramework.Interfaces;


namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// Does not use Media Dictionary.  For simplicity, not including SheetResourceLinks in table.
    /// </summary>
    public class PlainDataTableSimpleData : AbstractSimpleData, IParseGenerateRaw, IInitialize
    {
        /// <summary>
        /// Name of property for HideHorizontalGridLines property.
        /// </summary>
        public const string HideHorizontalGridLinesPropertyName = "HideHorizontalGridLines";

        /// <summary>
        /// Name of property for HideVerticalGridLines property.
        /// </summary>
        public const string HideVerticalGridLinesPropertyName = "HideVerticalGridLines";

        /// <summary>
        /// Name of property for ColumnWidths property.
        /// </summary>
        public const string ColumnWidthsPropertyName = "ColumnWidths";

        /// <summary>
        /// Name of property for RowHeights property.
        /// </summary>
        public const string RowHeightsPropertyName = "RowHeights";

        /// <summary>
        /// Name of property for DataTable property.
        /// </summary>
        public const string DataTablePropertyName = "DataTable";

        private bool _hideHorizontalGridLines;
        private bool _hideVerticalGridLines;

        /// <summary>
        /// ColumnWidths has one entry per inner collection of DataTable. RowHeights has one entry
        /// per cell position in an inner collection. The add and delete methods keep both counts in
        /// step with the table.
        /// </summary>
        private List<double> _columnWidths;
        private List<double> _rowHeights;

        /// <summary>
        /// Each inner collection runs down one column, one cell per row. Index 0 of every inner
        /// collection is the top-label row, and the first inner collection holds the side labels.
        /// </summary>
        private ObservableCollection<ObservableCollection<PlainDataTableCell>> _dataTable;

        /// <summary>
        /// Gets Version of this type of data (in case it changes later, need to preserve backwards compatibility).
        /// </summary>
        public override string Version { get { return "0"; } }

        /// <summary>
        /// Constructor for PlainDataTableSimpleData.
        /// </summary>
        public PlainDataTableSimpleData()
        {
            UniqueID = "PlainDataTable";
        }

        /// <summary>
        /// Initialize this type of simple data.
        /// </summary>
        public void Initialize()
        {
            SetupTable();
        }

        /// <summary>
        /// Updates a column's width and raises simple data changed.
        /// Intended for use only from resizing of the table.
        /// </summary>
        /// <param name="columnIndex">Integer index of column to update.</param>
        /// <param name="newWidth">New width of the column.</param>
        public void UpdateColumnWidths(int columnIndex, double newWidth)
        {
            // The list is changed in place, so the ColumnWidths setter and its notification are
            // not involved and only SimpleDataChanged is raised. An index outside the list throws
            // ArgumentOutOfRangeException.
            ColumnWidths[columnIndex] = newWidth;
            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Updates a row's height and raises simple data changed.
        /// Intended for use only from resizing of the table.
        /// </summary>
        /// <param name="row">Integer index of the row to update.</param>
        /// <param name="newHeight">New height of the row.</param>
        public void UpdateRowHeight(int row, double newHeight)
        {
            // As with column widths, the list is changed in place, so no RowHeights notification
            // is raised. The index must be below RowHeights.Count.
            RowHeights[row] = newHeight;
            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Gets and sets whether to hide the horizontal grid lines.
        /// </summary>
        public bool HideHorizontalGridLines
        {
            get { return _hideHorizontalGridLines; }
            set
            {
                if (_hideHorizontalGridLines == value) { return; }
                _hideHorizontalGridLines = value;
                RaisePropertyChanged(HideHorizontalGridLinesPropertyName);
            }
        }

        /// <summary>
        /// Gets and sets whether to hide the vertical grid lines.
        /// </summary>
        public bool HideVerticalGridLines
        {
            get { return _hideVerticalGridLines; }
            set
            {
                if (_hideVerticalGridLines == value) { return; }
                _hideVerticalGridLines = value;
                RaisePropertyChanged(HideVerticalGridLinesPropertyName);
            }
        }

        /// <summary>
        /// Gets and sets list of column widths of the data table
        /// </summary>
        public List<double> ColumnWidths
        {
            get { return _columnWidths; }
            set
            {
                // This compares references only. Mutating the current list in place never
                // notifies.
                if (_columnWidths == value) { return; }
                _columnWidths = value;
                RaisePropertyChanged(ColumnWidthsPropertyName);
            }
        }

        /// <summary>
        /// Gets and sets list of row heights of the data table.
        /// </summary>
        public List<double> RowHeights
        {
            get { return _rowHeights; }
            set
            {
                if (_rowHeights == value) { return; }
                _rowHeights = value;
                RaisePropertyChanged(RowHeightsPropertyName);
            }
        }

        /// <summary>
        /// Gets and sets data to be displayed in a tabular format.
        /// </summary>
        public ObservableCollection<ObservableCollection<PlainDataTableCell>> DataTable
        {
            get { return _dataTable; }
            set
            {
                if (_dataTable == value) { return; }
                // Detach from the old cells first, so edits to a replaced table no longer raise
                // SimpleDataChanged here.
                if (_dataTable != null)
                {
                    RemoveCellHandlers();
                }
                _dataTable = value;
                if (_dataTable != null)
                {
                    // Only cells present at assignment are subscribed. Cells added later are
                    // hooked up one by one in AddRow and AddColumn.
                    AddCellHandlers();
                }
                RaisePropertyChanged(DataTablePropertyName);
            }
        }

        private void AddCellHandlers()
        {
            foreach (var row in DataTable)
            {
                foreach (var cell in row)
                {
                    cell.PropertyChanged += Cell_PropertyChanged;
                }
            }
        }

        private void RemoveCellHandlers()
        {
            foreach (var row in DataTable)
            {
                foreach (var cell in row)
                {
                    cell.PropertyChanged -= Cell_PropertyChanged;
                }
            }
        }

        private void SetupTable()
        {
            // The default layout is 2 x 2: a None corner cell, one top label, one side label and
            // one String data cell. This is also the minimum size that DeleteRow and DeleteColumn
            // keep.
            var table = new ObservableCollection<ObservableCollection<PlainDataTableCell>>
                {
                    new ObservableCollection<PlainDataTableCell>()
                        {
                            new PlainDataTableCell(DataTableCellType.None),
                            new PlainDataTableCell(DataTableCellType.SideLabel)
                        },
                    new ObservableCollection<PlainDataTableCell>()
                        {
                            new PlainDataTableCell(DataTableCellType.TopLabel),
                            new PlainDataTableCell(DataTableCellType.String)
                        }
                };

            DataTable = table;

            // One width per inner collection and one height per cell position, matching the 2 x 2
            // table.
            ColumnWidths = new List<double> { 80.0, 80.0 };
            RowHeights = new List<double> { 30.0, 30.0 };

            // The assignments above raise PropertyChanged, and this single call reports the whole
            // new table as changed data.
            RaiseSimpleDataChanged();
        }

        #region Add/Delete row or column

        /// <summary>
        /// Adds a row to the data table.
        /// </summary>
        public void AddRow()
        {
            // The first inner collection holds the side labels, so only its new cell becomes a
            // SideLabel. For example, with 3 inner collections one SideLabel and two String cells
            // are appended.
            var addLabel = false;
            foreach (var row in DataTable)
            {
                var cell = new PlainDataTableCell(DataTableCellType.String);
                if (!addLabel)
                {
                    // Changing the type also resets Text to "Label" through SetupText.
                    cell.DataTableCellType = DataTableCellType.SideLabel;
                    addLabel = true;
                }
                // The handler is attached after the type is set, so building the cell raises
                // nothing. One SimpleDataChanged follows at the end.
                cell.PropertyChanged += Cell_PropertyChanged;
                row.Add(cell);
            }
            // 30 matches the default height from SetupTable.
            RowHeights.Add(30.0);
            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Deletes a row from the data table.
        /// Note that there is a minimum size of the data table.
        /// </summary>
        public void DeleteRow()
        {
            // Two cells per inner collection means the top-label row plus one data row; at that
            // size the call does nothing. Only the last position is ever removed.
            if (DataTable[0].Count <= 2) { return; } // Keep minimum size.
            foreach (var row in DataTable)
            {
                // Unsubscribe before removing, so the detached cell can no longer raise
                // SimpleDataChanged.
                row[(row.Count - 1)].PropertyChanged -= Cell_PropertyChanged;
                row.RemoveAt((row.Count - 1));
            }
            RowHeights.RemoveAt((RowHeights.Count - 1));
            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Adds a column to the data table.
        /// </summary>
        public void AddColumn()
        {
            var collection = new ObservableCollection<PlainDataTableCell>();
            // The new inner collection gets as many cells as the first one, so all inner
            // collections stay the same length. Index 0 is the top-label position.
            for (var i = 0; i < DataTable[0].Count; i++)
            {
                var cell = new PlainDataTableCell(DataTableCellType.String);
                if (i == 0)
                {
                    cell.DataTableCellType = DataTableCellType.TopLabel;
                }
                cell.PropertyChanged += Cell_PropertyChanged;
                collection.Add(cell);
            }
            DataTable.Add(collection);
            // 80 matches the default width from SetupTable.
            ColumnWidths.Add(80.0);
            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Deletes a column from the data table.
        /// Note that there is a minimum size of the data table.
        /// </summary>
        public void DeleteColumn()
        {
            // Two inner collections means the side-label one plus one data one; at that size
            // nothing is removed. Only the last inner collection is ever deleted.
            if (DataTable.Count <= 2) { return; } // Keep minimum size.
            var collection = DataTable[(DataTable.Count - 1)];
            foreach (var cell in collection)
            {
                cell.PropertyChanged -= Cell_PropertyChanged;
            }
            DataTable.RemoveAt((DataTable.Count - 1));
            ColumnWidths.RemoveAt((ColumnWidths.Count - 1));
            RaiseSimpleDataChanged();
        }

        #endregion

        private void Cell_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Parses from an xml file into a PlainDataTableSimpleData.
        /// </summary>
        /// <param name="xmlReader">XmlReader for an xml file for PlainDataTableSimpleData.</param>
        /// <returns>Bool indicating whether generation was successful.</returns>
        public bool TryParse(XmlReader xmlReader)
        {
            // The first end element ends the loop. Every child must be a DataTable element; any
            // other element or node kind returned by the reader fails the parse.
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.EndElement) { break; }

                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    if (xmlReader.LocalName.Equals(DataTablePropertyName))
                    {
                        ObservableCollection<ObservableCollection<PlainDataTableCell>> dataTable;
                        if (TryParseDataTable(xmlReader, out dataTable))
                        {
                            // Assigning moves the cell handlers onto the parsed cells. When no
                            // DataTable element is present, the current table is kept.
                            DataTable = dataTable;
                        }
                        else { return false; }
                    }
                    else { return false; }
                }
                else { return false; }
            }
            return true;
        }

        private bool TryParseDataTable(XmlReader xmlReader, out ObservableCollection<ObservableCollection<PlainDataTableCell>> dataTable)
        {
            // The grid-line flags and sizes below are applied to this object as each attribute is
            // read. They stay set even if a later width, height or row fails to parse.
            dataTable = new ObservableCollection<ObservableCollection<PlainDataTableCell>>();

            if (xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement) { break; }

                    // Unrecognised attribute names are ignored.
                    if (xmlReader.LocalName == HideHorizontalGridLinesPropertyName)
                    {
                        bool hideHorizontalGridLines;
                        // An unparsable value leaves the current flag unchanged rather than
                        // failing the parse. bool.TryParse ignores case, so the "True" and "False"
                        // written by Generate read back.
                        if (bool.TryParse(xmlReader.Value, out hideHorizontalGridLines))
                        {
                            HideHorizontalGridLines = hideHorizontalGridLines;
                        }
                    }
                    else if (xmlReader.LocalName == HideVerticalGridLinesPropertyName)
                    {
                        bool hideVerticalGridLines;
                        if (bool.TryParse(xmlReader.Value, out hideVerticalGridLines))
                        {
                            HideVerticalGridLines = hideVerticalGridLines;
                        }
                    }
                    else if (xmlReader.LocalName == ColumnWidthsPropertyName)
                    {
                        // Values must be separated by exactly one space: "80 80 120" gives [80,
                        // 80, 120]. A doubled space or an empty value yields an empty item, which
                        // fails double.TryParse and with it the whole parse. Numbers are read in
                        // the invariant culture, as Generate writes them, or else in the current culture.
                        var widthsArray = xmlReader.Value.Split(new[] { ' ' }); // Space separated string.
                        var newWidths = new List<double>();
                        foreach (var widthString in widthsArray)
                        {
                            double width;
                            if (double.TryParse(widthString, NumberStyles.Float, CultureInfo.InvariantCulture, out width) || double.TryParse(widthString, out width))
                            {
                                newWidths.Add(width);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        ColumnWidths = newWidths;
                    }
                    else if (xmlReader.LocalName == RowHeightsPropertyName)
                    {
                        // Same format and failure rules as ColumnWidths.
                        var heightsArray = xmlReader.Value.Split(new[] { ' ' }); // Space separated string.
                        var newHeights = new List<double>();
                        foreach (var heightString in heightsArray)
                        {
                            double height;
                            if (double.TryParse(heightString, NumberStyles.Float, CultureInfo.InvariantCulture, out height) || double.TryParse(heightString, out height))
                            {
                                newHeights.Add(height);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        RowHeights = newHeights;
                    }

                } while (xmlReader.MoveToNextAttribute());
            }
            // Return from the attributes to the element itself. IsEmptyElement is true only on the
            // element node, and reading on from an attribute of a self-closing element would pass
            // its end.
            xmlReader.MoveToElement();

            // A self-closing DataTable has no end element to stop on, so the row loop is skipped
            // and the table stays empty.
            if (!xmlReader.IsEmptyElement)
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement) { break; }

                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        // Each Row element becomes one inner collection, in document order.
                        if (xmlReader.LocalName.Equals("Row"))
                        {
                            ObservableCollection<PlainDataTableCell> row;
                            if (TryParseRow(xmlReader, out row))
                            {
                                dataTable.Add(row);
                            }
                            else { return false; }
                        }
                        else { return false; }
                    }
                    else { return false; }
                }
            }
            return true;
        }

        private bool TryParseRow(XmlReader xmlReader, out ObservableCollection<PlainDataTableCell> row)
        {
            row = new ObservableCollection<PlainDataTableCell>();
            // As with DataTable, a self-closing Row yields an empty collection and must not enter
            // the read loop.
            if (!xmlReader.IsEmptyElement)
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement) { break; }

                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlReader.LocalName.Equals("Cell"))
                        {
                            // The parameterless constructor leaves Text null and the type at the
                            // enum default until attributes are applied.
                            var cell = new PlainDataTableCell();
                            // ParseCell leaves the reader on the Cell's attributes, and the next
                            // Read steps past the element. This suits the self-closing Cell
                            // elements that Generate writes. A Cell with content fails the parse,
                            // and one with a separate end tag ends the row early.
                            ParseCell(xmlReader, cell);
                            row.Add(cell);
                        }
                        else { return false; }
                    }
                    else { return false; }
                }
            }
            return true;
        }

        private void ParseCell(XmlReader xmlReader, PlainDataTableCell cell)
        {
            if (xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement) { return; }

                    // Attributes apply in document order, and setting Type resets Text through
                    // SetupText. Type must therefore come before Text, as Generate writes it, or
                    // the stored text can be replaced by a placeholder.
                    if (xmlReader.LocalName == "Type")
                    {
                        DataTableCellType type;
                        // Matching ignores case, and an unrecognised value leaves the cell's
                        // current type.
                        if (System.Enum.TryParse(xmlReader.Value, true, out type))
                        {
                            cell.DataTableCellType = type;
                        }
                    }
                    else if (xmlReader.LocalName == "Text")
                    {
                        cell.Text = xmlReader.Value;
                    }
                } while (xmlReader.MoveToNextAttribute());
            }
        }

        /// <summary>
        /// Generates an xml file for PlainDataTableSimpleData.
        /// </summary>
        /// <param name="xmlWriter">The XML writer that is providing the file to generate.</param>
        public void Generate(XmlWriter xmlWriter)
        {
            // This writes the layout that TryParseDataTable reads: flags and sizes as attributes,
            // then one Row element per inner collection, each holding self-closing Cell elements.
            xmlWriter.WriteStartElement(DataTablePropertyName);
            xmlWriter.WriteAttributeString(HideHorizontalGridLinesPropertyName, HideHorizontalGridLines.ToString());
            xmlWriter.WriteAttributeString(HideVerticalGridLinesPropertyName, HideVerticalGridLines.ToString());
            // Values are space-separated, each from the double's invariant-culture ToString.
            xmlWriter.WriteAttributeString(ColumnWidthsPropertyName, string.Join(" ", ColumnWidths.Select(w => w.ToString(CultureInfo.InvariantCulture))));
            xmlWriter.WriteAttributeString(RowHeightsPropertyName, string.Join(" ", RowHeights.Select(h => h.ToString(CultureInfo.InvariantCulture))));

            foreach (var row in DataTable)
            {
                VisitRow(xmlWriter, row);
            }

            xmlWriter.WriteEndElement();
        }

        private void VisitRow(XmlWriter xmlWriter, ObservableCollection<PlainDataTableCell> row)
        {
            xmlWriter.WriteStartElement("Row");
            foreach (var cell in row)
            {
                WriteCell(xmlWriter, cell);
            }
            xmlWriter.WriteEndElement();
        }

        private void WriteCell(XmlWriter xmlWriter, PlainDataTableCell cell)
        {
            xmlWriter.WriteStartElement("Cell");
            // Type is written before Text because ParseCell applies attributes in order.
            xmlWriter.WriteAttributeString("Type", cell.DataTableCellType.ToString());
            xmlWriter.WriteAttributeString("Text", cell.Text);
            xmlWriter.WriteEndElement();
        }
    }
}
