using System.ComponentModel;
using NationalInstruments.Controls.Primitives.Tables.Internal;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// The front-panel table's value, as its context menu changes it: a row or column inserted before an index moves the
    /// later ones on and is empty, one inserted past the end grows the table to reach it, a deleted one closes up, and the
    /// array shown is left as it was; the grid's columns, one a column of the array, read and write its elements.
    /// </summary>
    public class TableValueTests
    {
        private static TableValue Table()
        {
            return new TableValue(new[,] { { "a", "b" }, { "c", "d" } });
        }

        [Fact]
        public void InsertedRowsAndColumnsAreEmptyAndMoveTheLaterOnesOn()
        {
            TableValue table = Table();

            var rowInserted = (string[,])table.CopyWith(0, 1, true);
            Assert.Equal(new[,] { { "a", "b" }, { "", "" }, { "c", "d" } }, rowInserted);

            var columnPastTheEnd = (string[,])table.CopyWith(1, 3, true);
            Assert.Equal(new[,] { { "a", "b", "", "" }, { "c", "d", "", "" } }, columnPastTheEnd);

            Assert.Equal(new[,] { { "b" }, { "d" } }, (string[,])table.CopyWith(1, 0, false));
            Assert.Equal(new[,] { { "a", "b" } }, (string[,])table.CopyWith(0, 1, false));
            Assert.Equal(new[,] { { "a", "b" }, { "c", "d" } }, (string[,])table.Source);
        }

        [Fact]
        public void EachColumnOfTheArrayIsAGridColumnReadingAndWritingItsElements()
        {
            TableValue table = Table();
            PropertyDescriptorCollection columns = ((ITypedList)table).GetItemProperties(null);
            Assert.Equal(2, columns.Count);
            Assert.Equal(2, table.Count);

            Assert.Equal("c", columns[0].GetValue(table[1]));
            columns[1].SetValue(table[0], "e");
            Assert.Equal("e", ((string[,])table.Source)[0, 1]);
        }
    }
}
