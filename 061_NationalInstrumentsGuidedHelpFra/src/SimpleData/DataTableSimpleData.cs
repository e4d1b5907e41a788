using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Xml;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.Shell;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// The exported <see cref="SimpleDataType"/>.
    /// </summary>
    /// <NIPriority>aqua</NIPriority>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ISimpleDataType))]
    [ExportMetadata("UniqueID", "DataTable")]
    public sealed class DataTableSimpleDataType : SimpleDataType<DataTableSimpleData>
    {
    }

    /// <summary>
    /// Defines a DataTableSimpleData.
    /// </summary>
    /// <NIPriority>magenta</NIPriority>
    public class DataTableSimpleData : AbstractSimpleData, IParseGenerateRaw, IUsesMediaDictionary, IInitialize
    {
        /// <summary>
        /// The name of the <see cref="UserEditable"/> property.
        /// </summary>
        /// <NIExcludeFromCodeCoverage>True</NIExcludeFromCodeCoverage>
        public const string UserEditablePropertyName = "UserEditable";

        /// <summary>
        /// The name of the <see cref="HideHorizontalGridLines"/> property.
        /// </summary>
        /// <NIExcludeFromCodeCoverage>True</NIExcludeFromCodeCoverage>
        public const string HideHorizontalGridLinesPropertyName = "HideHorizontalGridLines";

        /// <summary>
        /// The name of the <see cref="HideVerticalGridLines"/> property.
        /// </summary>
        /// <NIExcludeFromCodeCoverage>True</NIExcludeFromCodeCoverage>
        public const string HideVerticalGridLinesPropertyName = "HideVerticalGridLines";

        /// <summary>
        /// The name of the <see cref="ColumnWidths"/> property.
        /// </summary>
        /// <NIExcludeFromCodeCoverage>True</NIExcludeFromCodeCoverage>
        public const string ColumnWidthsPropertyName = "ColumnWidths";

        /// <summary>
        /// The name of the <see cref="RowHeights"/> property.
        /// </summary>
        /// <NIExcludeFromCodeCoverage>True</NIExcludeFromCodeCoverage>
        public const string RowHeightsPropertyName = "RowHeights";

        /// <summary>
        /// The name of the <see cref="DataTable"/> property.
        /// </summary>
        /// <NIExcludeFromCodeCoverage>True</NIExcludeFromCodeCoverage>
        public const string DataTablePropertyName = "DataTable";

        private bool _userEditable;
        private bool _hideHorizontalGridLines;
        private bool _hideVerticalGridLines;
        /// <summary>
        /// ColumnWidths holds one entry per DataTable element and RowHeights one entry per cell of
        /// an inner collection; AddRow, AddColumn and the Delete methods keep these counts in step.
        /// </summary>
        private List<double> _columnWidths;
        private List<double> _rowHeights;
        /// <summary>
        /// The outer collection is indexed by column and each inner collection holds that column's
        /// cells, so DataTable[c][r] is column c, row r.
        /// </summary>
        private ObservableCollection<ObservableCollection<RichTextTitleSimpleData>> _dataTable;

        /// <summary>
        /// Gets the version of the <see cref="DataTableSimpleData"/>.
        /// </summary>
        /// <NIPriority>magenta</NIPriority>
        public override string Version
        {
            get { return "0"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTableSimpleData"/> class.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public DataTableSimpleData()
        {
            // The identifier "DataTable" doubles as the property-name constant.
            UniqueID = DataTablePropertyName;
        }

        /// <summary>
        /// Initializes this.
        /// </summary>
        /// <NIPriority>magenta</NIPriority>
        public void Initialize()
        {
            SetupTable();
        }

        /// <summary>
        /// Updates the width of a column.
        /// </summary>
        /// <param name="columnIndex">The index of the column.</param>
        /// <param name="newWidth">The new width for the column.</param>
        public void UpdateColumnWidths(int columnIndex, double newWidth)
        {
            // Throws if the index is outside the current column count; the list is edited in
            // place, so no PropertyChanged is raised for ColumnWidths.
            ColumnWidths[columnIndex] = newWidth;
            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Updates the height of a single row.
        /// </summary>
        /// <param name="row">The row to update.</param>
        /// <param name="newHeight">The new height of the row.</param>
        public void UpdateRowHeight(int row, double newHeight)
        {
            RowHeights[row] = newHeight;
            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the DataTableSimpleData can be edited by
        /// end users for example, when shown in a GuideInstance by the Guide Utility.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public bool UserEditable
        {
            get
            {
                return _userEditable;
            }

            set
            {
                if (_userEditable == value)
                {
                    return;
                }

                _userEditable = value;

                // Also need to set each RichTextTitleSimpleData to this.
                foreach (var row in DataTable)
                {
                    foreach (var rich in row)
                    {
                        rich.SetUserEditableWithoutSimpleDataChanged(value);
                    }
                }

                RaiseSimpleDataChanged();
                RaisePropertyChanged(UserEditablePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show horizontal grid lines.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public bool HideHorizontalGridLines
        {
            get
            {
                return _hideHorizontalGridLines;
            }

            set
            {
                if (_hideHorizontalGridLines == value)
                {
                    return;
                }

                _hideHorizontalGridLines = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged(HideHorizontalGridLinesPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show vertical grid lines.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public bool HideVerticalGridLines
        {
            get
            {
                return _hideVerticalGridLines;
            }

            set
            {
                if (_hideVerticalGridLines == value)
                {
                    return;
                }

                _hideVerticalGridLines = value;
                RaiseSimpleDataChanged();
                RaisePropertyChanged(HideVerticalGridLinesPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="RichTextTitleSimpleData"/> widths.
        /// </summary>
        /// <NIPriority>magenta</NIPriority>
        public List<double> ColumnWidths
        {
            get
            {
                return _columnWidths;
            }

            set
            {
                // Only reference changes are detected, so editing the list in place raises no
                // notification.
                if (object.ReferenceEquals(_columnWidths, value))
                {
                    return;
                }

                _columnWidths = value;
                RaisePropertyChanged(ColumnWidthsPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="RichTextTitleSimpleData"/> row heights.
        /// </summary>
        /// <NIPriority>magenta</NIPriority>
        public List<double> RowHeights
        {
            get
            {
                return _rowHeights;
            }

            set
            {
                if (object.ReferenceEquals(_rowHeights, value))
                {
                    return;
                }

                _rowHeights = value;
                RaisePropertyChanged(RowHeightsPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the DataTable.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public ObservableCollection<ObservableCollection<RichTextTitleSimpleData>> DataTable
        {
            get
            {
                return _dataTable;
            }

            set
            {
                if (object.ReferenceEquals(_dataTable, value))
                {
                    return;
                }

                // Handlers are moved from the old cells to the new ones so cell edits continue to
                // reach Cell_PropertyChanged and old cells stop notifying this table.
                if (_dataTable != null)
                {
                    RemoveCellHandlers();
                }

                _dataTable = value;

                if (_dataTable != null)
                {
                    AddCellHandlers();
                }

                RaisePropertyChanged(DataTablePropertyName);
            }
        }

        private void AddCellHandlers()
        {
            foreach (var rows in DataTable)
            {
                foreach (var cell in rows)
                {
                    cell.PropertyChanged += Cell_PropertyChanged;
                }
            }
        }

        private void RemoveCellHandlers()
        {
            foreach (var rows in DataTable)
            {
                foreach (var cell in rows)
                {
                    cell.PropertyChanged -= Cell_PropertyChanged;
                }
            }
        }

        private void SetupTable()
        {
            DataTable = new ObservableCollection<ObservableCollection<RichTextTitleSimpleData>>()
            {
                new ObservableCollection<RichTextTitleSimpleData>()
                {
                    new RichTextTitleSimpleData(), new RichTextTitleSimpleData()
                },
                new ObservableCollection<RichTextTitleSimpleData>()
                {
                    new RichTextTitleSimpleData(), new RichTextTitleSimpleData()
                }
            };

            // A new table is 2 by 2: two columns of 80 and two rows of 32.
            ColumnWidths = new List<double>() { 80, 80 };
            RowHeights = new List<double>() { 32, 32 };

            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Adds a new row for every column and also adds a height for that row.
        /// </summary>
        /// <NIPriority>magenta</NIPriority>
        public void AddRow()
        {
            RichTextTitleSimpleData newCell;
            // Each element of DataTable is a column, so adding one cell to each appends a single
            // row across the table.
            foreach (var row in DataTable)
            {
                // We could use a MEF factory but this is easier.
                newCell = new RichTextTitleSimpleData();
                // New cells follow the table's editable flag without each raising a change of its
                // own.
                if (UserEditable)
                {
                    newCell.SetUserEditableWithoutSimpleDataChanged(true);
                }

                newCell.PropertyChanged += Cell_PropertyChanged;
                row.Add(newCell);
            }

            // Added rows are 30 high, unlike the 32 used for the initial rows.
            RowHeights.Add(30);

            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Deletes the last row.
        /// </summary>
        /// <NIPriority>magenta</NIPriority>
        public void DeleteRow()
        {
            // DataTable[0].Count is the number of rows; the title row plus one data row, 2 in all,
            // is the minimum kept.
            if (DataTable[0].Count <= 2)
            {
                // We already have 1 row and also the title that all rows have.  We must keep at least 1 row.
                return;
            }

            // Go through each column and delete the last cell.
            foreach (var row in DataTable)
            {
                // The handler is removed before the cell is dropped so the removed cell no longer
                // notifies this table.
                row[row.Count - 1].PropertyChanged -= Cell_PropertyChanged;
                row.RemoveAt(row.Count - 1);
            }

            RowHeights.RemoveAt(RowHeights.Count - 1);

            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Adds a new column for each row.
        /// </summary>
        /// <NIPriority>salmon</NIPriority>
        public void AddColumn()
        {
            // We know that all rows will have the same number of columns so we add the
            // correct number of cells for each column.
            var newColumn = new ObservableCollection<RichTextTitleSimpleData>();
            // Uses the first column's cell count as the row count, which assumes every column
            // holds the same number of cells.
            for (int i = 0; i < DataTable[0].Count; i++)
            {
                // We could use a MEF factory but this is easier.
                var newCell = new RichTextTitleSimpleData();
                if (UserEditable)
                {
                    newCell.SetUserEditableWithoutSimpleDataChanged(true);
                }

                newCell.PropertyChanged += Cell_PropertyChanged;
                newColumn.Add(newCell);
            }

            DataTable.Add(newColumn);

            ColumnWidths.Add(80);

            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Deletes the last column for each row.
        /// </summary>
        /// <NIPriority>magenta</NIPriority>
        public void DeleteColumn()
        {
            // DataTable.Count is the number of columns; the title column plus one data column, 2
            // in all, is the minimum kept.
            if (DataTable.Count <= 2)
            {
                // We already have 1 column and also the title that all columns have.
                // We must keep at least 1 column.
                return;
            }

            var deleteColumn = DataTable[DataTable.Count - 1];
            foreach (var cell in deleteColumn)
            {
                cell.PropertyChanged -= Cell_PropertyChanged;
            }

            DataTable.RemoveAt(DataTable.Count - 1);

            ColumnWidths.RemoveAt(ColumnWidths.Count - 1);

            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Any property change in any cell is reported as a change to the whole table.
        /// </summary>
        private void Cell_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaiseSimpleDataChanged();
        }

        /// <summary>
        /// Attempts to create a <see cref="IPartSimpleData"/> from the xmlReader.
        /// </summary>
        /// <param name="xmlReader">The XmlReader from which we are
        /// parsing the <see cref="IPartSimpleData"/>.</param>
        /// <returns>True if it creates the
        /// <see cref="IPartSimpleData"/> from the xmlReader, false otherwise.</returns>
        public bool TryParse(XmlReader xmlReader)
        {
            // Any node other than a DataTable element, such as text or whitespace, fails the
            // parse.
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    if (xmlReader.LocalName.Equals(DataTablePropertyName))
                    {
                        ObservableCollection<ObservableCollection<RichTextTitleSimpleData>> dataTable;
                        if (TryParseDataTable(xmlReader, out dataTable))
                        {
                            DataTable = dataTable;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Width and height lists are assigned directly from attributes and are not checked against
        /// the number of rows or cells parsed.
        /// </summary>
        private bool TryParseDataTable(XmlReader xmlReader, out ObservableCollection<ObservableCollection<RichTextTitleSimpleData>> dataTable)
        {
            dataTable = new ObservableCollection<ObservableCollection<RichTextTitleSimpleData>>();

            if (xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    bool userEditable;
                    bool hlines;
                    bool vlines;
                    if (xmlReader.LocalName == UserEditablePropertyName)
                    {
                        if (bool.TryParse(xmlReader.Value, out userEditable))
                        {
                            UserEditable = userEditable;
                        }
                    }
                    else if (xmlReader.LocalName == HideHorizontalGridLinesPropertyName)
                    {
                        if (bool.TryParse(xmlReader.Value, out hlines))
                        {
                            HideHorizontalGridLines = hlines;
                        }
                    }
                    else if (xmlReader.LocalName == HideVerticalGridLinesPropertyName)
                    {
                        if (bool.TryParse(xmlReader.Value, out vlines))
                        {
                            HideVerticalGridLines = vlines;
                        }
                    }
                    else if (xmlReader.LocalName == ColumnWidthsPropertyName)
                    {
                        // Splitting on single spaces means a double space yields an empty token,
                        // which fails TryParse and rejects the whole table.
                        var tokens = xmlReader.Value.Split(' ');
                        var list = new List<double>();
                        foreach (var token in tokens)
                        {
                            double newWidth;
                            // The invariant culture matches Generate, so "80.5" parses the same on
                            // any locale.
                            if (double.TryParse(token, NumberStyles.Any, CultureInfo.InvariantCulture, out newWidth))
                            {
                                list.Add(newWidth);
                            }
                            else
                            {
                                return false;
                            }
                        }

                        ColumnWidths = list;
                    }
                    else if (xmlReader.LocalName == RowHeightsPropertyName)
                    {
                        var tokens = xmlReader.Value.Split(' ');
                        var list = new List<double>();
                        foreach (var token in tokens)
                        {
                            double newHeight;
                            if (double.TryParse(token, NumberStyles.Any, CultureInfo.InvariantCulture, out newHeight))
                            {
                                list.Add(newHeight);
                            }
                            else
                            {
                                return false;
                            }
                        }

                        RowHeights = list;
                    }
                }
                while (xmlReader.MoveToNextAttribute());
            }

            xmlReader.MoveToElement();
            if (!xmlReader.IsEmptyElement)
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlReader.LocalName.Equals("Row"))
                        {
                            ObservableCollection<RichTextTitleSimpleData> row;
                            if (TryParseRow(xmlReader, out row))
                            {
                                dataTable.Add(row);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool TryParseRow(XmlReader xmlReader, out ObservableCollection<RichTextTitleSimpleData> row)
        {
            row = new ObservableCollection<RichTextTitleSimpleData>();

            if (!xmlReader.IsEmptyElement)
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlReader.LocalName.Equals("Cell"))
                        {
                            var cell = new RichTextTitleSimpleData();
                            // The cell parser's result is ignored; each Cell element is always
                            // added even if its content was not read.
                            cell.TryParse(xmlReader);
                            row.Add(cell);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Generates the necessary XML.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter with which to write.</param>
        public void Generate(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(DataTablePropertyName);
            xmlWriter.WriteAttributeString(UserEditablePropertyName, UserEditable.ToString());
            xmlWriter.WriteAttributeString(HideHorizontalGridLinesPropertyName, HideHorizontalGridLines.ToString());
            xmlWriter.WriteAttributeString(HideVerticalGridLinesPropertyName, HideVerticalGridLines.ToString());
            // Written space-separated in the invariant culture, e.g. widths 80 and 80.5 become "80
            // 80.5", the form TryParseDataTable expects.
            xmlWriter.WriteAttributeString(ColumnWidthsPropertyName, string.Join(" ", ColumnWidths.Select(w => w.ToString(CultureInfo.InvariantCulture))));
            xmlWriter.WriteAttributeString(RowHeightsPropertyName, string.Join(" ", RowHeights.Select(h => h.ToString(CultureInfo.InvariantCulture))));

            // Create the rows.
            foreach (var row in DataTable)
            {
                VisitRow(xmlWriter, row);
            }

            xmlWriter.WriteEndElement();
        }

        private void VisitRow(XmlWriter xmlWriter, ObservableCollection<RichTextTitleSimpleData> row)
        {
            xmlWriter.WriteStartElement("Row");

            // Create the columns.
            foreach (var cell in row)
            {
                WriteCell(xmlWriter, cell);
            }

            xmlWriter.WriteEndElement();
        }

        private void WriteCell(XmlWriter xmlWriter, RichTextTitleSimpleData cell)
        {
            xmlWriter.WriteStartElement("Cell");

            cell.Generate(xmlWriter);

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Returns a list of file names that this SimpleData uses.  Used primarily for packaging up
        /// IGuide.
        /// </summary>
        /// <returns>A list of file names that this part uses.</returns>
        public IEnumerable<string> GetFileNameList()
        {
            if (DataTable == null)
            {
                return new List<string>();
            }

            // Collects file names from every cell lazily; the result is evaluated only when it is
            // enumerated.
            IEnumerable<string> files = new List<string>();
            foreach (var row in DataTable)
            {
                foreach (var item in row)
                {
                    files = files.Concat(item.GetFileNameList());
                }
            }

            return files;
        }
    }
}
