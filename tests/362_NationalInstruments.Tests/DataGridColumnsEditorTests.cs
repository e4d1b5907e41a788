using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // The data grid's columns editor: a column added through it joins the grid's model with a unique header, and the
    // grid's data type (an array of a cluster with one field per column) follows it; the last column can't be deleted.
    public sealed class DataGridColumnsEditorTests : System.IDisposable
    {
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(ControlsTestDefinition), typeof(LVDataGridModel), typeof(LVDataGridColumnModel), typeof(StringControlModel)));

        public void Dispose()
        {
            _host.Dispose();
        }

        [Fact]
        public void ColumnsAddedThroughTheEditorShapeTheGridsDataType()
        {
            var definition = new ControlsTestDefinition();
            SourceFile.Create(_host, definition);
            var grid = LVDataGridModel.Create(ElementCreateInfo.ForNew);
            definition.TransactionManager.TransactTopLevel("Grid", TransactionPurpose.User, () => definition.AddComponent(grid));
            var editor = new DataGridColumnsEditorDataModel(grid, LVDataGridModelBase.LVDataGridColumnTypes);

            editor.AddColumnCommand.Execute(null);
            Assert.False(editor.DeleteColumnCommand.CanExecute(editor.Columns[0]));
            editor.AddColumnCommand.Execute(null);

            var headers = grid.Columns.Select(column => column.Header).ToList();
            Assert.Equal(2, headers.Distinct().Count());
            Assert.True(editor.DeleteColumnCommand.CanExecute(editor.Columns[1]));
            var type = grid.DataGridType;
            Assert.True(type.IsArray());
            Assert.Equal(headers, type.GetElementType().GetFields().Select(field => field.GetName()));
        }
    }
}
