using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// The data model the visual models' foreground color command binds its visual to (the command's creator,
    /// UIModelPropertySymbolDataModel's, and converter; the command itself sets a UniqueId, which registers it in
    /// DocumentCommands, whose strings the tests can't read): it shows the value the selected models share, writes a
    /// value to all of them in one undoable transaction, follows the models' changes, and its converter gives the brush
    /// the visual shows.
    /// </summary>
    public class PropertySymbolCommandTests
    {
        private sealed class Item : IViewModel
        {
            public Item(Element model)
            {
                Model = model;
            }

            public object Model { get; }

            public PlatformVisual View => default(PlatformVisual);

            public IViewModel ParentViewModel => null;
        }

        private static PropertySymbolDataModel DataModelFor(params Element[] selected)
        {
            IEnumerable<IViewModel> selection = selected.Select(element => new Item(element)).ToList();
            return UIModelPropertySymbolDataModel.GetCreator().AttemptToCreate(selection.GetSelectedModels<Element>(), VisualModel.ForegroundSymbol, null, true);
        }

        [Fact]
        public void TheForegroundDataModelSetsTheColorOfTheSelectedModelsInOneUndoableTransaction()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(null, definition);
            var a = new TestVisualModel();
            var b = new TestVisualModel();
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                definition.AddComponent(a);
                definition.AddComponent(b);
            });

            var dataModel = DataModelFor(a, b);
            var changes = new List<string>();
            dataModel.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            Assert.Equal(SMColors.Black, dataModel.Value);

            dataModel.Value = SMColors.Red;
            Assert.Equal(SMColors.Red, a.Foreground);
            Assert.Equal(SMColors.Red, b.Foreground);
            Assert.Contains("Value", changes);

            file.TransactionManager.Undo();
            Assert.Equal(SMColors.Black, a.Foreground);
            Assert.Equal(SMColors.Black, b.Foreground);

            // A model changed elsewhere tells the data model; models that differ show no value, and no brush.
            changes.Clear();
            file.TransactionManager.TransactTopLevel("Color", TransactionPurpose.User, () => a.Foreground = SMColors.Blue);
            Assert.Contains("Value", changes);
            Assert.Null(dataModel.Value);

            var converter = new SMColorToSolidColorBrushConverter();
            Assert.Null(converter.Convert(dataModel.Value, typeof(Brush), null, null));
            var brush = (SolidColorBrush)converter.Convert(SMColors.Blue, typeof(Brush), null, null);
            Assert.Equal(SMColors.Blue, converter.ConvertBack(brush, typeof(object), null, null));
        }

        [Fact]
        public void NoDataModelIsMadeForAnEmptySelection()
        {
            Assert.Null(DataModelFor());
        }
    }
}
