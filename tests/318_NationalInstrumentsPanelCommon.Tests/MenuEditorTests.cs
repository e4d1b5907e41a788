/*
 * Covers menu documents in the designer, plus an XML mutation for older VI files. OpenMenu builds
 * the shared setup: a composition host with the menu view model provider, a MenuDefinition in a
 * source file with named items added in one transaction, then a designer, a selection tool and the
 * definition's view model. The designer tests select items through the edit control's view models
 * and check the models, the undo list, property change notifications and observer calls. Other
 * tests run the mutation on a hand-built XML tree, or run the converters on bare view models with
 * no host.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The menu editor's rules below the window, and the mutation of the menus of older VI files.
    public class MenuEditorTests
    {
        /// <summary>
        /// These namespaces match the v and p prefixes declared in the test XML, so the Descendants
        /// and Elements queries below find the mutated elements.
        /// </summary>
        private static readonly XNamespace VI = "http://www.ni.com/LabVIEW.VI";
        private static readonly XNamespace PanelCommon = "http://www.ni.com/PanelCommon";

        // The menu editor's own view model provider (exported for its edit control, a WPF window that Mono can't make),
        // offered to the designers of any edit control.
        [ExportProvideViewModels(typeof(DocumentEditControl))]
        public sealed class MenuEditorViewModels : IProvideViewModels
        {
            /// <summary>
            /// Each wrapper instance keeps one MenuViewModelProvider and forwards both calls to it.
            /// </summary>
            private readonly MenuViewModelProvider _provider = new MenuViewModelProvider();

            public IElementViewModel CreateViewModel(Element model) => _provider.CreateViewModel(model);

            public void OnAnyViewModelCreated(Element model, IElementViewModel viewModel) => _provider.OnAnyViewModelCreated(model, viewModel);
        }

        // A menu document's designer as the program opens it: its designer and selection tool, and the menu definition's
        // view model, which selects the first item or adds one.
        private static (MenuDefinition definition, MenuDefinitionViewModel viewModel, SelectionToolViewModel tool) OpenMenu(params string[] items)
        {
            // The catalog adds MenuEditorViewModels so the designer can make menu view models.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(MenuEditorViewModels)));
            var definition = MenuDefinition.Create(ElementCreateInfo.ForNew);
            // The source file is created around the definition before the transaction, which runs
            // on the definition's TransactionManager.
            SourceFile.Create(host, definition);
            definition.TransactionManager.TransactTopLevel("Items", TransactionPurpose.User, () =>
            {
                foreach (var name in items)
                {
                    // AddMenuItem returns the new item, and its name is set in the same
                    // transaction. With no names given, the loop adds nothing.
                    definition.AddMenuItem().ItemName = name;
                }
            });
            var designer = new DesignerEditControlViewModel(null) { Definition = definition };
            var tool = new SelectionToolViewModel(designer);
            // This runs after the transaction, so the view model sees the items already in place.
            var viewModel = (MenuDefinitionViewModel)designer.FindOrCreateViewModelForModel(null, definition);
            return (definition, viewModel, tool);
        }

        /// <summary>
        /// Lists the names of the owner's direct MenuItemModel components in order; nested items
        /// are not included.
        /// </summary>
        private static string[] Names(Element owner) => owner.Components.OfType<MenuItemModel>().Select(item => item.ItemName).ToArray();

        [Fact]
        public void OpeningAMenuSelectsItsFirstItemAndAnEmptyMenuGetsOne()
        {
            var (definition, viewModel, tool) = OpenMenu("File", "Edit");

            // The model behind the selected item's view model is the menu's first component.
            Assert.Same(definition.Menu.Components.First(), viewModel.SelectedMenuItemViewModel.Model);
            Assert.Equal(new[] { "File", "Edit" }, viewModel.MenuViewModel.ChildrenMenuItemViewModels.Select(item => item.ItemName));

            // With no names, the menu ends up with exactly one component, the item the view model
            // added.
            var (emptyDefinition, _, _) = OpenMenu();
            Assert.Single(emptyDefinition.Menu.Components);
        }

        [Fact]
        public void OldVIFileHasTheDesignTimePositionsOfItsPanelMenusReset()
        {
            // The tree holds three menus: one with Left and Top directly under NativeFrontPanel,
            // one inside a Grid with only Top, and one outside the VirtualInstrument.
            var root = XElement.Parse(
                "<SourceFile xmlns:p='http://www.ni.com/PanelCommon' xmlns:v='http://www.ni.com/LabVIEW.VI'>" +
                "<v:VirtualInstrument><v:NativeFrontPanel>" +
                "<p:Menu Left='[float]12' Top='[float]30'><p:UserDefinedMenuItem Left='[float]5' /></p:Menu>" +
                "<Grid><p:Menu Top='[float]4' /></Grid>" +
                "</v:NativeFrontPanel></v:VirtualInstrument>" +
                "<p:Menu Left='[float]9' Top='[float]9' />" +
                "</SourceFile>");

            // MutateForward returns true because it changed the tree.
            Assert.True(new MenuPositionMutation().MutateForward(ref root, out var added));

            Assert.Null(added);
            var panelMenus = root.Descendants(VI + "NativeFrontPanel").Descendants(PanelCommon + "Menu").ToList();
            Assert.Equal("[float]0", (string)panelMenus[0].Attribute("Left"));
            Assert.Equal("[float]0", (string)panelMenus[0].Attribute("Top"));
            // The menu with no Left doesn't gain one; only its existing Top is reset, so
            // attributes are reset where found and never added.
            Assert.Null(panelMenus[1].Attribute("Left"));
            Assert.Equal("[float]0", (string)panelMenus[1].Attribute("Top"));
            // An item inside a menu keeps its own position.
            Assert.Equal("[float]5", (string)root.Descendants(PanelCommon + "UserDefinedMenuItem").Single().Attribute("Left"));
            // The menu outside NativeFrontPanel keeps its 9.
            Assert.Equal("[float]9", (string)root.Elements(PanelCommon + "Menu").Single().Attribute("Left"));
            // A second run on the already mutated tree reports no change.
            Assert.False(new MenuPositionMutation().MutateForward(ref root, out _));
        }

        /// <summary>
        /// Selects an item by setting IsMenuItemSelected on the view model that
        /// FindOrCreateViewModelForModel gives for it through the edit control.
        /// </summary>
        private static MenuItemViewModel Select(MenuDefinitionViewModel viewModel, MenuItemModel item)
        {
            var itemViewModel = (MenuItemViewModel)viewModel.EditControl.FindOrCreateViewModelForModel(null, item);
            itemViewModel.IsMenuItemSelected = true;
            return itemViewModel;
        }

        /// <summary>
        /// The cast throws if the component at that index isn't a MenuItemModel.
        /// </summary>
        private static MenuItemModel Item(Element owner, int index) => (MenuItemModel)owner.Components.ElementAt(index);

        [Fact]
        public void SelectingANestedItemExpandsItsParentAndLeavesItTheOnlySelectedItem()
        {
            var (definition, viewModel, tool) = OpenMenu("File", "Edit");
            var menu = definition.Menu;
            var file = (UserDefinedMenuItemModel)Item(menu, 0);
            var open = UserDefinedMenuItemModel.Create(ElementCreateInfo.ForNew);
            // Open becomes a child of File inside an undoable user transaction.
            definition.TransactionManager.TransactUser("Nest", () => file.AddMenuItem(open));
            var first = (MenuItemViewModel)viewModel.EditControl.FindOrCreateViewModelForModel(null, file);
            // File starts out selected because opening the menu selected the first item.
            Assert.True(first.IsMenuItemSelected);

            var nested = Select(viewModel, open);

            Assert.True(((UserDefinedMenuItemViewModel)first).IsExpanded);
            Assert.False(first.IsMenuItemSelected);
            Assert.Same(nested, viewModel.SelectedMenuItemViewModel);
            Assert.Single(tool.SelectedItems);
        }

        [Fact]
        public void AnItemNameChangeIsOneUndoStepAndAnUnchangedNameMakesNone()
        {
            var (definition, viewModel, _) = OpenMenu("File");
            var file = Select(viewModel, Item(definition.Menu, 0));
            var manager = definition.TransactionManager;
            // The undo list is counted before the edits, so each assert measures only the steps
            // the edits added.
            var steps = manager.UndoList.Count;

            // Setting the name it already has adds no undo step.
            file.ItemName = "File";
            Assert.Equal(steps, manager.UndoList.Count);
            file.ItemName = "Document";
            Assert.Equal(steps + 1, manager.UndoList.Count);

            // Undo restores the name as seen through the view model as well.
            manager.Undo();
            Assert.Equal("File", file.ItemName);
        }

        [Fact]
        public void AnItemsEnabledSettingAndItsUndoAreToldToItsViews()
        {
            var (definition, viewModel, _) = OpenMenu("File");
            var file = Select(viewModel, Item(definition.Menu, 0));
            var told = 0;
            // told counts only the IsEnabled change notifications.
            file.PropertyChanged += (sender, e) => told += e.PropertyName == nameof(MenuItemViewModel.IsEnabled) ? 1 : 0;

            file.IsEnabled = false;
            definition.TransactionManager.Undo();

            Assert.True(file.IsEnabled);
            // The setting and its undo each raise one notification, two in all.
            Assert.Equal(2, told);
        }

        [Fact]
        public void AnItemWithChildrenDoesNotBecomeASeparator()
        {
            var (definition, viewModel, _) = OpenMenu("File");
            var file = (UserDefinedMenuItemModel)Item(definition.Menu, 0);
            definition.TransactionManager.TransactUser("Nest", () => file.AddMenuItem(UserDefinedMenuItemModel.Create(ElementCreateInfo.ForNew)));
            var fileViewModel = Select(viewModel, file);

            // The original tag is kept to compare against after the refused changes.
            var tag = file.ItemTag;
            // An all-blank tag is not applied.
            fileViewModel.ItemTag = "  ";
            Assert.Equal(tag, file.ItemTag);
            // The separator tag is refused for an item with children: the item stays first in the
            // menu under its old tag and is not swapped for a separator.
            fileViewModel.ItemTag = "app_separator";

            Assert.Same(file, Item(definition.Menu, 0));
            Assert.Equal(tag, file.ItemTag);
            // An ordinary tag is applied to the model.
            fileViewModel.ItemTag = "FILE_MENU";
            Assert.Equal("FILE_MENU", file.ItemTag);
        }

        /// <summary>
        /// Records each component addition as "+name@index" and each removal as "-name", and
        /// ignores property changes; casting to MenuItemModel means only menu item components may
        /// be added or removed while it observes.
        /// </summary>
        private sealed class ComponentLog : IModelObserver
        {
            public System.Collections.Generic.List<string> Changes { get; } = new System.Collections.Generic.List<string>();

            public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            {
            }

            public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
                => Changes.Add("+" + ((MenuItemModel)newComponent).ItemName + "@" + insertedAtIndex);

            public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
                => Changes.Add("-" + ((MenuItemModel)oldComponent).ItemName);

            public bool ModelDetached(Element modelElement) => true;
        }

        [Fact]
        public void AMoveWithinOneTransactionIsToldAsARemovalThenAnAddAtItsIndexAndUndoneInReverse()
        {
            // No composition host is used here, because only the models and their observer calls
            // are checked.
            var definition = MenuDefinition.Create(ElementCreateInfo.ForNew);
            SourceFile.Create(null, definition);
            definition.TransactionManager.TransactUser("Items", () =>
            {
                foreach (var name in new[] { "File", "Edit", "View" })
                {
                    definition.AddMenuItem().ItemName = name;
                }
            });
            var menu = definition.Menu;
            var log = new ComponentLog();
            // The observer is attached after the items exist, so their additions are not logged.
            menu.AddObserver(log);

            definition.TransactionManager.TransactUser("Move", () => menu.MoveMenuItem(0, Item(menu, 2)));
            // Moving View from index 2 to index 0 in one transaction is logged as its removal,
            // then its addition at index 0.
            Assert.Equal(new[] { "-View", "+View@0" }, log.Changes);

            log.Changes.Clear();
            definition.TransactionManager.Undo();
            // Undo also logs a removal then an addition, this time at View's old index 2,
            // restoring the order File, Edit, View.
            Assert.Equal(new[] { "-View", "+View@2" }, log.Changes);
            Assert.Equal(new[] { "File", "Edit", "View" }, Names(menu));
        }

        [Fact]
        public void OnlyUserDefinedItemsAreEnabledAndTakeTheFirstTypeChoice()
        {
            // These view models are built directly from new models, without a designer.
            var item = new UserDefinedMenuItemViewModel(UserDefinedMenuItemModel.Create(ElementCreateInfo.ForNew));
            var separator = new MenuSeparatorViewModel(MenuSeparatorModel.Create(ElementCreateInfo.ForNew));
            var enabled = new MenuItemViewModelToIsEnabledConverter();
            var index = new MenuItemViewModelToSelectionIndexConverter();

            // The enabled converter gives true for a user-defined item and false for a separator
            // or for null.
            Assert.Equal(true, enabled.Convert(item, typeof(bool), null, null));
            Assert.Equal(false, enabled.Convert(separator, typeof(bool), null, null));
            Assert.Equal(false, enabled.Convert(null, typeof(bool), null, null));
            // The index converter maps a user-defined item to 0 and a separator to 1; converting
            // back is not supported.
            Assert.Equal(0, index.Convert(item, typeof(int), null, null));
            Assert.Equal(1, index.Convert(separator, typeof(int), null, null));
            Assert.Throws<System.NotSupportedException>(() => index.ConvertBack(0, typeof(object), null, null));
        }
    }
}
