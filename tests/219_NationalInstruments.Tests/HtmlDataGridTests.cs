/*
 * Checks the JSON the HTML generator builds for data grids and their columns, and the grid model's
 * automatic adjustments when columns or types change. Most tests start from a new grid and add
 * columns through AddColumn, because a column's index depends on the order of InsertColumn calls.
 * Generated output is read through IControlBuilderProvider.ControlBuilder as an indexable JSON
 * object.
 */
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    public class HtmlDataGridTests
    {
        /// <summary>
        /// The column is created by the grid itself, given its header, and then inserted, so the
        /// first column added gets index 0 and the next gets index 1.
        /// </summary>
        private static HtmlDataGridColumnModel AddColumn(HtmlDataGridModel grid, string header)
        {
            var column = (HtmlDataGridColumnModel)grid.CreateColumnModel();
            column.Header = header;
            grid.InsertColumn(column);
            return column;
        }

        [Fact]
        public void Column_SendsTheGridFieldAtItsIndex_AndItsIndexOnlyWhenInternalPropertiesAreAsked()
        {
            var grid = HtmlDataGridModel.Create(ElementCreateInfo.ForNew);
            AddColumn(grid, "Name");
            var price = AddColumn(grid, "Price");

            var json = ((IControlBuilderProvider)HtmlGenerationHelper2.GenerateHtmlForModel(price, new HtmlGenerationContext(HtmlGenerationHints.None))).ControlBuilder;
            // The field name sent is the header text.
            Assert.Equal("Price", (string)json["fieldName"]);
            Assert.False(json.ContainsKey("index"));

            // Price was inserted after Name, so its index is 1, and this method is the only place
            // the index appears.
            var indexAndField = price.SerializeIndexAndFieldName();
            Assert.Equal(1, (int)indexAndField["index"]);
            Assert.Equal("Price", (string)indexAndField["fieldName"]);
        }

        [Fact]
        public void Column_SendsItsSetAggregatesByTypeWithTheirLabelAndFormat()
        {
            var grid = HtmlDataGridModel.Create(ElementCreateInfo.ForNew);
            var column = AddColumn(grid, "Price");
            // Aggregates need a numeric text box element together with a numeric value type; the
            // CanShowAggregates test shows that a value type alone is not enough.
            column.ColumnElement = HtmlNumericTextBoxModel.Create(ElementCreateInfo.ForNew);
            column.ValueType = PFTypes.Double;
            column.AggregatesEnabled = true;
            var aggregates = HtmlDataGridColumnAggregatesModel.Create(ElementCreateInfo.ForNew);
            var sum = HtmlDataGridColumnAggregateModel.Create(ElementCreateInfo.ForNew);
            sum.AggregateType = HtmlDataGridColumnAggregateType.Sum;
            sum.Label = "Total";
            aggregates.AddAggregate(sum);
            // The second aggregate keeps its default settings; only one item comes out, so that
            // aggregate is not sent.
            aggregates.AddAggregate(HtmlDataGridColumnAggregateModel.Create(ElementCreateInfo.ForNew));
            column.Aggregates = aggregates;

            var json = ((IControlBuilderProvider)HtmlGenerationHelper2.GenerateHtmlForModel(column, new HtmlGenerationContext(HtmlGenerationHints.None))).ControlBuilder;
            var items = json["aggregates"]["items"];
            Assert.Equal(1, items.Count);
            // Items are keyed by the aggregate type's HTML name, and each carries its label and
            // format.
            Assert.Equal("Total", (string)items[HtmlDataGridColumnAggregateType.Sum.GetHtmlName()]["label"]);
            // This is the same format string that the cluster test expects on a numeric text box
            // made for a double field.
            Assert.Equal("LV:G6", (string)items[HtmlDataGridColumnAggregateType.Sum.GetHtmlName()]["format"]);
        }

        [Fact]
        public void AGridTakingAnArrayOfClusters_GetsAColumnPerFieldWithTheHtmlControlOfItsType()
        {
            var grid = HtmlDataGridModel.Create(ElementCreateInfo.ForNew);
            var cluster = PFTypes.Factory.DefineCluster();
            cluster.DefineField(PFTypes.String, "Name");
            cluster.DefineField(PFTypes.Double, "Price");
            cluster.DefineField(PFTypes.Boolean, "InStock");

            // Setting an array of clusters as the representation type makes one column per field,
            // in field order, headed by the field name.
            grid.RepresentationType = cluster.CreateType().MakeArray();

            var columns = grid.Columns.ToList();
            Assert.Equal(new[] { "Name", "Price", "InStock" }, columns.Select(c => c.Header));
            Assert.IsType<HtmlStringControlModel>(columns[0].ColumnElement);
            // The string field gets a string control, the double gets a numeric text box with this
            // format, and the boolean gets a check box.
            Assert.Equal("LV:G6", Assert.IsType<HtmlNumericTextBoxModel>(columns[1].ColumnElement).ValueFormatter);
            Assert.IsType<HtmlCheckBoxModel>(columns[2].ColumnElement);
        }

        [Fact]
        public void Grid_SendsItsOptionsAsJson()
        {
            var grid = HtmlDataGridModel.Create(ElementCreateInfo.ForNew);
            AddColumn(grid, "Name");
            grid.AllowPaging = true;

            var json = ((IControlBuilderProvider)HtmlGenerationHelper2.GenerateHtmlForModel(grid, new HtmlGenerationContext(HtmlGenerationHints.None))).ControlBuilder;

            Assert.True((bool)json["allowPaging"]);
            // The row height was never set, yet 22 is sent because that is the grid's default.
            Assert.Equal(22.0, (double)json["rowHeight"]);
        }

        [Fact]
        public void ASliderPutInAColumn_RaisesTheGridRowHeightTo55()
        {
            var grid = HtmlDataGridModel.Create(ElementCreateInfo.ForNew);
            var column = AddColumn(grid, "Level");
            // A new column with the default element leaves the row height at 22.
            Assert.Equal(22.0, grid.RowHeight);

            column.ColumnElement = HtmlSliderModel.Create(ElementCreateInfo.ForNew);

            // Placing a slider in a column raises the grid's row height from 22 to 55.
            Assert.Equal(55.0, grid.RowHeight);
        }

        [Fact]
        public void CanShowAggregates_OnlyNumericColumnsOfAtMost32BitIntegersOrFloats()
        {
            var grid = HtmlDataGridModel.Create(ElementCreateInfo.ForNew);
            var column = AddColumn(grid, "Value");
            column.ValueType = PFTypes.Double;
            // A double value type on the column's default element is not enough to allow
            // aggregates.
            Assert.False(column.CanShowAggregates());

            // After the element is replaced, the value type is set again before the check.
            column.ColumnElement = HtmlNumericTextBoxModel.Create(ElementCreateInfo.ForNew);
            column.ValueType = PFTypes.Double;
            Assert.True(column.CanShowAggregates());
            // The type-only overload allows the 8-bit unsigned integer but refuses 64-bit integers
            // and strings.
            Assert.True(HtmlDataGridColumnModelExtensions.CanShowAggregates(PFTypes.UInt8));
            Assert.False(HtmlDataGridColumnModelExtensions.CanShowAggregates(PFTypes.Int64));
            Assert.False(HtmlDataGridColumnModelExtensions.CanShowAggregates(PFTypes.String));
        }
    }
}
