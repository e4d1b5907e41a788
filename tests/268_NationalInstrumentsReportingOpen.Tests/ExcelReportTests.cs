/*
 * Drives the ExcelReport entry points through the IntPtr report handle a VI would hold. NewReport
 * opens a handle, and CreateExcelSheet, WriteExcelArray and InsertExcelChart add to it.
 * CloseReport ends it, after which the .xlsx is reopened read-only with the Open XML SDK so its
 * sheets, cells, defined names, styles and chart parts can be inspected. xUnit builds a new
 * instance per test, so each test gets its own temp folder from the constructor and loses it in
 * Dispose. Two theories tabulate the error codes for sheet and column names, and other facts check
 * that refused calls return a code and leave the workbook unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NationalInstruments.Reporting.OpenXML;
using Xunit;
using Charts = DocumentFormat.OpenXml.Drawing.Charts;
using Xdr = DocumentFormat.OpenXml.Drawing.Spreadsheet;

// Reports written through the library's entry points (as a VI calls them, by report pointer) into a temp folder, then
// read back with the Open XML SDK.
public sealed class ExcelReportTests : IDisposable
{
    /// <summary>
    /// One folder per test instance; the N format gives 32 hex digits with no hyphens, which makes
    /// a plain directory name.
    /// </summary>
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "excelreport-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Made before any test body runs, because NewReport reports InValidPath when the file's
    /// directory is missing.
    /// </summary>
    public ExcelReportTests()
    {
        Directory.CreateDirectory(_folder);
    }

    public void Dispose()
    {
        // The recursive delete removes every workbook the test wrote.
        Directory.Delete(_folder, true);
    }

    /// <summary>
    /// A fresh file name that does not exist yet, so no two reports in one test share a file.
    /// </summary>
    private string NewPath() => Path.Combine(_folder, Guid.NewGuid().ToString("N") + ".xlsx");

    /// <summary>
    /// Asserts success and a non-zero handle, so later calls never receive the zero pointer a
    /// failed create hands back. With fromTemplate set, the path must already hold a workbook.
    /// </summary>
    private static IntPtr Open(string path, string sheet = "Data", bool fromTemplate = false)
    {
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.NewReport(path, sheet, fromTemplate, out IntPtr report));
        Assert.NotEqual(IntPtr.Zero, report);
        return report;
    }

    private static WorksheetPart Sheet(SpreadsheetDocument document, string name)
    {
        // Single throws unless exactly one sheet carries this exact name, so the helper also
        // asserts that the name is unique.
        Sheet sheet = document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Single(s => s.Name == name);
        // The sheet element holds only a relationship id, which the workbook part resolves to the
        // worksheet part.
        return (WorksheetPart)document.WorkbookPart.GetPartById(sheet.Id);
    }

    /// <summary>
    /// Returns the text of every cell, row by row in document order. Every cell must carry a
    /// CellValue or the lambda throws.
    /// </summary>
    private static string[][] Rows(WorksheetPart part) =>
        part.Worksheet.GetFirstChild<SheetData>().Elements<Row>().Select(r => r.Elements<Cell>().Select(c => c.CellValue.Text).ToArray()).ToArray();

    /// <summary>
    /// Exact-case lookup of a workbook-level name, returning its reference, e.g. 'Data'!$A$2:$A$4.
    /// </summary>
    private static string DefinedName(SpreadsheetDocument document, string name) =>
        document.WorkbookPart.Workbook.DefinedNames.Elements<DefinedName>().Single(d => d.Name == name).Text;

    [Fact]
    public void ReportHoldsTheTableItsColumnNamesAndAGraphOfThem()
    {
        string path = NewPath();
        IntPtr report = Open(path);
        // Row-major data: two channels (columns), three samples (rows); a name with spaces round it is stored trimmed.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.WriteExcelArray(report, "Data", new[] { "0", "1.5", "1", "2.5", "2", "3.5" },
                                                                             new[] { "Time", " Volts " }, 3, 2, ExcelCellDataType.ExcelNumber));
        // The four numbers are the anchor, running from column 3 to column 10 and from row 1 to
        // row 15, as the markers below show. The Y name volts differs in case from the written
        // Volts and is still accepted.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.InsertExcelChart(report, "Data", new[] { "Time" }, new[] { "volts" }, 3, 10, 1, 15));
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.CloseReport(report));

        using (var document = SpreadsheetDocument.Open(path, false))
        {
            // NewReport made exactly one sheet, named as given and numbered 1.
            Sheet sheet = document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Single();
            Assert.Equal("Data", sheet.Name.Value);
            Assert.Equal(1u, sheet.SheetId.Value);

            WorksheetPart data = Sheet(document, "Data");
            // One header row, then one row per sample with a value per channel. The header cell
            // keeps " Volts " with its spaces; only the defined name below is trimmed.
            Assert.Equal(new[] { new[] { "Time", " Volts " }, new[] { "0", "1.5" }, new[] { "1", "2.5" }, new[] { "2", "3.5" } }, Rows(data));
            Cell[] cells = data.Worksheet.Descendants<Cell>().ToArray();
            // Descendants walks in document order, so the first two cells are the header, stored
            // as strings, and the rest are the numeric data.
            Assert.All(cells.Take(2), c => Assert.Equal(CellValues.String, c.DataType.Value));
            Assert.All(cells.Skip(2), c => Assert.Equal(CellValues.Number, c.DataType.Value));
            // Only date tables get widened columns.
            Assert.Null(data.Worksheet.GetFirstChild<Columns>());

            // Row 1 is the header, so three samples span rows 2 to 4 of each column; the sheet
            // name is quoted.
            Assert.Equal("'Data'!$A$2:$A$4", DefinedName(document, "Time"));
            Assert.Equal("'Data'!$B$2:$B$4", DefinedName(document, "Volts"));

            // The graph: one scatter series over the named columns, anchored by the given cells.
            Assert.Single(data.Worksheet.Elements<Drawing>());
            Xdr.TwoCellAnchor anchor = data.DrawingsPart.WorksheetDrawing.Elements<Xdr.TwoCellAnchor>().Single();
            Assert.Equal("3", anchor.FromMarker.ColumnId.Text);
            Assert.Equal("1", anchor.FromMarker.RowId.Text);
            Assert.Equal("10", anchor.ToMarker.ColumnId.Text);
            Assert.Equal("15", anchor.ToMarker.RowId.Text);
            ChartPart chart = data.DrawingsPart.ChartParts.Single();
            // The anchor links to its chart through the drawings part's relationship id for that
            // chart part.
            Assert.Equal(data.DrawingsPart.GetIdOfPart(chart), anchor.Descendants<Charts.ChartReference>().Single().Id.Value);
            Charts.ScatterChartSeries series = chart.ChartSpace.Descendants<Charts.ScatterChart>().Single().Elements<Charts.ScatterChartSeries>().Single();
            // The series title is the Y name exactly as passed to InsertExcelChart, not the stored
            // column name.
            Assert.Equal("volts", series.SeriesText.NumericValue.Text);
            // Series refer to the workbook's defined names rather than to cell ranges.
            Assert.Equal("[0]!Time", series.GetFirstChild<Charts.XValues>().NumberReference.Formula.Text);
            Assert.Equal("[0]!volts", series.GetFirstChild<Charts.YValues>().NumberReference.Formula.Text);
            // A scatter chart has two value axes, one for X and one for Y.
            Assert.Equal(2, chart.ChartSpace.Descendants<Charts.ValueAxis>().Count());
        }
    }

    [Fact]
    public void DateTablesUseTheBuiltInDateTimeFormatAndWideColumns()
    {
        string path = NewPath();
        IntPtr report = Open(path);
        // One row of two date strings under the headers Start and Stop.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.WriteExcelArray(report, "Dates", new[] { "2024-01-02T03:04:05", "2024-01-03T00:00:00" },
                                                                             new[] { "Start", "Stop" }, 1, 2, ExcelCellDataType.ExcelDate));
        // A string table on its own sheet, whose cells are compared below with the styling of the
        // date cells.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.WriteExcelArray(report, "Notes", new[] { "ok" }, new[] { "Note" }, 1, 1, ExcelCellDataType.ExcelString));
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.CloseReport(report));

        using (var document = SpreadsheetDocument.Open(path, false))
        {
            // A new workbook gets the default format at 0 and the date-time format (built-in id 22) at 1.
            CellFormat[] formats = document.WorkbookPart.WorkbookStylesPart.Stylesheet.CellFormats.Elements<CellFormat>().ToArray();
            Assert.Equal(2, formats.Length);
            // The Count attribute is kept equal to the number of formats.
            Assert.Equal(2u, document.WorkbookPart.WorkbookStylesPart.Stylesheet.CellFormats.Count.Value);
            Assert.Equal(22u, formats[1].NumberFormatId.Value);
            Assert.True(formats[1].ApplyNumberFormat.Value);

            WorksheetPart dates = Sheet(document, "Dates");
            // Skips the header row; the single data row holds the two dates.
            Cell[] values = dates.Worksheet.GetFirstChild<SheetData>().Elements<Row>().Skip(1).Single().Elements<Cell>().ToArray();
            Assert.All(values, c => Assert.Equal(CellValues.Date, c.DataType.Value));
            // Index 1 is the date-time format checked above.
            Assert.All(values, c => Assert.Equal(1u, c.StyleIndex.Value));
            // The value is stored as the given text, not converted to a serial number.
            Assert.Equal("2024-01-02T03:04:05", values[0].CellValue.Text);
            // One Column element covers both table columns (1-based Min 1, Max 2) at width 18.
            Column column = dates.Worksheet.GetFirstChild<Columns>().Elements<Column>().Single();
            Assert.Equal(1u, column.Min.Value);
            Assert.Equal(2u, column.Max.Value);
            Assert.Equal(18.0, column.Width.Value);

            Cell note = Sheet(document, "Notes").Worksheet.Descendants<Cell>().Last();
            Assert.Equal(CellValues.String, note.DataType.Value);
            // String cells get no style index, so only the date cells use the date format.
            Assert.Null(note.StyleIndex);
            // The initial sheet stays, and each sheet gets the next id.
            Assert.Equal(new uint[] { 1, 2, 3 }, document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(s => s.SheetId.Value));
        }
    }

    [Fact]
    public void TablesAndGraphsLandOnTheSheetsTheyName()
    {
        string path = NewPath();
        // An apostrophe in the sheet name, to check quoting in the defined names.
        IntPtr report = Open(path, "Bob's data");
        // Extra gets sheet id 2, since the initial sheet has 1.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.CreateExcelSheet(report, "Extra"));
        // 28 channels, named past column Z.
        string[] names = Enumerable.Range(1, 28).Select(i => "s_" + i).ToArray();
        // One row of 28 values, so each name covers a single cell.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.WriteExcelArray(report, "Bob's data", Enumerable.Repeat("1", 28).ToArray(), names, 1, 28,
                                                                             ExcelCellDataType.ExcelNumber));
        // Writing a table replaces the sheet of that name (matched without case), the first sheet too; the new sheet
        // takes the next sheet id.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.WriteExcelArray(report, "extra", new[] { "5", "6" }, new[] { "Amps" }, 2, 1,
                                                                             ExcelCellDataType.ExcelNumber));
        // A graph on a sheet that doesn't exist yet makes the sheet; one X column serves every Y column; a second graph
        // joins the first on the same drawing.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.InsertExcelChart(report, "Graphs", new[] { "s_1" }, new[] { "s_27", "s_28" }, 0, 5, 0, 5));
        // GRAPHS matches the Graphs sheet made by the call above. The empty X list leaves this
        // series without X values.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.InsertExcelChart(report, "GRAPHS", new string[0], new[] { "Amps" }, 6, 11, 0, 5));
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.CloseReport(report));

        using (var document = SpreadsheetDocument.Open(path, false))
        {
            // A rewritten sheet carries the name as given to WriteExcelArray, which is how Extra
            // became extra.
            Assert.Equal(new[] { "Bob's data", "extra", "Graphs" }, document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(s => s.Name.Value));
            // Ids traced: at the start Bob's data has 1 and Extra has 2. Rewriting Bob's data
            // gives it 3 and rewriting extra gives 4, and Graphs, made by the first chart, takes
            // 5.
            Assert.Equal(new uint[] { 3, 4, 5 }, document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(s => s.SheetId.Value));
            // The parts of replaced sheets are gone, leaving one part per listed sheet.
            Assert.Equal(3, document.WorkbookPart.WorksheetParts.Count());
            Assert.Equal(new[] { new[] { "Amps" }, new[] { "5" }, new[] { "6" } }, Rows(Sheet(document, "extra")));

            // Inside the quoted name the apostrophe is doubled, and one data row gives a
            // single-cell range.
            Assert.Equal("'Bob''s data'!$A$2:$A$2", DefinedName(document, "s_1"));
            Assert.Equal("'Bob''s data'!$Z$2:$Z$2", DefinedName(document, "s_26"));
            // Columns run A to Z for channels 1 to 26, then AA and AB.
            Assert.Equal("'Bob''s data'!$AA$2:$AA$2", DefinedName(document, "s_27"));
            Assert.Equal("'Bob''s data'!$AB$2:$AB$2", DefinedName(document, "s_28"));
            // Two data rows under the header give rows 2 to 3.
            Assert.Equal("'extra'!$A$2:$A$3", DefinedName(document, "Amps"));

            WorksheetPart graphs = Sheet(document, "Graphs");
            Assert.Single(graphs.Worksheet.Elements<Drawing>());
            Xdr.TwoCellAnchor[] anchors = graphs.DrawingsPart.WorksheetDrawing.Elements<Xdr.TwoCellAnchor>().ToArray();
            // Drawing object ids count from 1 in the order the graphs were inserted on the sheet.
            Assert.Equal(new uint[] { 1, 2 }, anchors.Select(a => a.Descendants<Xdr.NonVisualDrawingProperties>().Single().Id.Value));
            // Each graph has its own chart part under the sheet's single drawings part.
            Assert.Equal(2, graphs.DrawingsPart.ChartParts.Count());

            var first = (ChartPart)graphs.DrawingsPart.GetPartById(anchors[0].Descendants<Charts.ChartReference>().Single().Id);
            Charts.ScatterChartSeries[] series = first.ChartSpace.Descendants<Charts.ScatterChartSeries>().ToArray();
            // Index and order count the series within each chart from 0.
            Assert.Equal(new uint[] { 0, 1 }, series.Select(s => s.Index.Val.Value));
            Assert.Equal(new uint[] { 0, 1 }, series.Select(s => s.Order.Val.Value));
            // The single X column is repeated in every series.
            Assert.All(series, s => Assert.Equal("[0]!s_1", s.GetFirstChild<Charts.XValues>().NumberReference.Formula.Text));
            Assert.Equal(new[] { "[0]!s_27", "[0]!s_28" }, series.Select(s => s.GetFirstChild<Charts.YValues>().NumberReference.Formula.Text));

            var second = (ChartPart)graphs.DrawingsPart.GetPartById(anchors[1].Descendants<Charts.ChartReference>().Single().Id);
            Charts.ScatterChartSeries amps = second.ChartSpace.Descendants<Charts.ScatterChartSeries>().Single();
            // No X names give no XValues element at all.
            Assert.Null(amps.GetFirstChild<Charts.XValues>());
            Assert.Equal("[0]!Amps", amps.GetFirstChild<Charts.YValues>().NumberReference.Formula.Text);
        }
    }

    [Fact]
    public void ATemplateKeepsItsSheetsAndReusesItsPlainDateFormat()
    {
        string path = NewPath();
        // Builds a minimal template with one sheet named Cover and a stylesheet of three cell
        // formats.
        using (var template = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
        {
            WorkbookPart workbook = template.AddWorkbookPart();
            workbook.Workbook = new Workbook(new Sheets());
            WorksheetPart sheet = workbook.AddNewPart<WorksheetPart>();
            sheet.Worksheet = new Worksheet(new SheetData());
            workbook.Workbook.Sheets.Append(new Sheet { Id = workbook.GetIdOfPart(sheet), SheetId = 1, Name = "Cover" });
            workbook.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet
            {
                Fonts = new Fonts(new Font(), new Font(new Bold())) { Count = 2 },
                Fills = new Fills(new Fill()) { Count = 1 },
                Borders = new Borders(new Border()) { Count = 1 },
                CellStyleFormats = new CellStyleFormats(new CellFormat()) { Count = 1 },
                // A date format with a bold font is no plain date format; the one after it is.
                CellFormats = new CellFormats(
                    new CellFormat(),
                    new CellFormat { NumberFormatId = 22, ApplyNumberFormat = true, FontId = 1, FillId = 0, BorderId = 0, FormatId = 0, ApplyFont = true },
                    new CellFormat { NumberFormatId = 22, ApplyNumberFormat = true, FontId = 0, FillId = 0, BorderId = 0, FormatId = 0 }) { Count = 3 },
            };
        }

        // With a template the sheet name argument makes no sheet, so the workbook ends with only
        // Cover and Dates.
        IntPtr report = Open(path, "Unused", fromTemplate: true);
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.WriteExcelArray(report, "Dates", new[] { "2024-05-06T07:08:09" }, new[] { "When" }, 1, 1,
                                                                             ExcelCellDataType.ExcelDate));
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.CloseReport(report));

        using (var document = SpreadsheetDocument.Open(path, false))
        {
            Assert.Equal(new[] { "Cover", "Dates" }, document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(s => s.Name.Value));
            // Dates gets 2, one above the template's sheet id.
            Assert.Equal(new uint[] { 1, 2 }, document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(s => s.SheetId.Value));
            // The template's styles part is reused; no second one is added.
            Assert.Single(document.WorkbookPart.GetPartsOfType<WorkbookStylesPart>());
            // Still three formats, because the template already has a plain date format and
            // nothing is appended.
            Assert.Equal(3, document.WorkbookPart.WorkbookStylesPart.Stylesheet.CellFormats.Elements<CellFormat>().Count());
            // Index 2 is the plain date format. Index 1 also uses format 22 but has a bold font,
            // so it is passed over.
            Assert.Equal(2u, Sheet(document, "Dates").Worksheet.Descendants<Cell>().Last().StyleIndex.Value);
        }
    }

    /// <summary>
    /// Forbidden characters, an empty name, a 32-character name and History in any case are
    /// refused. A 31-character name passes, and Histories passes too, so only the whole name
    /// History is reserved.
    /// </summary>
    public static TheoryData<string, ExcelReportErrorCode> SheetNames => new TheoryData<string, ExcelReportErrorCode>
    {
        { "a:b", ExcelReportErrorCode.InvalidCharInSheetName },
        { "a/b", ExcelReportErrorCode.InvalidCharInSheetName },
        { "[x]", ExcelReportErrorCode.InvalidCharInSheetName },
        { "", ExcelReportErrorCode.InvalidLenghtOfSheetName },
        { new string('s', 32), ExcelReportErrorCode.InvalidLenghtOfSheetName },
        { "History", ExcelReportErrorCode.InvalidKeyWordInSheetName },
        { "hIsToRy", ExcelReportErrorCode.InvalidKeyWordInSheetName },
        { new string('s', 31), ExcelReportErrorCode.None },
        { "Histories", ExcelReportErrorCode.None },
    };

    [Theory]
    [MemberData(nameof(SheetNames))]
    public void SheetNamesFollowExcelsRules(string name, ExcelReportErrorCode expected)
    {
        // The name of a new report's first sheet is checked before the file is made.
        string path = NewPath();
        // The name is checked before the file is made, so a refused name leaves no file behind.
        ExcelReportErrorCode created = ExcelReport.NewReport(path, name, false, out IntPtr first);
        Assert.Equal(expected, created);
        Assert.Equal(expected == ExcelReportErrorCode.None, File.Exists(path));
        // Only a successful create yields a handle to close.
        if (created == ExcelReportErrorCode.None)
        {
            ExcelReport.CloseReport(first);
        }

        // Tables and graphs check the sheet they name the same way.
        IntPtr report = Open(NewPath());
        // WriteExcelArray applies the same sheet-name checks.
        Assert.Equal(expected, ExcelReport.WriteExcelArray(report, name, new[] { "1" }, new[] { "x" }, 1, 1, ExcelCellDataType.ExcelNumber));
        // When the name passes, the chart's x refers to the column written by the line above, so
        // the chart succeeds as well.
        Assert.Equal(expected, ExcelReport.InsertExcelChart(report, name, new[] { "x" }, new[] { "x" }, 0, 1, 0, 1));
        ExcelReport.CloseReport(report);
    }

    /// <summary>
    /// Names are trimmed before the length check, so blanks count as empty; 255 characters pass and
    /// 256 fail. A leading digit, a space or a hyphen is refused. Names that read as references,
    /// such as A1, R1 and XFD1048576, are refused, and so are keywords like TRUE. A leading
    /// underscore or backslash and a dot are allowed.
    /// </summary>
    public static TheoryData<string, ExcelReportErrorCode> ColumnNames => new TheoryData<string, ExcelReportErrorCode>
    {
        { "", ExcelReportErrorCode.InvalidLengthOfColumnName },
        { "   ", ExcelReportErrorCode.InvalidLengthOfColumnName },
        { new string('n', 256), ExcelReportErrorCode.InvalidLengthOfColumnName },
        { "1st", ExcelReportErrorCode.InvalidCharColumnName },
        { "two words", ExcelReportErrorCode.InvalidCharColumnName },
        { "a-b", ExcelReportErrorCode.InvalidCharColumnName },
        { "A1", ExcelReportErrorCode.InvalidReferenceInColumnName },
        { "xfd1048576", ExcelReportErrorCode.InvalidReferenceInColumnName },
        { "R1", ExcelReportErrorCode.InvalidReferenceInColumnName },
        { "c12x", ExcelReportErrorCode.InvalidReferenceInColumnName },
        { "TRUE", ExcelReportErrorCode.InvalidKeywordOrNotExistingColumnName },
        { "r", ExcelReportErrorCode.InvalidKeywordOrNotExistingColumnName },
        // Past the last column or row, or past three letters, a letters-then-digits name is no cell.
        { "XFE1", ExcelReportErrorCode.None },
        { "A1048577", ExcelReportErrorCode.None },
        { "ABCD1", ExcelReportErrorCode.None },
        { "_v.1", ExcelReportErrorCode.None },
        { "\\path", ExcelReportErrorCode.None },
        { new string('n', 255), ExcelReportErrorCode.None },
    };

    [Theory]
    [MemberData(nameof(ColumnNames))]
    public void ColumnNamesMustBeValidDefinedNames(string name, ExcelReportErrorCode expected)
    {
        string path = NewPath();
        IntPtr report = Open(path);
        // One column and one row; a refused name means nothing is written.
        Assert.Equal(expected, ExcelReport.WriteExcelArray(report, "Data", new[] { "1" }, new[] { name }, 1, 1, ExcelCellDataType.ExcelNumber));
        ExcelReport.CloseReport(report);
        using (var document = SpreadsheetDocument.Open(path, false))
        {
            // A refused table writes nothing.
            Assert.Equal(expected == ExcelReportErrorCode.None, document.WorkbookPart.Workbook.DefinedNames != null);
            // After success, skipping the header and one data row leaves nothing. After a refusal,
            // the sheet has no rows at all.
            Assert.Empty(Sheet(document, "Data").Worksheet.Descendants<Row>().Skip(expected == ExcelReportErrorCode.None ? 2 : 0));
        }
    }

    [Fact]
    public void RewritingATableMovesItsColumnNamesToTheNewTable()
    {
        string path = NewPath();
        IntPtr report = Open(path);
        // The first table on Data names its column Volts.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.WriteExcelArray(report, "Data", new[] { "1" }, new[] { "Volts" }, 1, 1, ExcelCellDataType.ExcelNumber));
        // Data is rewritten with two rows under volts, a name that differs only in case.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.WriteExcelArray(report, "Data", new[] { "1", "2" }, new[] { "volts" }, 2, 1, ExcelCellDataType.ExcelNumber));
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.CloseReport(report));

        using (var document = SpreadsheetDocument.Open(path, false))
        {
            // Names are matched without case, so the workbook keeps one name, on the new table.
            Assert.Single(document.WorkbookPart.Workbook.DefinedNames.Elements<DefinedName>());
            // The exact-case lookup finds volts, so the kept name takes the new spelling and the
            // new range of rows 2 to 3.
            Assert.Equal("'Data'!$A$2:$A$3", DefinedName(document, "volts"));
        }
    }

    [Fact]
    public void RefusedTablesAndGraphsLeaveTheReportAsItWas()
    {
        string path = NewPath();
        IntPtr report = Open(path);
        string[] one = { "1" };
        // Row counts must lie between 1 and 1048576, and column counts between 1 and 16384. Zero
        // and one past the limit are refused on each side.
        Assert.Equal(ExcelReportErrorCode.RowsOutOfBounds, ExcelReport.WriteExcelArray(report, "Data", one, new[] { "x" }, 0, 1, ExcelCellDataType.ExcelNumber));
        Assert.Equal(ExcelReportErrorCode.RowsOutOfBounds, ExcelReport.WriteExcelArray(report, "Data", one, new[] { "x" }, 1048577, 1, ExcelCellDataType.ExcelNumber));
        Assert.Equal(ExcelReportErrorCode.ColumnsOutOfBounds, ExcelReport.WriteExcelArray(report, "Data", one, new[] { "x" }, 1, 0, ExcelCellDataType.ExcelNumber));
        Assert.Equal(ExcelReportErrorCode.ColumnsOutOfBounds, ExcelReport.WriteExcelArray(report, "Data", one, new[] { "x" }, 1, 16385, ExcelCellDataType.ExcelNumber));
        // The one accepted table, which defines the name Volts.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.WriteExcelArray(report, "Data", one, new[] { "Volts" }, 1, 1, ExcelCellDataType.ExcelNumber));

        // Graphs may name only columns written before (trimmed, without case); a workbook with no names has none to name.
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.InsertExcelChart(report, "Graph", new string[0], new[] { " VOLTS " }, 0, 1, 0, 1));
        // Time was never written, so the chart is refused and the Other sheet is not made.
        Assert.Equal(ExcelReportErrorCode.InvalidKeywordOrNotExistingColumnName,
                     ExcelReport.InsertExcelChart(report, "Other", new[] { "Time" }, new[] { "Volts" }, 0, 1, 0, 1));
        // One unknown Y name refuses the whole chart, even though Volts is valid.
        Assert.Equal(ExcelReportErrorCode.InvalidKeywordOrNotExistingColumnName,
                     ExcelReport.InsertExcelChart(report, "Other", new string[0], new[] { "Volts", "Amps" }, 0, 1, 0, 1));
        // Here an empty sheet name gives EmptySheetName, while NewReport returns
        // InvalidLenghtOfSheetName for the same input.
        Assert.Equal(ExcelReportErrorCode.EmptySheetName, ExcelReport.CreateExcelSheet(report, ""));
        Assert.Equal(ExcelReportErrorCode.None, ExcelReport.CloseReport(report));

        // A fresh report with no tables has no defined names for a chart to use.
        IntPtr empty = Open(NewPath());
        Assert.Equal(ExcelReportErrorCode.InvalidKeywordOrNotExistingColumnName,
                     ExcelReport.InsertExcelChart(empty, "Data", new string[0], new[] { "Volts" }, 0, 1, 0, 1));
        ExcelReport.CloseReport(empty);

        using (var document = SpreadsheetDocument.Open(path, false))
        {
            // Other never appears, since both charts naming it were refused.
            Assert.Equal(new[] { "Data", "Graph" }, document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(s => s.Name.Value));
            // Only the accepted table is on Data: header Volts and value 1.
            Assert.Equal(new[] { new[] { "Volts" }, new[] { "1" } }, Rows(Sheet(document, "Data")));
            Assert.Single(document.WorkbookPart.Workbook.DefinedNames.Elements<DefinedName>());
            // Only the chart that passed was added to Graph.
            Assert.Single(Sheet(document, "Graph").DrawingsPart.ChartParts);
        }
    }

    [Fact]
    public void BadPathsFilesAndReportReferencesAreReported()
    {
        // A path whose directory does not exist is invalid, and the handle stays zero.
        Assert.Equal(ExcelReportErrorCode.InValidPath, ExcelReport.NewReport(Path.Combine(_folder, "missing", "r.xlsx"), "Data", false, out IntPtr report));
        Assert.Equal(IntPtr.Zero, report);
        Assert.Equal(ExcelReportErrorCode.InValidPath, ExcelReport.NewReport("", "Data", false, out report));
        // A null path gets EmptyPath, while an empty string gets InValidPath.
        Assert.Equal(ExcelReportErrorCode.EmptyPath, ExcelReport.NewReport(null, "Data", false, out report));
        Assert.Equal(IntPtr.Zero, report);

        // A template that isn't there.
        Assert.Equal(ExcelReportErrorCode.PermissionError, ExcelReport.NewReport(Path.Combine(_folder, "none.xlsx"), "Data", true, out report));
        // No handle comes back when the template cannot be opened.
        Assert.Equal(IntPtr.Zero, report);

        // A zero pointer (what a failed create hands back) and a pointer to anything but a report are refused by every call.
        GCHandle other = GCHandle.Alloc("not a report");
        try
        {
            // Both pointers go through all four calls.
            foreach (IntPtr pointer in new[] { IntPtr.Zero, GCHandle.ToIntPtr(other) })
            {
                // The GCHandle pointer is a valid handle to a string, not to a report, and it is
                // still refused.
                Assert.Equal(ExcelReportErrorCode.InvalidReportReference, ExcelReport.CreateExcelSheet(pointer, "Data"));
                Assert.Equal(ExcelReportErrorCode.InvalidReportReference,
                             ExcelReport.WriteExcelArray(pointer, "Data", new[] { "1" }, new[] { "x" }, 1, 1, ExcelCellDataType.ExcelNumber));
                Assert.Equal(ExcelReportErrorCode.InvalidReportReference, ExcelReport.InsertExcelChart(pointer, "Data", new string[0], new[] { "x" }, 0, 1, 0, 1));
                Assert.Equal(ExcelReportErrorCode.InvalidReportReference, ExcelReport.CloseReport(pointer));
            }
        }
        finally
        {
            // Freed in finally so the handle is released even when an assertion throws.
            other.Free();
        }
    }
}
