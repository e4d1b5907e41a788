using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Shell;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (the tree holds no editor of palette files; <see cref="PaletteDocument"/> offers this one, so that a
    /// palette file the create-palette command makes opens in its edit site): the edit control of a palette document, which
    /// shows the items of its <see cref="PaletteDefinition"/> (its data context) as a tree, categories holding their items.
    /// </summary>
    public class PaletteDocumentEditControl : DocumentEditControl
    {
        /// <summary>The identifier of the palette document's editor.</summary>
        public const string EditorUniqueId = "NI.PaletteDocumentEditor";

        private readonly TreeView _items = new TreeView();

        /// <summary>Initializes a new instance of the <see cref="PaletteDocumentEditControl"/> class.</summary>
        public PaletteDocumentEditControl()
        {
            Content = _items;
            DataContextChanged += (sender, e) => ShowItems();
        }

        /// <summary>Shows the items of the palette definition the control edits.</summary>
        public void ShowItems()
        {
            _items.Items.Clear();
            AddItems(_items.Items, (DataContext as PaletteDefinition)?.RootItems);
        }

        private static void AddItems(ItemCollection items, IEnumerable<PaletteContent> contents)
        {
            foreach (var content in contents ?? new PaletteContent[0])
            {
                var item = new TreeViewItem { Header = string.IsNullOrEmpty(content.Display) ? content.UniqueId : content.Display, Tag = content, IsExpanded = true };
                AddItems(item.Items, (content as PaletteContentCategory)?.ChildPaletteItems);
                items.Add(item);
            }
        }
    }
}
