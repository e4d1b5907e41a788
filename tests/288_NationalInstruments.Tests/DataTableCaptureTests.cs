/*
 * Builds a DataTableViewModel over a NativeDataElement that returns a fixed value, reads its rows
 * through TableData and its columns through the ITypedList property descriptors. Capturing is
 * checked through DataElementsForCapture, which must hold exactly one element: the whole value
 * when nothing is selected, otherwise the part inside SelectedRange, whose X is the column and Y
 * the grid row. A waveform table puts four header rows before its samples, so a grid row maps to a
 * sample by subtracting HeaderOffset.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The data table viewer: how a value is laid out in its rows and columns, and what capturing the table's selection
    /// records (the selected cells of an array, the selected rows of a waveform, the whole value without a selection).
    /// </summary>
    public class DataTableCaptureTests
    {
        /// <summary>
        /// The element's type is taken from the value itself through GetValriTor, and oneBased is
        /// handed on to the view model.
        /// </summary>
        private static DataTableViewModel Table(object value, bool oneBased = false)
        {
            var element = new NativeDataElement(() => value, "Data", "Source", value.GetValriTor());
            return new DataTableViewModel(element, oneBased);
        }

        private static object Captured(DataTableViewModel table) => table.DataElementsForCapture.Single().Value;

        /// <summary>
        /// Cell text is read through the property descriptor at the column index, applied to the
        /// row object at the row index.
        /// </summary>
        private static string Cell(DataTableViewModel table, int row, int column)
        {
            var columns = ((ITypedList)table.TableData).GetItemProperties(null);
            return (string)columns[column].GetValue(table.TableData[row]);
        }

        [Fact]
        public void ATwoDimensionalArrayShowsItsFirstDimensionAcrossTheColumns()
        {
            // A 2 by 3 array with its first dimension across the columns gives 3 rows of 2
            // columns: cell (row 0, column 1) is element [1,0], which is 4, and cell (row 2,
            // column 0) is element [0,2], which is 3.
            var table = Table(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } }, oneBased: true);

            Assert.Equal(3, table.TableData.Count);
            // The column names count from 1 because the table was made one-based.
            Assert.Equal(new[] { "1", "2" }, ((ITypedList)table.TableData).GetItemProperties(null).Cast<PropertyDescriptor>().Select(column => column.Name));
            Assert.Equal(4.0.ToString(), Cell(table, 0, 1));
            Assert.Equal(3.0.ToString(), Cell(table, 2, 0));
            Assert.True(table.IsDataAvailable);
            Assert.False(Table(new double[0]).IsDataAvailable);
        }

        [Fact]
        public void CapturingWithoutASelectionRecordsTheWholeValueUnderTheElementsNameAndType()
        {
            var value = new[] { 1.0, 2.0, 3.0 };
            var table = Table(value);

            var captured = table.DataElementsForCapture.Single();

            Assert.Same(value, captured.Value);
            Assert.Equal("Data", captured.Name);
            Assert.Equal(value.GetValriTor(), captured.DataType);
            Assert.True(table.CanCapture);
        }

        [Fact]
        public void CapturingASelectionOfAnArrayRecordsOnlyTheSelectedCells()
        {
            var rows = Table(new[] { 10.0, 11.0, 12.0, 13.0 });
            // Column 0, rows 1 through 2 with both ends included, which are the elements 11 and
            // 12.
            rows.SelectedRange = new Rect(new Point(0, 1), new Point(0, 2));
            Assert.Equal(new object[] { 11.0, 12.0 }, (object[])Captured(rows));

            var cells = Table(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } });
            // Column 1 is first index 1 and rows 1 to 2 are second indices 1 and 2, so the capture
            // is a 1 by 2 array holding elements [1,1] and [1,2], which are 5 and 6.
            cells.SelectedRange = new Rect(new Point(1, 1), new Point(1, 2));
            var subset = (object[,])Captured(cells);
            Assert.Equal(1, subset.GetLength(0));
            Assert.Equal(new object[] { 5.0, 6.0 }, subset.Cast<object>());
        }

        [Fact]
        public void AWaveformTableHasFourHeaderRowsAndCapturesTheSamplesOfTheSelectedRows()
        {
            var waveform = AnalogWaveform<double>.FromArray1D(Enumerable.Range(0, 10).Select(i => (double)i).ToArray());
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(1.0), new PrecisionDateTime(new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc)));
            var table = Table(waveform);
            Assert.Equal(4, table.HeaderOffset);
            // Ten samples plus four header rows give 14 grid rows.
            Assert.Equal(14, table.TableData.Count);

            // Grid rows 6 to 8 are the samples 2 to 4 (time and value columns 0 and 1).
            table.SelectedRange = new Rect(new Point(0, 6), new Point(1, 8));
            var captured = (AnalogWaveform<double>)Captured(table);
            Assert.Equal(new[] { 2.0, 3.0, 4.0 }, captured.GetRawData());

            // A selection of header rows only takes every sample.
            table.SelectedRange = new Rect(new Point(0, 0), new Point(1, 2));
            // Rows 0 to 2 lie inside the header, so no sample row is selected and all ten samples
            // are captured.
            Assert.Equal(10, ((AnalogWaveform<double>)Captured(table)).SampleCount);
        }
    }
}
