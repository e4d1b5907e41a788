/*
 * Builds a combo box with string items in a source file, wraps it in
 * SelectorItemsEditControlDataModel through a stub view model, and drives the editor's commands
 * and drag methods. Results are read back from the combo box's items. TestComboBox stores its
 * items as owned components, so SelectorInfos follows component order, and adding or removing an
 * item adds or removes a component.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>An item of the tests' combo box.</summary>
    public sealed class TestComboBoxItem : SelectorInfoModel
    {
    }

    /// <summary>A text combo box of the tests: a control whose items are its components.</summary>
    public sealed class TestComboBox : VisualModel, IComboBoxSelectorModel
    {
        /// <summary>
        /// The owned component collection serves both as the control's Components and, filtered to
        /// selector items, as its SelectorInfos.
        /// </summary>
        private readonly OwnerComponentCollection _items;

        public TestComboBox()
        {
            _items = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _items;

        public override XName XmlElementName => XName.Get("TestComboBox", PanelTestDefinition.Namespace);

        public ValriTor ValueType { get; set; } = PFTypes.String;

        public object Value { get; set; }

        public IEnumerable<ISelectorInfoModel> SelectorInfos => _items.OfType<ISelectorInfoModel>();

        public bool AllowUndefinedValueEntry { get; set; }

        public bool AllowDifferentText { get; set; }

        public bool IsTypeAheadEnabled { get; set; }

        /// <summary>
        /// The items are snapshotted with ToList before removal, since each removal changes the
        /// collection being enumerated.
        /// </summary>
        public void ClearSelectorInfos() => RemoveSelectorInfos(SelectorInfos.ToList());

        public void RemoveSelectorInfos(IEnumerable<ISelectorInfoModel> infosToRemove) => infosToRemove.ToList().ForEach(RemoveSelectorInfo);

        /// <summary>
        /// The casts require every item to be an Element; the TestComboBoxItem made by
        /// CreateInfoModel is one.
        /// </summary>
        public void AddSelectorInfo(ISelectorInfoModel info) => AddComponent((Element)info);

        public void RemoveSelectorInfo(ISelectorInfoModel info) => RemoveComponent((Element)info);

        public ISelectorInfoModel CreateInfoModel() => new TestComboBoxItem();
    }

    // The selector items editor of the configuration pane: adding, deleting, dragging and renaming a combo box's
    // items. (The numeric selectors' values can't be checked here: the data type descriptors (356) have no converters
    // from text to numbers, which the editor's validation parses numeric values with.)
    public class SelectorItemsEditorTests
    {
        /// <summary>
        /// A minimal view model that hands the combo box to the editor as Model; it has no real
        /// view and no parent.
        /// </summary>
        private sealed class SelectorViewModel : ISelectorEditItemsViewModel
        {
            public object Model { get; set; }

            public PlatformVisual View => PlatformVisual.NullVisual;

            public IViewModel ParentViewModel => null;

            public int SelectedIndex => 0;
        }

        private static (TestComboBox comboBox, SelectorItemsEditControlDataModel editor) CreateEditor(params string[] names)
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var comboBox = new TestComboBox();
            // The control and its items are added inside one top-level transaction, and each
            // item's value is set equal to its name.
            file.TransactionManager.TransactTopLevel("Combo box", TransactionPurpose.User, () =>
            {
                definition.AddComponent(comboBox);
                foreach (var name in names)
                {
                    comboBox.AddSelectorInfo(new TestComboBoxItem { DisplayValue = name, Value = name, ValueType = PFTypes.String });
                }
            });
            var editor = new SelectorItemsEditControlDataModel(new SelectorViewModel { Model = comboBox });
            return (comboBox, editor);
        }

        private static IEnumerable<object> Names(TestComboBox comboBox) => comboBox.SelectorInfos.Select(info => info.DisplayValue);

        [Fact]
        public void AddingAnItemAppendsAnEmptyItemAndMakesItCurrent()
        {
            var (comboBox, editor) = CreateEditor("Low", "High");

            editor.AddItemCommand.Execute(null);

            Assert.Equal(new object[] { "Low", "High", string.Empty }, Names(comboBox));
            // The new item's value is the empty string, matching its empty name.
            Assert.Equal(string.Empty, comboBox.SelectorInfos.Last().Value);
            Assert.Equal(3, editor.EditableSelectorInfoItems.Count);
            // Index 2 is the new third row, so the editor makes it current.
            Assert.Equal(2, editor.CurrentElementIndex);
        }

        [Fact]
        public void DeletingAnItemRemovesItAndTheLastItemCannotBeDeleted()
        {
            var (comboBox, editor) = CreateEditor("Low", "Mid", "High");

            Assert.True(editor.DeleteItemCommand.CanExecute(null));
            // Deleting the last row, High, leaves the current index at 1, the row before it.
            editor.DeleteItem(editor.EditableSelectorInfoItems[2]);

            Assert.Equal(new object[] { "Low", "Mid" }, Names(comboBox));
            Assert.Equal(1, editor.CurrentElementIndex);
            // With a single item, the delete command can't execute, so the editor never removes
            // the last item.
            Assert.False(CreateEditor("Only").editor.DeleteItemCommand.CanExecute(null));
        }

        [Fact]
        public void DraggingAnItemMovesItToTheLastRowDraggedOver()
        {
            var (comboBox, editor) = CreateEditor("Low", "Mid", "High");

            // High is dragged over rows 1 and then 0; only the last row hovered, 0, decides where
            // it lands.
            editor.StartDrag(editor.EditableSelectorInfoItems[2]);
            editor.DragOver(1);
            editor.DragOver(0);
            editor.EndDrag();

            // High moves to the top, and the others keep their order.
            Assert.Equal(new object[] { "High", "Low", "Mid" }, Names(comboBox));
        }

        [Fact]
        public void ADragThatHoversNoRowAfterAnEarlierDragLeavesTheOrder()
        {
            var (comboBox, editor) = CreateEditor("Low", "Mid", "High");
            editor.StartDrag(editor.EditableSelectorInfoItems[2]);
            editor.DragOver(0);
            editor.EndDrag();

            // Row 2 is now Mid, and this drag hovers no row; had the earlier target 0 carried
            // over, Mid would have moved to the top.
            editor.StartDrag(editor.EditableSelectorInfoItems[2]);
            editor.EndDrag();

            Assert.Equal(new object[] { "High", "Low", "Mid" }, Names(comboBox));
        }

        [Fact]
        public void RenamingAnItemRenamesItsValueWhenValuesMatchTheTextAndARepeatedNameIsRefused()
        {
            var (comboBox, editor) = CreateEditor("Low", "High");
            // The values equal their names here, so a rename carries over to the value.
            Assert.True(editor.EnforceValuesMatchItems);

            editor.EditableSelectorInfoItems[1].DisplayValue = "Top";
            // Low already names row 0, so this rename is refused and the row keeps Top, both in
            // the model and in the editor row.
            editor.EditableSelectorInfoItems[1].DisplayValue = "Low";

            var renamed = comboBox.SelectorInfos.Last();
            Assert.Equal("Top", renamed.DisplayValue);
            Assert.Equal("Top", renamed.Value);
            Assert.Equal("Top", editor.EditableSelectorInfoItems[1].DisplayValue);
        }
    }
}
