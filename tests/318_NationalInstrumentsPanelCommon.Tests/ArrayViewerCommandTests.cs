/*
 * Each test builds a small literal array, calls one static edit of ArrayViewerContextMenuCommands
 * with the array, its element type, a dimension and an index, and compares the array the edit
 * returns.
 */
using NationalInstruments.PanelCommon.Design;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The array value edits of the array viewer's context menu: deleting and inserting a row or column at the focused
    // cell, and when an array counts as empty.
    public class ArrayViewerCommandTests
    {
        [Fact]
        public void DeletingARowShiftsTheRowsAfterItUp()
        {
            var array = new[,] { { 1, 2 }, { 3, 4 }, { 5, 6 } };

            // Dimension 0 is rows: deleting index 1 of the 3×2 array drops the row {3, 4} and
            // gives back a 2×2 array.
            var result = (int[,])ArrayViewerContextMenuCommands.DeleteDimensionIndex(array, typeof(int), 0, 1);

            Assert.Equal(new[,] { { 1, 2 }, { 5, 6 } }, result);
            // With no array to edit, the delete returns null instead of throwing.
            Assert.Null(ArrayViewerContextMenuCommands.DeleteDimensionIndex(null, typeof(int), 0, 0));
        }

        [Fact]
        public void DeletingTheOnlyColumnLeavesAnEmptyArray()
        {
            // Dimension 1 is columns: removing column 0 of a 2×1 array leaves two rows of length
            // zero, which IsArrayEmpty counts as empty.
            var result = (int[,])ArrayViewerContextMenuCommands.DeleteDimensionIndex(new[,] { { 1 }, { 2 } }, typeof(int), 1, 0);

            Assert.Equal(new[] { 2, 0 }, new[] { result.GetLength(0), result.GetLength(1) });
            Assert.True(ArrayViewerContextMenuCommands.IsArrayEmpty(result));
        }

        [Fact]
        public void InsertingAColumnPlacesTheDefaultValueAndShiftsTheColumnsAfterIt()
        {
            var array = new[,] { { 1, 2 }, { 3, 4 } };

            // After the array come rank 2, element type, dimension 1 (columns), index 1 and value
            // 9, so every row gets 9 at column 1.
            var result = (int[,])ArrayViewerContextMenuCommands.InsertDimensionIndex(array, 2, typeof(int), 1, 1, 9);

            Assert.Equal(new[,] { { 1, 9, 2 }, { 3, 9, 4 } }, result);
        }

        [Fact]
        public void InsertingPastTheEndAppendsAndIntoNoValueMakesOneElement()
        {
            // Index 7 lies past the end of a two-element array, so the value is appended at index
            // 2 instead of failing.
            var appended = ArrayViewerContextMenuCommands.InsertDimensionIndex(new[] { "a", "b" }, 1, typeof(string), 0, 7, "new");
            // From null with rank 2, the insert builds a 1×1 double array holding the given value.
            var created = ArrayViewerContextMenuCommands.InsertDimensionIndex(null, 2, typeof(double), 0, 3, 0.5);

            Assert.Equal(new[] { "a", "b", "new" }, appended);
            Assert.Equal(new[,] { { 0.5 } }, created);
            // With a void element type and no value, nothing is built and the result is null.
            Assert.Null(ArrayViewerContextMenuCommands.InsertDimensionIndex(null, 1, typeof(void), 0, 0, null));
        }
    }
}
