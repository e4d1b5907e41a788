using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.Core.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Drawing.Spreadsheet;
using Border = DocumentFormat.OpenXml.Spreadsheet.Border;
using Borders = DocumentFormat.OpenXml.Spreadsheet.Borders;
using Chart = DocumentFormat.OpenXml.Drawing.Charts.Chart;
using Drawing = DocumentFormat.OpenXml.Spreadsheet.Drawing;
using Extents = DocumentFormat.OpenXml.Drawing.Extents;
using Fill = DocumentFormat.OpenXml.Spreadsheet.Fill;
using Fills = DocumentFormat.OpenXml.Spreadsheet.Fills;
using Font = DocumentFormat.OpenXml.Spreadsheet.Font;
using Fonts = DocumentFormat.OpenXml.Spreadsheet.Fonts;
using Formula = DocumentFormat.OpenXml.Drawing.Charts.Formula;
using FromMarker = DocumentFormat.OpenXml.Drawing.Spreadsheet.FromMarker;
using GraphicFrame = DocumentFormat.OpenXml.Drawing.Spreadsheet.GraphicFrame;
using Index = DocumentFormat.OpenXml.Drawing.Charts.Index;
using NonVisualDrawingProperties = DocumentFormat.OpenXml.Drawing.Spreadsheet.NonVisualDrawingProperties;
using NonVisualGraphicFrameDrawingProperties = DocumentFormat.OpenXml.Drawing.Spreadsheet.NonVisualGraphicFrameDrawingProperties;
using NonVisualGraphicFrameProperties = DocumentFormat.OpenXml.Drawing.Spreadsheet.NonVisualGraphicFrameProperties;
using Offset = DocumentFormat.OpenXml.Drawing.Offset;
using ToMarker = DocumentFormat.OpenXml.Drawing.Spreadsheet.ToMarker;
using Transform = DocumentFormat.OpenXml.Drawing.Spreadsheet.Transform;

namespace NationalInstruments.Reporting.OpenXML
{

    /// <summary>
    /// Owns one SpreadsheetDocument at _filePath. Every method other than the name checks
    /// dereferences _spreadsheetDocument, so CreateExcelDocument must have succeeded first. The
    /// package is closed only in Dispose, which with the SDK's default autosave is when edits reach
    /// the file.
    /// </summary>
    internal class ExcelReportInternal : IDisposable
    {
        /// <summary>
        /// This is a built-in SpreadsheetML number format id, so no NumberingFormats entry has to
        /// be written for it.
        /// </summary>
        internal const uint DateAndTimeNumberFormatId = 22;

        private readonly string _filePath;
        private SpreadsheetDocument _spreadsheetDocument;
        private bool _disposed;
        /// <summary>
        /// This is the StyleIndex given to every date cell. It stays 0 until
        /// SetupDateTimeStyleIndex runs.
        /// </summary>
        private uint _dateTimeFormatIndex;

        /// <summary>
        ///  Constructor
        /// </summary>
        public ExcelReportInternal(string filePath)
        {
            _filePath = filePath;
            _spreadsheetDocument = null;
            _disposed = false;
        }

        /// <summary>
        /// CreateExcelDocument
        /// </summary>
        public ExcelReportErrorCode CreateExcelDocument(string initialWorksheetName, bool fromTemplate)
        {
            var ret = CheckSheetName(initialWorksheetName);
            if (ret != ExcelReportErrorCode.None)
            {
                return ret;
            }

            try
            {
                // A template keeps its existing sheets; initialWorksheetName is only validated
                // here and no sheet is added. The file opens for editing, so the read-only flag is
                // cleared first.
                if (fromTemplate)
                {
                    RemoveReadOnlyAttribute(_filePath);
                    _spreadsheetDocument = SpreadsheetDocument.Open(_filePath, true);
                }
                else
                {
                    if (string.IsNullOrEmpty(initialWorksheetName))
                    {
                        ret = ExcelReportErrorCode.EmptySheetName;
                        return ret;
                    }

                    _spreadsheetDocument = SpreadsheetDocument.Create(_filePath, SpreadsheetDocumentType.Workbook);
                    var workbookPart = _spreadsheetDocument.AddWorkbookPart();
                    workbookPart.Workbook = new Workbook();
                    // CreateWorksheetInternal finds this element with GetFirstChild<Sheets>, so it
                    // must exist before the first sheet is added.
                    workbookPart.Workbook.AppendChild(new Sheets());
                    ret = CreateWorksheet(initialWorksheetName);
                }
                // This runs for both branches, so a template that already has a matching date
                // format reuses it instead of gaining a duplicate.
                SetupDateTimeStyleIndex(_spreadsheetDocument.WorkbookPart);
            }
            catch (ArgumentNullException)
            {
                // ArgumentNullException derives from ArgumentException, so this catch must stay
                // above that one.
                ret = ExcelReportErrorCode.EmptyPath;
            }
            catch (ArgumentException)
            {
                ret = ExcelReportErrorCode.InValidPath;
            }
            catch (UnauthorizedAccessException)
            {
                ret = ExcelReportErrorCode.InValidPath;
            }
            catch (DirectoryNotFoundException)
            {
                ret = ExcelReportErrorCode.InValidPath;
            }
            catch (PathTooLongException)
            {
                ret = ExcelReportErrorCode.InValidPath;
            }
            catch (IOException)
            {
                // DirectoryNotFoundException and PathTooLongException derive from IOException, so
                // their catches must stay above this one.
                ret = ExcelReportErrorCode.PermissionError;
            }
            catch (FileFormatException)
            {
                ret = ExcelReportErrorCode.InvalidFileFormat;
            }
            finally
            {
                // Any failure disposes the document, so this instance cannot write afterwards.
                if (ret != ExcelReportErrorCode.None)
                {
                    Dispose();
                }
            }

            return ret;
        }

        #region Date and time handling


        private void SetupDateTimeStyleIndex(WorkbookPart workbookPart)
        {
            var cellFormats = GetValidStylesheetForWorkbook(workbookPart).CellFormats;

            if (!TryGetExistingDateTimeFormatIndex(cellFormats, out _dateTimeFormatIndex))
            {
                _dateTimeFormatIndex = CreateNewDateTimeFormat(cellFormats, DateAndTimeNumberFormatId);
            }
        }

        private Stylesheet GetValidStylesheetForWorkbook(WorkbookPart workbookPart)
        {
            var stylesheet = workbookPart?.WorkbookStylesPart?.Stylesheet;
            // If any of the five collections is missing, a new styles part is built with one
            // default entry in each. Index 0 then exists for the font, fill, border and format ids
            // the date format points to.
            if (stylesheet?.Fonts == null || stylesheet.Fills == null || stylesheet.Borders == null
                || stylesheet.CellStyleFormats == null || stylesheet.CellFormats == null)
            {
                stylesheet = workbookPart.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet();

                stylesheet.Fonts = new Fonts()
                {
                    Count = 1,
                };
                stylesheet.Fonts.AppendChild(new Font());

                stylesheet.Fills = new Fills()
                {
                    Count = 1
                };
                stylesheet.Fills.AppendChild(new Fill());

                stylesheet.Borders = new Borders()
                {
                    Count = 1
                };
                stylesheet.Borders.AppendChild(new Border());

                stylesheet.CellStyleFormats = new CellStyleFormats()
                {
                    Count = 1
                };
                stylesheet.CellStyleFormats.AppendChild(new CellFormat());

                stylesheet.CellFormats = new CellFormats()
                {
                    Count = 1
                };
                // Cell format 0 is the style for cells without a StyleIndex. On a new workbook,
                // the date format therefore lands at index 1.
                stylesheet.CellFormats.AppendChild(new CellFormat());
            }

            return stylesheet;
        }

        private bool TryGetExistingDateTimeFormatIndex(CellFormats cellFormats, out uint dateTimeFormatIndex)
        {
            dateTimeFormatIndex = default;
            // The returned value is a position in CellFormats, which is what Cell.StyleIndex
            // refers to. The first match wins.
            var cellFormatElements = cellFormats.Elements<CellFormat>().ToList();
            for (int i = 0; i < cellFormatElements.Count; i++)
            {
                if (CellNumberFormatIsExactMatch(cellFormatElements[i], DateAndTimeNumberFormatId))
                {
                    dateTimeFormatIndex = (uint)i;
                    return true;
                }
            }

            return false;
        }

        // because OpenXml.Excel adds default children when reading a template from
        // disk, there is no way to use an object initializer with this check
        internal static bool CellNumberFormatIsExactMatch(CellFormat cf, uint dateAndTimeNumberFormatId)
        {
            // Any extra styling, such as a font, border, alignment or protection flag, rules a
            // format out. This keeps date cells from picking up unrelated formatting from a
            // template.
            return !cf.HasChildren
                && cf.NumberFormatId != null && cf.NumberFormatId.Value == dateAndTimeNumberFormatId
                && cf.ApplyNumberFormat?.Value == true
                && cf.BorderId?.Value == 0
                && cf.FillId?.Value == 0
                && cf.FormatId?.Value == 0
                && cf.FontId?.Value == 0
                && cf.QuotePrefix?.HasValue != true
                && cf.PivotButton?.HasValue != true
                && cf.ApplyFont?.HasValue != true
                && cf.ApplyFill?.HasValue != true
                && cf.ApplyBorder?.HasValue != true
                && cf.ApplyAlignment?.HasValue != true
                && cf.ApplyProtection?.HasValue != true;
        }

        private static uint CreateNewDateTimeFormat(CellFormats cellFormats, uint dateAndTimeNumberFormatId)
        {
            // Although the stylesheet could be missing some of the more advanced features of the format,
            // it should still render correctly in Excel and provides the preferred way to format the date.
            cellFormats.AppendChild(new CellFormat
            {
                BorderId = 0,
                FillId = 0,
                FontId = 0,
                NumberFormatId = dateAndTimeNumberFormatId,
                ApplyNumberFormat = true,
                FormatId = 0
            });

            // The post-increment returns the old Count as the new element's zero-based index. For
            // example, Count 1 gives index 1 and leaves Count at 2. This holds only if Count
            // matched the element count before the append.
            uint dateTimeFormatIndex = cellFormats.Count++;
            return dateTimeFormatIndex;
        }

        #endregion

        /// <summary>
        /// Remove the readonly attribute of the binary input file.
        /// If it failed, an exception would be thrown.
        /// </summary>
        private static void RemoveReadOnlyAttribute(string filePath)
        {
            var fileAttribute = LongPathFile.GetAttributes(filePath);
            if (fileAttribute.HasFlag(FileAttributes.ReadOnly))
            {
                LongPathFile.SetAttributes(filePath, fileAttribute & ~FileAttributes.ReadOnly);
            }
        }

        /// <summary>
        /// CreateWorksheet.
        /// </summary>
        public ExcelReportErrorCode CreateWorksheet(string worksheetName)
        {
            // Unlike WriteExcelStringArray, this does not run CheckSheetName and does not replace
            // a sheet of the same name.
            var ret = ExcelReportErrorCode.None;

            if (string.IsNullOrEmpty(worksheetName))
            {
                ret = ExcelReportErrorCode.EmptySheetName;
                return ret;
            }

            try
            {
                WorksheetPart worksheetPart;
                Sheet sheet;
                CreateWorksheetInternal(worksheetName, out worksheetPart, out sheet);
            }
            catch (OpenXmlPackageException)
            {
                ret = ExcelReportErrorCode.InternalError;
                Dispose();
            }

            return ret;
        }

        /// <summary>
        /// Creates a new Worksheet.
        /// </summary>
        private void CreateWorksheetInternal(string worksheetName, out WorksheetPart worksheetPart, out Sheet sheet)
        {
            var workbookPart = _spreadsheetDocument.WorkbookPart;
            // The part's relationship id becomes Sheet.Id, which links the workbook entry to this
            // part.
            worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
            worksheetPart.Worksheet = new Worksheet(new SheetData());

            var sheets = workbookPart.Workbook.GetFirstChild<Sheets>();
            var relationshipId = workbookPart.GetIdOfPart(worksheetPart);

            // With existing ids 1 and 3 this gives 4. Ids freed by deleted sheets are not reused.
            uint sheetId = GetUniqueSheetId(sheets);

            sheet = new Sheet { Id = relationshipId, SheetId = sheetId, Name = worksheetName };
            sheets.Append(sheet);
        }

        /// <summary>
        /// Create a unique drawing ID that does not conflict with
        /// any previously cteated drawings.
        /// </summary>
        /// <param name="drawing">
        /// The collection of drawings on a given worksheet.
        /// </param>
        /// <returns>
        /// A unique ID to use for a new drawing or 1 if this is the
        /// first drawing.
        /// </returns>
        private static uint GetUniqueDrawingId(WorksheetDrawing drawing)
        {
            uint uniqueDrawingId = 1;
            if (drawing.Elements<TwoCellAnchor>().Any())
            {
                var arrayOfDrawingProps = drawing.Descendants<NonVisualDrawingProperties>();
                if (arrayOfDrawingProps.Any())
                {
                    // For existing ids 2 and 5, this gives 6.
                    uniqueDrawingId = arrayOfDrawingProps.Max(nvdp => nvdp.Id.Value) + 1;
                }
            }

            return uniqueDrawingId;
        }

        /// <summary>
        /// Create a unique sheet ID that does not conflict with
        /// any worksheets this instance has already written.
        /// </summary>
        /// <param name="sheets">
        /// The collection of worksheets for the spreadsheet document
        /// being written.
        /// </param>
        /// <returns>
        /// A unique ID to use for a new worksheet or 1 if this is the
        /// first worksheet.
        /// </returns>
        private static uint GetUniqueSheetId(Sheets sheets)
        {
            uint sheetId = 1;
            if (sheets.Elements<Sheet>().Any())
            {
                sheetId = sheets.Elements<Sheet>().Max(s => s.SheetId.Value) + 1;
            }

            return sheetId;
        }

        /// <summary>
        /// Writes to an Excel file.
        /// The For array means channel by channel.
        /// all the values in row 1 will be the header of the first channel, all of row 2 will be second channel,etc.
        /// </summary>
        /// <param name="sheetname"></param>
        /// <param name="data"> A 1D row-major order data array.</param>
        /// <param name="columnnames"> Names used for each channel </param>
        /// <param name="rows"> Number of rows </param>
        /// <param name="cols"> Number of columns</param>
        /// <param name="datatype">1 = Number, 2 = Date, 3= String</param>
        public ExcelReportErrorCode WriteExcelStringArray(string sheetname, string[] data, string[] columnnames, int rows, int cols, ExcelCellDataType datatype)
        {
            // Row 1 holds the column names and the data starts in row 2. Names beyond cols are
            // validated but otherwise ignored. Columns without a name get an empty header and no
            // defined name.
            var ret = CheckSheetName(sheetname);
            if (ret != ExcelReportErrorCode.None)
            {
                return ret;
            }

            // check if column names are valid
            foreach (var definedName in columnnames)
            {
                // The trimmed form is checked because that is the form later stored as the defined
                // name.
                ret = CheckDefinedName(definedName.Trim());
                if (ret != ExcelReportErrorCode.None)
                {
                    return ret;
                }
            }

            // check if array size is valid
            ret = CheckArraySize(rows, cols);
            if (ret != ExcelReportErrorCode.None)
            {
                return ret;
            }

            // Delete the Worksheet of the same name 
            // if one exists
            DeleteAWorkSheet(sheetname);

            // Create the Worksheet
            WorksheetPart worksheetPart;
            Sheet sheet;
            // The old sheet of the same name was removed just above, so the new one does not clash
            // with it.
            CreateWorksheetInternal(sheetname, out worksheetPart, out sheet);

            // create a header column to display column size values. This is a stop gap solution and not the most ideal solution for this problem.
            InsertColumnHeaderIntoWorksheet(worksheetPart.Worksheet, cols, datatype);

            var sheetData = worksheetPart.Worksheet.GetFirstChild<SheetData>();

            // Write out column names
            Row row = new Row();
            for (int j = 0; j < cols; j++)
            {
                if (columnnames.Length > j)
                {
                    row.Append(ConstructCell(columnnames[j], ExcelCellDataType.ExcelString));
                }
                else
                {
                    row.Append(ConstructCell(string.Empty, ExcelCellDataType.ExcelString));
                }
            }
            sheetData.AppendChild(row);

            // Excel Start Index for data
            const int start = 2;

            // Write out data
            for (var i = 0; i < rows; i++)
            {
                row = new Row();
                for (int j = 0; j < cols; j++)
                {
                    // Index into the row-major data array, which must hold at least rows * cols
                    // entries. With cols = 3, row 1 and column 2 read data[5].
                    row.Append(ConstructCell(data[(i * cols) + j], datatype));
                }

                sheetData.AppendChild(row);
            }

            // Create defined names for each column based on range
            var workbookPart = _spreadsheetDocument.WorkbookPart;

            // Workbook.DefinedNames is in the schema in the position required to preserve order of elements 
            // If Workbook.DefinedNames is null and elements are inserted the resulting order is wrong. 
            // This causes the file to load in Excel Open XML SDK with some sheets missing.
            foreach (var element in sheet.GetAttributes())
            {
                string sheetName = string.Empty;
                // Only the new sheet's name attribute can equal sheetname, so the column loop runs
                // once.
                if (element.LocalName == "name")
                {
                    sheetName = element.Value;
                }

                if (sheetName == sheetname)
                {
                    for (var j = 0; j < cols; j++)
                    {
                        if (columnnames.Length > j)
                        {
                            var columnName = GetExcelColumnName(j + 1);
                            var sheetReference = GetSheetNameReferenceText(sheetname);
                            var definedName = new DefinedName
                            {
                                Name = columnnames[j].Trim(),
                                Text = sheetReference + "!$" + columnName + "$" + start + ":$" + columnName + "$" + (rows + 1)
                            };

                            if (workbookPart.Workbook.DefinedNames == null)
                            {
                                workbookPart.Workbook.DefinedNames = new DefinedNames();
                            }

                            foreach (var existing in workbookPart.Workbook.DefinedNames.Elements<DefinedName>().Where(d => d.LocalSheetId == null && string.Compare(d.Name?.Value, columnnames[j].Trim(), true, CultureInfo.InvariantCulture) == 0).ToList())
                            {
                                existing.Remove();
                            }

                            workbookPart.Workbook.DefinedNames.Append(definedName);
                        }
                    }
                }
            }

            worksheetPart.Worksheet.Save();
            return ret;
        }

        private void InsertColumnHeaderIntoWorksheet(Worksheet worksheet, int numCols, ExcelCellDataType dataType)
        {
            if (numCols > 0)
            {
                if (dataType == ExcelCellDataType.ExcelDate)
                {
                    // Columns must come before SheetData in the worksheet schema, hence the insert
                    // at position 0. Only date columns are widened so that the date-time text
                    // fits.
                    worksheet.InsertAt(new Columns(new Column { CustomWidth = true, BestFit = true, Width = 18.0, Max = (uint)numCols, Min = 1 }), 0);
                }
            }
        }

        public ExcelReportErrorCode InsertChartToSheet(string worksheetName, string[] xDataNames, string[] yDataNames, int startColumn, int endColumn, int startRow, int endRow)
        {
            // check sheetname
            var ret = CheckSheetName(worksheetName);
            if (ret != ExcelReportErrorCode.None)
            {
                return ret;
            }

            var workbookPart = _spreadsheetDocument.WorkbookPart;
            var definedNames = workbookPart.Workbook.DefinedNames;

            // check if column names are valid
            foreach (var channelReference in xDataNames)
            {
                // Names are checked before any part is created, so a failed check leaves the
                // document unchanged.
                ret = CheckChannelReference(channelReference, definedNames);
                if (ret != ExcelReportErrorCode.None)
                {
                    return ret;
                }
            }
            foreach (var channelReference in yDataNames)
            {
                ret = CheckChannelReference(channelReference, definedNames);
                if (ret != ExcelReportErrorCode.None)
                {
                    return ret;
                }
            }

            // Find or create worksheet
            Sheet sheet = null;
            foreach (var element in workbookPart.Workbook.Sheets)
            {
                var s = element as Sheet;
                // The comparison is case-insensitive, matching how sheet names are compared
                // elsewhere in this class.
                if (s != null && string.Compare(s.Name, worksheetName, true, CultureInfo.InvariantCulture) == 0)
                {
                    sheet = s;
                    break;
                }
            }

            WorksheetPart worksheetPart;
            if (sheet == null)
            {
                // Doesn't exist, create it
                CreateWorksheetInternal(worksheetName, out worksheetPart, out sheet);
            }
            else
            {
                // Exists, get the part so we can append the image and chart
                worksheetPart = (WorksheetPart)workbookPart.GetPartById(sheet.Id);
            }

            // Find or create the drawing part
            var drawingsPart = worksheetPart.DrawingsPart ?? worksheetPart.AddNewPart<DrawingsPart>();

            // Add a reference in the worksheet part to the drawing if it doesn't already exist
            if (!worksheetPart.Worksheet.Elements<Drawing>().Any())
            {
                // A worksheet has at most one Drawing element. The existing drawings part is
                // reused, so charts accumulate on the same drawing.
                worksheetPart.Worksheet.Append(new Drawing { Id = worksheetPart.GetIdOfPart(drawingsPart) });
            }

            // pass the array of data references and the newly created drawings part
            var chartPart = CreateScatterChart(xDataNames, yDataNames, drawingsPart);

            if (drawingsPart.WorksheetDrawing == null)
            {
                drawingsPart.WorksheetDrawing = new WorksheetDrawing();
            }

            var twoCellAnchor = drawingsPart.WorksheetDrawing.AppendChild(new TwoCellAnchor());
            // DrawingML anchor markers count columns and rows from zero. The two markers set both
            // the position and the size of the chart.
            twoCellAnchor.Append(new FromMarker(new ColumnId(startColumn.ToString(CultureInfo.InvariantCulture)), new ColumnOffset("0"), new RowId(startRow.ToString(CultureInfo.InvariantCulture)), new RowOffset("0")));
            twoCellAnchor.Append(new ToMarker(new ColumnId(endColumn.ToString(CultureInfo.InvariantCulture)), new ColumnOffset("0"), new RowId(endRow.ToString(CultureInfo.InvariantCulture)), new RowOffset("0")));

            var graphicFrame = twoCellAnchor.AppendChild(new GraphicFrame());
            graphicFrame.Macro = string.Empty;

            // The id is computed after the empty anchor was appended, so the TwoCellAnchor check
            // passes even for the first chart. With no properties present yet, it yields 1.
            graphicFrame.Append(new NonVisualGraphicFrameProperties(new NonVisualDrawingProperties { Id = GetUniqueDrawingId(drawingsPart.WorksheetDrawing), Name = string.Empty },
                    new NonVisualGraphicFrameDrawingProperties()));

            // The zero offset and extents are placeholders; the anchor markers above decide the
            // chart's placement.
            graphicFrame.Append(new Transform(
                    new Offset { X = 0, Y = 0 },
                    new Extents { Cx = 0, Cy = 0 }));
            graphicFrame.Append(new Graphic(
                    new GraphicData(new ChartReference { Id = drawingsPart.GetIdOfPart(chartPart) })
                        { Uri = "http://schemas.openxmlformats.org/drawingml/2006/chart" }));

            // ClientData closes the anchor and must follow the graphic frame.
            twoCellAnchor.Append(new ClientData());

            return ret;
        }

        /// <summary>
        /// Creates a Scatter Line chart
        /// </summary>
        private static ChartPart CreateScatterChart(string[] xDataNames, string[] yDataNames, DrawingsPart drawingsPart)
        {
            var chartPart = drawingsPart.AddNewPart<ChartPart>();
            chartPart.ChartSpace = new ChartSpace();
            var chart = chartPart.ChartSpace.AppendChild(new Chart());

            chart.AppendChild(new AutoTitleDeleted() { Val = true });

            var plotArea = chart.AppendChild(new PlotArea());

            plotArea.AppendChild(new Layout());

            var scatterChart = plotArea.AppendChild(new ScatterChart(
            new ScatterStyle() { Val = ScatterStyleValues.Line },
            new VaryColors() { Val = false }));

            // The same zero-based counter serves as both the series index and the plot order.
            var index = 0u;
            foreach (var yData in yDataNames)
            {
                var scatterSeriesElem = new LineChartSeries(
                    new Index { Val = index },
                    new Order { Val = index },
                    new SeriesText(new NumericValue { Text = yData }),
                    new Marker(new Symbol { Val = MarkerStyleValues.Picture }));

                scatterChart.AppendChild(scatterSeriesElem);

                ++index;

                // only append the X values if there are any available
                if (xDataNames.Length > 0)
                {
                    // ensure that the same set of X data is used when it is reused for multiple Y data sets
                    var xIndex = xDataNames.Length >= index ? (int)index - 1 : xDataNames.Length - 1;

                    scatterSeriesElem.AppendChild(new XValues(new NumberReference { Formula = new Formula { Text = GetDefinedNameReferenceText(xDataNames[xIndex]) } }));
                }

                // index was already incremented above, so index - 1 is the current Y name.
                scatterSeriesElem.AppendChild(new YValues(new NumberReference { Formula = new Formula { Text = GetDefinedNameReferenceText(yDataNames[index - 1]) } }));

                // we don't actually use the same series data twice, so just set smooth to false.
                scatterSeriesElem.AppendChild(new Smooth { Val = false });
            }

            scatterChart.AppendChild(new DataLabels(new ShowLegendKey { Val = false }, new ShowValue { Val = false }, new ShowCategoryName { Val = false }, new ShowSeriesName { Val = false }, new ShowPercent { Val = false }, new ShowBubbleSize { Val = false }));

            // Append Axis to the plotArea. 
            scatterChart.Append(new AxisId { Val = 48650112 });
            scatterChart.Append(new AxisId { Val = 48672768 });

            plotArea.Append( 
                new ValueAxis(new AxisId { Val = 48650112 }, new Scaling(new Orientation() { Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Drawing.Charts.OrientationValues>(DocumentFormat.OpenXml.Drawing.Charts.OrientationValues.MinMax) }), new Delete { Val = false }, new AxisPosition { Val = AxisPositionValues.Bottom }, new TickLabelPosition { Val = TickLabelPositionValues.NextTo }, new CrossingAxis { Val = 48672768 }, new Crosses { Val = CrossesValues.AutoZero }, new CrossBetween { Val = CrossBetweenValues.MidpointCategory }),
                new ValueAxis(new AxisId { Val = 48672768 }, new Scaling(new Orientation() { Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Drawing.Charts.OrientationValues>(DocumentFormat.OpenXml.Drawing.Charts.OrientationValues.MinMax) }), new Delete { Val = false }, new AxisPosition { Val = AxisPositionValues.Left }, new TickLabelPosition { Val = TickLabelPositionValues.NextTo }, new CrossingAxis { Val = 48650112 }, new Crosses { Val = CrossesValues.AutoZero }, new CrossBetween { Val = CrossBetweenValues.MidpointCategory }));

            chart.Append(new PlotVisibleOnly() { Val = true }, new DisplayBlanksAs() { Val = DisplayBlanksAsValues.Gap }, new ShowDataLabelsOverMaximum() { Val = false });

            chartPart.ChartSpace.Save();
            return chartPart;
        }

        /// <summary>
        /// Constructs a new Cell
        /// </summary>
        private Cell ConstructCell(string value, ExcelCellDataType cellDataType)
        {
            // The value is stored as given. Date cells use the date cell type together with the
            // date-time style chosen in SetupDateTimeStyleIndex.
            var cell = new Cell { CellValue = new CellValue(value) };
            if (cellDataType == ExcelCellDataType.ExcelNumber)
            {
                cell.DataType = CellValues.Number;
            }
            else if (cellDataType == ExcelCellDataType.ExcelDate)
            {
                cell.DataType = CellValues.Date;
                cell.StyleIndex = _dateTimeFormatIndex;
            }
            else
            {
                cell.DataType = CellValues.String;
            }

            return cell;
        }

        /// <summary>
        /// Deletes a Worksheet
        /// </summary>
        private void DeleteAWorkSheet(string sheetToDelete)
        {
            var workbookPart = _spreadsheetDocument.WorkbookPart;

            foreach (var element in workbookPart.Workbook.Sheets)
            {
                var s = element as Sheet;
                // Only the first case-insensitive match is removed. The immediate return stops the
                // enumeration right after the collection is changed.
                if (s != null && string.Compare(s.Name, sheetToDelete, true, CultureInfo.InvariantCulture) == 0)
                {
                    var worksheetPart = (WorksheetPart)(workbookPart.GetPartById(s.Id));
                    s.Remove();
                    workbookPart.DeletePart(worksheetPart);
                    return;
                }
            }
        }

        /// <summary>
        /// Gets the Excel column name
        /// </summary>
        internal static string GetExcelColumnName(int columnNumber)
        {
            var dividend = columnNumber;
            var columnName = string.Empty;
            while (dividend > 0)
            {
                // Bijective base 26 with no zero digit: 1 gives A, 26 gives Z, 27 gives AA and 28
                // gives AB. Zero or a negative number yields an empty string.
                var modulo = (dividend - 1) % 26;
                columnName = Char.ConvertFromUtf32(65 + modulo) + columnName;
                dividend = (dividend - modulo) / 26;
            }

            return columnName;
        }

        #region Internal Checks

        internal static ExcelReportErrorCode CheckArraySize(int rows, int cols)
        {
            // check if valid array size
            if (rows < 1 || rows > 1048576)
            {
                return ExcelReportErrorCode.RowsOutOfBounds;
            }
            if (cols < 1 || cols > 16384)
            {
                return ExcelReportErrorCode.ColumnsOutOfBounds;
            }
            return ExcelReportErrorCode.None;
        }

        internal static ExcelReportErrorCode CheckChannelReference(string channelReference, DefinedNames definedNames)
        {
            // The name is trimmed and compared case-insensitively. When the workbook has no
            // defined names, every reference fails.
            var c = channelReference.Trim();

            if (definedNames != null)
            {
                foreach (var element in definedNames)
                {
                    if (string.Compare(((DefinedName)element).Name, c, true, CultureInfo.InvariantCulture) == 0)
                    {
                        return ExcelReportErrorCode.None;
                    }
                }
            }

            return ExcelReportErrorCode.InvalidKeywordOrNotExistingColumnName;
        }

        internal static ExcelReportErrorCode CheckDefinedName(string definedName)
        {
            // This checks are based on Excel naming rules https://www.techonthenet.com/excel/formulas/defined_names.php

            // Defined names must not be longer than 255 characters
            // Defined names must not be less than one character
            if (definedName.Length < 1 || definedName.Length > 255)
            {
                return ExcelReportErrorCode.InvalidLengthOfColumnName;
            }

            // First character must be a letter, underscore, or backslash.
            if (!char.IsLetter(definedName, 0) && definedName[0] != '_' && definedName[0] != '\\')
            {
                return ExcelReportErrorCode.InvalidCharColumnName;
            }

            // Only letters, numbers, underscores or periods are allowed in the remaining characters.

            var rest = definedName.Substring(1);
            for (var i = 0; i < rest.Length; i++)
            {
                var character = rest[i];
                if (!char.IsLetter(character) && !char.IsNumber(character) && character != '_' && character != '.')
                {
                    return ExcelReportErrorCode.InvalidCharColumnName;
                }
            }

            // can't be cell reference
            // can't be R1C1 reference style
            var reference = definedName.IndexOfAny("0123456789".ToCharArray());
            if (reference > 0 && reference < 4)
            {
                // check if there's a letter starting match
                var foundMatch = true;
                var columnIndex = 0;
                var columnString = definedName.Substring(0, reference).ToUpper(CultureInfo.InvariantCulture);
                for (var i = 0; i < columnString.Length; i++)
                {
                    var character = columnString[i];
                    if (character < 'A' || character > 'Z')
                    {
                        foundMatch = false;
                        break;
                    }
                    // Letters are read in base 26 with A = 1. For example, "XFD" = 24*676 + 6*26 +
                    // 4 = 16384, the last column.
                    columnIndex = columnIndex * 26 + character - 64;
                }

                int rowIndex;
                if (foundMatch && columnIndex <= 16384 && int.TryParse(definedName.Substring(reference), out rowIndex)
                    && rowIndex >= 0 && rowIndex <= 1048576)
                {
                    return ExcelReportErrorCode.InvalidReferenceInColumnName;
                }
            }

            // A single R or C followed directly by a digit would read as R1C1 notation. So "R1"
            // and "C12x" are both rejected.
            if (reference == 1)
            {
                var tf = definedName.ToUpper(CultureInfo.InvariantCulture)[0];
                if (tf == 'R' || tf == 'C')
                {
                    return ExcelReportErrorCode.InvalidReferenceInColumnName;
                }
            }

            // can't be TRUE, FALSE, R, or C.
            if (definedName.ToUpper(CultureInfo.InvariantCulture) == "TRUE" || definedName.ToUpper(CultureInfo.InvariantCulture) == "FALSE"
                || definedName.ToUpper(CultureInfo.InvariantCulture) == "R" || definedName.ToUpper(CultureInfo.InvariantCulture) == "C")
            {
                return ExcelReportErrorCode.InvalidKeywordOrNotExistingColumnName;
            }

            return ExcelReportErrorCode.None;
        }

        internal static string GetDefinedNameReferenceText(string definedName)
        {
            // trim the defined name because OpenXML insists there is no space between the '!' and the defined name.
            // Also * External Link index must be surrounded by brackets, that's why we have [0]
            // <c:f>[0]!tc_00_YPlot_0</c:f> is correct format. <c:f>[0]!tc_00_YPlot_0 </c:f> is incorrect format, notice space after the last character
            return "[0]!" + definedName.Trim();
        }

        internal static ExcelReportErrorCode CheckSheetName(string sheetName)
        {
            if (sheetName.IndexOfAny(":/\\*?[]".ToCharArray()) != -1)
            {
                return ExcelReportErrorCode.InvalidCharInSheetName;
            }
            if (sheetName.Length < 1 || sheetName.Length > 31)
            {
                return ExcelReportErrorCode.InvalidLenghtOfSheetName;
            }
            // This name is reserved, and the comparison ignores case.
            if (sheetName.ToUpper(CultureInfo.InvariantCulture) == "HISTORY")
            {
                return ExcelReportErrorCode.InvalidKeyWordInSheetName;
            }

            return ExcelReportErrorCode.None;
        }

        // NOTE: if this method is ever made publically visible, it MUST internally check if the sheet name contains carets (`), as that impact
        // how the reference is formed
        internal static string GetSheetNameReferenceText(string sheetName)
        {
            // The name is always quoted, and embedded quotes are doubled. For example, Bob's Data
            // becomes 'Bob''s Data'.
            return $"'{sheetName.Replace("'", "''")}'";
        }

        #endregion Internal Checks

        /// <summary>
        /// Disposal logic. This method is here to support pattern necessary to ensure
        /// resources are cleaned up. This method will be called from one of two places:
        /// From finalizer and from Dispose().
        /// When called from the finalizer, disposing should be false and only unmanaged
        /// resources should be disposed of. When called from Dispose(), disposing should
        /// be true and both managed and unmanaged resources should be disposed of.
        /// </summary>
        /// <param name="disposing">Whether Dispose() was called.</param>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The class declares no finalizer, so the only caller is Dispose(), which passes true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Dispose of managed resources
                if (_spreadsheetDocument != null)
                {
                    _spreadsheetDocument.Dispose();
                }
            }

            // Later calls return early. That lets the finally block above call Dispose after
            // CreateWorksheet has already disposed on failure.
            _disposed = true;
        }
    }
}
