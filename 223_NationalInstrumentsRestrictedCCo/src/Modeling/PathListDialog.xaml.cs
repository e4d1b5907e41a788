/*
 * A modal window for editing an ordered list of paths kept as one semicolon-delimited string. The
 * public constructor splits the string into StringContainer items bound to the list box. Buttons
 * add an empty entry, delete the selected one, or swap it with a neighbor, and the selection moves
 * with it. Each entry's browse button fills that entry from the storage manager's prompt.
 * DelimitedPaths joins the values back together, and OK or Cancel sets DialogResult. Focusing an
 * entry's text box selects its row, so move and delete act on the entry being edited.
 */
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    /// <summary>
    /// Interaction logic for PathListDialog.xaml
    /// </summary>
    public partial class PathListDialog : Window
    {
        private readonly ObservableCollection<StringContainer> _items;
        private readonly IStorageManager _storageManager;
        private readonly PromptForStorageNameOptions _options;

        /// <summary>
        /// Sets up the bindings, the title, a file storage manager and the owner window.
        /// Application.Current must exist, because the main window becomes the owner.
        /// </summary>
        private PathListDialog()
        {
            InitializeComponent();

            _storageManager = new FileStorageManager();

            DataContext = this;
            Title = NationalInstruments.Restricted.CCode.Resources.CNodeStrings.ConfigurePaths;

            Owner = Application.Current.MainWindow;
        }

        public PathListDialog(string delimitedPaths, PromptForStorageNameOptions options): this()
        {
            // The list is created only here, so the dialog must be built through this constructor.
            _items = new ObservableCollection<StringContainer>(StringContainer.Parse(delimitedPaths));
            ItemsListBox.ItemsSource = _items;
            ItemsListBox.DataContext = _items;
            _options = options;
        }

        public string DelimitedPaths
        {
            get
            {
                // Values are joined as they are. A value that contains a semicolon therefore comes
                // back as two entries when parsed again.
                if (!_items.IsEmpty())
                {
                    return string.Join(";", _items.Select(i => i.Value));
                }
                return string.Empty;
            }
        }

        private void NewButton_Click(object sender, RoutedEventArgs e)
        {
            _items.Add(new StringContainer(string.Empty));
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            int sel = ItemsListBox.SelectedIndex;

            // When nothing is selected, SelectedIndex is -1 and nothing is removed.
            if (sel < 0)
                return;

            _items.RemoveAt(sel);
        }

        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            int sel = ItemsListBox.SelectedIndex;

            // The first row, or no selection, cannot move up.
            if (sel <= 0)
                return;

            // Swaps with the row above. For example, selection 2 swaps items 1 and 2, and
            // selection becomes 1.
            var temp = _items[sel];
            _items[sel] = _items[sel - 1];
            _items[sel - 1] = temp;

            ItemsListBox.SelectedIndex = sel - 1;
        }

        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            int sel = ItemsListBox.SelectedIndex;

            // The last row cannot move down. ItemsListBox.Items mirrors _items through the
            // binding.
            if (sel < 0 || sel == ItemsListBox.Items.Count - 1)
                return;

            var temp = _items[sel];
            _items[sel] = _items[sel + 1];
            _items[sel + 1] = temp;

            ItemsListBox.SelectedIndex = sel + 1;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void PathBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            var button = (Button) sender;
            StringContainer container = button.DataContext as StringContainer;
            if (container == null)
                return;


            // Only the first chosen storage name is kept. A reported error or a null result leaves
            // the entry unchanged.
            _storageManager.PromptForStorageName(_options, PlatformDispatcher.Current, (fileInfo, errorInfo) =>
            {
                if (errorInfo == null && fileInfo != null)
                {
                    var firstSelection = fileInfo.FirstOrDefault();
                    if (firstSelection != null)
                    {
                        container.Value = firstSelection.StorageName;
                    }
                }
            });
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            StringContainer sc = ((TextBox) sender).DataContext as StringContainer;
            if (sc == null)
                return;

            // Selects the row whose text box gained focus. An item not found gives -1 and is
            // skipped.
            int index = _items.IndexOf(sc);
            if (index >= 0)
            {
                ItemsListBox.SelectedIndex = index;
            }
        }
    }
}
